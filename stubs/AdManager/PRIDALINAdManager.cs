// Stand-in for PRIDALINAdManager (the Google ad service): prints each ad request and keeps the banner's state.
using UnityEngine;

public static class PRIDALINAdManager
{
	/// Whether the banner is showing (last ShowAds call); false until the first call.
	public static bool BannerShown { get; private set; }

	public static void LoadGoogleInterstisialDelay()
	{
		Host.Log?.WriteLine("AdManager: load interstitial");
	}

	public static void ShowGoogleLoadGoogleInterstisial()
	{
		Host.Log?.WriteLine("AdManager: show interstitial");
	}

	public static void ShowAds(bool show)
	{
		BannerShown = show;
		Host.Log?.WriteLine("AdManager: banner " + (show ? "shown" : "hidden"));
	}
}
