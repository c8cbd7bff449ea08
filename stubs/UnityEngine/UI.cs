// Stand-in for the Unity engine, which can't run here: the UI components (UnityEngine.UI) that the
// game's scripts use, holding their values; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
