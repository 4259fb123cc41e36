using UnityEngine;

public class startDecreasingHealth : MonoBehaviour {

	public GameObject decreaser;
	public float timer = 2.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// While firstFire stays true this schedules another StartDec every frame. StartDec is safe
		// to repeat, and the object is destroyed 2 s after the first call.
		if(FPSInputController.firstFire == true){

			Invoke("StartDec",timer);
		}
	}

	void StartDec(){

		decreaser.SetActive(true);

		Destroy(gameObject,2.0f);
	}
}
