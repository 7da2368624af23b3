// Stand-in for the Google Mobile Ads plugin and its ad service: BannerView, AdRequest and AdSize
// under the plugin's names, working through the game's IGoogleMobileAdsBannerClient, which
// BannerClient implements by keeping the banner's state. No ads, no network.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView {
		internal readonly IGoogleMobileAdsBannerClient client = new BannerClient();

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { client.CreateBannerView(adUnitId, adSize, position); }

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show() { client.ShowBannerView(); }
		public void Hide() { client.HideBannerView(); }
		public void Destroy() { client.DestroyBannerView(); }
	}
}

namespace GoogleMobileAds.Common {
	internal class BannerClient : IGoogleMobileAdsBannerClient {
		internal bool loaded, shown;

		public void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position) {
			shown = true;
			Console.WriteLine("ads: banner made for " + adUnitId + " at the " + position.ToString().ToLowerInvariant());
		}

		public void LoadAd(Api.AdRequest request) { loaded = true; }
		public void ShowBannerView() { shown = true; }
		public void HideBannerView() { shown = false; }
		public void DestroyBannerView() { loaded = shown = false; }
	}
}
