namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Gender represents the gender of the user. It is used when making an <see cref="AdRequest"/>
	/// class to give hints to the ad server for which ads to return.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is 0, so a request with no gender set falls back to it.
		/// </summary>
		Unknown = 0, // The gender of the user is unknown.
		Male = 1,    // The user is male.
		Female = 2,  // The user is female.
	};
}
