// Stand-in for the Google Mobile Ads plug-in, an ad service that is not rebuilt: a banner records that it was loaded, shown and destroyed and reaches no network.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		/// <summary>The last banner made, for the test side to read.</summary>
		public static BannerView last;
		public bool loaded, shown, destroyed;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { last = this; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public void Show() { shown = true; }
		public void Destroy() { destroyed = true; }
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
