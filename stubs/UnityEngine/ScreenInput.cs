// Stand-in for Unity: Screen (a 1280x720 screen), SleepTimeout, SystemInfo and Input. There is no input
// unless the host presses a key (EngineHost.PressKey); no touch, no mouse.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static Resolution[] resolutions { get { return new[] { new Resolution { width = 1280, height = 720 } }; } }

		/// <summary>
		/// Takes effect at once here, and the fullscreen flag is ignored; in Unity the new size
		/// applies only after the current frame ends.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }

		internal static void Reset() { width = 1280; height = 720; sleepTimeout = SleepTimeout.SystemSetting; }
	}

	public static class SystemInfo
	{
		public static float batteryLevel { get { return 1f; } }

		// Stable for the machine: a hash of its name.
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}

	public enum KeyCode
	{
		Escape = 27,
		A = 97,
		D = 100,
		K = 107,
		L = 108,
		S = 115,
		W = 119,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> sNext = new HashSet<KeyCode>();   // pressed by the host for the next frame
		static HashSet<KeyCode> sKeys = new HashSet<KeyCode>();

		internal static void NextFrame()
		{
			sKeys = sNext;
			sNext = new HashSet<KeyCode>();
		}

		internal static void Reset() { sKeys.Clear(); sNext.Clear(); }

		public static bool GetKey(KeyCode key) { return sKeys.Contains(key); }
		/// <summary>
		/// The same as GetKey here: true for every frame the host presses the key, not only for the
		/// first frame of a press as in Unity.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return sKeys.Contains(key); }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
	}
}
