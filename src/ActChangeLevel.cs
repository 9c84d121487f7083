using UnityEngine;
using System;

public class ActChangeLevel: Action {
	private int level = 1;

	public override void GetTargets(Player p){
	}
	
	public override void Cancel(Player p){
	}

	public override void Resolve(Tile target){
	}

	public override void Select(Player p) {
		// Loads the scene at build index level (1), whatever the scene list order is. The other
		// overrides do nothing.
		Application.LoadLevel (level);
	}
}
