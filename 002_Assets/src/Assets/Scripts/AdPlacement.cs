/*
 * Names the two ad placements, main menu and puzzle menu, as ints.
 */
using System;

[Serializable]
public enum AdPlacement : int
{
	MainMenu = 0,
	PuzzleMenu = 1
}
