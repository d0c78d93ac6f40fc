// Stand-in for the Play Games sign-in service behind Unity's Social API: signing in always
// succeeds, and what the game reports or asks to show is printed.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate (Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate (Action<bool> callback)
			{
				authenticated = true;
				Console.WriteLine ("[play games] signed in");
				callback (true);
			}
		}

		static ILocalUser user = new LocalUser ();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine ("[play games] achievement " + achievementID + " " + progress + "%");
			callback (true);
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Console.WriteLine ("[play games] score " + score + " on " + board);
			callback (true);
		}

		public static void ShowAchievementsUI ()
		{
			Console.WriteLine ("[play games] achievements shown");
		}

		public static void ShowLeaderboardUI ()
		{
			Console.WriteLine ("[play games] leaderboard shown");
		}
	}
}
