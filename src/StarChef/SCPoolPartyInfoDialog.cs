/*
 * Fills a pool party info dialog with a guide arrow animation, a header, a description, a control
 * text and the party icon. Only the control tagged 12320 is handled, and it simply closes the
 * dialog. Unlike the dirty and maintenance dialogs, this one does not replace the close or
 * background-tap hooks.
 */
using Neuron;
using UnityEngine;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCPoolPartyInfoDialog : MonoBehaviour
	{
		//Unity Ref
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
		}
		
		public void SetupScene()
		{
			dialogScene.SetupScene();

			// Init arrow anim
			CRenderElement infoArrow = renderElement.ChildWithTag(11324);
			SCSchemaManager.Instance.LoadGuideAnimationForElement(infoArrow, "guide/skewed_text2", false, null);

			CTextImageElement text = null;
			
			//title
			text = renderElement.ChildWithTag<CTextImageElement>(13320, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_info_dlg_hdr");
			// Check for iPad checks, offset the text title better
			var frame = text.renderElement.GetFrame();
			// The header moves 15 units along y on iPad and 30 units on other devices. The
			// adjusted frame is then written back with SetFrame.
			if (SCUtilities.IsDeviceIPad ())
			{
				frame.origin.y += 15.0f;
			}
			else
			{
				frame.origin.y += 30.0f;
			}
			text.renderElement.SetFrame (frame, false);

			//description
			text = renderElement.ChildWithTag<CTextImageElement>(13321, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_info_dlg_desc");

			//control
			text = renderElement.ChildWithTag<CTextImageElement>(13322, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_info_dlg_ctrl");



			//icon
			CRenderElement iconElement = renderElement.ChildWithTag(11330);
			iconElement.ClearGraphics();
			// Clearing the graphics and setting the clear colour leaves only the party icon that
			// FillItemForElement draws.
			iconElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			SCGameObjectManager.Instance.FillItemForElement(iconElement, SCGameEntity.GetGameEntityType((uint)SCEntity.eSCEntityPartyIcon), (int)SCEntity.eSCEntityPartyIcon, true, true);
		}
	
		//Control Element Handlers
		public void HandleTouchEndEvent(CControlElement target)
		{
			CControlElement control = target;

			int touchTag = control.renderElement.GetTag();
			// Other tags do nothing and, unlike in the dirty dialog, are not passed on to
			// dialogScene.
			switch (touchTag)
			{
				case 12320: 
				{ 
					dialogScene.CloseDialog();
				}
				break;
			}
		}
	}
}
