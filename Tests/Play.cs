// Drives the game through Example's scenes as a player would: a fresh host, taps, drags and the back key.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	/// <summary>
	/// Every test starts from a reset host, no prefs file and the local level XML. The host is
	/// shared static state, which is why the assembly runs its tests one at a time.
	/// </summary>
	protected Play()
	{
		Host.Reset();
		Host.isEditor = false;
		Host.prefsFile = null;
		Configuration.AMAZON_BUILD = false;
		PuzzleData.USING_LOCAL_XML = true;
	}

	/// <summary>
	/// The game gets three seconds after start before the first tap.
	/// </summary>
	protected static void boot() { Game.start(); run(3); }
	protected static void run(float seconds) { Program.run(seconds); }
	protected static void frame() { Host.Frame(); }
	protected static string scene { get { return Application.loadedLevelName; } }

	/// <summary>
	/// First throws when no active object has that name, so a missing button fails the test here
	/// rather than later.
	/// </summary>
	protected static GameObject find(string name) { return Host.Objects().First(o => o.name == name && o.active); }
	/// <summary>
	/// This also searches inactive objects and returns the first match. It throws when none has the
	/// component.
	/// </summary>
	protected static T find<T>() where T : Component { return Host.Objects().Select(o => o.GetComponent<T>()).First(c => c != null); }
	protected static bool shown(string name) { return Host.Objects().Any(o => o.name == name && o.active); }
	protected static Vector2 screen(GameObject go) { return Camera.main.WorldToScreenPoint(go.transform.position); }

	protected static void tap(string name) { Program.tap(screen(find(name))); }
	protected static void tap(string name, float settle) { tap(name); run(settle); }
	protected static void back() { Host.Key(KeyCode.Escape); frame(); }
	protected static void drag(GameObject go, float dx, float dy) { Vector2 p = screen(go); Program.drag(p, p + new Vector2(dx, dy)); }

	// the texts of the visible TextMeshes
	protected static List<string> texts()
	{
		// A TextMesh counts only when its object is active and its renderer exists and is enabled.
		return Host.Objects().Where(o => o.active && o.renderer && o.renderer.enabled).Select(o => o.GetComponent<TextMesh>()).Where(t => t != null && t.text != null).Select(t => t.text).ToList();
	}

	// from boot, the play button and a difficulty: the puzzles menu
	protected static void toPuzzlesMenu(string difficulty = "EasyButton")
	{
		boot();
		tap("PlayButton", 2);
		tap(difficulty, 3);
	}

	// and the first icon: the puzzle scene
	protected static void toLevel(string difficulty = "EasyButton", int level = 0)
	{
		toPuzzlesMenu(difficulty);
		Program.tap(screen(Host.Objects().Where(o => o.name == "GameIcon(Clone)").First(o => o.GetComponent<GameIcon>().level == level)));
		run(2);
	}

	protected static GameObject[] cubes() { return Host.Objects().Where(o => o.GetComponent<KlotskiCubeScript>() != null).ToArray(); }
	protected static GameObject target() { return cubes().First(c => c.GetComponent<KlotskiCubeScript>().latch); }
	/// <summary>
	/// One board cell in screen pixels. For a screen 720 pixels high this is 1.086 * 720 / 12 =
	/// 65.16.
	/// </summary>
	protected static float cell { get { return 1.086f * Screen.height / 12f; } }

	// easy_1: the v cube one cell up, then the target to the exit
	protected static void solveFirstEasy()
	{
		drag(cubes().First(c => c.name == "Cube_V"), 0, cell);
		run(1);
		// Columns grow toward -x, so a negative x drag moves the target toward the exit.
		drag(target(), -4 * cell, 0);
		run(1);
	}
}
