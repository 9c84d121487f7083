using UnityEngine;
using UnityEngine.Serialization;
using System.Collections;
using System.Collections.Generic;

/*
===PROPERTIES===
tile       [RO] The current tile this unit is on

===METHODS===
InitPlace(Board board, Tile tile)   Initial setup for the Unit on the board 
Place(Tile tile)                    Calls Match() to move Unit transform to Tile position
                                    Then sets tile.content to the Unit
DestroySelf()                       Removes the Unit from the Board and clears its Tile
Match()                             Matches the physical position of the Unit gameobject to the Tile
GetActions()                        updates the list of available Actions the Unit can take
UpdatePos(Vector3 target)           Hovers the selected Unit above position target
*/

public class Unit : MonoBehaviour {
    const float heartSpacing = 0.35f; //spacing between hearts for aesthetics
	public Tile tile { get; protected set; }
    public Board board; //board for caching current board unit is on
    public bool selected; //whether unit is the sole selected unit
    public bool ally; //is this unit an ally?
    public bool enemy; //is this unit the enemy?
    public string title = "UNIT";
    public Directions dir = Directions.North;
    public List<Action> actions; //current list of actions available to this unit
    private GameObject heartRoot;
    protected int health; //current health
    protected int oldHealth;
    public bool alive = true;
    public GameObject heartFull; //full heart GO
    public GameObject heartEmpty; //empty heart GO
    public GameObject heartParticle;
    public GameObject deathparticle;
    private Vector3 heartScale = new Vector3(0.1f,0.1f,0.1f);
    public int maxHealth = 10;
    int rowLimit = 5; //number of hearts per row
    Vector3 heartSize = new Vector3(1.6f,1f,1.5f);
    private Vector3 heartOffset;
    private List<GameObject> hearts; //list of referenced heart GOs

    public Animator anim;

    // Use this for initialization

    public void Start() {
        if (gameObject.GetComponent<Animator>() != null){
            anim = gameObject.GetComponent<Animator>();
        }
    }

    public void SpawnHearts(){

        if(heartRoot== null){
            heartRoot = new GameObject();
        }

        heartRoot.transform.SetParent(this.transform,false);
        health = maxHealth;
        hearts = new List<GameObject>();
        heartOffset = new Vector3(0,1.7f,0);
        // Centres a row of five hearts: rowLimit/2 is integer division, giving 2, so the offset is
        // -2*0.35 = -0.7 and the hearts sit at -0.7, -0.35, 0, 0.35 and 0.7.
        heartOffset.x = -(rowLimit/2)*heartSpacing;
        for (int i = 0; i < maxHealth; i++){
            GameObject go = Instantiate (heartFull, transform.position, transform.rotation);
            float x = i % rowLimit;
            // Integer division picks the row, so with maxHealth 10 hearts 0 to 4 form row 0 and
            // hearts 5 to 9 form row 1, each row 0.3 higher.
            float y = i / rowLimit;
            go.transform.SetParent(heartRoot.transform,false);
            go.transform.localScale = heartSize;
            go.transform.localPosition = new Vector3(x*heartSpacing, y*0.3f,0)+heartOffset;
            go.transform.localRotation = Quaternion.Euler(-90,0,0);
            hearts.Add(go);
        }
        UpdateHearts();
            // Starts the hearts at zero scale so that Update grows them toward heartScale instead
            // of having them pop in at full size.
            heartRoot.transform.localScale = new Vector3(0,0,0);
    }
    private void Update()
    {
        // Each frame closes 10% of the gap to heartScale, which gives an eased grow or shrink
        // whenever ShowHearts changes the target.
        if(heartRoot)
        heartRoot.transform.localScale = new Vector3(
            Mathf.Lerp(heartRoot.transform.localScale.x, heartScale.x, 0.1f),
            Mathf.Lerp(heartRoot.transform.localScale.y, heartScale.y, 0.1f),
            Mathf.Lerp(heartRoot.transform.localScale.z, heartScale.z, 0.1f));
    }
    public IEnumerator ShowHearts(){

        // Holds the hearts at full scale for five seconds and then lets Update shrink them back to
        // the small resting scale.
        heartScale = new Vector3(1,1,1);
        yield return new WaitForSeconds(5);
        heartScale = new Vector3(0.1f,0.1f,0.1f);
        yield return null;
    }
    public void UpdateHealth(int val)
    {
        oldHealth = health;
        health = health + val;
        // Health is clamped at zero, so alive is false exactly when health reaches zero and goes
        // back to true once a heal lifts it above zero.
        alive = true;
        if (health < 0) {
            health = 0;
        }
        if (health <= 0) {
            alive = false;
        }
        UpdateHearts();
    }

