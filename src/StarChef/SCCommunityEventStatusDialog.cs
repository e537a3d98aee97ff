/*
 * Sets up and routes input for the community event status dialog. SetupScene runs the shared scene
 * setup, darkens the background and applies an alternate header text config on devices other than
 * iPad. When the event manager reports an active event the player is not eligible for, it replaces
 * the header and description with the not-eligible texts. The OK button closes the dialog;
 * CloseDialog, UpdateScene and DialogShowComplete just forward to the dialog scene.
 */
using UnityEngine;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCommunityEventStatusDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;



		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			dialogScene.m_SetupScene	= new SetupSceneOverride( this.SetupScene);
		}


		public void SetupScene()
		{
			dialogScene.SetupScene();
			dialogScene.SetBGColor(SCDefaults.SC_TRANS_DARK_COLOR);

			if( !SCUtilities.IsDeviceIPad() )
			{
				CTextImageElement headerText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_STATUS_HEADER);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, @"chty_van_status_title_ip");
			}

			// This check runs after the device-specific config, so on a non-iPad device both the
			// alternate config and the not-eligible text apply to the header.
			if( SCCommunityEventManager.Instance().HasAnyActiveCommunityEventButNotEligible() )
			{
				CTextImageElement headerText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_STATUS_HEADER);
				headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("COMM_EVNT_BOARD_NT_ELIG_HEAD") );

				CTextImageElement descElem = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_STATUS_DESC);
				descElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("COMM_EVNT_BOARD_NT_ELIG_DESC") );
			}
		}

		public void HandleTouchEndEvent(CControlElement inTarget)
		{
			CRenderElement renderElement = inTarget.renderElement;
			int tag = renderElement.GetTag();

			switch( tag )
			{
			case SCTags.CHTY_STATUS_OK_BTN:
			{
				CloseDialog();
				break;
			}
			default:
				dialogScene.HandleTouchEndEvent(inTarget);
				break;
			}
		}

		public void CloseDialog()
		{
			dialogScene.CloseDialog();
		}

		public void UpdateScene( object inVal )
		{
			dialogScene.UpdateScene(inVal);
		}

		public void DialogShowComplete( object inObject )
		{
			dialogScene.DialogShowComplete(inObject);
		}
	}
}
