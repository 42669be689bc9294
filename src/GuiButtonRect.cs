using UnityEngine;

/// <summary>
/// The screen rect of the minimap's button, set in the scene.
/// </summary>
public class GuiButtonRect : MonoBehaviour {
	public Rect myRect;
	}
