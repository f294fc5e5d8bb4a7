// A plain stand-in for the Unity engine: only what src/ and the host call. Nothing is drawn or
// heard; its clock moves only when the host calls Engine.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// copies a GameObject, its components' fields and its children, under parent
		public static Object Instantiate (Object original, Transform parent, bool instantiateInWorldSpace) {
			GameObject o = (GameObject) original;
			GameObject copy = new GameObject (o.name) { tag = o.tag };
			foreach (Component c in o.components.Skip (1)) {
				copy.Add ((Component) c.MemberwiseClone ());
			}
			copy.transform.SetParent (parent);
			for (int i = 0; i < o.transform.childCount; i++) {
				Instantiate (o.transform.GetChild (i).gameObject, copy.transform, false);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) => Engine.Resume (routine);
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = Add (new Transform ());
		}

		public T AddComponent<T> () where T : Component, new () => Add (new T ());
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		internal T Add<T> (T c) where T : Component {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b) {
				Engine.fresh.Add (b);
			}
			return c;
		}
	}

	public class Transform : Component {
		List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];

		public void SetParent (Transform p) {
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}

		// among siblings the last is drawn on top
		public void SetAsLastSibling () => SetParent (parent);
	}

	public class Animation : Behaviour {
		public void Play () { }
	}

	public class AudioClip : Object { }

	// no sound device: it says what it plays
	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip, float volumeScale) => Console.WriteLine ("playing " + clip.name);
	}

	public static class Resources {
		// a file of that name, any extension, under the program's Resources folder
		public static T Load<T> (string path) where T : Object, new () {
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string name = Path.GetFileName (path);
			bool found = Directory.Exists (dir) && Directory.GetFiles (dir, name + ".*").Length > 0;
			return found ? new T { name = name } : null;
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Random {
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	// Stands in for Unity's frames: the clock, the scene on screen and the host's scene setup.
	public static class Engine {
		public static float time;
		public static string scene;
		public static Action<string> setup;
		internal static string next;
		internal static List<MonoBehaviour> fresh = new List<MonoBehaviour> ();
		static List<(float at, IEnumerator routine)> waiting = new List<(float, IEnumerator)> ();

		// runs a routine up to its next yield
		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				waiting.Add ((time + ((WaitForSeconds) routine.Current).seconds, routine));
			}
		}

		// loads a scene asked for, starts new behaviours and resumes each routine due, in time order
		public static void Run (float seconds) {
			float end = time + seconds;
			while (true) {
				if (next != null) {
					scene = next;
					next = null;
					waiting.Clear ();
					fresh.Clear ();
					setup (scene);
				}
				while (fresh.Count > 0) {
					MonoBehaviour b = fresh [0];
					fresh.RemoveAt (0);
					b.GetType ().GetMethod ("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
				}
				var due = waiting.Where (w => w.at <= end).OrderBy (w => w.at).FirstOrDefault ();
				if (due.routine == null) {
					break;
				}
				waiting.Remove (due);
				time = due.at;
				Resume (due.routine);
			}
			time = end;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// takes effect at the next step
		public static void LoadScene (string sceneName) => Engine.next = sceneName;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
		public bool raycastTarget;
	}
}

namespace UnityEngine.EventSystems {
	public interface IPointerClickHandler {
		void OnPointerClick (PointerEventData eventData);
	}

	public class PointerEventData {
		public RaycastResult pointerCurrentRaycast;
	}

	public struct RaycastResult {
		public GameObject gameObject;
	}
}
