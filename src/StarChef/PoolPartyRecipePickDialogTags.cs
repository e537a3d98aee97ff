namespace StarChef
{
	/// <summary>
	/// Fixed ids. The bottom panel id lies outside the 122xx range of the others. The dialog's
	/// controls take the ids that the user interface scene hands on to the dialog.
	/// </summary>
	public enum PoolPartyRecipePickDialogTags
	{
		eSCPoolPartyRecipePickCloseButton						= 12240,
		eSCPoolPartyRecipePickBottomSelectTabAppetiser			= 12245,
		eSCPoolPartyRecipePickBottomSelectTabMainCourse			= 12246,
		eSCPoolPartyRecipePickBottomSelectTabDessert			= 12247,
		eSCPoolPartyRecipePickBottomSelectTabBeverage			= 12248,
		eSCPoolPartyRecipePickBottomStartButton					= 12346,
		eSCPoolPartyRecipeBottomPanel							= 11203,

		/// <summary>
		/// The names SCPoolPartyRecipePickDialog.cs reads these tags under.
		/// </summary>
		BONUS_RECIPE_1 = 15700101,
		BONUS_RECIPE_3 = 15700103,
		HIDER_UI = 15700200,
		OBJECT_COUNT_TXT = 8026,
		OBJECT_ELEMENT = 6026,
		PP_ADD_SUPPLY = 12265,
		PP_APPETIZER_DISP = eSCPoolPartyRecipePickBottomSelectTabAppetiser,
		PP_BEVERAGE_DISP = eSCPoolPartyRecipePickBottomSelectTabBeverage,
		PP_BNS_TIME = 15700800,
		PP_BNS_TIME_TXT = 15700900,
		PP_BOTTOM_ICON = 15701000,
		PP_BOTTOM_PANEL = eSCPoolPartyRecipeBottomPanel,
		PP_BTTM_ADD_APP = 15700600,
		PP_BTTM_ADD_BEV = 15700700,
		PP_BTTM_ADD_DSERT = 15701400,
		PP_BTTM_ADD_MAIN = 15701900,
		PP_CLOSE_CTRL = eSCPoolPartyRecipePickCloseButton,
		PP_CONFIRM_BTN = 15701100,
		PP_CONFIRM_CTRL = 11242,
		PP_CONFIRM_TXT = 15701300,
		PP_DESSERT_DISP = eSCPoolPartyRecipePickBottomSelectTabDessert,
		PP_DISP_QTY = 15701500,
		PP_HAVE_QTY = 15701600,
		PP_HAVE_QTY_TXT = 15701700,
		PP_LOOKOUT_TXT = 15701800,
		PP_MAIN_DISP = eSCPoolPartyRecipePickBottomSelectTabMainCourse,
		PP_NEED_QTY = 15702000,
		PP_NEED_QTY_TXT = 15702100,
		PP_PICK_ARRW = 15702200,
		PP_POUR_ICON = 15702300,
		PP_RECENT_LIST_ELEM = 12249,
		PP_SELECTED_FOOD_ICON = 15702500,
		PP_SELECT_ICON = 15702600,
		PP_SELECT_PLATE_ICON = 15702700,
		PP_START_PLAY_CTRL = eSCPoolPartyRecipePickBottomStartButton,
		PP_WELCOME_TXT = 15702800,
		RECENT_CHOOSE_BACK = 15702900,
		RECENT_RCP_IMG = 15703000,
		RECENT_RCP_NME = 15703100,
		SELECT_RCP_BG = 15703200,
		UNKN_OBJ_FILTER = 15703300
	};
}
