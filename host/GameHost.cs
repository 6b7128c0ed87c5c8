// The host's part: starts the game at its first scene, runs frames, turns typed commands into the
// input a player gives, and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class GameHost
{
	public readonly List<string> Output = new List<string>();
	readonly Action<string> echo;

	/// <param name="prefsFile">the file that keeps the saved values (a second start continues it)</param>
	/// <param name="seed">seeds Random so a run repeats</param>
	/// <param name="android">runs the game as Android, so the ad paths run</param>
	public GameHost(string prefsFile, int seed = 1, bool android = false, Action<string> echo = null)
	{
		this.echo = echo;
		Engine.Reset();
		FreshStatics();
		Engine.Log = Say;
		PlayerPrefs.FilePath = prefsFile;
		UnityEngine.Random.Seed(seed);
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		AudioListener.volume = 1f;
		Input.acceleration = Vector3.zero;
		Build.Pages.Clear();
		Build.Bars.Clear();
		Scenes.Register();
		Scenes.Services();
		Application.LoadLevel("LoadingScene");
		Frames(3);
	}

	static Dictionary<FieldInfo, object> firstValues;

	/// <summary>A new start of the program: the game's static values start over as a new process would.</summary>
	static void FreshStatics()
	{
		if (firstValues == null)
		{
			firstValues = new Dictionary<FieldInfo, object>();
			foreach (var type in typeof(GameManager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) firstValues[f] = f.GetValue(null);
			}
		}
		foreach (var v in firstValues) v.Key.SetValue(null, v.Value);
	}

	void Say(string line)
	{
		Output.Add(line);
		echo?.Invoke(line);
	}

	public void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }
	public void Wait(float seconds) { Frames(Mathf.CeilToInt(seconds / Engine.FrameTime - 0.001f)); }

	/// <summary>Runs one typed command; false on quit.</summary>
	public bool Run(string line)
	{
		var a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return true;
		try
		{
			switch (a[0])
			{
			case "call": Call(a[1], a.Length > 2 ? string.Join(" ", a.Skip(2)) : null); break;
			case "tap": Tap(a[1]); break;
			case "swipe": Swipe(a[1], a[2]); break;
			case "key": Input.PressKey(a[1].ToLowerInvariant()); Frames(1); break;
			case "mouse": Mouse(a[1], a[2], a.Length > 3 ? a[3] : "right"); break;
			case "tilt": Input.acceleration = new Vector3(Number(a[1]), Number(a[2]), Number(a[3])); Frames(1); break;
			case "wait": Wait(Number(a[1])); break;
			case "screen": Say(Screen()); break;
			case "prefs": Say(string.Join("\n", PlayerPrefs.All.Select(p => p.Key + " = " + p.Value))); break;
			case "quit": return false;
			default: Say("unknown command: " + a[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { Say("usage: " + Usage); }
		return true;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public const string Usage = "call Type.Method [arg] | tap left|right | swipe up|down|left|right left|right | key K | mouse Object down|drag [left|right|up|down]|up | tilt X Y Z | wait S | screen | prefs | quit";

	/// <summary>What a UI button does: the method runs on the active script of that type, then a frame passes.</summary>
	public void Call(string target, string arg)
	{
		int dot = target.LastIndexOf('.');
		string typeName = target.Substring(0, dot), method = target.Substring(dot + 1);
		var script = Engine.ActiveObjects.SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(b => b.enabled && b.GetType().Name == typeName);
		if (script == null) { Say("no active " + typeName); return; }
		if (!Engine.Invoke(script, method, arg)) Say("no method " + target);
		Frames(1);
	}

	/// <summary>A finger on a pad: the pad tells the swipe controller which side, then the touch goes through Input.</summary>
	void Press(string pad)
	{
		var swipe = SwipeController.Instance;
		if (swipe) Engine.Invoke(swipe, pad == "left" ? "TouchPad_Left" : "TouchPad_Right", null);
	}

	static readonly Vector2 touchAt = new Vector2(400, 300);

	void Tap(string pad)
	{
		Press(pad);
		Input.SetTouch(TouchPhase.Began, touchAt);
		Frames(1);
		Input.SetTouch(TouchPhase.Ended, touchAt);
		Frames(1);
	}

	/// <summary>A move of that many pixels on screen in a typed direction (up is +y).</summary>
	static Vector3 Step(string direction, float pixels)
	{
		if (!new[] { "up", "down", "left", "right" }.Contains(direction)) throw new FormatException();
		return direction == "up" ? new Vector3(0, pixels, 0) : direction == "down" ? new Vector3(0, -pixels, 0) : direction == "left" ? new Vector3(-pixels, 0, 0) : new Vector3(pixels, 0, 0);
	}

	/// <summary>A swipe of 200 pixels held for 0.3 s, so it is not also taken for a tap.</summary>
	void Swipe(string direction, string pad)
	{
		Vector2 d = Step(direction, 200);
		Press(pad);
		Input.SetTouch(TouchPhase.Began, touchAt);
		Frames(1);
		Input.SetTouch(TouchPhase.Moved, touchAt + d);
		Frames(1);
		for (int i = 0; i < 18; i++) { Input.SetTouch(TouchPhase.Stationary, touchAt + d); Frames(1); }
		Input.SetTouch(TouchPhase.Ended, touchAt + d);
		Frames(1);
	}

	/// <summary>The mouse on an object: down at the middle, each drag 20 pixels in its direction (up is +y), up where it is.</summary>
	void Mouse(string name, string what, string direction)
	{
		var step = Step(direction, 20);
		var go = Engine.ActiveObjects.FirstOrDefault(g => g.name == name);
		if (go == null) { Say("no active " + name); return; }
		Vector3 at = what == "down" ? new Vector3(400, 300, 0) : what == "drag" ? Input.mousePosition + step : Input.mousePosition;
		Input.SetMouse(at, what == "down", what == "up");
		go.SendMessage(what == "down" ? "OnMouseDown" : what == "drag" ? "OnMouseDrag" : "OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
		Frames(1);
		Input.mousePosition = at;
	}

	/// <summary>The screen as text: scene, active pages, texts, bars, sliders, boxers' animation states, coins.</summary>
	public string Screen()
	{
		var live = Engine.ActiveObjects.ToList();
		var sb = new StringBuilder();
		sb.Append("scene: ").Append(Application.loadedLevelName).Append('\n');
		sb.Append("pages: ").Append(string.Join(", ", Build.Pages.Where(p => p && p.activeInHierarchy).Select(p => p.name))).Append('\n');
		foreach (var t in live.SelectMany(g => g.GetComponents<Text>()).Where(t => t.enabled && !string.IsNullOrEmpty(t.text) && t.transform.lossyScale.x != 0))
			sb.Append("  ").Append(t.gameObject.name).Append(": ").Append(t.text.Replace("\n", " ")).Append('\n');
		foreach (var t in live.SelectMany(g => g.GetComponents<TextMesh>()).Where(t => !string.IsNullOrEmpty(t.text)))
			sb.Append("  ").Append(t.gameObject.name).Append(": ").Append(t.text).Append('\n');
		var cameras = live.SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).Select(c => c.gameObject.name);
		if (cameras.Any()) sb.Append("camera: ").Append(string.Join(", ", cameras)).Append('\n');
		var bars = Build.Bars.Where(b => b && b.gameObject.activeInHierarchy).Select(b => b.gameObject.name + " " + b.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
		if (bars.Any()) sb.Append("bars: ").Append(string.Join(", ", bars)).Append('\n');
		var sliders = live.SelectMany(g => g.GetComponents<Slider>()).Select(s => s.gameObject.name + " " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
		if (sliders.Any()) sb.Append("sliders: ").Append(string.Join(", ", sliders)).Append('\n');
		var bodies = live.SelectMany(g => g.GetComponents<Animator>()).Where(a => a.runtimeAnimatorController.States.Count > 0).Select(a => a.gameObject.name + " " + a.CurrentState);
		if (bodies.Any()) sb.Append("animators: ").Append(string.Join(", ", bodies)).Append('\n');
		sb.Append("coins: ").Append(PlayerPrefs.GetInt(StaticVaraiables.Totalcash));
		return sb.ToString();
	}
}
