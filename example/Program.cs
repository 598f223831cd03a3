// The start: does the host's part of a Unity player. It loads the scene named on the command line
// (ModeSelection when none is), runs the frames, and turns typed lines into the input and contacts that the
// device and the physics would deliver; after each command it prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Application.LoadLevel(args.Length > 0 ? args[0] : "ModeSelection");
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null && Command(line))
		{
			Console.WriteLine(Status());
		}
		PlayerPrefs.Save();
	}

	// Carries out one typed command; false on quit.
	public static bool Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0])
		{
			case "quit": return false;
			case "wait": Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "swipe": Swipe(words[1]); break;
			case "push": Touch(PushArea(), TouchPhase.Began, 1); break;
			case "release": Touch(PushArea(), TouchPhase.Ended, 1); break;
			case "back": Host.Key("escape"); Host.Frame(); break;
			case "click": Click(words[1], words.Length > 2 ? words[2] : null); break;
			case "hit": Hurdle(0); break;
			case "clear": Hurdle(6); break;
			case "": break;
			default: Console.WriteLine("commands: wait S, swipe left|right|up|down, push, release, back, click Component.Method [arg], hit, clear, quit"); break;
		}
		return true;
	}

	// The push finger is 1, so a swipe while pushing is another finger, as on a device.
	static void Touch(Vector2 at, TouchPhase phase, int finger = 0)
	{
		Host.AddTouch(at, phase, finger);
		Host.Frame();
	}

	// The bottom of the screen, where SwipeCS's push area is.
	static Vector2 PushArea() { return new Vector2(Screen.width * 0.375f, Screen.height * 0.1f); }

	// A finger down, moved 100 pixels that way, and up, one frame each.
	static void Swipe(string direction)
	{
		Vector2 from = new Vector2(Screen.width * 0.3f, Screen.height * 0.5f);
		Vector2 by = direction == "right" ? new Vector2(100, 0) : direction == "left" ? new Vector2(-100, 0)
			: direction == "up" ? new Vector2(0, 100) : new Vector2(0, -100);
		Touch(from, TouchPhase.Began);
		Touch(from + by, TouchPhase.Moved);
		Touch(from + by, TouchPhase.Ended);
	}

	// A UI button: that public method on the scene's active component of that type.
	static void Click(string target, string arg)
	{
		string[] parts = target.Split('.');
		Type type = typeof(Game_Manager_CS).Assembly.GetType(parts[0]);
		Object script = type == null ? null : Object.FindObjectOfType(type);
		int given = arg == null ? 0 : 1;
		MethodInfo method = script == null || parts.Length < 2 ? null : type.GetMethods().FirstOrDefault(m => m.Name == parts[1]
			&& m.GetParameters().Length >= given && m.GetParameters().Count(p => !p.IsOptional) <= given);
		if (method == null)
		{
			Console.WriteLine("no active " + target + " in this scene");
			return;
		}
		object[] args = method.GetParameters().Select((p, i) => i < given
			? Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture) : Type.Missing).ToArray();
		try { method.Invoke(script, args); }
		catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException.GetType().Name + " in " + target + ": " + e.InnerException.Message); }
	}

	// The horse touches the nearest hurdle that still stands: one of its rods (hit) or its jump zone (clear).
	static void Hurdle(int child)
	{
		PlayerCarAI_CS horse = Object.FindObjectOfType<PlayerCarAI_CS>();
		RodForceApplier next = null;
		foreach (RodForceApplier h in Object.FindObjectsOfType(typeof(RodForceApplier)))
		{
			if (horse && h.transform.GetChild(0).tag == "Hurdle"
				&& (next == null || Vector3.Distance(h.transform.position, horse.transform.position) < Vector3.Distance(next.transform.position, horse.transform.position)))
			{
				next = h;
			}
		}
		if (next == null) { Console.WriteLine("no hurdle here"); return; }
		Host.Collide(horse.gameObject, next.transform.GetChild(child).gameObject);
	}

	public static string Status()
	{
		PlayerCarAI_CS horse = Object.FindObjectOfType<PlayerCarAI_CS>();
		return "[" + Application.loadedLevelName + "] screen: " + Shown() + " | lap " + Shows("LapText") + " | " + Shows("PositionText")
			+ " | fuel " + Shows("FuelText") + " | cash " + Shows("CashText") + " | loading " + Shows("LoadingText")
			+ (horse ? " | speed " + horse.CurrentSpeed.ToString("0.0", CultureInfo.InvariantCulture) + " lane " + horse.CarLane : "");
	}

	// The text of that name while it is on screen, else "-".
	static string Shows(string name)
	{
		GameObject go = GameObject.Find(name);
		return go ? go.GetComponent<Text>().text : "-";
	}

	static string Shown()
	{
		Game_Manager_CS gm = Object.FindObjectOfType<Game_Manager_CS>();
		if (gm)
		{
			return gm.Play_Screen ? "play" : gm.Pause_Screen ? "pause" : gm.Level_Complete_Screen ? "level complete"
				: gm.Level_Failed_Screen ? "level failed" : gm.Revive_Screen ? "revive" : gm.In_App_Screen ? "in-app shop" : "-";
		}
		TutorialManagerNew tutorial = Object.FindObjectOfType<TutorialManagerNew>();
		if (tutorial)
		{
			return tutorial.Play_Screen ? "play" : tutorial.Pause_Screen ? "pause" : tutorial.Tutorial_Complete_Screen ? "tutorial complete" : "-";
		}
		LevelSelectionManagerNew selection = Object.FindObjectOfType<LevelSelectionManagerNew>();
		if (selection) { return "mission " + selection.MissionAtDisplay + (selection.ShowingObjectives ? " objectives" : ""); }
		return Object.FindObjectOfType<ModeSelectionManager>() ? "modes" : "-";
	}
}
