/*
 * Base class for gameplay states. On Awake it caches the GameplayController on the same object.
 * AddListeners and RemoveListeners hook the static InputController move and fire events to
 * handlers that do nothing unless a subclass overrides them.
 */
using UnityEngine;

public abstract class BattleState : State {

	protected GameplayController gm;

	protected virtual void Awake() {
		gm = GetComponent<GameplayController>();
	}

	protected override void AddListeners() {
		InputController.moveEvent += OnMove;
		InputController.fireEvent += OnFire;
		Debug.Log(GetType().Name);
	}

	protected override void RemoveListeners() {
		InputController.moveEvent -= OnMove;
		InputController.fireEvent -= OnFire;
	}
	
	protected virtual void OnMove(object sender, InfoEventArgs<Point>e) {}
	protected virtual void OnFire(object sender, InfoEventArgs<int>e) {}
}
