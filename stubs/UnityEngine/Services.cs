// Stand-in for the engine's static services the game's scripts call: Time, Input, Debug,
// PlayerPrefs (kept in a file named by a setting), Application (platform as a setting), scene
// loading, Random (seedable), audio listener and quality settings. Written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		internal static void Advance()
		{
			deltaTime = Engine.FrameTime * timeScale;
			time += deltaTime;
			realtimeSinceStartup += Engine.FrameTime;
		}
		internal static void Reset() { timeScale = 1f; deltaTime = 0; time = 0; realtimeSinceStartup = 0; }
	}

	public enum KeyCode { None, A, D, E, G, H, O, P, Q, S, W, Z }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Input of the current frame; the host sets it before a frame, and it clears after it.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		static bool mouseDown, mouseUp;
		public static string inputString { get; private set; } = "";
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		/// <summary>A key pressed in this frame: its key code (if the game knows one) and the characters typed.</summary>
		public static void PressKey(string chars)
		{
			inputString = chars;
			if (Enum.TryParse(chars, true, out KeyCode k) && k != KeyCode.None) { down.Add(k); held.Add(k); }
		}
		public static void SetTouch(TouchPhase phase, Vector2 position) { touches = new[] { new Touch { phase = phase, position = position } }; }
		public static void SetMouse(Vector3 position, bool pressed, bool released) { mousePosition = position; mouseDown = pressed; mouseUp = released; }
		internal static void Clear()
		{
			down.Clear(); held.Clear(); inputString = ""; touches = new Touch[0]; mouseDown = mouseUp = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log?.Invoke(message?.ToString() ?? "Null"); }
		public static void LogError(object message) { Engine.Log?.Invoke("Error: " + message); }
	}

	/// <summary>Saved values; kept in the file that <see cref="FilePath"/> names (none: memory only).</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		public static string FilePath
		{
			get { return path; }
			set
			{
				path = value;
				values.Clear();
				if (path == null || !File.Exists(path)) return;
				foreach (var line in File.ReadAllLines(path))
				{
					var p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
					values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : (object)v;
				}
			}
		}

		public static IEnumerable<KeyValuePair<string, object>> All { get { return values.OrderBy(v => v.Key, StringComparer.Ordinal); } }

		static void Save()
		{
			if (path == null) return;
			File.WriteAllLines(path, All.Select(v => (v.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(v.Key) + "\t"
				+ Uri.EscapeDataString(Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (values.Remove(key)) Save(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; Save(); }
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>A setting: the host can run the game as Android so the ad paths run.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate = -1;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(string name) { Engine.LoadScene(name); }
		public static void LoadLevel(int index) { Engine.LoadScene(Engine.SceneName(index)); }
		public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }
	}

	public static class QualitySettings { public static int vSyncCount = 1; }
	public static class AudioListener { public static float volume = 1f; }

	public static class Random
	{
		static System.Random rng = new System.Random();
		/// <summary>A setting: a seed makes runs repeat.</summary>
		public static void Seed(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	/// <summary>Stands in for an Android Java class: logs the call it would make (no device here).</summary>
	public class AndroidJavaClass : IDisposable
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args) { Debug.Log("[Java] " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
		public void Dispose() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}
