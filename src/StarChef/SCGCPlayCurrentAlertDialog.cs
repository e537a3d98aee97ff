/*
 * Drives a yes/no alert that shows the player's current level next to a stored Game Center level
 * and lets them keep playing the current game. Awake hands SetupScene to the sibling SCDialogScene
 * as its setup callback. SetupScene runs the scene's own setup, then styles and fills the button
 * labels, header and description. SetGCLevelNumber has to be called before setup runs, because the
 * description reads mGCLevelNumber only at that moment and otherwise shows the 0 set in Awake.
 * Either button plays a tap sound; Yes also closes the Game Center login alert on the interface
 * scene before closing this dialog.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCGCPlayCurrentAlertDialog : MonoBehaviour 
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		/// <summary>
		/// Second value formatted into the description; stays 0 unless SetGCLevelNumber is called
		/// first.
		/// </summary>
		private int mGCLevelNumber = 0;
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			dialogScene.m_SetupScene = SetupScene;
			mGCLevelNumber = 0;
		}

		public void SetGCLevelNumber(int inGCLevelNumber)
		{
			mGCLevelNumber = inGCLevelNumber;
		}

		public void SetupScene()
		{
			dialogScene.SetupScene();

			CTextImageElement yesButtonTextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eGCAltYesTextElem);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(yesButtonTextElem, "gc_sync_alt_ctl");
			yesButtonTextElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("YES"));

			CTextImageElement noButtonTextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eGCAltNoTextElem);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(noButtonTextElem, "gc_sync_alt_ctl");
			noButtonTextElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NO"));

			CTextImageElement infoHeadTextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eGCPlayCurrentAltInfoElem);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(infoHeadTextElem, "gc_play_curr_alt_head");
			infoHeadTextElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("GC_PLAY_CURR_ALT_HEAD"));
			
			CTextImageElement infoDescTextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eGCPlayCurrentAltInfoDescElem);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(infoDescTextElem, "gc_play_curr_alt_desc");

			int userCurrentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			string infoTextFormat = CLocalizationManager.Instance().GetLocalizedStringForKey("GC_PLAY_CURR_ALT_DESC");
			// Argument order matters: with the user on level 12 and mGCLevelNumber 30, the format
			// receives {12, 30}, so the first placeholder takes the current level.
			infoDescTextElem.SetText(CUtilities.CStringWithFormat(infoTextFormat, new object[]{userCurrentLevel, mGCLevelNumber}));
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
			case (int)SCGCDialogTags.eGCAltYesControl:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				uiScene.CloseGameCenterLoginAlert();
				dialogScene.CloseDialog();
			}
				break;
				
			case (int)SCGCDialogTags.eGCAltNoControl:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				dialogScene.CloseDialog();
			}
				break;
				
			default:
				break;
			}
		}
	}
}
