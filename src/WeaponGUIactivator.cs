/*
 * Each time the object is enabled, hides one group of UI objects and shows one replacement for
 * each input mode InputControl reports (gamepad, gyro, or both). It then copies this weapon's
 * attack distance to the AutoFireController on the FPS camera.
 */
using UnityEngine;

public class WeaponGUIactivator : MonoBehaviour {

	public GameObject turnThisOn;
	public GameObject turnThisOn1;
	public GameObject[] turnTheseOff;
	public GameObject[] turnTheseOff1;

	public GameObject FPSCameraGO;

	public float myAttackDist;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable () {


		if(InputControl.PlayWithGamepad){

			for(int i=0; i<turnTheseOff1.Length; i++){
				
				turnTheseOff1[i].SetActive(false);
			}
			
			turnThisOn1.SetActive(true);
		}

		if(InputControl.PlayWithGyrocontrols){

			for(int i=0; i<turnTheseOff.Length; i++){

				turnTheseOff[i].SetActive(false);
			}

			turnThisOn.SetActive(true);
		}
		// This runs whatever the input mode, so FPSCameraGO must always be assigned.
		FPSCameraGO.GetComponent<AutoFireController>().weaponAttackDist = myAttackDist;
		
	}
}
