// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Unity is not rebuilt: Host runs the life cycle that these objects take
// part in. Positions and rotations are world values; a parent only makes the hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		// A destroyed object compares equal to null and tests false, as in Unity.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0f) { Host.destroys.Add((Time.time + t, obj)); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			if (active == value) return;
			active = value;
			Refresh();
		}

		// Brings each behaviour of this object and its children in line with whether it is active.
		internal void Refresh() {
			foreach (var c in components.ToArray()) c.Refresh();
			foreach (var child in transform.children.ToArray()) child.gameObject.Refresh();
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			c.Refresh();
			return c;
		}

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }

		public static GameObject FindGameObjectWithTag(string tag) { return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// Itself included; inactive objects are left out, as Unity does by default.
		public T[] GetComponentsInChildren<T>() where T : Component {
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) {
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (var child in t.children) Collect(child, found);
		}

		internal virtual void Refresh() { }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken, live, started;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; Refresh(); } }

		// Awake once the object is first active; OnEnable each time it becomes active and enabled.
		internal override void Refresh() {
			if (Host.building) return;
			if (destroyed || !gameObject.activeInHierarchy) { live = false; return; }
			if (!awoken) { awoken = true; Host.Send(this, "Awake"); }
			if (!isEnabled) live = false;
			else if (!live) { live = true; Host.Send(this, "OnEnable"); }
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) { Host.invokes.Add((Time.time + time, this, methodName)); }

		// Runs to the first yield now; Host goes on with it each frame.
		public void StartCoroutine(IEnumerator routine) {
			Host.coroutines.Add((this, routine));
			Host.Step(this, routine);
		}

		public static void print(object message) { Host.Log.Add(System.Convert.ToString(message)); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				gameObject.Refresh();
			}
		}

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		// Moves along its own axes.
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}
}
