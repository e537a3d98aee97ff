/*
 * Sets up the pool party introduction dialog with four configured texts, an always-playing star
 * glow and a mirrored star. Its one handled tap removes the pool party tutorial and then closes
 * the dialog. That control is the only path here that clears the tutorial.
 */
using Neuron;
using UnityEngine;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCPoolPartyIntroDialog : MonoBehaviour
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
			
			CTextImageElement text = renderElement.ChildWithTag<CTextImageElement>(13506, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_intro_dlg_hdr");

			text = renderElement.ChildWithTag<CTextImageElement>(13507, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_intro_dlg_desc_1");

			text = renderElement.ChildWithTag<CTextImageElement>(13508, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_intro_dlg_desc_2");

			text = renderElement.ChildWithTag<CTextImageElement>(13509, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "pp_intro_dlg_ctrl");

			var scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			CRenderElement animElement = renderElement.ChildWithTag (11509);
			// The glow is loaded into the user interface scene's render scene, whereas the
			// Facebook dialog uses its parent element's scene.
			CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(animElement, scene.renderScene, "ui/star_glow_anim", "", "assets/images/ui_graphics/level_up", true, 1, null);

			animHelper.AlwaysPlay=true;

			// Flip stars
			CRenderElement star1 = renderElement.ChildWithTag (11507);
			// The angle is reset to 0 before scaling, so the flip is a plain horizontal mirror. An
			// x scale of -1 swaps left and right, and a y scale of 1 leaves the height unchanged.
			star1.SetRotationAngle (0.0f);

			CPoint scale = CGeometry.CPointMake (-1.0f, 1.0f);
			star1.SetScaleValue (scale);
		}
		
		
		//Control Element Handlers
		public void HandleTouchEndEvent(CControlElement target)
		{
			CControlElement control = target;
			
			int touchTag = control.renderElement.GetTag();
			
			switch (touchTag) 
			{
				case 12509: 
					{ 
					// The tutorial is removed before the dialog closes; every other tag does
					// nothing.
					SCTutorialManager.Instance().GetTutorialHandler().RemovePoolPartyTutorial();
					dialogScene.CloseDialog();
				}
				break;
				
				default:
				break;
			}
		}
	}
}
