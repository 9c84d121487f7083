using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Root state machine for a battle. It holds the scene references and the shared currentUnit and
/// currentAction that actions and states read and write. Start enters InitBattleState.
/// </summary>
public class GameplayController : StateMachine {

	public CameraRig cameraRig;
	public Board board;
	public LevelData levelData;
	public Player player;
	public RadialButton buttonPrefab;
	public GameObject buttonText;
	public GameObject GUI;
	public DialogueUI dialogueBox;
	public GameObject[] heroPrefabs;
	/// <summary>
	/// Actions call Place on this unit in Resolve, so it must be set before they resolve.
	/// </summary>
	public Unit currentUnit;
	public Action currentAction;
	public GameObject actionTarget;

	private void Start(){
		ChangeState <InitBattleState>();
	}
	/// <summary>
	/// Does nothing.
	/// </summary>
	public void Ignore() {
		
	}
}
