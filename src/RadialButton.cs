using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Radial menu button that enlarges and whitens on hover and updates its parent state's label.
/// parent must be assigned before the pointer first enters.
/// </summary>
public class RadialButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
	public UnitSelectedState parent;
	public Image circle;
	public Image icon;
	public string title;
	public string desc;
	public int ID;
	public bool disabled;
	public Image sprite;
	Color defaultColor;

	// Use this for initialization
	public void Start () {
		transform.localScale = GetSize ();
	}

	
	public void OnPointerEnter(PointerEventData eventData) {
		parent.selected = this;
		// Hover scale is 1.2 times the base size, so 1.2 when enabled and 0.96 when disabled.
		transform.localScale = GetSize()*1.2f;
		// The color is captured on every enter and restored on exit.
		defaultColor = circle.color;
		circle.color = Color.white;
		parent.UpdateLabel (title, desc);
	}
	
	
	public void OnPointerExit(PointerEventData eventData) { 
		// Clearing selected on exit means moving off every button leaves no choice pending.
		parent.selected = null;
		transform.localScale = GetSize();
		circle.color = defaultColor;

	}

	public Vector3 GetSize(){
		if (disabled) {
			// Disabled buttons sit at 80% size.
			return new Vector3(.8f,.8f,.8f);
		}
		return new Vector3(1,1,1);
	}
}
