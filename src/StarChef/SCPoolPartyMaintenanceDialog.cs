/*
 * Shows a running pool party maintenance along with a cash price to finish it now. SetupScene
 * writes the starting price and remaining time. UpdateScene refreshes the progress bar, price and
 * time while maintenance is active, and it hides and closes the dialog once maintenance has ended.
 * Buying spends cash, sets the party to Idle and closes the dialog. Outside taps and the scene's
 * close hook both go through CloseDialog, which re-shows the pool bubble if maintenance is still
 * running.
 */
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCPoolPartyMaintenanceDialog : MonoBehaviour
	{
		//Unity Ref
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
			dialogScene.m_CloseDialog = new CloseDialogOverride(CloseDialog);
			dialogScene.CanCloseDialogForOutsideTap = true;
			dialogScene.PauseRenderMapOnDialogDisplay = false;
			dialogScene.m_BGTapHandle = new DialogBGTapHandleOverrride(CloseDialog);
		}
		
		public void SetupScene()
		{
			dialogScene.SetupScene();
			dialogScene.SetBGColor(SCDefaults.SC_CLEAR_COLOR);
			dialogScene.SetModal(true);
			
			SCUserPoolPartyInfo userPoolPartyInfo  = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			
			CTextImageElement text = null;
			
			//title
			text = renderElement.ChildWithTag<CTextImageElement>(13385, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_mnt_hd");
			
			//inst
			text = renderElement.ChildWithTag<CTextImageElement>(13387, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_mnt_inst");
			// The price is the cash equivalent of the remaining maintenance time at the terrain
			// construction rate. UpdateScene recomputes it, and so does the purchase handler.
			text.SetText(CUtilities.CStringWithFormat("%d",SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)userPoolPartyInfo.GetRemainingMaintenanceTime(), SCTimeLinearType.eSCPurposeTerrainConstruction)));

			//time
			text = renderElement.ChildWithTag<CTextImageElement>(13386, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_mnt_tme");
			text.SetText(SCUtilities.GetShortStringForTime(userPoolPartyInfo.GetRemainingMaintenanceTime()));
		}
		
		//Control Element Handlers
		public void HandleTouchEndEvent(CControlElement target)
		{
			CControlElement control = target;
			
			int touchTag = control.renderElement.GetTag();
			switch (touchTag) 
			{
				case 12387:
				{ 
					SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
					// The cost is recomputed when the tap happens rather than read from the text,
					// so it matches the time left at that moment. It is cast to int for the
					// balance check and the spend.
					int cashCount = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)poolPartyInfo.GetRemainingMaintenanceTime(), SCTimeLinearType.eSCPurposeTerrainConstruction);

					// A cash balance equal to the cost is enough to pay.
					if(cashCount <= SCUserDetailsManager.Instance.GetCashCount())
					{
						SCUserDetailsManager.Instance.SpendCash(cashCount,true);
						SCPoolPartyManager.Instance.SetPartyState((int)SCPoolPartyStates.Idle);
						CloseDialog();
					}
					else 
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);

					}
				}
				break;
				
				default:
					dialogScene.HandleTouchEndEvent(target);
				break;
			}

		}
		
		public void CloseDialog()
		{
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			
			// While maintenance is still active, the bubble child of the first pool object is made
			// visible again. Once maintenance has ended, the dialog just closes.
			if(poolPartyInfo.IsMaintenanceActive() )
			{
				List<SCGameObject> poolGOs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10172);
				if(poolGOs.Count >0)
				{
					SCGameObject poolGO = poolGOs[0];
					CRenderElement poolRendElem = poolGO.GetRenderElementRef();
					CRenderElement poolBubbleElem = poolRendElem.ChildWithTag(12563);
					if(poolBubbleElem != null && !poolBubbleElem.IsVisible())
					{
						poolBubbleElem.SetIsVisible(true);
					}
				}
	
			}
			
			dialogScene.CloseDialog();
		}
		
		//Custom dialog callbacks
		public void UpdateScene(object inVal)
		{
			dialogScene.UpdateScene(inVal);
			
			SCUserPoolPartyInfo userPoolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			
			if(userPoolPartyInfo.IsMaintenanceActive() )
			{
				CTextImageElement text = null;
				CProgressElement progress = null;
				
				progress = renderElement.ChildWithTag<CProgressElement>(11392, true);
				// Computes the percentage done. With a duration of 600 and 150 remaining, (600 -
				// 150) * 100 / 600 gives 75.
				progress.SetValue((float) ( (userPoolPartyInfo.GetMaintenanceDuration() - userPoolPartyInfo.GetRemainingMaintenanceTime()) *100.0 / (float)userPoolPartyInfo.GetMaintenanceDuration()));
				
				//inst
				text = renderElement.ChildWithTag<CTextImageElement>(13387, true);
				text.SetText(CUtilities.CStringWithFormat("%d",SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)userPoolPartyInfo.GetRemainingMaintenanceTime(), SCTimeLinearType.eSCPurposeTerrainConstruction)));
				
				//time
				text = renderElement.ChildWithTag<CTextImageElement>(13386, true);
				text.SetText(SCUtilities.GetShortStringForTime(userPoolPartyInfo.GetRemainingMaintenanceTime()));
			}
			else 
			{
				// Once maintenance is no longer active, the element is hidden first and then
				// CloseDialog runs. Its maintenance check then fails, so it only closes the
				// dialog.
				renderElement.SetIsVisible(false);
				CloseDialog();
			}
		}
		
		
		
	}
}
