using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// First script of each scene: once a run, loads the missions, the saved options and the stars.
/// </summary>
public class InitConfig : MonoBehaviour {

	public GUISkin guiskin;

	void Awake () {
		if (Config.isInitialized) { return; }
		Config.isInitialized = true;
		Config.guiskin = guiskin;

		// One mission a line: Id Type opt1 opt2.
		Config.AllMissions = new List<OneMission> ();
		foreach (string line in ((TextAsset)Resources.Load ("missions")).text.Split ('\n')) {
			string[] v = line.Split (' ');
			if (v.Length < 4) { continue; }
			Config.AllMissions.Add (new OneMission { Id = int.Parse (v[0]), Type = int.Parse (v[1]), opt1 = int.Parse (v[2]), opt2 = int.Parse (v[3]) });
			}

		Config.muteAll = PlayerPrefs.GetInt ("muteall", 0) == 1;
		Config.leftHand = PlayerPrefs.GetInt ("lefthand", 0) == 1;

		Config.STARS = 0;
		foreach (OneMission m in Config.AllMissions) {
			Config.STARS += PlayerPrefs.GetInt ("mission_" + m.Id, 0);
			}
		}
	}
