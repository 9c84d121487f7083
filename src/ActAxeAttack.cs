/*
 * Melee axe attack on a non-ally unit in the 3x3 block around the acting unit. GetTargets collects
 * targets and sets available or error. Select hands the tiles and itself to ChooseUnitState.
 * Resolve sets the Animator's weapon value to 1, triggers the attack, deals the damage and returns
 * to ExploreState.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActAxeAttack: Action {

	public Unit target;
	public int power = 3;

	public override void GetTargets(Player p){
		List<Tile> tiles = new List<Tile>();
		for(int i = -1; i <=1; i++) {
			for(int j = -1;j <=1; j++) {
				Tile t = p.unit.board.GetTileAt(p.unit.tile.pos + new Point(i, j));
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
		// Set before the attack message so the value is already in place when the attack method
		// runs.
		GetComponent<Animator> ().SetFloat ("weapon", 1);
		// Component.SendMessage calls any method named attack on this GameObject's scripts, not an
		// Animator trigger.
		GetComponent<Animator> ().SendMessage ("attack");
		target.content.GetComponent<Unit> ().UpdateHealth (-power);
		StartCoroutine(gm.cameraRig.Screenshake(.2f));
		gm.ChangeState <ExploreState> ();
	}
}
