/*
 * Keeps each AI object in the list inactive until the player, found by the object name "Player",
 * comes within that AI's waitBeginDist, then activates it. Active AIs whose AnglePlayer exceeds
 * 120 degrees are destroyed after a five-second delay.
 */
using UnityEngine;

public class ControlAI : MonoBehaviour
{
    public AIMain[] allAI;

    private Transform myPlayer;

    void Awake ()
    {
		myPlayer = GameObject.Find ("Player").transform;
    }

    void Start ()
    {
	    for (int i=0; i<allAI.Length; i++)
        {
            allAI[i].gameObject.SetActive (false);
        }
    }

	void Update ()
    {
        for (int i=0; i<allAI.Length; i++)
        {
            // Unity's overloaded equality makes destroyed entries compare equal to null, so slots
            // emptied by the Destroy below are skipped.
            if (allAI[i] != null)
            {
                if (!allAI[i].gameObject.activeSelf)
                {
                    if (GarnonoUtils.DistanceFast (myPlayer.position, allAI[i].transform.position) < allAI[i].waitBeginDist)
                    {
                        allAI[i].gameObject.SetActive (true);
                    }
                }
                else
                {
                    if (allAI[i].AnglePlayer > 120f)
                        Destroy (allAI[i].gameObject, 5f);
                }
            }
        }
	}
}
