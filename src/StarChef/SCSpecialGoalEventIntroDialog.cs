/*
 * Sets up and handles the intro dialog for a special goal event, whose Participate control leads
 * on to the participation dialog. Awake hooks SetupScene into the sibling SCDialogScene.
 * SetupScene styles each text element and fills it with a localized string whose key the goal
 * manager picks for the current event. It also applies event-specific graphics and hides element
 * 12402. Touching control 12403 passes mEventId, set earlier through setEventId, on to the
 * participate dialog.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCSpecialGoalEventIntroDialog : MonoBehaviour
	{
		/// <summary>
		/// Only used to pass on to the participate dialog; the texts and graphics here come from
		/// the manager's current event instead.
		/// </summary>
		private int mEventId;
		
		internal CRenderElement renderElement = null;

		internal SCDialogScene dialogScene = null;

		private void Awake()
		{
			this.renderElement = this.GetComponent<CRenderElement>();
			this.dialogScene = this.GetComponent<SCDialogScene>();
			// The dialog's setup callback is redirected to SetupScene, which calls the dialog's
			// own setup before doing anything else.
			this.dialogScene.m_SetupScene = this.SetupScene;
            mEventId = 0;
		}

		public void setEventId(int inEvnetId)
		{
			mEventId = inEvnetId;
		}

		public void SetupScene() 
		{
			this.dialogScene.SetupScene();

			CTextImageElement tElement = null;

			CRenderElement tHudElement = null;

			tElement = this.renderElement.ChildWithTag<CTextImageElement>(13402, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_intro_dlg_hdr"); 
			// The base key is turned into an event-specific key before lookup, so each event can
			// show its own header and descriptions.
			string tKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SG_INTR_DLG_HDR");
			tElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tKey));
			
			tElement = this.renderElement.ChildWithTag<CTextImageElement>(13405, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_intro_dlg_desc_1");
			tKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SG_INTR_DLG_DESC_1");
			tElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tKey));

			tElement = this.renderElement.ChildWithTag<CTextImageElement>(13406, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_intro_dlg_desc_2");
			tKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SG_INTR_DLG_DESC_2");
			tElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tKey));
		
			// The control label only gets its text style; its text is not replaced the way the
			// other labels' text is.
			tElement = this.renderElement.ChildWithTag<CTextImageElement>(13403, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_intro_dlg_ctrl");

			tElement = this.renderElement.ChildWithTag<CTextImageElement>(13404, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_intro_dlg_info");
			tKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SG_INTR_DLG_INFO");
			tElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tKey));

			// Elements 11481, 11480, 11482 and 11468 each get the graphics index the manager
			// chooses for the current event.
			tHudElement = this.renderElement.ChildWithTag(11481);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(tHudElement);

			tHudElement = this.renderElement.ChildWithTag(11480);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(tHudElement);

			tHudElement = this.renderElement.ChildWithTag(11482);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(tHudElement);

			tHudElement = this.renderElement.ChildWithTag(11468);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(tHudElement);
			
			// Element 12402 is hidden every time setup runs, so this dialog never shows it.
			CRenderElement tParticipateButton = this.renderElement.ChildWithTag(12402);
			tParticipateButton.SetIsVisible(false);
		}
		
		public void HandleTouchEndEvent(object target) 
		{
			CControlElement tControl = (CControlElement)target;
			int tTag = tControl.renderElement.GetTag();
			
			// Only control 12403 reacts: it opens the participate dialog with the stored event id,
			// then closes this dialog.
			if(tTag == 12403)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialGoalEventParticipateDialog(this.mEventId);
				this.dialogScene.CloseDialog();
			}
		}
	}
}
