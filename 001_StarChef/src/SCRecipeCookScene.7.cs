using System.Collections.Generic;

using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The recipes the appliance cook scene shows and the recipe picked for each slot, and how
	/// the scene opens for one appliance.
	/// </summary>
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
	}
}
