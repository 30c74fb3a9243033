// Stand-in for the AdMob plugin (AdMobAndroid, AdMobAndroidAd, AdMobAdPlacement, AdBinding): the ad
// service isn't rebuilt, so no ad is fetched; each banner and its removal are printed.
using System;

public enum AdMobAndroidAd
{
	phone320x50,
	tablet728x90
}

public enum AdMobAdPlacement
{
	BottomCenter
}

public static class AdMobAndroid
{
	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Console.WriteLine("banner " + type.ToString().Substring(type.ToString().Length - 6) + " " + placement);
	}

	public static void destroyBanner()
	{
		Console.WriteLine("banner removed");
	}
}

public static class AdBinding
{
	public static void createAdBanner(bool bannerOnBottom)
	{
		Console.WriteLine("banner " + (bannerOnBottom ? "bottom" : "top"));
	}
}
