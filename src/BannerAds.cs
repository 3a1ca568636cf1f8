/*
 * Shows three AdMob banners while this object is enabled and destroys them when it is disabled.
 * Both steps run only when the saved "Removeads" value is 0, which is also what an unset key
 * returns.
 */
using UnityEngine;

public class BannerAds : MonoBehaviour {

	void OnEnable(){
		if (PlayerPrefs.GetInt ("Removeads") == 0) {
			AdsManager.Instance.ShowAdmobBannerAtBottomRight ();
			AdsManager.Instance.ShowAdmobBannerAtTopLeft ();
			AdsManager.Instance.ShowAdmobBannerAtTopRight ();
		}
	}

	void OnDisable(){
		if (PlayerPrefs.GetInt ("Removeads") == 0) {
			AdsManager.Instance.DestroyAdmobBannerAtBottomRight ();
			AdsManager.Instance.DestroyAdmobBannerAtTopLeft ();
			AdsManager.Instance.DestroyAdmobBannerAtTopRight ();
		}
	}
}
