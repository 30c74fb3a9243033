// Stand-in for the Google Play Games plugin (PlayGameServices, GPGManager, GPGAchievementMetadata):
// the sign-in service isn't rebuilt. Signing in always succeeds, best scores and the achievements'
// states are kept in memory, and the leaderboards and achievements views are printed.
using System;
using System.Collections.Generic;
using System.Linq;

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;
	public static event Action userSignedOutEvent;
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;

	internal static void AuthenticationSucceeded(string userId)
	{
		if (authenticationSucceededEvent != null) authenticationSucceededEvent(userId);
	}

	internal static void AuthenticationFailed(string error)
	{
		if (authenticationFailedEvent != null) authenticationFailedEvent(error);
	}

	internal static void UserSignedOut()
	{
		if (userSignedOutEvent != null) userSignedOutEvent();
	}

	internal static void SubmitScoreSucceeded(string leaderboardId, Dictionary<string, object> result)
	{
		if (submitScoreSucceededEvent != null) submitScoreSucceededEvent(leaderboardId, result);
	}

	// The game's process ends: no handler stays attached.
	internal static void Detach()
	{
		authenticationSucceededEvent = null;
		authenticationFailedEvent = null;
		userSignedOutEvent = null;
		submitScoreSucceededEvent = null;
	}
}

public class GPGAchievementMetadata
{
	public string achievementId;
	public string name;
	// 0 unlocked, 1 revealed, 2 hidden
	public int state;
	public int completedSteps;
	internal int numberOfSteps;
}

public static class PlayGameServices
{
	static bool signedIn;
	static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
	static List<GPGAchievementMetadata> achievements = Configuration();

	// The achievements as the service is configured for this game; the incremental ones have steps.
	static List<GPGAchievementMetadata> Configuration()
	{
		var steps = new Dictionary<string, int> { { "100_GAMES", 100 }, { "2500_COMBOS", 2500 }, { "250_HAPPY", 250 } };
		string[] ids = { "FIRST_GAME", "HAPPY_COMBO", "100_GAMES", "2500_COMBOS", "250_HAPPY", "LEVEL1_5000", "LEVEL1_7500", "LEVEL2_5000", "LEVEL2_7500", "LEVEL3_5000", "LEVEL3_7500", "LEVEL4_5000", "LEVEL4_7500" };
		return ids.Select(id => new GPGAchievementMetadata { achievementId = "ACHIEVEMENT_ID_" + id, name = id, state = 1, numberOfSteps = steps.ContainsKey(id) ? steps[id] : 0 }).ToList();
	}

	// A new run of the game: signed out, with no handlers; the service keeps its records.
	internal static void Restart()
	{
		signedIn = false;
		GPGManager.Detach();
	}

	// A service with no records at all.
	internal static void Reset()
	{
		Restart();
		bestScores.Clear();
		achievements = Configuration();
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void authenticate()
	{
		signedIn = true;
		GPGManager.AuthenticationSucceeded("player");
	}

	public static void signOut()
	{
		signedIn = false;
		GPGManager.UserSignedOut();
	}

	public static void submitScore(string leaderboardId, long score)
	{
		long best;
		bestScores[leaderboardId] = bestScores.TryGetValue(leaderboardId, out best) ? Math.Max(best, score) : score;
		GPGManager.SubmitScoreSucceeded(leaderboardId, new Dictionary<string, object> { { "score", score } });
	}

	public static List<GPGAchievementMetadata> getAllAchievementMetadata()
	{
		return signedIn ? achievements : new List<GPGAchievementMetadata>();
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		achievements.First(a => a.achievementId == achievementId).state = 0;
	}

	public static void incrementAchievement(string achievementId, int numSteps)
	{
		GPGAchievementMetadata achievement = achievements.First(a => a.achievementId == achievementId);
		achievement.completedSteps = Math.Min(achievement.completedSteps + numSteps, achievement.numberOfSteps);
		if (achievement.completedSteps == achievement.numberOfSteps)
		{
			achievement.state = 0;
		}
	}

	public static void showLeaderboards()
	{
		Console.WriteLine("leaderboards:" + string.Concat(bestScores.Select(s => " " + s.Key + "=" + s.Value)));
	}

	public static void showAchievements()
	{
		Console.WriteLine("achievements:" + string.Concat(achievements.Select(a => " " + a.name + "=" + a.state + "/" + a.completedSteps)));
	}
}
