using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Makes the banner once per run, for the ad unit id that the menu scene gives it, and loads it;
/// the other scripts show and hide it through bannerView.
/// </summary>
public class AdmobScript : MonoBehaviour {
	public string adUnitId;
	public static BannerView bannerView;

	void Start () {
		if (bannerView == null) {
			bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
			bannerView.LoadAd(new AdRequest.Builder().Build());
		}
		bannerView.Show();
	}
}
