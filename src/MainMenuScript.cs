/*
 * Static difficulty flags that other scripts read without any instance; tests set one.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	public static bool easy;
	public static bool medium;
	public static bool hard;
}
