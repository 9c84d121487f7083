/*
 * xUnit tests that play the example scenes end to end. Each test starts a scene with Host.Start,
 * feeds command lines through the inherited Do helper, and checks the state, board, buttons,
 * hearts, dialogue or music through gm and the other helpers that Play provides. The cursor
 * positions in the commands are traced from the spawn on Kim at (1,1), so changing the maps or the
 * action order in Scenes changes what these commands reach.
 */
using UnityEngine;
using System.Linq;
using Xunit;

/// <summary>
/// One test a job, played from the scenes of example/. Scene 1 starts with Kim (1,1), Jonas (2,1),
/// Ash (1,2) and Zach (2,2), and enemies of 6 health at (3,3), (5,4) and (6,6); the cursor is on Kim.
/// </summary>
public class JobTests : Play {

	[Fact]
	public void TitleStartsTheIntroDialogueThenFreePlay() {
		Host.Start(0);
		Assert.IsType<TitleScreenState>(gm.CurrentState);
		// One press leaves the title screen. The later waits step through the dialogue lines in
		// turn, and after the last line the box closes.
		Do("up", "wait 2");
		Assert.IsType<ExploreState>(gm.CurrentState);
		Assert.Equal("Zach", gm.dialogueBox.talkSprite.sprite.name);
		Assert.Equal("It's just over the hill, come on!", gm.dialogueBox.speech.text);
		Do("wait 3");
		Assert.Equal("What is?", gm.dialogueBox.speech.text);
		Do("wait 12");
		Assert.Equal(";)", gm.dialogueBox.speech.text);
		Do("wait 3");
		Assert.False(gm.dialogueBox.isActive);
	}

	[Fact]
	public void CursorMovesATileAPressAndIsRefusedOffTheBoard() {
		Host.Start(1);
		Do("left");
		// From (1,1), the first "left" reaches column 0 and the second is refused at the edge. "up
		// right" is one diagonal step to (1,2), and marking (0,2) disruptive makes it refuse the
		// next step left.
		Assert.Equal(new Point(0, 1), gm.player.tile.pos);
		Do("left");
		Assert.Equal(new Point(0, 1), gm.player.tile.pos);
		Do("up right");
		Assert.Equal(new Point(1, 2), gm.player.tile.pos);
		gm.board.GetTileAt(new Point(0, 2)).disruptive = true;
		Do("left");
		Assert.Equal(new Point(1, 2), gm.player.tile.pos);
	}

	[Fact]
	public void UnitMenuGreysUnavailableActionsAndLabelsThePointedButton() {
		Host.Start(1);
		Do("fire1");
		Assert.Equal(new[] { "Move", "Sword", "Flame Ring", "Over the Hill" }, Buttons().Select(b => b.title));
		// Sword is greyed at the start because no enemy is next to Kim. Choosing it anyway still
		// opens UnitSelectedState with a label that gives the reason. A bare "point" followed by
		// fire1 backs out to ExploreState and empties the GUI.
		Assert.True(Buttons()[1].disabled);
		Do("point 1", "fire1");
		Assert.IsType<UnitSelectedState>(gm.CurrentState);
		Assert.Equal(new[] { "Sword", "No targets nearby!" }, Labels());
		Do("point", "fire1");
		Assert.IsType<ExploreState>(gm.CurrentState);
		Assert.Equal(0, gm.GUI.transform.childCount);
	}

	[Fact]
	public void MoveHighlightsFreeTilesWithinFiveStepsAndPlacesOrCancels() {
		Host.Start(1);
		Do("fire1", "point 0", "fire1");
		Assert.IsType<MoveUnitState>(gm.CurrentState);
		Point[] lit = gm.board.selectedTiles.Select(t => t.pos).ToArray();
		// Kim at (1,1) can reach (6,1), five steps away, but not (7,1), six steps away. Jonas's
		// tile (2,1) is left out because it is taken.
		Assert.Contains(new Point(6, 1), lit);
		Assert.DoesNotContain(new Point(7, 1), lit);
		Assert.DoesNotContain(new Point(2, 1), lit);
		Assert.Equal(27, lit.Length);
		// fire2 cancels the move. During a second move, Kim follows the cursor, floating 0.5 to
		// 0.7 above it, and fire1 drops Kim on the cursor's tile.
		Do("fire2");
		Assert.Equal(new Point(1, 1), UnitNamed("Kim").tile.pos);
		Do("fire1", "point 0", "fire1", "left");
		Transform kim = UnitNamed("Kim").transform;
		Assert.Equal(gm.player.transform.position.x, kim.position.x);
		Assert.InRange(kim.position.y - gm.player.transform.position.y, 0.5f, 0.7f);
		Do("fire1");
		Assert.IsType<ExploreState>(gm.CurrentState);
		Assert.Equal(new Point(0, 1), UnitNamed("Kim").tile.pos);
	}

