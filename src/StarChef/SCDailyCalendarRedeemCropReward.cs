//-------------------------------------
// DailyCalendar: Redeem crop reward widget 
namespace StarChef
{

    #region CONSTANTS
    /// <summary>
    /// Internal. Every eSC member except CropItem, RecipeLocation, ChefHat and CropEntity2 to 6 has
    /// one alias below, and two aliases, ContainerTag and GiftBoxTag, carry values of their own.
    /// </summary>
    internal enum SCDailyCalendarRedeemCropReward
    {
        eSCDailyCalendarRedeemCropRewardDialogStarGlow = 12407,
        eSCDailyCalendarRedeemCropRewardDialogCloseControl = 13400,
        eSCDailyCalendarRedeemCropRewardDialogCropItem = 12405,
        eSCDailyCalendarRedeemCropRewardDialogRecipeLocation = 12406,
        eSCDailyCalendarRedeemCropRewardDialogCollectText = 14402,
        eSCDailyCalendarRedeemCropRewardDialogChefHat = 12408,
        eSCDailyCalendarRedeemCropRewardDialogText1 = 14400,
        eSCDailyCalendarRedeemCropRewardDialogText2 = 14401,
        eSCDailyCalendarRedeemCropRewardDialogButtonControl = 13401,
        /// <summary>
        /// CropEntity1 to 7 are 12398 to 12404 without gaps, so entity N is 12397 + N; for example,
        /// N = 4 gives 12401.
        /// </summary>
        eSCDailyCalendarRedeemCropRewardDialogCropEntity1 = 12398,
        eSCDailyCalendarRedeemCropRewardDialogCropEntity2 = 12399,
        eSCDailyCalendarRedeemCropRewardDialogCropEntity3 = 12400,
        eSCDailyCalendarRedeemCropRewardDialogCropEntity4 = 12401,
        eSCDailyCalendarRedeemCropRewardDialogCropEntity5 = 12402,
        eSCDailyCalendarRedeemCropRewardDialogCropEntity6 = 12403,
        eSCDailyCalendarRedeemCropRewardDialogCropEntity7 = 12404,

        /// <summary>
        /// The names SCDailyCalendarRedeemCropRewardDialog.cs reads these tags under.
        /// </summary>
        DlCalRdmCropCancelBtnTag = eSCDailyCalendarRedeemCropRewardDialogCloseControl,
        DlCalRdmCropContainerTag = 14500100,
        DlCalRdmCropDwnStrngTag = eSCDailyCalendarRedeemCropRewardDialogText2,
        /// <summary>
        /// First and Last point at entities 1 and 7, so Last - First + 1 = 12404 - 12398 + 1 = 7
        /// crop elements. An eighth entity would need 12405, which CropItem already holds.
        /// </summary>
        DlCalRdmCropFirstCropEleTag = eSCDailyCalendarRedeemCropRewardDialogCropEntity1,
        DlCalRdmCropGiftBoxTag = 14500200,
        DlCalRdmCropGrowLightTag = eSCDailyCalendarRedeemCropRewardDialogStarGlow,
        DlCalRdmCropLastCropEleTag = eSCDailyCalendarRedeemCropRewardDialogCropEntity7,
        DlCalRdmCropRedeemBtnTag = eSCDailyCalendarRedeemCropRewardDialogButtonControl,
        DlCalRdmCropRedeemTxtTag = eSCDailyCalendarRedeemCropRewardDialogCollectText,
        DlCalRdmCropUpstrngTag = eSCDailyCalendarRedeemCropRewardDialogText1
    }

    #endregion
}
