/*
 * Enumerations of numeric codes for analytics attributes: sources and sinks of chef hats, outcomes
 * of a Facebook deep-link reward, referral reward kinds, ordered funnel steps, and a player tier
 * based on in-app purchases. Every enum except the player tier starts at 1, which leaves 0 without
 * a name, and all values are explicit and contiguous.
 */
using UnityEngine;

namespace StarChef
{
	public enum SCChefHatsSourcesByLevel
	{
		eSCChefHatsSourcesByLevelAttributeSourceTutorial = 1,
		eSCChefHatsSourcesByLevelAttributeSourceCashConversion = 2,
		eSCChefHatsSourcesByLevelAttributeSourceChefChallenge = 3,
		eSCChefHatsSourcesByLevelAttributeSourceCatering = 4,
		eSCChefHatsSourcesByLevelAttributeSourceFortuneHut = 5,
		eSCChefHatsSourcesByLevelAttributeSourcePoolParty = 6,
		eSCChefHatsSourcesByLevelAttributeSourceChefCircleGifts = 7,
		eSCChefHatsSourcesByLevelAttributeSourceVideoAdRewards = 8,
		eSCChefHatsSourcesByLevelAttributeSourceDailyLogin = 9,
	}

	/// <summary>
	/// Codes run from 1 to 13 without gaps. The member prefix differs from the type name, and this
	/// is a separate type from the sources enum, so a value of one converts to the other only
	/// through an explicit cast.
	/// </summary>
	public enum SCChefhatSinksByLevel
	{
		eSCEventChefHatSinkByLevelAttributeSourceSinkWorkshopSushiBarLevelUp = 1,
		eSCEventChefHatSinkByLevelAttributeSourceSinkWorkshopSauteStationLevelUp = 2,
		eSCEventChefHatSinkByLevelAttributeSourceSinkWorkshopIndianStationLevelUp = 3,
		eSCEventChefHatSinkByLevelAttributeSourceSinkWorkshopTortillaPressLevelUp = 4,
		eSCEventChefHatSinkByLevelAttributeSourceSinkWorkshopHawaiiStationLevelUp = 5,
		eSCEventChefHatSinkByLevelAttributeSourceSinkWorkshopDimsumStationLevelUp = 6,
		eSCEventChefHatSinkByLevelAttributeSourceSinkWorkshopDessertCombiStationLevelUp = 7,
		eSCEventChefHatSinkByLevelAttributeSourceSinkWorkshopBeverageStationLevelUp = 8,
		eSCEventChefHatSinkByLevelAttributeSourceSinkWorkshopCandyPressLevelUp = 9,
		eSCEventChefHatSinkByLevelAttributeSourceSinkAcademyGarderner2LevelUp = 10,
		eSCEventChefHatSinkByLevelAttributeSourceSinkAcademyGardenWaiterLevelUp = 11,
		eSCEventChefHatSinkByLevelAttributeSourceSinkAcademyPoolPartyWaiterLevelUp = 12,
		eSCEventChefHatSinkByLevelAttributeSourceSinkChefChallengeKeyCollection = 13,
	}

	/// <summary>
	/// Declared internal, like the referral and funnel enums below, so these codes are visible only
	/// inside this assembly.
	/// </summary>
	internal enum SCEventFBDeeplink
	{
		eSCEventFBDeepLinkRewardClaim = 1,
		eSCEventFBDeepLinkRewardAlreadyClaimed = 2,
		eSCEventFBDeepLinkRewardExpired = 3,
	}

	internal enum SCEventGameReferral
	{
		eSCEventGameReferralInstallReward = 1,
		eSCEventGameReferralReferralReward = 2,
	}

	internal enum SCEventPlayInLuxuryFunnel
	{
		eSCEventPlayInLuxuryAttributeActivate = 1,
		eSCEventPlayInLuxuryAttributeFreeTrialDetails = 2,
		eSCEventPlayInLuxuryAttributeStartTrial = 3,
		eSCEventPlayInLuxuryAttributeAgreeTermsAndCondition = 4,
		eSCEventPlayInLuxuryAttributePurchaseSuccess = 5,
	}

	/// <summary>
	/// The tiers are ordered from 0 to 4. Because the non-monetizer is 0, an unset field of this
	/// type reads as eSCPlayerNonMonetizer. A test such as &gt;= eSCPlayerDolphin selects tiers 2,
	/// 3 and 4.
	/// </summary>
	public enum SCPlayerTypeBasedOnIAP
	{
		eSCPlayerNonMonetizer = 0,
		eSCPlayerMinow = 1,
		eSCPlayerDolphin = 2,
		eSCPlayerWhale = 3,
		eSCPlayerSuperwhale = 4,
	}
}
