/*
 * Exercises engine rules on loaded example scenes: board path search, state machine transitions,
 * action gathering, health and point equality. Each test loads its scene, then checks results on
 * the live board and units.
 */
using UnityEngine;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The rules under the jobs, on scene 1 of example/.
/// </summary>
public class RuleTests : Play {

	class ChangesStateOnEnter : State {
		public override void Enter() {
			GetComponent<StateMachine>().ChangeState<ExploreState>();
		}
	}

	[Fact]
	public void SearchCountsPathStepsAlongPrevFromTheStartThroughAllowedTiles() {
		Host.Start(1);
		Tile start = gm.board.GetTileAt(new Point(1, 1));
		// A prior full search leaves stale distance and prev values on tiles, so the next search
		// must reset them for the start checks to pass.
		gm.board.Search(gm.board.GetTileAt(new Point(0, 0)), (from, to) => true);
		List<Tile> found = gm.board.Search(start, (from, to) => to.content == null);
		Assert.Equal(start, found[0]);
		Assert.Equal(0, start.distance);
		Assert.Null(start.prev);
		Assert.DoesNotContain(gm.board.GetTileAt(new Point(2, 1)), found);
		Tile around = gm.board.GetTileAt(new Point(3, 1));
		// (3,1) is two columns from the start but takes 4 steps, routing around the excluded
		// (2,1).
		Assert.Equal(4, around.distance);
		int steps = 0;
		for (Tile t = around; t != start; t = t.prev) {
			steps++;
		}
		Assert.Equal(4, steps);
	}

	[Fact]
	public void StateMachineDropsAChangeAskedForDuringATransition() {
		Host.Start(2);
		StateMachine machine = new GameObject().AddComponent<StateMachine>();
		// Entering this state requests another change mid-transition; the machine must stay in it.
		machine.ChangeState<ChangesStateOnEnter>();
		Assert.IsType<ChangesStateOnEnter>(machine.CurrentState);
	}

	[Fact]
	public void GetActionsLeavesOutOwnOutsourcedActionsAndTakesTheNeighbours() {
		Host.Start(1);
		Assert.DoesNotContain(UnitNamed("Zach").GetActions(), a => a is ActChangeLevel);
		Assert.Contains(UnitNamed("Kim").GetActions(), a => a is ActChangeLevel);
		Assert.DoesNotContain(UnitNamed("Kim").GetActions(), a => a is ActAttack);
	}

	[Fact]
	public void HealthIsClampedAtZeroAndAHealRevives() {
		Host.Start(1);
		Unit kim = UnitNamed("Kim");
		// −20 from 10 clamps to 0, not −10; the later +3 then reads 3/10.
		kim.UpdateHealth(-20);
		Assert.Equal("0/10", Host.Hearts(kim));
		kim.UpdateHealth(3);
		Assert.Equal("3/10", Host.Hearts(kim));
		Assert.True(kim.alive);
	}

	[Fact]
	public void PointsAreEqualOnXAndYWhateverTheHeight() {
		Host.Start(1);
		// Extra coordinates are ignored; only x and y decide equality.
		Assert.True(new Point(1, 2, 5, 3) == new Point(1, 2));
		Assert.False(new Point(1, 2) == new Point(2, 1));
		Assert.NotNull(gm.board.GetTileAt(new Point(1, 1, 3)));
	}
}
