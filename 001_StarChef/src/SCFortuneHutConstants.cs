namespace StarChef
{
	/// <summary>
	/// Tags identify the fortune hut dialog's elements by number.
	/// </summary>
	public enum SCFortuneHutDialogTags
	{
		eSCFortuneHutCloseButton = 12080,
		eSCFortuneHutCharacter = 11100,
		eSCFortuneHutCharacterHat = 11130,
		eSCFortuneHutShadow = 11101,

		eSCFortuneHutSelectionPanel = 11083,
		/// <summary>
		/// In these names the first digit stays the same for the first pair and changes for the
		/// second pair, while the tags themselves rise from 11134 to 11137.
		/// </summary>
		eSCFortuneHutOrigamiAnim11 = 11134,
		eSCFortuneHutOrigamiAnim21 = 11135,
		eSCFortuneHutOrigamiAnim12 = 11136,
		eSCFortuneHutOrigamiAnim22 = 11137,

		eSCFortuneHutIntroPanel = 11122,
		eSCFortuneHutIntroPanelHeaderText = 13107,
		eSCFortuneHutIntroPanelDescriptionText = 13109,
		eSCFortuneHutIntroPanelPlayButton = 12129,
		eSCFortuneHutIntroPanelPlayAnim = 11129,

		/// <summary>
		/// The nine gift box tags are consecutive, from 11091 to 11099, so box n has the tag 11090
		/// + n. For example, box 4 is 11094.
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
		/// <summary>
		/// This value equals eSCFortuneHutOrigamiAnim12, so a lookup by number cannot tell the two
		/// names apart.
		/// </summary>
		eSCFortuneHutWaitBoard = 11136,
		eSCFortuneHutWaitPanelHeaderText = 13122,
		eSCFortuneHutWaitPanelDescriptionText = 13123,

		eSCFortuneHutGiftBoxIcon = 11085,

		eSCFortuneHutCurrencyPanelButton = 12088,
		eSCFortuneHutCurrencyPanelCashIcon = 11088,
		eSCFortuneHutCurrencyPanelChefHatsIcon = 11089,
		eSCFortuneHutCurrencyPanelCoinIcon = 11154,
		eSCFortuneHutCurrencyPanelAmountText = 13088
	};
	

	/// <summary>
	/// Reward kinds use the values 1 to 7, and 0 means no reward.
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
	/// The item states rise in order from generated through selected to credited.
	/// </summary>
	internal enum SCFortuneHutRewardItemState
	{
		eSCFortuneHutRewardItemStateNone		= 0x00,
		eSCFortuneHutRewardItemStateGenerated	= 0x01,
		eSCFortuneHutRewardItemStateSelected	= 0x02,
		eSCFortuneHutRewardItemStateCredited	= 0x03
	};

	/// <summary>
	/// The numbers follow the order of the play flow, from intro through selection and reveal to
	/// credit and wait. None is 0.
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

	public enum SCFortuneHutOrigamiAnimType
	{
		eSCFortuneHutOrigamiAnimTypeIdle	= 0x00,
		eSCFortuneHutOrigamiAnimTypeSwing	= 0x01
	};
}
