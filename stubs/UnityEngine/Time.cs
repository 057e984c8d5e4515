// Stand-in for the Unity engine (UnityEngine), written from this project's calls: Time, Input, Screen, Application, SystemInfo, Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// Simulated time: 60 frames a simulated second; 0.02 s inside FixedUpdate.
	public static class Time
	{
		/// <summary>
		/// systemLanguage is fixed to Korean in this stub, while Unity reports the device's
		/// language.
		/// </summary>
		internal static float s_DeltaTime = 1f / 60f;
		internal static int s_FrameCount;
		public static float deltaTime { get { return s_DeltaTime; } }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
	}

	public enum KeyCode { Escape = 27, Space = 32 }

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { Korean = 23 }

	public static class Application
	{
		internal static bool s_Quit;
		// The build this code ships as.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate { get; set; }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Korean; } }
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYER_DATA");
				return Path.GetFullPath(string.IsNullOrEmpty(p) ? "player-data" : p);
			}
		}
		/// <summary>
		/// OpenURL only logs the URL in this stub, while Unity opens it in the browser or in the
		/// app that handles it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		// Ends the player (Player stops its loop).
		public static void Quit() { Debug.Log("Application.Quit"); s_Quit = true; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "stand-in-device-0001"; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
