/*
 * Drives the tutorial intro cut scene dialog. Awake hooks the dialog's setup and show-complete
 * callbacks and, off iPad, hides the bottom UI buttons until OnDestroy restores them. SetupScene
 * hides every sub-element, wires the OK button, styles the texts and installs an
 * SCCharacterDialogAnimator over the character, pane and star elements. Once the show completes,
 * DialogShowComplete starts the star glow animation. ShowIntroSceneFor fills the pane from the
 * tutorial step's background, mascot, OK and text fields, and OK presses go to SCTutorialManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;
using NativeAlertBindings;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCTutorialIntroScene : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		private void Awake()
		{
			renderElement = this.GetComponent<CRenderElement>();
			dialogScene = this.GetComponent<SCDialogScene>();
		
			// DialogShowComplete runs each time SCDialogScene raises this event, and that is where
			// the star glow starts.
			dialogScene.m_DialogShowComplete += DialogShowComplete;
			
			//Calling base calls using the delegates as it does not work with virtual function
			dialogScene.m_SetupScene = this.SetupScene;
			
			dialogScene.CanCloseDialogForOutsideTap = false;
			dialogScene.PauseRenderMapOnDialogDisplay = false;

			// hide the bottom ui buttons so that theu are not visible and cannot be interacted with

			if(!SCUtilities.IsDeviceIPad())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false);
			}
		}

		public void OnDestroy()
		{
			if(!SCUtilities.IsDeviceIPad())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true);
			}
		}

		public void SetupScene()
		{	
			dialogScene.SetupScene();
			
			//Cut Scene Pane
			
			List<CRenderElement> dialogScenes = renderElement.GetSubElements();
			// Every sub-element starts hidden. That includes pane 6001, which ShowIntroSceneFor
			// makes visible again; the welcome header at the end of this method is shown
			// explicitly.
			for(int i = 0; i < dialogScenes.Count; i++)
			{
				dialogScenes[i].SetIsVisible(false);
			}
			
			// Ok Button
			CControlElement okButtonControl = renderElement.ChildWithTag<CControlElement>(7002, true);			
			okButtonControl.SetIsActive(true);		
			okButtonControl.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			
			// OK Text
			CTextImageElement okButtonText = renderElement.ChildWithTag<CTextImageElement>(8002, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(okButtonText, "cut_scene_ok");
			
			// Heading
			CTextImageElement headingText = renderElement.ChildWithTag<CTextImageElement>(8000, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headingText, "cut_scene_header");
			
			// Content
			CTextImageElement contentText = renderElement.ChildWithTag<CTextImageElement>(8001, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(contentText, "cut_scene_content");

			// Sub content
			CTextImageElement contentSubText1 = renderElement.ChildWithTag<CTextImageElement>( 11110, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(contentSubText1, "cut_scene_content_sub");

			//Star
			CRenderElement glowStarEffect = renderElement.ChildWithTag(6079);
			// The glow star is emptied and hidden here; DialogShowComplete loads its animation and
			// shows it only after the dialog has appeared.
			if(glowStarEffect != null)
			{
				glowStarEffect.ClearGraphics();
				glowStarEffect.SetIsVisible(false);
			}
			
			// The animator gets the character (6000), dialog background (6001) and star (6079)
			// tags, the same elements ShowIntroSceneFor and DialogShowComplete work on, so
			// changing a tag here means changing it there too.
			SCCharacterDialogAnimator showAnimator = new SCCharacterDialogAnimator();
			showAnimator.SetCharacterTag(6000);
			showAnimator.SetDialogBGTag(6001);
			List<int> list = new List<int>();
			list.Add(6079);
			showAnimator.SetOtherTags(list);
			
			dialogScene.SetShowAnimator(showAnimator);

			CTextImageElement welcomeHDR = renderElement.ChildWithTag<CTextImageElement>( 11360, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(welcomeHDR,"welcome_hdr");
			welcomeHDR.renderElement.SetIsVisible(true);
		}
		
		
		
		//================Dialog functions
		
		public void DialogShowComplete(System.Object inObject)
		{
			CRenderElement glowStarEffect = renderElement.ChildWithTag(6079);
			if(glowStarEffect != null)
			{				
				// The animation is loaded into the parent element's CRenderScene, so the dialog
				// must already have a parent carrying that component when the show completes.
				CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement( glowStarEffect, 
				                                                     this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
				                                                     "ui/star_glow_anim", 
				                                                     String.Empty, 
				                                                     "assets/images/ui_graphics/level_up", 
				                                                     true,
				                                                     1);
				animHelper.AlwaysPlay = true;
				
				glowStarEffect.SetIsVisible(true);
			}
		}
		
		public void ShowIntroSceneFor(uint inTutorialNum)
		{
			SCTutorialStep currentTutorialStep = SCTutorialManager.Instance().GetDetailsOfTutorial(inTutorialNum);
			
			//Cut Scene Pane
			CRenderElement cutScenePaneRE = renderElement.ChildWithTag(6001);
			// SetupScene hid this pane along with every other sub-element, so it has to be shown
			// again here.
			cutScenePaneRE.SetIsVisible(true);
			
			CRenderElement bgBlack = renderElement.ChildWithTag(101909, false);
			if(bgBlack != null){
				bgBlack.SetIsVisible(true);
			}

			
			if(currentTutorialStep.mBlackBackground == true)
			{
				dialogScene.SetBGColor(SCDefaults.SC_TRANS_BLACK_COLOR);
			}
			else
			{
				dialogScene.SetBGColor(SCDefaults.SC_CLEAR_COLOR);
			}
			
			
			//Chef Icon
			bool isChefVisible = true;
			List<String> chefIconFilesList = new List<String>();
			// IDs 1 to 4 each pick an image; any other ID hides the icon, even when an animation
			// is loaded below.
			switch(currentTutorialStep.mMascotImageID)
			{
			case 1:
				chefIconFilesList.Add("assets/images/ui_graphics/tutorials/welcome_chef.png");
				break;
				
			case 2:
				chefIconFilesList.Add("assets/images/ui_graphics/tutorials/gardener.png");
				break;
			case 3:
				chefIconFilesList.Add("assets/images/ui_graphics/tutorials/salesman.png");
				break;
				
			case 4:
				chefIconFilesList.Add("assets/images/ui_graphics/tutorials/m_mascot.png");
				break;
				
				
			default:
				isChefVisible=false;
				break;
			}
			
			//Animation
			bool isAnimationToBeShown = false;
			if(currentTutorialStep.mMascotAnimationName.Length > 0)
			{
				isAnimationToBeShown = true;
			}
			
			
			
			CRenderElement chefIconRE = renderElement.ChildWithTag(6000);
			chefIconRE.SetIsVisible(isChefVisible);
			chefIconRE.UseLocalizedTexture(true);
			chefIconRE.SetGraphics(chefIconFilesList);
			// Clears any rotation left on the icon before the image or character is shown.
			chefIconRE.SetRotationAngle(0);
			
			//Character Stuff
			if(isAnimationToBeShown)
			{
				chefIconRE.ClearGraphics();
				chefIconRE.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCGameCharacterLoader.Instance.LoadCharacter(chefIconRE, 50, currentTutorialStep.mMascotAnimationName,0);
				SCGameCharacterLoader.Instance.LoadAnimationForCharacter(50, currentTutorialStep.mMascotAnimationName, true);
				SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(50, SCGameCharacterParts.eGameCharacterPartHair, 1);
				SCCharacterLoader.Instance.StartAnimationForCharacter(50);
				
				CPoint charScale = CGeometry.CPointMake(3.0f, 3.0f);
				chefIconRE.SetScaleValue(charScale);
				chefIconRE.SetAnchorPoint(CGeometry.CPointMake(0.0f,0.0f));
			}
			
			//OK Button
			renderElement.ChildWithTag(7002).SetIsVisible(currentTutorialStep.mShowOkButton);
			renderElement.ChildWithTag(8002).SetIsVisible(currentTutorialStep.mShowOkButton);
			

			//Heading
			if(currentTutorialStep.mHeadingTextID.Length > 0)
			{
				CTextImageElement headingText = renderElement.ChildWithTag<CTextImageElement>(8000, true);
				headingText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey (currentTutorialStep.mHeadingTextID));
				headingText.renderElement.SetIsVisible(true);
				headingText.SetIsNeedToUpdate();
			}
			else
			{
				renderElement.ChildWithTag(8000).SetIsVisible(false);
			}
			
			//Content
			if(currentTutorialStep.mContentTextID.Length > 0)
			{
				CTextImageElement contentText = renderElement.ChildWithTag<CTextImageElement>(8001, true);
				contentText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey (currentTutorialStep.mContentTextID));
				contentText.renderElement.SetIsVisible(true);

				// Sub content
				CTextImageElement contentSubText1 = renderElement.ChildWithTag<CTextImageElement>( 11110, true);
				contentSubText1.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey (currentTutorialStep.mContentTextID + "_SUB"));
				contentSubText1.renderElement.SetIsVisible(true);

			}
		}
		
		//Button handlers
		public void HandleTouchEndEvent(System.Object target)
		{
			SCTutorialManager.Instance().OkButtonPressed();			
		}
		
		
	 }
}
