// Plain stand-ins for the Unity components and assets that the scripts name: sound, animation,
// textures, the camera, UI text and images, input modules and the navmesh agent. Nothing is drawn
// or played; PlayOneShot logs the clip's name.
namespace UnityEngine {

	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Texture : Object { }
	public class GUISkin : Object { }
	public class Animator : Behaviour { }
	public class HideInInspector : System.Attribute { }

	public class AudioSource : Behaviour {
		public float volume = 1f;

		public void PlayOneShot(AudioClip clip, float volumeScale) { MonoBehaviour.print("PlayOneShot " + clip.name); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
	}

	// There is no navmesh: while not stopped, the agent moves straight toward its destination.
	public class NavMeshAgent : MonoBehaviour {
		public float speed = 3.5f;
		Vector3 target;
		bool hasDestination, stopped;

		public Vector3 destination { get { return target; } set { target = value; hasDestination = true; } }
		public void Stop(bool stopUpdates) { stopped = true; }
		public void Resume() { stopped = false; }

		void Update() {
			if (hasDestination && !stopped) transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public float fillAmount = 1f;
	}
}

namespace UnityEngine.EventSystems {
	public class TouchInputModule : Behaviour { }
	public class StandaloneInputModule : Behaviour { }
}

// The scripts' usings name these, but no type from them.
namespace UnityEngine.Advertisements { }
namespace Holoville.HOTween { }
