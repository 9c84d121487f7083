/*
 * Runs the game from a console. Main starts scene 0 and prints a text view, then for each line it
 * reads it applies the line with Command and prints the view again, until input ends. Start
 * registers the scene builders, seeds Random with 0 and requests the level; the engine loads that
 * level at the end of the first frame that Run plays. Command turns words into button and axis
 * presses or pointer moves, then advances game time. View reads everything back from the object
 * tagged GameController and prints a game-over line when there is none. The pointed field carries
 * the hovered button from one Point call to the next.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Text;

/// <summary>
/// The Unity player's part: runs the frames, turns typed commands into input and prints a text
/// view of what the screen would show.
/// </summary>
public static class Host {

	/// <summary>
	/// Game time played after each command. With the engine's fixed 0.05 s frame this is roughly
	/// ten frames, enough for the state changes and coroutines a press starts to settle.
	/// </summary>
	const float commandTime = 0.5f;
	/// <summary>
	/// The button the pointer is on. Point sends it an exit before it looks for the next button.
	/// </summary>
	static RadialButton pointed;

	public static void Main() {
		Start(0);
		Console.WriteLine(View());
		string line;
		while ((line = Console.ReadLine()) != null) {
			Command(line);
			Console.WriteLine(View());
		}
	}

	public static void Start(int level) {
		Scenes.Register();
		UnityEngine.Random.InitState(0);
		Application.LoadLevel(level);
		Application.Run(commandTime);
	}

	/// <summary>
	/// up, down, left, right (several in one frame), fire1 to fire4, point N, point, wait S.
	/// </summary>
	public static void Command(string line) {
		// Input is lower-cased, so "Fire1" and "fire1" are the same word, and runs of spaces give
		// no empty words.
		string[] words = line.Trim().ToLower().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		// Only "wait" with exactly one argument advances time without input. "wait" alone or "wait
		// 1 2" falls through to the loop below, which reports each word as unknown. A non-number
		// makes float.Parse throw out of Command.
		if (words[0] == "wait" && words.Length == 2) {
			Application.Run(float.Parse(words[1]));
			return;
		}
		if (words[0] == "point") {
			// A bare "point" passes -1, so the pointer leaves its button and enters none unless
			// some button's ID is -1.
			Point(words.Length > 1 ? int.Parse(words[1]) : -1);
		} else {
			// All the words are pressed for the same frame, so "up right" gives one diagonal step.
			// Presses are kept by name, so "up down" leaves only Vertical -1, and "up up" is a
			// single press.
			foreach (string word in words) {
				switch (word) {
				case "up": Input.Press("Vertical", 1); break;
				case "down": Input.Press("Vertical", -1); break;
				case "right": Input.Press("Horizontal", 1); break;
				case "left": Input.Press("Horizontal", -1); break;
				case "fire1": Input.Press("Fire1"); break;
				case "fire2": Input.Press("Fire2"); break;
				case "fire3": Input.Press("Fire3"); break;
				case "fire4": Input.Press("Fire4"); break;
				// An unknown word does not stop the others: the known presses still happen and
				// time still runs.
				default: Console.WriteLine("Unknown command: " + word); break;
				}
			}
		}
		// The presses count only in the first of these frames, because the engine clears them
		// after every frame.
		Application.Run(commandTime);
	}

	/// <summary>
	/// The pointer leaves the button it was on and enters the radial button with this ID.
	/// </summary>
	static void Point(int id) {
		// The exit is sent before the search, so leaving a button works even when the new ID
		// matches nothing.
		if (pointed) {
			pointed.OnPointerExit(new PointerEventData());
		}
		pointed = null;
		GameObject gui = GUI();
		// The gui check covers scenes without a GameController, where GUI() gives null and nothing
		// is entered. Only direct children are searched, and if two buttons share an ID each one
		// gets an enter but the last one stays pointed.
		for (int i = 0; gui && i < gui.transform.childCount; i++) {
			RadialButton button = gui.transform.GetChild(i).GetComponent<RadialButton>();
			if (button && button.ID == id) {
				pointed = button;
				button.OnPointerEnter(new PointerEventData());
			}
		}
	}

	static GameObject GUI() {
		GameObject controller = GameObject.FindGameObjectWithTag("GameController");
		return controller ? controller.GetComponent<GameplayController>().GUI : null;
	}

	public static string View() {
		StringBuilder view = new StringBuilder();
		GameObject controller = GameObject.FindGameObjectWithTag("GameController");
		if (!controller) {
			view.AppendLine("Scene " + Application.loadedLevel + ": game over. fire1 plays again.");
			return view.ToString();
		}
		GameplayController gm = controller.GetComponent<GameplayController>();
		view.AppendLine("Scene " + Application.loadedLevel + ", state " + (gm.CurrentState ? gm.CurrentState.GetType().Name : "none"));
		int width = 0, height = 0;
		// The board size comes from the largest saved coordinates plus one. Scene 1's eight rows
		// of eight characters give 8 by 8, and the rows are printed highest y first, the same way
		// Scenes lays them out.
		foreach (Point p in gm.levelData.savedTiles) {
			width = Math.Max(width, p.x + 1);
			height = Math.Max(height, p.y + 1);
		}
		// Each tile is three characters: <> around the cursor's tile, ** around a highlighted one.
		for (int y = height - 1; y >= 0; y--) {
			for (int x = 0; x < width; x++) {
				// A point with no tile prints as three spaces.
				Tile tile = gm.board.GetTileAt(new Point(x, y));
				string mark = "   ";
				if (tile != null) {
					Unit unit = tile.content ? tile.content.GetComponent<Unit>() : null;
					string initial = unit ? unit.title.Substring(0, 1) : ".";
					string side = gm.board.selectedTiles.Contains(tile) ? "*" : " ";
					// The middle character is the unit's first letter, lower case for non-allies
					// ("Enemy" shows as "e"), or "." for an empty tile. A highlighted empty tile
					// reads "*.*", and the cursor's tile swaps its sides for <>, for example
					// "<K>", which hides any highlight.
					mark = side + (unit && !unit.ally ? initial.ToLower() : initial) + side;
					if (gm.player.tile == tile) {
						mark = "<" + mark[1] + ">";
					}
				}
				view.Append(mark);
			}
			view.AppendLine();
		}
		foreach (Unit unit in gm.board.allUnits) {
			view.AppendLine(unit.title + " at " + unit.tile.pos.x + "," + unit.tile.pos.y + ": hearts " + Hearts(unit) + (unit.alive ? "" : " KO"));
		}
		GameObject gui = gm.GUI;
		for (int i = 0; i < gui.transform.childCount; i++) {
			GameObject item = gui.transform.GetChild(i).gameObject;
			RadialButton button = item.GetComponent<RadialButton>();
			if (button) {
				view.AppendLine("[" + button.ID + "] " + button.title + ": " + button.desc + (button.disabled ? " (greyed)" : ""));
			} else if (item.GetComponent<Text>()) {
				view.AppendLine("Label: " + item.GetComponent<Text>().text);
			}
		}
		if (gm.dialogueBox.isActive) {
			// The speaker is named by the portrait sprite's name.
			view.AppendLine(gm.dialogueBox.talkSprite.sprite.name + ": \"" + gm.dialogueBox.speech.text + "\"");
		}
		AudioSource music = controller.GetComponent<AudioSource>();
		if (music.isPlaying) {
			view.AppendLine("Music: " + music.clip.name + (music.loop ? " (looping)" : ""));
		}
		return view.ToString();
	}

	/// <summary>
	/// Full hearts out of all, read from the heart objects over the unit.
	/// </summary>
	public static string Hearts(Unit unit) {
		// The unit's first child is taken as the holder of its hearts, and only children named
		// HeartFull count as full. Kim at 7 of 10 health reads "7/10".
		Transform root = unit.transform.GetChild(0);
		int full = 0;
		for (int i = 0; i < root.childCount; i++) {
			if (root.GetChild(i).name == "HeartFull") {
				full++;
			}
		}
		return full + "/" + root.childCount;
	}
}
