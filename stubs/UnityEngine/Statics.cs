// Stand-in for Unity's static services: Application, Time, Input, Screen, Random, Resources,
// SystemInfo, WWW, Debug and the immediate-mode GUI.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Fixed values stand in for device state that Unity reads from the real device, and level
	/// loads and quitting are handed to Engine.
	/// </summary>
	public enum SystemLanguage { English, Russian, German }

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;

		public static int loadedLevel { get { return Engine.loadedLevel; } }

		/// <summary>The folder named by PERSISTENT_DATA_PATH, else a folder in the user's data.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TapCraft");
				}
				return path;
			}
		}

		/// <summary>Read from LANG: ru gives Russian, de German, anything else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (lang.StartsWith("ru")) return SystemLanguage.Russian;
				if (lang.StartsWith("de")) return SystemLanguage.German;
				return SystemLanguage.English;
			}
		}

		public static void LoadLevel(int index) { Engine.RequestLoad(index); }

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }

		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.quitRequested = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1f / 60f;
		public static float unscaledDeltaTime { get; internal set; } = 1f / 60f;
		public static float timeScale { get; set; } = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		/// <summary>A finger touching the screen at this point in the next frame.</summary>
		public static void AddTouch(Vector2 position) { touches.Add(new Touch { phase = TouchPhase.Began, position = position }); }

		/// <summary>A key released in the next frame.</summary>
		public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }

		internal static void EndFrame()
		{
			touches.Clear();
			keysUp.Clear();
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout { get; set; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		/// <summary>An int from min included to max excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Resources
	{
		/// <summary>
		/// Unloads nothing and returns void; Unity frees unused assets and returns an
		/// AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Fixed, unlike Unity's real device values.
		/// </summary>
		public static string deviceModel { get { return "PC"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string graphicsDeviceName { get { return "None"; } }
		public static string graphicsDeviceVersion { get { return "None"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	public class WWW
	{
		/// <summary>Form encoding: a space becomes "+".</summary>
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public static class Debug
	{
		/// <summary>Everything logged, for the log writers to pick up.</summary>
		public static event Action<string> Logged;

		public static void Log(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(text);
			if (Logged != null) Logged(text);
		}

		public static void LogException(Exception e) { Log("Exception: " + e); }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle() { }

		public GUIStyle(GUIStyle other) { normal.textColor = other.normal.textColor; }
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		/// <summary>The labels drawn in this frame's OnGUI.</summary>
		public static readonly List<string> labels = new List<string>();

		public static GUISkin skin { get; } = new GUISkin();

		/// <summary>
		/// Records the text only; Unity draws the label at the position in the style.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
	}
}
