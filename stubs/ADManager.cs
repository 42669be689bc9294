// Stand-in for the ad service: shows no ad, only logs that one was asked for.
using UnityEngine;

public class ADManager {

	public static ADManager Instance = new ADManager ();

	public void ShowYS () {
		Debug.Log ("ad: none shown");
		}

	public void ExitGame () {
		Application.Quit ();
		}
	}
