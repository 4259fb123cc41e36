// The example plays the part of Unity's player: it registers the build list, loads "MainMenu 1",
// runs frames at 60 a second of game time and passes on typed input, one command a line:
//   a key name (Escape)   releases that key in the next frame
//   a method name         calls that public method of a script in the scene, as its button does
//   wait S                runs S seconds of frames
// After each command it prints the loaded scene, the objects turned on or off, and the new log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main() {
		Scenes.Register();
		// The first frame loads the scene, the second runs its first frame.
		Application.LoadLevel("MainMenu 1");
		Host.Frame();
		Host.Frame();
		Report(new Dictionary<GameObject, bool>(), 0);
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine()) != null) {
			var command = line.Trim();
			if (command == "") continue;
			var before = Host.Objects.ToDictionary(o => o, o => o.activeInHierarchy);
			int logged = Host.Log.Count;
			Console.WriteLine("> " + command);
			Run(command);
			Report(before, logged);
		}
		// Unity writes PlayerPrefs when the player ends.
		PlayerPrefs.Save();
	}

	static void Run(string command) {
		if (command.StartsWith("wait ")) {
			Host.Run(float.Parse(command.Substring(5), CultureInfo.InvariantCulture));
			return;
		}
		if (Enum.TryParse(command, out KeyCode key)) {
			Host.ReleaseKey(key);
		} else {
			var script = Host.Objects.Where(o => o.transform.parent == null).SelectMany(o => o.transform.GetComponentsInChildren<MonoBehaviour>())
				.FirstOrDefault(s => s.GetType().GetMethod(command, Type.EmptyTypes) != null);
			if (script == null) {
				Console.WriteLine("  no script in the scene has " + command);
				return;
			}
			Host.Send(script, command);
		}
		Host.Frame();
	}

	static void Report(Dictionary<GameObject, bool> before, int logged) {
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		var changed = Host.Objects.Where(o => before.TryGetValue(o, out bool was) && was != o.activeInHierarchy).ToList();
		if (changed.Any(o => o.activeInHierarchy)) Console.WriteLine("  on: " + string.Join(", ", changed.Where(o => o.activeInHierarchy).Select(o => o.name)));
		if (changed.Any(o => !o.activeInHierarchy)) Console.WriteLine("  off: " + string.Join(", ", changed.Where(o => !o.activeInHierarchy).Select(o => o.name)));
		for (int i = logged; i < Host.Log.Count; ) {
			int repeats = 1;
			while (i + repeats < Host.Log.Count && Host.Log[i + repeats] == Host.Log[i]) repeats++;
			Console.WriteLine("  " + Host.Log[i] + (repeats > 1 ? " (x" + repeats + ")" : ""));
			i += repeats;
		}
	}
}
