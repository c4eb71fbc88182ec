/*
 * Enums and client interfaces for the Google Mobile Ads layer. Each ad-format interface follows
 * the same sequence: create the view or ad for an ad unit id, load it with an AdRequest, then
 * show, hide or destroy it. Results arrive through events: loaded, failed to load (with
 * AdFailedToLoadEventArgs), opening, closed and leaving application. Platform implementations sit
 * behind these interfaces.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api {
	/// <summary>
	/// Screen anchors used when a banner or native express view is placed by position instead of by
	/// coordinates.
	/// </summary>
	public enum AdPosition {
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
		Center = 6,
	}

	public enum Gender {
		Unknown = 0,
		Male = 1,
		Female = 2,
	}

	public enum NativeAdType {
		CustomTemplate = 0,
	}
}

namespace GoogleMobileAds.Common {
	/// <summary>
	/// Loads ads and reports either a failure or a custom native template ad through its two
	/// events.
	/// </summary>
	public interface IAdLoaderClient {
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		void LoadAd(AdRequest request);
	}

	public interface IBannerClient {
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		/// <summary>
		/// There are two placement overloads: one anchors the banner to an AdPosition, the other
		/// places it at explicit x and y values.
		/// </summary>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);
		void LoadAd(AdRequest request);
		void ShowBannerView();
		void HideBannerView();
		void DestroyBannerView();
	}

	/// <summary>
	/// Gives access to a loaded custom template ad's text and image assets by key, and records
	/// clicks and impressions.
	/// </summary>
	public interface ICustomNativeTemplateClient {
		string GetTemplateId();
		byte[] GetImageByteArray(string key);
		List<string> GetAvailableAssetNames();
		string GetText(string key);
		void PerformClick(string assetName);
		void RecordImpression();
	}

	public interface IInterstitialClient {
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		/// <summary>
		/// Reports whether a load has completed, so ShowInterstitial can be called only when there
		/// is an ad to show.
		/// </summary>
		bool IsLoaded();
		void ShowInterstitial();
		void DestroyInterstitial();
	}

	public interface IMobileAdsClient {
		/// <summary>
		/// Takes the application id that the other clients depend on.
		/// </summary>
		void Initialize(string appId);
	}

	public interface INativeExpressAdClient {
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
		void LoadAd(AdRequest request);
		void ShowNativeExpressAdView();
		void HideNativeExpressAdView();
		void DestroyNativeExpressAdView();
	}
}
