// Stand-in for the Unity engine: cameras, canvases, renderers, materials, textures, particles and immediate-mode GUI.
// Nothing is drawn: these keep the values set on them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }
	public enum TextureFormat { RGB24 }

	public class Camera : Behaviour
	{
		// The first enabled camera named MainCamera, else the first enabled camera.
		public static Camera main
		{
			// Unity picks by the MainCamera tag rather than by name, and gives null when no
			// enabled camera has that tag instead of falling back to another camera.
			get
			{
				var cams = FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();
				return cams.FirstOrDefault(c => c.name == "MainCamera") ?? cams.FirstOrDefault();
			}
		}
		public RenderTexture targetTexture { get; set; }
		public void Render() { }
		public Vector3 ScreenToViewportPoint(Vector3 p) => new(p.x / Screen.width, p.y / Screen.height, p.z);
		/// <summary>
		/// Always a zero ray here, whatever the point, whereas Unity casts it from the camera
		/// through that screen point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) => default;
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1;
	}

	public class Renderer : Component
	{
		/// <summary>
		/// False until set here, whereas a Unity renderer starts enabled.
		/// </summary>
		public bool enabled { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
		public void SetTextureOffset(string name, Vector2 value) { }
	}

	public class Sprite : Object { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { this.width = width; this.height = height; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		// Nothing reads the written file back.
		public byte[] EncodeToPNG() => Array.Empty<byte>();
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
		public static float ambientIntensity { get; set; }
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			// Ignores the camera, pivot, scale and rotation and always succeeds, unlike Unity,
			// which projects the point onto the rectangle's plane and returns false when it misses
			// that plane.
			localPoint = screenPoint - (Vector2)rect.position;
			return true;
		}
	}

	public static class Gizmos
	{
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}

	public class GUIStyle { }

	public static class GUI
	{
		public static bool Button(Rect position, string text, GUIStyle style) => false;
	}

	public enum ParticleSystemShapeType { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public float time { get; set; }
		public void Play(bool withChildren = true) => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause(bool withChildren) => isPlaying = false;
		public EmissionModule emission => default;
		public ShapeModule shape => default;

		public struct EmissionModule { public MinMaxCurve rateOverTime { set { } } }

		public struct ShapeModule
		{
			public ParticleSystemShapeType shapeType { set { } }
			public Vector3 scale { set { } }
		}

		public struct MinMaxCurve { public static implicit operator MinMaxCurve(float constant) => default; }
	}
}
