// Stand-in for the Unity engine: time, saved prefs, the application, input, logging, sound and
// animation. What the scripts ask of the application is kept here for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> saved = new Dictionary<string, int>();
		public static int GetInt (string key) { return saved.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { saved[key] = value; }
		public static void DeleteAll () { saved.Clear(); }
	}

	public class AsyncOperation
	{
		public float progress;
	}

	public static class Application
	{
		public static int levelAsked = -1;
		public static string urlOpened;
		public static bool quitAsked;

		public static void LoadLevel (int index) { levelAsked = index; }

		public static AsyncOperation LoadLevelAsync (int index)
		{
			levelAsked = index;
			AsyncOperation operation = new AsyncOperation();
			Engine.operations.Add(operation);
			return operation;
		}

		public static void OpenURL (string url) { urlOpened = url; }
		public static void Quit () { quitAsked = true; }
	}

	public static class Input
	{
		// The keys the host holds down.
		public static readonly HashSet<string> held = new HashSet<string>();
		public static bool GetKey (string name) { return held.Contains(name); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		// Rays are drawn only in the editor's Scene view.
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
}

namespace UnityEngine.SceneManagement
{
	public class SceneManager { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem { }
}
