// Stand-in for the Unity engine's input, screen, GUI, application, time, log and preferences.
// The caller (a test or the start) sets the pointer and touches. Not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { Android }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		/// <summary>mousePressed holds in the frame of a press only; mouseHeld while the button is down.</summary>
		public static bool mousePressed, mouseHeld;

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown(int button) { return mousePressed; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public class GUIStyle
	{
	}

	public class GUISkin
	{
	}

	/// <summary>Buttons answer from the pointer inside their Rect; GUI y runs down from the top.</summary>
	public static class GUI
	{
		static bool Under(Rect r) { return r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)); }

		public static bool Button(Rect position, string text) { return Input.mousePressed && Under(position); }

		public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Input.mouseHeld && Under(position); }
	}

	public static class Application
	{
		public static bool quitRequested;
		public static readonly string persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get { return SceneManager.loaded; } }
		public static int loadedLevel { get { return SceneManager.levels.IndexOf(SceneManager.loaded); } }

		public static void LoadLevel(string name) { SceneManager.Load(name); }
		public static void LoadLevel(int index) { SceneManager.Load(SceneManager.levels[index]); }
		public static void Quit() { quitRequested = true; }
	}

	public static class Time
	{
		public static float time, timeSinceLevelLoad, deltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
	}
}
