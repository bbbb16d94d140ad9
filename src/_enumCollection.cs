/*
 * Global enums; MusicPlayer switches on MusicPlayerMode, and Menu switches on MenuType and
 * MenuState.
 */
using UnityEngine;

public enum LeaderboardType {Numeric, Timer}
public enum ActivityStatusCollection {Idle, Move, Push};
public enum MusicPlayerMode {RandomPlay, NormalPlay}
public enum PlayerPrefsCollection {LevelList, LastCompletedLevel, SoundVolume, RateUs}
public enum SwitchType { OneSide, BothSides}
public enum MenuType {MainMenu, GameMenu}
/// <summary>
/// Menu.Update acts on WinMenu and LooseMenu only.
/// </summary>
public enum MenuState {None, Game, MainMenu, PauseGame, WinMenu, LooseMenu, LevelSelect}
