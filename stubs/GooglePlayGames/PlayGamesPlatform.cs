// Stand-in for the Google Play Games services plug-in: sign-in always succeeds, and each call prints
// what it did and calls back true. The namespaces below are those that the menu imports.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		private static PlayGamesPlatform instance;

		public static bool DebugLogEnabled;

		private bool signedIn;

		/// <summary>
		/// Makes the one platform of the run Social.Active.
		/// </summary>
		public static PlayGamesPlatform Activate()
		{
			if (PlayGamesPlatform.instance == null)
			{
				PlayGamesPlatform.instance = new PlayGamesPlatform();
			}
			Social.Active = PlayGamesPlatform.instance;
			return PlayGamesPlatform.instance;
		}

		public ILocalUser localUser
		{
			get
			{
				return this;
			}
		}

		public bool authenticated
		{
			get
			{
				return this.signedIn;
			}
		}

		public void Authenticate(Action<bool> callback)
		{
			this.signedIn = true;
			Console.WriteLine("signed in");
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("achievement " + achievementID);
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("score " + score + " to " + board);
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("achievements shown");
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("leaderboards shown");
		}
	}
}

namespace GooglePlayGames.BasicApi
{
}

namespace GooglePlayGames.BasicApi.SavedGame
{
}

namespace GooglePlayGames.OurUtils
{
}
