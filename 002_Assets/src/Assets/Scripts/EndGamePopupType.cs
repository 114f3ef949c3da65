/*
 * Kinds of end-of-game popup; only a win kind exists.
 */
using System;

[Serializable]
public enum EndGamePopupType : int
{
	Win = 0
}
