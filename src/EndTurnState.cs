/*
 * Closes the player's turn. It refreshes each ally unit and records whether any ally is still
 * alive. After one frame it moves to the enemy turn, or loads scene 2 when no ally is left alive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndTurnState: BattleState {

	public bool alive;

	public override void Enter() {
		AddListeners();
		gm.player.animating = false;
		alive = false;
		StartCoroutine(Init());
	}

	public override void Exit() {
		RemoveListeners();
	}

	IEnumerator Init () {
		List<Unit> units = new List<Unit>();
		units = gm.board.allUnits;
		for (int i = 0; i < units.Count; i++) {
			if (units[i].ally) {
				units[i].Refresh();
				if (units[i].alive == true) {
					alive = true;
				}
			}
		}
		yield return null;
		// In scene 1, a board left with exactly four units counts as a win. This test runs before
		// the alive test.
		if(Application.loadedLevel == 1) {
			if(gm.board.allUnits.Count == 4) {
				gm.ChangeState<WinState>();
				yield break;
			}
		}
		if(alive == true) {
			gm.ChangeState<EnemyTurnState>();
		} else {
			Application.LoadLevel(2);
		}
	}
}
