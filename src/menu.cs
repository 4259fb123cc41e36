/*
 * Runs the main menu. It seeds PlayerPrefs defaults and restores the sound and music switches from
 * the "True"/"False" strings stored there. Button handlers play a click, swap canvases, open or
 * close settings, open store pages or load scenes. Escape either toggles the exit dialogue or
 * closes the information panel, and isQuit and isInfo track which canvas is showing. The static
 * fields keep their values across scene loads.
 */
using UnityEngine;

public class menu : MonoBehaviour {

	/// <summary>
	/// This is static, so after the first menu load of a session it stays false, and later loads
	/// show the menu canvas in the same frame.
	/// </summary>
	public static bool firstTimeGameStart = true;

	public GameObject NormalCanvas;
	public GameObject loadingTex;
	public GameObject exitDialogueCanvas;
	public GameObject informationCanvas;
	private bool isQuit=false;
	private bool SoundOn=false;
	private bool MusicOn=false;


	public GameObject SoundOnGO;
	public GameObject SoundOffGO;
	public GameObject MusicOnGO;
	public GameObject MusicOffGO;

	public GameObject BGMusicGO;
	
	private bool isInfo = false;
	public AudioClip buttonClick;
	private bool EscPressAllowed;
	
	private bool settingAreOn = false;
	public GameObject swipeGO;
	public Animator fader;
	public GameObject moreAppsGO;
	public GameObject shareGO;
	public GameObject InfoGO;
	public GameObject titleName;
	public static bool AdIntOnce =false;
	public GameObject FadeInGO;
	public GameObject titleSoundGO;
	public GameObject settingsSound;

	public GameObject UTM_Kangaroo;
	public GameObject UTM_DeltaForce;

	/// <summary>
	/// Awake runs before the Start methods of this scene's scripts, so those scripts find these
	/// keys already set.
	/// </summary>
	void Awake(){

		AudioListener.pause = false;
		if(!PlayerPrefs.HasKey("AdsFree"))
		{

			PlayerPrefs.SetString("AdsFree","False");

		}
		if(!PlayerPrefs.HasKey("TotalCash"))
		{
			
			PlayerPrefs.SetInt("TotalCash",0);
			
		}
	}


	void Start () {
		
		
		ismenuADs = false;
		Time.timeScale = 1;

		// An empty string means the key was never saved, so it is seeded as "True". The checks
		// below then read the stored value, so a saved "False" overrides the default.
		if(PlayerPrefs.GetString("SoundOn")== string.Empty)
		{
			PlayerPrefs.SetString("SoundOn","True");
			SoundOn =true;
		}
		if(PlayerPrefs.GetString("MusicOn")== string.Empty)
		{
			PlayerPrefs.SetString("MusicOn","True");
			MusicOn =true;
		}
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			SoundOn = true;
		}
		if(PlayerPrefs.GetString("SoundOn")=="False")
		{
			SoundOn = false;
		}
		if(PlayerPrefs.GetString("MusicOn")=="True")
		{
			MusicOn = true;
		}
		if(PlayerPrefs.GetString("MusicOn")=="False")
		{
			MusicOn = false;
		}

		PlayerPrefs.Save();

		BGMusicGO.SetActive(MusicOn);
		if(!PlayerPrefs.HasKey("AdsFree"))
		{

			PlayerPrefs.SetString("AdsFree","False");

		}

		// On the first load, loadingDone is deferred through Invoke, so the loading texture stays
		// up until a later frame.
		if(firstTimeGameStart == true){

			firstTimeGameStart = false;
			Invoke("loadingDone",0.0f);
		} else {
			loadingDone();
		}

		

		Invoke("ShowTitle",2.0f);
		Invoke("TogglePlayTitleSound",0.49f);


		if(!PlayerPrefs.HasKey("PlayerSensitivity"))
		{
			
			PlayerPrefs.SetFloat("PlayerSensitivity", 1.0f);
			
		}


