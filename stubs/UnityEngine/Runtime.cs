// Stand-in for Unity: Time (a virtual clock, 1/30 s a frame), Debug (to stderr only when UNITY_LOG=1),
// Application, Random (seeded, Unity's ranges) and PlayerPrefs (kept in a file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		const float STEP = 1f / 30f;

		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get { return STEP * timeScale; } }
		public static float unscaledDeltaTime { get { return STEP; } }
		public static float time { get; private set; }
		/// <summary>
		/// Grows by the fixed step each frame, as time does, not by wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			time += deltaTime;
			realtimeSinceStartup += STEP;
		}

		internal static void Reset() { timeScale = 1f; time = 0f; realtimeSinceStartup = 0f; frameCount = 0; }
	}

	public static class Debug
	{
		static readonly bool sOn = Environment.GetEnvironmentVariable("UNITY_LOG") == "1";

		static void Write(string kind, object message) { if (sOn) Console.Error.WriteLine(kind + message); }

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
		public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
		public static void LogException(Exception e) { Write("Exception: ", e); }
	}

	public enum RuntimePlatform
	{
		Android = 11,
	}

	public enum SystemLanguage
	{
		Korean = 23,
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2,
	}

	// The game runs as its Android build, on a Korean system, on Wi-Fi.
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		/// <summary>
		/// Always "1.0", whereas Unity returns the version set for the build.
		/// </summary>
		public static string version { get { return "1.0"; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Korean; } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

		// UNITY_PERSISTENT_DATA_PATH, else a folder under the temp dir.
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "unity_persistent");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		/// <summary>
		/// Only records the URL for the host; Unity opens it in the device's browser.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.OpenedURLs.Add(url); }

		/// <summary>
		/// Only raises a flag for the host; Unity closes the app on Android.
		/// </summary>
		public static void Quit() { EngineHost.QuitRequested = true; }
	}

	public static class Random
	{
		/// <summary>
		/// Fixed seed 1, and Reset returns to it, so every run draws the same values; Unity seeds
		/// its generator differently at each start.
		/// </summary>
		static System.Random sRng = new System.Random(1);

		internal static void Reset() { sRng = new System.Random(1); }

		// max exclusive; with max < min the value lies in (max, min], as in Unity.
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			return min < max ? (int)(min + (long)(sRng.NextDouble() * ((long)max - min))) : (int)(min - (long)(sRng.NextDouble() * ((long)min - max)));
		}

		public static float Range(float min, float max) { return min + (float)sRng.NextDouble() * (max - min); }

		public static float value { get { return (float)sRng.NextDouble(); } }
	}

	// Kept in a file: PLAYERPREFS_FILE, else PlayerPrefs.txt in the persistent data path. Each change is
	// written at once. A line is "type<TAB>key<TAB>value" with tab, newline and backslash escaped.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sValues;
		static string sFile;

		internal static void UseFile(string path)
		{
			sFile = path;
			sValues = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				if (p[0] == "i") sValues[key] = int.Parse(v);
				else if (p[0] == "f") sValues[key] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
				else sValues[key] = v;
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (sValues == null)
				{
					string f = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
					UseFile(string.IsNullOrEmpty(f) ? Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt") : f);
				}
				return sValues;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float fv ? fv.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(sFile));
			Directory.CreateDirectory(dir);
			File.WriteAllText(sFile, sb.ToString(), Encoding.UTF8);
		}

		static void Set(string key, object value) { Values[key] = value; Save(); }

		// A key stored with another type gives the default, as in Unity.
		public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}
}
