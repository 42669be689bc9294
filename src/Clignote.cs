using UnityEngine;

/// <summary>
/// A landing zone's warning: while it is on, the zone takes the landing.
/// </summary>
public class Clignote : MonoBehaviour {

	public bool isWarning;

	public void setWarning (bool warning) {
		isWarning = warning;
		}
	}
