using UnityEngine;
using System.Collections;

/// <summary>
/// Target picking state. The cursor may move onto any existing board tile while the active tiles
/// stay highlighted. The current action resolves only when the cursor is on one of them.
/// </summary>
public class SelectTileFromOptions : BattleState {

	public Tile startTile;

	public override void Enter() {
		AddListeners();
		StartCoroutine(Init());
		gm.board.SelectTiles(gm.player.activeTiles);
		gm.cameraRig.ChangeMode(CameraRig.Mode.High);
	}
	
	IEnumerator Init() {
		gm.player.animating = true;
		startTile = gm.player.tile;
		yield return null;
	}
	
	public override void Exit() {
		RemoveListeners();
		gm.board.DeSelectTiles();
		gm.player.unit = null;
		gm.currentUnit = null;
	}
	
	protected override void OnMove(object input, InfoEventArgs<Point> e) {
		Point nextPos = gm.player.tile.pos + e.info;
		if(gm.board.GetTileAt(nextPos) != null) {
			// MovePlayer still refuses disruptive tiles with its own shake.
			gm.player.MovePlayer(gm.player.tile.pos + e.info);
		} else {
			gm.player.StartCoroutine(gm.player.CantMoveThere(0.20f));
		}
	}
	
	protected override void OnFire(object input, InfoEventArgs<int> e) {
		// Any button but 1 resolves on a highlighted tile, and any button shakes otherwise. Button 1
		// cancels.
		if(gm.player.activeTiles.Contains(gm.player.tile)) {
			if (e.info != 1) {
				gm.currentAction.Resolve(gm.player.tile);
			}
		} else {
			gm.player.StartCoroutine(gm.player.CantMoveThere(0.20f));
		}
		if (e.info == 1) {
			gm.currentAction.Cancel(gm.player);
		}
	}
}
