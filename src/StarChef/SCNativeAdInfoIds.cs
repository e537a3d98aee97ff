/*
 * Native ad info ids that start at 6 and count up by one, from eSCNativeAdInfoIdChefStore1 = 6 to
 * eSCNativeAdAsInterstitialLevel46Above = 17, so none equals 0.
 */
namespace StarChef
{
	public enum SCNativeAdInfoIds
	{
		eSCNativeAdInfoIdChefStore1 = 6,
		eSCNativeAdInfoIdChefStore2,
		eSCNativeAdInfoIdFoodTruck1,
		eSCNativeAdInfoIdFoodTruck2,
		eSCNativeAdAsInterstitialOnLaunch,
		eSCNativeAdAsInterstitialAchievementClaim,
		eSCNativeAdAsInterstitialRestaurantReturn,
		eSCNativeAdAsInterstitialNonIAP,
		eSCNativeAdAsInterstitialLevel16to25,
		eSCNativeAdAsInterstitialLevel26to35,
		eSCNativeAdAsInterstitialLevel36to45,
		eSCNativeAdAsInterstitialLevel46Above
	}
}
