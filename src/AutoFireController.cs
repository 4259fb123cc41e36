using UnityEngine;

public class AutoFireController : MonoBehaviour {

	// WeaponGUIactivator passes the active weapon's reach here.
	public float weaponAttackDist;
}
