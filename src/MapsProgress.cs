/*
 * Fills four labels with mission and star progress for the two maps. The values come from the
 * checkCompleteLevels component on GarageAnalyticsTest, and its checkArray is called before any
 * count is read.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapsProgress : MonoBehaviour {
    public checkCompleteLevels check;
    public Text levels1, levels2, stars1, stars2;

    void Start () {
        check = GameObject.Find("GarageAnalyticsTest").GetComponent<checkCompleteLevels> ();
        check.checkArray();
        levels1.text = "Missions: " + check.completeMap1 + "/20";
        levels2.text = "Missions: " + check.completeMap2 + "/20";
        stars1.text = "Stars: " + check.stars1 + "/90";
        stars2.text = "Stars: " + check.stars2 + "/90";
    }
}
