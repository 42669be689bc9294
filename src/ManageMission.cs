using UnityEngine;

/// <summary>
/// On "Missions": keeps the saved stars of every mission and records a won mission.
/// </summary>
public class ManageMission : MonoBehaviour {

	public int[] tabStar;

	void Awake () {
		tabStar = new int[Config.AllMissions.Count];
		for (int i = 0; i < tabStar.Length; i++) {
			tabStar [i] = PlayerPrefs.GetInt ("mission_" + Config.AllMissions [i].Id, 0);
			}
		}

	void Start () {
		Config.Step = Config.stepInGame;
		Config.MissionStep = Config.mstepNone;
		Config.showGUI = true;
		}

	/// <summary>
	/// Keeps the better of Config.winNbStar and the saved stars, and adds the gain to Config.STARS.
	/// </summary>
	public void WinMission () {
		int pos = GarnonoUtils.MissionGetPosFromId (Config.currentMISSION.Id);
		if (Config.winNbStar > tabStar [pos]) {
			Config.STARS += Config.winNbStar - tabStar [pos];
			tabStar [pos] = Config.winNbStar;
			PlayerPrefs.SetInt ("mission_" + Config.currentMISSION.Id, Config.winNbStar);
			PlayerPrefs.Save ();
			}
		Config.MissionStep = Config.mstepEnd;
		Config.Step = Config.stepWinMission;
		}
	}
