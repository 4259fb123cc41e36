// Stand-ins for the FPS asset that the scenes use (player, weapons, input): the asset is not
// rebuilt, and only the members that the game's scripts call are here.
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public float hitPoints = 100f;
	public bool crosshairEnabled = true;
}

public class PlayerWeapons : MonoBehaviour {
	public int currentWeapon;
	public GameObject[] weaponOrder;
}

public class WeaponBehavior : MonoBehaviour {
	public int bulletsLeft;
	public int ammo;
}

public class InputControl : MonoBehaviour {
	public static bool PlayWithGamepad;
	public static bool PlayWithGyrocontrols;
	public static InputControl instance;
	public bool useHold;

	void Awake() {
		instance = this;
	}
}

public class FPSInputController : MonoBehaviour {
	public static bool firstFire;
}