	[Fact]
	public void MeleeHitsAnAdjacentEnemyForThreeAndIsThenUsedUp() {
		Host.Start(1);
		// "up right" puts the cursor on Zach at (2,2), and button 1 is his Punch. The target step
		// to (3,3) takes 3 of the enemy's 6 hearts. Reopening Zach's menu shows Punch greyed with
		// its tired message.
		Do("up right", "fire1", "point 1", "fire1", "up right", "fire1");
		Assert.Equal("3/6", Host.Hearts(UnitAt(3, 3)));
		Do("down left", "fire1");
		Assert.True(Buttons()[1].disabled);
		Assert.Equal("Arm is tired - wait a turn!", Buttons()[1].desc);
	}

	[Fact]
	public void FireHitsAnEnemyAnywhereOnTheBoard() {
		Host.Start(1);
		// Jonas is at (2,1). Four "up right" steps and one "up" reach the enemy at (6,6). fire2
		// cancels there without damage, the reverse steps return to Jonas, and the second try with
		// fire1 hits for 3.
		Do("right", "fire1", "point 2", "fire1", "up right", "up right", "up right", "up right", "up", "fire2");
		Assert.IsType<ExploreState>(gm.CurrentState);
		Assert.Equal("6/6", Host.Hearts(UnitAt(6, 6)));
		Do("down left", "down left", "down left", "down left", "down");
		Do("fire1", "point 2", "fire1", "up right", "up right", "up right", "up right", "up", "fire1");
		Assert.Equal("3/6", Host.Hearts(UnitAt(6, 6)));
	}

	[Fact]
	public void FlameRingHitsEveryAdjacentEnemyAtOnce() {
		Host.Start(1);
		// The move steps trace Kim from (1,1) to (4,3). That tile is beside (3,3) and diagonal to
		// (5,4), and the ring takes 3 from both of those enemies but not from the one at (6,6).
		Do("fire1", "point 0", "fire1", "down right", "up right", "up right", "up", "fire1");
		Do("fire1", "point 2", "fire1");
		Assert.Equal("3/6", Host.Hearts(UnitAt(3, 3)));
		Assert.Equal("3/6", Host.Hearts(UnitAt(5, 4)));
		Assert.Equal("6/6", Host.Hearts(UnitAt(6, 6)));
	}

	[Fact]
	public void HealGivesAnAdjacentUnitThreeHealth() {
		Host.Start(1);
		UnitNamed("Kim").UpdateHealth(-3);
		// Ash is at (1,2), so "down" targets Kim below. Three health brings Kim from 7 back to 10.
		Do("up", "fire1", "point 2", "fire1", "down", "fire1");
		Assert.Equal("10/10", Host.Hearts(UnitNamed("Kim")));
	}

	[Fact]
	public void SoulWingsLandsBesideAnotherAlly() {
		Host.Start(1);
		// Zach flies from (2,2) to (0,2), beside Ash at (1,2), and his old tile is emptied.
		Do("up right", "fire1", "point 2", "fire1", "left", "left", "fire1");
		Assert.Equal(new Point(0, 2), UnitNamed("Zach").tile.pos);
		Assert.Null(gm.board.GetTileAt(new Point(2, 2)).content);
	}

