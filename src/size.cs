using UnityEngine;

/// <summary>
/// Grows X and Z scale by 0.1 per second until either reaches 2. The Y scale is forced to 0.
/// </summary>
public class size : MonoBehaviour {

	// Use this for initialization

	private float xValue;
	private float zValue;
	private float width;

	void Start () {

		xValue = transform.localScale.x;
		zValue = transform.localScale.z;
		
	}
	
	// Update is called once per frame
	void Update () {

		if(xValue < 2 && zValue < 2){
			xValue+=Time.deltaTime/10;
			zValue+=Time.deltaTime/10;

			// Y is set to 0, which flattens the object.
			transform.localScale = new Vector3(xValue,0,zValue);
		}
	}
}
