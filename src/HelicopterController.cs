using UnityEngine;

/// <summary>
/// On "Player": the state that the landing zones read and set.
/// </summary>
public class HelicopterController : MonoBehaviour {

	public bool ForceStopEngine;
	/// <summary>
	/// True while the helicopter touches a solid collider: cleared each physics step, set again by
	/// the contact.
	/// </summary>
	public bool IsOnGround;

	void FixedUpdate () {
		IsOnGround = false;
		}

	void OnCollisionStay (Collision contact) {
		IsOnGround = true;
		}
	}
