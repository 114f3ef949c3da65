/*
 * Holds text fields for a puzzle's coins, amount and type.
 */
using System;
using UnityEngine;

[Serializable]
public class PuzzleInfoFrame : MonoBehaviour
{
	public TextMesh coinsText;
	public TextMesh amountText;
	public TextMesh typeText;

	public PuzzleInfoFrame()
	{
	}

}
