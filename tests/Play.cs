using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes of example/ through typed commands. The engine is static, so every test
/// starts from a freshly loaded scene and none run in parallel.
/// </summary>
public abstract class Play {

	protected static GameplayController gm {
		get { return GameObject.FindGameObjectWithTag("GameController").GetComponent<GameplayController>(); }
	}

	protected static void Do(params string[] lines) {
		foreach (string line in lines) {
			Host.Command(line);
		}
	}

	protected static Unit UnitNamed(string title) {
		return gm.board.allUnits.Find(u => u.title == title);
	}

	protected static Unit UnitAt(int x, int y) {
		return gm.board.GetTileAt(new Point(x, y)).content.GetComponent<Unit>();
	}

	protected static List<RadialButton> Buttons() {
		List<RadialButton> buttons = new List<RadialButton>();
		for (int i = 0; i < gm.GUI.transform.childCount; i++) {
			RadialButton button = gm.GUI.transform.GetChild(i).GetComponent<RadialButton>();
			if (button) {
				buttons.Insert(0, button);
			}
		}
		return buttons;
	}

	protected static List<string> Labels() {
		List<string> labels = new List<string>();
		for (int i = 0; i < gm.GUI.transform.childCount; i++) {
			Text text = gm.GUI.transform.GetChild(i).GetComponent<Text>();
			if (text) {
				labels.Add(text.text);
			}
		}
		return labels;
	}
}
