// Stand-in for Unity's platform side: Input, GUI, Application (the build list's scenes) and
// PlayerPrefs. There is no device and no renderer: the host passes on input, GUI draws nothing,
// and PlayerPrefs.Save writes a plain file that the next run reads back.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		// True in the one frame after the host released the key.
		public static bool GetKeyUp(KeyCode key) { return Host.released.Contains(key); }
	}

	public static class GUI {
		public static void Label(Rect position, string text) { }

		// Pressed when the host clicked inside it in this frame.
		public static bool Button(Rect position, string text) { return Host.click.HasValue && position.Contains(Host.click.Value); }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsEditor, Android }

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;

		// Each load takes effect at the end of the frame.
		public static void LoadLevel(string name) { LoadLevelAsync(name); }
		public static void LoadLevel(int index) { Host.Load(index, index.ToString()); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.Load(Host.scenes.FindIndex(s => s.Key == name), name); }

		public static void OpenURL(string url) { MonoBehaviour.print("OpenURL " + url); }

		public static void Quit() {
			MonoBehaviour.print("Quit");
			Host.HasQuit = true;
		}
	}

	public static class PlayerPrefs {
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		// Setting another file reads its values at the next use.
		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0]) {
						var part = line.Split('\t');
						values[part[0]] = part[1] == "i" ? int.Parse(part[2]) : part[1] == "f" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
					}
				}
				return values;
			}
		}

		static T Get<T>(string key, T missing) { return Values.TryGetValue(key, out var value) && value is T found ? found : missing; }

		public static string GetString(string key) { return Get(key, ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		// One line a key: the key, its type (s, i or f) and its value.
		public static void Save() {
			File.WriteAllLines(file, Values.Select(v => v.Key + "\t" + (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t" + System.Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}
	}
}
