/*
 * Melee attack on a non-ally unit in the 3x3 block around the acting unit. GetTargets fills
 * allTargets and sets available or error. Select shares those tiles with the player and passes
 * itself as gm.currentAction to ChooseUnitState. Resolve deals the damage, marks the action
 * disabled and returns to ExploreState.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActAttack: Action {

	public Unit target;
	public int power = 3;

	public override void GetTargets(Player p){
		List<Tile> tiles = new List<Tile>();
		for(int i = -1; i <=1; i++) {
			for(int j = -1;j <=1; j++) {
				Tile t = p.unit.board.GetTileAt(p.unit.tile.pos + new Point(i, j));
				// The (0,0) offset is the unit's own tile, so comparing against this object's Unit
				// keeps the attacker out of its own target list.
				if (t != null && t.content != null && t.content.GetComponent<Unit>()!=null && t.content.GetComponent<Unit>() != GetComponent<Unit>() && t.content.GetComponent<Unit>().ally==false){
					tiles.Add (t);
				}
			}
		}

		if (tiles.Count == 0) {
			available = false;
			error = "No targets nearby!";
		} else {
			available = true;
			allTargets = tiles;
		}

	}
	
	public override void Select(Player p) {
		p.activeTiles = allTargets;
		gm.currentAction = this;
		gm.ChangeState <ChooseUnitState>(); //MOVE TO CHOOSE UNIT STATE NEXT
	}

	public override void Cancel(Player p){
		p.activeTiles = null;
		gm.ChangeState<ExploreState>();
	}

	public override void Resolve(Tile target){
		disabled = true;
		error = "Arm is tired - wait a turn!";
		GetComponent<Animator> ().SendMessage ("attack");
		// With the default power of 3 this calls UpdateHealth(-3).
		target.content.GetComponent<Unit> ().UpdateHealth (-power);
		StartCoroutine(gm.cameraRig.Screenshake(.2f));
		gm.ChangeState <ExploreState> ();
	}

}
