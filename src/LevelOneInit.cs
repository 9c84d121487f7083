using UnityEngine;
using System.Collections;

/// <summary>
/// Opening scene of the first level. After two seconds it queues six dialogue lines, waits a frame,
/// then hands control to ExploreState.
/// </summary>
public class LevelOneInit : BattleState {
	// Use this for initialization
	public override void Enter() {
		StartCoroutine("Init");
	}

	public IEnumerator Init() {
		yield return new WaitForSeconds(2f);
		// All six ChangeText calls happen in one frame; nothing in this coroutine waits between
		// them.
		gm.dialogueBox.ChangeText("It's just over the hill, come on!", gm.dialogueBox.zachSprite);
		gm.dialogueBox.ChangeText("What is?", gm.dialogueBox.kimSprite);
		gm.dialogueBox.ChangeText("You'll see!", gm.dialogueBox.zachSprite);
		gm.dialogueBox.ChangeText("Don't keep us in the dark like this man.", gm.dialogueBox.ashSprite);
		gm.dialogueBox.ChangeText("It can't be THAT good", gm.dialogueBox.jonasSprite);
		gm.dialogueBox.ChangeText(";)", gm.dialogueBox.zachSprite);
		yield return null;
		gm.ChangeState<ExploreState>();
	}
}
