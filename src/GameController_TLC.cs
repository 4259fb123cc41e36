/*
 * Runs one mission scene. Start resets the public static flags, which keep their values across
 * scene loads, finds the radar objects by name, and schedules delayed activations. Each frame,
 * Update copies the player's hit points into the health bars and keeps input modules and hidden
 * objects in the right state. For the five Level_TLC scenes it also compares the kill count with
 * totalEnemies and, once the area is cleared, shows the guide arrows and opens the clear panel
 * near finalDestination. The failure and clear panels hide gameplay, and each schedules a scene
 * load four seconds later through Invoke.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Holoville.HOTween;
using System.Collections.Generic;


public class GameController_TLC : MonoBehaviour
{
	public GameObject FPSPlayerGO;
	/// <summary>
	/// Set in Start from FPSPlayerGO. Update reads hitPoints through it every frame and still does
	/// after ShowMFpanel deactivates FPSPlayerGO.
	/// </summary>
	FPSPlayer FPSPlayer_script;

    public GameObject GamePlayBtnPanel;

	public GameObject pausedPanel;

	public GameObject missionFailedPanel;

    public GameObject missionFailedPanelVR;

    public GameObject missionClearPanel;

    public GameObject missionClearPanelVR;

    public GameObject sitBtnGO;

    public GameObject standBtnGO;

    public GameObject ChangeWeaponBtnGO;

    public GameObject healthBarBG;

    /// <summary>
    /// Both foreground bars get the same fill from hitPoints, and ShowMFpanel and ShowMClearedPanel
    /// hide the parents of both.
    /// </summary>
    public GameObject healthBarFG;
    public GameObject healthBarFG1;

    public GameObject shieldBarBG;
    public GameObject shieldBarFG;

	/// <summary>
	/// Start clears it. While it is true, Update hides the gameplay UI and schedules ShowMFpanel
	/// again on every frame.
	/// </summary>
	[HideInInspector]
	public static bool isPlayerHealthEnded;

	/// <summary>
	/// Only PauseToggle flips this, and Time.timeScale follows it.
	/// </summary>
	private bool isPaused;

	/// <summary>
	/// ShowMFpanel sets it to true, and so does ShowMClearedPanel, along with hiding gameplay.
	/// Start clears it.
	/// </summary>
	[HideInInspector]
	public static bool isMFailed;
    [HideInInspector]
    public static bool isMCleared;


    public GameObject distanceText;

    public GameObject ArrowHead;
    public GameObject ArrowHead1;
    public GameObject ArrowHead2;

    public GameObject joystickGO;

    public GameObject prisoner;

	public GameObject finalDestination;

	public PlayerWeapons playerWeapons;

	private WeaponBehavior wb;
    public Text txt_ammo;
    public Text txt_ammo1;

    //RADAR
    GameObject radarCamera;
    GameObject radarPoint;
    GameObject radarOccluder;
    GameObject radarParent;
    /// <summary>
    /// Normalized viewport origin (0 to 1) of the radar camera when it is not full screen.
    /// RadarClicked restores this rect together with ViewPortWH.
    /// </summary>
    public Vector2 ViewPortXY;
    public Vector2 ViewPortWH;
    /// <summary>
    /// Starts false, so the first RadarClicked makes the radar full screen.
    /// </summary>
    bool isRadarFullScreen;

    public GameObject secondCrossHair;

    public GameObject HintForPlayerMissionCompletion;

    public AudioClip btnClickSound;

    [HideInInspector]
    public static bool isKeyCollectedL2;
    [HideInInspector]
    public static bool isBriefcaseCollectedL2;


    [HideInInspector]
    public GameObject[] level2AfterKeyColActivations;
    public GameObject ObjectInstantiator;
    public GameObject helpGameObject;

    public GameObject missionCompleteMusic;
    public GameObject missionCompleteSound;
    public GameObject gamePlayMusic;

    public GameObject typingSoundGO;

    /// <summary>
    /// Update can call ShowMFpanel on many frames in a row, so this flag lets its ad block run once
    /// per mission. Start resets it because statics outlive the scene.
    /// </summary>
    [HideInInspector]
    public static bool isGameOverAdsCall;
    /// <summary>
    /// Does for ShowMClearedPanel what isGameOverAdsCall does for ShowMFpanel, so
    /// ShowMissionCompleteADs is scheduled only once.
    /// </summary>
    [HideInInspector]
    public static bool isGameCompleteAdsCall;

    public GameObject BombTimer;
    public GameObject[] bombs;
    public GameObject PlayerChildMine;
    public GameObject[] colorChangingGOs;

    void Start()
	{
        // Level_TLC_1 never schedules PlayerWeaponsActivate. Every other scene turns the
        // PlayerWeapons object on two seconds in.
        if (Application.loadedLevelName != "Level_TLC_1")
        {
            Invoke("PlayerWeaponsActivate", 2f);
        }
        // Invoke finds the method by its string name, so renaming AciveAfter2Secs would silently
        // stop the activation.
        Invoke("AciveAfter2Secs", 2f);
        // Static counters and flags keep their values across scene loads, so each mission has to
        // zero them here.
        enemyKillCounter = 0;
		areaCleared = false;
		distanceText.SetActive (false);
		ArrowHead.SetActive (false);
		ArrowHead1.SetActive (false);
		ArrowHead2.SetActive (false);
        isPlayerHealthEnded = false;
		FPSPlayer_script = FPSPlayerGO.GetComponent<FPSPlayer>();

        // GameObject.Find returns only active objects and gives null if none matches. radarParent
        // is null-checked before use, but radarCamera is used directly in RadarClicked.
        radarCamera = GameObject.Find("radar_camera");
        radarPoint = GameObject.Find("radar_point");
        radarOccluder = GameObject.Find("radar_occluder");
        radarParent = GameObject.Find("Radar");
        isMFailed = false;
        // PlayerPrefs.GetString returns an empty string for a missing key, so music stays off
        // until "True" has been stored.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            gamePlayMusic.SetActive(true);
        }

        isKeyCollectedL2 = false;
        isBriefcaseCollectedL2 = false;
        if (ObjectInstantiator)
        {
            ObjectInstantiator.SetActive(true);
        }

        // The FirstTimeInstall key is written only in ShowMFpanel, so the help object appears at
        // each mission start until the player fails a mission once.
        if (!PlayerPrefs.HasKey("FirstTimeInstall"))
        {
            HelpGameObjectOn();
        }
        isGameOverAdsCall = false;
        isGameCompleteAdsCall = false;
        mission3CompleteBombStart = false;
        isMCleared = false;

        // While the sensitivity panel is open, the weapons stay off here. SensitivitySetting opens
        // that panel.
        if (!sensitivityGO.activeInHierarchy)
        {
            playerWeapons.gameObject.SetActive(true);
        }
        CrossHairClone = GameObject.Find("Crosshair(Clone)");

        // With a gamepad these objects are switched off at once. Update keeps them off afterwards
        // in every mode.
        if (InputControl.PlayWithGamepad)
        {
            for (int i = 0; i < OfftheseThings.Length; i++)
            {
                if (OfftheseThings[i])
                {
                    OfftheseThings[i].SetActive(false);
                }
            }
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            AdsManager.Instance.hideBanner();
        }

    }
	/// <summary>
	/// Uses the GameObject field PlayerWeapons, not the component field playerWeapons. Only the
	/// letter case tells them apart.
	/// </summary>
	void PlayerWeaponsActivate()
	{
		PlayerWeapons.SetActive (true);
	}
    /// <summary>
    /// Null slots in the array are skipped, so empty Inspector entries are allowed.
    /// </summary>
    private void AciveAfter2Secs()
    {
        for (int i = 0; i < ActiveAfter2Secs.Length; i++)
        {
            if (ActiveAfter2Secs[i])
            {
                ActiveAfter2Secs[i].SetActive(true);
            }
        }
    }
    public void SensitivitySetting()
    {
        sensitivityGO.SetActive(true);
    }
    /// <summary>
    /// Swaps the pause panel for the settings panel and turns off the VR pointer module in favour
    /// of touch and standalone input, so the settings UI takes ordinary taps and clicks.
    /// PauseToggle switches the modules back.
    /// </summary>
    public void PauseSensitivitySetting()
    {
        PauseSensitivitySettingGO.SetActive(true);
        pausedPanel.SetActive(false);
        eventsysObj.GetComponent<VRInputModule>().enabled = false;
        eventsysObj.GetComponent<UnityEngine.EventSystems.TouchInputModule>().enabled = true;
        eventsysObj.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>().enabled = true;
    }

    void Update()
    {
        // These three modules are re-forced on every frame while any of the three panels is open,
        // so another script that turns them off is overridden next frame.
        if (pausedPanel.activeInHierarchy || sensitivityGO.activeInHierarchy == true || PauseSensitivitySettingGO.activeInHierarchy == true)
        {
            print("sens actv");
            eventsysObj.GetComponent<VRInputModule>().enabled = false;
            eventsysObj.GetComponent<UnityEngine.EventSystems.TouchInputModule>().enabled = true;
            eventsysObj.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>().enabled = true;
        }

        // This runs every frame in every input mode, so anything that activates one of these
        // objects is undone on the next frame. Empty slots are skipped, as in Start.
        for (int i = 0; i < OfftheseThings.Length; i++)
        {
            if (OfftheseThings[i] && OfftheseThings[i].activeInHierarchy)
            {
                OfftheseThings[i].SetActive(false);
            }
        }


        // hitPoints is a float, because RefillPlayerHealth assigns 1000f to it, so this gives a
        // fraction. For example, 500 hit points gives a fill of 0.5, and 1000 gives a full bar.
        healthBarFG.GetComponent<Image>().fillAmount = FPSPlayer_script.hitPoints / 1000;
        healthBarFG1.GetComponent<Image>().fillAmount = FPSPlayer_script.hitPoints / 1000;

        // Hit points strictly between 1 and 205 count as a failure. For example, 204 triggers the
        // panel and 205 does not. The call is rescheduled on every frame while the value stays in
        // that range.
        if (FPSPlayer_script.hitPoints > 1 && FPSPlayer_script.hitPoints < 205)
        {
            Invoke("ShowMFpanel", 0f);
        }

        if (isPlayerHealthEnded)
        {
            FPSPlayer_script.crosshairEnabled = false;
            GamePlayBtnPanel.SetActive(false);
            joystickGO.SetActive(false);
            ArrowHead.SetActive(false);
            ArrowHead1.SetActive(false);
            ArrowHead2.SetActive(false);
            if (radarParent)
            {
                radarParent.SetActive(false);
            }
			Invoke ("ShowMFpanel", 0f);
            secondCrossHair.SetActive(false);
        }


        // On Android the back button arrives as KeyCode.Escape. Pausing is blocked after death,
        // after a clear, or while the pause settings panel is open; the last test reads as
        // (!active) == true.
        if (Input.GetKeyUp(KeyCode.Escape) && !isPlayerHealthEnded && !isMCleared && !PauseSensitivitySettingGO.activeInHierarchy == true)
        {
            clickSound();
            PauseToggle();
        }


		// The five level blocks below are identical. Any other scene name skips the area-clear
		// logic entirely. The kill test uses exact equality: with totalEnemies at 10, the flag is
		// set when the counter reads exactly 10.
		if (Application.loadedLevelName == "Level_TLC_1") {
			if (enemyKillCounter == totalEnemies) {
				areaCleared = true;
			}

			if (areaCleared) {
				distanceText.SetActive (true);
				ArrowHead.SetActive (true);
				ArrowHead1.SetActive (true);
				ArrowHead2.SetActive (true);
				// This is rescheduled on every frame once the area is cleared. TurnOnFollowSound
				// only activates an object, so repeated calls change nothing after the first.
				Invoke ("TurnOnFollowSound",1f);
				// Within 3 units of finalDestination, ShowMClearedPanel is scheduled one second
				// later. While the player's position stays inside that range, it is scheduled
				// again each frame.
				if (Vector3.Distance (FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f) {
					Invoke ("ShowMClearedPanel", 1f);
				}
			} else {
				// Until the area is cleared, the completion hint is kept hidden.
				if (HintForPlayerMissionCompletion) {
					HintForPlayerMissionCompletion.SetActive (false);
				}
			}
		}

		if (Application.loadedLevelName == "Level_TLC_2") {
			if (enemyKillCounter == totalEnemies) {
				areaCleared = true;
			}

			if (areaCleared) {
				distanceText.SetActive (true);
				ArrowHead.SetActive (true);
				ArrowHead1.SetActive (true);
				ArrowHead2.SetActive (true);

				Invoke ("TurnOnFollowSound",1f);
				if (Vector3.Distance (FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f) {
					Invoke ("ShowMClearedPanel", 1f);
				}
			} else {
				if (HintForPlayerMissionCompletion) {
					HintForPlayerMissionCompletion.SetActive (false);
				}
			}
		}

		if (Application.loadedLevelName == "Level_TLC_3") {
			if (enemyKillCounter == totalEnemies) {
				areaCleared = true;
			}

			if (areaCleared) {
				distanceText.SetActive (true);
				ArrowHead.SetActive (true);
				ArrowHead1.SetActive (true);
				ArrowHead2.SetActive (true);
				Invoke ("TurnOnFollowSound",1f);
				if (Vector3.Distance (FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f) {
					Invoke ("ShowMClearedPanel", 1f);
				}
			} else {
				if (HintForPlayerMissionCompletion) {
					HintForPlayerMissionCompletion.SetActive (false);
				}
			}
		}	

		if (Application.loadedLevelName == "Level_TLC_4") {
			if (enemyKillCounter == totalEnemies) {
				areaCleared = true;
			}

			if (areaCleared) {
				distanceText.SetActive (true);
				ArrowHead.SetActive (true);
				ArrowHead1.SetActive (true);
				ArrowHead2.SetActive (true);
				Invoke ("TurnOnFollowSound",1f);
				if (Vector3.Distance (FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f) {
					Invoke ("ShowMClearedPanel", 1f);
				}
			} else {
				if (HintForPlayerMissionCompletion) {
					HintForPlayerMissionCompletion.SetActive (false);
				}
			}
		}	
		if (Application.loadedLevelName == "Level_TLC_5") {
			if (enemyKillCounter == totalEnemies) {
				areaCleared = true;
			}

			if (areaCleared) {
				distanceText.SetActive (true);
				ArrowHead.SetActive (true);
				ArrowHead1.SetActive (true);
				ArrowHead2.SetActive (true);

				Invoke ("TurnOnFollowSound",1f);
				if (Vector3.Distance (FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f) {
					Invoke ("ShowMClearedPanel", 1f);
				}
			} else {
				if (HintForPlayerMissionCompletion) {
					HintForPlayerMissionCompletion.SetActive (false);
				}
			}
		}	

        // Weapon indexes 1 and 8 show no ammo. Any other index reads the WeaponBehavior of
        // weaponOrder[currentWeapon] and shows, for example, "12/60" for 12 loaded rounds and 60
        // in reserve.
        if (playerWeapons.currentWeapon != 1 && playerWeapons.currentWeapon != 8)
        {
            wb = playerWeapons.weaponOrder[playerWeapons.currentWeapon].GetComponent<WeaponBehavior>();
            if (InputControl.PlayWithGyrocontrols)
            {
                txt_ammo.text = wb.bulletsLeft + "/" + wb.ammo;
            }
            if (InputControl.PlayWithGamepad)
            {
                txt_ammo1.text = wb.bulletsLeft + "/" + wb.ammo;
            }
        }
        else
        {
            // Only the label for the active control mode is written or cleared. With neither gyro
            // nor gamepad mode on, both labels keep their last text.
            if (InputControl.PlayWithGyrocontrols)
            {
                txt_ammo.text = string.Empty;
            }
            if (InputControl.PlayWithGamepad)
            {
                txt_ammo1.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Sit and stand swap which of the two buttons is visible. They touch nothing else on the
    /// player here.
    /// </summary>
    public void SitClicked()
    {
        sitBtnGO.SetActive(false);
        standBtnGO.SetActive(true);
    }

    public void StandClicked()
    {
        standBtnGO.SetActive(false);
        sitBtnGO.SetActive(true);
    }

	/// <summary>
	/// The scene name Level5_TLC is checked as written. In that scene, pausing is ignored while
	/// level5MC_GO is active. Otherwise both branches do the same toggle.
	/// </summary>
	public void PauseToggle ()
	{
        if (Application.loadedLevelName != "Level5_TLC")
        {
            isPaused = !isPaused;
            pausedPanel.SetActive(isPaused);
            GamePlayBtnPanel.SetActive(!isPaused);
            joystickGO.SetActive(!isPaused);
            if (areaCleared)
            {
                distanceText.SetActive(!isPaused);
                ArrowHead.SetActive(!isPaused);
                ArrowHead1.SetActive(!isPaused);
                ArrowHead2.SetActive(!isPaused);
            }
            if (radarParent)
            {
                radarParent.SetActive(!isPaused);
            }
            if (isPaused)
            {
              
                // A time scale of 0.001 slows scaled time a thousandfold rather than stopping it.
                // A pending 4-second Invoke, for example, would need about 4000 real seconds.
                Time.timeScale = 0.001f;
            }
            else
            {

                Time.timeScale = 1f;
                
            }
            clickSound();
        }
        else
        {
            if (!level5MC_GO.activeInHierarchy)
            {
                isPaused = !isPaused;
                pausedPanel.SetActive(isPaused);
                GamePlayBtnPanel.SetActive(!isPaused);
                joystickGO.SetActive(!isPaused);
                if (areaCleared)
                {
                    distanceText.SetActive(!isPaused);
                    ArrowHead.SetActive(!isPaused);
                    ArrowHead1.SetActive(!isPaused);
                    ArrowHead2.SetActive(!isPaused);
                }
                if (radarParent)
                {
                    radarParent.SetActive(!isPaused);
                }
                if (isPaused)
                {
                   
                    Time.timeScale = 0.001f;
                }
                else
                {

                    Time.timeScale = 1f;
                    
                }
                clickSound();
            }
        }

        // This runs on both pause and resume. While pausedPanel is active, Update turns touch and
        // standalone input back on the next frame, so this setting only lasts after unpausing.
        eventsysObj.GetComponent<VRInputModule>().enabled = true;
        eventsysObj.GetComponent<UnityEngine.EventSystems.TouchInputModule>().enabled = false;
        eventsysObj.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>().enabled = false;

        // The banner and interstitial are shown when pausing and hidden when resuming.
        if (isPaused)
        {
            AdsManager.Instance.showBanner();

            AdsManager.Instance.ShowInterstitail();
        }
        if (!isPaused)
        {
            AdsManager.Instance.hideBanner();
            AdsManager.Instance.HideAdmobInterstitial();
        }



    }

	public void RestartClicked ()
	{
		// Reloads the current scene by index, which resets the whole mission. A restart from the
		// pause panel also ends the pause's slow time.
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
		
		if (PlayerPrefs.GetString("AdsFree") == "False" && Application.platform == RuntimePlatform.Android)
        {
        }
    }


	/// <summary>
	/// Application.LoadLevel finishes on the next frame, so the lines after it still run.
	/// UTM_toggle flips between 0 and 1 on each call; a missing key reads as 0, so the first call
	/// stores 1.
	/// </summary>
	public void MainMenuClicked ()
	{
		Application.LoadLevel ("MainMenu 1");

        if (PlayerPrefs.GetInt("UTM_toggle") == 0)
        {
            PlayerPrefs.SetInt("UTM_toggle", 1);
        }
        else
        {
            PlayerPrefs.SetInt("UTM_toggle", 0);
        }

    }

	/// <summary>
	/// The null check on asyncvar makes a second click ignored once an async load has started.
	/// Level_TLC_5 has no branch, so Next does nothing there.
	/// </summary>
	public void NextClicked()
	{
		if (Application.loadedLevelName == "Level_TLC_1" && asyncvar ==null) {
            clickSound();
            loadingRotator.SetActive(true);
            LoadLevel ("Level_TLC_2");
		}

		if (Application.loadedLevelName == "Level_TLC_2" && asyncvar ==null) {
            clickSound();
            loadingRotator.SetActive(true);
            LoadLevel("Level_TLC_3");
		}

		if (Application.loadedLevelName == "Level_TLC_3" && asyncvar ==null) {
            clickSound();
            loadingRotator.SetActive(true);
            LoadLevel("Level_TLC_4");
		}
		if (Application.loadedLevelName == "Level_TLC_4" && asyncvar ==null) {
            clickSound();
            loadingRotator.SetActive(true);
            LoadLevel("Level_TLC_5");
		}
       
        if (PlayerPrefs.GetString("AdsFree") == "False" && Application.platform == RuntimePlatform.Android)
        {
        }

    }

	/// <summary>
	/// Restarts the scene after 4 seconds of scaled time and hides the radar, UI, weapons and
	/// player. Only the failure panel is shown, since the clear panel gets !isMFailed, which is
	/// false.
	/// </summary>
	void ShowMFpanel()
	{
        Invoke ("restartinglevel", 4f);
        isMFailed = true;
        radarObj1.SetActive(false);
        radarObj2.SetActive(false);
        UIObj.SetActive(false);
        playerWeapons.gameObject.SetActive(false);
        FPSPlayerGO.SetActive(false);
        healthBarFG.transform.parent.gameObject.SetActive(false);
        healthBarFG1.transform.parent.gameObject.SetActive(false);
        missionFailedPanelVR.SetActive(isMFailed);
        missionClearPanelVR.SetActive(!isMFailed);
        if (areaCleared)
        {
            distanceText.SetActive(!isMFailed);
            ArrowHead.SetActive(false);
            ArrowHead1.SetActive(false);
            ArrowHead2.SetActive(false);
        }
        typingSoundGO.SetActive(!isMFailed);
        // Re-enables the player's AudioSource even though the player object was just deactivated.
        // The component flag is kept for when the object is active again.
        FPSPlayerGO.GetComponent<AudioSource>().enabled = isMFailed;
        if (!PlayerPrefs.HasKey("FirstTimeInstall"))
        {
            PlayerPrefs.SetString("FirstTimeInstall", "False");
        }
        // Update can call this on many frames, so only the first call after Start gets past this
        // guard.
        if (!isGameOverAdsCall)
        {
            isGameOverAdsCall = true;

            if (PlayerPrefs.GetString("AdsFree") == "False" && Application.platform == RuntimePlatform.Android)
            {
            }
        }
    }

    void restartinglevel()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Loads the next scene by build index, for example from index 3 to 4. The scene order
    /// therefore has to match the level order.
    /// </summary>
    void loadingnextlevel()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    /// <summary>
    /// Marks the mission cleared, plays the stamp sound if sound is on, and loads the next build
    /// index 4 seconds later. It then hides gameplay UI, stops player input, turns game music down
    /// to 0.7 and records the level as cleared.
    /// </summary>
    void ShowMClearedPanel()
	{
        isMCleared = true;
      if (HintForPlayerMissionCompletion)
	   {
		HintForPlayerMissionCompletion.SetActive (false);
	      }
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            StampSoundGO.SetActive(true);
        }
        Invoke ("loadingnextlevel",4f);
      
		isMFailed = true;
        radarObj1.SetActive(false);
        radarObj2.SetActive(false);
        UIObj.SetActive(false);
        playerWeapons.gameObject.SetActive(false);
        FPSPlayerGO.SetActive(false);
        healthBarFG.transform.parent.gameObject.SetActive(false);
        healthBarFG1.transform.parent.gameObject.SetActive(false);
        joystickGO.SetActive (!isMCleared);
		GamePlayBtnPanel.SetActive (!isMCleared);
        missionClearPanelVR.SetActive (isMCleared);
		missionFailedPanelVR.SetActive (!isMCleared);
		if(areaCleared)
		{
			distanceText.SetActive (!isMCleared);
			ArrowHead.SetActive (!isMCleared);
			ArrowHead1.SetActive (!isMCleared);
			ArrowHead2.SetActive (!isMCleared);
		}
		FPSPlayerGO.GetComponent<InputControl> ().enabled = false;
		if (radarParent) {
			radarParent.SetActive (!isMCleared);
		}
		secondCrossHair.SetActive (!isMCleared);
        gamePlayMusic.GetComponent<AudioSource>().volume = 0.7f;
        FPSPlayer_script.crosshairEnabled = false;

        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            missionCompleteMusic.SetActive(true);
        }
        // Checked only on the frame this method runs, so Escape has to be released on that same
        // frame to go to the main menu.
        if (Input.GetKeyUp (KeyCode.Escape)) {
            if (asyncvar == null)
            {
                Application.LoadLevel("MainMenu 1");
            }
         }
        if (!isGameCompleteAdsCall)
        {
            isGameCompleteAdsCall = true;

            Invoke("ShowMissionCompleteADs", 0f);
        }



		// The clear flags are stored as lowercase "true", unlike the "True" value that the sound
		// and music settings are compared against.
		if (Application.loadedLevelName == "Level_TLC_1")
        {
            PlayerPrefs.SetString ("level1Clear", "true");
		}
		if (Application.loadedLevelName == "Level_TLC_2")
        {
            PlayerPrefs.SetString ("level2Clear", "true");
		}

		if (Application.loadedLevelName == "Level_TLC_3") {
			PlayerPrefs.SetString ("level3Clear", "true");
		}

		if (Application.loadedLevelName == "Level_TLC_4") {
			PlayerPrefs.SetString ("level4Clear", "true");
		}

		if (Application.loadedLevelName == "Level_TLC_5") {
			PlayerPrefs.SetString ("level5Clear", "true");
		}
	}


	/// <summary>
	/// Rect(0, 0, 1, 1) covers the whole viewport. The other state restores the rect set by
	/// ViewPortXY and ViewPortWH.
	/// </summary>
	public void RadarClicked()
	{
        isRadarFullScreen = !isRadarFullScreen;
        if (isRadarFullScreen)
        {
            radarCamera.GetComponent<Camera>().rect = new Rect(0, 0, 1, 1);
        }
        else
        {
            radarCamera.GetComponent<Camera>().rect = new Rect(ViewPortXY.x, ViewPortXY.y, ViewPortWH.x, ViewPortWH.y);
        }
	}


	public GameObject mission3CompleterGO;
	[HideInInspector]
	public static bool mission3CompleteBombStart;

    public GameObject[] ActiveAfter2Secs;

    public GameObject bombBeep;
    GameObject CrossHairClone;

    /// <summary>
    /// PlayOneShot with a volume scale of 2 plays the click at twice the clip level, and only when
    /// SoundOn is "True".
    /// </summary>
    public void clickSound()
	{
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(btnClickSound, 2f);
        }
	}

    /// <summary>
    /// The help object is optional. An empty Inspector slot is skipped.
    /// </summary>
    void HelpGameObjectOn()
    {
        if (helpGameObject)
        {
            helpGameObject.SetActive(true);
        }
    }


    /// <summary>
    /// ADVERTISEMENTS
    /// </summary>
    void ShowMissionCompleteADs()
    {
        if (PlayerPrefs.GetString("AdsFree") == "False")
        {
        }
    }


    /// <summary>
    /// The five loaders differ only in scene name. Each plays the click first and loads
    /// synchronously.
    /// </summary>
    public void Level1Load()
    {
        clickSound();
        Application.LoadLevel("Level_TLC_1");
    }
	public void Level2Load()
    {
        clickSound();
        Application.LoadLevel("Level_TLC_2");
    }
    public void Level3Load()
    {
        clickSound();
        Application.LoadLevel("Level_TLC_3");
    }
    public void Level4Load()
    {
        clickSound();
        Application.LoadLevel("Level_TLC_4");
    }
    public void Level5Load()
    {
        clickSound();
        Application.LoadLevel("Level_TLC_5");
    }



	public GameObject mission5CompleterGO;
	public GameObject level5MC_GO;

	/// <summary>
	/// Scheduled from Update once the area is cleared. The follow sound object starts only when
	/// sound is enabled.
	/// </summary>
	void TurnOnFollowSound()
	{
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            FollowSoundGO.SetActive(true);
        }
	}


	/// <summary>
	/// Static, so Start has to clear it. Update sets it once the kill counter equals totalEnemies,
	/// and PauseToggle and the panel methods use it to decide whether to touch the arrows.
	/// </summary>
	public static bool areaCleared;
	public int totalEnemies;
	/// <summary>
	/// Zeroed in Start. Update compares it with totalEnemies for the Level_TLC scenes.
	/// </summary>
	public static int enemyKillCounter;
    public GameObject PlayerWeapons;
    public GameObject FollowSoundGO;
    public GameObject StampSoundGO;

	/// <summary>
	/// Null until LoadLevel starts an async load. NextClicked and the Escape check in
	/// ShowMClearedPanel use that null to allow only one load.
	/// </summary>
	private AsyncOperation asyncvar;
	public void LoadLevel(string name)
	{
		asyncvar= Application.LoadLevelAsync(name);
		StartCoroutine(Load ());
	}

	/// <summary>
	/// Only waits for the async operation. Nothing runs after the yield.
	/// </summary>
	IEnumerator Load()
	{
		yield return asyncvar;
	}
    public GameObject loadingRotator;

	/// <summary>
	/// 1000 is a full health bar, because Update divides hitPoints by 1000.
	/// </summary>
	public void RefillPlayerHealth()
	{
		FPSPlayer_script.hitPoints = 1000f;
	}


	/// <summary>
	/// Rewarded
	/// </summary>
    public GameObject RewardedVideoDialogueGO;
    public GameObject sensitivityGO;
    public GameObject PauseSensitivitySettingGO;

    public GameObject pauseBtnGO;

    /// <summary>
    /// Update deactivates any of these that become active, on every frame and in every input mode.
    /// </summary>
    public GameObject[] OfftheseThings;
    public GameObject eventsysObj;
    public GameObject radarObj1;
    public GameObject radarObj2;
    public GameObject UIObj;

    public float bomberTimer = 11f;

}
