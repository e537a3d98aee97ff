/*
 * Serves the food at a table and waits for a confirming message. Activate shows food and tray on
 * the table, sends OrderServed to each customer in the table's area, sets the server to standing1,
 * and dispatches one more OrderServed between table and owner with 2.0 where the customer messages
 * pass 0.0. The task stays active until HandleMessage receives any OrderServed message.
 */
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public class SCServeTableTask : SCTask
	{
		protected uint mOwnerID;									// ID of the character object garnishing the dish
		protected uint mTableID;
		
		public SCServeTableTask(uint inOwnerID, uint inTableID)
		{
			mOwnerID = inOwnerID;
			mTableID = inTableID;
		}
		
		public override void Activate()
		{
			SetStatus(SCTaskStatus.eTaskActive);

			SCGameObject lTable = SCGameObjectManager.Instance.GetGameObjectFromId(mTableID);
			lTable.ShowFoodOnTable(true);							// Show food and tray on the table
			lTable.ShowTrayOnTable(true);
			
			List<uint> lCustomerIDs = SCGameObjectManager.Instance.GetGameObjectFromId(mTableID).GetCustomersInArea();
			// An empty customer list sends no customer messages but still reaches the final
			// dispatch below.
			for (int i = 0; i < lCustomerIDs.Count; ++i)
			{
				SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageOrderServed, mOwnerID, lCustomerIDs[i], 0.0, null);
			}
			// Change the expression of the character object
			SCGameObject lCharacter = SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID);
			((SCCharacterObject)(lCharacter)).SetCurrentExpression("standing1");
			SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageOrderServed, mTableID, mOwnerID, 2.0, null);
		}
		
		public override SCTaskStatus Execute(float inDelta)
		{
			ActivateIfInactive();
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
			}else if (inMsg.GetId() == SCMessagesID.eSCMessageOrderServed)
			{
				SetStatus(SCTaskStatus.eTaskCompleted);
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
