/*
 * Defines the data types of a recipe cooking screen: an enum of the states a recipe can be in, an
 * enum of numeric ids for the screen's buttons, slots and texts, and serializable structs that
 * group GameObject and Text references. The structs cover the whole scene, one recipe entry, a
 * recipe's detail panel, one ingredient row and one cook slot. They hold only references and no
 * logic, so whatever fills and reads them is outside this file.
 */
using UnityEngine;
using Json = SimpleJSON;

namespace StarChef {
	/// <summary>
	/// Implicit values: Empty = 0, Cooking = 1, Locked = 2, Selected = 3, UnSelected = 4.
	/// </summary>
	public enum RecipeCookStates {
		/// <summary>
		/// Only the first member has an explicit value, so inserting or reordering members shifts
		/// the number of every member after it, and any code or saved data that holds these states
		/// as integers would then read a different state.
		/// </summary>
		eSCRecipeCookStateEmpty = 0,
		eSCRecipeCookStateCooking,
		eSCRecipeCookStateLocked,
		eSCRecipeCookStateSelected,
		eSCRecipeCookStateUnSelected,
	}
	
	/// <summary>
	/// Element ids for the cook scene; the slot ids 5141 to 5144 run in order, so slot n has id
	/// 5140 + n.
	/// </summary>
	[System.Serializable]
	public enum RecipeCookSceneButtonTags {
		/// <summary>
		/// Values are declared out of numeric order, but no two share a number, so converting any
		/// id back to its member name gives exactly one answer.
		/// </summary>
		eSCRecipeCookSceneCloseButton = 5140,
		eSCRecipeCookButton = 5151,
		eSCRecipeCookSpeedupButton = 5401,
		eSCRecipeCookCollectButton = 5498,
		/// <summary>
		/// The close button's 5140 is the base of the slot formula: slot 1 gives 5140 + 1 = 5141,
		/// while a slot number of 0 would give 5140 and so name the close button instead of a slot.
		/// </summary>
		eSCRecipeCookSceneSlot1 = 5141,
		eSCRecipeCookSceneSlot2 = 5142,
		eSCRecipeCookSceneSlot3 = 5143,
		eSCRecipeCookSceneSlot4 = 5144,
		eSCRecipeCookMenuButton = 2084,
		eSCRecipeCookMenuCartItemList = 4601,
		eSCRecipeCookSceneHelpRequestBtn = 10492,
		eSCRecipeCookSceneHelpRequestChefBtn = 10521,
		eSCRecipeCookSceneHelpRequest = 9495, 
		eSCRecipeCookText = 6151,
		eSCRecipeCookButtonImage = 9450,
	}

	/// <summary>
	/// Because this is a struct, assigning it to a variable or passing it by value copies every
	/// field; the copies still point at the same GameObjects and the same m_Slots array, so
	/// changing those objects through one copy shows through the other, while reassigning a field
	/// in one copy does not.
	/// </summary>
	[System.Serializable]
	public struct RecipeCookSceneTags {
		public GameObject m_TopItem;
		public GameObject m_RecipeCookingGroup;
		public GameObject m_RecipeLockedGroup;
		public GameObject m_RecipeBase;
		public GameObject m_RecipeCookImage;
		public GameObject m_BottomMenu;
		public UnityEngine.UI.Text m_HeaderText;
		/// <summary>
		/// The number of slots should match the slot ids 1 to 4.
		/// </summary>
		public GameObject[] m_Slots;
		public GameObject m_CartBg;
		public GameObject m_CartControl;
		public GameObject m_CartBgControl;
		public GameObject m_CloseButton;
		public UnityEngine.UI.Text m_AlertText;
		public GameObject m_HelpRequest;
		public GameObject m_HelpRequestAlertBtn;
		public GameObject m_HelpRequestBtn;
		public UnityEngine.UI.Text m_HelpRequestCount;
		public GameObject m_HelpRequestHelpIcon;
		public GameObject m_HelpRequestSentIcon;
		public GameObject m_HelpRequestFBIcon;
		public StorageItemInfoPanel m_ItemInfoPanel;
	}

