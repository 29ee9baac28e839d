// Stand-in for the Unity engine: the object model (objects, components, behaviours) with only
// what the game's scripts call. Not Unity; Engine runs the frame loop.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		//false for null, as Unity's if (obj)
		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null);
		}

		//adds a copy named and tagged like the original at that place
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag;
		public readonly Transform transform;
		public bool activeSelf { get; private set; }
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			transform.gameObject = this;
			Engine.scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		//the first active object with that tag, else null
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.scene.Find (obj => obj.activeSelf && obj.tag == tag);
		}

		//calls that method on the object's behaviours, as the weapon plug-in delivers "Damage"
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToArray ()) {
				Engine.send (component, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake;
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.invoke (this, methodName, time);
		}

		public void CancelInvoke () {
			Engine.cancelInvoke (this);
		}

		public static void print (object message) {
			System.Console.WriteLine (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
	}
}
