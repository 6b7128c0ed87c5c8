/*
 * Stands in for the iTween tweening plug-in. It is written from the game's callers (the iTween
 * calls in src/) only, and holds just what they use: Hash, the EaseType and LoopType members they
 * name, and ValueTo, MoveTo, MoveFrom, MoveAdd, ScaleTo, ScaleFrom, ShakePosition and PunchScale
 * taking a GameObject and a hash.
 *
 * Each call adds one iTween component to the target object, so GetComponent<iTween>() finds a
 * running tween and Destroy stops it. A tween waits "delay" seconds, then runs "time" seconds on
 * scaled time, and only while its object is active, since it runs in Update. A tween that does not
 * loop sends "oncomplete" when it ends and removes itself; a looping one runs until destroyed.
 *
 * Hash keys are matched without regard to case. Pairs whose key is not a string are ignored, and
 * an ease type the enum does not hold (the callers pass the string "delay") is read as linear.
 * A tween writes only the axes it names, and when a move or scale tween starts it stops older
 * move or scale tweens on the same object that write one of its axes, so the newest one wins.
 * Shakes and punches stop nothing and are not stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour {

	/// <summary>
	/// linear is first, so a field left unset (TweenHandler.effectType) eases linearly.
	/// </summary>
	public enum EaseType
	{
		linear,
		easeOutBack,
		easeInBack,
		easeInOutCirc,
		easeOutBounce,
		spring
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	enum Kind { Value, Move, MoveAdd, Scale, Shake, Punch }

	static int launched;
	static readonly System.Random random = new System.Random(1);

	Kind kind;
	Dictionary<string, object> args;
	int serial;
	float time, delay, clock;
	EaseType ease;
	LoopType loopType;
	bool isLocal, fromMode, started, backward, stopped;
	// ValueTo's range.
	float fromValue, toValue;
	// The axes the tween writes, the target ("position" or "scale", or the "amount" of a
	// MoveAdd, shake or punch) and the values it runs between.
	bool mx, my, mz;
	Vector3 goal, start, end;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		if (args == null)
			return table;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] is string)
				table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Tweens a float from "from" to "to" and sends it as the argument of "onupdate".
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Value, false);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, false);
	}

	/// <summary>
	/// Jumps to the given position at once, then after the delay moves back to where it was.
	/// </summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, true);
	}

	/// <summary>
	/// Moves by "amount" or "x", "y", "z" along the object's own axes (its local rotation), in
	/// its parent's space.
	/// </summary>
	public static void MoveAdd(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.MoveAdd, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale, false);
	}

	/// <summary>
	/// Jumps to the given scale at once, then after the delay scales back to what it was.
	/// </summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale, true);
	}

	/// <summary>
	/// Shakes the position by up to "amount" or "x", "y", "z", fading out over the time, and ends
	/// where it started.
	/// </summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Shake, false);
	}

	/// <summary>
	/// Bumps the scale out by "amount" or "x", "y", "z", then settles back to the start scale.
	/// </summary>
	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Punch, false);
	}

	static void Launch(GameObject target, Hashtable table, Kind kind, bool fromMode)
	{
		if (target == null)
			return;
		iTween tween = target.AddComponent<iTween>();
		tween.Setup(table, kind, fromMode);
	}

	void Setup(Hashtable table, Kind tweenKind, bool from)
	{
		kind = tweenKind;
		fromMode = from;
		serial = ++launched;
		args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		if (table != null)
		{
			foreach (DictionaryEntry entry in table)
			{
				if (entry.Key is string)
					args[(string)entry.Key] = entry.Value;
			}
		}

		time = Number("time", 1f);
		delay = Number("delay", 0f);
		ease = Parse(Get("easetype"), EaseType.linear);
		loopType = Parse(Get("looptype"), LoopType.none);
		isLocal = Get("islocal") is bool && (bool)Get("islocal");

		if (kind == Kind.Value)
		{
			fromValue = Number("from", 0f);
			toValue = Number("to", 0f);
			return;
		}

		// The whole vector comes from "position", "scale" or "amount"; "x", "y", "z" set one axis.
		string whole = kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "amount";
		goal = Vector3.zero;
		if (Get(whole) is Vector3)
		{
			goal = (Vector3)Get(whole);
			mx = my = mz = true;
		}
		if (args.ContainsKey("x")) { goal.x = Number("x", 0f); mx = true; }
		if (args.ContainsKey("y")) { goal.y = Number("y", 0f); my = true; }
		if (args.ContainsKey("z")) { goal.z = Number("z", 0f); mz = true; }
		if (kind == Kind.MoveAdd)
		{
			// The amount is turned by the object's rotation, so any axis may change.
			isLocal = true;
			mx = my = mz = true;
		}

		if (fromMode)
		{
			// Remember where it is, and jump to the given value before the delay.
			end = Read();
			Write(goal);
		}
	}

	void Update()
	{
		if (stopped)
			return;
		clock += Time.deltaTime;
		if (clock < delay)
			return;
		if (!started)
			Begin();

		float t = time > 0f ? (clock - delay) / time : 1f;
		bool cycleDone = t >= 1f;
		if (cycleDone)
			t = 1f;
		Apply(backward ? 1f - t : t);
		if (!cycleDone || stopped)
			return;

		if (loopType == LoopType.none)
		{
			Finish();
			return;
		}
		// A loop starts over from the start values; a ping-pong runs back the other way.
		clock = time > 0f ? clock - time : delay;
		if (loopType == LoopType.pingPong)
			backward = !backward;
	}

	/// <summary>
	/// Runs once the delay is over: stops older tweens it overrides and takes its start values.
	/// </summary>
	void Begin()
	{
		started = true;
		if (kind == Kind.Value)
			return;
		StopOlder();
		start = Read();
		if (kind == Kind.MoveAdd)
			end = start + transform.localRotation * goal;
		else if (!fromMode)
			end = goal;
	}

	void StopOlder()
	{
		int group = Group();
		if (group == 0)
			return;
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || other.stopped || other.serial > serial || other.Group() != group)
				continue;
			if ((mx && other.mx) || (my && other.my) || (mz && other.mz))
			{
				other.stopped = true;
				Destroy(other);
			}
		}
	}

	int Group()
	{
		if (kind == Kind.Move || kind == Kind.MoveAdd)
			return 1;
		if (kind == Kind.Scale)
			return 2;
		return 0;
	}

	/// <summary>
	/// Sets the tweened value for progress p, from 0 at the start to 1 at the end.
	/// </summary>
	void Apply(float p)
	{
		switch (kind)
		{
		case Kind.Value:
			float value = fromValue + (toValue - fromValue) * Ease(ease, p);
			Send("onupdate", value);
			return;
		case Kind.Shake:
			if (p >= 1f)
				Write(start);
			else
				Write(start + new Vector3(goal.x * Jitter(), goal.y * Jitter(), goal.z * Jitter()) * (1f - p));
			break;
		case Kind.Punch:
			Write(start + goal * (MathF.Sin(p * MathF.PI * 3f) * (1f - p)));
			break;
		default:
			Write(start + (end - start) * Ease(ease, p));
			break;
		}
		Send("onupdate", null);
	}

	void Finish()
	{
		stopped = true;
		Send("oncomplete", Get("oncompleteparams"));
		Destroy(this);
	}

	/// <summary>
	/// Sends the method named under key to the object under key + "target", or to this object.
	/// </summary>
	void Send(string key, object argument)
	{
		string method = Get(key) as string;
		if (string.IsNullOrEmpty(method))
			return;
		GameObject target = Get(key + "target") as GameObject;
		if (target == null)
			target = gameObject;
		target.SendMessage(method, argument, SendMessageOptions.DontRequireReceiver);
	}

	Vector3 Read()
	{
		if (kind == Kind.Scale || kind == Kind.Punch)
			return transform.localScale;
		return isLocal ? transform.localPosition : transform.position;
	}

	/// <summary>
	/// Writes only the axes this tween names, so tweens on other axes keep theirs.
	/// </summary>
	void Write(Vector3 value)
	{
		Vector3 current = Read();
		value = new Vector3(mx ? value.x : current.x, my ? value.y : current.y, mz ? value.z : current.z);
		if (kind == Kind.Scale || kind == Kind.Punch)
			transform.localScale = value;
		else if (isLocal)
			transform.localPosition = value;
		else
			transform.position = value;
	}

	object Get(string key)
	{
		object value;
		return args.TryGetValue(key, out value) ? value : null;
	}

	/// <summary>
	/// Callers pass ints, floats and doubles alike.
	/// </summary>
	float Number(string key, float fallback)
	{
		object value = Get(key);
		if (value == null)
			return fallback;
		try
		{
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
			return fallback;
		}
	}

	/// <summary>
	/// Takes the enum value or its name in any case; anything else gives the fallback.
	/// </summary>
	static T Parse<T>(object value, T fallback) where T : struct
	{
		if (value is T)
			return (T)value;
		T parsed;
		string name = value as string;
		if (name != null && Enum.TryParse(name, true, out parsed) && Enum.IsDefined(typeof(T), parsed))
			return parsed;
		return fallback;
	}

	static float Jitter()
	{
		return (float)(random.NextDouble() * 2.0 - 1.0);
	}

	/// <summary>
	/// Eased progress for t from 0 to 1; each curve starts at 0 and ends at 1.
	/// </summary>
	static float Ease(EaseType type, float t)
	{
		float rest = 1f - t;
		switch (type)
		{
		case EaseType.easeOutBack:
			// Runs a little past the end, then comes back to it.
			return 1f - rest * rest * (2.7f * rest - 1.7f);
		case EaseType.easeInBack:
			// Pulls back a little first.
			return t * t * (2.7f * t - 1.7f);
		case EaseType.easeInOutCirc:
			if (t < 0.5f)
				return (1f - MathF.Sqrt(1f - 4f * t * t)) / 2f;
			return (1f + MathF.Sqrt(1f - 4f * rest * rest)) / 2f;
		case EaseType.easeOutBounce:
			// Reaches the end early, then hops back from it in shrinking hops.
			return 1f - MathF.Abs(MathF.Cos(t * MathF.PI * 2.5f)) * rest * rest * rest;
		case EaseType.spring:
			// Overshoots the end and swings about it, settling.
			return 1f - MathF.Cos(t * MathF.PI * 2.5f) * rest * rest * rest;
		default:
			return t;
		}
	}
}
