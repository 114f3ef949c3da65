// The rules and error paths that the game's features rest on, each played through Example's scenes.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

// helpers shared by the rule tests: the board's cells and a captured console
public abstract class Rules : Play
{
	// the block covering the cell (col, row) of the 6x6 board (posx grows toward -x, posy toward -y), or null
	protected static GameObject at(int col, int row)
	{
		Vector3 z = find("GridZeroPoint").transform.position;
		// This is the centre of the cell. For col 2, row 3 it is x = z.x - 2.715 and y = z.y -
		// 3.801.
		float x = z.x - (col + 0.5f) * 1.086f, y = z.y - (row + 0.5f) * 1.086f;
		// The bounds test is strict, so a point exactly on a block's edge hits nothing and the
		// result is null.
		return cubes().FirstOrDefault(c => c.collider.bounds.min.x < x && x < c.collider.bounds.max.x && c.collider.bounds.min.y < y && y < c.collider.bounds.max.y);
	}

	// a block on a whole point of the board's grid (half a cell apart)
	protected static bool onGrid(GameObject go)
	{
		Vector3 z = find("GridZeroPoint").transform.position, p = go.transform.position;
		// 0.543 is half of 1.086. Blocks two cells long sit centred on half-cell points, and the
		// tolerance is a hundredth of a half cell.
		float cx = (z.x - p.x) / 0.543f, cy = (z.y - p.y) / 0.543f;
		return Math.Abs(cx - Math.Round(cx)) < 0.01 && Math.Abs(cy - Math.Round(cy)) < 0.01;
	}

	// drags the block on (col, row) by whole cells along the board: +cols toward the exit, +rows down
	protected static void move(int col, int row, float cols, float rows)
	{
		// The deltas are negated because columns and rows grow toward -x and -y.
		drag(at(col, row), -cols * cell, -rows * cell);
		run(1);
	}

	protected static string captured(Action action)
	{
		TextWriter was = Console.Out;
		var log = new StringWriter();
		// The finally restores the previous writer even when the action throws; otherwise later
		// output would go into this test's StringWriter.
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(was); }
		return log.ToString();
	}

	// medium_1: the h block to the left edge, the v3 block down, the v2 block off the exit row, the target out
	protected static void solveFirstMedium()
	{
		// The order matters: each move clears the way for the next, and the last one takes the
		// target through the exit.
		move(3, 4, -4, 0);
		move(3, 0, 0, 4);
		move(5, 1, 0, 4);
		move(1, 2, 5, 0);
		run(1);
	}

	protected static GameObject icon(int level) { return Host.Objects().Where(o => o.name == "GameIcon(Clone)").First(o => o.GetComponent<GameIcon>().level == level); }
}

public class EndGameRules : Rules
{
	// each win in turn on medium_1 (target3Stars 45, target2Stars 90, difMultiplier 1.2), as KlotskiMainScript shows it
	[Fact]
	public void StarsFollowTheTimePointsFollowTheFormulaAndOnlyAHigherScoreIsKept()
	{
		toLevel("MediumButton");
		var wins = new[] {
			// seconds, result saved, stars shown, stars won now (full), points of this win, points saved, highscore sign
			new { t = 91f, result = 100, shown = 1, full = 1, points = 5146, saved = 5146, high = true },
			new { t = 90f, result = 110, shown = 2, full = 2, points = 6437, saved = 6437, high = true },
			new { t = 45f, result = 111, shown = 3, full = 3, points = 8582, saved = 8582, high = true },
			new { t = 0.5f, result = 111, shown = 3, full = 3, points = 125916, saved = 125916, high = true },	// under a second counts as one
			new { t = 200f, result = 111, shown = 3, full = 1, points = 4428, saved = 125916, high = false },	// slower: earlier stars kept, no highscore
		};
		// The rows share one save, so their order matters. The 200 s row depends on the three
		// stars and 125916 points saved by the rows above it.
		foreach (var w in wins)
		{
			PopupManager.instance.showEndGamePopup(0, EndGamePopupType.Win, w.t);
			run(8);		// the points count up after 3 s for 2 s, then the total for 2 s
			EndGamePopup popup = find<EndGamePopup>();
			Assert.Equal(w.result, Configuration.resultForPuzzle("medium_1"));
			Assert.Equal(w.shown, popup.stars.Count(s => s.renderer.enabled));
			// Stars kept from earlier wins are shown, but only the ones won now have full alpha.
			Assert.Equal(w.full, popup.stars.Count(s => s.renderer.enabled && s.renderer.material.color.a == 1));
			Assert.Equal(w.points.ToString(), popup.scoreText.text);
			Assert.Equal(w.saved, Configuration.pointsForPuzzle("medium_1"));
			Assert.Equal(w.high, popup.highscoreSign.renderer.enabled);
			Assert.Equal(w.saved.ToString(), popup.totalText.text);
			// The old popup is cleared and a frame runs before the next win is shown.
			PopupManager.instance.clearMessages();
			frame();
		}
	}
}

