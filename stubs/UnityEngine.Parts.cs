// Stand-in for Unity's audio, animation, navigation, physics and rendering parts: plain classes that
// keep what is set and make no sound, picture or physics.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }

		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip clip) { Debug.Log ("one shot " + clip); }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public sealed class Animator : Behaviour
	{
		Dictionary<string, bool> bools;
		string state;

		public void SetBool (string name, bool value)
		{
			if (bools == null)
				bools = new Dictionary<string, bool> ();
			bools [name] = value;
		}

		public bool GetBool (string name) { return bools != null && bools.ContainsKey (name) && bools [name]; }

		public void Play (string stateName) { state = stateName; }

		/// <summary>The state played last and the bools set, as the host's look shows them.</summary>
		public override string ToString ()
		{
			IEnumerable<string> set = bools == null ? new string[0] : bools.Select (b => b.Key + "=" + b.Value);
			return string.Join (" ", new [] { state }.Concat (set).Where (s => s != null));
		}
	}

	public enum WrapMode { Default, Once, Loop }

	public sealed class AnimationState
	{
		public WrapMode wrapMode;
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states;
		string playing;

		/// <summary>
		/// Always true for any name, while Unity returns false when there is no clip of that name.
		/// </summary>
		public bool Play (string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying (string name) { return playing == name; }

		/// <summary>
		/// An unknown name gets a new state here; Unity returns null for it.
		/// </summary>
		public AnimationState this [string name] {
			get {
				if (states == null)
					states = new Dictionary<string, AnimationState> ();
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}
	}

	public sealed class NavMeshAgent : Behaviour
	{
		public float speed;
		public bool isStopped { get; private set; }

		public void Stop (bool stopUpdates) { isStopped = true; }

		public void Resume () { isStopped = false; }
	}

	public enum ForceMode { Force, Impulse }

	public sealed class Rigidbody : Component
	{
		public bool useGravity = true;
		public float mass = 1;

		/// <summary>
		/// Does nothing, whereas Unity pushes the body.
		/// </summary>
		public void AddForce (Vector3 force, ForceMode mode) { }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public sealed class Material : Object
	{
		public Material (string name) { this.name = name; }
	}

	public sealed class RenderTexture : Object
	{
		public static RenderTexture active;

		public RenderTexture (string name) { this.name = name; }
	}

	public static class Graphics
	{
		/// <summary>Draws source into dest through mat: dest is named after both, and becomes the active target.</summary>
		public static void Blit (RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.name = source.name + " through " + mat.name;
			RenderTexture.active = dest;
		}
	}
}
