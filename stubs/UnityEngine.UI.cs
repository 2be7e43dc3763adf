// Stand-in for Unity's UI (UnityEngine.UI): the values the scripts set and read; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		float current;
		public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
	}
}
