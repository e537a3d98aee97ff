/*
 * Constants for the fortune hut: tags for the dialog's elements, reward kinds, the states of a
 * reward item and of the feature, and the origami animation mode. The dialog tag enum lists its
 * base tags first and then alias groups whose names begin with Control_, Tag_ or Text_. Each alias
 * either equals a base tag or has its own number from 12000100 upward.
 */
namespace StarChef
{
	public enum SCFortuneHutDialogTags
	{
		eSCFortuneHutCloseButton = 12080,
		eSCFortuneHutCharacter = 11100,
		eSCFortuneHutCharacterHat = 11130,
		eSCFortuneHutShadow = 11101,

		eSCFortuneHutSelectionPanel = 11083,
		eSCFortuneHutOrigamiAnim11 = 11134,
		eSCFortuneHutOrigamiAnim21 = 11135,
		/// <summary>
		/// eSCFortuneHutOrigamiAnim12 is 11136, the same value as eSCFortuneHutWaitBoard further
		/// down. A lookup by that number therefore cannot tell the two names apart.
		/// </summary>
		eSCFortuneHutOrigamiAnim12 = 11136,
		eSCFortuneHutOrigamiAnim22 = 11137,

		eSCFortuneHutIntroPanel = 11122,
		eSCFortuneHutIntroPanelHeaderText = 13107,
		eSCFortuneHutIntroPanelDescriptionText = 13109,
		eSCFortuneHutIntroPanelPlayButton = 12129,
		eSCFortuneHutIntroPanelPlayAnim = 11129,

		/// <summary>
		/// The nine gift box tags run without a gap from 11091 to 11099, so box n is 11090 + n; for
		/// example, box 4 is 11094. Only box 1 has an alias.
		/// </summary>
		eSCFortuneHutSelectionPanelGiftBox1 = 11091,
		eSCFortuneHutSelectionPanelGiftBox2 = 11092,
		eSCFortuneHutSelectionPanelGiftBox3 = 11093,
		eSCFortuneHutSelectionPanelGiftBox4 = 11094,
		eSCFortuneHutSelectionPanelGiftBox5 = 11095,
		eSCFortuneHutSelectionPanelGiftBox6 = 11096,
		eSCFortuneHutSelectionPanelGiftBox7 = 11097,
		eSCFortuneHutSelectionPanelGiftBox8 = 11098,
		eSCFortuneHutSelectionPanelGiftBox9 = 11099,

		eSCFortuneHutSelectionPanelHeaderText = 13090,
		eSCFortuneHutSelectionPanelORText = 13104,
		eSCFortuneHutSelectionPanelCashDescriptionText = 13105,
		eSCFortuneHutSelectionPanelChefHatsDescriptionText = 13106,
		eSCFortuneHutSelectionPanelCashAltDescriptionText = 13225,

		eSCFortuneHutSelectionPanelCashPanel = 11143,
		eSCFortuneHutSelectionPanelChefHatsPanel = 11144,
		eSCFortuneHutSelectionPanelCashAltPanel = 11225,

		eSCFortuneHutWaitPanel = 11127,
		eSCFortuneHutWaitBoard = 11136,
		eSCFortuneHutWaitPanelHeaderText = 13122,
		eSCFortuneHutWaitPanelDescriptionText = 13123,

		eSCFortuneHutGiftBoxIcon = 11085,

		eSCFortuneHutCurrencyPanelButton = 12088,
		eSCFortuneHutCurrencyPanelCashIcon = 11088,
		eSCFortuneHutCurrencyPanelChefHatsIcon = 11089,
		eSCFortuneHutCurrencyPanelCoinIcon = 11154,
		eSCFortuneHutCurrencyPanelAmountText = 13088,

		/// <summary>
		/// The names SCFortuneHutDialog.cs reads these tags under.
		/// </summary>
		Control_Close_Dialog = eSCFortuneHutCloseButton,
		/// <summary>
		/// Control_FortuneHut_Button_Guide_Transition (12000100) is the only alias in this group
		/// with a number of its own. The other three equal base tags; for example,
		/// Control_Close_Dialog is 12080.
		/// </summary>
		Control_FortuneHut_Button_Guide_Transition = 12000100,
		Control_FortuneHut_Intro_Play_Button = eSCFortuneHutIntroPanelPlayButton,
		Control_FortuneHut_Select_Currency = eSCFortuneHutCurrencyPanelButton,

