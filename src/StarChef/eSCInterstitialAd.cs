/*
 * Which interstitial ad provider to use, with None as the zero default.
 */
namespace StarChef
{
	public enum eSCInterstitialAd
	{
		eSCInterstitialAdNone,
		eSCInterstitialAdChartboost,
		eSCInterstitialAdFacebook,
		eSCInterstitialAdTapjoy
	}
}
