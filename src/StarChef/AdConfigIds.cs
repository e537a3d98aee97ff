/*
 * Two enumerations of numbered ad configuration ids, one for banner placements and one for
 * interstitial placements. Both start at 1, so a default-initialized value of either type is 0 and
 * matches no named member.
 */
using UnityEngine;

namespace StarChef
{
	public enum SCBannerAdConfigId
	{
		eSCBannerAdConfigIdFortuneHut = 1,
		eSCBannerAdConfigIdJoeService = 2,
		eSCBannerAdConfigIdSupermarket = 3,
		eSCBannerAdConfigIdChefCircle = 4,
		eSCBannerAdConfigIdGifts = 5,
		eSCBannerAdConfigIdAppliance = 6,
		eSCBannerAdConfigIdDecor = 7,
		eSCBannerAdConfigIdTableSet = 8,
		eSCBannerAdConfigIdStaffs = 9,
		eSCBannerAdConfigIdFarmItems = 10,
	}

	public enum SCInterstitialAdConfigId
	{
		eSCInterstitialAdConfigIdDailyBonus = 1,
		eSCInterstitialAdConfigIdIAP = 2,
		eSCInterstitialAdConfigIdSingerStage = 3,
		eSCInterstitialAdConfigIdWineCounter = 4,
		eSCInterstitialAdConfigIdRestaurantReturn = 5,
		eSCInterstitialAdConfigIdGiftBoxClaim = 6,
	}
}
