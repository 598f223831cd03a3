// Stand-in for the Unity engine: the host's side, what Unity's player loop and the device do. It runs the
// frames, sends the messages, keeps the invokes, coroutines and pending destroys, loads scenes through the
// builders that the host names, and takes the next frame's keys and touches and the contacts it delivers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;

		// The scene builders by scene name: each makes the objects that such a scene holds.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		internal class Invocation { public MonoBehaviour target; public string method; public double due; public float rate; }
		internal class Routine { public MonoBehaviour target; public IEnumerator body; public double due; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> coroutines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<MonoBehaviour> waiting = new List<MonoBehaviour>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static HashSet<string> keys = new HashSet<string>(), nextKeys = new HashSet<string>();
		internal static List<Touch> touches = new List<Touch>(), nextTouches = new List<Touch>();
		static readonly List<string> labels = new List<string>();
		static int building, frame, asyncFrames;
		static bool inFrame;
		static string levelToLoad;
		static AsyncOperation loading;
		internal static double time;

		// This frame's GUI labels.
		public static IList<string> Labels { get { return labels.AsReadOnly(); } }
		internal static void Label(string text) { labels.Add(text); }

		public static bool Building { get { return building > 0; } }

		// Runs the builder with Awake and OnEnable held back until its objects are wired, as Unity does for a
		// scene's serialized fields.
		public static void Build(Action builder)
		{
			building++;
			try { builder(); }
			finally { building--; }
			if (building == 0)
			{
				MonoBehaviour[] held = waiting.ToArray();
				waiting.Clear();
				foreach (MonoBehaviour mb in held) { Refresh(mb); }
			}
		}

		// Everything gone, time and prefs back to a new start; the builders stay.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) { DestroyNow(go); }
			invokes.Clear(); coroutines.Clear(); destroys.Clear(); waiting.Clear();
			keys.Clear(); nextKeys.Clear(); touches.Clear(); nextTouches.Clear(); labels.Clear();
			time = 0; frame = 0; loading = null; levelToLoad = null;
			Time.timeScale = 1f;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll();
		}

		// The application is paused or resumed: every live script gets OnApplicationPause.
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.live) { Send(mb, "OnApplicationPause", paused); }
			}
		}

		public static void Key(string name) { nextKeys.Add(name); }
		public static void AddTouch(Vector2 position, TouchPhase phase, int fingerId = 0) { nextTouches.Add(new Touch { position = position, phase = phase, fingerId = fingerId }); }

		public static void Run(float seconds)
		{
			// Each call runs a whole number of fixed frames, rounded, so 0.5 seconds gives 30
			// frames.
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) { Frame(); }
		}

		public static void Frame()
		{
			inFrame = true;
			frame++;
			// Unity's deltaTime is the measured length of the frame; here every frame lasts a
			// fixed sixtieth of a second times timeScale.
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			keys = nextKeys; nextKeys = new HashSet<string>();
			touches = nextTouches; nextTouches = new List<Touch>();

			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.live && !mb.started) { mb.started = true; Send(mb, "Start"); }
			}
			Each("Update");
			RunInvokes();
			RunCoroutines();
			Each("LateUpdate");
			labels.Clear();
			Each("OnGUI");

			foreach (var d in destroys.Where(d => d.Value <= time + 1e-4).ToArray())
			{
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			// An async load here always finishes on the 20th frame after it starts, with progress
			// rising 0.05 a frame until then; in Unity it finishes when the loading itself does.
			if (loading != null && ++asyncFrames >= 20)
			{
				AsyncOperation done = loading;
				done.progress = 1f;
				done.isDone = true;
				LoadNow(done.sceneName);
			}
			else if (loading != null) { loading.progress = asyncFrames * 0.05f; }
			inFrame = false;
			if (levelToLoad != null) { LoadNow(levelToLoad); }
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.live && mb.started) { Send(mb, message); }
			}
		}

		// Delivers a collision between two objects: each one's scripts get OnCollisionEnter with the other's collider.
		public static void Collide(GameObject a, GameObject b)
		{
			Contact(a, "OnCollisionEnter", Hit(a, b));
			Contact(b, "OnCollisionEnter", Hit(b, a));
		}

		// Delivers a trigger contact: each one's scripts get OnTriggerEnter with the other's collider.
		public static void Trigger(GameObject a, GameObject b)
		{
			Contact(a, "OnTriggerEnter", ColliderOf(b));
			Contact(b, "OnTriggerEnter", ColliderOf(a));
		}

		/// <summary>
		/// An object without a collider gets one added, so contacts reach it here; Unity delivers
		/// contacts only between objects that have colliders.
		/// </summary>
		static Collider ColliderOf(GameObject go) { return go.GetComponent<Collider>() ?? go.AddComponent<Collider>(); }

		static Collision Hit(GameObject self, GameObject other)
		{
			Collision c = new Collision { collider = ColliderOf(other) };
			c.contacts = new[] { new ContactPoint { thisCollider = ColliderOf(self), otherCollider = c.collider } };
			return c;
		}

		static void Contact(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.live) { Send(mb, message, arg); }
			}
		}

		internal static void LoadLevel(string name)
		{
			levelToLoad = name;
			if (!inFrame) { LoadNow(name); }
		}

		internal static AsyncOperation LoadLevelAsync(string name)
		{
			loading = new AsyncOperation { sceneName = name };
			asyncFrames = 0;
			return loading;
		}

		static void LoadNow(string name)
		{
			levelToLoad = null;
			loading = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.keptOnLoad) { DestroyNow(go); }
			}
			Application.loadedLevelName = name;
			Action builder;
			if (Scenes.TryGetValue(name, out builder)) { Build(builder); }
			else { Debug.Log("Scene " + name + " has no builder here: an empty scene is loaded"); }
		}

		internal static void Added(MonoBehaviour mb)
		{
			behaviours.Add(mb);
			if (Building) { waiting.Add(mb); } else { Refresh(mb); }
		}

		// Brings a script's messages up to date with its object's state: Awake once it is first active,
		// OnEnable and OnDisable as it goes live or stops, its coroutines ended once its object is inactive.
		internal static void Refresh(MonoBehaviour mb)
		{
			if (Building && waiting.Contains(mb)) { return; }
			bool active = !mb.destroyed && mb.gameObject.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
				active = !mb.destroyed && mb.gameObject.activeInHierarchy;
			}
			bool live = active && mb.enabled && mb.awoken;
			if (!active) { coroutines.RemoveAll(c => c.target == mb); }
			if (live == mb.live) { return; }
			mb.live = live;
			Send(mb, live ? "OnEnable" : "OnDisable");
		}

		internal static void RefreshTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour) { Refresh((MonoBehaviour)c); }
			}
			foreach (Transform child in go.transform.children.ToArray()) { RefreshTree(child.gameObject); }
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj) { destroys.Add(new KeyValuePair<Object, double>(obj, time + delay)); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) { return; }
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) { DestroyNow(child.gameObject); }
				foreach (Component c in go.components.ToArray()) { DestroyNow(c); }
				go.transform.destroyed = true;
				go.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
				return;
			}
			if (obj is Transform) { return; }
			obj.destroyed = true;
			MonoBehaviour mb = obj as MonoBehaviour;
			if (!ReferenceEquals(mb, null))
			{
				// Refresh sends OnDisable here, but no OnDestroy is ever sent, unlike Unity.
				Refresh(mb);
				behaviours.Remove(mb);
				invokes.RemoveAll(i => i.target == mb);
				coroutines.RemoveAll(c => c.target == mb);
			}
			Component comp = obj as Component;
			if (!ReferenceEquals(comp, null)) { comp.gameObject.components.Remove(comp); }
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { target = target, method = method, due = time + delay, rate = rate });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.Where(i => i.due <= time + 1e-4).OrderBy(i => i.due).ToArray())
			{
				if (!invokes.Contains(i)) { continue; }
				if (i.rate >= 0) { i.due += i.rate; } else { invokes.Remove(i); }
				Send(i.target, i.method);
			}
		}

		internal static void StartCoroutine(MonoBehaviour target, IEnumerator body)
		{
			Routine r = new Routine { target = target, body = body };
			coroutines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Report(r.target, "coroutine", e); more = false; }
			if (!more) { coroutines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds resumes on the next frame, including a yielded
			// nested coroutine; Unity waits for that coroutine to finish.
			r.due = wait != null ? time + wait.seconds : double.MinValue;
			r.frame = frame + 1;
		}

		static void RunCoroutines()
		{
			foreach (Routine r in coroutines.ToArray())
			{
				if (coroutines.Contains(r) && frame >= r.frame && r.due <= time + 1e-4) { Step(r); }
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) { return found; }
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			}
			methods[key] = found;
			return found;
		}

		// Calls a message if the script has it; an exception is logged and the frame goes on, as in Unity.
		internal static void Send(MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), name, args.Length);
			if (m == null) { return; }
			try { m.Invoke(target, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(target, name, e.InnerException); }
		}

		static void Report(MonoBehaviour target, string name, Exception e)
		{
			Console.Error.WriteLine(e.GetType().Name + " in " + target.GetType().Name + "." + name + ": " + e.Message);
		}

		internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CopyTree(source, null, copies);
				copy.name = source.name + "(Clone)";
				copy.transform.position = position;
				copy.transform.rotation = rotation;
				foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray()) { CopyFields(pair.Key, pair.Value, copies); }
			});
			return (T)copies[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.tag = source.tag;
			copy.activeSelfFlag = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (!(c is Transform)) { copies[c] = copy.AddComponent(c.GetType()); }
			}
			foreach (Transform child in source.transform.children) { CopyTree(child.gameObject, copy.transform, copies); }
			return copy;
		}

		// Copies a component's own fields; references to objects inside the copied tree point at their copies.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
		{
			Behaviour b = from as Behaviour;
			if (b != null) { ((Behaviour)to).enabledFlag = b.enabledFlag; }
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				// Every field is copied, serialized or not, and arrays and lists stay shared with
				// the original; Unity's Instantiate copies only serialized fields and gives the
				// clone its own arrays and lists.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					Object o = value as Object;
					Object mapped;
					if (!ReferenceEquals(o, null) && copies.TryGetValue(o, out mapped)) { value = mapped; }
					f.SetValue(to, value);
				}
			}
		}
	}
}
