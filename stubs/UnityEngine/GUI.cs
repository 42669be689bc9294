// Stand-in for the Unity engine: immediate-mode GUI that records each draw of the frame instead of rendering.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// One draw: the label's text or the texture's name, where, with which style, colour and rotation. A label's
	/// colour is its style's text colour times GUI.color, a texture's is GUI.color.
	/// </summary>
	public record Draw(string text, Rect rect, string style, Color color, float rotation);

	public static class GUI
	{
		public static List<Draw> draws = new List<Draw>();
		public static GUISkin skin;
		public static int depth;
		public static Color color = Color.white;
		public static Matrix4x4 matrix;

		public static void Label(Rect position, string text, string style) { draws.Add(new Draw(text, position, style, skin.GetStyle(style).normal.textColor * color, matrix.rotation)); }
		public static void DrawTexture(Rect position, Texture image) { draws.Add(new Draw(image?.name, position, null, color, matrix.rotation)); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { DrawTexture(position, image); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix.rotation += angle; }
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public int fontSize;
		public RectOffset padding = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();

		/// <summary>
		/// Half the font size a character, a font size a line, plus the padding.
		/// </summary>
		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = content.text.Split('\n');
			return new Vector2(lines.Max(l => l.Length) * fontSize / 2f + padding.left + padding.right, lines.Length * fontSize + padding.top + padding.bottom);
		}
	}

	public class GUISkin : Object
	{
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.TryGetValue(styleName, out GUIStyle style)) styles[styleName] = style = new GUIStyle();
			return style;
		}
	}
}