		/// <summary>
		/// The names SCFortuneHutDialog.cs reads these tags under.
		/// </summary>
		Tag_FortuneHut_Dialog_BG = 12000200,
		/// <summary>
		/// In this group, the BG, fade, notice, notice animation, origami, move animation, and
		/// selection and wait button names have their own numbers from 12000200 to 12001200. The
		/// rest equal base tags.
		/// </summary>
		Tag_FortuneHut_Dialog_Currency_Icon_Cash = eSCFortuneHutCurrencyPanelCashIcon,
		Tag_FortuneHut_Dialog_Currency_Icon_Coins = eSCFortuneHutCurrencyPanelCoinIcon,
		Tag_FortuneHut_Dialog_Currency_Icon_Hats = eSCFortuneHutCurrencyPanelChefHatsIcon,
		Tag_FortuneHut_Dialog_Fade_Anim = 12000300,
		Tag_FortuneHut_Dialog_GiftBox_Element_1 = eSCFortuneHutSelectionPanelGiftBox1,
		Tag_FortuneHut_Dialog_GiftBox_Item = eSCFortuneHutGiftBoxIcon,
		Tag_FortuneHut_Dialog_Intro_Panel = eSCFortuneHutIntroPanel,
		Tag_FortuneHut_Dialog_Notice = 12000400,
		Tag_FortuneHut_Dialog_Notice_AnimElement_Tertiary = 12000500,
		Tag_FortuneHut_Dialog_Origami_Diamond1 = 12000601,
		Tag_FortuneHut_Dialog_Origami_Diamond2 = 12000602,
		Tag_FortuneHut_Dialog_Origami_Swirl1 = 12000701,
		Tag_FortuneHut_Dialog_Origami_Swirl3 = 12000703,
		Tag_FortuneHut_Dialog_SelectionPanel_Move_Anim = 12000800,
		Tag_FortuneHut_Dialog_Selection_Cash_Button = 12000900,
		Tag_FortuneHut_Dialog_Selection_Cash_Centered_Button = 12001000,
		Tag_FortuneHut_Dialog_Selection_ChefHats_Button = 12001100,
		Tag_FortuneHut_Dialog_Selection_Panel = eSCFortuneHutSelectionPanel,
		Tag_FortuneHut_Dialog_Wait_Button = 12001200,
		Tag_FortuneHut_Dialog_Wait_Panel = eSCFortuneHutWaitPanel,
		Tag_FortuneHut_Intro_Button_AnimElement = eSCFortuneHutIntroPanelPlayAnim,

		/// <summary>
		/// The names SCFortuneHutDialog.cs reads these tags under.
		/// </summary>
		Tag_FortuneHut_Dialog_Character_Anim_Tag = 12001300,
		/// <summary>
		/// Both names in this group have their own numbers, 12001300 and 12001400, which match no
		/// base tag.
		/// </summary>
		Tag_FortuneHut_Select_Currency_Guide_Anim = 12001400,

		/// <summary>
		/// The names SCFortuneHutDialog.cs reads these tags under.
		/// </summary>
		Text_FortuneHut_Intro_Desc = eSCFortuneHutIntroPanelDescriptionText,
		Text_FortuneHut_Intro_Heading = eSCFortuneHutIntroPanelHeaderText,
		/// <summary>
		/// Text_FortuneHut_Selection_Available (12001500) and Text_FortuneHut_Selection_Select_Desc
		/// (12001600) have their own numbers. The other Text_ names reuse base text tags; for
		/// example, Text_FortuneHut_Selection_Price is 13088.
		/// </summary>
		Text_FortuneHut_Selection_Available = 12001500,
		Text_FortuneHut_Selection_First_Desc = eSCFortuneHutSelectionPanelCashDescriptionText,
		Text_FortuneHut_Selection_Heading = eSCFortuneHutSelectionPanelHeaderText,
		Text_FortuneHut_Selection_Price = eSCFortuneHutCurrencyPanelAmountText,
		Text_FortuneHut_Selection_Second_Desc = eSCFortuneHutSelectionPanelChefHatsDescriptionText,
		Text_FortuneHut_Selection_Select_Desc = 12001600,
		Text_FortuneHut_Wait_Desc = eSCFortuneHutWaitPanelDescriptionText,
		Text_FortuneHut_Wait_Heading = eSCFortuneHutWaitPanelHeaderText
	};
	

	/// <summary>
	/// This enum is internal, so only its own assembly can use it. None is 0 and the reward kinds
	/// run from 1 to 7.
	/// </summary>
	internal enum SCFortuneHutRewardType
	{
		eSCFortuneHutRewardTypeNone			= 0x00,
		eSCFortuneHutRewardTypeCrops		= 0x01,
		eSCFortuneHutRewardTypeRecipes		= 0x02,
		eSCFortuneHutRewardTypeCoins		= 0x03,
		eSCFortuneHutRewardTypeGoodies		= 0x04,
		eSCFortuneHutRewardTypeDecor		= 0x05,
		eSCFortuneHutRewardTypeCash 		= 0x06,
		eSCFortuneHutRewardTypeChefHats		= 0x07,
	};

	/// <summary>
	/// The values increase in the listed order, from none (0) through generated and selected to
	/// credited (3).
	/// </summary>
	internal enum SCFortuneHutRewardItemState
	{
		eSCFortuneHutRewardItemStateNone		= 0x00,
		eSCFortuneHutRewardItemStateGenerated	= 0x01,
		eSCFortuneHutRewardItemStateSelected	= 0x02,
		eSCFortuneHutRewardItemStateCredited	= 0x03
	};

	/// <summary>
	/// Every value is explicit, and the numbers follow the listed order from none (0) through intro
	/// (1) to wait (9). Comparing two states by number therefore matches the order in which they
	/// are listed.
	/// </summary>
	public enum SCFortuneHutState
	{
		eSCFortuneHutStateNone			 	= 0x00,
		eSCFortuneHutStateIntro			 	= 0x01,
		eSCFortuneHutStateSelection		 	= 0x02,
		eSCFortuneHutStateCurrencyCollection = 0x03,
		eSCFortuneHutStateWearHat		 	= 0x04,
		eSCFortuneHutStateMoveCharacterToCenter = 0x05,
		eSCFortuneHutStateShuffleCups 		= 0x06,
		eSCFortuneHutStateRevealGifts	 	= 0x07,
		eSCFortuneHutStateCredit		 	= 0x08,
		eSCFortuneHutStateWait			 	= 0x09
	};

	/// <summary>
	/// Idle is 0 and swing is 1.
	/// </summary>
	public enum SCFortuneHutOrigamiAnimType
	{
		eSCFortuneHutOrigamiAnimTypeIdle	= 0x00,
		eSCFortuneHutOrigamiAnimTypeSwing	= 0x01
	};
}
