// Stand-in for the Google Mobile Ads plug-in: an ad loads at once, and showing it is printed.
using System;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			this.loaded = true;
		}

		public bool IsLoaded()
		{
			return this.loaded;
		}

		public void Show()
		{
			Console.WriteLine("interstitial shown");
		}

		public void Destroy()
		{
			this.loaded = false;
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
	}
}
