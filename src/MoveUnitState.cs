using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the current unit. While the unit stays selected, a coroutine floats its GameObject above
/// the cursor every frame. The cursor may only step onto highlighted active tiles. Fire 0 on an
/// empty tile resolves the current action there, and fire 1 cancels it.
/// </summary>
public class MoveUnitState: BattleState {

	Tile selectedTile;

	public override void Enter() {
		AddListeners();
		StartCoroutine(Init());
		gm.cameraRig.ChangeMode(CameraRig.Mode.High);
		gm.board.SelectTiles(gm.player.activeTiles);
	}

	IEnumerator Init() {
		gm.player.animating = true;
		GameObject unitGO = gm.currentUnit.gameObject;
		// The loop ends once currentUnit is cleared, as Exit does, or when the unit is no longer
		// selected.
		while(gm.currentUnit != null && gm.currentUnit.selected == true) {
			unitGO.transform.position = updateUnitPos();
			yield return null;
		}
	}

	Vector3 updateUnitPos() {
		Vector3 position = gm.player.transform.position;
		// The unit hovers between 0.5 and 0.7 above the cursor, because the absolute sine runs
		// from 0 to 1 and is scaled by 0.2.
		float offset = 0.5f + (Mathf.Abs(Mathf.Sin(Time.time)) * 0.2f);
		Vector3 placementOffset = new Vector3(0,offset,0);
		return position + placementOffset;
	}
	
	public override void Exit() {
		RemoveListeners();
		gm.board.DeSelectTiles();
		gm.player.unit = null;
		gm.currentUnit = null;
	}
	
	protected override void OnMove(object input, InfoEventArgs<Point> e) {
		Point nextPos = gm.player.tile.pos + e.info;
		Tile tile = gm.board.GetTileAt(nextPos);
		if (tile != null && gm.player.activeTiles.Contains(tile)) {
			selectedTile = tile;
			gm.player.MovePlayer(nextPos);
		} else {
			gm.player.StartCoroutine(gm.player.CantMoveThere(0.10f));
		}
	}
	
	protected override void OnFire(object input, InfoEventArgs<int> e) {
		if(gm.player.tileContent == null && e.info == 0) {
			gm.currentAction.Resolve(gm.player.tile);
		}
		if (e.info == 1) {
			gm.currentAction.Cancel(gm.player);
		}
	}
}
