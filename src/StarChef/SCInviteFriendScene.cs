/*
 * Sets up the invite-a-friend dialog: Awake gives SetupScene to the sibling SCDialogScene as its
 * setup callback. SetupScene styles and localizes the three labels. When Facebook is disabled, it
 * hides the Facebook button and shifts the mail button down to the midpoint between the two
 * buttons. HandleButtonAction routes button tags to a Facebook friend request, to SendMail or to
 * closing the dialog. SendMail opens the mail invite only when the network is reachable and
 * otherwise shows a no-internet alert.
 */
using UnityEngine;
using Neuron;

namespace StarChef{
[RequireComponent(typeof(SCDialogScene))]	
public class SCInviteFriendScene : MonoBehaviour
{
	internal CRenderElement renderElement;
	internal SCDialogScene dialogScene;

	void Awake()
	{
		// Both references are cached here so SetupScene and HandleButtonAction can use them;
		// SetupScene relies on this having run first.
		renderElement = GetComponent<CRenderElement>();
		dialogScene = GetComponent<SCDialogScene>();
		dialogScene.m_SetupScene = SetupScene;
	}

	public void SetupScene()
	{		
		// The shared dialog setup runs before the labels are styled and any buttons are moved.
		dialogScene.SetupScene();
		
		CTextImageElement controlText = renderElement.ChildWithTag<CTextImageElement>((int)SCInviteFriendSceneTags.CONTROL_TXT, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(controlText,"cc_header");
		controlText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_CONTROLS_01"));	
		// TEXT_FBOOK and TEXT_MAIL share the "tut_ingr_str_ok" style, so both button captions look
		// the same.
		controlText = renderElement.ChildWithTag<CTextImageElement>((int)SCInviteFriendSceneTags.TEXT_FBOOK, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(controlText,"tut_ingr_str_ok");
		controlText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_CONTROLS_02"));
		controlText = renderElement.ChildWithTag<CTextImageElement>((int)SCInviteFriendSceneTags.TEXT_MAIL, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(controlText,"tut_ingr_str_ok");
		controlText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("EMAIL"));
		
		if(!SCGameStateManager.Instance.IsFacebookEnabled())
		{
            CControlElement facebookButtonBg = renderElement.ChildWithTag<CControlElement>((int)SCInviteFriendSceneTags.BUTTON_FBOOK_FRIEND, true);
			CRenderElement facebookButton = renderElement.ChildWithTag((int)SCInviteFriendSceneTags.FACEBOOK);
            CTextImageElement facebookText = renderElement.ChildWithTag<CTextImageElement>((int)SCInviteFriendSceneTags.TEXT_FBOOK, true);            
			
			
		
            CControlElement mailObject = renderElement.ChildWithTag<CControlElement>((int)SCInviteFriendSceneTags.BUTTON_INVITE, true);
            CRenderElement mailElement = renderElement.ChildWithTag((int)SCInviteFriendSceneTags.MAIL);            
            CTextImageElement mailText = renderElement.ChildWithTag<CTextImageElement>((int)SCInviteFriendSceneTags.TEXT_MAIL, true);
			
			// The Facebook background, icon and caption are all hidden, so no part of that button
			// stays on screen.
			facebookButtonBg.renderElement.SetIsVisible(false);
            facebookButton.SetIsVisible(false);
            facebookText.renderElement.SetIsVisible(false);
			
			CRect frame;
            CRect originalFrame = facebookButtonBg.renderElement.GetOriginalFrame();
            CRect originalFrame1 = mailObject.renderElement.GetOriginalFrame();
			
            // Half the vertical gap between the two buttons; for example, Facebook at y=200 and
            // mail at y=100 give an offset of 50, so mail moves to 150.
            float offset = (originalFrame.origin.y - originalFrame1.origin.y) / 2;
			
            // Each frame starts from GetOriginalFrame rather than the current frame, so running
            // SetupScene again sets the same position instead of adding the offset a second time.
            frame = mailObject.renderElement.GetOriginalFrame();
            frame.origin.y += offset;
            mailObject.renderElement.SetFrame(frame);
		
			// The icon and caption get the same offset as the background so the mail button moves
			// as one piece.
			frame = mailElement.GetOriginalFrame();
			frame.origin.y += offset;
            mailElement.SetFrame(frame);
			
			frame = mailText.renderElement.GetOriginalFrame();
			frame.origin.y += offset;
            mailText.renderElement.SetFrame(frame);
		}
	}
	
	public void HandleButtonAction(int inButtonTag)
    {

        // Any tag not listed here is ignored.
        switch ((SCInviteFriendSceneTags)inButtonTag)
        {
            case SCInviteFriendSceneTags.BUTTON_FBOOK_FRIEND:
                SCFacebookFriend.Instance.AddFacebookFriend();
                break;
            case SCInviteFriendSceneTags.BUTTON_INVITE:
                SendMail();
                break;
            case SCInviteFriendSceneTags.BUTTON_BACK:
                dialogScene.CloseDialog();
                break;
            default:
                break;
        }
    }
	
	public void SendMail()
	{
		CInAppMailManager mailManager = CInAppMailManager.Instance;
		// The mail invite is started only while connected; offline, the player gets an alert
		// instead.
		if(SCNetworkInterface.Instance().IsConnectedToNetwork())
		{
			mailManager.InviteFriendByMail();
		}	
		else
		{
			SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE","NO_INTERNET_DESC");			
		}		
	}
}
}
