/*
 * Drives the pause, win and lose panels and global audio for a scene. Awake restores the mute
 * state and picks the state from the scene name. Win and GameOver only change state, and Update,
 * for a GameMenu, then shows the matching panel and lowers the volume outside play. MuteSound
 * stores the mute choice under AudioMute.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public static Menu Instance;

	public MenuType menuType;
	public MenuState state;
	
	public GameObject gameMenuButton;
	public GameObject gameMenu;
	public GameObject winMenu;
	public GameObject looseMenu;

	bool audioMuted;
	int audioVol = 1;

	void Awake () {
		Instance = this;

		//init audio
		audioVol = PlayerPrefs.GetInt ("AudioMute", 1);
		AudioListener.volume = audioVol;
		if (audioVol == 0) {
			audioMuted = true;
		} else {
			audioMuted = false;
		}
		
		// Time.timeScale carries over between scenes, so this keeps a scene loaded after a pause
		// or a loss from starting frozen.
		Time.timeScale = 1;

		if (Application.loadedLevelName == "game") {
			state = MenuState.Game;
		} else if (Application.loadedLevelName == "menu") {
			state = MenuState.MainMenu;
		}

		//disable crappy autoLock
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if (menuType == MenuType.GameMenu) {

			switch (state) {
			case MenuState.WinMenu:
				ShowWinMenu ();
				break;
			case MenuState.LooseMenu:
				ShowLooseMenu ();
				break;
			case MenuState.PauseGame:
				break;
			case MenuState.Game:
				break;
			}

			// When not muted, volume is audioVol (1) during play and 0.3 in any menu state; when
			// muted it stays at the 0 set by MuteSound or Awake.
			if (!audioMuted) {
				if (state == MenuState.Game) {
					AudioListener.volume = audioVol;
				} else {
					AudioListener.volume = 0.3f;
				}
			}
		}

	}

	public void MuteSound () {
		audioMuted = !audioMuted;
		audioVol = audioMuted ? 0 : 1;
		AudioListener.volume = audioVol;
		
		PlayerPrefs.SetInt ("AudioMute", audioVol);
		PlayerPrefs.Save ();
	}

	public void QuitGame () {
		Application.Quit ();
	}

	public void ShowGameMenu () {
		state = MenuState.PauseGame;
		Time.timeScale = 0;
		gameMenu.SetActive (true);
		gameMenuButton.SetActive (false);
	}

	void ShowWinMenu () {
		winMenu.SetActive (true);
		gameMenuButton.SetActive (false);
	}

	void ShowLooseMenu () {
		// Freezes time and mutes every SoundPlayer source listed in its sources array.
		Time.timeScale = 0;
		looseMenu.SetActive (true);
		SoundPlayer.Instance.MuteSounds (true);
		gameMenuButton.SetActive (false);
	}


	void CloseAllMenu () {
		winMenu.SetActive (false);
		looseMenu.SetActive (false);
		gameMenu.SetActive (false);
		Time.timeScale = 1;
	}

	public void CloseGameMenu () {
		state = MenuState.Game;
		Time.timeScale = 1;
		gameMenu.SetActive (false);
		gameMenuButton.SetActive (true);
	}

	public void GameOver () {
		state = MenuState.LooseMenu;
	}

	public void Win () {
		state = MenuState.WinMenu;
	}
}
