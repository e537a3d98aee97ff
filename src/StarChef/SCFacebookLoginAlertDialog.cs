/*
 * Asks the player to log in to Facebook. SetupScene, hooked into SCDialogScene in Awake, styles
 * the header, description and login button text and writes their localized wording. The close
 * button shuts the dialog at once, and the login button hands off to SCFacebookFriend. Any other
 * button tag does nothing.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Asks the player to log in to Facebook; the dialog closes through FacebookLoginDidComplete
	/// once login finishes.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCFacebookLoginAlertDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			
			dialogScene = GetComponent<SCDialogScene>();
			// Assigned rather than added, so this replaces any setup handler already on the scene.
			dialogScene.m_SetupScene = SetupScene;	
		}
		
		/// <summary>
		/// Runs the base scene setup first, then gives each of the three texts its style before
		/// writing its localized wording.
		/// </summary>
		public void SetupScene()
		{
			dialogScene.SetupScene();
			CTextImageElement textImageElement = null;
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFacebookLoginAlertDialogTags.UI_FACEBOOK_LOGIN_ALERT_DIALOG_LABEL, true);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_lgn_alt_head");
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_LGN_ALT_HEAD"));
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFacebookLoginAlertDialogTags.UI_FACEBOOK_LOGIN_ALERT_DIALOG_DESC, true);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_lgn_alt_desc");
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_LGN_ALT_DESC"));
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFacebookLoginAlertDialogTags.UI_FACEBOOK_LOGIN_ALERT_DIALOG_FB_LOGIN_BUTTON_TEXT, true);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_lgn_alt_ok");
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_LGN_ALT_OK"));
		}
		
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
            {
			    case (int)SCFacebookLoginAlertDialogTags.UI_FACEBOOK_LOGIN_ALERT_DIALOG_CLOSE_BUTTON:
					dialogScene.CloseDialog();
				break;
				
            	case (int)SCFacebookLoginAlertDialogTags.UI_FACEBOOK_LOGIN_ALERT_DIALOG_FB_LOGIN_BUTTON:
					// Does not close the dialog; that waits for FacebookLoginDidComplete.
					LoginToFacebook();
				break;

				default:
					break;
            }
		}
		
		public void LoginToFacebook()
		{
			// Starts login through the shared SCFacebookFriend instance; this dialog keeps no
			// login state of its own.
			SCFacebookFriend.Instance.LoginToFacebook();
		}
		
		public void FacebookLoginDidComplete()
		{
			// Closes the dialog the same way the close button does. Nothing in this class calls
			// it, so the dialog stays open until the login flow calls it.
			dialogScene.CloseDialog();
		}
	}
}
