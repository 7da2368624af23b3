namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Represents the position of banners when added to views.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Banners are placed only at the top or bottom centre.
		/// </summary>
		Top, // The top center of the screen.
		Bottom, // The bottom center of the screen.
	};
}
