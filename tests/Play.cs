using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh stand-in engine, with its own file of saved settings.
public abstract class Play : IDisposable {

	protected Play() {
		Host.Reset();
		PlayerPrefs.path = Path.GetTempFileName();
	}

	public void Dispose() {
		File.Delete(PlayerPrefs.path);
	}

	protected static GameObject Make(string name, float x = 0f, float z = 0f) {
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, 0f, z);
		return go;
	}
}
