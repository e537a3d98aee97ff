/*
 * Fills and handles a login alert that shows a synced account's name and level and offers to keep
 * the current game or load that account's game. Awake registers SetupScene with SCDialogScene and
 * zeroes the stored state. SetupScene only hides the gamepad element; all text comes from
 * InitializeGameCenterLoginAlertDialog, which also stores the sync type and the parsed level.
 * Loading hands both stored values to the interface scene's sync confirm dialog without closing
 * this one. The close and play-current buttons both just close it.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCGameCenterLoginAlertDialog : MonoBehaviour 
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		private int mUserGCLevel;
		private int mGameSyncType;
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			
			dialogScene.m_SetupScene = SetupScene;
			mUserGCLevel = 0;
			mGameSyncType = 0;
		}
		
		public void SetupScene()
		{
			dialogScene.SetupScene();
			CRenderElement gamepadRelement = renderElement.ChildWithTag((int)SCGCDialogTags.eGamepadElement);
			gamepadRelement.SetIsVisible(false);
		}

		public void InitializeGameCenterLoginAlertDialog(int inGameSyncType, string inUserName, string inUserLevel)
		{
			mGameSyncType = inGameSyncType;
			// System.Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for
			// null; the level label below uses the original string, not this number.
			mUserGCLevel = System.Convert.ToInt32(inUserLevel);

			CTextImageElement dialogMsgElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eDialogMsgElement);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(dialogMsgElem, "gc_dialog_msg");
			// The Android texts are set first and replaced only when the sync type is Facebook, so
			// any other type keeps them.
			dialogMsgElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("GC_DIALOG_MSG_ANDROID"));
			if (mGameSyncType == (int)SCGameSyncTypes.eSCGameSyncTypeFacebook)
			{
				dialogMsgElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_DIALOG_MSG"));
			}
			
			CTextImageElement dialogHeadElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eDialogHeaderElement);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(dialogHeadElem, "gc_dialog_header");
			dialogHeadElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("GC_DIALOG_HEADER_ANDROID"));
			if (mGameSyncType == (int)SCGameSyncTypes.eSCGameSyncTypeFacebook)
			{
				dialogHeadElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_DIALOG_HEADER"));
			}
			
			CTextImageElement gcUserNameElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eUserNameElement);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(gcUserNameElem, "gc_dialog_user_name");
			gcUserNameElem.SetText(inUserName);
			
			CTextImageElement gcUserLevelElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eUserLevelElement);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(gcUserLevelElem, "gc_dialog_user_level");
			string userLevelFormat = CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL_NUMBER");
			gcUserLevelElem.SetText(CUtilities.CStringWithFormat(userLevelFormat, new object[]{inUserLevel}));
			
			CTextImageElement gcPlayCurrentControlElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eGCPlayCurrentGameControlElem);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(gcPlayCurrentControlElem, "gc_dialog_play_current");
			
			CTextImageElement gcPlayLoadControlElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eGCPlayLoadGameControlElem);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(gcPlayLoadControlElem, "gc_dialog_load_new");
		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			// The tag is cast to SCGCDialogTags, so values outside the handled cases fall through
			// to default and do nothing.
			switch ((SCGCDialogTags)inButtonTag)
			{
				case SCGCDialogTags.eGCCloseControl:
				{
					dialogScene.CloseDialog();
				}
					break;
				
				case SCGCDialogTags.eGCPlayCurrentGameControl:
				{
					dialogScene.CloseDialog();
				}
					break;
				
				case SCGCDialogTags.eGCPlayLoadGameControl:
				{
					SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					// Passes the parsed level, not the string, and leaves this dialog open.
					uiScene.ShowGameSyncConfirmDialog(mGameSyncType, mUserGCLevel);
				}
					break;
				
				default:
					break;
			}
		}
	}
}					// namespace
