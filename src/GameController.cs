/*
 * Keeps one static flag, isGameOver, which scene loads leave untouched.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public static bool isGameOver;
}
