/*
 * Loads the main menu scene through Play.Load and drives its menu component by calling its button
 * handlers and pressing Escape. Results are read from which named objects are active, from
 * PlayerPrefs and from Host.Log. Saved settings come from a fresh file for each test, so no key
 * exists unless the test writes it before loading. A scene change asked for by a handler is only
 * seen after the next Host.Frame, which is why most load checks run one frame later.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	static menu Menu() {
		Load("MainMenu 1");
		return GameObject.Find("menu").GetComponent<menu>();
	}

	[Fact]
	public void FirstStartWritesTheDefaultsAndShowsTheMenu() {
		// Forces the first-start path that writes default settings.
		menu.firstTimeGameStart = true;
		Menu();
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("False", PlayerPrefs.GetString("AdsFree"));
		Assert.True(PlayerPrefs.HasKey("TotalCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("PlayerSensitivity"));
		Assert.True(Shown("BGMusicGO"));
		Assert.True(Shown("NormalCanvas"));
		Assert.False(Shown("loadingTex"));
		Assert.Contains("AdsManager.showBanner", Host.Log);

		// The title is expected to appear between 1.9 s and 2.1 s after loading.
		Host.Run(1.9f);
		Assert.False(Shown("titleName"));
		Host.Run(0.2f);
		Assert.True(Shown("titleName"));
	}

	[Fact]
	public void EscapeOpensAndClosesTheExitDialogOrTheInfoScreen() {
		var m = Menu();
		Press(KeyCode.Escape);
		Assert.True(Shown("exitDialogueCanvas"));
		Assert.False(Shown("NormalCanvas"));
		Press(KeyCode.Escape);
		Assert.False(Shown("exitDialogueCanvas"));
		Assert.True(Shown("NormalCanvas"));

		// With the information screen open, Escape should close it and return to the menu without
		// opening the exit dialog.
		m.InfoClicked();
		Press(KeyCode.Escape);
		Assert.False(Shown("informationCanvas"));
		Assert.False(Shown("exitDialogueCanvas"));
		Assert.True(Shown("NormalCanvas"));

		Press(KeyCode.Escape);
		m.NoQuit();
		Assert.False(Shown("exitDialogueCanvas"));
		Assert.True(Shown("NormalCanvas"));
		Assert.False(Host.HasQuit);
		m.YesQuit();
		Assert.True(Host.HasQuit);
	}

	[Fact]
	public void PlayClickedLoadsTheFirstMissionAtTheEndOfTheFrame() {
		var m = Menu();
		// Cleared first so the single increment from PlayClicked can be seen.
		SelectionLevel.imageCount = 0;
		m.PlayClicked();
		Assert.Equal(1, SelectionLevel.imageCount);
		// The scene name only changes on the next frame.
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("Level1_TLC", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsShowTheSavedIconsAndClosingShowsThePickedPromo() {
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerPrefs.SetString("MusicOn", "True");
		var m = Menu();
		m.settingsClicked();
		Assert.True(Shown("SoundOffGO"));
		Assert.False(Shown("SoundOnGO"));
		Assert.True(Shown("MusicOnGO"));
		Assert.False(Shown("MusicOffGO"));
		Assert.False(Shown("UTM_Kangaroo"));
		Assert.False(Shown("UTM_DeltaForce"));

		// Once settings are closed, the promo chosen by UTM_toggle is shown: 1 gives DeltaForce,
		// and 0 (after opening and closing again) gives Kangaroo.
		PlayerPrefs.SetInt("UTM_toggle", 1);
		m.settingsClicked();
		Assert.False(Shown("SoundOffGO"));
		Assert.False(Shown("MusicOnGO"));
		Assert.False(Shown("UTM_Kangaroo"));
		Assert.True(Shown("UTM_DeltaForce"));

		PlayerPrefs.SetInt("UTM_toggle", 0);
		m.settingsClicked();
		m.settingsClicked();
		Assert.True(Shown("UTM_Kangaroo"));
		Assert.False(Shown("UTM_DeltaForce"));
	}

	[Fact]
	public void TogglesAreSavedAndReadBackOnTheNextStart() {
		var m = Menu();
		m.ToggleMusic();
		m.ToggleSound();
		Assert.False(Shown("BGMusicGO"));
		Assert.True(Shown("MusicOffGO"));
		Assert.True(Shown("SoundOffGO"));

		// The path is assigned to itself before the checks, so the values below come from the
		// settings file as read back.
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		m = Menu();
		Assert.False(Shown("BGMusicGO"));
		m.ToggleSound();
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void InfoSwapsWithTheMenu() {
		var m = Menu();
		m.InfoClicked();
		Assert.True(Shown("informationCanvas"));
		Assert.False(Shown("NormalCanvas"));
		m.InfoBackPressed();
		Assert.False(Shown("informationCanvas"));
		Assert.True(Shown("NormalCanvas"));
	}

	[Fact]
	public void StoreLoadsTheMissionSelectionUnlessTheSettingsAreOpen() {
		var m = Menu();
		m.settingsClicked();
		// With settings open, the store button neither starts the swipe nor loads a scene.
		m.StoreBtnClicked();
		Assert.False(Shown("swipeGO"));
		Host.Run(1.5f);
		Assert.Equal("MainMenu 1", Application.loadedLevelName);

		// The second press is expected to show the fade and load mission selection between 0.9 s
		// and 1.1 s later, with exactly one interstitial logged.
		m.StoreBtnClicked();
		Assert.True(Shown("FadeInGO"));
		Host.Run(0.9f);
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("LevelSelectionStarter", Application.loadedLevelName);
		Assert.Single(Host.Log, "AdsManager.ShowInterstitail");
	}

	[Fact]
	public void MoreAppsAndThePromosOpenTheirAddresses() {
		var m = Menu();
		m.MoreAppsClicked();
		m.UTM_Kangaroo_Btn();
		m.UTM_DeltaForce_Btn();
		// The three opened addresses must appear in the order the handlers were called.
		var opened = Host.Log.Where(line => line.StartsWith("OpenURL https://play.google.com/store/apps/")).ToList();
		Assert.Equal(3, opened.Count);
		Assert.Contains("developer?id=", opened[0]);
		Assert.Contains("kangaroo", opened[1]);
		Assert.Contains("delta.force", opened[2]);
	}

	[Fact]
	public void ClickSoundFollowsTheSettingAndTheCameraShakes() {
		var m = Menu();
		m.clickSound();
		Assert.Contains("PlayOneShot buttonClick", Host.Log);
		PlayerPrefs.SetString("SoundOn", "False");
		Host.Log.Clear();
		// With sound off, nothing at all is logged.
		m.clickSound();
		Assert.Empty(Host.Log);

		m.MainCameraShake();
		// The shaker then runs shake down by one a second back to rest.
		Assert.Equal(1f, m.GetComponent<shakerJS>().shake);
	}

	[Fact]
	public void MissionSelectionUnlocksTheClearedMissions() {
		// Levels 1 and 3 are marked with lowercase "true", while level 4's "True" is expected to
		// stay locked. Level 2 has no key and stays locked.
		PlayerPrefs.SetString("level1Clear", "true");
		PlayerPrefs.SetString("level3Clear", "true");
		PlayerPrefs.SetString("level4Clear", "True");
		Load("LevelSelectionStarter");
		Assert.True(Shown("unlocked1"));
		Assert.False(Shown("locked1"));
		Assert.True(Shown("locked2"));
		Assert.False(Shown("unlocked2"));
		Assert.True(Shown("unlocked3"));
		Assert.True(Shown("locked4"));
		Assert.False(Shown("unlocked4"));

		GameObject.Find("missionButtons").GetComponent<GameController_TLC>().Level3Load();
		Host.Frame();
		Assert.Equal("Level_TLC_3", Application.loadedLevelName);
		Assert.DoesNotContain(Host.Log, line => line.Contains("Exception"));
	}

	[Fact]
	public void TheExampleStartsTheMenuAndPlaysTheFirstMission() {
		var output = new StringWriter();
		var console = Console.Out;
		Host.Reset();
		// Commands are fed to Program.Main through standard input. Standard output is restored in
		// finally even if Main throws.
		Console.SetIn(new StringReader("PlayClicked\nwait 1\n"));
		Console.SetOut(output);
		try { Program.Main(); } finally { Console.SetOut(console); }
		Assert.Equal("Level1_TLC", Application.loadedLevelName);
		Assert.Contains("[Level1_TLC]", output.ToString());
	}
}
