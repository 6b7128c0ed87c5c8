// Stand-in for the engine's scene parts the game's scripts use: Animator (its controller is the
// host's data: states, tags, lengths, animation events and punch contacts), colliders, rigidbodies,
// cameras, renderers, materials, textures, sprites and sound. Plain objects that keep what is set
// on them; a sound played is logged. Written from the callers, not the engine's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>One state of an animation controller (host data).</summary>
	public class AnimState
	{
		public string Name, Tag = "";
		public float Length = 1f;
		public bool Loop;
		/// <summary>Entered when this integer parameter is set to this value.</summary>
		public string Param;
		public int Value;
		/// <summary>Entered when this trigger is set (from any state, or only from the states in From).</summary>
		public string Trigger;
		public string[] From;
		/// <summary>The state that follows when this one ends (default: the controller's first state).</summary>
		public string Next;
		/// <summary>The body moves out of the way in this state: punches aimed at it miss.</summary>
		public bool Evades;
		/// <summary>Animation events: at a time in seconds, a method called by name on the animator's object.</summary>
		public List<(float time, string function)> Events = new List<(float, string)>();
		/// <summary>Punch contacts: at a time, the collider tagged From reaches colliders tagged To within Reach.</summary>
		public List<(float time, string from, string to)> Contacts = new List<(float, string, string)>();
		public float Reach = 2f;
	}

	public class RuntimeAnimatorController
	{
		public List<AnimState> States = new List<AnimState>();
	}

	public struct AnimatorStateInfo
	{
		internal string tag, name;
		public float normalizedTime;
		public bool IsTag(string t) { return tag == t; }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController = new RuntimeAnimatorController();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		AnimState current;
		float stateTime;

		AnimState State { get { return current ?? (current = runtimeAnimatorController.States.FirstOrDefault()); } }
		/// <summary>The current state's name (what the screen shows).</summary>
		public string CurrentState { get { return State?.Name; } }
		internal bool Evading { get { return State != null && State.Evades; } }

		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
		public void SetInteger(string name, int value)
		{
			ints[name] = value;
			var s = runtimeAnimatorController.States.FirstOrDefault(x => x.Param == name && x.Value == value);
			if (s != null && s != State) Enter(s, 0);
		}
		public void SetTrigger(string name)
		{
			var s = runtimeAnimatorController.States.FirstOrDefault(x => x.Trigger == name && (x.From == null || x.From.Contains(CurrentState)));
			if (s != null) Enter(s, 0);
		}
		public void Play(string stateName, int layer, float normalizedTime)
		{
			var s = runtimeAnimatorController.States.FirstOrDefault(x => x.Name == stateName);
			if (s != null) Enter(s, normalizedTime * s.Length);
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			var s = State;
			return new AnimatorStateInfo { tag = s?.Tag, name = s?.Name, normalizedTime = s == null ? 0 : stateTime / s.Length };
		}

		void Enter(AnimState s, float at) { current = s; stateTime = at; Fire(s, at, at, true); }

		/// <summary>Advances the current state; events and contacts passed in this step fire in order.</summary>
		internal void Step(float dt)
		{
			var s = State;
			if (s == null || dt <= 0) return;
			float from = stateTime;
			stateTime += dt;
			Fire(s, from, stateTime, false);
			if (current != s || stateTime < s.Length) return;
			if (s.Loop) { stateTime -= s.Length; Fire(s, 0, stateTime, true); return; }
			var next = runtimeAnimatorController.States.FirstOrDefault(x => x.Param != null && x.Value == GetInteger(x.Param) && x != s && ints.ContainsKey(x.Param))
				?? runtimeAnimatorController.States.FirstOrDefault(x => x.Name == s.Next) ?? runtimeAnimatorController.States.First();
			Enter(next, 0);
		}

		void Fire(AnimState s, float from, float to, bool inclusive)
		{
			foreach (var e in s.Events.Where(e => (inclusive ? e.time >= from : e.time > from) && e.time <= to).ToList())
			{
				if (current != s) return;
				gameObject.SendMessage(e.function, null, SendMessageOptions.DontRequireReceiver);
			}
			foreach (var c in s.Contacts.Where(c => (inclusive ? c.time >= from : c.time > from) && c.time <= to).ToList())
			{
				if (current != s) return;
				Engine.Contact(this, c.from, c.to, s.Reach);
			}
		}
	}

	public class Collider : Component { }

	public enum ForceMode { Force, Impulse }
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass; }
	}

	public class Camera : Behaviour { }

	public class Renderer : Component
	{
		public Bounds bounds;
	}
	public class Sprite : Object { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class Texture : Object { }
	public class Material : Object { public Texture mainTexture; }

	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void Play() { Debug.Log("[sound] " + clip?.name); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("[sound] " + clip?.name); }
	}

	public class TextMesh : Component { public string text; }
}
