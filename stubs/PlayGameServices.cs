// Stand-in for the Play Games sign-in service: it signs in when asked (or fails when a test says
// so), raises the matching event, and keeps and logs what was unlocked, submitted and shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static bool FailSignIn;
		public static bool SignedIn;
		public static List<string> Unlocked = new List<string>();
		public static Dictionary<string, long> Scores = new Dictionary<string, long>();
		public static string Shown;

		public static void authenticate()
		{
			SignedIn = !FailSignIn;
			Debug.Log("PlayGameServices: sign-in " + (SignedIn ? "succeeded" : "failed"));
			if (SignedIn)
				authenticationSucceededEvent?.Invoke("player");
			else
				authenticationFailedEvent?.Invoke("sign-in failed");
		}

		public static bool isSignedIn()
		{
			return SignedIn;
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			Debug.Log("PlayGameServices: unlocked " + achievementId);
			Unlocked.Add(achievementId);
		}

		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			Debug.Log("PlayGameServices: score " + score + " on " + leaderboardId);
			Scores[leaderboardId] = score;
		}

		public static void showAchievements()
		{
			Shown = "achievements";
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Shown = leaderboardId;
		}
	}
}
