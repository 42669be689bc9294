using UnityEngine;

/// <summary>
/// The chase progress this mission publishes to the HUD (Write), in percent.
/// </summary>
public class RadarMission : MonoBehaviour {
	public static float chasingProgress;
	public static bool isCHASING;
	}
