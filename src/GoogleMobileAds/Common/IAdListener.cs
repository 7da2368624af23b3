using UnityEngine;
using System;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Base interface holding common event handlers fired for all ad formats.
	/// </summary>
	internal interface IAdListener
	{
		/// <summary>
		/// Called when an ad is loaded.
		/// </summary>
		void FireAdLoaded();

		/// <summary>
		/// Called when an ad request fails.
		/// </summary>
		/// <param name="message">String representing the error message.</param>
		void FireAdFailedToLoad(string message);

		/// <summary>
		/// Called when an ad opens an overlay that covers the screen.
		/// </summary>
		void FireAdOpened();

		/// <summary>
		/// Called when an ad is clicked and going to start a new Activity that will
		/// leave the application (e.g. breaking out to the Browser or Market).
		/// </summary>
		void FireAdLeftApplication();

		/// <summary>
		/// Called when an Activity corresponding to an ad is about to return to the
		/// application from an overlay.
		/// </summary>
		void FireAdClosing();

		/// <summary>
		/// Called when the user is about to return to the application after an ad
		/// click.
		/// </summary>
		void FireAdClosed();
	}
}
