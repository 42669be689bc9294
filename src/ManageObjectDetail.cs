/*
 * Switches a set of objects on or off by how far the Player object is from this object, checking
 * only on frames where Config.refreshObjectQuality is raised. The threshold is
 * Config.ObjectDistance times DistanceMult.
 */
using UnityEngine;

public class ManageObjectDetail : MonoBehaviour {
	
	Transform player;
	Transform thisTransform;
	bool isActive;
	public float DistanceMult = 1.0f; // just for the end of the map or for the ramp
	public GameObject[] allActive;

	void Start () {
		thisTransform = transform;
		player = GameObject.Find ("Player").transform;
		isActive = true;
		}
	
	void Update () {
		if (!Config.refreshObjectQuality) { return; }

		float distance = GarnonoUtils.DistanceFast (player.position, thisTransform.position);
		// SetActive runs only when the distance crosses the threshold, not on every check; with
		// ObjectDistance 500 and DistanceMult 2, the objects show inside 1000 units.
		if (!isActive && distance < Config.ObjectDistance * DistanceMult) {
			isActive=true;
			ActiveAll (true);
			} 
		else
		  if (isActive && distance >= Config.ObjectDistance * DistanceMult) {
			isActive = false;
			ActiveAll (false);
			}

		}

	void ActiveAll(bool yes){
		foreach (GameObject item in allActive) {
			item.SetActive (yes);
			}
		
		}
	
	}
