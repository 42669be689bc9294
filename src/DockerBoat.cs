using UnityEngine;

public class DockerBoat : MonoBehaviour {

	/// <summary>
	/// One star for finishing, one for the collected star, one for a box right side up (currentScore3 0).
	/// </summary>
	public void MissionOK () {
		Config.winNbStar = 1 + Mathf.FloorToInt (Config.currentScore);
		if (Config.currentScore3 == 0) { Config.winNbStar++; }
		}
	}
