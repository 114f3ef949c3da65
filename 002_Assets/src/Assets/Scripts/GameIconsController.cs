/*
 * On Awake, spawns one puzzle icon for each puzzle of the last played difficulty. The icons fill a
 * two-row grid column by column and are parented under this object. Each icon gets its puzzle id,
 * its default unlock and coming-soon flags, and a running level index. It also gets references to
 * this object's ScrollingScript and to the menu script.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GameIconsController : MonoBehaviour
{
  [NonSerialized]
public static float ICON_WIDTH = 3.92f;

private float ICON_HEIGHT = 4.26f;

private float V_OFFSET = 0.1f;

[NonSerialized]
public static float H_SPACING = -0.2f;

public GameObject gameIconPrefab;

public PuzzlesMenuMain mainScript;

public virtual void Awake()
{
  this.buildGameIcons();
}

private void buildGameIcons()
{
  string[] PUZZLE_IDS = null;
  int difficulty = Configuration.lastPlayedDifficulty();
  if (difficulty == (int) Difficulty.Easy)
  {
    PUZZLE_IDS = PuzzleData.PUZZLE_IDS_EASY;
  }
  else if (difficulty == (int) Difficulty.Medium)
  {
    PUZZLE_IDS = PuzzleData.PUZZLE_IDS_MEDIUM;
  }
  else if (difficulty == (int) Difficulty.Hard)
  {
    PUZZLE_IDS = PuzzleData.PUZZLE_IDS_HARD;
  }
  else if (difficulty == (int) Difficulty.Expert)
  {
    PUZZLE_IDS = PuzzleData.PUZZLE_IDS_EXPERT;
  }
  int count = PUZZLE_IDS.Length;
  int level = 0;
  for (int i = 0; i < count; i++)
  {
    string puzzleId = PUZZLE_IDS[i];
    Hashtable puzzleData = (Hashtable) PuzzleData.PUZZLE_DATA[puzzleId];
    // Only entries whose stored difficulty equals the last played one get an icon, and level
    // counts only those, so skipped ids leave no gap.
    if (RuntimeServices.EqualityOperator(puzzleData["difficulty"], Configuration.lastPlayedDifficulty()))
    {
      // The values are written onto the prefab's component, not onto the clone made below.
      GameIcon gIcon = (GameIcon) gameIconPrefab.GetComponent("GameIcon");
      gIcon.scrollerScript = (ScrollingScript) this.gameObject.GetComponent(typeof(ScrollingScript));
      gIcon.mainScript = this.mainScript;
      gIcon.puzzleId = puzzleId;
      gIcon.unlockedDefault = RuntimeServices.UnboxBoolean(puzzleData["unlockedDefault"]);
      gIcon.commingSoon = RuntimeServices.UnboxBoolean(puzzleData["commingSoon"]);
      gIcon.level = level;
      // Level 0 goes to row 1, level 1 to row 0, level 2 to row 1 of column 1: two icons per
      // column.
      int row = Mathf.Abs(level % 2 - 1);
      int col = level / 2;
      // Column 1 sits at x = 3.92 - 0.2 = 3.72 and row 1 at y = 4.26 + 0.1 = 4.36, in world space;
      // setting the parent afterward keeps that position.
      GameObject g = (GameObject) UnityEngine.Object.Instantiate(this.gameIconPrefab, new Vector3(col * (GameIconsController.ICON_WIDTH + GameIconsController.H_SPACING), row * ICON_HEIGHT + V_OFFSET, 0), Quaternion.identity);
      g.transform.parent = this.transform;
      level++;
    }
  }
}

}
