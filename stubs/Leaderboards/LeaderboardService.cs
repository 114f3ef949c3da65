// Stand-in for the leaderboard sign-in service that AchievementsAndScoresOperations reports to: keeps each board's best score and counts openings.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeaderboardService
{
	static readonly Dictionary<string, long> best = new Dictionary<string, long>();
	static public int timesShown;

	static LeaderboardService() { Host.OnReset += () => { best.Clear(); timesShown = 0; }; }

	static public void submitScore(string leaderboardId, long score)
	{
		if (score > bestScore(leaderboardId)) best[leaderboardId] = score;
		Console.WriteLine($"Leaderboard {leaderboardId}: score {score} submitted, best {bestScore(leaderboardId)}");
	}

	static public long bestScore(string leaderboardId) { return best.TryGetValue(leaderboardId, out long s) ? s : 0; }

	static public void showLeaderboards() { timesShown++; Console.WriteLine("Leaderboards shown"); }
}
