/*
 * Runs a reminder dialog offering a Facebook connect button and a GPGS button, which logs in
 * through SCGameCenterManager. SetupScene, registered with SCDialogScene in Awake, applies text
 * configs to the headers, the description and both button labels, and hides the 'or' element.
 * UpdateButtonStatus is a separate call. When Facebook is disabled, it hides the Facebook button
 * group and slides the GPGS group left so it sits centred where both buttons were.
 * HandleButtonAction starts the chosen login and closes the dialog; the two DidComplete methods
 * close it as well.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCGPGSorFacebookReminderDialog : MonoBehaviour 
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			
			dialogScene.m_SetupScene = SetupScene;
		}

		public void SetupScene()
		{
			dialogScene.SetupScene();

			CTextImageElement headerText2 = renderElement.ChildWithTag<CTextImageElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBHeader2);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText2, "fb_gpgs_rem_alt_head1");
			
			CTextImageElement headerText1 = renderElement.ChildWithTag<CTextImageElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBHeader1);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText1, "fb_gpgs_rem_alt_head2");
			
			CTextImageElement descText1 = renderElement.ChildWithTag<CTextImageElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBDesc1);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(descText1, "fb_gpgs_rem_alt_desc");
			
			CTextImageElement fbConnectText = renderElement.ChildWithTag<CTextImageElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBConnectText);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(fbConnectText, "fb_gpgs_rem_fb_txt");
			
			CTextImageElement gpgsSyncText = renderElement.ChildWithTag<CTextImageElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBGPGSSyncText);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(gpgsSyncText, "fb_gpgs_rem_gpgs_txt");
			
			CRenderElement orElement = renderElement.ChildWithTag((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBOrElem);
			orElement.SetIsVisible(false);
		}
		
		public void UpdateButtonStatus()
		{
			CControlElement fbConnectCtlElem = renderElement.ChildWithTag<CControlElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBConnectCtlElem);
			CRenderElement fbSeperatorBgElem = renderElement.ChildWithTag((int)SCGPGSorFacebookReminderDialogTags.eGPGSFbBtnSeperatorBGElem);
			CTextImageElement fbConnectElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBConnectText);
			
			CControlElement gpgsSyncCtlElem = renderElement.ChildWithTag<CControlElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBGPGSSyncCtlElem);
			CRenderElement gpgsSeperatorBgElem = renderElement.ChildWithTag((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBGPGSSyncBtnSeperatorBGElem);
			CTextImageElement gpgsSyncTxtElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBGPGSSyncText);

			// Nothing changes when Facebook is enabled. All layout work below reads original
			// frames, so calling this again shifts from the same starting point instead of piling
			// up offsets.
			if (!SCGameStateManager.Instance.IsFacebookEnabled())
			{
				CTextImageElement headerText2 = renderElement.ChildWithTag<CTextImageElement>((int)SCGPGSorFacebookReminderDialogTags.eGPGSFBHeader2);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText2, "fb_gpgs_rem_alt_head1_simp_chinese");

				// Half the gap between the two buttons' right edges. Example: Facebook at x 100,
				// width 200 and GPGS at x 400, width 200 give (600 - 300) / 2 = 150, so GPGS moves
				// to x 250 and, with equal widths, sits centred in the 100 to 600 span both
				// buttons covered.
				float offsetValue = (gpgsSyncCtlElem.renderElement.GetOriginalFrame().origin.x + gpgsSyncCtlElem.renderElement.GetOriginalFrame().size.width - fbConnectCtlElem.renderElement.GetOriginalFrame().origin.x - fbConnectCtlElem.renderElement.GetOriginalFrame().size.width)/2;
				// The separator, button and label get the same offset so the group moves together.
				CRect updatedFrame = gpgsSeperatorBgElem.GetOriginalFrame();
				updatedFrame.origin.x -= offsetValue;
				gpgsSeperatorBgElem.SetFrame(updatedFrame);

				updatedFrame = gpgsSyncCtlElem.renderElement.GetOriginalFrame();
				updatedFrame.origin.x -= offsetValue;
				gpgsSyncCtlElem.renderElement.SetFrame(updatedFrame);

				updatedFrame = gpgsSyncTxtElem.renderElement.GetOriginalFrame();
				updatedFrame.origin.x -= offsetValue;
				gpgsSyncTxtElem.setUsesMFrame(true);
				gpgsSyncTxtElem.renderElement.SetFrame(updatedFrame);
				gpgsSyncTxtElem.renderElement.Frame = updatedFrame;

				gpgsSyncCtlElem.renderElement.SetIsDirty(true);
				gpgsSeperatorBgElem.SetIsDirty(true);
				gpgsSyncTxtElem.renderElement.SetIsDirty(true);

				// Hiding the whole Facebook group leaves the GPGS group as the only choice.
				fbConnectCtlElem.renderElement.SetIsVisible(false);
				fbConnectElem.renderElement.SetIsVisible(false);
				fbSeperatorBgElem.SetIsVisible(false);
			}
		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{		
			case (int)SCGPGSorFacebookReminderDialogTags.eGPGSFBCloseCtlElem:
				dialogScene.CloseDialog();
				break;
				
			case (int)SCGPGSorFacebookReminderDialogTags.eGPGSFBConnectCtlElem:
				LoginToFacebook();	
				// The Facebook branch closes after a 1.0 second delay through
				// PerformSelectorAfterDelay, while the GPGS branch below closes at once.
				renderElement.PerformSelectorAfterDelay(new CSelector(dialogScene.CloseDialog), 1.0f);
				break;
				
			case (int)SCGPGSorFacebookReminderDialogTags.eGPGSFBGPGSSyncCtlElem:
				LoginToGPGS();
				dialogScene.CloseDialog();				
				break;
				
			default:
				
				break;
			}
		}
		
		public void LoginToFacebook()
		{		
			SCFacebookFriend.Instance.LoginToFacebook();
		}

		public void LoginToGPGS()
		{			
			SCGameCenterManager.Instance.LogInToGameCenter();
		}
		
		/// <summary>
		/// Both completion hooks close the dialog whatever the outcome, since neither looks at a
		/// result.
		/// </summary>
		public void FacebookLoginDidComplete()
		{	
			dialogScene.CloseDialog();
		}

		public void GPGSLoginDidComplete()
		{	
			dialogScene.CloseDialog();
		}

	}
}
