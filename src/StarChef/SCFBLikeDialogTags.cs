/*
 * Fixed numeric tags for the like dialog's buttons and texts.
 */
namespace StarChef
{
	public enum SCFBLikeDialogTags
	{
		eSCFBLikeButton			= 10360,
		eSCFBLikeCloseButton 	= 10361,
		eSCFBLikeButtonText  	= 11360,
		eSCFBLikeDescription 	= 11361,
		eSCFBLikeHeaderText  	= 11363
	};
}
