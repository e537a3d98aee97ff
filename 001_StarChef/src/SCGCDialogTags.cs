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
		eGCPlayLoadGameText			= 6916
	};
}
