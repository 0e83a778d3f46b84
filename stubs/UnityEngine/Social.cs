// Stand-in for the Unity engine's Social API: it forwards each call to Social.Active, the platform
// that a plug-in such as Play Games makes active.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Stays null until a platform sets it, so each call below throws before then; Unity's
		/// Social.Active instead creates a default platform when first read.
		/// </summary>
		public static ISocialPlatform Active;

		public static ILocalUser localUser
		{
			get
			{
				return Social.Active.localUser;
			}
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Social.Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Social.Active.ReportScore(score, board, callback);
		}

		public static void ShowAchievementsUI()
		{
			Social.Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Social.Active.ShowLeaderboardUI();
		}
	}
}