	[System.Serializable]
	public struct RecipeCookTags {
		/// <summary>
		/// The recipe list is shown as a cover flow.
		/// </summary>
		public CoverFlowElement m_RecipeListCoverFlow;
		public GameObject m_RecipeSmokeAnim;
		public GameObject m_RecipeLockImage;
		public GameObject m_RecipeBurnerAnim;
		public GameObject m_RecipeCookTimeBg;
		public UnityEngine.UI.Text m_RecipeName;
		public UnityEngine.UI.Text m_CookTimeText;
		public GameObject m_CountHolder;
		public UnityEngine.UI.Text m_RecipeCount;
		public GameObject m_SpeedupCashIcon;
		public GameObject m_SpeedupButton;
		public UnityEngine.UI.Text m_SpeedupButtonText;
		public GameObject m_SpeedupButtonHolder;
		public UnityEngine.UI.Text m_SpeedupButtonFreeText;
		public GameObject m_CollectButton;
		public UnityEngine.UI.Text m_CollectButtonText;
		public UnityEngine.UI.Text m_DishReadyText;
		public UnityEngine.UI.Text m_AskHelpSpeedupText;
		public GameObject m_UnlockButton;
		public UnityEngine.UI.Text m_UnlockButtonText;
		public UnityEngine.UI.Text m_UnlockNowText;
		public GameObject m_MenuCartList;
		public GameObject m_MenuCartItemList;
		public GameObject m_BoosterHolder1;
		public GameObject m_BoosterAnim1;
		public GameObject m_BoosterHolder2;
		public GameObject m_BoosterAnim2;
	}

	/// <summary>
	/// Marked serializable so that Unity can show and store these public fields when the struct is
	/// a field of a serialized component.
	/// </summary>
	[System.Serializable]
	public struct RecipeCookDetailsTags {
		/// <summary>
		/// One entry for each ingredient row, each using the RecipeIngrediantTags layout.
		/// </summary>
		public GameObject[] m_Ingrediant;
		public GameObject m_TimeBg;
		public GameObject m_ServingsBg;
		public GameObject m_UnitCountUpgradeBtn;
		public GameObject m_UnitCountMinusBtn;
		public GameObject m_UnitCountPlusBtn;
		public GameObject m_CookButton;
		public UnityEngine.UI.Text m_CookText;
		public GameObject m_ButtonImage;
		public GameObject m_RecipeCookingTimeIcon;
		public GameObject m_RecipeLockedIcon;
		public UnityEngine.UI.Text m_RecipeLockedText;
		public UnityEngine.UI.Text m_ServingsText;
		public UnityEngine.UI.Text m_RecipeCookingTimeText;
		public UnityEngine.UI.Text m_BoostedCookingTimeText;
		public GameObject m_BoosterAnim;
		public GameObject m_BoosterHolder;
	}

	[System.Serializable]
	public struct RecipeIngrediantTags {
		public GameObject m_IngrediantBg;
		public GameObject m_IngrediantImage;
		public GameObject m_IngrediantKartImage;
		public GameObject m_IngrediantAddButton;
		public GameObject m_IngrediantTickImage;
		/// <summary>
		/// The available-tick image is separate from the tick image, so each can be toggled on its
		/// own.
		/// </summary>
		public GameObject m_IngrediantAvaiableTickImage;
		public UnityEngine.UI.Text m_IngrediantNameText;
		public UnityEngine.UI.Text m_IngrediantHaveValueText;
		public UnityEngine.UI.Text m_IngrediantNeedValueText;
	}

	/// <summary>
	/// The UI parts of a single cook slot.
	/// </summary>
	[System.Serializable]
	public struct RecipeCookSlotTags {
		public GameObject m_SlotLockImage;
		public GameObject m_SlotImage;
		public GameObject m_SlotUnitBg;
		public GameObject m_SlotNewIcon;
		public GameObject m_SlotUnitUpgradeBtn;
		public GameObject m_SlotButton;
		public UnityEngine.UI.Text m_SlotUnitCountText;
		public UnityEngine.UI.Text m_SlotCookTimeText;
	}
}
