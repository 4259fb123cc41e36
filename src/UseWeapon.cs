using UnityEngine;

public class UseWeapon : MonoBehaviour {

	public GameObject playerGO;
	// Use this for initialization
	void Start () {

		// The object tagged "Player" must exist in the scene at Start, or Update will throw.
		playerGO = GameObject.FindGameObjectWithTag("Player");

	}
	
	// Update is called once per frame
	void Update () {

		// Only applies in tilt mode. The distance is measured in world units, so standing within 3
		// of this object sets the hold flag every frame.
		if(InputControl.PlayWithGyrocontrols && Vector3.Distance(gameObject.transform.position,playerGO.transform.position) < 3){

			InputControl.instance.useHold = true;
		}
	
	}
}
