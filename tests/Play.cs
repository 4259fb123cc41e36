using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh stand-in engine, with its own file of saved settings.
public abstract class Play : IDisposable {

	protected Play() {
		Host.Reset();
		Scenes.Register();
		PlayerPrefs.path = Path.GetTempFileName();
	}

	public void Dispose() {
		File.Delete(PlayerPrefs.path);
	}

	// Loads the scene of the example's build list and runs its first frame.
	protected static void Load(string scene) {
		Application.LoadLevel(scene);
		Host.Run(2 * Host.FrameTime);
	}

	// GameObject.Find finds active objects only.
	protected static bool Shown(string name) {
		return GameObject.Find(name) != null;
	}

	protected static void Press(KeyCode key) {
		Host.ReleaseKey(key);
		Host.Frame();
	}

	protected static GameObject Make(string name, float x = 0f, float z = 0f) {
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, 0f, z);
		return go;
	}
}
