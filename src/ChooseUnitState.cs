/*
 * Lets the player choose a tile among the highlighted active tiles around the current unit. Fire 0
 * resolves the current action on the cursor's tile and returns to exploring, and fire 1 cancels
 * the action.
 */
using UnityEngine;
using System.Collections;

public class ChooseUnitState: BattleState {

	public override void Enter() {
		AddListeners();
		StartCoroutine(Init());
		gm.board.SelectTiles(gm.player.activeTiles);
		gm.cameraRig.ChangeMode(CameraRig.Mode.Mid);
	}

	IEnumerator Init() {
		gm.player.animating = true;
		yield return null;
	}

	public override void Exit() {
		RemoveListeners();
		gm.board.DeSelectTiles();
		gm.player.unit = null;
		gm.currentUnit = null;
	}

	protected override void OnMove(object input, InfoEventArgs<Point> e) {
		// The step is added to the unit's tile, not to the cursor's tile, so the cursor can only
		// rest one step away from the unit or on the unit itself.
		Point nextPos = gm.currentUnit.tile.pos + e.info;
		Tile tile = gm.board.GetTileAt(nextPos);
		// A zero step is always accepted and puts the cursor back on the unit's own tile. Any
		// other step onto a tile that is not active pulls the cursor back to the unit.
		if(gm.player.activeTiles.Contains(tile)
		   || e.info == new Point(0,0)) {
			gm.player.MovePlayer(nextPos);
		} else if(gm.player.tile != gm.currentUnit.tile) {
			gm.player.MovePlayer(gm.currentUnit.tile.pos);
		}
	}
	
	protected override void OnFire(object input, InfoEventArgs<int> e) {
		// Jump to
		if (gm.player.tileContent != null && e.info == 0 && gm.player.unit.tile != gm.player.tile) {
			// This only runs when the cursor is on an occupied tile that is not the selected
			// unit's own tile.
			gm.currentAction.Resolve(gm.player.tile);
			gm.ChangeState<ExploreState>();
		}
		// Cancel action
		if (e.info == 1) {
			gm.currentAction.Cancel(gm.player);
		}
	}
}
