using UnityEngine;

public static class DirectionsExtensions
{
	/// <summary>
	/// The checks run in order North, East, South and then West as the fallback. So (0,0) to (1,1)
	/// gives North, (0,0) to (1,-1) gives East, and equal positions give West.
	/// </summary>
	public static Directions GetDirection(this Tile t1, Tile t2) {
		if (t1.pos.y < t2.pos.y) {
			return Directions.North;
		}
		if (t1.pos.x < t2.pos.x) {
			return Directions.East;
		}
		if (t1.pos.y > t2.pos.y) {
			return Directions.South;
		}
		return Directions.West;
	}
	
	public static Vector3 ToEuler(this Directions d) {
		// The Y rotation is the enum value times 90, so value 2 gives 180 degrees.
		return new Vector3 (0, ((int)d) * 90, 0);
	}
}
