// Stand-in for the Unity engine: SceneManager, PlayerPrefs, Application, Time, Random, Debug,
// Screen, QualitySettings and Input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		readonly SceneRecord mRecord;
		internal Scene(SceneRecord record) { mRecord = record; }
		public string name => mRecord?.name;
	}

	public static class SceneManager
	{
		/// <summary>Host API: the builder creates the scene's objects; they get no calls until it returns.</summary>
		public static void RegisterScene(string name, Action build) => Engine.Builders[name] = build;

		public static Scene GetActiveScene() => new Scene(Engine.ActiveScene);

		/// <summary>During a frame the load happens at the end of that frame (as in Unity); from the host at once.</summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			if (Engine.InFrame)
				Engine.PendingOps.Add((Engine.Frame - 1, () => Engine.LoadNow(sceneName, mode)));
			else
				Engine.LoadNow(sceneName, mode);
		}

		/// <summary>Loads at the end of the next frame; isDone from then on.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			var op = new AsyncOperation();
			Engine.PendingOps.Add((Engine.Frame, () => { Engine.LoadNow(sceneName, mode); op.isDone = true; }));
			return op;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation();
			Engine.PendingOps.Add((Engine.Frame, () => { Engine.Unload(s => s.name == sceneName); op.isDone = true; }));
			return op;
		}
	}
}

namespace UnityEngine
{
	/// <summary>
	/// Kept in a text file: the path in the environment variable PLAYER_PREFS, else PlayerPrefs.txt in
	/// the working folder. One entry a line: type (int, float or string), key and value separated by
	/// tabs; backslash escapes \\, \t, \n and \r in keys and values.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> mValues;
		static string mPath;

		static Dictionary<string, object> Values { get { if (mValues == null) Reload(); return mValues; } }

		internal static void Reload()
		{
			string env = Environment.GetEnvironmentVariable("PLAYER_PREFS");
			mPath = string.IsNullOrEmpty(env) ? "PlayerPrefs.txt" : env;
			mValues = new Dictionary<string, object>();
			if (!File.Exists(mPath))
				return;
			foreach (string line in File.ReadAllLines(mPath, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				switch (parts[0])
				{
					case "int": mValues[key] = int.Parse(value, CultureInfo.InvariantCulture); break;
					case "float": mValues[key] = float.Parse(value, CultureInfo.InvariantCulture); break;
					case "string": mValues[key] = value; break;
				}
			}
		}

		public static void Save()
		{
			var lines = Values.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Escape(p.Key) + "\t"
				+ Escape(p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
			File.WriteAllLines(mPath, lines, new UTF8Encoding(false));
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length)
				{
					sb.Append(s[i]);
					continue;
				}
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public static class Application
	{
		public static bool isEditor => false;
		/// <summary>
		/// Fixed values: the platform always reads as Android, never the editor, with version
		/// "1.0", whatever machine runs this; Unity reports the real player.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string version => "1.0";
		public static string identifier => "com.example.wordgame";
		/// <summary>
		/// Only writes the URL to the host's output, if one is set; Unity opens it in the system
		/// browser.
		/// </summary>
		public static void OpenURL(string url) => EngineHost.Output?.Invoke("OpenURL: " + url);
		public static void Quit() => EngineHost.QuitRequested = true;
	}

	/// <summary>Simulated: every frame lasts EngineHost.FrameTime.</summary>
	public static class Time
	{
		public static float time => (float)Engine.Now;
		public static float deltaTime { get; internal set; }
		public static float unscaledTime => (float)Engine.UnscaledNow;
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Random
	{
		static readonly System.Random mRandom = new System.Random();

		/// <summary>min inclusive, max exclusive.</summary>
		public static int Range(int min, int max) => max > min ? mRandom.Next(min, max) : min;
		/// <summary>Both ends inclusive.</summary>
		public static float Range(float min, float max) => min + (max - min) * value;
		public static float value => (float)(mRandom.Next() / (double)(int.MaxValue - 1));
	}

	public static class Debug
	{
		static void Print(string text) => EngineHost.Output?.Invoke(text);
		public static void Log(object message) => Print(message?.ToString() ?? "Null");
		public static void Log(object message, Object context) => Log(message);
		public static void LogWarning(object message) => Print("Warning: " + (message?.ToString() ?? "Null"));
		public static void LogWarning(object message, Object context) => LogWarning(message);
		public static void LogError(object message) => Print("Error: " + (message?.ToString() ?? "Null"));
		public static void LogError(object message, Object context) => LogError(message);
		public static void LogException(Exception exception) => Print("Exception: " + exception);
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1080;
		public static int height { get; private set; } = 1920;
		public static bool fullScreen { get; set; } = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class QualitySettings
	{
		static int mLevel = 2;
		public static int GetQualityLevel() => mLevel;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => mLevel = index;
	}

	public static class Input
	{
		public static Vector3 mousePosition => EngineHost.PointerPosition;
	}
}
