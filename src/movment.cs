/*
 * Slides this object toward its left, right or centre target while the matching flag is set, and
 * sets those flags from input on each OnGUI pass. In the Windows editor the input is on-screen
 * buttons; elsewhere it is touch rectangles. While moving, it enables the audio on the object
 * named "PlayerMovementSound" if SoundOn is "True", and disables it whenever neither left nor
 * right is set. Reaching a target clears its flag, and for left or right also hides that side's
 * arrow and glow.
 */
using UnityEngine;

public class movment : MonoBehaviour {


	bool moveRight = false;
	bool moveLeft = false;
	bool moveToCenter =false;
	public GameObject Ltarget;
	public GameObject Rtarget;
	public GameObject Ctarget;
	private Rect rightRect;
	private Rect leftRect;

	public Texture rightTex;
	public Texture leftTex;
	
	public GUISkin mySkin;

	public GameObject leftGlow;
	public GameObject RightGlow;
	public GameObject leftArrow;
	public GameObject RightArrow;
	
	void Start () {
	
		moveRight = false;
		moveLeft = false;

		// Both rects take their width and height from Screen.width, so their shape holds across
		// aspect ratios. Their top sits at 42% of the screen height.
		rightRect= new Rect(Screen.width*0.92f,Screen.height*0.42f,Screen.width*0.065f,Screen.width*0.07f);
		leftRect= new Rect(Screen.width*0.085f,Screen.height*0.42f,Screen.width*0.065f,Screen.width*0.07f);
	}
	
	// Update is called once per frame
	void Update () {

		if(moveLeft == true){

			// MoveTowards moves at most 0.5 units per second and never overshoots. At 60 fps a
			// step is about 0.0083 units, and the last step lands exactly on the target.
			transform.position=Vector3.MoveTowards(transform.position,Ltarget.transform.position,0.5f*Time.deltaTime);


			if(PlayerPrefs.GetString("SoundOn")== "True")
			{
				GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;

			}
		}

		if(moveRight == true){
			
			transform.position=Vector3.MoveTowards(transform.position,Rtarget.transform.position,0.5f*Time.deltaTime);
			
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;

	
			}
		}

		if(moveToCenter == true){
			
			transform.position=Vector3.MoveTowards(transform.position,Ctarget.transform.position,0.5f*Time.deltaTime);
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;

			}
		}

		if(moveLeft == false && moveRight == false){

			GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = false;

		}

		// The square distance is zero only when the positions are identical, which is what
		// MoveTowards leaves once it arrives.
		if((transform.position-Rtarget.transform.position).sqrMagnitude <=0f){
			moveRight = false;
			RightArrow.SetActive(false);
			RightGlow.SetActive(false);
		}
		
		if((transform.position-Ltarget.transform.position).sqrMagnitude <= 0f){
			moveLeft = false;
			leftArrow.SetActive(false);
			leftGlow.SetActive(false);
		}

		if((transform.position-Ctarget.transform.position).sqrMagnitude <= 0f){
			moveToCenter = false;
		}
	
	}

	void OnGUI(){

		if(Application.platform == RuntimePlatform.WindowsEditor){

		if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.2f,Screen.width*0.065f,Screen.width*0.07f),"Left")){

				RightArrow.SetActive(true);
				RightGlow.SetActive(true);
				print("distance from left: "+(transform.position-Ltarget.transform.position).sqrMagnitude);
				if((int)(transform.position-Ltarget.transform.position).sqrMagnitude >=0) { 
					moveRight = false;
					moveLeft = true;
				}
			}else if(GUI.Button(new Rect(Screen.width*0.9f,Screen.height*0.3f,Screen.width*0.065f,Screen.width*0.07f),"Right")){
				
				leftArrow.SetActive(true);
				leftGlow.SetActive(true);
				print("distance from right: "+(transform.position-Rtarget.transform.position).sqrMagnitude);
				if((int)(transform.position-Rtarget.transform.position).sqrMagnitude >=0) { 
					moveRight = true;
					moveLeft = false;
				}
			}else{
				// GUI.Button reports a click on one event only, so on the next pass neither button
				// returns true and both flags clear again.
				moveRight = false;
				moveLeft = false;
			}
		
		} else {
		

					// While the gun is zoomed, the flags keep their last values. Otherwise they
					// are cleared on every pass and set again only while a touch lies inside a
					// rect, so movement lasts as long as a finger is held down.
					if(Gun.gunIsZoomed == false){

						moveRight = false;
						moveLeft = false;
				foreach (Touch touch in Input.touches)
				{
					if(rightRect.Contains(touch.position) && Input.touchCount > 0)
					{
						
						if((int)(transform.position-Rtarget.transform.position).sqrMagnitude >=0) { 
							moveRight = true;
							moveLeft = false;
							RightArrow.SetActive(true);
							RightGlow.SetActive(true);
							leftArrow.SetActive(true);
							leftGlow.SetActive(true);
						}

					} 
				}

				// The left loop runs after the right loop, so if both rects are touched at once,
				// left wins.
				foreach (Touch touch in Input.touches)
				{

					if(leftRect.Contains(touch.position) && Input.touchCount > 0)
					{
						

						if((int)(transform.position-Ltarget.transform.position).sqrMagnitude >=0) { 
							
							moveRight = false;
							moveLeft = true;
							leftArrow.SetActive(true);
							leftGlow.SetActive(true);
							RightArrow.SetActive(true);
							RightGlow.SetActive(true);

						}

					} 
				}





			}
		
	}


		
	}
	
}
