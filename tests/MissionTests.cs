/*
 * Loads each mission scene and checks the GameController_TLC in it. The checks cover the reset of
 * static mission state on start, timed activations, health bars, the fail and clear flows,
 * pausing, scene buttons, ammo text and view toggles. Mission runs the scene's first frames before
 * looking up the controller, so anything done on start can already be seen. AssertVRInput expects
 * the event system to run either the VR module alone or the touch and standalone modules together.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Play {

	static GameController_TLC Mission(string scene) {
		Load(scene);
		return GameObject.Find("GameController_TLC").GetComponent<GameController_TLC>();
	}

	static void AssertVRInput(GameController_TLC c, bool vr) {
		Assert.Equal(vr, c.eventsysObj.GetComponent<VRInputModule>().enabled);
		Assert.Equal(!vr, c.eventsysObj.GetComponent<TouchInputModule>().enabled);
		Assert.Equal(!vr, c.eventsysObj.GetComponent<StandaloneInputModule>().enabled);
	}

	[Fact]
	public void StartResetsTheMissionAndTurnsItsPartsOnInTime() {
		// Stale values left over from a previous mission; start is expected to clear all of them.
		GameController_TLC.enemyKillCounter = 4;
		GameController_TLC.areaCleared = true;
		GameController_TLC.isMFailed = true;
		GameController_TLC.isMCleared = true;
		GameController_TLC.isPlayerHealthEnded = true;
		PlayerPrefs.SetString("MusicOn", "True");
		// An entry emptied after loading must not cause an exception when the timed step reaches
		// it.
		Mission("Level_TLC_2").OfftheseThings[1] = null;
		Assert.Equal(0, GameController_TLC.enemyKillCounter);
		Assert.False(GameController_TLC.areaCleared || GameController_TLC.isMFailed || GameController_TLC.isMCleared || GameController_TLC.isPlayerHealthEnded);
		Assert.False(Shown("ArrowHead") || Shown("ArrowHead1") || Shown("ArrowHead2") || Shown("distanceText"));
		Assert.True(Shown("gamePlayMusic"));
		Assert.True(Shown("helpGameObject"));
		// Weapons and the delayed objects are expected to appear between 1.9 s and 2.1 s after
		// loading.
		Host.Run(1.9f);
		Assert.False(Shown("PlayerWeapons") || Shown("ActiveAfter2Secs1"));
		Host.Run(0.2f);
		Assert.True(Shown("PlayerWeapons") && Shown("ActiveAfter2Secs1") && Shown("ActiveAfter2Secs2"));
		Assert.DoesNotContain(Host.Log, line => line.Contains("Exception"));

		PlayerPrefs.SetString("MusicOn", "False");
		// With FirstTimeInstall saved as "False", the help object stays hidden and the weapons do
		// not come on, while ActiveAfter2Secs1 still does.
		PlayerPrefs.SetString("FirstTimeInstall", "False");
		Mission("Level_TLC_1");
		Assert.False(Shown("gamePlayMusic"));
		Assert.False(Shown("helpGameObject"));
		Host.Run(2.1f);
		Assert.False(Shown("PlayerWeapons"));
		Assert.True(Shown("ActiveAfter2Secs1"));
	}

	[Fact]
	public void HealthBarsShowTheHitPointsOfAThousand() {
		var c = Mission("Level_TLC_1");
		// The bars fill by hitPoints over 1000, so 750 gives 0.75.
		c.FPSPlayerGO.GetComponent<FPSPlayer>().hitPoints = 750f;
		Host.Frame();
		Assert.Equal(0.75f, c.healthBarFG.GetComponent<Image>().fillAmount);
		Assert.Equal(0.75f, c.healthBarFG1.GetComponent<Image>().fillAmount);
		c.RefillPlayerHealth();
		Host.Frame();
		Assert.Equal(1f, c.healthBarFG.GetComponent<Image>().fillAmount);
	}

	[Fact]
	public void MissionFailsBelow205HitPointsAndRestarts() {
		var c = Mission("Level_TLC_3");
		var player = c.FPSPlayerGO.GetComponent<FPSPlayer>();
		// 205 hit points keeps the mission running; 204 fails it, so the test is strictly below
		// 205.
		player.hitPoints = 205f;
		Host.Run(0.5f);
		Assert.False(Shown("missionFailedPanelVR"));
		Assert.True(Shown("Player"));

		player.hitPoints = 204f;
		Host.Frame();
		Assert.True(Shown("missionFailedPanelVR"));
		foreach (var part in new[] { "Player", "playerWeapons", "radarObj1", "radarObj2", "UIObj", "healthBar", "healthBar1" })
			Assert.False(Shown(part), part);
		Assert.True(PlayerPrefs.HasKey("FirstTimeInstall"));

		Host.Log.Clear();
		// The restart is expected between 3.9 s and 4.1 s after the failure.
		Host.Run(3.9f);
		Assert.DoesNotContain("Loaded Level_TLC_3", Host.Log);
		Host.Run(0.2f);
		Assert.Contains("Loaded Level_TLC_3", Host.Log);
		Assert.True(Shown("Player"));
	}

	[Fact]
	public void ClearedAreaLeadsToTheExitAndTheNextMission() {
		PlayerPrefs.SetString("MusicOn", "True");
		var c = Mission("Level_TLC_4");
		// One kill short of totalEnemies must not show the exit guidance.
		GameController_TLC.enemyKillCounter = c.totalEnemies - 1;
		Host.Frame();
		Assert.False(Shown("ArrowHead") || Shown("distanceText"));
		GameController_TLC.enemyKillCounter = c.totalEnemies;
		Host.Run(2 * Host.FrameTime);
		Assert.True(Shown("ArrowHead") && Shown("ArrowHead1") && Shown("ArrowHead2") && Shown("distanceText"));
		Assert.Equal("40m", c.distanceText.GetComponent<Text>().text);

		// The player is moved next to the exit, and the clear panel is expected between 0.9 s and
		// 1.1 s later.
		c.FPSPlayerGO.transform.position = new Vector3(0f, 0f, 37.1f);
		Host.Run(0.9f);
		Assert.False(Shown("missionClearPanelVR"));
		Host.Run(0.2f);
		Assert.True(Shown("missionClearPanelVR"));
		Assert.True(Shown("missionCompleteMusic"));
		// Saved in lowercase, the form that mission selection unlocks.
		Assert.Equal("true", PlayerPrefs.GetString("level4Clear"));
		// The next mission is expected to load between 3.7 s and 4.0 s after the clear panel.
		Host.Run(3.7f);
		Assert.Equal("Level_TLC_4", Application.loadedLevelName);
		Host.Run(0.3f);
		Assert.Equal("Level_TLC_5", Application.loadedLevelName);
	}

	[Fact]
	public void EscapePausesAndResumesUntilTheMissionIsCleared() {
		var c = Mission("Level_TLC_1");
		Press(KeyCode.Escape);
		Assert.True(Shown("pausedPanel"));
		// Pausing sets the time scale to 0.001.
		Assert.Equal(0.001f, Time.timeScale);
		Assert.Contains("AdsManager.showBanner", Host.Log);
		Assert.Contains("AdsManager.ShowInterstitail", Host.Log);
		Host.Frame();
		// Input switches to touch on the frame after pausing, and back to VR on resume.
		AssertVRInput(c, false);

		Press(KeyCode.Escape);
		Assert.False(Shown("pausedPanel"));
		Assert.Equal(1f, Time.timeScale);
		AssertVRInput(c, true);

		// Once the mission is cleared, Escape no longer pauses.
		GameController_TLC.isMCleared = true;
		Press(KeyCode.Escape);
		Assert.False(Shown("pausedPanel"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RestartMainMenuAndNextLoadTheirScenes() {
		Mission("Level_TLC_2");
		Press(KeyCode.Escape);
		GameObject.Find("GameController_TLC").GetComponent<GameController_TLC>().RestartClicked();
		Host.Frame();
		Assert.Equal("Level_TLC_2", Application.loadedLevelName);
		// Restarting from the pause must bring the time scale back to 1.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(2, Host.Log.FindAll(line => line == "Loaded Level_TLC_2").Count);

		GameObject.Find("GameController_TLC").GetComponent<GameController_TLC>().MainMenuClicked();
		// Written at once, before the menu scene loads.
		Assert.Equal(1, PlayerPrefs.GetInt("UTM_toggle"));
		Host.Frame();
		Assert.Equal("MainMenu 1", Application.loadedLevelName);

		PlayerPrefs.SetString("SoundOn", "True");
		var c = Mission("Level_TLC_2");
		Host.Log.Clear();
		c.NextClicked();
		// A double press plays one click and loads one scene.
		c.NextClicked();
		Assert.Single(Host.Log, "PlayOneShot btnClickSound");
		Host.Frame();
		Assert.Equal("Level_TLC_3", Application.loadedLevelName);

		// From the last mission, Next stays on Level_TLC_5.
		Mission("Level_TLC_5").NextClicked();
		Host.Frame();
		Assert.Equal("Level_TLC_5", Application.loadedLevelName);
	}

	[Fact]
	public void AmmoTextShowsTheCurrentWeaponsRounds() {
		var c = Mission("Level_TLC_1");
		Host.Frame();
		// Weapon 0 shows loaded and spare rounds; weapons 1 and 8 show empty text.
		Assert.Equal("30/90", c.txt_ammo.text);
		c.playerWeapons.currentWeapon = 1;
		Host.Frame();
		Assert.Equal("", c.txt_ammo.text);
		c.playerWeapons.currentWeapon = 8;
		Host.Frame();
		Assert.Equal("", c.txt_ammo.text);
	}

	[Fact]
	public void SitAndStandSwapTheirButtons() {
		var c = Mission("Level_TLC_1");
		c.SitClicked();
		Assert.True(Shown("standBtnGO"));
		Assert.False(Shown("sitBtnGO"));
		c.StandClicked();
		Assert.True(Shown("sitBtnGO"));
		Assert.False(Shown("standBtnGO"));
	}

	[Fact]
	public void SensitivityPanelsOpenWithTouchInput() {
		var c = Mission("Level_TLC_1");
		c.SensitivitySetting();
		Host.Frame();
		Assert.True(Shown("sensitivityGO"));
		// Opening the sensitivity panel switches input to touch, like pausing does.
		AssertVRInput(c, false);

		c = Mission("Level_TLC_1");
		Press(KeyCode.Escape);
		c.PauseSensitivitySetting();
		Assert.True(Shown("PauseSensitivitySettingGO"));
		Assert.False(Shown("pausedPanel"));
		Host.Frame();
		AssertVRInput(c, false);
	}

	[Fact]
	public void RadarGoesFullScreenAndBack() {
		var c = Mission("Level_TLC_1");
		var radar = GameObject.Find("radar_camera").GetComponent<Camera>();
		c.RadarClicked();
		Assert.Equal(new Rect(0f, 0f, 1f, 1f), radar.rect);
		c.RadarClicked();
		// Back to the corner viewport, which spans x 0.75 to 1 and y 0.7 to 1.
		Assert.Equal(new Rect(0.75f, 0.7f, 0.25f, 0.3f), radar.rect);
	}
}
