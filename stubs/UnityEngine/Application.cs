// Stand-in for the Unity engine's Application, Time, Input device, Screen, Debug, GUI and yield instructions: values the host sets and reads, not Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static int targetFrameRate;
		/// <summary>A setting: the host points it at its folder.</summary>
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
		public static bool isWebPlayer;
		/// <summary>What the game last asked the host to open or run, for the host to read.</summary>
		public static string lastOpenedURL, lastExternalEval;
		public static bool quitRequested;

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.pendingAsync = new AsyncOperation { level = name }; }
		public static void OpenURL(string url) { lastOpenedURL = url; }
		public static void ExternalEval(string script) { lastExternalEval = script; }
		public static void Quit() { quitRequested = true; }
	}

	public static class Time
	{
		public static float time, fixedTime;
		public static float timeScale = 1f;
		public static int frameCount;
		static float fixedStep = 0.02f, frameDelta;
		/// <summary>The frame's scaled length; inside FixedUpdate the fixed step, as in Unity.</summary>
		public static float deltaTime { get { return Engine.inFixed ? fixedStep : frameDelta; } set { frameDelta = value; } }
		public static float fixedDeltaTime { get { return fixedStep; } set { fixedStep = value; } }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects = true;
	}

	public static class Debug
	{
		public static bool quiet;
		public static readonly List<string> errors = new List<string>();
		public static void Log(object message) { if (!quiet) Console.WriteLine(message); }
		public static void LogWarning(object message) { if (!quiet) Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { errors.Add("" + message); if (!quiet) Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { LogError(e); }
	}

	/// <summary>The input device: the host presses and releases keys, buttons and axes; the game reads them.</summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void Press(KeyCode key) { Press(key.ToString()); }
		public static void Release(KeyCode key) { Release(key.ToString()); }
		/// <summary>Presses a key by KeyCode name or an Input Manager button by name.</summary>
		public static void Press(string name) { if (held.Add(name)) down.Add(name); }
		public static void Release(string name) { held.Remove(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		internal static void EndFrame() { down.Clear(); }
		internal static void Reset() { held.Clear(); down.Clear(); axes.Clear(); }

		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetKey(string name) { return held.Contains(KeyName(name)); }
		public static bool GetKeyDown(string name) { return down.Contains(KeyName(name)); }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		/// <summary>Unsmoothed, as the host set it: a stick gives values between, keys -1, 0 or 1.</summary>
		public static float GetAxisRaw(string name) { return GetAxis(name); }

		static string KeyName(string name)
		{
			KeyCode k;
			return Enum.TryParse(name.Replace(" ", ""), true, out k) ? k.ToString() : name;
		}
	}

	public static class GUI
	{
		internal static readonly HashSet<string> clicked = new HashSet<string>();
		/// <summary>The host clicks the button with this label; GUI.Button answers true during that frame's OnGUI.</summary>
		public static void Click(string label) { clicked.Add(label); }
		public static bool Button(Rect position, string text) { return clicked.Remove(text); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}
}
