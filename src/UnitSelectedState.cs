using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Radial action menu for the unit under the cursor. Enter makes that unit the current unit and
/// spawns one GUI button per action in a circle. A button is greyed and shows the action's error
/// when the action is disabled or unavailable. Fire 0 destroys the menu, then runs the selected
/// action or returns to exploring when nothing is selected.
/// </summary>
public class UnitSelectedState: BattleState {

	List<Action> actions;
	public RadialButton selected;
	public List<GameObject> buttons;
	public GameObject actionTitle;
	public GameObject actionDesc;
	public Vector3 mousePos = new Vector3(0,0,0);

	public override void Enter() {
		AddListeners();
		gm.currentUnit = gm.player.unit;
		gm.player.animating = false;
		SpawnButtons(gm.player, gm.currentUnit);
		gm.cameraRig.ChangeMode(CameraRig.Mode.Low);
	}

	public override void Exit() {
		RemoveListeners();
	}

	public void SpawnButtons (Player player, Unit unit) {
		actions = unit.GetActions ();
		buttons = new List<GameObject> ();
		if (actions != null && actions.Count > 0) {
			for (int i = (actions.Count - 1); i >= 0; i--) {
				RadialButton tempButton = Instantiate (gm.buttonPrefab);
				tempButton.transform.SetParent (gm.GUI.transform, false);
				
				// Buttons are spaced evenly clockwise from the top, 75 units from centre. For
				// example, with 4 actions index 1 has angle pi/2, giving x 1 and y 0, which is
				// right of centre.
				float angle = Mathf.PI * 2 / actions.Count * i;
				float x = Mathf.Sin (angle);
				float y = Mathf.Cos (angle);
				tempButton.transform.localPosition = new Vector3 (x, y, 0) * 75f;
				tempButton.parent = this;
				tempButton.icon.sprite = actions [i].icon;
				tempButton.title = actions[i].title;
				// The button ID equals its action index, so OnFire can index actions with it
				// directly.
				tempButton.ID = i;
				tempButton.sprite.color = actions[i].iconColor;
				
				// GetTargets is called for each action before its disabled and available flags are
				// read.
				actions[i].GetTargets(player);
				if(actions[i].disabled == true || actions[i].available == false) {
					tempButton.disabled = true;
					tempButton.circle.color = Color.grey;
					tempButton.desc = actions[i].error;
				} else {
					tempButton.disabled = false;
					tempButton.circle.color = actions[i].color;
					tempButton.desc = actions[i].description;
				}
				buttons.Add (tempButton.gameObject);
			}
		}
	}

	public void UpdateLabel(string title, string desc) {
		float offset = 5f;
		// The title and description texts are created on first use, 5 units above and below
		// centre. They are added to buttons so that DestroyButtons removes them too.
		if(actionTitle == null) {
			actionTitle = Instantiate(gm.buttonText, transform.position, transform.rotation);
			actionTitle.transform.SetParent (gm.GUI.transform, false);
			actionTitle.transform.localPosition = new Vector3(0,offset,0);
			buttons.Add(actionTitle);
		} 

		if(actionDesc == null) {
			actionDesc = Instantiate(gm.buttonText, transform.position, transform.rotation);
			actionDesc.transform.SetParent (gm.GUI.transform, false);
			actionDesc.transform.localPosition = new Vector3(0,-offset,0);
			buttons.Add(actionDesc);
		}
		actionTitle.GetComponent<Text>().text = title;
		actionDesc.GetComponent<Text>().text = desc;
		
		
	}
	
	public void DestroyButtons () {
		// Afterwards the list and both label fields still hold destroyed objects. Those compare
		// equal to null in Unity, so UpdateLabel creates the labels again.
		for (int i = (buttons.Count - 1); i >= 0; i--) {
			Destroy (buttons [i].gameObject);
		}
	}

	protected override void OnFire(object input, InfoEventArgs<int> e) {
		if(e.info == 0) {
			if(selected != null) {
				if(!selected.disabled) {
					// The ID is read before the buttons are destroyed. Fire 0 on a disabled
					// selected button does nothing.
					int selectedID = selected.ID;
					DestroyButtons();
					actions[selectedID].Select(gm.player);
				}
			} else {
				DestroyButtons();
				gm.ChangeState<ExploreState>();
			}
		} 
	}
}
