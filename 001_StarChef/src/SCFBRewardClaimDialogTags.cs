namespace StarChef
{
	/// <summary>
	/// Images are in the 93xx range, buttons in the 103xx range, and texts in the 113xx range.
	/// </summary>
	public enum SCFBRewardClaimDialogTags
	{
		eSCFBRewardClaimBG				= 9350,
		eSCFBRewardClaimIcon			= 9352,
		eSCFBRewardClaimMascot			= 9354,
		eSCFBRewardClaimSparkle1		= 9365,
		eSCFBRewardClaimSparkle2		= 9366,
		eSCFBRewardClaimSparkle3		= 9367,

		eSCFBRewardClaimCollectButton	= 10351,
		eSCFBRewardClaimCloseButton		= 10350,

		eSCFBRewardClaimAmountText		= 11350,
		eSCFBRewardClaimDescriptionText	= 11351,
		eSCFBRewardClaimCollectText		= 11352,
		eSCFBRewardClaimHeaderText		= 11353
	};
}
