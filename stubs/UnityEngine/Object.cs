// Stand-in for the Unity engine (not Unity itself): the base of every engine object, with cloning
// and destruction as src/ uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string _name = "";
		internal bool destroyed;

		public virtual string name {
			get { return _name; }
			set { _name = value; }
		}

		// A destroyed object compares equal to null and is false as a bool, as in Unity.
		static bool Alive(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static implicit operator bool(Object o) {
			return Alive(o);
		}

		public static bool operator ==(Object a, Object b) {
			if (!Alive(a) || !Alive(b)) {
				return !Alive(a) && !Alive(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			// Awake runs inside this call, before the position and rotation below are set; Unity
			// places the clone first, so its Awake already sees them.
			T clone = Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)(Object)clone).transform : ((Component)(Object)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		// Clones the original's whole GameObject. Public fields are copied; references into the
		// cloned hierarchy point at the clones, and lists and arrays get their own copies.
		public static T Instantiate<T>(T original) where T : Object {
			GameObject source = original is GameObject ? (GameObject)(Object)original : ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					// Only public fields are copied here, whereas Unity also copies private fields
					// marked SerializeField and skips public fields marked NonSerialized.
					foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
					}
				}
			}
			// Only Awake is sent here; Unity also calls OnEnable on each enabled behaviour of the
			// clone.
			foreach (MonoBehaviour b in copy.GetComponentsInTree<MonoBehaviour>()) {
				b.SendMessageTo("Awake");
			}
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
				}
			}
			for (int i = 0; i < source.transform.childCount; i++) {
				CopyTree(source.transform.GetChild(i).gameObject, copy.transform, map);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if (!ReferenceEquals(o, null) && map.ContainsKey(o)) {
				return map[o];
			}
			if (value is Array) {
				Array copy = (Array)((Array)value).Clone();
				for (int i = 0; i < copy.Length; i++) {
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) {
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			return value;
		}

		// Removes a GameObject with its children, or one component, at once. OnDestroy is called
		// and the behaviours' coroutines stop.
		public static void Destroy(Object obj) {
			if (!Alive(obj)) {
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null) {
				for (int i = go.transform.childCount - 1; i >= 0; i--) {
					Destroy(go.transform.GetChild(i).gameObject);
				}
				go.transform.SetParent(null, true);
				foreach (Component c in go.components.ToArray()) {
					Destroy(c);
				}
				go.destroyed = true;
				GameObject.all.Remove(go);
				return;
			}
			Component component = (Component)obj;
			component.destroyed = true;
			if (!(component is Transform)) {
				component.gameObject.components.Remove(component);
			}
			if (component is MonoBehaviour) {
				((MonoBehaviour)component).SendMessageTo("OnDestroy");
				Application.coroutines.RemoveAll(r => r.owner == component);
			}
		}
	}
}
