/*
 * Drives the failure dialog for a community event. Awake caches the sibling CRenderElement and
 * SCDialogScene and installs SetupScene as the scene's setup delegate. SetupScene runs the shared
 * scene setup and then loads the disabled van icon into the van child. A touch end on the cancel
 * button closes the dialog, and every other tag goes to the scene's own handler. The text setters
 * find the title or first description child by tag and set either a literal string or one looked
 * up by key through the localization manager.
 */
using UnityEngine;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCommunityEventFailureDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		private const int FAILURE_VAN_TAG = 14130;
		private const int FAILURE_CANCEL_BTN_TAG = 15129;
		private const int FAILURE_TITLE_TAG = 16126;
		private const int FAILURE_DESC_1_TAG = 16127;

		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			dialogScene.m_SetupScene	= new SetupSceneOverride( this.SetupScene);
		}


		public void SetupScene()
		{
			dialogScene.SetupScene();

			CRenderElement van = renderElement.ChildWithTag(FAILURE_VAN_TAG);
			SCCommunityEventManager.Instance().GetCommunityEventInfo().LoadDisabledVanIcon(van);
		}

		public void HandleTouchEndEvent(CControlElement inTarget)
		{
			// The local renderElement is the touched control's element, not the dialog's field of
			// the same name, and its tag chooses the branch below.
			CRenderElement renderElement = inTarget.renderElement;
			int tag = renderElement.GetTag();

			switch( tag )
			{
			case FAILURE_CANCEL_BTN_TAG:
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
			CTextImageElement headerElement = renderElement.ChildWithTag<CTextImageElement>(FAILURE_TITLE_TAG);
			headerElement.SetText(inWStr);
		}

		public void SetDescriptionText1(string inWStr)
		{
			CTextImageElement description1Element = renderElement.ChildWithTag<CTextImageElement>(FAILURE_DESC_1_TAG);
			description1Element.SetText(inWStr);
		}

		public void SetDescriptionText2(string inWStr)
		{
		}

		public void SetHeaderTextKey(string inKey)
		{
			CTextImageElement headerElement = renderElement.ChildWithTag<CTextImageElement>(FAILURE_TITLE_TAG);
			headerElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(inKey));
		}

		public void SetDescriptionText1Key(string inKey)
		{
			CTextImageElement description1Element = renderElement.ChildWithTag<CTextImageElement>(FAILURE_DESC_1_TAG);
			description1Element.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(inKey));
		}

		public void SetDescriptionText2Key(string inKey)
		{
		}
	}
}
