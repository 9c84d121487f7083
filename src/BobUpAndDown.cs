using UnityEngine;

public class BobUpAndDown : MonoBehaviour {
	private Vector3 tempOffset;
	private Vector3 offset;
	private float bobAmplitude = 2.0f;
	private float bobSpeed = 2.0f;
	// Use this for initialization
	public void Start () {
		// The rest position is captured once at Start. Position changes made elsewhere are
		// overwritten every frame.
		offset = transform.position;
	}
	
	// Update is called once per frame
	public void Update () {
		// Moves ±2 units on y, one cycle every 2π/2 ≈ 3.14 seconds.
		tempOffset = new Vector3 (0, bobAmplitude*Mathf.Sin (Time.time*bobSpeed), 0);
		transform.position = offset+tempOffset;
	}
}