	[Fact]
	public void ChangeLevelLoadsSceneOne() {
		Host.Start(0);
		// In scene 0, the second fire1 opens the menu of Kim, under the cursor, and button 3 is
		// "Over the Hill". Scene 1 then holds four heroes and three enemies.
		Do("fire1", "wait 2", "fire1", "point 3", "fire1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.IsType<ExploreState>(gm.CurrentState);
		Assert.Equal(7, gm.board.allUnits.Count);
	}

	[Fact]
	public void EndTurnRefreshesAlliesThenEnemiesAttackOrWalk() {
		Host.Start(1);
		ActAttack punch = UnitNamed("Zach").GetComponent<ActAttack>();
		// Punch is greyed by hand so the test can check that ending the turn with fire4 re-enables
		// it. After the enemies act, the allies hold 37 of their 40 hearts, the enemy at (3,3) has
		// not moved, and at least one other enemy has.
		punch.disabled = true;
		Point[] before = gm.board.allUnits.Where(u => u.enemy).Select(u => u.tile.pos).ToArray();
		Do("fire4", "wait 4");
		Assert.IsType<ExploreState>(gm.CurrentState);
		Assert.False(punch.disabled);
		Assert.Equal(37, gm.board.allUnits.Where(u => u.ally).Sum(u => int.Parse(Host.Hearts(u).Split('/')[0])));
		Point[] after = gm.board.allUnits.Where(u => u.enemy).Select(u => u.tile.pos).ToArray();
		Assert.Contains(new Point(3, 3), after);
		Assert.NotEqual(before, after);
	}

	[Fact]
	public void DeathRemovesAnEnemyAndKnocksOutAnAlly() {
		Host.Start(1);
		Unit enemy = UnitAt(3, 3);
		// An enemy at 0 health is destroyed, its tile is cleared and the unit count drops from 7
		// to 6. An ally at 0 stays on the board, knocked out, with every action greyed.
		enemy.UpdateHealth(-6);
		Assert.False(enemy);
		Assert.Null(gm.board.GetTileAt(new Point(3, 3)).content);
		Assert.Equal(6, gm.board.allUnits.Count);
		Unit kim = UnitNamed("Kim");
		kim.UpdateHealth(-10);
		Assert.False(kim.alive);
		Assert.All(kim.actions, a => Assert.True(a.disabled && a.error == "Unit is KO'd!"));
	}

	[Fact]
	public void DefeatLoadsSceneTwoAndFireOneGoesBackToSceneZero() {
		Host.Start(1);
		foreach (Unit ally in gm.board.allUnits.Where(u => u.ally).ToList()) {
			ally.UpdateHealth(-10);
		}
		// Ending the turn with every ally knocked out loads scene 2, and fire1 there goes back to
		// the title in scene 0.
		Do("fire4");
		Assert.Equal(2, Application.loadedLevel);
		Do("fire1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.IsType<TitleScreenState>(gm.CurrentState);
	}

	[Fact]
	public void VictoryPlaysTheClosingDialogueOnceThenLoadsSceneZero() {
		Host.Start(1);
		// The first turn end and the wait let the enemies take their turn. The next turn end, with
		// no enemies left, gives WinState and the closing dialogue, and after that the game
		// returns to scene 0.
		Do("fire4", "wait 4");
		foreach (Unit enemy in gm.board.allUnits.Where(u => u.enemy).ToList()) {
			enemy.UpdateHealth(-6);
		}
		Do("fire4");
		Assert.IsType<WinState>(gm.CurrentState);
		Assert.Equal("Is that all of them?", gm.dialogueBox.speech.text);
		Do("wait 30");
		Assert.False(gm.dialogueBox.isActive);
		Do("wait 5");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HeartsAreRebuiltOnEveryChange() {
		Host.Start(1);
		Unit kim = UnitNamed("Kim");
		Transform first = kim.transform.GetChild(0).GetChild(0);
		kim.UpdateHealth(-3);
		Assert.Equal("7/10", Host.Hearts(kim));
		// The old heart object is destroyed when health changes, so the first child recorded
		// before the hit tests false afterwards.
		Assert.False(first);
	}

	[Fact]
	public void MusicPlaysTheIntroOnceThenLoops() {
		Host.Start(0);
		AudioSource music = gm.GetComponent<AudioSource>();
		Assert.Equal("Intro", music.clip.name);
		Assert.False(music.loop);
		// The intro clip is 4 seconds long in Scenes, so after that the looping clip takes over.
		Do("wait 4");
		Assert.Equal("Loop", music.clip.name);
		Assert.True(music.loop);
	}

	[Fact]
	public void CameraFollowsTheCursorAtTheStatesModeAndTheTitleBobs() {
		Host.Start(1);
		BobUpAndDown title = new GameObject("Title").AddComponent<BobUpAndDown>();
		Do("wait 3");
		Assert.NotEqual(0, title.transform.position.y);
		// The title's height is checked against 2·sin(2t) to three decimals. The camera sits at an
		// offset of (0,5,-7) from the cursor while exploring, and at (0,2,-5) with a 10° pitch
		// once a menu is open.
		Assert.Equal(2 * Mathf.Sin(Time.time * 2), title.transform.position.y, 3);
		AssertNear(gm.player.transform.position + new Vector3(0, 5, -7), gm.cameraRig.transform.position);
		Do("fire1", "wait 3");
		AssertNear(gm.player.transform.position + new Vector3(0, 2, -5), gm.cameraRig.transform.position);
		Assert.Equal(10, gm.cameraRig.transform.rotation.eulerAngles.x, 0.5);
	}

	static void AssertNear(Vector3 expected, Vector3 actual) {
		// Passes when the squared distance is under 0.01, which means the points are within 0.1 of
		// each other.
		Assert.True((expected - actual).x * (expected - actual).x + (expected - actual).y * (expected - actual).y + (expected - actual).z * (expected - actual).z < 0.01f, expected + " != " + actual);
	}
}
