using UnityEngine;
using System;

/// <summary>
/// Turns button and axis presses into the events that the battle states listen to.
/// </summary>
public class InputController : MonoBehaviour {

	public static event EventHandler<InfoEventArgs<Point>> moveEvent;
	public static event EventHandler<InfoEventArgs<int>> fireEvent;
	string[] buttons = new string[] { "Fire1", "Fire2", "Fire3", "Fire4" };
	int _h;
	int _v;

	/// <summary>
	/// One move per press of an axis, right +x and up +y, so both in one frame give a diagonal.
	/// Fire1 to Fire4 send 0 to 3.
	/// </summary>
	void Update() {
		int h = (int)Input.GetAxisRaw("Horizontal");
		int v = (int)Input.GetAxisRaw("Vertical");
		Point move = new Point(h != _h ? h : 0, v != _v ? v : 0);
		_h = h;
		_v = v;
		if (move != new Point(0, 0) && moveEvent != null) {
			moveEvent(this, new InfoEventArgs<Point>(move));
		}
		for (int i = 0; i < buttons.Length; i++) {
			if (Input.GetButtonDown(buttons[i]) && fireEvent != null) {
				fireEvent(this, new InfoEventArgs<int>(i));
			}
		}
	}
}
