// Stand-in for the Pokkt video-ad SDK: caching and showing answer at once through the SDK's
// events. A test can switch ads off (caching and showing fail) or make only rewarded videos
// fail to show.
using System;

namespace Pokkt.PokktAds
{
	public static class PokktConfigure
	{
		public static string screenName = "default";
	}

	public static class VideoAd
	{
		/// <summary>False makes every cache and show request fail.</summary>
		public static bool adsOn = true;
		/// <summary>False makes rewarded videos fail to show while caching still succeeds.</summary>
		public static bool rewardedShows = true;

		public static event Action<string, bool, float> AdCachingCompletedEvent;
		public static event Action<string, bool, string> AdCachingFailedEvent;
		public static event Action<string, bool> AdDisplayedEvent;
		public static event Action<string, bool, string> AdFailedToShowEvent;
		public static event Action<string, bool> AdSkippedEvent;
		public static event Action<string, bool> AdCompletedEvent;
		public static event Action<string, bool> AdClosedEvent;
		public static event Action<string, float> AdGratifiedEvent;

		/// <summary>Drops every subscriber and switches ads back on, for a new start of the game.</summary>
		public static void Reset ()
		{
			AdCachingCompletedEvent = null;
			AdCachingFailedEvent = null;
			AdDisplayedEvent = null;
			AdFailedToShowEvent = null;
			AdSkippedEvent = null;
			AdCompletedEvent = null;
			AdClosedEvent = null;
			AdGratifiedEvent = null;
			adsOn = true;
			rewardedShows = true;
		}

		public static void CacheRewarded (string screenName)
		{
			Cache (screenName, true);
		}

		public static void CacheNonRewarded (string screenName)
		{
			Cache (screenName, false);
		}

		public static void ShowRewarded (string screenName)
		{
			Show (screenName, true);
		}

		public static void ShowNonRewarded (string screenName)
		{
			Show (screenName, false);
		}

		static void Cache (string screenName, bool isRewarded)
		{
			if (adsOn) {
				Console.WriteLine ("[ads] " + Kind (isRewarded) + " video cached");
				if (AdCachingCompletedEvent != null) {
					AdCachingCompletedEvent (screenName, isRewarded, 0f);
				}
			} else {
				Console.WriteLine ("[ads] " + Kind (isRewarded) + " video could not be cached");
				if (AdCachingFailedEvent != null) {
					AdCachingFailedEvent (screenName, isRewarded, "no fill");
				}
			}
		}

		static void Show (string screenName, bool isRewarded)
		{
			if (!adsOn || (isRewarded && !rewardedShows)) {
				Console.WriteLine ("[ads] " + Kind (isRewarded) + " video failed to show");
				if (AdFailedToShowEvent != null) {
					AdFailedToShowEvent (screenName, isRewarded, "not available");
				}
				return;
			}
			Console.WriteLine ("[ads] " + Kind (isRewarded) + " video shown to the end");
			if (AdDisplayedEvent != null) {
				AdDisplayedEvent (screenName, isRewarded);
			}
			if (AdCompletedEvent != null) {
				AdCompletedEvent (screenName, isRewarded);
			}
			if (AdClosedEvent != null) {
				AdClosedEvent (screenName, isRewarded);
			}
		}

		static string Kind (bool isRewarded)
		{
			return isRewarded ? "rewarded" : "non-rewarded";
		}
	}
}
