using UnityEngine;

public class MoveForward : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		// Moves forward along local axes at 10 units per second, frame-rate independent.
		transform.Translate(Vector3.forward*Time.deltaTime*10.0f);
	
	}
}
