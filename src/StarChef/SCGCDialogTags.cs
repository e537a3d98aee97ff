namespace StarChef
{
	/// <summary>
	/// This enum has no access modifier, so it is internal. Control tags are in the 59xx range and
	/// their texts are in the 69xx range.
	/// </summary>
	enum SCGCDialogTags
	{
		eGCDialogBg					= 4910,
		eGCDialogHeaderBg			= 4911,
		eGCCloseControl				= 5911,
		eGCPlayCurrentGameControl		= 5915,
		eGCPlayLoadGameControl			= 5916,
		eGCDialogMsg				= 6910,
		eGCDialogHeaderText			= 6911,
		eGCDialogUserName			= 6912,
		eGCDialogUserLevel			= 6913,
		eGCPlayCurrentGameText		= 6915,
		eGCPlayLoadGameText			= 6916,

		/// <summary>
		/// The login alert reads its texts under these names; the gamepad graphic is 4912.
		/// </summary>
		eGamepadElement				= 4912,
		eDialogMsgElement			= eGCDialogMsg,
		eDialogHeaderElement		= eGCDialogHeaderText,
		eUserNameElement			= eGCDialogUserName,
		eUserLevelElement			= eGCDialogUserLevel,
		eGCPlayCurrentGameControlElem	= eGCPlayCurrentGameText,
		eGCPlayLoadGameControlElem		= eGCPlayLoadGameText,

		/// <summary>
		/// The play-current and sync alerts share one layout, with the numbers of their own tag
		/// enums (SCGCPlayCurrentAlertDialogTags, SCGCSyncAlertDialogTags).
		/// </summary>
		eGCAltNoControl				= 10410,
		eGCAltNoTextElem			= 11410,
		eGCAltYesControl			= 10411,
		eGCAltYesTextElem			= 11411,
		eGCPlayCurrentAltInfoElem	= 11412,
		eGCPlayCurrentAltInfoDescElem	= 11413
	};
}
