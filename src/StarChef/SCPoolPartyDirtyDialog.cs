/*
 * Shows the pool party maintenance fee in coins and lets the player pay it. Awake routes both the
 * scene's close hook and background taps to CloseDialog, so either way of closing runs its restore
 * step before the base dialog closes. Tapping the pay control spends the coins, returns the party
 * to Idle and closes the dialog. If the coin balance is too low, the coin purchase scene opens
 * instead.
 */
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCPoolPartyDirtyDialog : MonoBehaviour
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
			
			//pp_dirty_hd
			text = renderElement.ChildWithTag<CTextImageElement>(13236, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_dirty_hd");

			//pp_dirty_amt
			text = renderElement.ChildWithTag<CTextImageElement>(13237, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_dirty_amt");
			// The %d format writes the maintenance coin count as a whole number; a fee of 250
			// appears as "250".
			text.SetText(CUtilities.CStringWithFormat("%d", userPoolPartyInfo.GetMaintenanceCoins()));

			CRenderElement closeButton = renderElement.ChildWithTag(101909);
			CRect frame = closeButton.GetFrame();
			// Shifts the close button by half its size along each axis. A 40 by 40 frame at (100,
			// 100) ends up at (120, 120).
			frame.origin.x += frame.size.width/2.0f;
			frame.origin.y += frame.size.height/2.0f;
			closeButton.SetFrame(frame, false);
		}

		public void CloseDialog()
		{
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();

			// The effects child is re-shown only when GetState returns 5, and only on the first
			// pool object found. If there is no such object or the child is missing, the dialog
			// still closes.
			if(poolPartyInfo.GetState() == 5)
			{
				List<SCGameObject> poolGOs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10171);
				if(poolGOs.Count >0)
				{
					SCGameObject poolGO = poolGOs[0];
					CRenderElement poolRendElem = poolGO.GetRenderElementRef();
					CRenderElement poolEffectsElem = poolRendElem.ChildWithTag(11561);
					if(poolEffectsElem != null && !poolEffectsElem.IsVisible())
					{
						poolEffectsElem.SetIsVisible(true);
					}
				}

			}
			dialogScene.CloseDialog();
		}
		
		//Control Element Handlers
		public void HandleTouchEndEvent(CControlElement target)
		{
			CControlElement control = target;
			
			int touchTag = control.renderElement.GetTag();
			
			switch (touchTag) 
			{
				case 12237:
				{ 
					SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
					int coinCount = poolPartyInfo.GetMaintenanceCoins();

					// A balance equal to the fee is enough: with 250 owed and 250 held, the fee is
					// paid and 0 coins remain.
					if(coinCount <= SCUserDetailsManager.Instance.GetCoinsCount())
					{
						SCUserDetailsManager.Instance.SpendCoins(coinCount);
						SCPoolPartyManager.Instance.SetPartyState((int)SCPoolPartyStates.Idle);
						CloseDialog();
					}
					else 
					{
						// Nothing is spent and the dialog is not closed here; only the coin
						// purchase scene is requested.
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCoins);

					}
				}
				break;
				
				default:
					// Every other tag is passed on to the base dialog's handler.
					dialogScene.HandleTouchEndEvent(target);
				break;
			}
		}
	}
}
