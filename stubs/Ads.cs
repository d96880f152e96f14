// Plain stand-ins for three ad SDKs: Unity Ads (UnityEngine.Advertisements), Heyzap and AdMob (admob).
// Nothing is ready unless a test says so through `ready`; a show writes one line saying what would show.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;

		public static bool IsReady()
		{
			return ready;
		}

		public static void Show()
		{
			System.Console.WriteLine("Unity Ads: showing an ad");
		}
	}
}

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool ready;

		public static bool IsAvailable()
		{
			return ready;
		}

		public static void fetch()
		{
		}

		public static void show()
		{
			System.Console.WriteLine("Heyzap: showing an interstitial");
		}
	}
}

namespace admob
{
	public enum AdSize
	{
		Banner,
		MediumRectangle,
	}

	public enum AdPosition
	{
		BOTTOM_LEFT,
		MIDDLE_LEFT,
	}

	public class Admob
	{
		static readonly Admob instance = new Admob();
		public static bool ready;

		public static Admob Instance()
		{
			return instance;
		}

		public bool isInterstitialReady()
		{
			return ready;
		}

		public void showInterstitial()
		{
			System.Console.WriteLine("AdMob: showing an interstitial");
		}

		public void loadInterstitial()
		{
		}

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
		{
			System.Console.WriteLine("AdMob: showing a " + size + " banner at " + position);
		}
	}
}
