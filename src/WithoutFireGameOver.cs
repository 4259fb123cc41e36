using UnityEngine;

/// <summary>
/// Ends the game once the mover comes within 3 units. It sets the flag again on every frame after
/// that.
/// </summary>
public class WithoutFireGameOver : MonoBehaviour {

	public GameObject mover;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Vector3.Distance(mover.transform.position,transform.position) < 3){

			GameController.isGameOver = true;
		}
	
	}
}
