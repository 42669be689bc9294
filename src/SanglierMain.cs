using UnityEngine;

/// <summary>
/// Three stars less one for each animal knocked down or crash (Config.currentScore), at least one.
/// DodgeMain scores the same way.
/// </summary>
public class SanglierMain : MonoBehaviour {

	public void MissionOK () {
		Config.winNbStar = Mathf.Max (1, 3 - Mathf.FloorToInt (Config.currentScore));
		}
	}
