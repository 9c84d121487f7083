/*
 * Area attack on every non-ally unit in the 3x3 block around the acting unit. Select resolves all
 * of them at once, with no choosing step. Each Resolve call plays the attack, deals the damage,
 * shakes the camera and switches to ExploreState.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActFlameRing: Action {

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
		// Walks the list backward. With three targets this makes three Resolve calls, which give
		// three hits of power damage, three shakes and three ExploreState changes.
		for (int i = allTargets.Count-1; i >= 0; i--) {
			Resolve (allTargets [i]);
		}
	}
	
	public override void Cancel(Player p){
		p.activeTiles = null;
		gm.ChangeState<ExploreState>();
	}
	
	public override void Resolve(Tile target){
		disabled = true;
		// Each Resolve overwrites this with the same text, so the last call's value stays.
		error = "The app crashed - wait a turn!";
		GetComponent<Animator> ().SendMessage("attack");
		target.content.GetComponent<Unit> ().UpdateHealth (-power);
		StartCoroutine(gm.cameraRig.Screenshake(.2f));
		gm.ChangeState <ExploreState> ();
	}
}
