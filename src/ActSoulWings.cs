using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Moves the acting unit onto any empty, walkable tile in the 3x3 block around another ally,
/// anywhere on the board. Targets come from gm.board.allUnits rather than a distance search. The
/// tile is picked in SelectTileFromOptions, and Resolve places the unit there the same way ActMove
/// does.
/// </summary>
public class ActSoulWings: Action {

	private Tile oldTile;

	public override void GetTargets(Player p){
		List<Tile> tiles = new List<Tile> ();
		for (int i = gm.board.allUnits.Count -1; i >= 0; i--) {
			// Skips this object's own Unit, so the unit can't pick the tiles around its own
			// position.
			if(gm.board.allUnits[i].ally == true && gm.board.allUnits[i] != gameObject.GetComponent<Unit>()){
				for(int j = -1; j < 2; j++){
					for(int k = -1; k<2; k++){
						// The offset is added to each ally's position, giving the nine tiles
						// centred on that ally.
						Point pos = new Point(j,k)+gm.board.allUnits[i].tile.pos;
						Tile tile = gm.board.GetTileAt(pos);
						if(tile != null && tile.content == null && tile.isWalkable == true){
							tiles.Add (tile);
						}
					}
				}
			}
		}
		// Having no ally, or only allies whose neighbouring tiles are full, both give this error.
		if (tiles.Count <= 0) {
			available = false;
			error = "No friends in sight.";
		} else {
			available = true;
			allTargets = tiles;
		}
	}
	
	public override void Select(Player p) {
		oldTile = p.unit.tile;
		p.unit.selected = true;
		p.activeTiles = allTargets;
		gm.currentAction = this;
		gm.ChangeState <SelectTileFromOptions>();
	}
	
	public override void Cancel(Player p){
		p.unit.selected = false;
		p.unit.Match();
		p.activeTiles = null;
		gm.ChangeState<ExploreState>();
	}
	
	public override void Resolve(Tile target){
		disabled = true;
		gm.currentUnit.selected = false;
		error = "Out of breath - wait a turn!";
		gm.player.activeTiles = null;
		gm.currentAction = null;
		// Place is called on gm.currentUnit, not the unit passed to Select, so the two must be the
		// same unit.
		gm.currentUnit.Place (target);
		gm.ChangeState <ExploreState>();
	}
}
