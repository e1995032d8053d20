// Stand-in for the Unity engine (not rebuilt): input, screen, time, saved values, scenes and URLs,
// and the leaderboard service (Social), which keeps scores while the program runs and prints them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.key == key; }
		/// <summary>
		/// Same as GetKey in this stub; in Unity, GetKeyDown is true only in the frame the key goes
		/// down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
		/// <summary>
		/// The button number is ignored, unlike Unity, where 0, 1 and 2 are separate buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return Engine.held; }
		public static bool GetMouseButtonDown(int button) { return Engine.pressed; }
		public static Vector3 mousePosition { get { return new Vector3(Engine.pointer.x, Screen.height - Engine.pointer.y, 0); } }
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch[] touches { get { return Engine.touches; } }
	}

	// A portrait phone screen.
	public static class Screen
	{
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	// 60 frames a second.
	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory while the program runs, unlike Unity, which saves the values between
		/// runs.
		/// </summary>
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) ? (float)v : 0; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Application
	{
		// The scene of that name is loaded at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.pendingScene = name;
		}

		public static void OpenURL(string url)
		{
			Engine.Log("url: " + url);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Social
	{
		internal static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
		static string lastBoard;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.ContainsKey(board)) scores[board] = new List<long>();
			scores[board].Add(score);
			lastBoard = board;
			callback(true);
		}

		// Prints the board last reported to, best score first.
		public static void ShowLeaderboardUI()
		{
			List<long> board = lastBoard == null ? new List<long>() : scores[lastBoard];
			Engine.Log("leaderboard " + lastBoard + ": " + string.Join(", ", board.OrderByDescending(s => s)));
		}
	}
}
