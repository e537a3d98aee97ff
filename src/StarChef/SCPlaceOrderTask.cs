/*
 * Seats a customer at a chair and places their order in a single Activate call. It uses the
 * chair's sub-item index to pick the table's seat info, sets the character's facing, menu_reading
 * expression and table and chair IDs, and queues the table for the waiter when this is the first
 * customer. The character's item-tagged render child is then added under each animation place on
 * the chair, the character itself is hidden, the PlaceOrder message is sent and the menu is shown
 * at that seat. Execute completes the task on its first call.
 */
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public class SCPlaceOrderTask : SCTask
	{
		protected uint mOwnerID;					// ID of the character object placing the order.
		protected uint mTableID;					// ID of the table where order needs to be placed
		protected uint mChaitID;					// ID of the chair where order will be placed
		protected float mOrderPlacingDelay;		// Delay between placing the order and the first customer.

		public SCPlaceOrderTask(uint inOwnerID, uint inTableID, uint inChairID)
		{
			mOwnerID = inOwnerID;
			mTableID = inTableID;
			mChaitID = inChairID;
			mOrderPlacingDelay = 0;
		}

		public override void Activate()
		{
			SetStatus(SCTaskStatus.eTaskActive);
			
			// Get the Table
			SCGameObject lTable = SCGameObjectManager.Instance.GetGameObjectFromId(mTableID);
			SCUtilityItem lTableEntity = (SCUtilityItem)lTable.GetGameEntityRef();
			
			// Get the chair, grab the sub-index to steal the back.
			SCGameObject lChair = SCGameObjectManager.Instance.GetGameObjectFromId(mChaitID);
			
			// The chair's sub-item index doubles as the index into the table's sub-item list, so
			// it must lie within that list.
			uint lSubIndex = (uint)lChair.GetIndexOfSubItem();
			
			SCSubItemInfo lSubItemInfo = lTableEntity.GetSubItems()[(int)lSubIndex];
			SCCharacterObject lCharacter = ((SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID));
			// Facing follows the seat's mIsRotated flag, and any Spine child then has its own flip
			// reset.
			lCharacter.SetFlipped(lSubItemInfo.mIsRotated);
			lCharacter.SetCurrentExpression("menu_reading");
			
			lCharacter.SetTableID(mTableID);
			lCharacter.SetChairID(mChaitID);

			SCSpineCharacterObject lSpineObject = lCharacter.GetRenderElementRef().GetComponentInChildren<SCSpineCharacterObject>();
			if (lSpineObject != null)
				lSpineObject.FlipXReset();

			// Seat 0 always queues the table; seat 1 queues it only when the table area holds
			// exactly one customer.
			if (lSubIndex == 0 || lTable.GetCustomersInArea().Count == 1)			// If its the first character.
			{
				// Add this table to the waiter queue to be served.
				SCWaiterManager.Instance.AddToTablesToAttend(mTableID);
			}

			CRenderElement lCharacterRenderElement = lCharacter.GetRenderElementRef();
			SCUtilityItem lItem = (SCUtilityItem)lChair.GetGameEntityRef();
			CRenderElement lObjectRenderElement = lChair.GetRenderElementRef();
			// Each tag in each SCAnimationPlaceInfo of the chair is looked up under the chair's
			// item-tagged child; tags with no matching element are skipped.
			CRenderElement lObjectsItemRenderElementParent = lObjectRenderElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
			List<SCAnimationPlaceInfo> lAnimInfos = lItem.GetAnimationPlaceInfos();
			for (int lAnimIndex = 0; lAnimIndex < lAnimInfos.Count; ++lAnimIndex)
			{
				SCAnimationPlaceInfo lAnimInfo = lAnimInfos[lAnimIndex];
				List<int> lTags = lAnimInfo.mTags;
				for (int lTagIndex = 0; lTagIndex < lTags.Count; ++lTagIndex)
				{
					CRenderElement lAnimPlaceRenderElement = lObjectsItemRenderElementParent.ChildWithTag(lTags[lTagIndex]);
					if (lAnimPlaceRenderElement != null)
					{
						// Each matched place is emptied, made visible, given SC_CLEAR_COLOR and
						// has its graphics cleared, so only the added character child shows there.
						lAnimPlaceRenderElement.RemoveAllChilds();
						lAnimPlaceRenderElement.SetIsVisible(true);
						lAnimPlaceRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
						lAnimPlaceRenderElement.ClearGraphics();
						
						// This is the character's own item-tagged child element, not a copy,
						// fetched again for each place and added to it.
						CRenderElement lCopyOfCharacter = lCharacterRenderElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
						lAnimPlaceRenderElement.AddChild(lCopyOfCharacter, false);

						CPoint lOriginalScale = lCopyOfCharacter.GetScaleValue();
						// The scale is set to 0.99 and straight back to its original value, so it
						// ends unchanged before UpdateElement is called on the place.
						lCopyOfCharacter.SetScaleValue(CGeometry.CPointMake(0.99f, 0.99f));
						lCopyOfCharacter.SetScaleValue(lOriginalScale);
						CRenderElement.UpdateElement(lAnimPlaceRenderElement);
					}
				}
			}

			// Make the character invisible
			lCharacterRenderElement.SetIsVisible(false);
			// Send the order placed message.
			SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessagePlaceOrder, mOwnerID, mOwnerID, 0.0, null);
			// The menu appears at the same sub-item index that was used to pick the seat.
			lTable.ShowMenuAtIndex(lSubIndex, false);		// show the menu on the said table
		}
		
		public override SCTaskStatus Execute(float inDelta)
		{
			ActivateIfInactive();
			if (GetStatus() != SCTaskStatus.eTaskCompleted)
			{
				SetStatus(SCTaskStatus.eTaskCompleted);
			}
			return GetStatus();
		}
		
		public override void Terminate()
		{
			base.Terminate();
		}
		
		public override bool HandleMessage(SCMessage inMsg)
		{
			if (inMsg.GetId() == SCMessagesID.eSCMessagePause)
			{
				PauseTask();
				return true;
			}else if (inMsg.GetId() == SCMessagesID.eSCMessageResume)
			{
				ResumeTask();
				return true;
			}
			
			return false;
		}
		
		public override void PauseTask()
		{
			SCGameObject lOwner = SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID);
			CRenderElement lOwnerElement = lOwner.GetRenderElementRef();
			lOwnerElement.PauseAnimations();
		}
		
		public override void ResumeTask()
		{
			SCGameObject lOwner = SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID);
			CRenderElement lOwnerElement = lOwner.GetRenderElementRef();
			lOwnerElement.ResumeAnimations();
		}
		
		public override void AbortTask()
		{
		}
	}
}
