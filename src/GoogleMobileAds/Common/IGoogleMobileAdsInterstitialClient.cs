using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Defines a common contract for interstitial ad platform API clients.
	/// </summary>
	internal interface IGoogleMobileAdsInterstitialClient
	{
		/// <summary>
		/// Creates an interstitial ad using the specified ad unit ID.
		/// </summary>
		/// <param name="adUnitId">The AdMob ad unit ID.</param>
		void CreateInterstitialAd(string adUnitId);

		/// <summary>
		/// Loads a new interstitial ad.
		/// </summary>
		/// <param name="request">An <see cref="AdRequest"/> for targeting
		/// information.</param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Determines whether an interstitial is loaded and ready to show.
		/// </summary>
		/// <returns><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</returns>
		bool IsLoaded();

		/// <summary>
		/// Shows the interstitial ad if it is loaded.
		/// </summary>
		void ShowInterstitial();

		/// <summary>
		/// Destroys the interstitial ad.
		/// </summary>
		void DestroyInterstitial();
	}
}
