// The host's part of a scene: small helpers that build objects as a scene file would hold them,
// with blank placeholders for art. The pages and bars made here are what `screen` shows.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
	public static readonly List<GameObject> Pages = new List<GameObject>();
	public static readonly List<Image> Bars = new List<Image>();

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	public static GameObject Obj(string name, GameObject parent, Vector3 position)
	{
		var go = Obj(name, parent);
		go.transform.position = position;
		return go;
	}

	/// <summary>A page of the UI: `screen` lists it while it is active.</summary>
	public static GameObject Page(string name, GameObject parent = null, bool active = false)
	{
		var go = Obj(name, parent, active);
		go.AddComponent<Image>();
		Pages.Add(go);
		return go;
	}

	public static Text Label(string name, GameObject parent, string text = "")
	{
		var t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Image Img(string name, GameObject parent, bool active = true)
	{
		var i = Obj(name, parent, active).AddComponent<Image>();
		i.sprite = Blank<Sprite>(name);
		return i;
	}

	/// <summary>A filled image that shows a value (health, stamina): `screen` prints its fill.</summary>
	public static Image Bar(string name, GameObject parent)
	{
		var i = Img(name, parent);
		Bars.Add(i);
		return i;
	}

	public static GameObject Button(string name, GameObject parent, bool active = true)
	{
		var go = Obj(name, parent, active);
		go.AddComponent<Image>();
		go.AddComponent<UnityEngine.UI.Button>();
		return go;
	}

	/// <summary>A blank placeholder for a piece of art (sprite, texture, sound, material).</summary>
	public static T Blank<T>(string name) where T : Object, new() { return new T { name = name }; }

	/// <summary>Fills every empty field of a type on a script with a blank placeholder named after the field.</summary>
	public static void Placeholders<T>(object target) where T : Object, new()
	{
		foreach (var f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(T) && f.GetValue(target) == null) f.SetValue(target, Blank<T>(f.Name));
	}

	/// <summary>Each AudioSource field of a script gets its own source on a child object.</summary>
	public static void Sources(MonoBehaviour target)
	{
		foreach (var f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(AudioSource) && f.GetValue(target) == null) f.SetValue(target, Obj(f.Name, target.gameObject).AddComponent<AudioSource>());
	}

	public static List<T> List<T>(params T[] items) { return new List<T>(items); }
}
