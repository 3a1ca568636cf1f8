// Stand-in for the ad service (not rebuilt): it shows nothing, keeps which banners are up and
// prints each call on standard output.
using System;
using System.Collections.Generic;

public enum AdsTypeAndDefaultSetting { Pause, levelcomplete }

public class AdsManager
{
	public static AdsManager Instance = new AdsManager();
	public readonly HashSet<string> banners = new HashSet<string>();

	void Banner(string place, bool show)
	{
		if (show) banners.Add(place); else banners.Remove(place);
		Console.WriteLine("ad: " + (show ? "show" : "destroy") + " banner " + place);
	}

	public void ShowAdmobBannerAtBottomLeft() => Banner("BottomLeft", true);
	public void ShowAdmobBannerAtBottomRight() => Banner("BottomRight", true);
	public void ShowAdmobBannerAtTopLeft() => Banner("TopLeft", true);
	public void ShowAdmobBannerAtTopRight() => Banner("TopRight", true);
	public void DestroyAdmobBannerAtBottomLeft() => Banner("BottomLeft", false);
	public void DestroyAdmobBannerAtBottomRight() => Banner("BottomRight", false);
	public void DestroyAdmobBannerAtTopLeft() => Banner("TopLeft", false);
	public void DestroyAdmobBannerAtTopRight() => Banner("TopRight", false);

	public void ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting type) => Console.WriteLine("ad: " + type + " interstitial");
	public void ShowLevelFailedAds() => Console.WriteLine("ad: level failed interstitial");
}
