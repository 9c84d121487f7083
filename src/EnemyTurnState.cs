/*
 * Runs the enemy side of a turn. Enter sorts the board's units into living allies and enemies, and
 * TakeTurn then gives each enemy one action with short pauses between them. An enemy with a living
 * ally nearby attacks it. Otherwise the enemy searches for a target and walks back along the
 * search path to a free tile. When no enemies exist, GoExplore decides the next state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyTurnState: BattleState {

	public Unit targetedUnit;
	public bool lastMinFixEnemyLevel;
	public List<Unit> enemyUnits = new List<Unit>();
	public List<Unit> allyUnits = new List<Unit>();

	public override void Enter() {
		AddListeners();
		gm.player.animating = false;
		gm.currentUnit = null;
		gm.currentAction = null;
		gm.cameraRig.ChangeMode(CameraRig.Mode.High);

		List<Unit> units = new List<Unit>();
		enemyUnits = new List<Unit>();
		allyUnits = new List<Unit>();
		units = gm.board.allUnits;
		// The loop runs in reverse, so both lists hold units in reverse board order. Dead allies
		// are skipped, but enemies are added whether they are alive or not.
		for(int i = (units.Count -1); i >= 0; i--) {
			if(units[i].ally) {
				if(units[i].alive) {
					allyUnits.Add(units[i]);
				}
			} else if(units[i].enemy) {
				enemyUnits.Add(units[i]);
			}
		}
		if(enemyUnits.Count > 0) {
			// This flag is never reset. Once any enemy turn has started with enemies, a later turn
			// with none goes to WinState instead of ExploreState.
			lastMinFixEnemyLevel = true;
			StartCoroutine("TakeTurn");
		} else {
			StartCoroutine("GoExplore");
		}
	}

	IEnumerator GoExplore() {
		yield return null;
		if(lastMinFixEnemyLevel) {
			gm.ChangeState<WinState>();
		} else {
			gm.ChangeState<ExploreState>();
		}
	}

	IEnumerator TakeTurn() {
		for (int i = enemyUnits.Count - 1; i >= 0; i--) {
			List<Unit> targets = new List<Unit>();
			List<Tile> targetTiles = new List<Tile>();
			Tile chosenTile = enemyUnits[i].tile;
			// Scans a 5 by 5 square centred on the enemy, using offsets from -2 to 2 on each axis.
			// Only living ally units found there become targets.
			for (int x = -2; x <= 2; x++ ) {
				for (int y = -2; y <= 2; y++ ) {
					Tile currentTile = enemyUnits[i].tile;
					Tile targetTile = gm.board.GetTileAt(currentTile.pos + new Point(x,y));
					if(targetTile != null) {
						if(targetTile.content != null) {
							if(targetTile.content.GetComponent<Unit>() != null) {
								if(targetTile.content.GetComponent<Unit>().ally) {
									if(targetTile.content.GetComponent<Unit>().alive) {
										targets.Add(targetTile.content.GetComponent<Unit>());
									}
								}
							}
						}
					}
				}
			}
			if(targets.Count < 1) {
				Debug.Log("No Targets Found!");
				// SearchTiles is the filter passed to the board search. The walk below then reads
				// prev and distance from the tiles, starting at the target's tile.
				targetTiles = gm.board.Search(enemyUnits[i].tile,SearchTiles);
				
				if(targetTiles.Count > 0) {
					for(int j = (targetTiles.Count -1); j >= 0; j--) {
						if(targetTiles[j].content != null) {
							Debug.Log("Target added");
							targets.Add(targetTiles[j].content.GetComponent<Unit>());
						}
					}
					if(targets.Count > 0) {
						targetedUnit = targets[Random.Range(0, targets.Count)];
					}
					
				}
				// Steps from the target's tile back through prev links. It stops at the first tile
				// with distance under 5 that is empty and walkable, or at a tile with no prev. The
				// target's own tile is only chosen when it has no prev.
				chosenTile = null;
				Tile newTile = targetedUnit.tile;
				while (chosenTile == null) {
					if(newTile.prev != null) {
						newTile = newTile.prev;
					} else {
						chosenTile = newTile;
					}
					if(newTile.distance < 5 && newTile.content == null && newTile.isWalkable == true) {
						chosenTile = newTile;
						Debug.Log(chosenTile);
					}
				}
				
			} else {
				// Attack path: the cursor jumps to a random nearby ally, waits half a second, then
				// deals 3 damage. chosenTile is still the enemy's own tile, so the block below
				// places the enemy where it already stands.
				int targetIndex = Random.Range(0, targets.Count);
				gm.player.MovePlayer(targets[targetIndex].tile.pos);
				yield return new WaitForSeconds(0.5f);
				targets[targetIndex].UpdateHealth(-3);
			}
			// The cursor visits the enemy, then the destination, and Place moves the unit. The 0.3
			// second pauses make each step visible.
			if(chosenTile != null) {
				gm.player.MovePlayer(enemyUnits[i].tile.pos);
				yield return new WaitForSeconds(0.3f);
				gm.player.MovePlayer(chosenTile.pos);
				enemyUnits[i].Place(chosenTile);
			}
				
			yield return new WaitForSeconds(0.3f);
		}
		gm.ChangeState<ExploreState>();
	}

	/// <summary>
	/// A tile is passable only when it is walkable and not disruptive. The from tile is ignored.
	/// </summary>
	bool SearchTiles(Tile from, Tile to) {
		if(to.disruptive == true || to.isWalkable == false) {
			return false;
		} else {
			return true;
		}
	}
			
	public override void Exit() {
		RemoveListeners ();
	}
}
