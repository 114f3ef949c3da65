/*
 * Fills the heading of the level selection screen with the localized difficulty name inserted into
 * the "choose level" string. The same text goes to the main mesh and its shadow. A difficulty
 * outside the four cases passes a null argument to the localizer.
 */
using UnityEngine;

public class ChooseLevelText : MonoBehaviour {
	public TextMesh chooseLevelText;
	public TextMesh chooseLevelShadow;

	public void Start () {
		string _difficultyString = null;
		var difficulty = Configuration.lastPlayedDifficulty();
		if(difficulty == (int)Difficulty.Easy)
			_difficultyString = Localizer.getString("puzzleMenu_easy");
		else if(difficulty == (int)Difficulty.Medium)
			_difficultyString = Localizer.getString("puzzleMenu_medium");
		else if(difficulty == (int)Difficulty.Hard)
			_difficultyString = Localizer.getString("puzzleMenu_hard");
		else if(difficulty == (int)Difficulty.Expert)
			_difficultyString = Localizer.getString("puzzleMenu_expert");
		
		chooseLevelText.text = Localizer.getString("puzzleMenu_chooseLevel", new string[] { _difficultyString });
		chooseLevelShadow.text = Localizer.getString("puzzleMenu_chooseLevel", new string[] { _difficultyString });
	}

}
