using UnityEngine;

/// <summary>
/// The tank's health this mission publishes to the HUD (Write), in percent.
/// </summary>
public class NoEscapeRocket : MonoBehaviour {
	public static float healthPunzer = 100;
	}
