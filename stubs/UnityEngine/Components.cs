// Stand-in for the Unity engine: the built-in components that the scripts use. Nothing is rendered, played or
// simulated: each only holds its values (which clip plays, volume and pitch, the force given, and so on).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1f;
		public float time;
		public float length = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// In this stub, a name with no clip gets a new state with speed 1 and length 1,
				// unlike Unity, which returns null for a clip the component does not hold.
				if (!states.TryGetValue(name, out s)) { states[name] = s = new AnimationState(); }
				return s;
			}
		}
		public void CrossFade(string name, float fadeLength) { playing = name; }
		public bool Play(string name) { playing = name; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

	public class Animator : Behaviour
	{
		public AnimatorUpdateMode updateMode { get; set; }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume { get; set; } = 1f;
		float pitchValue = 1f;
		public float pitch { get { return pitchValue; } set { pitchValue = value < -3f ? -3f : value > 3f ? 3f : value; } }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { isPlaying = true; }
		/// <summary>
		/// The body is empty here, unlike Unity, which plays the clip from a temporary object at
		/// that point.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class Camera : Behaviour
	{
		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (c.enabled && c.tag == "MainCamera") { return c; }
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		// The sum of the forces given so far.
		public Vector3 addedForce { get; private set; }
		public void AddForce(Vector3 force) { addedForce += force; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public struct ContactPoint
	{
		public Collider thisCollider { get; set; }
		public Collider otherCollider { get; set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public float startSize { get; set; } = 1f;
	}

	public class ParticleEmitter : Component
	{
		public float minEmission { get; set; }
		public float maxEmission { get; set; }
		public Vector3 localVelocity { get; set; }
	}
}
