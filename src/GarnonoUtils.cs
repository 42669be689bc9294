using UnityEngine;

/// <summary>
/// Small helpers shared by the game's scripts.
/// </summary>
public static class GarnonoUtils {

	public static float DistanceFast (Vector3 a, Vector3 b) {
		return (a - b).magnitude;
		}

	/// <summary>
	/// Picks x, y or z for Config.Quality -1, 0 or 1.
	/// </summary>
	public static float QualityToV3 (Vector3 v) {
		if (Config.Quality == -1) { return v.x; }
		if (Config.Quality == 1) { return v.z; }
		return v.y;
		}

	/// <summary>
	/// Index in Config.AllMissions of the mission with that Id, -1 when there is none.
	/// </summary>
	public static int MissionGetPosFromId (int id) {
		return Config.AllMissions.FindIndex (m => m.Id == id);
		}

	public static string NbToPos (int nb) {
		return "第" + nb + "名";
		}
	}
