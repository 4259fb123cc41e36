using UnityEngine;

public class Gun : MonoBehaviour {

	// While zoomed, movment ignores touches.
	public static bool gunIsZoomed;
}
