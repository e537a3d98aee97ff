/*
 * Builds the shared layout of a share dialog: it hooks SetupScene into the sibling SCDialogScene,
 * mirrors the character, hides the check marks and ad frame, and styles the text fields without
 * setting their content. Wrapping components such as SCFBStarUpShareDialog call SetupScene and
 * HandleButtonAction here and add their own text and share logic.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCFBShareDialog : MonoBehaviour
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
			CRenderElement element = null;
			CTextImageElement textImageElement = null;
			// This lookup, like the others in SetupScene, is used without a null check, so the
			// layout must contain every one of these tags.
			element = renderElement.ChildWithTag((int)SCFBShareDialogTags.UI_FRIEND_SHARE_CHAR_NEGATIVE);
			element.SetRotationAngle(0);
			CPoint scale = element.GetScaleValue();
			// Negating the x scale mirrors the character horizontally.
			element.SetScaleValue(CGeometry.CPointMake(-scale.x, scale.y));
			element = renderElement.ChildWithTag((int)SCFBShareDialogTags.UI_FAVOUITE_CHECK_MARK);
			element.SetIsVisible(false);
			element = renderElement.ChildWithTag((int)SCFBShareDialogTags.UI_FAVOUITE_CHECK_MARK+1);
			element.SetIsVisible(false);
			element = renderElement.ChildWithTag((int)SCFBShareDialogTags.AD_FRAME);
			element.SetIsVisible(false);
			// Only text styles are applied here; the text itself is left for a wrapping dialog to
			// set.
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBShareDialogTags.UI_STATUS_SHARE_TEXT, false);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "share_hdr");
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBShareDialogTags.UI_FRIEND_SHARE_DLG_DESC, false);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_shr_desc_1");
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBShareDialogTags.UI_FRIEND_SHARE_DLG_AMOUNT, false);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_shr_amt");
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBShareDialogTags.UI_FRIEND_SHARE_DLG_DESC_1, false);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_shr_desc_2");
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBShareDialogTags.UI_STATUS_SHARE_BTN, false);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_shr_btn");
			
			SCCharacterDialogAnimator animator = new SCCharacterDialogAnimator();
	        animator.SetCharacterTag((int)SCFBShareDialogTags.UI_FRIEND_SHARE_CHAR_NEGATIVE);
	        animator.SetDialogBGTag((int)SCFBShareDialogTags.UI_FRIEND_SHARE_DLG_GROUP);
	        dialogScene.SetShowAnimator(animator);
		}
		
		/// <summary>
		/// Turns the share button's control on or off; if the layout has no such control, nothing
		/// happens.
		/// </summary>
		public void SetShareButtonActive(bool inVal)
		{
			CControlElement element = renderElement.ChildWithTag<CControlElement>((int)SCFBShareDialogTags.UI_STATUS_SHARE_BTN_ACTION, false);
			if(element != null)
			{
				element.SetIsActive(inVal);
			}
		}
		
		/// <summary>
		/// Handles the close button itself and hands every other tag to the dialog scene.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
            {
			    case (int)SCFBShareDialogTags.UI_FRIEND_SHARE_CLOSE_BUTTON:
					dialogScene.CloseDialog();
				break;

				default:
					dialogScene.HandleButtonAction(inButtonTag);
					break;
            }
		}
	}
}
