using UnityEngine;

/// <summary>
/// Counts score up by one per frame until it has gained plusThisScore, which is 10 after Start.
/// </summary>
public class deleteme : MonoBehaviour {

	private int counter;
	private int plusThisScore;

	public int score;
	// Use this for initialization
	void Start () {
		// The field starts at 0, so this adds up to exactly 10.
		plusThisScore += 10;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(counter < plusThisScore){
			score++;
			counter++;
		}
	}


	void OnGUI(){

		GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.24f,Screen.width*0.3f,Screen.height*0.3f),score.ToString());
	}
}
