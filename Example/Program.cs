// Plays Slide Me Out as the Android device: typed commands stand for the touch screen and the back key;
// after each, the loaded scene and what is on the screen are printed.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.isEditor = false;
		// The prefs file is the first argument that does not start with --, otherwise a fixed file
		// name relative to the working directory.
		Host.prefsFile = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "slidemeout.prefs";
		Configuration.AMAZON_BUILD = args.Contains("--amazon");
		if (args.Contains("--udid-demo")) Game.udidDemo();
		else Game.start();
		// Three seconds of game time pass before the first print; in the boot test this is enough
		// to reach the main menu.
		run(3);
		print();
		Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 | tilt X Y | back | wait SECONDS | quit");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A word that is not a number becomes NaN and has(k) then fails, as it does with fewer
			// than k numbers: "tap 400" and "wait soon" are both reported as unknown.
			float[] n = w.Skip(1).Select(s => float.TryParse(s, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
			Func<int, bool> has = k => n.Length >= k && !n.Any(float.IsNaN);
			if (w.Length == 0) continue;
			else if (w[0] == "tap" && has(2)) tap(new Vector2(n[0], n[1]));
			else if (w[0] == "drag" && has(4)) drag(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]));
			else if (w[0] == "tilt" && has(2)) Host.Acceleration(new Vector3(n[0], n[1], 0));
			else if (w[0] == "back") { Host.Key(KeyCode.Escape); Host.Frame(); }
			else if (w[0] == "wait" && has(1)) run(n[0]);
			else if (w[0] == "quit") Application.Quit();
			else { Console.WriteLine("unknown command: " + line); continue; }
			// Back or quit can end the game; the loop then leaves without the two-second settle
			// and the print.
			if (Host.quit) break;
			run(2);
			print();
		}
		if (!Host.quit) Application.Quit();
	}

	public static void run(float seconds)
	{
		// Runs whole frames of Host.step: any positive duration runs at least one frame, zero runs
		// none, and quitting stops it early.
		for (float t = 0; t < seconds && !Host.quit; t += Host.step) Host.Frame();
	}

	public static void tap(Vector2 p)
	{
		Host.Touch(TouchPhase.Began, p);
		Host.Frame();
		Host.Touch(TouchPhase.Ended, p);
		Host.Frame();
	}

	public static void drag(Vector2 from, Vector2 to)
	{
		Host.Touch(TouchPhase.Began, from);
		Host.Frame();
		// Ten Moved steps evenly along the line, so a 150-pixel drag moves 15 pixels a frame.
		for (int i = 1; i <= 10; i++)
		{
			Host.Touch(TouchPhase.Moved, from + (to - from) * (i / 10f));
			Host.Frame();
		}
		Host.Touch(TouchPhase.Ended, to);
		Host.Frame();
	}

	// each visible text, each tappable object (an active collider with a visible renderer) at its screen position,
	// and each other visible sprite with its texture
	static void print()
	{
		Camera cam = Camera.main;
		Console.WriteLine("== " + Application.loadedLevelName);
		foreach (GameObject go in Host.Objects().Where(o => o.active && o.renderer && o.renderer.enabled))
		{
			Vector3 s = cam.WorldToScreenPoint(go.transform.position);
			// Objects whose centre projects off the screen are left out.
			if (s.x < 0 || s.x > Screen.width || s.y < 0 || s.y > Screen.height) continue;
			TextMesh t = go.GetComponent<TextMesh>();
			if (t != null && !string.IsNullOrEmpty(t.text) && !go.name.EndsWith("Shadow")) Console.WriteLine("  \"" + t.text.Replace(Environment.NewLine, " ") + "\"");
			// A trigger collider does not make an object tappable.
			bool tappable = go.collider && go.collider.enabled && !go.collider.isTrigger;
			if (tappable) Console.WriteLine("  [" + go.name + "] at " + (int)s.x + " " + (int)s.y);
			else if (t == null) Console.WriteLine("  (" + go.name + (go.renderer.material.mainTexture ? ": " + go.renderer.material.mainTexture.name : "") + ")");
		}
		foreach (GUIText g in Host.Objects().Where(o => o.active).Select(o => o.guiText).Where(g => g && g.enabled)) Console.WriteLine("  \"" + g.text + "\"");
	}
}
