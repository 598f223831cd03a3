// Stand-in for the Unity engine: time, screen, input, application and scene loading, PlayerPrefs, logging
// and GUI labels. What the device and the player loop would feed them comes from Host.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		// A frame is 1/60 s of real time, times timeScale.
		public static float deltaTime { get; internal set; } = Host.FrameTime;
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int fingerId { get; set; }
	}

	// This frame's keys and touches, as the host set them for it.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return Host.keys.Contains(name); }
		public static Touch[] touches { get { return Host.touches.ToArray(); } }
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English, Unknown }

	public class AsyncOperation
	{
		internal string sceneName;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get { return Host.Scenes.Keys.ToList().IndexOf(loadedLevelName); } }
		// No network here.
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" ? SystemLanguage.English : SystemLanguage.Unknown; }
		}
		// The scene's objects, but those kept by DontDestroyOnLoad, go at the end of the frame, and the
		// host's builder for the name makes the new ones.
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.LoadLevelAsync(name); }
	}

	// Kept in memory, and in the KEY=VALUE file that PLAYERPREFS_FILE names, if it is set.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) { return values; }
				values = new Dictionary<string, string>();
				string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if (!string.IsNullOrEmpty(file) && File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) { values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim(); }
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v;
			int i;
			return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			if (!string.IsNullOrEmpty(file)) { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Labels are kept for this frame for the host to read (Host.Labels).
	public static class GUI
	{
		public static void Label(Rect position, string text) { Host.Label(text); }
	}

	public static class GUILayout
	{
		public static void Label(string text) { Host.Label(text); }
	}
}
