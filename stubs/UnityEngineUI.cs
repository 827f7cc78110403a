// Stand-in for Unity's UI package (UnityEngine.UI): the state of Text, Image, Button and Slider, with no drawing.
// A plain replacement so that the game's scripts run without Unity; not Unity's code.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	/// <summary>The value stays within 0..1.</summary>
	public class Slider : Behaviour
	{
		float current;

		public float value {
			get { return current; }
			set { current = Mathf.Clamp01 (value); }
		}
	}
}
