/*
 * Animates the game background. Two clouds slide back and forth in a 20-second loop from Awake,
 * and a sun follows a named path once a puzzle id is supplied. The loop is driven only by cloud1's
 * tween completing: each end calls the opposite move. cloud2 is moved in step without its own
 * callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameBackgroundEffect : MonoBehaviour
{
	public GameObject cloud1;

	public GameObject cloud2;

	public GameObject sun;

	private string puzzleId;

	private System.Collections.Hashtable puzzleData;

	private int timeLimit;

	public GameBackgroundEffect()
	{
		// The sun's whole path takes this many seconds, 240.
		this.timeLimit = 240;
	}

	public virtual void Awake()
	{
		this.goToLeft();
	}

	private void goToLeft()
	{
		// cloud1 heads to x −7 while cloud2 heads to x 7. The return trip takes them to 0 and 2.
		iTween.MoveTo(cloud1, new Boo.Lang.Hash { { "x", -7 }, { "time", 20 }, { "easetype", "linear" }, { "onComplete", "onGotoLeftDone" }, { "onCompleteTarget", base.gameObject } });
		iTween.MoveTo(cloud2, new Boo.Lang.Hash { { "x", 7 }, { "time", 20 }, { "easetype", "linear" } });
	}
	
	private void onGotoLeftDone()
	{
		this.goToRight();
	}
	
	private void goToRight()
	{
		iTween.MoveTo(cloud1, new Boo.Lang.Hash { { "x", 0 }, { "time", 20 }, { "easetype", "linear" }, { "onComplete", "onGotoRightDone" }, { "onCompleteTarget", base.gameObject } });
		iTween.MoveTo(cloud2, new Boo.Lang.Hash { { "x", 2 }, { "time", 20 }, { "easetype", "linear" } });
	}
	
	private void onGotoRightDone()
	{
		this.goToLeft();
	}
	
	public virtual void setPuzzleId(string pid)
	{
		this.puzzleId = pid;
		this.puzzleData = (System.Collections.Hashtable)PuzzleData.PUZZLE_DATA[this.puzzleId];
		// The sun animation starts only here, so it stays still until a puzzle id is set.
		this.startSunAnim();
	}
	
	private void startSunAnim()
	{
		iTween.MoveTo(sun, new Boo.Lang.Hash { { "path", iTweenPath.GetPath("SunAnimPath") }, { "time", this.timeLimit }, { "easetype", "linear" }, { "movetopath", false } });
	}
}
