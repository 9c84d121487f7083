using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The board cursor that every state drives. MovePlayer changes its tile and refreshes tileContent
/// from that tile. Update eases the transform toward the tile centre, adding a bob, a spin while
/// animating, and any shake from CantMoveThere.
/// </summary>
public class Player : MonoBehaviour {

	private const float inputTimerReset = 0.1f;
	public GameplayController gm;
	public Board board;
	public Tile tile;
	public GameObject tileContent;
	private Vector3 offset = new Vector3(0, -.02f, 0);
	public Unit unit;

	public List<Tile> activeTiles;
	// Bob Animation
	private Vector3 tempOffset;
	private float bobSpeed = 1f;
	private float bobAmplitude = .01f;

	// Animation
	public Vector3 shakeOffset;
	private Vector3 targetPos;
	private Vector3 targetRot;
	private float rotateSpeed = 1f;
	private float speed = .1f;
	public bool animating = true;

	// Use this for initialization
	void Awake() {
		// When no controller is assigned, it falls back to the object tagged GameController, and
		// board is copied from that controller.
		if (gm == null) {
			gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameplayController>();
		}
		board = gm.board;
	}

	// Update is called once per frame
	void Update () {
		// Until a tile is set, the cursor starts on the board's spawn point, or on (0,0) if the
		// spawn point has no tile.
		if (tile == null) {
			tile = board.GetTileAt(board.playerSpawn);
		}
		if (tile == null) {
			tile = board.GetTileAt(new Point(0,0));
		}
		UpdatePos();
	}

	public void UpdatePos() {
		if (animating == true) {
			targetRot.y += rotateSpeed;
		} else {
			// When not animating, the spin settles. The angle modulo 72 is eased a quarter of the
			// way per frame toward 0 if under 45, otherwise toward 90; for example, 60 becomes
			// 67.5.
			float angle = targetRot.y % 72;
			if (angle < 45) {
				targetRot.y = Mathf.Lerp(angle, 0, 0.25f);
			} else {
				targetRot.y = Mathf.Lerp(angle, 90, 0.25f);
			}
		}
		
		tempOffset = new Vector3 (0, bobAmplitude * Mathf.Sin (Time.time * bobSpeed), 0);
		
		if (tile != null) {
			// Each frame covers 10% of the remaining distance to the tile centre, so the approach
			// slows as it nears.
			targetPos = new Vector3 (Mathf.Lerp (transform.position.x, tile.center.x, speed), Mathf.Lerp (transform.position.y, tile.center.y, speed), Mathf.Lerp (transform.position.z, tile.center.z, speed));
		}
		
		transform.position = offset + tempOffset + targetPos + shakeOffset;
        transform.rotation = Quaternion.Euler(targetRot);
    }

	public void MovePlayer(Point p) {
		if(board.GetTileAt(p) != null) {
			// A disruptive tile refuses the move with a 0.3 shake, and a missing tile gives a 0.1
			// shake. Otherwise the tile changes at once and UpdatePos catches the visual up.
			if(board.GetTileAt(p).disruptive == true) {
				StartCoroutine(CantMoveThere(0.3f));
			} else {
				this.tile = board.GetTileAt(p);
				CheckTile(this.tile);
			}
		} else {
			StartCoroutine(CantMoveThere(inputTimerReset));
		}
	}

	public IEnumerator CantMoveThere(float intensity) {
		float i = intensity;
		// The shake radius starts at intensity and shrinks by frame time, so intensity is also
		// roughly its length in seconds.
		while (i >= 0) {
			shakeOffset = Random.insideUnitSphere * i;
			yield return null;
			i -= Time.deltaTime;
		}
		shakeOffset = new Vector3(0,0,0);
	}

	public void CheckTile(Tile t = null) {
		// With no tile set, it logs and leaves tileContent unchanged.
		if(t == null) {
			if(tile == null) {
				Debug.Log("No tiles avaliable to check!");
				return;
			} else {
				t = tile;
			}
		}
		if (t.content != null) {
			tileContent = t.content;
			if (tileContent.GetComponent<Unit>() != null) {
				StartCoroutine(tileContent.GetComponent<Unit>().ShowHearts());
			}
		} else {
			tileContent = null;
		}
	}

	public bool CheckActiveTiles(Tile tile) {
		if (tile != null && activeTiles.Contains(tile) && activeTiles.Count > 0) {
			return true;
		} else {
			Debug.Log("Can't move there!");
			return false;
		}
	}
}
