using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Heals any other unit in the 3x3 block, ally or not. Resolve adds power to the target's health
/// and returns to ExploreState without an animation or camera shake.
/// </summary>
public class ActHeal: Action {
	/// <summary>
	/// Private, so the inspector cannot change it, and every heal is +3.
	/// </summary>
	private int power = 3;

	public override void GetTargets(Player p){
		List<Tile> tiles = new List<Tile>();
		for(int i = -1; i <=1; i++) {
			for(int j = -1;j <=1; j++) {
				Tile t = p.unit.board.GetTileAt(p.unit.tile.pos + new Point(i, j));
				// Unlike the attacks, this check has no ally test, so enemies next to the unit can
				// be healed too.
				if (t != null && t.content != null && t.content.GetComponent<Unit>()!=null && t.content.GetComponent<Unit>() != GetComponent<Unit>()){		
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
		gm.ChangeState <ChooseUnitState>(); 
	}
	
	public override void Cancel(Player p){
		p.activeTiles = null;
		gm.ChangeState<ExploreState>();
	}

	public override void Resolve(Tile target){
		disabled = true;
		error = "Can't heal again this turn!";
		target.content.GetComponent<Unit> ().UpdateHealth (power);
		gm.ChangeState <ExploreState> ();
	}

}
