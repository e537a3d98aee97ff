/*
 * Drives the community event info dialog. Awake caches the sibling render element and dialog scene
 * and installs SetupScene as the scene's setup delegate. SetupScene runs the shared setup, then
 * loads the current event's van and intro icons into their tagged children. On devices other than
 * iPad it also applies the chty_info_sce_hdr_ip text config to the title. Touch ends on the cancel
 * tag close the dialog and other tags fall through to the scene's handler, while the setters write
 * literal or localized text into the title and description children.
 */
using UnityEngine;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCommunityEventInfoDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;



		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			dialogScene.m_SetupScene = new SetupSceneOverride( this.SetupScene);
		}


		public void SetupScene()
		{
			dialogScene.SetupScene();

			SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();

			CRenderElement vanElement = renderElement.ChildWithTag(SCTags.CHTY_INFO_VAN);
			communityEventInfo.LoadVanIcon(vanElement);

			CRenderElement introElement = renderElement.ChildWithTag(SCTags.CHTY_INFO_INTRO_ICON);
			communityEventInfo.LoadIntroIcon(introElement);

			// Only non-iPad devices get the alternate header text config; on iPad the title is
			// left as the shared scene setup made it.
			if( !SCUtilities.IsDeviceIPad() )
			{
				CTextImageElement commEventHeader = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_INFO_DIALOG_TITLE);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(commEventHeader, @"chty_info_sce_hdr_ip");
			}
		}

		public void HandleTouchEndEvent(CControlElement inTarget)
		{
			var renderElement = inTarget.renderElement;
			int tag = renderElement.GetTag();

			switch( tag )
			{
			case SCTags.CANCEL_BTN:
			{
				dialogScene.CloseDialog();
				break;
			}
			default:
				dialogScene.HandleTouchEndEvent(inTarget);
				break;
			}
		}

		public void SetHeaderText(string inWStr)
		{
			CTextImageElement headerElement = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_INFO_DIALOG_TITLE);
			headerElement.SetText(string.Empty);
			headerElement.SetText(inWStr);
		}

		public void SetDescriptionText(string inWStr)
		{
			CTextImageElement descriptionElement = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_ACC_DIALOG_DESC_1);
			descriptionElement.SetText(string.Empty);
			descriptionElement.SetText(inWStr);
		}

		public void SetHeaderTextKey(string inKey)
		{
			CTextImageElement headerElement = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_INFO_DIALOG_TITLE);
			headerElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(inKey));
		}

		public void SetDescriptionTextKey(string inKey)
		{
			CTextImageElement description1Element = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_ACC_DIALOG_DESC_1);
			description1Element.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(inKey));
		}
	}
}
