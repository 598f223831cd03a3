using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example does: its scene builders, its commands, a fresh engine for each test.
static class Play
{
	// A new engine with these "KEY=VALUE" prefs, then that scene loaded (none: an empty scene).
	public static void Start(string scene, params string[] prefs)
	{
		Host.Reset();
		Scenes.Register();
		PlayerCarAI_CS.counter = 0;
		Game_Manager_CS.NextLevel_name = string.Empty;
		Game_Manager_CS.isNextLevel = false;
		eliminator.complete_on_eliminate = false;
		foreach (string pref in prefs)
		{
			string[] kv = pref.Split('=');
			int i;
			if (int.TryParse(kv[1], out i)) { PlayerPrefs.SetInt(kv[0], i); } else { PlayerPrefs.SetString(kv[0], kv[1]); }
		}
		if (scene != null) { Application.LoadLevel(scene); }
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) { Program.Command(c); }
	}

	public static void Wait(float seconds) { Host.Run(seconds); }

	// Runs frames until the condition holds, for at most that many seconds.
	public static void Until(Func<bool> condition, float seconds = 30f)
	{
		for (int i = (int)(seconds / Host.FrameTime); i > 0 && !condition(); i--) { Host.Frame(); }
	}

	public static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

	public static GameObject Named(string name) { return GameObject.Find(name); }

	// What the game logs, and the errors it reports, while the action runs.
	public static string Log(Action action)
	{
		TextWriter was = Console.Out, wasError = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Console.SetError(log);
		try { action(); }
		finally { Console.SetOut(was); Console.SetError(wasError); }
		return log.ToString();
	}

	// Makes objects outside a scene builder, with Awake held back until they are wired.
	public static T Make<T>(string name, Action<T> wire = null) where T : Component
	{
		T made = null;
		Host.Build(() =>
		{
			made = new GameObject(name).AddComponent<T>();
			if (wire != null) { wire(made); }
		});
		return made;
	}

	public static GameObject Child(Component parent, string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}
}
