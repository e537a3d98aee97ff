/*
 * Shows the countdown for the delivery break and lets the player end it early with cash.
 * UpdateBreakTime and SpeedUpBreak derive the remaining seconds the same way, from the stored
 * break start time and a break length chosen by the current order-now state. Both end the break by
 * moving the delivery guy back to the booth, setting the ready-for-work state and removing the
 * dialog. SetupScene only styles the labels; UpdateBreakTime fills in their text.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent( typeof( CRenderElement ) ) ] 
	public class SCOrderDeliveryBreakScene : MonoBehaviour
	{
		#region Properties

		internal CRenderElement renderElement;
		
		#endregion
		
		#region Initialization
		
		private void Awake()
		{
			renderElement  = gameObject.GetComponent<CRenderElement>();
		}
		
		public void SetupScene()
		{
			CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveryBreakSceneTags.kSceneHeadTextTagIndex, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "ord_deli_brk_head" );
			
			textElement = renderElement.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveryBreakSceneTags.kSceneDescTextTagIndex, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "ord_deli_brk_desc" );
			
			textElement = renderElement.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveryBreakSceneTags.kCountDownTagIndex, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "ord_deli_brk_time" );
			
			textElement = renderElement.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveryBreakSceneTags.kCashTextTagIndex, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "ord_deli_brk_cash" );
		}

		#endregion
		
		#region Handle Button actions

		public void HandleButtonAction( int inButtonTag )
		{
			switch( inButtonTag )
			{
				case (int)SCOrderDeliveryBreakSceneTags.kSpeedUpBtnTagOrderDeliveryBreakScene:
				{
					SpeedUpBreak();	
					break;
				}
			}
		}

		public void CloseDialog()
		{
			// Closing removes this element from its parent directly.
			this.renderElement.RemoveFromParent();
		}
		
		public void SpeedUpBreak()
		{
			double startTime = SCUserDetailsManager.Instance.GetOrderNowBreakStartTime();
			
			// A start time of 0 or less means no break is recorded, so speeding up does nothing.
			if( startTime > 0 )
			{
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				int totalOrderNowTime = 0;
				
				// TakeInBreak uses the full break length and RestInShortBreak the short one; any
				// other state leaves the length at 0, so the break counts as over.
				if( SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.eSCOrderNowStateTakeInBreak )
				{
					totalOrderNowTime = SCGameVariablesConfigManager.Instance().GetOrderNowBreakTime();
				}
				else if( SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.eSCOrderNowStateRestInShortBreak )
				{
					totalOrderNowTime = SCGameVariablesConfigManager.Instance().GetOrderNowShortBreakTime();
				}
				
				// A 3600-second break started at 1000 with the clock at 1600 leaves 3600 - 600 =
				// 3000 seconds.
				int remainingTime = totalOrderNowTime - (int)(currentTime-startTime);
				
				uint spendCash = 0;
				
				// An expired break costs 0 cash, so the check below always passes.
				if( remainingTime > 0 )
				{
					spendCash = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime( (uint)remainingTime, SCTimeLinearType.eSCPurposeOrderNow );
				}
				
				uint availableCash = (uint)SCUserDetailsManager.Instance.GetCashCount();
				
				// When cash is short, a tap sound plays and the cash in-app scene opens, leaving
				// the break running and nothing spent.
				if( availableCash >= spendCash )
				{
					SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToBoothAfterBreak();
					SCUserDetailsManager.Instance.SetOrderNowState( (int)SCOrderNowState.eSCOrderNowStateReadyForWork );
					SCUserDetailsManager.Instance.SpendCash( (int)spendCash, true);
					SCEventManager.Instance.SendCashSinksByLevelEvent((int) SCEventCashSinksByLevel.eSCEventCashSinksByLevelAttributeSinkCallJoeSpeedUp, (int) spendCash );
					SCEventManager.Instance.SendInstantOptionUsedEvent( (int) SCUserAction.eSCUserActionOrderNow, "OrderNow_Instant", (int) spendCash);
					
					CloseDialog();
				}
				else
				{
					SCAudioManager.SC_PLAY_SFX( "tap" );
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene( SCCurrencyType.eSCCurrencyCash );
				}
			}
		}
		
		public void UpdateBreakTime()
		{
			double startTime = SCUserDetailsManager.Instance.GetOrderNowBreakStartTime();
			
			if( startTime > 0 )
			{
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				int totalOrderNowTime = 0;
				
				if( SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.eSCOrderNowStateTakeInBreak )
				{
					totalOrderNowTime = SCGameVariablesConfigManager.Instance().GetOrderNowBreakTime();
				}
				else if( SCUserDetailsManager.Instance.GetOrderNowState() == (int)SCOrderNowState.eSCOrderNowStateRestInShortBreak )
				{
					totalOrderNowTime = SCGameVariablesConfigManager.Instance().GetOrderNowShortBreakTime();
				}
				
				int remainingTime = totalOrderNowTime - (int)(currentTime-startTime);
				
				// Once time runs out the break ends at no cost, with the same state change as a
				// speed-up.
				if( remainingTime <= 0 )
				{
					SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToBoothAfterBreak();
					SCUserDetailsManager.Instance.SetOrderNowState( (int)SCOrderNowState.eSCOrderNowStateReadyForWork );
					CloseDialog();
				}
				else
				{
					string time_left = SCUtilities.GetShortStringForTime( remainingTime );
					
					CTextImageElement countDownText = renderElement.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveryBreakSceneTags.kCountDownTagIndex, true );
					countDownText.SetText( time_left );
					
					CTextImageElement cashDisplayText = renderElement.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveryBreakSceneTags.kCashTextTagIndex, true );
					
					// The cost label is recomputed on each update from the remaining seconds, so
					// it falls as the break runs down.
					uint cashForSpeedUp = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime( (uint)remainingTime, SCTimeLinearType.eSCPurposeOrderNow );
					cashDisplayText.SetText( cashForSpeedUp.ToString() );
				}
			}
			
			// A zero start time means no break is running, so the dialog removes itself.
			if( startTime == 0 )
			{
				CloseDialog();
			}
		}
		
		#endregion
	}		
}
