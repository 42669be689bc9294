using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Texts of the game by key, from Resources/localization.txt (key=value a line).
/// </summary>
public class FPLocalization {

	static FPLocalization instance;
	Dictionary<string, string> texts = new Dictionary<string, string> ();

	public static FPLocalization Instance {
		get {
			if (instance == null) {
				instance = new FPLocalization ();
				foreach (string line in ((TextAsset)Resources.Load ("localization")).text.Split ('\n')) {
					int eq = line.IndexOf ('=');
					if (eq > 0) { instance.texts [line.Substring (0, eq)] = line.Substring (eq + 1); }
					}
				}
			return instance;
			}
		}

	/// <summary>
	/// The text for that key, or the key itself where the table has none.
	/// </summary>
	public string GetTS (string key) {
		string text;
		return texts.TryGetValue (key, out text) ? text : key;
		}

	/// <summary>
	/// Swaps each digit 0-9 for the table's "digits" entry at that place.
	/// </summary>
	public string NumberToLocalizedString (string number) {
		string digits = GetTS ("digits");
		char[] chars = number.ToCharArray ();
		for (int i = 0; i < chars.Length; i++) {
			if (chars [i] >= '0' && chars [i] <= '9') { chars [i] = digits [chars [i] - '0']; }
			}
		return new string (chars);
		}
	}
