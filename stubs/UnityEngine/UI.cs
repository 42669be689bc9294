// Stand-in for the Unity engine: the UI components the scripts set, as plain data.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	/// <summary>
	/// Setting isOn to a new value calls the onValueChanged listeners, which the scene wires.
	/// </summary>
	public class Toggle : Behaviour
	{
		bool on;
		public System.Action<bool> onValueChanged;
		public bool isOn { get { return on; } set { if (on == value) return; on = value; onValueChanged?.Invoke(value); } }
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
