/*
 * Horizontal alignment choices: left, right or center.
 */
using System;

[Serializable]
public enum HAlign : int
{
	Left = 0,
	Right = 1,
	Center = 2
}
