/*
 * Shows the total points over all puzzles of the last played difficulty, writing the same number
 * to the main text and to its shadow.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreText : MonoBehaviour
{
	public TextMesh scoreText;
	public TextMesh scoreTextShadow;

	public ScoreText()
	{
	}

  public virtual void Start()
  {
    string[] ids = null;
    int difficulty = Configuration.lastPlayedDifficulty();
    if (difficulty == (int) Difficulty.Easy)
    {
      ids = PuzzleData.PUZZLE_IDS_EASY;
    }
    else if (difficulty == (int) Difficulty.Medium)
    {
      ids = PuzzleData.PUZZLE_IDS_MEDIUM;
    }
    else if (difficulty == (int) Difficulty.Hard)
    {
      ids = PuzzleData.PUZZLE_IDS_HARD;
    }
    else if (difficulty == (int) Difficulty.Expert)
    {
      ids = PuzzleData.PUZZLE_IDS_EXPERT;
    }
    // Every id in the list is summed without any per-entry difficulty check; per-puzzle points of
    // 30, 0 and 50 show as 80.
    int points = 0;
    for (int i = 0; i < ids.Length; i++)
    {
      string puzzleId = ids[i];
      points += Configuration.pointsForPuzzle(puzzleId);
    }
    this.scoreText.text = points.ToString();
    this.scoreTextShadow.text = points.ToString();
  }

}
