using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game through the example's scenes, each test from fresh PlayerPrefs and Config values.
/// </summary>
public abstract class GameTest {

	protected readonly string prefs = Path.GetTempFileName ();

	protected GameTest () {
		Scenes.Register ();
		Host.SetPrefsFile (prefs);
		Host.quit = false;
		Config.isInitialized = false;
		Config.STARS = 0;
		Config.Step = 0;
		Config.MissionStep = 0;
		Config.currentMISSION = null;
		Config.currentScore = Config.currentScore2 = Config.currentScore3 = 0;
		Config.winScore = "0";
		Config.toMenu = false;
		Config.menHangar = 0;
		Config.Quality = 0;
		Config.muteAll = Config.leftHand = false;
		Config.AudioTime = 0;
		Config.DistanceKM = Config.MaxSpeed = 0;
		Config.WidthRatio = 1;
		Menu46.GoGarage = false;
		AudioListener.pause = false;
		}

	protected static void Load (string scene) {
		Host.LoadScene (scene);
		Frames ();
		}

	protected static void Frames (int count = 1) {
		for (int i = 0; i < count; i++) { Host.Frame (1 / 30f); }
		}

	protected static void Wait (float seconds) {
		Frames ((int)Math.Round (seconds * 30));
		}

	protected static void Key (KeyCode key) {
		Host.Press (key);
		Frames ();
		}

	protected static T Find<T> () where T : Object {
		return Object.FindObjectsOfType<T> ().FirstOrDefault ();
		}

	protected static void Move (string name, float x, float y, float z, float yaw = 0) {
		Transform t = GameObject.Find (name).transform;
		t.position = new Vector3 (x, y, z);
		t.eulerAngles = new Vector3 (0, yaw, 0);
		Frames ();
		}

	protected static string[] Drawn () {
		return GUI.draws.Select (d => d.text).ToArray ();
		}

	protected static Draw DrawOf (string text) {
		return GUI.draws.FirstOrDefault (d => d.text == text);
		}

	/// <summary>
	/// Runs the example on these typed commands as a new start, and returns what it printed split at each
	/// print of the scene. A command's log lines follow the print before it.
	/// </summary>
	protected string[] Session (params string[] commands) {
		Host.quit = false;
		Config.isInitialized = false;
		AudioListener.pause = false;
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Console.SetIn (new StringReader (string.Join ("\n", commands)));
		try { Program.Main (new[] { prefs }); }
		finally { Console.SetOut (console); }
		return output.ToString ().Split ("== scene ");
		}
	}
