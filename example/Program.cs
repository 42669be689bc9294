using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the game from the Menu scene, one typed command a line: wait S, key NAME, Type.method [args],
/// toggle NAME, move NAME x y z [yaw], quit. After each it prints the scene, its UI and the GUI of the last
/// frame.
/// </summary>
public static class Program {

	const float Step = 1 / 30f;

	public static void Main (string[] args) {
		Scenes.Register ();
		Host.SetPrefsFile (args.Length > 0 ? args [0] : "PlayerPrefs.txt");
		Host.LoadScene ("Menu");
		Host.Frame (Step);
		Print ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			try {
				Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
				// A scene loaded at the end of the last frame starts and draws in the next one, before any tap.
				if (Host.loaded && !Host.quit) { Host.Frame (Step); }
				}
			catch (Exception e) { Console.WriteLine ("error: " + (e.InnerException ?? e).Message); }
			Print ();
			}
		if (!Host.quit) { Host.Quit (); }
		}

	static float Number (string s) {
		return float.Parse (s, CultureInfo.InvariantCulture);
		}

	static void Run (string[] c) {
		if (c.Length == 0) { return; }
		if (c [0] == "quit") { Host.Quit (); return; }
		if (c [0] == "wait") {
			for (int i = (int)Math.Round (Number (c [1]) * 30); i > 0 && !Host.quit; i--) { Host.Frame (Step); }
			return;
			}
		if (c [0] == "key") { Host.Press (Enum.Parse<KeyCode> (c [1])); }
		else if (c [0] == "toggle") {
			Toggle toggle = GameObject.Find (c [1])?.GetComponent<Toggle> () ?? throw new ArgumentException ("no active toggle " + c [1]);
			toggle.isOn = !toggle.isOn;
			}
		else if (c [0] == "move") {
			Transform t = GameObject.Find (c [1]).transform;
			t.position = new Vector3 (Number (c [2]), Number (c [3]), Number (c [4]));
			if (c.Length > 5) { t.eulerAngles = new Vector3 (0, Number (c [5]), 0); }
			}
		else {
			string[] call = c [0].Split ('.');
			Type type = typeof (Menu46).Assembly.GetType (call [0]) ?? throw new ArgumentException ("no script " + call [0]);
			Object target = Object.FindObjectsOfType (type).FirstOrDefault () ?? throw new ArgumentException ("no active " + call [0]);
			MethodInfo method = type.GetMethod (call [1]) ?? throw new ArgumentException ("no method " + c [0]);
			object[] values = method.GetParameters ().Select ((p, i) => p.ParameterType == typeof (Transform) ? GameObject.Find (c [i + 1]).transform : Convert.ChangeType (c [i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
			method.Invoke (target, values);
			}
		Host.Frame (Step);
		}

	static string Path (Transform t) {
		return t.parent == null ? t.name : Path (t.parent) + "/" + t.name;
		}

	static void Print () {
		Console.WriteLine ("== scene " + Host.sceneName);
		if (AudioListener.pause) { Console.WriteLine ("  sound paused"); }
		foreach (Behaviour ui in Object.FindObjectsOfType<Behaviour> ()) {
			string shown = ui is Text text ? text.text : ui is Toggle toggle ? (toggle.isOn ? "[x]" : "[ ]") : ui is Image image ? image.sprite?.name : null;
			if (shown != null) { Console.WriteLine ("  ui " + Path (ui.transform) + ": " + shown); }
			}
		foreach (Draw d in GUI.draws) {
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "  gui {0} \"{1}\" at {2:0},{3:0} {4:0}x{5:0}{6}{7}", d.style ?? "texture", d.text, d.rect.x, d.rect.y, d.rect.width, d.rect.height,
				d.rotation != 0 ? string.Format (CultureInfo.InvariantCulture, " turned {0:0}", d.rotation) : "", d.color.Equals (Color.white) ? "" : string.Format (CultureInfo.InvariantCulture, " tint {0:0.##},{1:0.##},{2:0.##}", d.color.r, d.color.g, d.color.b)));
			}
		}
	}
