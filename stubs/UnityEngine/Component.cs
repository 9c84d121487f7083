// Stand-in for the Unity engine (not Unity itself): components, behaviours, the transform and
// the two engine components that src/ drives (Animator, AudioSource). Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() {
			return gameObject.GetComponents<T>();
		}

		public void SendMessage(string methodName) {
			gameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Messages are found by name, private ones and ones declared on a base class included.
		internal bool SendMessageTo(string methodName) {
			MethodInfo method = FindMethod(methodName);
			if (method == null) {
				return false;
			}
			try {
				method.Invoke(this, null);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		MethodInfo FindMethod(string methodName) {
			for (Type t = GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					return m;
				}
			}
			return null;
		}

		// Runs the routine to its first yield at once.
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine(this, routine);
			if (c.Step()) {
				Application.coroutines.Add(c);
			}
			return c;
		}

		public Coroutine StartCoroutine(string methodName) {
			return StartCoroutine((IEnumerator)FindMethod(methodName).Invoke(this, null));
		}
	}

	public class Transform : Component {
		Transform _parent;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// Rotation is kept as it is set, not composed with the parent's.
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);

		public Vector3 position {
			// Only the parent's position is added here, ignoring the parent's rotation and scale.
			// Unity composes all three.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Quaternion localRotation {
			get { return rotation; }
			set { rotation = value; }
		}

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Transform parent {
			get { return _parent; }
			set { SetParent(value, true); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public void SetParent(Transform parent, bool worldPositionStays) {
			Vector3 world = position;
			if (_parent != null) {
				_parent.children.Remove(this);
			}
			_parent = parent;
			if (parent != null) {
				parent.children.Add(this);
			}
			if (worldPositionStays) {
				position = world;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type requiredComponent;

		public RequireComponent(Type requiredComponent) {
			this.requiredComponent = requiredComponent;
		}
	}

	public class Animator : Behaviour {
		/// <summary>
		/// These calls do nothing in this stub, while Unity stores the parameter on the animator.
		/// </summary>
		public void SetBool(string name, bool value) {
		}

		public void SetFloat(string name, float value) {
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play() {
			// Play only sets this flag. It stays true until it is set again, unlike Unity, where a
			// clip that does not loop stops playing when it ends.
			isPlaying = clip != null;
		}
	}
}
