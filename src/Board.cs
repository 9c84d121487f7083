using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Holds the level's tiles and units. Tiles are found by their x and y; height is ignored.
/// </summary>
public class Board : MonoBehaviour {

	public Tile tilePrefab;
	public Point playerSpawn;
	public List<Unit> allUnits = new List<Unit>();
	public List<Tile> selectedTiles = new List<Tile>();
	Dictionary<Point, Tile> tiles = new Dictionary<Point, Tile>();
	Point[] dirs = new Point[] { new Point(0, 1), new Point(1, 0), new Point(0, -1), new Point(-1, 0) };

	/// <summary>
	/// Every tile first, so that each placed unit finds its neighbours. A point with ID k > 0 holds
	/// the GameplayController's hero prefab k - 1.
	/// </summary>
	public void Load(LevelData data) {
		for (int i = 0; i < data.savedTiles.Count; i++) {
			Tile t = Instantiate(tilePrefab);
			t.transform.SetParent(transform, false);
			t.Load(data.savedTiles[i]);
			tiles.Add(t.pos, t);
		}
		GameObject[] heroPrefabs = GetComponent<GameplayController>().heroPrefabs;
		for (int i = 0; i < data.savedTiles.Count; i++) {
			Point p = data.savedTiles[i];
			if (p.ID > 0) {
				GameObject unit = Instantiate(heroPrefabs[p.ID - 1]);
				unit.GetComponent<Unit>().InitPlace(this, GetTileAt(p));
			}
		}
	}

	public Tile GetTileAt(Point p) {
		return tiles.ContainsKey(p) ? tiles[p] : null;
	}

	public void AddUnit(Unit unit) {
		allUnits.Add(unit);
	}

	public void RemoveUnitFromBoard(Unit unit) {
		allUnits.Remove(unit);
	}

	/// <summary>
	/// Breadth-first over the four neighbours. Start is included at distance 0; a neighbour joins
	/// when addTile allows the step, one further than the tile it came from.
	/// </summary>
	public List<Tile> Search(Tile start, Func<Tile, Tile, bool> addTile) {
		List<Tile> found = new List<Tile>();
		foreach (Tile t in tiles.Values) {
			t.prev = null;
			t.distance = int.MaxValue;
		}
		Queue<Tile> checkNext = new Queue<Tile>();
		start.distance = 0;
		found.Add(start);
		checkNext.Enqueue(start);
		while (checkNext.Count > 0) {
			Tile from = checkNext.Dequeue();
			for (int i = 0; i < dirs.Length; i++) {
				Tile to = GetTileAt(from.pos + dirs[i]);
				if (to != null && to.distance == int.MaxValue && addTile(from, to)) {
					to.prev = from;
					to.distance = from.distance + 1;
					found.Add(to);
					checkNext.Enqueue(to);
				}
			}
		}
		return found;
	}

	public void SelectTiles(List<Tile> tiles) {
		selectedTiles = new List<Tile>(tiles);
	}

	public void DeSelectTiles() {
		selectedTiles.Clear();
	}
}
