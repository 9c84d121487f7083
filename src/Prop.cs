using UnityEngine;

/// <summary>
/// Holds a reference to a Tile; this class never sets it.
/// </summary>
public class Prop : MonoBehaviour {
	public Tile tile;
}
