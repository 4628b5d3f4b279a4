// Stand-in for the Play Games sign-in service (Prime31): signing in always succeeds on this machine;
// scores, achievements and the boards are printed.
using System;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;

		public static bool isSignedIn() { return signedIn; }

		public static void authenticate()
		{
			signedIn = true;
			// The event fires inside authenticate, before it returns. On a device, the sign-in
			// answer arrives later.
			GPGManager.Raise(true);
		}

		public static void signOut()
		{
			signedIn = false;
			GPGManager.Raise(false);
		}

		public static void submitScore(string leaderboardId, long score, string tag) { Console.WriteLine("play games: score " + score + " to " + leaderboardId); }

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Console.WriteLine("play games: unlocked " + achievementId); }

		public static void incrementAchievement(string achievementId, int numSteps) { Console.WriteLine("play games: " + numSteps + " steps of " + achievementId); }

		public static void showLeaderboards() { Console.WriteLine("play games: leaderboards"); }

		public static void showAchievements() { Console.WriteLine("play games: achievements"); }
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action userSignedOutEvent;

		internal static void Raise(bool signedIn)
		{
			if(signedIn && authenticationSucceededEvent != null) authenticationSucceededEvent("");
			if(!signedIn && userSignedOutEvent != null) userSignedOutEvent();
		}
	}
}