public class UnlockRules : Rules
{
	// medium_1 unlocks medium_2, which opens from its icon; medium_2, the last medium level, unlocks nothing
	[Fact]
	public void SolvingUnlocksTheNextLevelAndTheLastUnlocksNothing()
	{
		toLevel("MediumButton");
		// medium_2 starts locked, so the unlock below comes from solving medium_1.
		Assert.True(Configuration.isPuzzleLocked("medium_2"));
		solveFirstMedium();
		Assert.True(shown("EndGamePopup(Clone)"));
		Assert.False(Configuration.isPuzzleLocked("medium_2"));

		tap("PuzzlesMenuButton", 4);
		Assert.Equal(Scenes.PUZZLES_MENU, scene);
		Program.tap(screen(icon(1)));
		run(2);
		Assert.Equal(Scenes.PUZZLE_SCENE, scene);
		Assert.Equal(1, Configuration.lastPlayedPuzzleIndex(1));
		move(1, 1, 4, 0);		// the h block off column 2
		move(2, 2, 0, -3);		// the v block up out of row 2
		move(0, 2, 5, 0);		// the target out
		run(1);
		Assert.True(shown("EndGamePopup(Clone)"));
		Assert.Contains("Level 2", texts());
		string[] all = PuzzleData.PUZZLE_IDS_EASY.Concat(PuzzleData.PUZZLE_IDS_MEDIUM).Concat(PuzzleData.PUZZLE_IDS_HARD).Concat(PuzzleData.PUZZLE_IDS_EXPERT).ToArray();
		// Of all the ids, only medium_2 reads as unlocked, so solving the last medium level opened
		// nothing further.
		Assert.Equal(new[] { "medium_2" }, all.Where(id => !Configuration.isPuzzleLocked(id)));
	}
}

public class BoardRules : Rules
{
	// easy_1: target on cols 0-1 of row 2, a v block on col 3 rows 1-2, an h block on cols 2-3 of row 3
	[Fact]
	public void BlocksStopAtBlocksAndEdgesMoveOnlyAlongTheirAxisAndSnapToTheGrid()
	{
		toLevel();
		// The blocks are taken before any move, so the Same checks below follow each block as it
		// moves.
		GameObject t = target(), v = at(3, 1), h = at(2, 3);
		float y = t.transform.position.y;
		drag(t, -8 * cell, -2 * cell);		// far toward the exit and down: stops at the v block, stays on its row
		run(1);
		Assert.Equal(y, t.transform.position.y);
		Assert.Null(at(0, 2));
		Assert.Same(t, at(1, 2));
		Assert.Same(t, at(2, 2));

		move(2, 3, -8, 0);		// the h block against the left edge
		Assert.Same(h, at(0, 3));
		Assert.Same(h, at(1, 3));
		move(3, 1, 0, -8);		// the v block against the top edge
		Assert.Same(v, at(3, 0));
		Assert.Same(v, at(3, 1));
		Assert.Null(at(3, 2));

		// A drag of 1.2 cells is released between cells, and the block ends one cell over.
		move(0, 3, 1.2f, 0);	// released between cells: snaps to the nearer one
		Assert.Null(at(0, 3));
		Assert.Same(h, at(1, 3));
		Assert.Same(h, at(2, 3));
		// Every block, moved or not, must end on a grid point.
		Assert.All(cubes(), c => Assert.True(onGrid(c), c.name + " at " + c.transform.position));
	}

