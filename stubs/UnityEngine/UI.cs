// Stand-in for the Unity engine: the UI components the scripts set, as plain data.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
