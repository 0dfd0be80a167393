// Stand-in for the Unity engine's camera and its data-only parts (text, renderers, sound, animation, cursor).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A pinhole camera over an 800 by 600 screen.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		/// <summary>
		/// Settable fields fixed at 800 by 600; in Unity both are read-only and follow the screen.
		/// </summary>
		public int pixelWidth = 800, pixelHeight = 600;

		public static Camera main
		{
			get { return Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float Focal { get { return pixelHeight / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((position.x - pixelWidth / 2f) / Focal, (position.y - pixelHeight / 2f) / Focal, 1);
			return new Ray(transform.position + transform.rotation * (local * nearClipPlane), transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (Math.Abs(local.z) < 1e-5f) local.z = 1e-5f;
			return new Vector3(pixelWidth / 2f + local.x / local.z * Focal, pixelHeight / 2f + local.y / local.z * Focal, local.z);
		}

		public bool Sees(Vector3 position)
		{
			Vector3 p = WorldToScreenPoint(position);
			return p.z >= nearClipPlane && p.z <= farClipPlane && p.x >= 0 && p.x <= pixelWidth && p.y >= 0 && p.y <= pixelHeight;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class LineRenderer : Renderer { }

	public class Texture2D : Object
	{
		/// <summary>
		/// Size is ignored; Unity's constructor makes a texture of that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public enum CursorMode { Auto }

	public static class Cursor
	{
		public static Texture2D current;
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { current = texture; }
	}

	public class AudioSource : Component
	{
		public string clip;
		public float pitch = 1;
		// A clip with a length ends by itself once that much time has passed after Play; without one it plays on.
		public float length;
		float end;
		bool started;
		public bool playing { get { return started && (length <= 0 || Time.time < end); } }
		public void Play() { started = true; end = Time.time + length; }
		public void Stop() { started = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum WrapMode { Default, Loop }

	public class Animation : Component
	{
		public WrapMode wrapMode;
		public string playing;
		/// <summary>
		/// Only records the name; Unity's Play starts the clip and returns a bool.
		/// </summary>
		public void Play(string animation) { playing = animation; }
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}
}
