/*
 * Shows a server-down credit and grants it when the credit button is tapped. SetupScene reads the
 * credit info from SCGameTimeManager, shows its amount and picks the graphic by typeNum, where 1
 * is a cash pack, 3 a goodies pack and any other value keeps the default. It also hides the close
 * control. HandleButtonAction reads the credit info again, adds the amount to the matching balance
 * with an animation, records the credit ID and then closes the dialog.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef {
	[RequireComponent(typeof(SCDialogScene))]
	public class SCServerDownCreditDialog : MonoBehaviour {

		internal Neuron.CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		private void Awake()
		{
			renderElement = GetComponent<Neuron.CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			// SetupScene replaces the scene's setup callback, which is why it calls the base
			// dialogScene.SetupScene itself.
			dialogScene.m_SetupScene = SetupScene;
		}

		public void SetupScene()
		{
			dialogScene.SetupScene();

			SCServerDownCreditInfo lCreditInfo = SCGameTimeManager.Instance().GetCreditInfo ();

			Neuron.CTextImageElement lButtonText = renderElement.ChildWithTag<Neuron.CTextImageElement>(6631, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(lButtonText, "please_note_button");
			lButtonText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CREDIT_NOW"));

			Neuron.CTextImageElement lCoinTextElm = renderElement.ChildWithTag<Neuron.CTextImageElement>(6632, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(lCoinTextElm, "please_note_coin");
			lCoinTextElm.SetText(Neuron.CUtilities.CStringWithFormat("%d", lCreditInfo.creditVal));

			Neuron.CRenderElement lGraphic = renderElement.ChildWithTag(4632);

			// For types 1 and 3 the graphic list is fetched, cleared and refilled with a single
			// image.
			if (lCreditInfo.typeNum == 1) {
				List<string> lInImage = lGraphic.GetGraphics();
				lInImage.Clear ();
				lInImage.Add("assets/images/ui_graphics/in_app_scene/cash_pack_0003.png");
				lGraphic.SetGraphics(lInImage);
			} else if (lCreditInfo.typeNum == 2) {
				// Coins keep the default graphic.
			} else if (lCreditInfo.typeNum == 3) {
				List<string> lInImage = lGraphic.GetGraphics();
				lInImage.Clear ();
				lInImage.Add("assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png");
				lGraphic.SetGraphics(lInImage);
			}

			Neuron.CTextImageElement lDescTextElm1 = renderElement.ChildWithTag<Neuron.CTextImageElement>(6633, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(lDescTextElm1, "please_note_desc1");
			lDescTextElm1.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CREDIT_NOW_MSG1"));

			Neuron.CTextImageElement lDescTextElm2 = renderElement.ChildWithTag<Neuron.CTextImageElement>(6634, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(lDescTextElm2, "please_note_desc2");
			lDescTextElm2.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CREDIT_NOW_MSG2"));

			Neuron.CTextImageElement lTitleText = renderElement.ChildWithTag<Neuron.CTextImageElement>(6635, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(lTitleText, "please_note_hdr");

			// The close control is hidden here, but tag 5631 is still handled in
			// HandleButtonAction.
			Neuron.CControlElement closeBtn = renderElement.ChildWithTag<Neuron.CControlElement>(5631, true);
			closeBtn.renderElement.SetIsVisible(false);
		}

		public void HandleButtonAction (int inButtonTag)
		{
			switch (inButtonTag)
			{
				// Credit Now Btn
				case 5632:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					SCUserInterfaceScene lSCUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					Neuron.CRenderElement lCreditGraphicElm = renderElement.ChildWithTag(4632);
					// The credit info is read again at tap time, not kept from setup.
					SCServerDownCreditInfo lCreditInfo = SCGameTimeManager.Instance().GetCreditInfo ();

					// Only cash reports its source to the event manager. Any typeNum other than 1,
					// 2 or 3 grants nothing, but the ID is still recorded and the dialog still
					// closes.
					if (lCreditInfo.typeNum == 1) {
						SCUserDetailsManager.Instance.AddToCashCount(lCreditInfo.creditVal, false);
						lSCUserInterfaceScene.ShowCashCollectingAnimation(lCreditGraphicElm.GetFrame(), lCreditInfo.creditVal);
						SCEventManager.Instance.SendCashSourcesByLevel(SCEventManager.eCashSources.ServerCredit, lCreditInfo.creditVal);
					} else if (lCreditInfo.typeNum == 2) {
						SCUserDetailsManager.Instance.AddToCoinsCount(lCreditInfo.creditVal, false);
						lSCUserInterfaceScene.ShowCoinsCollectingAnimation(lCreditGraphicElm.GetFrame(), lCreditInfo.creditVal);
					} else if (lCreditInfo.typeNum == 3) {
						SCUserDetailsManager.Instance.AddToPurchasedGoodies(lCreditInfo.creditVal, false);
						lSCUserInterfaceScene.ShowGoodiesCollectionAnimation(lCreditInfo.creditVal);
					}

					SCUserDetailsManager.Instance.SetServerDownCreditId(lCreditInfo.serverDownCreditId);

					dialogScene.CloseDialog();
					break;
				}

				case 5631:
					SCAudioManager.SC_PLAY_SFX("tap");
					dialogScene.CloseDialog();
					break;
			}
		}
	}
	
}
