// Stand-in for the engine's UI parts (Image, Text, Slider, Button): plain components that keep
// what is set on them, with fillAmount kept in 0..1 and a slider's value in min..max.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float minValue, maxValue = 1f;
		float v;
		public float value { get { return v; } set { v = Mathf.Clamp(value, minValue, maxValue); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	// The namespace the drag logger names; it uses none of its types.
	internal static class EventSystem { }
}
