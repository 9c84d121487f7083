/*
 * Base component for every unit action. Subclasses fill allTargets and available or error in
 * GetTargets, then Select, Cancel and Resolve drive the GameplayController's states. The shared
 * flags disabled and error record why an action can't be used again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public abstract class Action : MonoBehaviour {
	public string title = "ACTION";
	public string description = "DESCRIPTION";
	public Sprite icon;
	public Color iconColor;
	public Sprite background;
	public Color color;

	/// <summary>
	/// Set by GetTargets: false with error filled in when no target exists.
	/// </summary>
	public bool available = true;
	/// <summary>
	/// Set by each Resolve so the action stays used; nothing shown here resets it.
	/// </summary>
	public bool disabled;
	public bool outsourced;
	public string error = "Action Used";

	public List <Tile> allTargets;

	public GameObject targetObject;

	public GameplayController gm;

	private void Update(){
		// Looks up the controller by the GameController tag on each frame until found, so gm is
		// null before this component's first Update.
		if(gm == null){
			gm = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameplayController>();
		}
	}
	public abstract void GetTargets (Player p);
	public abstract void Select (Player p);
	public abstract void Cancel (Player p);
	public abstract void Resolve(Tile target);
}
