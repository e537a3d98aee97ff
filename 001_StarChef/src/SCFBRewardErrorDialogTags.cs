namespace StarChef
{
	/// <summary>
	/// The OK button is 10355 and its text is 11355, so they share the same last digits.
	/// </summary>
	public enum SCFBRewardErrorDialogTags
	{
		eSCFBRewardErrorMascotBaker			=	9355,
		eSCFBRewardErrorCashIcon			=	9357,
		eSCFBRewardErrorCoinsIcon			=	9358,
		eSCFBRewardErrorGoodiesIcon			=	9359,
		eSCFBRewardErrorIcon				=	9368,
		eSCFBRewardErrorNotAvailableIcon	=	9370,
		eSCFBRewardErrorMascotNicole		=	9371,

		eSCFBRewardErrorBg					=	9356,
		eSCFBRewardErrorOkButton			=	10355,

		eSCFBRewardErrorOkText				=	11355,
		eSCFBRewardErrorHeaderText			=	11356,
		eSCFBRewardErrorDescriptionText		=	11357,
		eSCFBRewardErrorAmountText			=	11368
	};
}
