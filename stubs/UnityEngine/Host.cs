// Stand-in for Unity's player loop. Unity is not rebuilt: the host (the example, or a test) registers
// the build list with the code that builds each scene, runs frames and passes on input, and Host
// keeps the log of what the engine was asked to do (print, sounds, addresses, loads, errors).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public const float FrameTime = 1f / 60f;
		public static readonly List<string> Log = new List<string>();
		public static bool HasQuit { get; internal set; }
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<(float due, MonoBehaviour owner, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly List<(float due, Object target)> destroys = new List<(float, Object)>();
		internal static readonly List<KeyCode> released = new List<KeyCode>();
		internal static Vector2? click;
		internal static bool building;
		static readonly List<KeyCode> toRelease = new List<KeyCode>();
		static Vector2? toClick;
		static int pendingScene = -1;
		static AsyncOperation pendingLoad;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Register(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static void ReleaseKey(KeyCode key) { toRelease.Add(key); }
		public static void Click(Vector2 point) { toClick = point; }

		// Back to no scenes, no objects and time 0, for the next test.
		public static void Reset() {
			foreach (var go in objects.ToArray()) Kill(go);
			scenes.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); Log.Clear(); toRelease.Clear();
			pendingScene = -1; toClick = null; HasQuit = false;
			Time.time = 0f; Time.timeScale = 1f;
			Application.loadedLevel = -1; Application.loadedLevelName = "";
			Input.touches = new Touch[0];
		}

		// The objects that build makes get Awake and OnEnable once all of them are made, as a
		// scene's objects do once the scene is read.
		public static void Build(Action build) {
			building = true;
			try { build(); } finally { building = false; }
			foreach (var go in objects.ToArray()) go.Refresh();
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		public static void Frame() {
			released.Clear(); released.AddRange(toRelease); toRelease.Clear();
			click = toClick; toClick = null;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours) if (b.live && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (var b in behaviours) if (b.live && b.started) Send(b, "Update");
			foreach (var b in behaviours) if (b.live && b.started) Send(b, "OnGUI");
			foreach (var call in invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).ToList()) {
				invokes.Remove(call);
				if (call.owner) Send(call.owner, call.method);
			}
			foreach (var co in coroutines.ToList()) {
				if (!co.owner.live) coroutines.Remove(co);
				else if (!(co.routine.Current is AsyncOperation load) || load.isDone) Step(co.owner, co.routine);
			}
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) {
				destroys.Remove(d);
				Kill(d.target);
			}
			if (pendingScene >= 0) LoadPending();
		}

		internal static AsyncOperation Load(int index, string scene) {
			if (index < 0 || index >= scenes.Count) {
				MonoBehaviour.print("Error: scene '" + scene + "' is not in the build list");
				return null;
			}
			pendingScene = index;
			return pendingLoad = new AsyncOperation();
		}

		static void LoadPending() {
			var scene = scenes[pendingScene];
			Application.loadedLevel = pendingScene;
			Application.loadedLevelName = scene.Key;
			pendingScene = -1;
			foreach (var go in objects.ToArray()) Kill(go);
			invokes.Clear(); coroutines.Clear(); destroys.Clear();
			MonoBehaviour.print("Loaded " + scene.Key);
			Build(scene.Value);
			pendingLoad.isDone = true;
		}

		static void Kill(Object target) {
			if (target is GameObject go) {
				foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				foreach (var c in go.components.ToArray()) Kill(c);
				objects.Remove(go);
			} else if (target is Component c) {
				if (c is Behaviour b) b.live = false;
				c.gameObject.components.Remove(c);
			}
			target.destroyed = true;
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			try {
				if (!routine.MoveNext()) coroutines.Remove((owner, routine));
			} catch (Exception e) {
				coroutines.Remove((owner, routine));
				Fault(owner, "coroutine", e);
			}
		}

		// Calls the named method, private ones too, as the engine and a scene's buttons do. An
		// exception is logged and the frame goes on.
		public static void Send(Behaviour target, string method) {
			var key = (target.GetType(), method);
			if (!methods.TryGetValue(key, out var found)) {
				for (var type = key.Item1; found == null && type != null; type = type.BaseType)
					found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = found;
			}
			try {
				found?.Invoke(target, null);
			} catch (TargetInvocationException e) {
				Fault(target, method, e.InnerException);
			}
		}

		static void Fault(Behaviour target, string method, Exception e) {
			MonoBehaviour.print(e.GetType().Name + " in " + target.GetType().Name + "." + method + ": " + e.Message);
		}
	}
}