	//Update Hearts from new Health value
    void UpdateHearts() {
        // The loss is computed before the loop. For example, going from 7 to 4 gives a loss of 3,
        // and hearts 4, 5 and 6 emit particles.
        int loss = oldHealth - health;
        for (int i = 0; i < hearts.Count; i++) {
            GameObject oldHeart = hearts[i]; 

            GameObject prefab;
            if (i < health) {
                prefab = heartFull; //recreate all full
            } else {
                prefab = heartEmpty; //recreate all empty
            }
            // Every heart is rebuilt from the full or empty prefab at its old local position, so
            // the row layout from SpawnHearts is kept.
            hearts[i] = Instantiate (prefab, oldHeart.transform.position, oldHeart.transform.rotation); //create new heart GO
            hearts[i].transform.SetParent(heartRoot.transform,false);
            hearts[i].transform.localScale = heartSize;
            hearts[i].transform.localPosition = oldHeart.transform.localPosition;
            hearts[i].transform.localRotation = oldHeart.transform.localRotation;
            Destroy (oldHeart); //destroy old heart GO
            // The condition loss < oldHealth leaves out a blow that empties the whole bar, so in
            // that case only the death particle plays.
            if (loss < oldHealth && i >= health && i < oldHealth) { //particle only damaged hearts
                Instantiate (heartParticle, hearts[i].transform.position, transform.rotation);
            }
        }
        if (health <= 0) {
            Instantiate (deathparticle, transform.position, transform.rotation);
            if (anim)anim.SetBool("alive",false);
            // A fallen non-ally leaves its tile and the board and is destroyed. A fallen ally
            // stays on the board, and every one of its actions is disabled with an error message.
            if (!ally)
            {
                tile.content = null;
                board.RemoveUnitFromBoard(this);
                Destroy(gameObject);
                Destroy(this);
            }else{
                for (int i = 0; i < actions.Count; i++) {
                    actions[i].disabled = true;
                    actions[i].error = "Unit is KO'd!";
                }
            }
        }else{
            if (anim)anim.SetBool("alive",true);
        }
    }

    public void InitPlace(Board board, Tile tile)
    {
        if (this.transform.parent != null)
        {
            // Detaches the unit from any parent so that the localPosition set in Match is treated
            // as a world position.
            this.transform.parent = null;
        }
        this.board = board;
        Place(tile);
        // Hearts are spawned after Place, so tile and board are already set if the unit dies and
        // UpdateHearts needs them.
        SpawnHearts();
    }

    //calls Unit.Match()
    public void Place(Tile target)
	{
        //Place unit on unoccupied tile
 		if (target.content == null || target.content == this.gameObject)
		{
			//leave tile if placed from board file
            if (this.tile != null)
            {
                // A unit that is already on a tile frees its old tile. A unit with no tile yet is
                // being placed for the first time, so it registers with the board.
                this.tile.content = null;
            }else{ 
                board.AddUnit(this);
            }
			//update tile
            this.tile = target;
            this.tile.content = this.gameObject;
            Match();
            // The actions are rebuilt after the move because the neighbouring squares have
            // changed.
            this.actions = GetActions();
            switch (dir){
                case Directions.North: transform.rotation = Quaternion.Euler(new Vector3(0,90,0)); break;
                case Directions.East: transform.rotation = Quaternion.Euler(new Vector3(0,180,0)); break;
                case Directions.South: transform.rotation = Quaternion.Euler(new Vector3(0,-90,0)); break;
                case Directions.West: transform.rotation = Quaternion.Euler(new Vector3(0,0,0)); break;
            }
		}
        else { //if tile occupied, match to current position and rotation without moving unit
            Match();
            Debug.Log("That tile is occupied!"); }
	}
	public void Match()
	{
		if (this.tile)
		{
			this.transform.localPosition = tile.center+new Vector3(0,-0.4f,0);
		}
        // This overrides the rotation that Place sets from its switch, so the final facing comes
        // from dir.ToEuler.
        transform.localEulerAngles = dir.ToEuler();
	}

	//target = position to hover above while selected
	public virtual void UpdatePos(Vector3 target)
	{
		if (selected)
		{
			Vector3 hover = new Vector3(0, 0.02f*Mathf.Sin(Time.time*0.02f)+0.02f, 0);
            transform.position = target+hover;	//hover floatingly above selected tile
		}
 	}

    //return list of available actions
    public List<Action> GetActions(){
        List<Action> acts = new List<Action>();
        Action[] uA = GetComponents<Action>(); // unit actions
        for(int i=0; i<uA.Length; i++){
           // Outsourced actions on the unit itself are left out here. Only outsourced actions on
           // neighbouring squares are offered to the unit.
           if (!uA[i].outsourced) acts.Add(uA[i]);
        }
        Tile t;
        List<GameObject> posUnits = new List<GameObject>();
        // Scans the 3x3 block around the unit, diagonals included, and skips squares off the board
        // as well as the unit's own square.
        for (int x=-1; x<=1; x++) {
            for (int y=-1; y<=1; y++) {
                t = board.GetTileAt(this.tile.pos+new Point(x,y,0,0,Directions.North));
                if (t != null && t != tile) {
                    posUnits.Add(t.gameObject);
                    if (t.content != null){
                        posUnits.Add(t.content); 
                    }
                }
            }
        }
        for(int j=0; j<posUnits.Count; j++){ //outsource actions
            Action[] sA = posUnits[j].GetComponents<Action>(); // surrounding actions
            for(int k=0; k<sA.Length; k++){
                if (sA[k].outsourced) acts.Add(sA[k]);
            }
        } 

        //idle animation check
        if(anim){
            anim.SetBool("idle",true);
            // Idle is true only when no gathered action is both enabled and available.
            for (int i = 0; i < acts.Count; i++) {
                if (!acts[i].disabled && acts[i].available) {
                    anim.SetBool("idle",false);
                }
            }
        }
        return acts;
    }
    public void Refresh(){
        List<Action> acts = GetActions();
        for (int i = acts.Count-1; i >= 0; i--) {
            // Re-enables every action the unit can currently reach, including the outsourced
            // actions on its neighbours.
            if (acts[i].disabled) acts[i].disabled = false;
        }
    }

    IEnumerator MoveTo(Tile tile)
    {
        yield return null;
    }
    IEnumerator MoveThrough(List<Tile> tiles)
    {
        yield return null;
    }


    // remove unit from Board and clear its tile
    public virtual void DestroySelf(){
            board.RemoveUnitFromBoard(this);
            tile.content = null;
    }
}
