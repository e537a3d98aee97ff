using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Makes the delivery guy finish his current idle animation before he leaves. The task
	/// completes at once when the order-now tutorial is not complete, or when he is already waving.
	/// </summary>
	public class SCDeliveryGuySetToLeaveTask : SCTask
	{
		protected uint mOwnerID;					// ID of the delivery guy inside the Scene.

		public SCDeliveryGuySetToLeaveTask() : base()
		{
			mOwnerID = 0;
		}

		public SCDeliveryGuySetToLeaveTask(uint inOwnerID) : base()
		{
			mOwnerID = inOwnerID;
		}

		public override void Activate()
		{
			SetStatus(SCTaskStatus.eTaskActive);
			if (SCTutorialManager.Instance().GetTutorialHandler().IsOrderNowTutorialComplete())
			{
				SCCharacterObject lGuy = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID);
				string lCurrentExpression = lGuy.GetCurrentExpression();
				if ( lCurrentExpression == "wave" ||  lCurrentExpression == "wav1")
				{
					SetStatus(SCTaskStatus.eTaskCompleted);
				}else{
					// Completion is left to ExpressionEnded. Execute only reports the status.
					lGuy.SetExpressionDidEndSelector(new CSelectorWithParam(ExpressionEnded));
				}
			}
			else
			{
				SetStatus(SCTaskStatus.eTaskCompleted);
			}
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

		public void ExpressionEnded(System.Object inObject)
		{
			SCCharacterObject lGuy = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID);
			// Set the delivery guy to walk out
			string currentExpression = lGuy.GetCurrentExpression();

			// A looping expression is followed by its end animation, and the callback is
			// registered again, so the task completes only after that end animation finishes.
			if (currentExpression == "bubble_loop1" || currentExpression == "bubble_loop2")
			{
				lGuy.PlayNextExpression("bubble_end", true);			// Play and increment the animation loop counter.
				lGuy.PlayNextExpression("bubble_end", false);			// Don't play and/nor increment the animation loop counter.
				lGuy.SetExpressionDidEndSelector(new CSelectorWithParam(ExpressionEnded));
			}else if( currentExpression == "music_loop")
			{
				lGuy.PlayNextExpression("music_end", true);			// Play and increment the animation loop counter.
				lGuy.PlayNextExpression("music_end", false);			// Don't play and/nor increment the animation loop counter.
				lGuy.SetExpressionDidEndSelector(new CSelectorWithParam(ExpressionEnded));
			}else if( currentExpression == "sleep_loop")
			{
				lGuy.PlayNextExpression("sleep_out", true);			// Play and increment the animation loop counter.
				lGuy.PlayNextExpression("sleep_out", false);			// Don't play and/nor increment the animation loop counter.
				lGuy.SetExpressionDidEndSelector(new CSelectorWithParam(ExpressionEnded));
			}else
			{
				// Any other expression ends the chain. The callback is cleared so it does not fire
				// again.
				SetStatus(SCTaskStatus.eTaskCompleted);
				lGuy.SetExpressionDidEndSelector(null);
			}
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
