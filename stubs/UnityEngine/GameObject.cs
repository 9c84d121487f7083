// Stand-in for the Unity engine (not Unity itself): GameObject, the holder of components. Every
// live GameObject belongs to the one loaded scene.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		/// <summary>
		/// Any string is accepted here. Unity throws when a tag that is not defined is assigned.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
			all.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Awake is called at once; a [RequireComponent] type is added first.
		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(r.requiredComponent) == null) {
					AddComponent(r.requiredComponent);
				}
			}
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			if (c is MonoBehaviour) {
				((MonoBehaviour)c).SendMessageTo("Awake");
			}
			return c;
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>() {
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) {
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		internal List<T> GetComponentsInTree<T>() {
			List<T> found = new List<T>(GetComponents<T>());
			for (int i = 0; i < transform.childCount; i++) {
				found.AddRange(transform.GetChild(i).gameObject.GetComponentsInTree<T>());
			}
			return found;
		}

		// Calls the method on every MonoBehaviour here; with no receiver it logs an error.
		public void SendMessage(string methodName) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && ((MonoBehaviour)c).SendMessageTo(methodName)) {
					received = true;
				}
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in all) {
				if (go.tag == tag) {
					return go;
				}
			}
			return null;
		}
	}
}
