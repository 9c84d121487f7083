using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Moves the acting unit up to speed steps. GetTargets asks the board for reachable tiles, then
/// drops any that are occupied or not walkable. Select marks the unit selected and enters
/// MoveUnitState. Resolve places gm.currentUnit on the chosen tile and clears the shared selection
/// state.
/// </summary>
public class ActMove: Action {

	public int speed = 5; //How many tiles the unit can move
	public Tile oldTile;

	public override void GetTargets(Player p){
		List<Tile> tiles = new List<Tile> ();
		tiles = p.gm.board.Search(p.unit.tile, SearchTiles);
		// The loop runs backward so RemoveAt doesn't shift tiles that haven't been checked yet.
		for(int i = tiles.Count - 1; i >= 0; i--) {
			if(tiles[i].content != null || tiles[i].isWalkable == false){
				tiles.RemoveAt(i);
			}
		}
		if (tiles.Count <= 0) {
			available = false;
			error = "No space to move!";
		} else {
			available = true;
			allTargets = tiles;
		}
	}

	bool SearchTiles(Tile from, Tile to) {
		// The step into a neighbour is accepted while the source's distance plus one stays within
		// speed. With speed 5 a tile at distance 4 may expand, but one at distance 5 may not.
		return from.distance + 1 <= speed;
	}

	public override void Select(Player p) {
		oldTile = p.unit.tile;
		p.unit.selected = true;
		p.activeTiles = allTargets;
		gm.currentAction = this;
		gm.ChangeState <MoveUnitState>();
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
		// Clears activeTiles and currentAction before Place and the state change, so ExploreState
		// starts with no action pending.
		gm.player.activeTiles = null;
		gm.currentAction = null;
		gm.currentUnit.Place (target);
		gm.ChangeState <ExploreState>();
	}
}
