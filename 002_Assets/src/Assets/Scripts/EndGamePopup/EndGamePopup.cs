/*
 * Builds the end-of-level result popup and animates it. Awake works out the star grade and points
 * from the finished time, saves improvements and reports totals, then starts the coroutines. The
 * points count-up runs first: its completion callback shows the highscore sign and counts up the
 * grand total. The stars animate separately, each earned-before star brightening and each new star
 * flying in. The three buttons share one `pressed` flag, so only the first press leads to a scene
 * load.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class EndGamePopup : MonoBehaviour
{
	public int puzzleLevel;
	/// <summary>
	/// Chosen in Awake from the last played difficulty's id list, indexed by puzzleLevel; it keys
	/// both the static puzzle data and the stored per-puzzle results and points.
	/// </summary>
	private string puzzleId;
	public EndGamePopupType endGamePopupType;
	/// <summary>
	/// Lower is better: a result at or under target3Stars earns the top grade. On a win it is
	/// raised to at least 1 before the points formula divides by it.
	/// </summary>
	public float result;
	public GameObject fireworkPrefab;
	public TextMesh puzzleTitle;
	public TextMesh congratText;
	public TextMesh scoreLabel;
	public TextMesh totalLabel;
	public TextMesh scoreText;
	public TextMesh totalText;
	public GameObject replayBtn;
	public GameObject mainMenuBtn;
	public GameObject puzzlesMenuBtn;
	public GameObject[] stars;
	public GameObject highscoreSign;

	public AudioClip winSound;
	public AudioClip applause;
	private Hashtable puzzleData;
	/// <summary>
	/// Stays 0 unless the popup is a win, which makes the score text show "0" instead of animating.
	/// </summary>
	private int pointsToGive;
	private bool haveHighscore;
	/// <summary>
	/// Shared by all three button handlers so a second tap during the fade cannot start another
	/// scene load.
	/// </summary>
	private bool pressed;

	public virtual void Awake()
	{
		int difficulty = Configuration.lastPlayedDifficulty();
		if (difficulty == (int)Difficulty.Easy)
		{
			puzzleId = PuzzleData.PUZZLE_IDS_EASY[puzzleLevel];
		}
		else if (difficulty == (int)Difficulty.Medium)
		{
			puzzleId = PuzzleData.PUZZLE_IDS_MEDIUM[puzzleLevel];
		}
		else if (difficulty == (int)Difficulty.Hard)
		{
			puzzleId = PuzzleData.PUZZLE_IDS_HARD[puzzleLevel];
		}
		else if (difficulty == (int)Difficulty.Expert)
		{
			puzzleId = PuzzleData.PUZZLE_IDS_EXPERT[puzzleLevel];
		}
		this.puzzleData = (Hashtable)PuzzleData.PUZZLE_DATA[puzzleId];
		puzzleTitle.font = FontLocalizer.getFont(FontType.Special);
		puzzleTitle.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.White);
		// The level number is shown one-based, so puzzleLevel 0 displays as level 1.
		puzzleTitle.text = Localizer.getString("resultScreen_levelLabel", new string[]{(this.puzzleLevel + 1).ToString()});
		scoreLabel.font = FontLocalizer.getFont(FontType.Special);
		scoreLabel.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.White);
		scoreLabel.text = Localizer.getString("resultScreen_score");
		totalLabel.font = FontLocalizer.getFont(FontType.Special);
		totalLabel.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.White);
		totalLabel.text = Localizer.getString("resultScreen_total");
		float difMultiplier = RuntimeServices.UnboxSingle(this.puzzleData["difMultiplier"]);
		float starsMultiplier = 0f;
		int previousResult = Configuration.resultForPuzzle(this.puzzleId);
		int starsNow = 0;
		int target2Stars = RuntimeServices.UnboxInt32(this.puzzleData["target2Stars"]);
		int target3Stars = RuntimeServices.UnboxInt32(this.puzzleData["target3Stars"]);
		// Star grades are coded as 100, 110 and 111, lighting the first star, all but the last, or
		// all of them. Example with target3Stars 30 and target2Stars 60: a result of 45 gives 110
		// and the silver multiplier, and a result of 70 gives 100 and bronze.
		if (this.result <= target3Stars)
		{
			starsNow = 111;
			starsMultiplier = Configuration.STARS_MULTIPLIER_GOLD;
		}
		else if (this.result > target3Stars && this.result <= target2Stars)
		{
			starsNow = 110;
			starsMultiplier = Configuration.STARS_MULTIPLIER_SILVER;
		}
		else
		{
			starsNow = 100;
			starsMultiplier = Configuration.STARS_MULTIPLIER_BRONZE;
		}
		if (this.endGamePopupType == EndGamePopupType.Win)
		{
			GetComponent<AudioSource>().PlayOneShot(winSound);
			GetComponent<AudioSource>().PlayOneShot(applause);
			congratText.font = FontLocalizer.getFont(FontType.Special);
			congratText.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.Yellow);
			congratText.text = Localizer.getString("endGameCongrats");
			// Clamping keeps the division below finite and capped. Without it a result of 0 would
			// divide by zero, and 0.5 would double the time term.
			if (result < 1f)
			{
				this.result = 1f;
			}
			// Points are (starsMultiplier × COEF_1 + (COEF_2 / result) × difMultiplier) × COEF_3,
			// cut to an int. A faster result raises the time term, and the grade only shifts the
			// first term.
			this.pointsToGive = (int)((starsMultiplier * Configuration.POINTS_COEF_1 + Configuration.POINTS_COEF_2 / this.result * difMultiplier) * Configuration.POINTS_COEF_3);
			// Saved points and the leaderboard totals change only when this run beats the stored
			// points for the puzzle. Equal points count as no highscore.
			if (this.pointsToGive > Configuration.pointsForPuzzle(this.puzzleId))
			{
				Configuration.pointsForPuzzle(this.puzzleId, this.pointsToGive);
				this.haveHighscore = true;
				int totalPoints = 0;
				int easyPoints = 0;
				int mediumPoints = 0;
				int hardPoints = 0;
				int expertPoints = 0;
				// Every puzzle of every difficulty is summed after the new value is stored, so the
				// totals already include this run.
				foreach (string id in PuzzleData.PUZZLE_IDS_EASY)
				{
					easyPoints += Configuration.pointsForPuzzle(id);
					totalPoints += Configuration.pointsForPuzzle(id);
				}
				foreach (string id in PuzzleData.PUZZLE_IDS_MEDIUM)
				{
					mediumPoints += Configuration.pointsForPuzzle(id);
					totalPoints += Configuration.pointsForPuzzle(id);
				}
				foreach (string id in PuzzleData.PUZZLE_IDS_HARD)
				{
					hardPoints += Configuration.pointsForPuzzle(id);
					totalPoints += Configuration.pointsForPuzzle(id);
				}
				foreach (string id in PuzzleData.PUZZLE_IDS_EXPERT)
				{
					expertPoints += Configuration.pointsForPuzzle(id);
					totalPoints += Configuration.pointsForPuzzle(id);
				}
				AchievementsAndScoresOperations.instance.reportScore(totalPoints, "total");
				AchievementsAndScoresOperations.instance.reportScore(easyPoints, "easy");
				AchievementsAndScoresOperations.instance.reportScore(mediumPoints, "medium");
				AchievementsAndScoresOperations.instance.reportScore(hardPoints, "hard");
				AchievementsAndScoresOperations.instance.reportScore(expertPoints, "expert");
			}
		}
		if (this.pointsToGive != 0 && this.endGamePopupType == EndGamePopupType.Win)
		{
			StartCoroutine_Auto(this.startPointsAnim());
		}
		else
		{
			scoreText.text = "0";
		}
		// Stars earned in an earlier run are shown at half alpha. animateStars later uses alpha
		// 0.5 to tell them apart from new stars, so this setup must happen before that coroutine
		// starts. Any other stored value shows no earlier stars.
		if (previousResult == 100)
		{
			stars[0].renderer.enabled = true;
			Color color = stars[0].renderer.material.color;
			color.a = 0.5f;
			stars[0].renderer.material.color = color;
		}
		else if (previousResult == 110)
		{
			for (int i = 0; i < this.stars.Length - 1; i++)
			{
				stars[i].renderer.enabled = true;
				Color color = stars[i].renderer.material.color;
				color.a = 0.5f;
				stars[i].renderer.material.color = color;
			}
		}
		else if (previousResult == 111)
		{
			for (int i = 0; i < this.stars.Length; i++)
			{
				stars[i].renderer.enabled = true;
				Color color = stars[i].renderer.material.color;
				color.a = 0.5f;
				stars[i].renderer.material.color = color;
			}
		}
		// The codes grow with the grade, so a positive difference means more stars than before.
		// For example, 111 − 110 = 1, while 100 − 110 is negative and leaves the saved grade
		// unchanged.
		int improvement = starsNow - previousResult;
		if (this.endGamePopupType == EndGamePopupType.Win)
		{
			if (improvement > 0)
			{
				Configuration.resultForPuzzle(this.puzzleId, starsNow);
			}
			StartCoroutine_Auto(this.animateStars(starsNow));
		}
		// Each button is wired to a handler by method name, so renaming a handler breaks its
		// button. OnDestroy removes these registrations.
		InteractionUtils.addObject(replayBtn, "onReplayPressed", base.gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(mainMenuBtn, "onMainMenuBtnPressed", base.gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(puzzlesMenuBtn, "onPuzzlesMenuBtnPressed", base.gameObject, Utils.getCamera("HudCam"));
	}
	
	public virtual IEnumerator onMainMenuBtnPressed()
	{
		if (!this.pressed)
		{
			this.pressed = true;
			if (mainMenuBtn.GetComponent<AudioSource>())
			{
				mainMenuBtn.GetComponent<AudioSource>().Play();
			}
			showAd(AdPlacement.MainMenu);
			
			// The scene loads only after the fade coroutine finishes, and pending popup messages
			// are cleared first.
			yield return StartCoroutine_Auto(BlackFader.instance.fadeIn());
			PopupManager.instance.clearMessages();
			Application.LoadLevel(Scenes.MAIN_MENU);
		}
		yield break;
	}

	
	public virtual IEnumerator onPuzzlesMenuBtnPressed()
	{
		if (!this.pressed)
		{
			this.pressed = true;
			if (puzzlesMenuBtn.GetComponent<AudioSource>())
			{
				puzzlesMenuBtn.GetComponent<AudioSource>().Play();
			}
			showAd(AdPlacement.PuzzleMenu);
			
			yield return StartCoroutine_Auto(BlackFader.instance.fadeIn());
			PopupManager.instance.clearMessages();
			Application.LoadLevel(Scenes.PUZZLE_MENU_PRELOADER);
		}
		yield break;
	}
	
	private IEnumerator startPointsAnim()
	{
		// The count-up starts after a 3-second delay. iTween calls onPointsUpdate and then
		// onPointAnimEnd by name on this object.
		yield return new WaitForSeconds(3f);
		scoreText.GetComponent<AudioSource>().Play();
		iTween.ValueTo(base.gameObject, new Hash { { "from", 0 }, { "to", this.pointsToGive }, { "time", 2 }, { "easetype", "easeInQuad" }, { "onupdate", "onPointsUpdate" }, { "oncomplete", "onPointAnimEnd" }, { "onCompleteTarget", base.gameObject } });
		yield break;
	}
	
	private void onPointsUpdate(int newPointsVal)
	{
		scoreText.text = newPointsVal.ToString();
	}
	
	/// <summary>
	/// Chains the second stage: the highscore sign, if any, and the total count-up start together
	/// once the points count-up ends.
	/// </summary>
	private void onPointAnimEnd()
	{
		if (this.haveHighscore)
		{
			this.startHighscoreSignAnim();
		}
		this.startTotalAnim();
	}
	
	private void startHighscoreSignAnim()
	{
		this.highscoreSign.renderer.enabled = true;
		// MoveFrom and ScaleFrom make the sign drop in from far off and five times larger toward
		// its placed position.
		iTween.MoveFrom(this.highscoreSign, new Hash { { "x", -4 }, { "y", 15 }, { "time", 0.5f }, { "easetype", "easeInQuint" } });
		iTween.ScaleFrom(this.highscoreSign, new Hash { { "x", 5 }, { "y", 5 }, { "time", 0.5f }, { "easetype", "easeInQuint" } });
	}
	
	/// <summary>
	/// Each star in the earned grade is handled in turn, 0.3 s apart. A half-alpha star was earned
	/// before and only brightens, while any other star gets the fly-in.
	/// </summary>
	private IEnumerator animateStars(int starsNow)
	{
		if (starsNow == 100)
		{
			if (this.stars[0].renderer.material.color.a == 0.5f)
			{
				this.beginStarFadeAnim(this.stars[0]);
			}
			else
			{
				StartCoroutine_Auto(this.beginNewStarAnim(this.stars[0]));
			}
		}
		else if (starsNow == 110)
		{
			for (int i = 0; i < this.stars.Length - 1; i++)
			{
				if (this.stars[i].renderer.material.color.a == 0.5f)
				{
					this.beginStarFadeAnim(this.stars[i]);
				}
				else
				{
					StartCoroutine_Auto(this.beginNewStarAnim(this.stars[i]));
				}
				yield return new WaitForSeconds(0.3f);
			}
		}
		else if (starsNow == 111)
		{
			for (int i = 0; i < this.stars.Length; i++)
			{
				if (this.stars[i].renderer.material.color.a == 0.5f)
				{
					this.beginStarFadeAnim(this.stars[i]);
				}
				else
				{
					StartCoroutine_Auto(this.beginNewStarAnim(this.stars[i]));
				}
				yield return new WaitForSeconds(0.3f);
			}
		}
		yield break;
	}
	
	/// <summary>
	/// First step of a three-step pulse: fade to full alpha, then grow 1.2× in onStarFadedIn, then
	/// shrink back in onStarScaledUp.
	/// </summary>
	private void beginStarFadeAnim(GameObject star)
	{
		iTween.FadeTo(star, new Hash { { "alpha", 1 }, { "time", 1 }, { "easetype", "easeInQuint" }, { "oncomplete", "onStarFadedIn" }, { "oncompleteparams", star }, { "onCompleteTarget", base.gameObject } });
	}
	
	private void onStarFadedIn(GameObject star)
	{
		iTween.ScaleTo(star, new Hash { { "x", star.transform.localScale.x * 1.2f }, { "y", star.transform.localScale.y * 1.2f }, { "time", 0.3f }, { "easetype", "linear" }, { "oncomplete", "onStarScaledUp" }, { "oncompleteparams", star }, { "onCompleteTarget", base.gameObject } });
	}
	
	private void onStarScaledUp(GameObject star)
	{
		// Dividing the now-enlarged scale by 1.2 returns the star to its size before the pulse.
		iTween.ScaleTo(star, new Hash { { "x", star.transform.localScale.x / 1.2f }, { "y", star.transform.localScale.y / 1.2f }, { "time", 0.3f }, { "easetype", "linear" } });
	}
	
	private IEnumerator beginNewStarAnim(GameObject star)
	{
		// The star is made visible and fully opaque before it flies in from offset position,
		// rotation and 5× scale over 2 seconds.
		star.renderer.enabled = true;
		Color color = star.renderer.material.color;
		color.a = 1f;
		star.renderer.material.color = color;
		iTween.MoveFrom(star, new Hash { { "x", 0 }, { "y", 18 }, { "z", -13 }, { "time", 2 }, { "easetype", "easeInQuint" } });
		iTween.RotateFrom(star, new Hash { { "x", 0 }, { "y", 180 }, { "z", 180 }, { "time", 2 }, { "easetype", "easeInQuint" } });
		iTween.ScaleFrom(star, new Hash { { "x", 5 }, { "y", 5 }, { "time", 2 }, { "easetype", "easeInQuint" } });
		// The 2-second delay matches the fly-in time, so the shake happens as the star lands,
		// together with the sound and firework after the wait.
		iTween.ShakePosition(Utils.getCamera("HudCam").gameObject, new Hash { { "time", 0.1f }, { "x", 0.3f }, { "y", 0.5f }, { "delay", 2 } });
		yield return new WaitForSeconds(2f);
		star.GetComponent<AudioSource>().Play();
		UnityEngine.Object.Instantiate(this.fireworkPrefab, new Vector3(star.transform.position.x, star.transform.position.y, star.transform.position.z + 1), Quaternion.identity);
		yield break;
	}
	
	private void startTotalAnim()
	{
		// Re-reads the stored points rather than reusing Awake's sums, which exist only when a
		// highscore was saved.
		int total = 0;
		foreach (string id in PuzzleData.PUZZLE_IDS_EASY)
		{
			total += Configuration.pointsForPuzzle(id);
		}
		foreach (string id in PuzzleData.PUZZLE_IDS_MEDIUM)
		{
			total += Configuration.pointsForPuzzle(id);
		}
		foreach (string id in PuzzleData.PUZZLE_IDS_HARD)
		{
			total += Configuration.pointsForPuzzle(id);
		}
		foreach (string id in PuzzleData.PUZZLE_IDS_EXPERT)
		{
			total += Configuration.pointsForPuzzle(id);
		}
		iTween.ValueTo(base.gameObject, new Hash { { "from", 0 }, { "to", total }, { "time", 2 }, { "easetype", "easeInQuad" }, { "onupdate", "onTotalUpdate" }, { "onCompleteTarget", base.gameObject }, { "oncomplete", "onTotalComplete" } });
	}
	
	private void onTotalUpdate(int newTotalVal)
	{
		totalText.text = newTotalVal.ToString();
	}
	
	private void onTotalComplete()
	{
		// The firework is placed one unit nearer the camera than the total text, while star
		// fireworks go one unit behind the star.
		UnityEngine.Object.Instantiate(this.fireworkPrefab, new Vector3(totalText.transform.position.x, totalText.transform.position.y, totalText.transform.position.z - 1), Quaternion.identity);
	}
	
	/// <summary>
	/// Unlike the menu handlers, this one calls no showAd before reloading the puzzle scene.
	/// </summary>
	private IEnumerator onReplayPressed()
	{
		if (this.pressed) yield break;
		this.pressed = true;
		replayBtn.GetComponent<AudioSource>().Play();
		yield return StartCoroutine_Auto(BlackFader.instance.fadeIn());
		PopupManager.instance.clearMessages();
		Application.LoadLevel(Scenes.PUZZLE_SCENE);
		yield break;
	}
	
	private void showAd(AdPlacement type)
	{
		// Only increments the stored ad occurrence counter, and only while ads are not removed.
		// The placement argument is not read here.
		if (!Configuration.adsRemoved())
		{
			Configuration.adOccurrence(Configuration.adOccurrence() + 1);
		}
	}
	
	public virtual void OnDestroy()
	{
		InteractionUtils.removeObject(replayBtn);
		InteractionUtils.removeObject(mainMenuBtn);
		InteractionUtils.removeObject(puzzlesMenuBtn);
	}
}
