/*
 * Numeric tags for the elements of two reward dialogs, plus an enum of special event reward kinds.
 */
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Members are not listed in numeric order; the text tags 11530 to 11534 begin with 11533.
	/// Enum.GetValues returns them in ascending numeric order, not in declaration order.
	/// </summary>
	public enum SpecialEventRewardDialogTags
	{
		eSCSpecialRewardClaimBG = 9532,
		eSCSpecialRewardClaimMascot = 9533,
		eSCSpecialRewardClaimCashIcon = 9850,
		eSCSpecialRewardClaimCollectButton = 10531,
		eSCSpecialRewardClaimCloseButton = 10532,
		eSCSpecialRewardClaimAmountText = 11533,
		eSCSpecialRewardClaimHeaderText = 11530,
		eSCSpecialRewardClaimDescriptionText = 11532,
		eSCSpecialRewardClaimCollectText = 11531,
		eSCSpecialRewardClaimHeader3dText = 11534,
	}

	/// <summary>
	/// Starts at 0 with the default kind, so an unset field selects eSCSpecialRewardDefault.
	/// </summary>
	public enum SpecialEventRewardType
	{
		eSCSpecialRewardDefault = 0,
		eSCSpecialRewardChristmas = 1,
		eSCSpecialRewardHalloween = 2,
		eSCSpecialRewardChineseNewYear = 3,
		eSCSpecialRewardSummer = 4,
	}

	/// <summary>
	/// Repeats every member of SpecialEventRewardDialogTags with the same names and values, and
	/// adds three sparkle tags. The two are distinct types, so a value moves between them only by
	/// cast.
	/// </summary>
	public enum SpecialRewardClaimDialogTags
	{
		eSCSpecialRewardClaimBG = 9532,
		eSCSpecialRewardClaimMascot = 9533,
		eSCSpecialRewardClaimSparkle1 = 9535,
		eSCSpecialRewardClaimSparkle2 = 9536,
		eSCSpecialRewardClaimSparkle3 = 9537,
		eSCSpecialRewardClaimCashIcon = 9850,
		eSCSpecialRewardClaimCollectButton = 10531,
		eSCSpecialRewardClaimCloseButton = 10532,
		eSCSpecialRewardClaimAmountText = 11533,
		eSCSpecialRewardClaimHeaderText = 11530,
		eSCSpecialRewardClaimDescriptionText = 11532,
		eSCSpecialRewardClaimCollectText = 11531,
		eSCSpecialRewardClaimHeader3dText = 11534,
	}
}
