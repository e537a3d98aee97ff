/*
 * Drives a yes/no alert asking whether to sync the game, using a sync type and a level number
 * supplied through SetGameSyncInfo. Awake registers SetupScene as the SCDialogScene setup callback
 * and zeroes both fields. SetGameSyncInfo must run before setup, so that the description is built
 * from the real level. The layout is looked up with the same tags as the play-current alert, only
 * with sync-specific text configs and keys. Choosing Yes passes the stored sync type to
 * SCGameSyncManager.SyncGame and then closes the dialog; No only closes it.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCGCSyncAlertDialog : MonoBehaviour 
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		/// <summary>
		/// Sync type forwarded unchanged to SyncGame when Yes is tapped; 0 until SetGameSyncInfo
		/// sets it.
		/// </summary>
		private int mGameSyncType;
		private int mLevelNumber;
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			dialogScene.m_SetupScene = SetupScene;
			mGameSyncType = 0;
			mLevelNumber = 0;
		}

		public void SetGameSyncInfo(int inGameSyncType, int inLevelNumber)
		{
			mGameSyncType = inGameSyncType;
			mLevelNumber = inLevelNumber;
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
			SCTextConfigManager.Instance().ApplyConfigToTextElement(infoHeadTextElem, "gc_sync_alt_head");
			infoHeadTextElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("GC_SYNC_ALT_HEAD"));

			CTextImageElement infoDescTextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGCDialogTags.eGCPlayCurrentAltInfoDescElem);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(infoDescTextElem, "gc_sync_alt_desc");
			int userCurrentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			string infoTextFormat = CLocalizationManager.Instance().GetLocalizedStringForKey("GC_SYNC_ALT_DESC");
			// The order is the reverse of the play-current alert: with mLevelNumber 30 and the
			// user on level 12, the format receives {30, 12}.
			infoDescTextElem.SetText(CUtilities.CStringWithFormat(infoTextFormat, new object[]{mLevelNumber, userCurrentLevel}));
		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
			case (int)SCGCDialogTags.eGCAltYesControl:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				// The sync starts before the dialog closes, using whatever type was stored last.
				SCGameSyncManager.Instance.SyncGame(mGameSyncType);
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
