namespace StarChef
{
	/// <summary>
	/// HeaderText is 11391, which is below the other text tags.
	/// </summary>
	public enum SCFBShareDialogTags
	{
		eSCFBShareBG					=	9393,
		eSCFBShareStarUp				=	9394,
		eSCFBShareLevelUp				=	9395,
		eSCFBShareMascot				=	9399,
		eSCFBShareIconBG				=	9983,

		eSCFBShareCloseButton			=	10398,
		eSCFBShareButton				=	10400,

		eSCFBShareDescriptionText1		=	11397,
		eSCFBShareAmountText			=	11398,
		eSCFBShareDescriptionText2		=	11399,
		eSCFBShareShareText				=	11400,
		eSCFBShareHeaderText			=	11391
	};
}
