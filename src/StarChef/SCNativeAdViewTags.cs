/*
 * Internal tags for the native ad view. The five star tags run 11181 to 11185 after the icon's
 * 11180, and four texts follow the body text at 13176 to 13179.
 */
namespace StarChef
{
	internal enum SCNativeAdViewTags
	{
		eSCNativeAdViewCloseButton = 5530,
		eSCNativeAdViewBG = 11175,
		eSCNativeAdViewCoverImage = 11177,
		eSCNativeAdViewIcon = 11180,
		eSCNativeAdViewStar1,
		eSCNativeAdViewStar2,
		eSCNativeAdViewStar3,
		eSCNativeAdViewStar4,
		eSCNativeAdViewStar5,
		eSCNativeAdViewPrivacyIcon = 11462,
		eSCNativeAdViewInstallButton = 12176,
		eSCNativeAdViewBodyText = 13175,
		eSCNativeAdViewInstallButtonText,
		eSCNativeAdViewSocialContextText,
		eSCNativeAdViewTitleText,
		eSCNativeAdViewSponseredText
	}
}
