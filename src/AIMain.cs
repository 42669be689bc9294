using UnityEngine;

/// <summary>
/// Traffic car: ControlAI wakes it within waitBeginDist of the player and drops it once behind.
/// </summary>
public class AIMain : MonoBehaviour {

	public float waitBeginDist = 300f;
	/// <summary>
	/// Angle, 0 to 180, between the player's heading and the direction from the player to this car.
	/// </summary>
	public float AnglePlayer;
	Transform player;

	void Start () {
		player = GameObject.Find ("Player").transform;
		}

	void Update () {
		AnglePlayer = Vector3.Angle (player.forward, transform.position - player.position);
		}
	}
