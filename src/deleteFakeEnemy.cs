using UnityEngine;

public class deleteFakeEnemy : MonoBehaviour {

	public GameObject myFake;
	// Use this for initialization

	void Awake () {

		Destroy(myFake);	
	}

	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
