// Stand-in for the Unity engine: textures, materials, renderers, cameras, GUITexture and the
// immediate-mode GUI. Nothing is drawn; the state that scripts read back is kept.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Font : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		/// <summary>
		/// Only _MainTex is kept here; Unity's materials store any texture property that their
		/// shader has.
		/// </summary>
		public void SetTexture(string property, Texture texture) { if (property == "_MainTex") mainTexture = texture; }
		public void SetTextureOffset(string property, Vector2 offset) { if (property == "_MainTex") mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main
		{
			get { return World.objects.Where(g => g.alive && g.activeInScene && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		/// <summary>Perspective, looking along +z from the camera's position.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 dir = new Vector3((p.x / Screen.width * 2f - 1f) * t * aspect, (p.y / Screen.height * 2f - 1f) * t, 1f);
			// The direction ignores the camera's rotation here; Unity turns the ray with the
			// camera.
			return new Ray(transform.position, dir);
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		/// <summary>The rect at the object's position (viewport units) times the screen, plus the inset.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			Rect r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return r.Contains(screenPosition);
		}
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle { public Font font; public int fontSize; }
	public class GUISkin : Object { public Font font; public GUIStyle label = new GUIStyle(); }

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 unless set; Unity reports the real display, and its fields are
		/// read-only.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
		public static int sleepTimeout;
	}
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
}
