using UnityEngine;

/// <summary>
/// Per map (mission Ids 1-20 and 21-40), the missions with saved stars and the sum of their stars.
/// </summary>
public class checkCompleteLevels : MonoBehaviour {

	public int completeMap1, completeMap2, stars1, stars2;

	public void checkArray () {
		completeMap1 = completeMap2 = stars1 = stars2 = 0;
		foreach (OneMission m in Config.AllMissions) {
			int stars = PlayerPrefs.GetInt ("mission_" + m.Id, 0);
			if (stars <= 0) { continue; }
			if (m.Id <= 20) { completeMap1++; stars1 += stars; }
			else { completeMap2++; stars2 += stars; }
			}
		}
	}
