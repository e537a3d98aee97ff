/*
 * Native ad types 0 to 3, with eSCNativeAdTypeNone as 0.
 */
namespace StarChef
{
	public enum SCNativeAdType
	{
		eSCNativeAdTypeNone,
		eSCNativeAdTypeFacebook,
		eSCNativeAdTypeInMobi,
		eSCNativeAdTypeMoPub
	}
}
