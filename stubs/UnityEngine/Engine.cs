// Stand-in for the game engine's player loop: scenes by name, the life cycle of scripts (Awake,
// OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), Invoke, coroutines, messages by
// name, animators and contacts. The host program drives it with Frame(); it is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the scripts' life cycle each time the host calls Frame. A pending scene load first
	/// destroys the root objects not marked to keep, then runs the scene's builder. Start, Update,
	/// animators, due Invokes, coroutines and LateUpdate follow in that order, and destroyed
	/// objects go at the end of the frame. Objects made while a scene builds wake only once the
	/// build ends. A script's methods are found by name through reflection and cached per type and
	/// name.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static string pendingScene;
		static bool building;
		static readonly List<GameObject> built = new List<GameObject>();
		class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>Where Debug.Log output goes; the host prints it, tests may collect it.</summary>
		public static Action<string> Log = Console.WriteLine;

		/// <summary>Registers the builder of a scene; the first registered is build index 0.</summary>
		public static void RegisterScene(string name, Action builder)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = builder;
		}

		/// <summary>Clears every object, timer and setting of the running game (a fresh start).</summary>
		public static void Reset()
		{
			foreach (var go in Objects.ToList()) go.destroyed = true;
			Objects.Clear(); invokes.Clear(); coroutines.Clear(); doomed.Clear(); built.Clear();
			pendingScene = null; Application.loadedLevelName = null;
			Time.Reset(); Input.Clear();
		}

		internal static string SceneName(int index) { return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : "#" + index; }

		internal static void LoadScene(string name)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			pendingScene = name;
		}

		/// <summary>Runs one frame: a pending scene load, Start, Update, animators, Invoke, coroutines, LateUpdate.</summary>
		public static void Frame()
		{
			if (pendingScene != null) DoLoad();
			Time.Advance();
			foreach (var b in Live()) if (!b.started && Alive(b)) { b.started = true; Call(b, "Start", null, false); }
			foreach (var b in Live())
			{
				if (!Alive(b)) continue;
				// Activated during this frame's Start or Update: Start now, Update from the next frame.
				if (!b.started) { b.started = true; Call(b, "Start", null, false); continue; }
				Call(b, "Update", null, false);
			}
			foreach (var a in Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Animator>().ToList())
				if (a && a.enabled && a.gameObject.activeInHierarchy) a.Step(Time.deltaTime);
			RunInvokes();
			RunCoroutines();
			foreach (var b in Live()) if (Alive(b) && b.started) Call(b, "LateUpdate", null, false);
			Flush();
			Input.Clear();
		}

		static List<MonoBehaviour> Live()
		{
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
				.Where(b => b.enabled && b.awoken).ToList();
		}

		static bool Alive(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		static void DoLoad()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (var go in Objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(go);
			Flush();
			building = true;
			built.Clear();
			try { scenes[name](); }
			finally { building = false; }
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneOrder.IndexOf(name);
			foreach (var go in built.ToList())
				if (!go.destroyed && go.transform.parent == null) Activate(go);
		}

		internal static void Created(GameObject go) { if (building) built.Add(go); }

		internal static void Added(Component c)
		{
			if (building || !(c is MonoBehaviour b)) return;
			if (c.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
			if (b.enabled && !b.onEnabled && b.gameObject.activeInHierarchy && !b.destroyed) { b.onEnabled = true; Call(b, "OnEnable", null, false); }
		}

		static void Sleep(MonoBehaviour b)
		{
			if (!b.onEnabled) return;
			b.onEnabled = false;
			Call(b, "OnDisable", null, false);
		}

		static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) if (go.activeInHierarchy) Wake(b);
			foreach (var t in go.transform.children.ToList()) Activate(t.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			foreach (var t in go.transform.children.ToList()) Deactivate(t.gameObject);
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Sleep(b);
			coroutines.RemoveAll(c => c.owner.gameObject == go);
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (building || was == go.activeInHierarchy) return;
			if (go.activeInHierarchy) Activate(go); else Deactivate(go);
		}

		internal static void EnabledChanged(Behaviour c)
		{
			if (building || !(c is MonoBehaviour b) || !c.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(b); else Sleep(b);
		}

		internal static void Destroy(Object o)
		{
			if (o) doomed.Add(o);
		}

		static void Flush()
		{
			foreach (var o in doomed.ToList())
			{
				doomed.Remove(o);
				if (o is GameObject go) Kill(go);
				else if (o is Component c && c)
				{
					if (c is MonoBehaviour b) { Sleep(b); if (b.awoken) Call(b, "OnDestroy", null, false); Forget(b); }
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Deactivate(go);
			foreach (var t in go.transform.children.ToList()) Kill(t.gameObject);
			foreach (var b in go.components.OfType<MonoBehaviour>()) { if (b.awoken) Call(b, "OnDestroy", null, false); Forget(b); }
			foreach (var c in go.components) c.destroyed = true;
			go.destroyed = true;
			go.transform.parent?.children.Remove(go.transform);
			Objects.Remove(go);
		}

		static void Forget(MonoBehaviour b)
		{
			invokes.RemoveAll(i => i.owner == (object)b);
			coroutines.RemoveAll(c => c.owner == (object)b);
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = CloneTree(original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!building) Activate(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent)
		{
			var go = new GameObject(src.name + (parent == null ? "(Clone)" : "")) { tag = src.tag, active = src.active };
			if (parent != null) go.transform.SetParent(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			bool was = building;
			building = true;
			foreach (var c in src.components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType());
				// Every instance field is copied, private and non-serialized ones too, and a
				// reference to an object inside the copied tree still points at the original.
				// Unity's Instantiate copies only serialized fields and remaps such references to
				// the copy.
				foreach (var f in Fields(c.GetType())) f.SetValue(copy, f.GetValue(c));
				copy.gameObject = go; copy.name = go.name; copy.destroyed = false;
				if (copy is MonoBehaviour m) { m.awoken = m.started = m.onEnabled = false; }
				go.components.Add(copy);
			}
			foreach (var t in src.transform.children.ToList()) CloneTree(t.gameObject, go.transform);
			building = was;
			return go;
		}

		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
		}

		// ---- messages by name ----

		/// <summary>Calls a script's method by name (private ones too); an exception is logged and the loop goes on.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg, bool withArg)
		{
			var type = b.GetType();
			if (!methods.TryGetValue((type, name), out var found))
			{
				var list = new List<MethodInfo>();
				for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[(type, name)] = found = list.ToArray();
			}
			var method = found.FirstOrDefault(m => m.GetParameters().Length == (withArg && arg != null ? 1 : 0)) ?? found.FirstOrDefault();
			if (method == null) return false;
			try
			{
				var ps = method.GetParameters();
				object[] args = ps.Length == 0 ? null : new[] { arg == null ? null : Convert(arg, ps[0].ParameterType) };
				object result = method.Invoke(b, args);
				if (result is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException?.ToString() ?? e.ToString()); }
			catch (Exception e) { Debug.LogError(e.ToString()); }
			return true;
		}

		static object Convert(object value, Type to)
		{
			if (to.IsInstanceOfType(value)) return value;
			if (to.IsEnum && value is string s) return Enum.Parse(to, s);
			return System.Convert.ChangeType(value, to, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>What a UI button does: calls a script's method by name, with an optional argument.</summary>
		public static bool Invoke(MonoBehaviour b, string name, object arg) { return Call(b, name, arg, arg != null); }

		/// <summary>The active objects of the running scenes.</summary>
		public static IEnumerable<GameObject> ActiveObjects { get { return Objects.Where(g => g.activeInHierarchy).ToList(); } }

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour b, string name, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = b, method = name, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour b, string name)
		{
			invokes.RemoveAll(i => i.owner == (object)b && (name == null || i.method == name));
		}

		static void RunInvokes()
		{
			foreach (var i in invokes.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Contains(i) || !i.owner) continue;
				if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
				Call(i.owner, i.method, null, false);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return c;
			}
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				bool more;
				try { more = c.stack.Peek().MoveNext(); }
				catch (Exception e) { Debug.LogError(e.ToString()); more = false; c.stack.Clear(); }
				if (!more) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
				object y = c.stack.Peek().Current;
				if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
				else if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
				else if (y is Coroutine other) c.waitFor = other;
				else c.waitUntil = Time.time;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				if (!coroutines.Contains(c) || !c.owner || c.waitUntil > Time.time + 1e-5f) continue;
				if (c.waitFor != null) { if (!c.waitFor.done) continue; c.waitFor = null; }
				Step(c);
			}
		}

		// ---- contacts ----

		/// <summary>
		/// A punch reaches its mark: the attacker's collider tagged <paramref name="from"/> touches every
		/// active collider tagged <paramref name="to"/> within reach, unless that side's animator is in a
		/// state that moves it out of the way. Both objects receive OnTriggerEnter with the other collider.
		/// </summary>
		static Animator BodyOf(Transform t)
		{
			for (; t != null; t = t.parent) { var a = t.gameObject.GetComponent<Animator>(); if (a) return a; }
			return null;
		}

		/// <summary>
		/// There is no physics step here, unlike Unity, where OnTriggerEnter comes from overlapping
		/// colliders. A touch is decided only by tag and by the distance from the attacker's
		/// position, and it is sent once per call.
		/// </summary>
		internal static void Contact(Animator attacker, string from, string to, float reach)
		{
			var hand = attacker.transform.Walk().Select(t => t.gameObject).Where(g => g.activeInHierarchy && g.tag == from)
				.Select(g => g.GetComponent<Collider>()).FirstOrDefault(c => c);
			if (hand == null) return;
			foreach (var target in Objects.Where(g => g.activeInHierarchy && g.tag == to).Select(g => g.GetComponent<Collider>()).Where(c => c).ToList())
			{
				var body = BodyOf(target.transform);
				if (body == attacker || Vector3.Distance(attacker.transform.position, target.transform.position) > reach) continue;
				if (body != null && body.Evading) continue;
				hand.gameObject.SendMessage("OnTriggerEnter", target, SendMessageOptions.DontRequireReceiver);
				target.gameObject.SendMessage("OnTriggerEnter", hand, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
