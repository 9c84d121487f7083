using UnityEngine;
using System.Collections;

/// <summary>
/// Ending scene. It pushes ten closing dialogue lines in the frame it is entered, then loads scene
/// 0 after 35 seconds. It adds no input listeners, so move and fire do nothing meanwhile.
/// </summary>
public class WinState: BattleState {
	public override void Enter() {
		StartCoroutine("Init");
	}

	public IEnumerator Init() {
		gm.dialogueBox.ChangeText("Is that all of them?", gm.dialogueBox.jonasSprite);
		gm.dialogueBox.ChangeText("I... think so?", gm.dialogueBox.ashSprite);
		gm.dialogueBox.ChangeText("Is there any loot?", gm.dialogueBox.zachSprite);
		gm.dialogueBox.ChangeText("No, theres nothing here.", gm.dialogueBox.kimSprite);
		gm.dialogueBox.ChangeText("Nothing? Why did we even come here then?", gm.dialogueBox.zachSprite);
		gm.dialogueBox.ChangeText("It was your idea.", gm.dialogueBox.jonasSprite);
		gm.dialogueBox.ChangeText("Well *I* had fun.", gm.dialogueBox.kimSprite);
		gm.dialogueBox.ChangeText("And who knows, there might be more in the future!", gm.dialogueBox.ashSprite);
		gm.dialogueBox.ChangeText("Thanks for playing!", gm.dialogueBox.zachSprite);
		gm.dialogueBox.ChangeText("What?", gm.dialogueBox.jonasSprite);
		yield return new WaitForSeconds(35f);
		Application.LoadLevel (0);
	}
}