	// medium_1: its v block on column 5 covers the exit cell from the start
	[Fact]
	public void OnlyTheTargetOpensTheExit()
	{
		toLevel("MediumButton");
		GameObject v = at(5, 1);
		Assert.Same(v, at(5, 2));
		// Leaving the exit cell and returning to it with a block other than the target must not
		// end the game.
		move(5, 1, 0, 2);		// off the exit
		move(5, 3, 0, -2);		// and back onto it
		Assert.Same(v, at(5, 2));
		Assert.False(shown("EndGamePopup(Clone)"));
		Assert.False(PopupManager.isPopupActive());
		Assert.Equal(Scenes.PUZZLE_SCENE, scene);

		solveFirstMedium();
		Assert.True(shown("EndGamePopup(Clone)"));
	}
}

public class InputRules : Rules
{
	public class Probe : MonoBehaviour
	{
		public int taps;
		/// <summary>
		/// onTap is reached only through the method name given to InteractionUtils.addObject.
		/// </summary>
		void onTap() { taps++; }
	}

	[Fact]
	public void WhileAPopupIsOpenTheBoardIgnoresDrags()
	{
		toLevel();
		GameObject t = target();
		Vector3 was = t.transform.position;
		tap("PauseButton", 1);
		Assert.True(PopupManager.isPopupActive());
		drag(t, -2 * cell, 0);
		run(1);
		Assert.Equal(was, t.transform.position);

		tap("ResumeButton", 1);
		drag(t, -2 * cell, 0);
		run(1);
		Assert.Same(t, at(2, 2));
	}

	[Fact]
	public void WhileAPopupIsOpenTheListDoesNotScrollNorOpenALevel()
	{
		toPuzzlesMenu();
		Transform list = find("Scrollable").transform;
		float x = list.position.x;
		// The list is tested while this message is open; clearing it below must let the same drag
		// scroll again.
		PopupManager.instance.showMessage("popup", null, null, true);
		Program.drag(new Vector2(400, 100), new Vector2(700, 100));
		run(3);
		Assert.Equal(x, list.position.x);
		Program.tap(screen(Host.Objects().First(o => o.name == "GameIcon(Clone)" && o.GetComponent<GameIcon>().level == 0)));
		run(2);
		Assert.Equal(Scenes.PUZZLES_MENU, scene);

		PopupManager.instance.clearMessages();
		frame();
		Program.drag(new Vector2(400, 100), new Vector2(700, 100));
		run(3);
		Assert.NotEqual(x, list.position.x);
	}

	// easy_2 is locked; easy_3, though unlocked here, is coming soon; a drag from easy_1's icon scrolls the list
	[Fact]
	public void LockedAndComingSoonIconsAndADragThatScrollsOpenNothing()
	{
		// easy_3 is unlocked so that only its coming-soon state can keep its icon from opening.
		Configuration.isPuzzleLocked("easy_3", false);
		toPuzzlesMenu();
		foreach (int level in new[] { 1, 2 })
		{
			Program.tap(screen(icon(level)));
			run(3);
			Assert.Equal(Scenes.PUZZLES_MENU, scene);
		}
		Transform list = find("Scrollable").transform;
		float x = list.position.x;
		Vector2 from = screen(icon(0));
		Program.drag(from, from + new Vector2(300, 0));
		run(3);
		Assert.NotEqual(x, list.position.x);
		Assert.Equal(Scenes.PUZZLES_MENU, scene);
		// The drag that started on easy_1's icon must not count as opening it.
		Assert.Equal(0, Configuration.lastPlayedPuzzleIndex(0));
	}

