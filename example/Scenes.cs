// The game's scenes, built in code as their scene files would hold them (the scene files are not
// part of the project): each holds the objects that its scripts' fields name, with the components
// that its code looks up, and nothing more.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Host.Build, which holds back Awake and OnEnable until it returns, so
/// fields set after AddComponent are in place when the scripts wake.
/// </summary>
public static class Scenes {

	// The build list, in order: a cleared mission's next index is the next mission.
	public static void Register() {
		// The order sets the build indices: MainMenu 1 is 0, LevelSelectionStarter 1, Level1_TLC 2
		// and Level_TLC_5 7, so index 8, past the last mission, is outside the list and Host.Load
		// only logs an error.
		Host.Register("MainMenu 1", MainMenu);
		Host.Register("LevelSelectionStarter", LevelSelection);
		foreach (var mission in new[] { "Level1_TLC", "Level_TLC_1", "Level_TLC_2", "Level_TLC_3", "Level_TLC_4", "Level_TLC_5" })
			Host.Register(mission, Mission);
	}

	static GameObject On(string name, GameObject parent = null) {
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Always a root object; behaviours added to it get no Awake at the end of the build, because
	/// Refresh finds the object inactive, and they wake only on SetActive(true).
	/// </summary>
	static GameObject Off(string name) {
		var go = On(name);
		go.SetActive(false);
		return go;
	}

	static void MainMenu() {
		// Of the objects that the menu's fields name, only loadingTex and UTM_Kangaroo start on.
		var go = On("menu");
		go.AddComponent<AudioSource>();
		go.AddComponent<shakerJS>();
		var m = go.AddComponent<menu>();
		// The clip's name is what PlayOneShot logs, so this sound shows as PlayOneShot
		// buttonClick.
		m.buttonClick = new AudioClip { name = "buttonClick" };
		m.NormalCanvas = Off("NormalCanvas");
		m.loadingTex = On("loadingTex");
		m.exitDialogueCanvas = Off("exitDialogueCanvas");
		m.informationCanvas = Off("informationCanvas");
		m.SoundOnGO = Off("SoundOnGO");
		m.SoundOffGO = Off("SoundOffGO");
		m.MusicOnGO = Off("MusicOnGO");
		m.MusicOffGO = Off("MusicOffGO");
		m.BGMusicGO = Off("BGMusicGO");
		m.swipeGO = Off("swipeGO");
		m.moreAppsGO = Off("moreAppsGO");
		m.shareGO = Off("shareGO");
		m.InfoGO = Off("InfoGO");
		m.titleName = Off("titleName");
		m.FadeInGO = Off("FadeInGO");
		m.titleSoundGO = Off("titleSoundGO");
		m.settingsSound = Off("settingsSound");
		m.UTM_Kangaroo = On("UTM_Kangaroo");
		m.UTM_DeltaForce = Off("UTM_DeltaForce");
	}

	static void LevelSelection() {
		var selector = On("UnlockedMissionImageSelector").AddComponent<UnlockedMissionImageSelector>();
		selector.lockedImageGO = new GameObject[4];
		selector.unlockedImageGO = new GameObject[4];
		// Index i holds the images numbered i + 1, so index 0 pairs locked1, which starts on, with
		// unlocked1, which starts off.
		for (int i = 0; i < 4; i++) {
			selector.lockedImageGO[i] = On("locked" + (i + 1));
			selector.unlockedImageGO[i] = Off("unlocked" + (i + 1));
		}
		// The mission buttons call Level1Load ... Level5Load on a controller that does not run.
		var buttons = On("missionButtons");
		buttons.AddComponent<AudioSource>();
		var controller = buttons.AddComponent<GameController_TLC>();
		controller.btnClickSound = new AudioClip { name = "btnClickSound" };
		// Awake still comes because the object is active, but a disabled behaviour never goes
		// live, so Host.Frame skips its Start and Update while Host.Send still reaches its
		// methods.
		controller.enabled = false;
	}

	static void Mission() {
		var go = On("GameController_TLC");
		go.AddComponent<AudioSource>();
		var c = go.AddComponent<GameController_TLC>();
		c.btnClickSound = new AudioClip { name = "btnClickSound" };
		c.totalEnemies = 5;
		// A static set during the build, so it is already true before the scene's scripts wake,
		// and nothing in this class sets it back.
		InputControl.PlayWithGyrocontrols = true;

		c.FPSPlayerGO = On("Player");
		// The only object tagged Player in a mission, which FindGameObjectWithTag returns while it
		// is active.
		c.FPSPlayerGO.tag = "Player";
		c.FPSPlayerGO.AddComponent<FPSPlayer>().hitPoints = 1000f;
		c.FPSPlayerGO.AddComponent<AudioSource>();
		c.FPSPlayerGO.AddComponent<InputControl>();
		c.finalDestination = On("finalDestination");
		// The player starts at the origin, so Vector3.Distance to this point is 40.
		c.finalDestination.transform.position = new Vector3(0f, 0f, 40f);

		var weapons = On("playerWeapons");
		c.playerWeapons = weapons.AddComponent<PlayerWeapons>();
		c.playerWeapons.weaponOrder = new[] { On("weapon0", weapons), On("weapon1", weapons) };
		foreach (var weapon in c.playerWeapons.weaponOrder) {
			var wb = weapon.AddComponent<WeaponBehavior>();
			wb.bulletsLeft = 30;
			wb.ammo = 90;
		}
		c.PlayerWeapons = Off("PlayerWeapons");

		c.eventsysObj = On("EventSystem");
		c.eventsysObj.AddComponent<VRInputModule>();
		// Only VRInputModule starts enabled; the other two wake but do not go live until enabled.
		c.eventsysObj.AddComponent<TouchInputModule>().enabled = false;
		c.eventsysObj.AddComponent<StandaloneInputModule>().enabled = false;

		c.healthBarFG = On("healthBarFG", On("healthBar"));
		c.healthBarFG.AddComponent<Image>();
		c.healthBarFG1 = On("healthBarFG1", On("healthBar1"));
		c.healthBarFG1.AddComponent<Image>();
		c.txt_ammo = On("txt_ammo").AddComponent<Text>();
		c.txt_ammo1 = On("txt_ammo1").AddComponent<Text>();

		c.distanceText = On("distanceText");
		c.distanceText.AddComponent<Text>();
		var distanceText1 = On("distanceText1");
		distanceText1.AddComponent<Text>();
		var finalDestiEffect = Off("finalDestiEffect");
		c.ArrowHead = On("ArrowHead");
		c.ArrowHead1 = On("ArrowHead1");
		c.ArrowHead2 = On("ArrowHead2");
		// All three arrows share one effect object, the same two distance texts and a target list
		// holding only finalDestination.
		foreach (var arrowGO in new[] { c.ArrowHead, c.ArrowHead1, c.ArrowHead2 }) {
			var arrow = arrowGO.AddComponent<ArrowHead>();
			arrow.totalTargetPlaces = new[] { c.finalDestination };
			arrow.distanceText = c.distanceText;
			arrow.distanceText1 = distanceText1;
			arrow.finalDestiEffect = finalDestiEffect;
		}

		On("Radar");
		// The rect covers x 0.75 to 1 and y 0.7 to 1, so on a 1920 by 1080 screen it spans pixels
		// 1440 to 1920 across and 756 to 1080 up; ViewPortXY and ViewPortWH repeat these numbers.
		On("radar_camera").AddComponent<Camera>().rect = new Rect(0.75f, 0.7f, 0.25f, 0.3f);
		c.ViewPortXY = new Vector2(0.75f, 0.7f);
		c.ViewPortWH = new Vector2(0.25f, 0.3f);
		c.radarObj1 = On("radarObj1");
		c.radarObj2 = On("radarObj2");
		c.UIObj = On("UIObj");

		c.GamePlayBtnPanel = On("GamePlayBtnPanel");
		c.joystickGO = On("joystickGO");
		c.sitBtnGO = On("sitBtnGO");
		c.standBtnGO = Off("standBtnGO");
		c.secondCrossHair = On("secondCrossHair");
		c.ObjectInstantiator = Off("ObjectInstantiator");
		c.HintForPlayerMissionCompletion = On("HintForPlayerMissionCompletion");
		c.typingSoundGO = On("typingSoundGO");
		c.pausedPanel = Off("pausedPanel");
		c.missionFailedPanelVR = Off("missionFailedPanelVR");
		c.missionClearPanelVR = Off("missionClearPanelVR");
		c.helpGameObject = Off("helpGameObject");
		c.missionCompleteMusic = Off("missionCompleteMusic");
		c.gamePlayMusic = Off("gamePlayMusic");
		c.gamePlayMusic.AddComponent<AudioSource>();
		c.FollowSoundGO = Off("FollowSoundGO");
		c.StampSoundGO = Off("StampSoundGO");
		c.loadingRotator = Off("loadingRotator");
		c.sensitivityGO = Off("sensitivityGO");
		c.PauseSensitivitySettingGO = Off("PauseSensitivitySettingGO");
		c.OfftheseThings = new[] { On("OffThing1"), On("OffThing2") };
		// These start off, the reverse of OfftheseThings, whose objects start on.
		c.ActiveAfter2Secs = new[] { Off("ActiveAfter2Secs1"), Off("ActiveAfter2Secs2") };
	}
}
