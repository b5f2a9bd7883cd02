// Stands in for Unity's engine here: frame time, keys, the log, saved values and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime {
			get { return 0.02f; }
		}
	}

	public enum KeyCode {
		None,
		Q,
	}

	public static class Input {
		/// <summary>
		/// Set by the host for the frame in which the key is released.
		/// </summary>
		public static KeyCode releasedKey;

		public static bool GetKeyUp (KeyCode key) {
			return key == releasedKey;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Kept in a plain text file in the working directory, one key=value a line.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values = File.Exists (file)
			? File.ReadAllLines (file).Select (line => line.Split ('=')).ToDictionary (kv => kv[0], kv => int.Parse (kv[1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue) {
			return values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, values.Select (kv => kv.Key + "=" + kv.Value));
		}

		public static void DeleteAll () {
			values.Clear ();
			File.Delete (file);
		}
	}

	public static class Application {
		/// <summary>
		/// The scene asked for last; while isLoadingLevel, the host is to build it before the next frame.
		/// </summary>
		public static string loadedLevelName;
		public static bool isLoadingLevel;

		public static void LoadLevel (string name) {
			loadedLevelName = name;
			isLoadingLevel = true;
			GameObject.sceneObjects.Clear ();
		}
	}
}
