/*
 * Scene choices passed to Scenes.getScene to pick a level to load.
 */
using System;

[Serializable]
public enum ScenesList : int
{
	THE_FIRST = 0,
	MAIN_MENU = 1,
	PUZZLES_MENU = 2,
	PUZZLE_MENU_PRELOADER = 3,
	PUZZLE_SCENE = 4,
	DIFFICULTY_MENU = 5
}
