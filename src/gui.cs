using UnityEngine;

/// <summary>
/// Has no behaviour. Each empty callback is still invoked by Unity once added to an object.
/// </summary>
public class gui : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnGUI(){
		
	}
}
