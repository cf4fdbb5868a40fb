// Stand-in for the Unity engine: input, set by the host for the coming frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Vector3 rotationRateUnbiased;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>();
		static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Gyroscope gyro = new Gyroscope();
		public static Vector3 acceleration;

		/// <summary>
		/// Only button 0 ever reads true in this stub; Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		/// <summary>
		/// An unknown name gives false here, while Unity throws for a button not set up in its
		/// input settings.
		/// </summary>
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }

		// The host's side: what the coming frame sees.
		public static void PressMouse(Vector3 at) { mousePosition = at; mouseDown = true; }
		public static void MoveMouse(Vector3 at) { mousePosition = at; }
		public static void ReleaseMouse(Vector3 at) { mousePosition = at; mouseUp = true; }
		/// <summary>A named button held for the coming frame only.</summary>
		public static void PressButton(string name) { held.Add(name); down.Add(name); }

		internal static void endFrame() { mouseDown = false; mouseUp = false; held.Clear(); down.Clear(); }
		internal static void reset()
		{
			endFrame();
			mousePosition = Vector3.zero;
			touches = new Touch[0];
			gyro = new Gyroscope();
			acceleration = Vector3.zero;
		}
	}
}
