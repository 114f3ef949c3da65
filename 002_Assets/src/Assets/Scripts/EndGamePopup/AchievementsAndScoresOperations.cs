/*
 * Keeps one reachable instance that submits scores to LeaderboardService and opens its leaderboard
 * view. The leaderboard ids come from the table that Configuration.AMAZON_BUILD picks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AchievementsAndScoresOperations : MonoBehaviour
{
	static public AchievementsAndScoresOperations instance;
	
	public void Awake(){
		if(instance){
			print("Only one instance of the AchievementsAndScoresOperations script in a scene is allowed");
		}
		else{
			instance = this;
		}
	}
	
	public void reportScore(int score, string board){
		Hashtable ids = Configuration.AMAZON_BUILD ? GameCenterIds.GAME_CIRCLE_LEADERBOARD_IDS : GameCenterIds.GAME_CENTER_LEADERBOARD_IDS;
		string leaderboardId = ids[board] as string;
		
		// A board with no entry gives null from the Hashtable, so the score is logged and dropped.
		if(string.IsNullOrEmpty(leaderboardId)){
			print("No leaderboard id for "+board+", score "+score+" not reported");
			return;
		}
		
		print("Reporting score "+score+" to "+leaderboardId);
		LeaderboardService.submitScore(leaderboardId, score);
	}
	
	public void openLeadeboard(){
		LeaderboardService.showLeaderboards();
	}
}
