/*
 * Maps each daily calendar UI element to a fixed integer tag. It covers the scene's container
 * pieces, the key-button popup, the parts of one date block, the mystery locks, and a trailing set
 * of upper-case names. Every value is explicit, so a member's place in the list carries no meaning
 * and two members may hold the same number. Such members compare equal, and Enum.ToString on that
 * value may return either name. Each upper-case name either aliases an earlier member and takes
 * its number, or uses a fresh value from 13100100 upward in steps of 100, well clear of the
 * five-digit tags above.
 */
using UnityEngine; 

#region USED_CLASSES

namespace StarChef
{     
    /// <summary>
	/// Star chef daily events scene tags.
	/// </summary>
	public enum SCDailyCalendarSceneTags
	{
        #region EVENT_CALENDAR_SCENEL_UI_COMPONENTS
        eSCDailyCalendarCloseButton = 13203, //SCEventCalendarScene/Container/Clsbutton;            

        eSCDailyCalendarStickerBoard = 12205, //SCEventCalendarScene/Container/UI_Panel_Hanging_Calender_with_Stickers

        eSCDailyCalendarStickerBoardSmall = 12495, //UI_Panel_Medium_Calendar_with_Stickers

        eSCDailyCalendarDateBlockList = 12215, //SCEventCalendarScene/Container/DateBlockList

        eSCDailyCalendarStarGlow = 12206,

        eSCDailyCalendarMysterBox = 13388,

        /// <summary>
        /// The two header texts use 14204 and 14205, next to the date block's DateText at 14200.
        /// </summary>
        eSCDailyCalendarTextUpString = 14204, // SCEventCalendarScene/HeaderString/UpString

        eSCDailyCalendarTextTitle = 14205, // SCEventCalendarScene/HeaderString/Title

        /// <summary>
        /// Rows 1 to 4 take the consecutive values 12381 to 12384, so row n is 12380 + n. 12381 is
        /// also held by eSCDailyCalendarDateBlockRowBg further down, so those two names are the
        /// same value at runtime.
        /// </summary>
        eSCDailyCalendarDateBlockRow1 = 12381,

        eSCDailyCalendarDateBlockRow2 = 12382,

        eSCDailyCalendarDateBlockRow3 = 12383,

        eSCDailyCalendarDateBlockRow4 = 12384,

        eSCDailyCalendarHeaderLine = 12208,

        eSCDailyCalendarHeaderLine2 = 12210,

        eSCDailyCalendarHeaderDesign = 12209,

        eSCDailyCalendarTutorialArrow = 12498,
        #endregion

        #region EVENT_CALENDAR_SCENE_KEYBUTTON

        /// <summary>
        /// Buttons 1 to 4 are consecutive, 20000 to 20003, and CALENDAR_SCENE_KEY1_BTN_TAG to
        /// KEY4_BTN_TAG alias them in the same order.
        /// </summary>
        eSCDailyCalendarSceneKeyButtonButton1 = 20000,

        eSCDailyCalendarSceneKeyButtonButton2 = 20001,

        eSCDailyCalendarSceneKeyButtonButton3 = 20002,

        eSCDailyCalendarSceneKeyButtonButton4 = 20003,

        /// <summary>
        /// The popup's other parts run 19000 to 19004 in the order listed.
        /// </summary>
        eSCDailyCalendarSceneKeyButtonKeyButton = 19000,

        eSCDailyCalendarSceneKeyButtonMysteryUnlockKey = 19001,

        eSCDailyCalendarSceneKeyButtonKeyLock = 19002,

        eSCDailyCalendarSceneKeyButtonChefHatPack = 19003,

        eSCDailyCalendarSceneKeyButtonDoneButton = 19004,

        eSCDailyCalendarSceneKeyButtonSncAmtText = 21000,
        #endregion

        #region EVENT_CALENDAR_DATE_BLOCK_ITEM

        // Date Block
        eSCDailyCalendarDateBlockRowBg = 12381, // UI_Sprite_01

        /// <summary>
        /// 13200 is reused below as CALENDAR_SCENE_DAY_BLOCK_BTN, so renumbering this member moves
        /// that alias with it.
        /// </summary>
        eSCDailyCalendarDateBlockControl = 13200, // DateBlock controller;

        eSCDailyCalendarDateBlockOutline = 12415, // Dateoutline

        eSCDailyCalendarDateBlockHighlight = 12481, // DateHighlight

        eSCDailyCalendarDateBlockDateText = 14200, // DateText

        eSCDailyCalendarDateBlockPatch = 12438, // Patch

        eSCDailyCalendarDateBlockHook1 = 12361, // Hook1

        eSCDailyCalendarDateBlockHook2 = 12362, // Hook2

        eSCDailyCalendarDateBlockCompleted = 12202, // Completed

        /// <summary>
        /// Failed (12203) backs CALENDAR_SCENE_MISSED_GRAPHIC, and Completed (12202) backs
        /// CALENDAR_SCENE_REDEEMED_GRAPHIC.
        /// </summary>
        eSCDailyCalendarDateBlockFailed = 12203, // Failed

        eSCDailyCalendarDateBlockLockedAnim = 12416, // LockedAnim

        eSCDailyCalendarDateBlockFriendView = 12470, // SCEventCalendarScene/Container/DateBlockList/DateBlock(Clone)/FriendView

        eSCDailyCalendarDateBlockFriendViewPanel = 12201, // SCEventCalendarScene/Container/DateBlockList/DateBlock(Clone)/Fill view/ Panel

        eSCDailyCalendarDateBlockSparkleAnim = 12505,

        eSCDailyCalendarDateBlockFlipAnim = 12524,

        eSCDailyCalendarDateBlockSplKey = 12260,
        #endregion

