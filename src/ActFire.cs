using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Ranged attack that can target any non-ally unit on the board, at any distance. It uses
/// SelectTileFromOptions instead of ChooseUnitState to pick the tile. Resolve deals the damage
/// without an animation, shakes the camera and returns to ExploreState.
/// </summary>
public class ActFire: Action {

	public Unit target;
	public int power = 3;
	
	public override void GetTargets(Player p){
		List<Tile> tiles = new List<Tile>();
		// Reads gm.board, so gm must already be found by Action.Update before this runs.
		for(int i =0; i < gm.board.allUnits.Count; i++) {
			if(gm.board.allUnits[i].ally == false){
				tiles.Add (gm.board.allUnits[i].tile);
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
		gm.ChangeState <SelectTileFromOptions>(); 
	}
	
	public override void Cancel(Player p){
		p.activeTiles = null;
		gm.ChangeState<ExploreState>();
	}
	
	public override void Resolve(Tile target){
		disabled = true;
		error = "Arm is tired - wait a turn!";
		// Assumes the chosen tile still holds a Unit; the target list is not rebuilt between
		// Select and Resolve.
		target.content.GetComponent<Unit> ().UpdateHealth (-power);
		StartCoroutine(gm.cameraRig.Screenshake(.2f));
		gm.ChangeState <ExploreState> ();
	}

}
