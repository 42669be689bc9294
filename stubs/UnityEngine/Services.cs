// Stand-in for the Unity engine: input, time, screen, saved preferences, resources, scene loading and logging.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static float dpi = 160;
	}

	/// <summary>
	/// Kept in a key=value file whose path the host sets; written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		internal static void Load(string path)
		{
			file = path;
			values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue = 0) { return values.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Save() { if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>
	/// Loads from the Resources folder next to the build: a .png gives a Texture2D (named, not decoded),
	/// a .txt a TextAsset; null when there is neither.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".png")) return new Texture2D { name = name };
			if (File.Exists(file + ".txt")) return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
			return null;
		}
	}

	/// <summary>
	/// Holds at 0.9 while activation is not allowed; its scene loads at the end of the frame that
	/// finds activation allowed.
	/// </summary>
	public class AsyncOperation
	{
		internal string scene;
		public bool allowSceneActivation = true;
		public float progress { get { return allowSceneActivation ? 1f : 0.9f; } }
	}

	public static class Application
	{
		public static AsyncOperation LoadLevelAsync(string name) { return Host.loading = new AsyncOperation { scene = name }; }
		public static void Quit() { Host.Quit(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WWW
	{
		public string error, text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
	}
}