	// an object without a collider is refused; given one later it is still not tapped until registered again
	[Fact]
	public void AnObjectWithoutAColliderIsNotRegistered()
	{
		boot();
		GameObject go = Game.make("Probe", 0, -2);
		Probe probe = go.AddComponent<Probe>();
		string log = captured(() => InteractionUtils.addObject(go, "onTap", go));
		Assert.Contains("YOU NEED TO ADD COLLIDER OR RIGIDBODY", log);
		// Adding the collider after the refused registration is not enough, so the tap below must
		// reach nothing.
		go.AddComponent<BoxCollider>();
		Program.tap(screen(go));
		Assert.Equal(0, probe.taps);

		InteractionUtils.addObject(go, "onTap", go);
		Program.tap(screen(go));
		Assert.Equal(1, probe.taps);
	}
}

public class DataRules : Rules
{
	[Fact]
	public void AMissingStringIsNullAndLogged()
	{
		boot();
		// s starts non-null, so the Null assertion proves that getString returned null.
		string s = "";
		string log = captured(() => s = Localizer.getString("noSuchKey"));
		Assert.Null(s);
		Assert.Contains("STRING DOESN'T EXIST: ( noSuchKey )", log);
	}

	// the local XML, read at once or after the download fails: only easy_3 is coming soon
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheLevelsComeFromTheLocalXmlOrItsFallback(bool local)
	{
		PuzzleData.USING_LOCAL_XML = local;
		// The id list and data are emptied so the assertions below can only pass if the game
		// reloads them.
		PuzzleData.PUZZLE_IDS_EASY = new string[0];
		PuzzleData.PUZZLE_DATA = new Hashtable();
		var clock = Stopwatch.StartNew();
		string log = captured(() => {
			Game.start();
			// A 30 s wall-clock limit makes a hang fail the test instead of looping forever. On
			// THE_FIRST, Sleep lets real time pass between frames.
			while (scene != Scenes.MAIN_MENU && clock.Elapsed.TotalSeconds < 30) { frame(); if (scene == Scenes.THE_FIRST) System.Threading.Thread.Sleep(5); }
		});
		Assert.Equal(Scenes.MAIN_MENU, scene);
		// An error is logged only on the path that does not read the local XML at once.
		Assert.Equal(!local, log.Contains("ERROR: "));
		Assert.Equal(new[] { "easy_1", "easy_2", "easy_3" }, PuzzleData.PUZZLE_IDS_EASY);
		Assert.Equal(9, PuzzleData.PUZZLE_DATA.Count);
		foreach (DictionaryEntry e in PuzzleData.PUZZLE_DATA)
			Assert.Equal((string)e.Key == "easy_3", ((Hashtable)e.Value)["commingSoon"]);
	}
}

public class BillingRules : Rules
{
	// unsupported: a message says so and its OK closes it; supported but unpaid: the purchase is asked and nothing changes
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RemoveAdsWithoutPaymentChangesNothing(bool supported)
	{
		// This is set before boot so the game sees the billing state from the start.
		GoogleIAB.billingSupported = supported;
		boot();
		tap("RemoveAdsButton", 1);
		Assert.Equal(!supported, shown("MessagePopup(Clone)"));
		if (!supported)
		{
			Assert.Contains(Localizer.getString("youHaveNoPermission"), texts());
			tap("OkButton", 1);
			Assert.False(shown("MessagePopup(Clone)"));
			Assert.False(PopupManager.isPopupActive());
		}
		Assert.Equal(supported ? new[] { "smoa_removeads" } : new string[0], GoogleIAB.purchaseRequests);
		Assert.False(Configuration.adsRemoved());
		Assert.True(shown("RemoveAdsButton"));
	}

	[Fact]
	public void AnOwnedProductIsRestoredAtStart()
	{
		// The product is owned before boot, so only the restore at start can remove the ads.
		GoogleIAB.markOwned("smoa_removeads");
		boot();
		Assert.True(Configuration.adsRemoved());
		Assert.False(shown("RemoveAdsButton"));
	}
}
