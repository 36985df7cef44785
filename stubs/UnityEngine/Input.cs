// Stand-in for the engine: Input, KeyCode, Time, Screen and Random (all fed by the driver).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, RightArrow = 275, LeftArrow = 276
	}

	public static class Input
	{
		internal static bool down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only button 0 is tracked; other buttons always read false here, unlike Unity, which also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Time
	{
		internal static int frameCount;

		public static float deltaTime { get { return EngineDriver.FrameTime; } }
		public static float time { get { return frameCount * EngineDriver.FrameTime; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random(0);

		// Ints: min..max-1; floats: min..max, both ends included.
		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (max - min) * (rng.Next(0, (1 << 24) + 1) / (float)(1 << 24)); }
	}
}
