/*
 * Three pattern states; eActualAssetState is 0 and the default.
 */
namespace StarChef
{
	public enum SCPatternState
	{
		eActualAssetState,
		eNewAssetState,
		eTemporaryAssetState
	}
}
