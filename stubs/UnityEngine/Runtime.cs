// Stands in for the Unity engine, which can't run here: input, time, saved preferences, the log, scene loading
// and the components that only hold state (renderers, animator, sound, UI button). Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode {
		Space,
		Escape
	}

	// The host side sets what the player does before it plays a frame.
	public static class Input {
		public static int touchCount;
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		public static void SetKey(KeyCode key, bool pressed) {
			if (!pressed)
				held.Remove(key);
			else if (held.Add(key))
				down.Add(key);
		}

		internal static void EndFrame() => down.Clear();

		internal static void Reset() {
			touchCount = 0;
			held.Clear();
			down.Clear();
			axes.Clear();
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time { get; internal set; }
	}

	// Kept in memory; Save() writes them to a file in the working folder, which the next run reads at its first use.
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					if (File.Exists(FileName))
						foreach (var line in File.ReadAllLines(FileName)) {
							var parts = line.Split('\t', 3);
							values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
						}
				}
				return values;
			}
		}

		public static void SetString(string key, string value) => Values[key] = value;
		public static string GetString(string key) => Values.TryGetValue(key, out var value) && value is string text ? text : "";
		public static void SetInt(string key, int value) => Values[key] = value;
		public static int GetInt(string key) => Values.TryGetValue(key, out var value) && value is int number ? number : 0;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteAll() => Values.Clear();

		public static void Save() =>
			File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));

		internal static void Unload() => values = null;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Renderer : Behaviour {
	}

	public class SpriteRenderer : Renderer {
	}

	public class Animator : Behaviour {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}
}

namespace UnityEngine.SceneManagement {
	// Scene files are not part of the project: the loaded scene starts empty, and the host reads its name.
	public static class SceneManager {
		public static string loadedScene { get; internal set; }

		public static void LoadScene(string sceneName) {
			Engine.Unload();
			loadedScene = sceneName;
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Behaviour {
	}
}
