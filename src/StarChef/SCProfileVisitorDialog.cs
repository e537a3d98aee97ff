/*
 * Fills in a visitor statistics dialog and closes it on its OK button. Awake caches the render
 * element and dialog scene on the same GameObject and registers SetupScene as the scene's setup
 * callback. SetupScene runs the scene's base setup and applies a text configuration key to each
 * labelled child. It then writes today's, the week's and the overall visitor counts, and shows
 * either the statistics or the error text, based on the overall count alone. HandleButtonAction
 * reacts to the OK button tag and to nothing else.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCProfileVisitorDialog : MonoBehaviour 
	{
		/// <summary>
		/// Render element on this GameObject; every labelled child in SetupScene is looked up
		/// through it.
		/// </summary>
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			// Without this registration the labels and counts below are never filled.
			dialogScene.m_SetupScene = SetupScene;
		}

		public void SetupScene()
		{
			// Base scene setup runs first, before any child text is configured.
			dialogScene.SetupScene();
			int visitorCount = 0;
			// The overall count drives both the total value label and the visibility choice at the
			// end.
			visitorCount = SCUserDetailsManager.Instance.GetVisitorCountOverAll();
			CTextImageElement textElement = null;

			textElement =  renderElement.ChildWithTag<CTextImageElement>((int)ProfileVisitorDialogGUI.kProf_Visitor_Hdr, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement(textElement,"pro_vsit_dlg_hd");

			textElement =  renderElement.ChildWithTag<CTextImageElement>((int)ProfileVisitorDialogGUI.kProf_Visitor_Oky, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement(textElement,"pro_vsit_dlg_ok");

			textElement =  renderElement.ChildWithTag<CTextImageElement>((int)ProfileVisitorDialogGUI.kProf_Visitor_Day, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement(textElement,"pro_vsit_dlg_day");

			textElement =  renderElement.ChildWithTag<CTextImageElement>((int)ProfileVisitorDialogGUI.kProf_Visitor_DayVal, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement(textElement,"pro_vsit_dlg_day_val");
			// SetText comes after the config is applied, so the live count is the last thing
			// written to this element.
			textElement.SetText(SCUserDetailsManager.Instance.GetVisitorCountForToday().ToString());

			textElement =  renderElement.ChildWithTag<CTextImageElement>((int)ProfileVisitorDialogGUI.kProf_Visitor_Wek, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement(textElement,"pro_vsit_dlg_wek");

			textElement =  renderElement.ChildWithTag<CTextImageElement>((int)ProfileVisitorDialogGUI.kProf_Visitor_WekVal, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement(textElement,"pro_vsit_dlg_wek_val");
			textElement.SetText(SCUserDetailsManager.Instance.GetVisitorCountForWeek().ToString());

			textElement =  renderElement.ChildWithTag<CTextImageElement>((int)ProfileVisitorDialogGUI.kProf_Visitor_Tot, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement(textElement,"pro_vsit_dlg_tot");

			textElement =  renderElement.ChildWithTag<CTextImageElement>((int)ProfileVisitorDialogGUI.kProf_Visitor_TotVal, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement(textElement,"pro_vsit_dlg_tot_val");
			textElement.SetText(visitorCount.ToString());

			textElement =  renderElement.ChildWithTag<CTextImageElement>((int)ProfileVisitorDialogGUI.kProf_Visitor_Error, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement(textElement,"pro_vsit_dlg_Err");

			// Only the overall count is tested. With 0, the six day, week and total labels and
			// values are hidden and the error text stays. With 3, the error text is hidden even if
			// today's and the week's counts are both 0.
			if(visitorCount > 0)
			{
				renderElement.ChildWithTag ((int)ProfileVisitorDialogGUI.kProf_Visitor_Error, false).SetIsVisible (false);
			}
			else
			{
				renderElement.ChildWithTag ((int)ProfileVisitorDialogGUI.kProf_Visitor_Day, false).SetIsVisible (false);
				renderElement.ChildWithTag ((int)ProfileVisitorDialogGUI.kProf_Visitor_DayVal, false).SetIsVisible (false);
				renderElement.ChildWithTag ((int)ProfileVisitorDialogGUI.kProf_Visitor_Wek, false).SetIsVisible (false);
				renderElement.ChildWithTag ((int)ProfileVisitorDialogGUI.kProf_Visitor_WekVal, false).SetIsVisible (false);
				renderElement.ChildWithTag ((int)ProfileVisitorDialogGUI.kProf_Visitor_Tot, false).SetIsVisible (false);
				renderElement.ChildWithTag ((int)ProfileVisitorDialogGUI.kProf_Visitor_TotVal, false).SetIsVisible (false);
			}
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
				// Any other tag matches no case and does nothing.
				case (int)ProfileVisitorDialogGUI.kProf_Visitor_BtnOky:
					{
						dialogScene.CloseDialog ();
						break;
					}
			}
		}
	}
}
