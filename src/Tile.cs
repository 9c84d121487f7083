using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Tile : MonoBehaviour {

	public const float stepHeight = 0.1f;
	public const float tileWidth = 1f;
	private float randHeightVar;
	public bool isWalkable;
	public bool disruptive;
	public Action[] action;

	public Point pos;
	public GameObject content;

	[HideInInspector]
	public Tile prev;
	[HideInInspector]
	public int distance;

	public Vector3 center{
		get {
			// The cursor rests 0.5 above the tile's stepped height; for example, h 3 gives y 0.8.
			return (new Vector3(pos.x, 
			                    pos.h * stepHeight + 0.5f, 
			                    pos.y));
		}
	}

	public void Grow(int amount) {
		pos.h += amount;
		Match();
	}

	public void Load(Vector3 v) {
		// x maps to x, z to y and y to height, with fractions truncated.
		Load(new Point((int)v.x,(int)v.z,(int)v.y));
	}

	public void Load(Point p) {
		pos = p;
		switch (pos.dir) {
		case Directions.North:
			transform.rotation = Quaternion.Euler (new Vector3(-90, 90, 0));
			break;
		case Directions.East:
			transform.rotation = Quaternion.Euler (new Vector3(-90, 180, 0));
			break;
		case Directions.South:
			transform.rotation = Quaternion.Euler (new Vector3(-90, -90, 0));
			break;
		case Directions.West:
			transform.rotation = Quaternion.Euler (new Vector3(-90, 0, 0));
			break;
		}
		Match();
	}

	void Match() {
		transform.localPosition = new Vector3(pos.x * tileWidth, 
		                                      stepHeight * pos.h, 
		                                      pos.y * tileWidth);
	}
}
