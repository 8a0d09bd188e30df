// Stand-in for Unity (UnityEngine): Time, Input, Touch, KeyCode and Screen, all simulated by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD, realD;
		public static float time => (float)timeD;
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1;
		/// <summary>
		/// Grows only by the host's simulated steps, and timeScale does not affect it. It does not
		/// follow the wall clock as Unity's does.
		/// </summary>
		public static float realtimeSinceStartup => (float)realD;
		public static int frameCount { get; private set; }
		internal static void Advance(float step)
		{
			deltaTime = step * timeScale;
			timeD += deltaTime; realD += step; frameCount++;
		}
		internal static void Reset() { timeD = realD = 0; deltaTime = 0; timeScale = 1; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; deltaPosition = Vector2.zero; deltaTime = 0; tapCount = 1; }
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl,
		Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Input
	{
		internal static bool[] held = new bool[3], prevHeld = new bool[3], down = new bool[3], up = new bool[3];
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];

		public static bool GetMouseButton(int button) => button >= 0 && button < 3 && held[button];
		public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && down[button];
		public static bool GetMouseButtonUp(int button) => button >= 0 && button < 3 && up[button];
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
		/// <summary>
		/// An axis the host never set reads 0 here. Unity throws an ArgumentException for an axis
		/// not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

		/// Edges: a change the host made since the last frame is seen during this frame only.
		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++) { down[i] = held[i] && !prevHeld[i]; up[i] = !held[i] && prevHeld[i]; prevHeld[i] = held[i]; }
			keysDown = new HashSet<KeyCode>(keys); keysDown.ExceptWith(prevKeys);
			keysUp = new HashSet<KeyCode>(prevKeys); keysUp.ExceptWith(keys);
			prevKeys = new HashSet<KeyCode>(keys);
		}
		internal static void Reset()
		{
			held = new bool[3]; prevHeld = new bool[3]; down = new bool[3]; up = new bool[3];
			keys.Clear(); prevKeys.Clear(); keysDown.Clear(); keysUp.Clear(); axes.Clear();
			mousePosition = Vector3.zero; touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width; Screen.height = height;
		}
	}
}
