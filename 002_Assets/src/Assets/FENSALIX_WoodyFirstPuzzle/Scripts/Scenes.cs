/*
 * Holds the game's scene names as static strings and maps each ScenesList value to one of them
 * through getScene.
 */
using UnityEngine;

[System.Serializable]
public class Scenes : MonoBehaviour
{	
	static public string THE_FIRST = "TheFirst";
	static public string MAIN_MENU = "MainMenuScene";
	static public string DIFFICULTY_MENU = "DifficultyMenu";
	static public string PUZZLES_MENU = "PuzzlesMenu";
	static public string PUZZLE_MENU_PRELOADER = "PuzzleMenuPreloader";
	static public string PUZZLE_SCENE = "SlideMeOut";
	
	/// <summary>
	/// Reads the static fields at call time, so a reassigned field changes the result; a value not
	/// handled by the switch returns null.
	/// </summary>
	static public string getScene(ScenesList type){
		string scene = null;
		
		switch(type){
			case ScenesList.THE_FIRST:
				scene = THE_FIRST;
				break;
			
			case ScenesList.MAIN_MENU:
				scene = MAIN_MENU;
				break;
				
			case ScenesList.PUZZLES_MENU:
				scene = PUZZLES_MENU;
				break;
				
			case ScenesList.PUZZLE_MENU_PRELOADER:
				scene = PUZZLE_MENU_PRELOADER;
				break;
				
			case ScenesList.PUZZLE_SCENE:
				scene = PUZZLE_SCENE;
				break;
				
			case ScenesList.DIFFICULTY_MENU:
				scene = DIFFICULTY_MENU;
				break;	
		}
		return scene;
	}
}
