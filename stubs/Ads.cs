// Stand-ins for the ad plug-ins (AdMob's "admob" package, Heyzap, Unity Ads): no ad network here.
// Each action prints one line; every ad reports itself ready, and a rewarded video reports
// itself watched to the end.
using System;

namespace admob
{
	public enum AdSize { Banner }

	public enum AdPosition { TOP_LEFT, BOTTOM_LEFT }

	public class Admob
	{
		static readonly Admob instance = new Admob ();

		public static Admob Instance ()
		{
			return instance;
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName)
		{
			Engine.Print ("[ad] AdMob banner " + instanceName + " shown at " + position);
		}

		public void removeBanner (string instanceName)
		{
			Engine.Print ("[ad] AdMob banner " + instanceName + " removed");
		}

		public bool isInterstitialReady ()
		{
			return true;
		}

		public void loadInterstitial ()
		{
			Engine.Print ("[ad] AdMob interstitial loaded");
		}

		public void showInterstitial ()
		{
			Engine.Print ("[ad] AdMob interstitial shown");
		}
	}
}

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool IsAvailable ()
		{
			return true;
		}

		public static void fetch ()
		{
			Engine.Print ("[ad] Heyzap interstitial fetched");
		}

		public static void show ()
		{
			Engine.Print ("[ad] Heyzap interstitial shown");
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady ()
		{
			return true;
		}

		public static void Show ()
		{
			Engine.Print ("[ad] Unity Ads interstitial shown");
		}

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Engine.Print ("[ad] Unity Ads " + placementId + " watched to the end");
			showOptions.resultCallback (ShowResult.Finished);
		}
	}

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}
}
