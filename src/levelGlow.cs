/*
 * Blinks this object's Image by flipping its enabled flag every 0.75 seconds, with each toggle
 * scheduling the next.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelGlow : MonoBehaviour {

	private Image myImage;

	void Start () {

		myImage = gameObject.GetComponent<Image>();
		Invoke("ToggleOnOff",0.75f);
	
	}
	
	void Update () {
	
	}

	void ToggleOnOff(){

		myImage.enabled = !myImage.enabled;
		Invoke("ToggleOnOff",0.75f);
	}
}
