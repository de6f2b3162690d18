// Stand-in for the Google Mobile Ads banner and interstitial: each shows nothing and counts the
// times it was asked to show.
namespace GoogleMobileAds.Api
{
	public class AdView
	{
		public int shown;
		public void Show () { shown++; }
	}

	public class BannerView : AdView { }

	public class InterstitialAd : AdView { }
}
