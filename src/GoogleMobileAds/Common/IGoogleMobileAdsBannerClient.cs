using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Defines a common contract for banner ad platform API clients.
	/// </summary>
	internal interface IGoogleMobileAdsBannerClient
	{
		/// <summary>
		/// Creates a banner view using the specified ad unit ID, ad size, and ad
		/// position.
		/// </summary>
		/// <param name="adUnitId">The AdMob ad unit ID.</param>
		/// <param name="adSize">Size of the ad.</param>
		/// <param name="position">Position of the ad.</param>
		void CreateBannerView(string adUnitId, AdSize adSize,
		                      AdPosition position);

		/// <summary>
		/// Loads a new banner ad.
		/// </summary>
		/// <param name="request">An <see cref="AdRequest"/> for targeting
		/// information.</param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Displays the previously added banner view.
		/// </summary>
		void ShowBannerView();

		/// <summary>
		/// Hides the banner view.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Destroys a banner view.
		/// </summary>
		void DestroyBannerView();
	}
}
