// Stand-in for the Unity engine (namespace UnityEngine): input, time, screen, application, saved
// prefs, the immediate-mode GUI and coroutine waits. The host sets the input for the coming frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { W, S, A, D }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];

		/// <summary>Key names as Unity writes them ("page up", "g", "w" ...).</summary>
		public static bool GetKeyDown(string name) { return Host.Pressed(name); }
		public static bool GetKey(KeyCode key) { return Host.held.Contains(key.ToString().ToLower()); }
		public static bool GetMouseButtonDown(int button) { return Host.Pressed("mouse " + button); }
		public static bool GetMouseButton(int button) { return Host.held.Contains("mouse " + button); }
		/// <summary>Vertical from w/s and the up/down arrows, Horizontal from d/a and right/left: -1, 0 or 1.</summary>
		public static float GetAxis(string axisName)
		{
			bool vertical = axisName == "Vertical";
			return Axis(vertical ? "w" : "d", vertical ? "up" : "right") - Axis(vertical ? "s" : "a", vertical ? "down" : "left");
		}
		static float Axis(string key, string arrow) { return Host.held.Contains(key) || Host.held.Contains(arrow) ? 1 : 0; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static string streamingAssetsPath { get { return System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static float GetStreamProgressForLevel(string name) { return 1; }
		public static void OpenURL(string url)
		{
			Host.opened.Add(url);
			Debug.Log("OpenURL " + url);
		}
		public static void Quit()
		{
			Host.quit = true;
			Debug.Log("Quit");
		}
	}

	/// <summary>Ints kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();
		public static int GetInt(string key) { int v; return saved.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { saved[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>GUI space counts y from the top. A button is true in the frame the mouse is released inside it.</summary>
	public static class GUI
	{
		public static Color contentColor = Color.white;

		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Host.Released("mouse 0") && position.Contains(p);
		}
		public static void Label(Rect position, string text) { Host.labels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Host.labels.Add(text); }
	}
}
