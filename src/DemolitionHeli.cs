using UnityEngine;

public class DemolitionHeli : MonoBehaviour {

	/// <summary>
	/// One star for finishing, two from 6 things exploded (Config.currentScore), three at all 9.
	/// </summary>
	public void MissionOK () {
		if (Config.currentScore >= 9) { Config.winNbStar = 3; }
		else if (Config.currentScore >= 6) { Config.winNbStar = 2; }
		else { Config.winNbStar = 1; }
		}
	}