        #region CUSTOM TAGS
        // Used for custom tags - specified only for local Dynamic itration
        eSCDailyCalendarDayElementStartTag = 76700, // Day Element Key buttons (76710 , 76720, 76730,.. 76710 + n)           
      
        // Locks
        eSCDailyCalendarMysteryLockOpen1 = 12391,

        /// <summary>
        /// Locks 1 to 4 run 12391 to 12394, with lock 1 on the line above.
        /// CALENDAR_SCENE_LOCK_1_IMG_TAG to LOCK_4_IMG_TAG alias them in order.
        /// </summary>
        eSCDailyCalendarMysteryLockOpen2 = 12392,       

        eSCDailyCalendarMysteryLockOpen3 = 12393,       

        eSCDailyCalendarMysteryLockOpen4 = 12394,

        eSCDailyCalendarRedeemAttrKey = 12430,

        eSCDailyCalendarRedeemAttrKeyNum = 12431,

        eSCDailyCalendarLockKeyFadeText = 21015,
        #endregion,

        /// <summary>
        /// The names SCDailyCalendarScene.cs reads these tags under.
        /// </summary>
        CALENDAR_SCENE_AVATAR_BORDER = 13100100,
        /// <summary>
        /// Starting from 13100100 on the line above, the fresh values climb by 100 up to 13102100,
        /// in the same alphabetical order as the names. A new value placed on an unused step stays
        /// distinct from every other member.
        /// </summary>
        CALENDAR_SCENE_AVATAR_IMAGE = 13100200,
        CALENDAR_SCENE_COLLECTED_MYSTERY_BLOCK_CLOSED_BG = 13100300,
        CALENDAR_SCENE_COLLECTED_MYSTERY_BLOCK_OVERLAY = 13100400,
        CALENDAR_SCENE_DAY_BLOCK_BTN = eSCDailyCalendarDateBlockControl,
        CALENDAR_SCENE_DAY_TXT = eSCDailyCalendarDateBlockDateText,
        CALENDAR_SCENE_DAY_UNLOCK_ANIM_CONTAINER = 13100500,
        CALENDAR_SCENE_EVENT_IMG_TAG = 13100600,
        CALENDAR_SCENE_EVENT_TITLE_TXT = eSCDailyCalendarTextTitle,
        CALENDAR_SCENE_GRADIENT_PANNEL = 13100700,
        CALENDAR_SCENE_HAT_COUNT_TXT = 13100800,
        CALENDAR_SCENE_HEADER_BAR_BG_TAG = 13100900,
        CALENDAR_SCENE_HEADER_BAR_IMG_TAG = 13101000,
        CALENDAR_SCENE_KEY1_BTN_TAG = eSCDailyCalendarSceneKeyButtonButton1,
        CALENDAR_SCENE_KEY2_BTN_TAG = eSCDailyCalendarSceneKeyButtonButton2,
        CALENDAR_SCENE_KEY3_BTN_TAG = eSCDailyCalendarSceneKeyButtonButton3,
        CALENDAR_SCENE_KEY4_BTN_TAG = eSCDailyCalendarSceneKeyButtonButton4,
        CALENDAR_SCENE_LOCKED_DAY = 13101100,
        CALENDAR_SCENE_LOCK_1_IMG_TAG = eSCDailyCalendarMysteryLockOpen1,
        CALENDAR_SCENE_LOCK_2_IMG_TAG = eSCDailyCalendarMysteryLockOpen2,
        CALENDAR_SCENE_LOCK_3_IMG_TAG = eSCDailyCalendarMysteryLockOpen3,
        CALENDAR_SCENE_LOCK_4_IMG_TAG = eSCDailyCalendarMysteryLockOpen4,
        CALENDAR_SCENE_LOCK_GRAPHIC = 13101200,
        CALENDAR_SCENE_MISSED_GRAPHIC = eSCDailyCalendarDateBlockFailed,
        CALENDAR_SCENE_MYSTERY_BOX_BTN_TAG = 13101300,
        CALENDAR_SCENE_MYSTERY_BOX_CALENDAR_TUT_TAP_ARROW = eSCDailyCalendarTutorialArrow,
        CALENDAR_SCENE_MYSTERY_BOX_IMG_TAG = eSCDailyCalendarMysterBox,
        CALENDAR_SCENE_REDEEMED_CHECK = 13101400,
        CALENDAR_SCENE_REDEEMED_GRAPHIC = eSCDailyCalendarDateBlockCompleted,
        CALENDAR_SCENE_REWARD_GRAPHIC = 13101500,
        CALENDAR_SCENE_SHOP_GRAPHIC = 13101600,
        CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER = eSCDailyCalendarStickerBoardSmall,
        CALENDAR_SCENE_SPECIAL_INDICATOR = 13101700,
        CALENDAR_SCENE_SPECIAL_INDICATOR_COVER = 13101800,
        CALENDAR_SCENE_STICKER_BOARD_CONTAINER = eSCDailyCalendarStickerBoard,
        CALENDAR_SCENE_TODAY_GRADIENT_PANNEL = 13101900,
        CALENDAR_SCENE_UPSTRING_TXT = eSCDailyCalendarTextUpString,
        /// <summary>
        /// DIALOG_CLOSEBUTTON_CONTAINER and LIST_ELEMENT are aliases too, equal to the close button
        /// (13203) and the date block list (12215).
        /// </summary>
        DIALOG_CLOSEBUTTON_CONTAINER = eSCDailyCalendarCloseButton,
        DIALOG_SCENE_BG_CONTAINER = 13102000,
        LIST_ELEMENT = eSCDailyCalendarDateBlockList,
        SC_BASE_DAILY_CALENDAR_BLOCK_TAG = 13102100
    }
}

#endregion
