/*
 * Builds the game scene in code. It starts a new scene, loads the WAV clips under Sounds into a
 * dictionary keyed by name, creates named objects through Make and Add, and fills each script's
 * public fields. It then calls Engine.Loaded and one Engine.Frame. The engine skips Awake and
 * OnEnable while loading, so scripts wake only after every field is set. Creation order is the
 * order in which the engine walks and Program.Show prints.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The one scene, "game", built in code as the editor would have wired it; Unity would load it.
public static class GameScene {

	public static void Build () {
		Engine.NewScene ("game");
		// ToDictionary throws if two clips share a name. Each clips lookup below throws
		// KeyNotFoundException when its WAV file, such as ring.wav, is absent.
		Dictionary<string, AudioClip> clips = Resources.LoadAll ("Sounds").Cast<AudioClip> ().ToDictionary (c => c.name);

		Main main = Add<Main> ("Main");
		main.clockLabel = Add<UILabel> ("Clock");
		main.homeScreenContainer = Make ("HomeScreen");
		// Children of an inactive container keep activeSelf true but are hidden in the hierarchy,
		// as CallButtons is under CallScreen.
		main.contactsContainer = Make ("Contacts", null, false);
		main.callContainer = Make ("CallScreen", null, false);
		main.callButtons = Make ("CallButtons", main.callContainer);
		main.talkButtons = Make ("TalkButtons", main.callContainer, false);
		main.freeLevels = new List<GameObject> ();
		// Makes Contact1 to Contact6 and, hidden, Level1 to Level6 as the free levels.
		for (int i = 1; i <= 6; i++) {
			Make ("Contact" + i, main.contactsContainer);
			main.freeLevels.Add (Make ("Level" + i, main.callContainer, false));
		}
		// Contact7 is the only lock item; itemIndex 1 makes its saved key lockitem_1, and Level7
		// below sits at the same index in lockLevels.
		LockItem lockItem = Add<LockItem> ("Contact7", main.contactsContainer);
		lockItem.itemIndex = 1;
		lockItem.lockUI = Make ("Contact7Lock", lockItem.gameObject);
		main.lockItems = new List<LockItem> { lockItem };
		main.lockLevels = new List<GameObject> { Make ("Level7", main.callContainer, false) };
		main.levels = new List<GameObject> ();
		// Range(1, 7) yields 1 to 7, so levelSound[0] is voice1 and levelSound[6] is voice7.
		main.levelSound = Enumerable.Range (1, 7).Select (i => clips["voice" + i]).ToArray ();
		main.callSound = clips["ring"];
		main.dialSound = clips["dial"];
		main.failSound = clips["fail"];

		MusicPlayer music = Add<MusicPlayer> ("Music");
		music.playlist = new[] { clips["track1"], clips["track2"] };
		SoundPlayer sound = Add<SoundPlayer> ("SoundPlayer");
		sound.oneShotSoundsSource = sound.gameObject.AddComponent<AudioSource> ();
		sound.loopSoundSource = Add<AudioSource> ("SoundLoop");
		// sources holds the music source and the loop source, not the one-shot source.
		sound.sources = new[] { music.gameObject.AddComponent<AudioSource> (), sound.loopSoundSource };

		Menu menu = Add<Menu> ("Menu");
		menu.menuType = MenuType.GameMenu;
		menu.gameMenuButton = Make ("MenuButton");
		menu.gameMenu = Make ("PauseMenu", null, false);
		menu.winMenu = Make ("WinMenu", null, false);
		menu.looseMenu = Make ("LoseMenu", null, false);
		ToggleImage mute = Add<ToggleImage> ("MuteButton");
		mute.button = mute.gameObject.AddComponent<UIButton> ();
		mute.trueSpriteName = "sound_on";
		mute.falseSpriteName = "sound_off";

		OpenUrl link = Add<OpenUrl> ("StoreLink");
		link.andoidURL = "https://play.google.com/store/apps/details?id=com.example.game";
		link.iosURL = "https://apps.apple.com/app/id0000000000";
		Add<GameSettings> ("GameSettings");
		Add<AdMob> ("AdMob").interstitialUnitId = "interstitial-unit";
		Add<RewardedVideoController> ("RewardedVideo").adUnitId = "rewarded-unit";

		ShopController shop = Add<ShopController> ("ShopController");
		shop.currencyLabel = Add<UILabel> ("Coins");
		shop.shopUI = Make ("Shop", null, false);
		shop.dialogUI = Make ("BuyDialog", shop.shopUI, false);
		shop.buyPriceLabel = Add<UILabel> ("BuyPrice", shop.dialogUI);
		shop.lockUI = Make ("ShopLock", null, false);
		shop.successSound = clips["success"];
		shop.denySound = clips["deny"];
		ShopItem item = Add<ShopItem> ("ShopItem", shop.shopUI);
		item.gameObject.AddComponent<UIButton> ();
		item.maxQuantity = 2;
		item.priceLabel = Add<UILabel> ("ItemPrice", item.gameObject);
		item.quantityLabel = Add<UILabel> ("ItemQuantity", item.gameObject);
		item.lockUI = Make ("ItemLock", item.gameObject, false);
		item.unlockableItem = Add<ShopListItem> ("ListItem");
		item.unlockableItem.lockOnStart = true;

		Weapon weapon = Add<Weapon> ("Weapon");
		weapon.blueSprite = new Sprite { name = "blue" };
		weapon.greenSprite = new Sprite { name = "green" };
		weapon.redSprite = new Sprite { name = "red" };
		weapon.laserSprite = Add<UI2DSprite> ("Laser", weapon.gameObject);
		weapon.laserSprite.sprite2D = weapon.blueSprite;

		// Loaded wakes and enables the live behaviours in creation order; Frame then adds one
		// Engine.step to unscaledTime and calls Start before Update.
		Engine.Loaded ();
		Engine.Frame ();
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject obj = new GameObject (name);
		// A null parent tests false, which leaves the object a root.
		obj.transform.parent = parent ? parent.transform : null;
		obj.SetActive (active);
		return obj;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component, new () {
		return Make (name, parent).AddComponent<T> ();
	}
}
