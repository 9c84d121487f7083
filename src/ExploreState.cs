/*
 * Free roaming state. Each move input steps the cursor from its own tile. Fire 0 on a tile holding
 * a Unit selects that unit and opens UnitSelectedState, fire 1 calls Ignore, and fire 3 ends the
 * turn.
 */
using UnityEngine;

public class ExploreState : BattleState {

	public override void Enter() {
		AddListeners();
		gm.player.animating = true;
		gm.currentUnit = null;
		gm.currentAction = null;
		// With no argument, CheckTile refreshes tileContent from the tile the cursor already
		// stands on.
		gm.player.CheckTile();
		gm.cameraRig.ChangeMode(CameraRig.Mode.Mid);
	}

	public override void Exit() {
		RemoveListeners();
	}
	
	protected override void OnMove(object input, InfoEventArgs<Point> e) {
		Point nextPos = gm.player.tile.pos + e.info;
		gm.player.MovePlayer(nextPos);
	}
	
	protected override void OnFire(object input, InfoEventArgs<int> e) {
		if(gm.player.tileContent != null && e.info == 0) {
			if(gm.player.tileContent.GetComponent<Unit>() != null){
				Unit unit = gm.player.tileContent.GetComponent<Unit>();
				gm.player.unit = unit;
				gm.ChangeState<UnitSelectedState>();
			}
		} else if(e.info == 1) {
			gm.Ignore();
		}  else if(e.info == 3) {
			gm.ChangeState<EndTurnState> ();
		}
	}
}
