/*
 * Lights star renderers for one puzzle from its stored result: 100 lights the first star, 110 all
 * but the last, and 111 every star. Any other value leaves them as they are.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StarsIcons : MonoBehaviour
{
	public string puzzleId;
	public GameObject[] stars;
	private Hashtable puzzleData;

	public StarsIcons()
	{
	}

  public virtual void Start()
  {
    this.puzzleData = (Hashtable) PuzzleData.PUZZLE_DATA[this.puzzleId];
    int score = Configuration.resultForPuzzle(this.puzzleId);
    if (score == 100)
    {
      this.stars[0].renderer.enabled = true;
    }
    else if (score == 110)
    {
      // With three stars, 110 lights stars 0 and 1.
      int i = 0;
      while (i < this.stars.Length - 1)
      {
        this.stars[i].renderer.enabled = true;
        i++;
      }
    }
    else if (score == 111)
    {
      for (int i = 0; i < this.stars.Length; i++)
      {
        this.stars[i].renderer.enabled = true;
      }
    }
  }

}
