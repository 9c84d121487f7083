using UnityEngine;

/// <summary>
/// Base state whose enter and exit hooks add and remove listeners. OnDestroy also removes them, so
/// a destroyed state keeps no handlers.
/// </summary>
public class State : MonoBehaviour {
	
	public virtual void Enter() {
		AddListeners();
	}

	public virtual void Exit() {
		RemoveListeners();
	}

	protected virtual void OnDestroy() {
		RemoveListeners ();
	}

	protected virtual void AddListeners() {}
	protected virtual void RemoveListeners() {}
}
