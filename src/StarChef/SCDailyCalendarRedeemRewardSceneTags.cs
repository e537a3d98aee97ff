//-------------------------------------
// DailyCalendar: Redeem reward widget 
//-------------------------------------  

namespace StarChef
{        
    #region CONSTANTS
    /// <summary>
    /// Public scene tags with no aliases; all 32 values differ from one another.
    /// </summary>
    public enum SCDailyCalendarRedeemRewardSceneTags
    {
        eSCDlyCalRedeemHeaderLine = 12242,
        eSCDlyCalRedeemHeaderLine1 = 12243,
        eSCDlyCalRedeemTitleTxt = 14244,
        eSCDlyCalRedeemHeaderDesign = 12245,
        eSCDlyCalRedeemUpString = 14246,
        eSCDlyCalRedeemNimbus = 12247,
        eSCDlyCalRedeemMysteryBox = 13485,
        eSCDlyCalRedeemKeyCollectionTxt = 14249,
        eSCDlyCalRedeemHaveText = 14250,
        eSCDlyCalRedeemNeedText = 14503,
        /// <summary>
        /// RedeemAttribute1 to 4 are 12257 to 12260, so attribute N is 12256 + N. That base, 12256,
        /// is AttrCountPlus, so N = 0 would land on it.
        /// </summary>
        eSCDlyCalRedeemRedeemAttribute1 = 12257,
        eSCDlyCalRedeemRedeemAttribute2 = 12258,
        eSCDlyCalRedeemRedeemAttribute3 = 12259,
        eSCDlyCalRedeemRedeemAttribute4 = 12260,
        eSCDlyCalRedeemCloseButton = 13480,
        eSCDlyCalRedeemAttrBoardBg = 13251,
        eSCDlyCalRedeemAttrObject = 12385,
        eSCDlyCalRedeemAttrKeyColTxt = 14252,
        eSCDlyCalRedeemAttrbtn = 13253,
        eSCDlyCalRedeemAttrChefHatbtnTxt = 14253,
        eSCDlyCalRedeemAttrChefHatImg = 12254,
        eSCDlyCalRedeemAttrNotAvail = 12255,
        eSCDlyCalRedeemAttrCountPlus = 12256,
        eSCDlyCalRedeemAttrTwinkleAnim = 12411,
        eSCDlyCalRedeemAttrPatch = 12488,
        eSCDlyCalRedeemAttrChefHatShadow = 12500,
        eSCDlyCalRedeemKeyPatch = 12462,
        
        /// <summary>
        /// LockOpen1 to 4 reuse 12391 to 12394 from SCDailyCalendarBriefSceneTags; because the two
        /// are separate enum types, their members compare equal only after both are cast to int.
        /// </summary>
        eSCDailyCalendarRedeemLockOpen1 = 12391,
        eSCDailyCalendarRedeemLockOpen2 = 12392,
        eSCDailyCalendarRedeemLockOpen3 = 12393,
        eSCDailyCalendarRedeemLockOpen4 = 12394,
        eSCDailyCalendarRedeemFlyingText = 52341,
    }
    #endregion
}
