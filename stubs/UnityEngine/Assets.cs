// Stand-in for the Unity engine (not Unity itself): assets and attributes that src/ names. No
// image or sound is loaded; a clip only knows its length.
using System;

namespace UnityEngine {
	public class Sprite : Object {
	}

	public class AudioClip : Object {
		public float length { get; set; }
	}

	public class ScriptableObject : Object {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}

namespace UnityEngine.Serialization {
	[AttributeUsage(AttributeTargets.Field)]
	public class FormerlySerializedAsAttribute : Attribute {
		public FormerlySerializedAsAttribute(string oldName) {
		}
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : MonoBehaviour {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
	}

	public interface IPointerEnterHandler {
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler {
		void OnPointerExit(PointerEventData eventData);
	}
}
