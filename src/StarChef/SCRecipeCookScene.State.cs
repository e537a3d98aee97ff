using System.Collections.Generic;

using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The state of the appliance cook scene: which appliance it shows, its recipes, and for each
	/// slot the recipe picked and how many servings to cook; how the scene opens for one
	/// appliance and keeps its selected slot.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public partial class SCRecipeCookScene : MonoBehaviour, CCoverFlowDelegate, CListElementDelegate
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		CCoverFlowElement mCoverFlowElement;
		List<int> mSelectedRecipeIndex = new List<int>();
		List<int> mRecipeCoverFlowItems = new List<int>();
		List<uint> mRecipeMenuItems = new List<uint>();
		List<CRenderElement> elementArray = new List<CRenderElement>();
		CSize mRecipeElementSize;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
		}

		/// <summary>
		/// Shows the given cooking appliance: its recipes (the items the appliance entity lists),
		/// one picked recipe and serving count per slot, and the slot saved when the scene was
		/// last closed (SaveCurrentState), else the first one.
		/// </summary>
		public void LoadRecipeDetailsFor(int inObjectID)
		{
			mSelectedApplianceObjectID = inObjectID;
			SCCookingStationObject aStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectID);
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
			mSelectedRecipeIndex = new List<int>(new int[aSlotCount]);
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
			Dictionary<string, object> aState = SCUserInterfaceManager.Instance().GetSaveState(typeof(SCRecipeCookScene).ToString());
			string aSlotKey = CUtilities.GetMemberName(() => mSelectedSlotIndex);
			if (aState != null && aState.ContainsKey(aSlotKey))
			{
				aSlot = System.Convert.ToInt32(aState[aSlotKey]);
			}
			if (aSlotCount > 0)
			{
				mSelectedSlotIndex = -1;
				UpdateUIForSlotSelection(Mathf.Clamp(aSlot, 0, aSlotCount - 1), 0, true);
			}
		}

		/// <summary>
		/// The lite layout (the "_low" views) is used on low-end devices.
		/// </summary>
		public static bool IsLiteUI
		{
			get { return SCUtilities.IsLowEndDevice(); }
		}

		// One serving is the least a slot can cook.
		public const int kMinimumCountOfUnitToCook = 1;

		private string mUIScenePath = IsLiteUI ? "main_ui/_low/" : "main_ui/";
		private int mSelectedApplianceObjectID;
		private int mSelectedSlotIndex = -1;
		// Servings chosen per slot, one entry for each slot element 5141 to 5144.
		private int[] mRecipeCookCount = new int[4];
		private int mPreviousItemIndex;
		private int mCartSelectedIndex = -1;
		private bool mHaveEnoughIngredients;
		private float mInitialPlaceForBottomMenu;

		public int GetUnlockLevelFor(SCGameEntity inRecipeEntity)
		{
			return inRecipeEntity.GetUnlockLevel();
		}

		/// <summary>
		/// Shows a slot's own state on its slot element: the time left or "READY" while it cooks,
		/// nothing for an empty or locked slot. In the lite layout the selected slot is drawn at
		/// 0.7 scale, as ShowSlots expects.
		/// </summary>
		public void UpdateApplianceSlotInfo(int inSlotIndex, RecipeCookStates inCookState)
		{
			CRenderElement slotElement = renderElement.ChildWithTag(5141 + inSlotIndex);
			if(slotElement == null)
			{
				return;
			}

			CTextImageElement slotCookTime = slotElement.ChildWithTag<CTextImageElement>(6163, true);
			if(slotCookTime != null)
			{
				bool isCooking = (inCookState == RecipeCookStates.eSCRecipeCookStateCooking);
				if(isCooking)
				{
					SCCookingStationObject theObject = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
					SCSlotCookInfo slotCookInfo = theObject.GetSlotCookInfos()[inSlotIndex];
					int timeLeft = (int)(slotCookInfo.mTotalCookTime - (SCGameTimeManager.Instance().GetCurrentTime() - slotCookInfo.mCookStartTime));
					slotCookTime.SetText(timeLeft > 0 ? SCUtilities.GetShortStringForTime(timeLeft) : CLocalizationManager.Instance().GetLocalizedStringForKey("READY"));
				}
				slotCookTime.renderElement.SetIsVisible(isCooking);
			}

			if(IsLiteUI)
			{
				float scale = (inSlotIndex == mSelectedSlotIndex) ? 0.7f : 1.0f;
				slotElement.SetScaleValue(new CPoint(scale, scale));
			}
		}

		/// <summary>
		/// Keeps the selected slot in the interface manager's saved states, as the other store
		/// scenes do, so the scene can come back to it.
		/// </summary>
		public void SaveCurrentState()
		{
			System.Collections.Generic.Dictionary<string, object> lState = SCUserInterfaceManager.Instance().GetSaveState(typeof(SCRecipeCookScene).ToString());
			if (lState == null)
			{
				lState = new System.Collections.Generic.Dictionary<string, object>();
				SCUserInterfaceManager.Instance().SaveState(typeof(SCRecipeCookScene).ToString(), lState);
			}
			lState[CUtilities.GetMemberName(() => mSelectedSlotIndex)] = mSelectedSlotIndex;
		}
	}
}
