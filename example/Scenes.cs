/*
 * Tells the engine how to build each scene by index, since no editor data exists. Scenes 0 and 1
 * build a battle from a text map, and scene 2 builds only a PressAnyButton object and no
 * GameController. Level turns the rows into tile points with unit IDs. BuildLevel creates the
 * prefabs, hero actions, button, dialogue box, cursor, camera and music as live GameObjects and
 * wires them into the GameplayController on the object tagged GameController, which Host looks up.
 * Each builder runs when a load completes, after the engine has destroyed the previous scene's
 * root objects, so every load gets fresh objects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The Unity player's part: builds in code the three scenes, prefabs and levels that the editor
/// would hold. Art and sound are blank placeholders.
/// </summary>
public static class Scenes {

	public static void Register() {
		// Digits are unit IDs: heroPrefabs[k - 1], 1 to 4 the heroes, 5 an enemy.
		Application.AddLevel(0, () => BuildLevel(Level(
			"........",
			"........",
			"........",
			".34.....",
			".12.....",
			"........")));
		// Scene 1 traced through Level: with eight rows, y = 7 - r. The heroes land at Kim (1,1),
		// Jonas (2,1), Ash (1,2) and Zach (2,2), and the enemies (ID 5) at (6,6), (5,4) and (3,3).
		// Scene 0 puts the heroes on the same tiles with six rows.
		Application.AddLevel(1, () => BuildLevel(Level(
			"........",
			"......5.",
			"........",
			".....5..",
			"...5....",
			".34.....",
			".12.....",
			"........")));
		// With no GameController in scene 2, Host.View prints its game-over line.
		Application.AddLevel(2, () => new GameObject("PressAnyButton").AddComponent<PressAnyButton>());
	}

	/// <summary>
	/// The first row is the top of the board (highest y).
	/// </summary>
	static LevelData Level(params string[] rows) {
		LevelData data = new LevelData();
		data.savedTiles = new List<Point>();
		for (int r = 0; r < rows.Length; r++) {
			for (int x = 0; x < rows[r].Length; x++) {
				// Every character becomes a tile. "." gives ID 0 (no unit), and any other
				// character gives its code minus '0', so rows of different lengths give a ragged
				// board.
				int id = rows[r][x] == '.' ? 0 : rows[r][x] - '0';
				// The row index is flipped so that the first row gets the highest y.
				data.savedTiles.Add(new Point(x, rows.Length - 1 - r, 0, id));
			}
		}
		return data;
	}

	static void BuildLevel(LevelData level) {
		// Used as a template that Board clones once for each saved point.
		Tile tilePrefab = new GameObject("Tile").AddComponent<Tile>();
		tilePrefab.isWalkable = true;
		Sprite kim = Blank<Sprite>("Kim");
		Sprite jonas = Blank<Sprite>("Jonas");
		Sprite ash = Blank<Sprite>("Ash");
		Sprite zach = Blank<Sprite>("Zach");

		// The order of heroPrefabs below sets what the map digits mean: 1 Kim, 2 Jonas, 3 Ash, 4
		// Zach, 5 Enemy.
		GameObject kimPrefab = Hero("Kim", true, 10);
		Act<ActMove>(kimPrefab, "Move", "Walk up to 5 tiles.");
		Act<ActSwordAttack>(kimPrefab, "Sword", "Slash a neighbouring enemy.");
		Act<ActFlameRing>(kimPrefab, "Flame Ring", "Burn every enemy around you.");
		GameObject jonasPrefab = Hero("Jonas", true, 10);
		Act<ActMove>(jonasPrefab, "Move", "Walk up to 5 tiles.");
		Act<ActAxeAttack>(jonasPrefab, "Axe", "Chop a neighbouring enemy.");
		Act<ActFire>(jonasPrefab, "Fire", "Burn any enemy in sight.");
		GameObject ashPrefab = Hero("Ash", true, 10);
		Act<ActMove>(ashPrefab, "Move", "Walk up to 5 tiles.");
		Act<ActSpearAttack>(ashPrefab, "Spear", "Stab a neighbouring enemy.");
		Act<ActHeal>(ashPrefab, "Heal", "Give a neighbour 3 health.");
		GameObject zachPrefab = Hero("Zach", true, 10);
		Act<ActMove>(zachPrefab, "Move", "Walk up to 5 tiles.");
		Act<ActAttack>(zachPrefab, "Punch", "Punch a neighbouring enemy.");
		Act<ActSoulWings>(zachPrefab, "Soul Wings", "Fly to the side of a friend.");
		Act<ActChangeLevel>(zachPrefab, "Over the Hill", "Follow Zach over the hill.").outsourced = true;

		// The button's three Image parts are child objects named Circle, Icon and Sprite.
		RadialButton buttonPrefab = new GameObject("RadialButton").AddComponent<RadialButton>();
		buttonPrefab.circle = Child(buttonPrefab.gameObject, "Circle").AddComponent<Image>();
		buttonPrefab.icon = Child(buttonPrefab.gameObject, "Icon").AddComponent<Image>();
		buttonPrefab.sprite = Child(buttonPrefab.gameObject, "Sprite").AddComponent<Image>();
		GameObject label = new GameObject("Label");
		label.AddComponent<Text>();

		GameObject controller = new GameObject("GameController");
		// Host finds the controller by this tag. FindGameObjectWithTag returns the first match in
		// creation order.
		controller.tag = "GameController";
		GameplayController gm = controller.AddComponent<GameplayController>();
		gm.board = controller.AddComponent<Board>();
		gm.board.tilePrefab = tilePrefab;
		// The cursor starts on (1,1), Kim's tile in both battle scenes.
		gm.board.playerSpawn = new Point(1, 1);
		gm.levelData = level;
		gm.heroPrefabs = new GameObject[] { kimPrefab, jonasPrefab, ashPrefab, zachPrefab, Hero("Enemy", false, 6) };
		gm.buttonPrefab = buttonPrefab;
		gm.buttonText = label;
		gm.GUI = new GameObject("GUI");

		gm.dialogueBox = new GameObject("DialogueBox").AddComponent<DialogueUI>();
		gm.dialogueBox.gameObject.AddComponent<Animator>();
		// Host reads the portrait's sprite name and the speech text to show who is talking.
		gm.dialogueBox.talkSprite = Child(gm.dialogueBox.gameObject, "Portrait").AddComponent<Image>();
		gm.dialogueBox.speech = Child(gm.dialogueBox.gameObject, "Speech").AddComponent<Text>();
		gm.dialogueBox.kimSprite = kim;
		gm.dialogueBox.jonasSprite = jonas;
		gm.dialogueBox.ashSprite = ash;
		gm.dialogueBox.zachSprite = zach;
		gm.dialogueBox.nextString = new List<string>();
		gm.dialogueBox.nextSprite = new List<Sprite>();

		gm.player = new GameObject("Cursor").AddComponent<Player>();
		gm.cameraRig = new GameObject("Camera").AddComponent<CameraRig>();
		gm.cameraRig.player = gm.player.transform;
		new GameObject("InputController").AddComponent<InputController>();
		// The blank clips carry only the lengths set here. The music test expects the switch from
		// Intro to Loop after 4 seconds.
		AudioLooper music = controller.AddComponent<AudioLooper>();
		music.start = Blank<AudioClip>("Intro");
		music.start.length = 4;
		music.loop = Blank<AudioClip>("Loop");
		music.loop.length = 30;
		new GameObject("Title").AddComponent<BobUpAndDown>();
	}

	/// <summary>
	/// The heart and particle fields get bare named objects. Host.Hearts counts children named
	/// HeartFull, which matches the name given here.
	/// </summary>
	static GameObject Hero(string name, bool ally, int health) {
		GameObject go = new GameObject(name);
		go.AddComponent<Animator>();
		Unit unit = go.AddComponent<Unit>();
		unit.title = name;
		unit.ally = ally;
		unit.enemy = !ally;
		unit.maxHealth = health;
		unit.heartFull = new GameObject("HeartFull");
		unit.heartEmpty = new GameObject("HeartEmpty");
		unit.heartParticle = new GameObject("HeartParticle");
		unit.deathparticle = new GameObject("DeathParticle");
		return go;
	}

	/// <summary>
	/// The action is returned so the caller can set more on it, as the "Over the Hill" line does.
	/// </summary>
	static T Act<T>(GameObject unit, string title, string description) where T : Action {
		T act = unit.AddComponent<T>();
		act.title = title;
		act.description = description;
		return act;
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		// Passing false keeps the child's local position, so it sits at its parent's origin.
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	/// <summary>
	/// Only asset types with a parameterless constructor can be made here, such as Sprite and
	/// AudioClip. They get just a name.
	/// </summary>
	static T Blank<T>(string name) where T : Object, new() {
		T asset = new T();
		asset.name = name;
		return asset;
	}
}
