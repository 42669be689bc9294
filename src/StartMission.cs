using UnityEngine;

/// <summary>
/// Mission marker: the player (layer 8) flying into it, with no mission running, starts mission ID.
/// </summary>
public class StartMission : MonoBehaviour {

	public int ID;
	public int nbMission;
	public GameObject mission;

	void OnTriggerStay (Collider other) {
		if (other.gameObject.layer != 8 || Config.MissionStep != Config.mstepNone) { return; }
		Config.currentMISSION = Config.AllMissions [GarnonoUtils.MissionGetPosFromId (ID)];
		Config.nbMission = nbMission;
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		Config.currentScore3 = 0;
		Config.winNbStar = 0;
		Config.winScore = "0";
		Config.MissionStep = Config.mstepInGame;
		mission.SetActive (true);
		}
	}
