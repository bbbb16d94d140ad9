/*
 * Drives the built scene end to end through Program.Load and Program.Type and asserts on the
 * captured console output: the change lines Show prints, the sounds played and the saved prefs.
 * The tests share static state (the engine's object list, PlayerPrefs and the scripts' Instance
 * fields), so parallel runs are off. Each test begins with New, which rebuilds the scene and
 * clears prefs unless told to keep them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job through the scene that the start builds and the lines it takes.
public class GameTests {

	/// <summary>
	/// Console output stays redirected after the action, so later writes land in this writer until
	/// the next call.
	/// </summary>
	static string Output (Action action) {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		action ();
		// The clock may turn a minute during any line.
		return Regex.Replace (output.ToString (), "^Clock: .*\n", "", RegexOptions.Multiline);
	}

	/// <summary>
	/// With keepPrefs true, the reload acts as a restart with saved data; PlayerPrefs holds values
	/// in memory, so this works even without Save.
	/// </summary>
	static string New (bool keepPrefs = false) {
		if (!keepPrefs) {
			PlayerPrefs.DeleteAll ();
		}
		return Output (Program.Load);
	}

	static string Type (params string[] lines) {
		return Output (() => Array.ForEach (lines, Program.Type));
	}

	[Fact]
	public void ClockShowsTheTimeOfDay () {
		// The time is read before and after loading, so a minute that turns during the load still
		// passes.
		string before = DateTime.Now.ToString ("HH:mm");
		New ();
		Assert.Contains (Main.Instance.clockLabel.text, new[] { before, DateTime.Now.ToString ("HH:mm") });
	}

	[Fact]
	public void ToggleContactsSwapsHomeScreenAndContacts () {
		New ();
		// The exact order follows creation order in GameScene, HomeScreen before Contacts, because
		// Show walks Engine.Objects in that order.
		Assert.Equal ("HomeScreen hidden\nContacts shown\n", Type ("Main ToggleContacts"));
		Assert.Equal ("HomeScreen shown\nContacts hidden\n", Type ("Main ToggleContacts"));
	}

	[Fact]
	public void OutgoingCallIsAnsweredPlaysVoiceThenFailAndHangsUp () {
		New ();
		string dial = Type ("Main MakeCall1");
		Assert.Contains ("SoundLoop plays dial (loop)", dial);
		Assert.Contains ("CallScreen shown", dial);
		Assert.Contains ("Level1 shown", dial);
		// The waits add up: 2.9 s is 145 frames of 0.02 s and 3.2 s is 160 more, so voice1 must
		// start between about 2.9 and 6.1 s after the dial.
		Assert.DoesNotContain ("voice1", Type ("wait 2.9"));
		string talk = Type ("wait 3.2");
		Assert.Contains ("SoundLoop plays voice1 (loop)", talk);
		Assert.DoesNotContain ("fail", talk);
		string fail = Type ("wait 4");
		// Exactly one fail sound is expected in the next 4 s, and the screen stays up until the
		// last 3.6 s.
		Assert.Single (fail.Split ('\n'), l => l.Contains ("plays fail"));
		Assert.DoesNotContain ("CallScreen hidden", fail);
		Assert.Contains ("CallScreen hidden", Type ("wait 3.6"));

		// The second call is cancelled after 1 s, so voice2 must never start in the following 10
		// s.
		Type ("Main MakeCall2", "wait 1");
		Assert.Contains ("CallScreen hidden", Type ("Main CancelCall"));
		Assert.DoesNotContain ("voice2", Type ("wait 10"));
	}

	[Fact]
	public void IncomingCallRingsAndIsAnsweredOrDeclined () {
		New ();
		// With randomCallTime set to 1 after load, a ring is expected within 2.1 s (105 frames) of
		// CancelCall.
		Main.Instance.randomCallTime = 1;
		Type ("Main CancelCall");
		string ring = Type ("wait 2.1");
		Assert.Contains ("SoundLoop plays ring (loop)", ring);
		Assert.Contains ("CallScreen shown", ring);
		string talk = Type ("Main PickupPhone");
		Assert.Contains ("plays voice", talk);
		Assert.Contains ("TalkButtons shown", talk);
		Assert.Contains ("CallScreen hidden", Type ("Main CancelCall"));

		Assert.Contains ("plays ring", Type ("wait 2.1"));
		string declined = Type ("Main CancelCall");
		Assert.Contains ("CallScreen hidden", declined);
		Assert.DoesNotContain ("voice", declined);

		// Once time is frozen, no ring is expected during 5 s of frames.
		Type ("Main FreezeTime");
		Assert.DoesNotContain ("ring", Type ("wait 5"));
	}

	[Fact]
	public void RewardedVideoUnlocksALockedContactForGood () {
		New ();
		string[] free = { "Level1", "Level2", "Level3", "Level4", "Level5", "Level6" };
		// On fresh prefs, levels holds only the six free levels.
		Assert.Equal (free, Main.Instance.levels.Select (l => l.name));
		Assert.Contains ("time scale 0", Type ("Main FreezeTime"));
		Type ("Main ToggleContacts");

		// RewardBasedVideoAd.Show raises OnAdRewarded at once here, so the unlock and the return
		// of time scale to 1 appear in this line's output.
		string unlock = Type ("Contact7 OnClick");
		Assert.Contains ("rewarded video rewarded-unit shown", unlock);
		Assert.Contains ("Contact7Lock hidden", unlock);
		Assert.Contains ("time scale 1", unlock);
		Assert.Contains ("Level7 shown", Type ("Main MakeCall7"));
		Assert.Contains ("plays voice7", Type ("wait 6.1"));

		// The reload keeps lockitem_1, so Level7 ends the levels list and a second click shows no
		// video.
		New (true);
		Assert.Equal ("Level7", Main.Instance.levels.Last ().name);
		Assert.DoesNotContain ("rewarded video", Type ("Main ToggleContacts", "Contact7 OnClick"));
	}

	[Fact]
	public void ShowBannerShowsAnInterstitialEachTime () {
		New ();
		// Each call shows an ad because ShowInterstitialBanner loads the next one right after
		// showing.
		Assert.Contains ("interstitial interstitial-unit shown", Type ("Main ShowBanner"));
		Assert.Contains ("interstitial interstitial-unit shown", Type ("Main ShowBanner"));
	}

	[Fact]
	public void MuteSoundIsSavedAndShownOnTheMuteButton () {
		New ();
		Assert.Contains ("volume 0", Type ("Menu MuteSound"));
		// After the reload, the saved mute is expected on both the button sprite and the volume.
		string muted = New (true);
		Assert.Contains ("MuteButton: sound_off", muted);
		Assert.Contains ("volume 0", muted);
		Assert.Contains ("volume 1", Type ("Menu MuteSound"));
	}

	[Fact]
	public void GameMenuPausesAndLowersTheMusic () {
		New ();
		string pause = Type ("Menu ShowGameMenu");
		// Exact output: the MenuButton and PauseMenu swap, then volume 0.3 and time scale 0.
		Assert.Equal ("MenuButton hidden\nPauseMenu shown\nvolume 0.3\ntime scale 0\n", pause);
		Assert.Equal ("MenuButton shown\nPauseMenu hidden\nvolume 1\ntime scale 1\n", Type ("Menu CloseGameMenu"));
	}

	[Fact]
	public void WinAndGameOverBringUpTheirMenus () {
		New ();
		Assert.Contains ("WinMenu shown", Type ("Menu Win"));
		string lost = Type ("Menu GameOver");
		Assert.Contains ("LoseMenu shown", lost);
		Assert.Contains ("time scale 0", lost);
		// After GameOver, every source in SoundPlayer.sources is expected to be muted.
		Assert.All (SoundPlayer.Instance.sources, s => Assert.True (s.mute));
	}

	[Fact]
	public void QuitGameSavesThePrefsAndEndsTheRun () {
		PlayerPrefs.DeleteAll ();
		// QuitGame fires Application.quitting, which ends Main's read loop, so ToggleContacts is
		// never run; the saved file must hold the 5 coins.
		Console.SetIn (new StringReader ("ShopController AddCurrency 5\nMenu QuitGame\nMain ToggleContacts\n"));
		Assert.DoesNotContain ("Contacts shown", Output (Program.Main));
		Assert.Contains ("shopcurrency=5", File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt")));
	}

	[Fact]
	public void MusicPlaysThePlaylistInOrder () {
		// The first load already starts track2; 17.1 s is 855 frames, in which track1 and then
		// track2 are expected once each.
		string first = New ();
		Assert.Contains ("Music plays track2", first);
		string next = Type ("wait 17.1");
		Assert.Equal (new[] { "Music plays track1", "Music plays track2" }, next.Split ('\n').Where (l => l.StartsWith ("Music plays")));

		// In random mode over 30 s, every music line must name one of the two playlist tracks.
		MusicPlayer.Instance.musicPlayerMode = MusicPlayerMode.RandomPlay;
		string random = Type ("wait 30");
		Assert.Contains ("Music plays", random);
		Assert.All (random.Split ('\n').Where (l => l.StartsWith ("Music")), l => Assert.Matches ("^Music plays track[12]$", l));
	}

	[Fact]
	public void SoundPlayerPlaysOnlyItsOwnClipsAndKeepsARunningLoop () {
		New ();
		AudioClip[] clips = Main.Instance.levelSound;
		// A clip that is not among SoundPlayer's clips only logs a warning.
		string missing = Output (() => SoundPlayer.Instance.PlaySound (new AudioClip { name = "missing" }));
		Assert.Equal ("warning: Can't find audioclip with name : missing\n", missing);
		// A second PlayLoopSound while a loop is playing prints nothing; only after StopLoopSound
		// does voice2 start.
		Assert.Equal ("SoundLoop plays voice1 (loop)\n", Output (() => {
			SoundPlayer.Instance.PlayLoopSound (clips[0]);
			SoundPlayer.Instance.PlayLoopSound (clips[1]);
		}));
		Assert.Equal ("SoundLoop plays voice2 (loop)\n", Output (() => {
			SoundPlayer.Instance.StopLoopSound ();
			SoundPlayer.Instance.PlayLoopSound (clips[1]);
		}));
	}

	[Fact]
	public void ShopSellsItemsUpToTheirMaximum () {
		New ();
		// Coins are saved and shown again after a reload that keeps prefs.
		Assert.Contains ("Coins: 150", Type ("ShopController AddCurrency 150"));
		Assert.Contains ("Coins: 150", New (true));
		Type ("ShopController ShowShop");
		Assert.Contains ("BuyPrice: 100", Type ("ShopItem ShowDialog"));

		// Buying at 100 from 150 coins leaves 50, sets the quantity to 1 and closes the dialog.
		string bought = Type ("ShopController DialogYes");
		Assert.Contains ("ShopController plays success", bought);
		Assert.Contains ("Coins: 50", bought);
		Assert.Contains ("ItemQuantity: 1", bought);
		Assert.Contains ("BuyDialog hidden", bought);
		Assert.Contains ("ShopLock hidden", bought);

		// With 50 coins the second buy is denied, and the dialog stays open.
		string denied = Type ("ShopItem ShowDialog", "ShopController DialogYes");
		Assert.Contains ("ShopController plays deny", denied);
		Assert.DoesNotContain ("BuyDialog hidden", denied);

		// Adding 100 gives 150 and the buy leaves 50; the quantity reaches maxQuantity 2, so the
		// button is disabled and ItemLock shows.
		string last = Type ("ShopController AddCurrency 100", "ShopController DialogYes");
		Assert.Contains ("ItemQuantity: 2", last);
		Assert.Contains ("ShopItem: disabled", last);
		Assert.Contains ("ItemLock shown", last);

		// Three uses from a quantity of 2 stop at 0, and the -1 default proves that 0 was saved.
		Assert.Contains ("ItemQuantity: 0", Type ("ShopItem UseItem", "ShopItem UseItem", "ShopItem UseItem"));
		Assert.Equal (0, PlayerPrefs.GetInt ("shopitem_0_quantity", -1));
	}

	[Fact]
	public void ClearPrefsOnStartResetsTheCoins () {
		New ();
		Type ("ShopController AddCurrency 150");
		// A bare scene is built by hand while loading, so clearPrefsOnStart and the label are set
		// before Awake, and the 150 saved coins are expected to read 0.
		Engine.NewScene ("game");
		ShopController shop = new GameObject ("ShopController").AddComponent<ShopController> ();
		shop.clearPrefsOnStart = true;
		shop.currencyLabel = new GameObject ("Coins").AddComponent<UILabel> ();
		Engine.Loaded ();
		Assert.Equal ("0", shop.currencyLabel.text);
	}

	[Fact]
	public void BestScoreIsSaved () {
		New ();
		GameSettings.SaveNewBestScore (42);
		Assert.Equal (42, GameSettings.GetBestScore ());
		// Zeroing the field before the reload shows that the best score is read back from prefs.
		GameSettings.bestScore = 0;
		New (true);
		Assert.Equal (42, GameSettings.bestScore);
	}

	[Fact]
	public void SecondsToTimeGivesMinutesSecondsAndHundredths () {
		// 75.5 s is 1 minute, 15 seconds and 50 hundredths.
		Assert.Equal ("1:15.50", Helper.SecondsToTime (75.5f));
	}

	[Fact]
	public void StoreLinkOpensTheAndroidAddress () {
		New ();
		// Only the browser line is expected; the iOS address is not used.
		Assert.Equal ("browser opens https://play.google.com/store/apps/details?id=com.example.game\n", Type ("StoreLink OnClick"));
	}

	[Fact]
	public void WeaponSetsItsLaserColourAndHidesIt () {
		New ();
		Assert.Equal ("Laser: red\n", Type ("Weapon SetColorRed"));
		Assert.Equal ("Laser: green\n", Type ("Weapon SetColorGreen"));
		Assert.Equal ("Laser: blue\n", Type ("Weapon SetColorBlue"));
		// SendMessage converts the word false to the bool parameter, and hiding the laser prints
		// only its own change.
		Assert.Equal ("Laser hidden\n", Type ("Weapon LaserActive false"));
	}
}
