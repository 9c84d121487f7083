using UnityEngine;

/// <summary>
/// Reloads scene 0 when Fire1 is pressed.
/// </summary>
public class PressAnyButton: MonoBehaviour {
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Fire1")) {
			Application.LoadLevel(0);
		}
	}
}
