using UnityEngine;

/// <summary>
/// Where a point lies from a heading, on the ground plane.
/// </summary>
public class Param2Point {

	/// <summary>
	/// Degrees, -180 to 180, from the heading yaw to the direction from -> to; positive to the right.
	/// </summary>
	public float angleXZ;

	public void calculParam (Vector3 from, Vector3 to, float yaw) {
		angleXZ = Mathf.DeltaAngle (yaw, Mathf.Atan2 (to.x - from.x, to.z - from.z) * Mathf.Rad2Deg);
		}
	}
