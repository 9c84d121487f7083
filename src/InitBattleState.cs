/*
 * Loads the board from the level data and waits a frame. It then opens the title screen in scene
 * 0, or the explore state in any other scene.
 */
using UnityEngine;
using System.Collections;

public class InitBattleState : BattleState {

	public override void Enter() {
		StartCoroutine(Init());
	}

	IEnumerator Init() {
		gm.board.Load(gm.levelData);
		yield return null;
		if(Application.loadedLevel == 0) {
			gm.ChangeState<TitleScreenState>();
		} else {
			gm.ChangeState<ExploreState>();
		}
	}
}
