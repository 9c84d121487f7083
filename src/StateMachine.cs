using UnityEngine;

/// <summary>
/// Holds one active state. Setting CurrentState runs Transition, which exits the old state and then
/// enters the new one. GetState returns the state component of that type on this GameObject, adding
/// it the first time it is requested.
/// </summary>
public class StateMachine : MonoBehaviour {

	protected State _currentState;
	protected bool _inTransition;
	
	public virtual State CurrentState {
		get { return _currentState; }
		set { Transition(value); }
	}

	public virtual T GetState<T>() where T : State {
		T target = GetComponent<T>();
		if(target == null) {
			target = gameObject.AddComponent<T>();
		}
		return target;
	}

	public virtual void ChangeState<T>() where T : State {
		CurrentState = GetState<T>();
	}

	protected virtual void Transition(State desiredState) {
		if (_currentState == desiredState) {
			Debug.Log(desiredState + " is already active");
			return;
		}
		
		// A change requested while Exit or Enter is running is dropped with a log, not queued. The
		// states here that change state on entry do so only after a yield in a coroutine.
		if (_inTransition) {
			Debug.Log("The statemachine is busy,"+desiredState);
			return;
		}
		
		_inTransition = true;
		
		if (_currentState != null) {
			_currentState.Exit();
		}
		
		_currentState = desiredState;
		
		if (_currentState != null) {
			_currentState.Enter();
		} else {
			Debug.Log("_currentState is null, something screwed up!");
		}
		
		_inTransition = false;
	}
}
