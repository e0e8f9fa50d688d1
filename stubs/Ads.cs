// Stand-in for the ad networks: AdMob (GoogleMobileAds.Api) and Unity Ads (UnityEngine.Advertisements).
// No network: requests load at once, and what a player would see is printed.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId)
		{
			Console.WriteLine("[AdMob] initialized " + appId);
		}
	}

	public enum AdPosition { Top, Bottom }

	public enum Gender { Unknown, Male, Female }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			/// <summary>
			/// Each setter drops its argument, unlike the AdMob builder, which keeps the test
			/// devices, keywords, gender, birthday and extras it is given for the request.
			/// </summary>
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	/// <summary>The events both ad kinds raise, and the id they were made with.</summary>
	public abstract class AdView
	{
		public readonly string adUnitId;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected AdView(string adUnitId) { this.adUnitId = adUnitId; }

		protected void Raise(EventHandler<EventArgs> handler)
		{
			if (handler != null) handler(this, EventArgs.Empty);
		}

		protected void Loaded() { Raise(OnAdLoaded); }
		protected void Opened() { Raise(OnAdOpening); }
		protected void Closed() { Raise(OnAdClosed); }
	}

	public class BannerView : AdView
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { }

		public void LoadAd(AdRequest request) { Loaded(); }
		public void Show() { Console.WriteLine("[AdMob] banner shown"); }
		public void Hide() { Console.WriteLine("[AdMob] banner hidden"); }
		public void Destroy() { Console.WriteLine("[AdMob] banner destroyed"); }
	}

	public class InterstitialAd : AdView
	{
		bool loaded;

		public InterstitialAd(string adUnitId) : base(adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Loaded();
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("[AdMob] interstitial shown");
			// Closing follows opening at once and OnAdLeavingApplication is never raised; in
			// AdMob, OnAdClosed waits until the player dismisses the ad.
			Opened();
			Closed();
		}

		public void Destroy() { loaded = false; }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show()
		{
			Console.WriteLine("[Unity Ads] ad shown");
		}
	}
}
