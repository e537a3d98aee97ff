/*
 * Tags for a sell-item picking scene: button ids, tab and tap selections, and a serializable
 * struct of the dialog's object, text and image references.
 */
using UnityEngine;

namespace StarChef {
	#region SCENE_TAG_DEFINITION

	/// <summary>
	/// Explicit values 0 to 7 that number the scene's buttons.
	/// </summary>
	public enum StoreItemPickSceneButtonTags {
		eCloseDialogBtn=0,
		eTabRecipeBtn=1,
		eTabFarmBtn=2,
		eSellBtn=3,
		eServingMinus=4,
		eServingPlus=5,
		ePriceMinus=6,
		ePricePlus=7,
	}

	/// <summary>
	/// No explicit values, so the members take 0, 1 and 2. eStoreItemPickSceneTabNone comes last
	/// and equals 2, so a default-initialized field selects the recipe tab, not None.
	/// </summary>
	public enum StoreItemPickSceneTabTags {
		eStoreItemPickSceneTabRecipe			,
		eStoreItemPickSceneTabFarmItem			,
		eStoreItemPickSceneTabNone,		
	}

	/// <summary>
	/// Implicit values 0 to 4 with None first, so a default value is eStoreItemPickSceneTapNone.
	/// Button and tap numbers differ for the same action: eServingMinus is 4, while
	/// eStoreItemPickSceneTapCountMinus is 1. One therefore cannot be cast to the other.
	/// </summary>
	public enum StoreItemPickSceneTapTags {
		eStoreItemPickSceneTapNone		,
		eStoreItemPickSceneTapCountMinus,
		eStoreItemPickSceneTapCountPlus	,
		eStoreItemPickSceneTapPriceMinus,
		eStoreItemPickSceneTapPricePlus	,
	}

	/// <summary>
	/// Unity serializes these public fields when the struct is a field of a serialized component.
	/// </summary>
	[ System.Serializable ]
	public struct StoreItemPickSceneTags
	{
		public GameObject m_TopSceneRecipeTab;
		public GameObject m_TopSceneVegRackTab;
		public GameObject m_TopSceneRecipeIcon;
		public GameObject m_TopSceneVegRackIcon;
		public GameObject m_Close;
		public UnityEngine.UI.Text m_CapacityText;
		public UnityEngine.UI.Text m_CapacityValue;
		public UnityEngine.UI.Text m_AlertText;
		public UnityEngine.UI.Text m_HeaderText;
		public GameObject mStorageSteamTableScene;
		public GameObject mStorageWoodenRackScene;
		
		public GameObject m_BottonSceneServingView;
		public GameObject m_BottomSceneServingPlus;
		public GameObject m_BottomSceneServingMinus;

		public GameObject m_BottomScenePriceView;
		public GameObject m_BottomScenePricePlus;
		public GameObject m_BottomScenePriceMinus;

		public GameObject m_BottomSceneSellControl;
		public UnityEngine.UI.Image m_BottomSceneServingIcon;
		public UnityEngine.UI.Image m_BottomScenePriceIcon;

		public UnityEngine.UI.Text m_BottomSceneSellText;
		public UnityEngine.UI.Text m_BottomSceneServingValue;
		public UnityEngine.UI.Text m_BottomScenePriceValue;
		
		public UnityEngine.UI.Text m_ItemNameText;
		public UnityEngine.UI.Text m_SelectItemText;

		public GameObject m_RedDiscountTag;
		public GameObject m_YellowDiscountTag;

		public UnityEngine.UI.Text m_RedOffDiscountText;
		public UnityEngine.UI.Text m_YellowOffDiscountText;

	}
	#endregion
}//namespace StarChef
