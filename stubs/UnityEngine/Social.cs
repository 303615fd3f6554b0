// Stand-in for Unity's Social API and Game Center: the device's game service, whose player signs in;
// what it is asked to show or report is recorded.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { Today, Week, AllTime }

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }
			/// <summary>
			/// Authentication always succeeds at once in this stub; in Unity the result comes from
			/// the platform's game service and may be false.
			/// </summary>
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}

		public static ILocalUser localUser { get; } = new LocalUser();

		public static void ShowAchievementsUI() { Engine.Record("game service: achievements shown"); }
		public static void ShowLeaderboardUI() { Engine.Record("game service: leaderboard shown"); }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Engine.Record("game service: score " + score + " to " + board);
			callback(localUser.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Engine.Record("game service: achievement " + achievementID + " at " + progress + "%");
			callback(localUser.authenticated);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner(bool value) { }
		public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope) { Engine.Record("game service: leaderboard " + leaderboardID + " shown"); }
	}
}
