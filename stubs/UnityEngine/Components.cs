// Stand-in for the Unity engine: the components the scripts use, holding their settings as plain data.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float time;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum CameraClearFlags { Skybox, SolidColor, Depth, Nothing }
	public enum RenderingPath { UsePlayerSettings, VertexLit, Forward, DeferredShading }

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags;
		public float farClipPlane = 1000;
		public RenderingPath renderingPath;
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }
	}

	public class Terrain : Behaviour
	{
		public float heightmapPixelError, basemapDistance, treeDistance, treeBillboardDistance, treeCrossFadeLength, detailObjectDensity, detailObjectDistance;
	}

	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

	public static class QualitySettings
	{
		public static AnisotropicFiltering anisotropicFiltering;
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color color) { colors[name] = color; }
		public Color GetColor(string name) { return colors.GetValueOrDefault(name); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Animator : Behaviour
	{
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>
	/// An axis-aligned box around the object's position; touching boxes count as overlapping.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider o)
		{
			Vector3 d = transform.position - o.transform.position;
			return Near(d.x + center.x - o.center.x, size.x + o.size.x) && Near(d.y + center.y - o.center.y, size.y + o.size.y) && Near(d.z + center.z - o.center.z, size.z + o.size.z);
		}

		static bool Near(float gap, float sizes) { return Mathf.Abs(gap) <= sizes / 2; }
	}

	public class Collision
	{
		public Collider collider;
	}
}