		AdsManager.Instance.showBanner();
	}

	void ShowTitle(){

		titleName.SetActive(true);
	}

	void TogglePlayTitleSound(){

		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			// This flips the title sound object, so each call starts or stops it. While sound is
			// off, nothing changes.
			titleSoundGO.SetActive(!titleSoundGO.activeInHierarchy);
		}
	}
	

	

	void loadingDone(){
		
		loadingTex.SetActive(false);
		NormalCanvas.SetActive(true);
		EscPressAllowed = true;
	}

	// Update is called once per frame
	void Update () {

		// EscPressAllowed stays false until loadingDone runs, so Escape is ignored while loading.
		// isInfo decides whether Escape works the exit dialogue or closes the information panel.
		if(Input.GetKeyUp(KeyCode.Escape) && isInfo == false && EscPressAllowed == true)
		{
			
			
			// A second Escape flips isQuit back and closes the dialogue.
			isQuit = !isQuit;
			
			if(isQuit){
				
				NormalCanvas.SetActive(false);
				exitDialogueCanvas.SetActive(true);
				Invoke("TogglePlayTitleSound",0.49f);
				
			} else {
				
				exitDialogueCanvas.SetActive(false);
				NormalCanvas.SetActive(true);
				Invoke("TogglePlayTitleSound",0.49f);
				Invoke("MainCameraShake",2.5f);
				
			}
			
		} else if(Input.GetKeyUp(KeyCode.Escape) && isInfo == true && EscPressAllowed == true)
		{

			InfoBackPressed();
			Invoke("TogglePlayTitleSound",0.49f);
			Invoke("MainCameraShake",2.5f);
		
		}
	
	}

	void OnGUI(){

	}
	
	

	
	public void PlayClicked(){
		
		clickSound();
		SelectionLevel.imageCount = 1;
		Application.LoadLevel("Level1_TLC");
		
	}

	public void MainCameraShake(){

		// This needs a shakerJS component on the same object as this menu.
		gameObject.GetComponent<shakerJS>().shake = 1.0f;
	}
	
	public void ToggleMusic(){
		
		clickSound();
		
		print("ToggleMusic");
		// The field drives the icons and the background music. The stored string is written in the
		// same "True"/"False" form that Start reads.
		MusicOn = !MusicOn;
		MusicOffGO.SetActive(!MusicOn);
		MusicOnGO.SetActive(MusicOn);
		BGMusicGO.SetActive(MusicOn);
		
		if(MusicOn == false){
			
			PlayerPrefs.SetString("MusicOn","False");
			
			
		} else if(MusicOn == true){
			
			PlayerPrefs.SetString("MusicOn","True");
		}
		
		PlayerPrefs.Save();
	}

	public void ToggleSound(){

		// The click plays before the stored value changes, so it sounds when switching off and not
		// when switching on.
		clickSound();
		print("ToggleSound");
		SoundOn = !SoundOn;
		SoundOnGO.SetActive(SoundOn);
		SoundOffGO.SetActive(!SoundOn);


		if(SoundOn == false){

			PlayerPrefs.SetString("SoundOn","False");

		} else if(SoundOn == true){
		
			PlayerPrefs.SetString("SoundOn","True");
		}

		PlayerPrefs.Save();
	}
	
	public void ShareClicked(){
		
		clickSound();
		
	}
	
	public void MoreAppsClicked(){
		
		
		clickSound();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=QUATANOR+APPS+PTY+LTD");
		
	}
	
	public void InfoClicked(){
		
		clickSound();
		isInfo = true;
		NormalCanvas.SetActive(false);
		informationCanvas.SetActive(true);
		
	}
	
	public void InfoBackPressed(){
		
		clickSound();
		isInfo = false;
		informationCanvas.SetActive(false);
		NormalCanvas.SetActive(true);
		
	}
	
	public void StoreBtnClicked()
	{
		
		clickSound();
		// If settings are open, the press only closes them and no scene loads.
		if(settingAreOn == false){
			FadeInGO.SetActive(true);
			Invoke("LoadNextLevel",1.0f );

		} else {

			SettingOff();
		}

		// Start clears ismenuADs, so the interstitial is shown at most once per menu visit.
		if (ismenuADs == false) {

			AdsManager.Instance.ShowInterstitail();
			ismenuADs =true;
		}

	}


	void LoadNextLevel(){

		 Application.LoadLevel("LevelSelectionStarter");


		if(AdIntOnce == false)
		{
			
			AdIntOnce = true;
			
		}
	
	}
	
	public void RemoveAdClicked(){
		
		clickSound();
		
	}
	
	public void YesQuit(){
		
		clickSound();
		Application.Quit();
		
	}
	
	public void NoQuit(){
		
		clickSound();
		Invoke("MainCameraShake",2.5f);
		isQuit = false;
		exitDialogueCanvas.SetActive(false);
		NormalCanvas.SetActive(true);
		
	}

	public void clickSound(){

		// This reads the stored SoundOn string, not the field. The two match because ToggleSound
		// saves every change.
		if(PlayerPrefs.GetString("SoundOn")=="True"){
		
			this.GetComponent<AudioSource>().PlayOneShot(buttonClick, 2.0f);
		}
	}

	public void settingsClicked(){

		// Opening settings hides both cross-promotion buttons. Closing goes through SettingOff,
		// which decides which of them returns.
		settingAreOn = !settingAreOn;

		if(settingAreOn == true){
			
			swipeGO.SetActive(true);
			
			SoundOnGO.SetActive(SoundOn);
			SoundOffGO.SetActive(!SoundOn);
			
			MusicOffGO.SetActive(!MusicOn);
			MusicOnGO.SetActive(MusicOn);
			
			moreAppsGO.SetActive(true);
			shareGO.SetActive(true);
			InfoGO.SetActive(true);

			UTM_Kangaroo.SetActive(false);
			UTM_DeltaForce.SetActive(false);
			
		} else {
			
			SettingOff();
		}

		// settingsSound follows the open or closed state only while sound is on.
		if(PlayerPrefs.GetString("SoundOn")=="True"){
			
			
			settingsSound.SetActive(settingAreOn);
		}

		clickSound();

	}

	public void SettingOff(){
			
			settingAreOn = false;
			moreAppsGO.SetActive(false);
			shareGO.SetActive(false);
			InfoGO.SetActive(false);
			
			SoundOnGO.SetActive(false);
			SoundOffGO.SetActive(false);
			
			MusicOffGO.SetActive(false);
			MusicOnGO.SetActive(false);
			
			swipeGO.SetActive(false);

		// A missing UTM_toggle key reads as 0 and shows UTM_Kangaroo. Any value other than 0 or 1
		// leaves both buttons as they were.
		if(PlayerPrefs.GetInt("UTM_toggle")== 0){
		
			UTM_Kangaroo.SetActive(true);
			UTM_DeltaForce.SetActive(false);
		}

		if(PlayerPrefs.GetInt("UTM_toggle")== 1){
		

			UTM_Kangaroo.SetActive(false);
			UTM_DeltaForce.SetActive(true);
		}

	
	}

	/// <summary>
	/// This is static but reset in every Start, so it counts interstitials per menu visit, not per
	/// session.
	/// </summary>
	static bool ismenuADs = false;

	public void UTM_Kangaroo_Btn(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.kangaroo.hunting.shooting.games&utm_source=VR-Last-Com1_crosspromotion");


	}
	
	public void UTM_DeltaForce_Btn(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.delta.force.counter.terrorist.war&referrer=utm_source=VR-Last-Com1_crosspromotion");
	
	}



	
}
