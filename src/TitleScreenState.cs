using UnityEngine;

/// <summary>
/// Title screen: the camera switches to title mode, and any move or fire input starts LevelOneInit.
/// </summary>
public class TitleScreenState: BattleState {

	public override void Enter() {
		AddListeners();
		gm.cameraRig.ChangeMode(CameraRig.Mode.Title);
	}

	public override void Exit() {
		RemoveListeners();
	}

	protected override void OnMove(object input, InfoEventArgs<Point> e) {
		gm.ChangeState<LevelOneInit>();
	}
	
	protected override void OnFire(object input, InfoEventArgs<int> e) {
		gm.ChangeState<LevelOneInit>();
	}
}
