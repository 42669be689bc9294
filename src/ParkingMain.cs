using UnityEngine;

/// <summary>
/// A mission scored by the stars collected on the way (Config.currentScore): one star for
/// finishing, one more each, three at most. The other missions scored this way extend it.
/// </summary>
public class ParkingMain : MonoBehaviour {

	public void MissionOK () {
		Config.winNbStar = Mathf.Min (3, 1 + Mathf.FloorToInt (Config.currentScore));
		}
	}
