using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Asset that lists saved tile points. InitBattleState passes it to the board's Load at battle
/// start.
/// </summary>
public class LevelData : ScriptableObject {
	public List<Point> savedTiles;
}
