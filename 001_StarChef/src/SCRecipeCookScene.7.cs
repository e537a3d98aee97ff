using System.Collections.Generic;

using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The state of the appliance cook scene: which appliance it shows, its recipes, and for each
	/// slot the recipe picked and how many servings to cook.
	/// </summary>
	public partial class SCRecipeCookScene : MonoBehaviour, CCoverFlowDelegate, CListElementDelegate
	{
		/// <summary>
		/// The lower-detail layout (views under main_ui/_low/, no cover flow). Off unless the
		/// host turns it on.
		/// </summary>
		public static bool IsLiteUI = false;

		const int kMinimumCountOfUnitToCook = 1;

		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		CCoverFlowElement mCoverFlowElement;
		string mUIScenePath;
		uint mSelectedApplianceObjectID;
		int mSelectedSlotIndex = -1;
		int[] mSelectedRecipeIndex = new int[0];
		int[] mRecipeCookCount = new int[0];
		List<int> mRecipeCoverFlowItems = new List<int>();
		List<uint> mRecipeMenuItems = new List<uint>();
		List<CRenderElement> elementArray = new List<CRenderElement>();
		CSize mRecipeElementSize;
		int mPreviousItemIndex;
		int mCartSelectedIndex = -1;
		bool mHaveEnoughIngredients;
		float mInitialPlaceForBottomMenu;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			mUIScenePath = IsLiteUI ? "main_ui/_low/" : "main_ui/";
		}

		/// <summary>
		/// Shows the given cooking appliance: its recipes (the items the appliance entity lists),
		/// one picked recipe and serving count per slot, and the first slot selected, or the slot
		/// saved when the scene was last closed for the same appliance.
		/// </summary>
		public void LoadRecipeDetailsFor(int inObjectID)
		{
			mSelectedApplianceObjectID = (uint)inObjectID;
			SCCookingStationObject aStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedApplianceObjectID);
			if (aStation == null)
			{
				return;
			}
			mRecipeCoverFlowItems.Clear();
			mRecipeMenuItems.Clear();
			foreach (SCAssociatedItemInfo aItem in aStation.GetGameEntityRef().GetAssociatedItems())
			{
				mRecipeCoverFlowItems.Add(aItem.mItemID);
				mRecipeMenuItems.Add((uint)aItem.mItemID);
			}
			int aSlotCount = aStation.GetSlotCookInfos().Count;
			mSelectedRecipeIndex = new int[aSlotCount];
			mRecipeCookCount = new int[aSlotCount];
			for (int i = 0; i < aSlotCount; i++)
			{
				mRecipeCookCount[i] = kMinimumCountOfUnitToCook;
			}
			if (mCoverFlowElement == null && !IsLiteUI)
			{
				mCoverFlowElement = GetComponentInChildren<CCoverFlowElement>(true);
			}
			if (renderElement != null)
			{
				mInitialPlaceForBottomMenu = renderElement.GetFrame().size.height;
			}

			int aSlot = 0;
			int aRecipe = 0;
			Dictionary<string, object> aState = SCUserInterfaceManager.Instance().GetSaveState(typeof(SCRecipeCookScene).ToString());
			if (aState != null && System.Convert.ToUInt32(aState["appliance"]) == mSelectedApplianceObjectID)
			{
				aSlot = System.Convert.ToInt32(aState["slot"]);
				aRecipe = System.Convert.ToInt32(aState["recipe"]);
			}
			if (aSlotCount > 0)
			{
				aSlot = Mathf.Clamp(aSlot, 0, aSlotCount - 1);
				aRecipe = Mathf.Clamp(aRecipe, 0, Mathf.Max(0, mRecipeCoverFlowItems.Count - 1));
				mSelectedSlotIndex = -1;
				UpdateUIForSlotSelection(aSlot, aRecipe, true);
			}
		}

		/// <summary>
		/// Keeps the appliance, slot and recipe shown, for the next time the scene opens.
		/// </summary>
		public void SaveCurrentState()
		{
			Dictionary<string, object> aState = new Dictionary<string, object>();
			aState["appliance"] = mSelectedApplianceObjectID;
			aState["slot"] = mSelectedSlotIndex;
			aState["recipe"] = (mSelectedSlotIndex >= 0 && mSelectedSlotIndex < mSelectedRecipeIndex.Length) ? mSelectedRecipeIndex[mSelectedSlotIndex] : 0;
			SCUserInterfaceManager.Instance().SaveState(typeof(SCRecipeCookScene).ToString(), aState);
		}

		int GetUnlockLevelFor(SCGameEntity inRecipe)
		{
			return inRecipe == null ? 0 : inRecipe.GetUnlockLevel();
		}

		/// <summary>
		/// Records the cook state a slot shows; the slot panel reads it back when it is rebuilt.
		/// </summary>
		void UpdateApplianceSlotInfo(int inSlotIndex, RecipeCookStates inState)
		{
			SCCookingStationObject aStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedApplianceObjectID);
			if (aStation != null && inSlotIndex >= 0 && inSlotIndex < aStation.GetSlotCookInfos().Count)
			{
				aStation.GetSlotCookInfos()[inSlotIndex].mCookStateNeedsUIUpdate = true;
			}
		}
	}
}
