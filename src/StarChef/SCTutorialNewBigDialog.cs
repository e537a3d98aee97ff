/*
 * Shows the large tutorial dialog with a greeting headline, mascot, heading and content. Awake
 * routes the dialog scene's setup to SetupScene, which installs an SCCharacterDialogAnimator over
 * character element 9811 and pane 9810. InitializeBigTutorialDialog hides every sub-element, wires
 * the OK button and styles the texts. ShowBigTutorialDialogFor then reads the tutorial step from
 * SCTutorialManager and turns back on the pane, greeting, mascot, OK button and texts that the
 * step calls for. OK presses are passed straight to SCTutorialManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;
using NativeAlertBindings;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCTutorialNewBigDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		private void Awake()
		{
			renderElement = this.GetComponent<CRenderElement>();
			dialogScene = this.GetComponent<SCDialogScene>();
			
			
			//Calling base calls using the delegates as it does not work with virtual function
			dialogScene.m_SetupScene = this.SetupScene;
			
			dialogScene.CanCloseDialogForOutsideTap = false;
			dialogScene.PauseRenderMapOnDialogDisplay = false;
			
		}
		
		
		public void InitializeBigTutorialDialog()
		{
			// Hides everything so that ShowBigTutorialDialogFor controls visibility; it shows pane
			// 9810 again, and content 11812 stays hidden when the step has no content ID.
			List<CRenderElement> dialogScenes = renderElement.GetSubElements();
			for(int i = 0; i < dialogScenes.Count; i++)
			{
				dialogScenes[i].SetIsVisible(false);
			}
			
			//OK Button
			CControlElement okButtonControl = renderElement.ChildWithTag<CControlElement>(10810, true);
			okButtonControl.SetIsActive(true);
			okButtonControl.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			
			CTextImageElement okButtonText = renderElement.ChildWithTag<CTextImageElement>(11810, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(okButtonText, "tut_new_big_ok");
			
			//Header
			CTextImageElement headingText = renderElement.ChildWithTag<CTextImageElement>(11811, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headingText, "tut_new_big_header");
			
			//Content
			CTextImageElement contentText = renderElement.ChildWithTag<CTextImageElement>(11812, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(contentText, "tut_new_big_content");

			//Awesom Text
			CTextImageElement awesomeText = renderElement.ChildWithTag<CTextImageElement>(11813, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(awesomeText, "awesome_hdr");
		}
		
		public void SetupScene()
		{
			dialogScene.SetupScene();
			
			// Tags 9811 and 9810 are the mascot and pane that ShowBigTutorialDialogFor fills and
			// shows, so they must match the tags used there.
			SCCharacterDialogAnimator showAnimator = new SCCharacterDialogAnimator();
			showAnimator.SetCharacterTag(9811);
			showAnimator.SetDialogBGTag(9810);
			dialogScene.SetShowAnimator(showAnimator);
		}
		
		
		public void ShowBigTutorialDialogFor(uint inTutorialNum)
		{
			SCTutorialStep currentTutorialStep = SCTutorialManager.Instance().GetDetailsOfTutorial(inTutorialNum);
			
			//Cut Scene Pane
			CRenderElement cutScenePaneRE = renderElement.ChildWithTag(9810);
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
			
			
			//Showing the Greeting
			bool isGreetingVisible = true;
			string greetingImage = "AWESOME_BLOSSOM";
			switch(currentTutorialStep.mGreetingImageID)
			{
			case 1:
				greetingImage = "WELCOME";
				break;
				
			case 2:
				greetingImage = "AWESOME_BLOSSOM";
				break;
			case 3:
				greetingImage = "AWESOME_BLOSSOM";
				break;
				
			case 4:
				greetingImage = "AWESOME_BLOSSOM";
				break;
			case 5:
				greetingImage = "GREETINGS_CHEF";
				break;
			case 6:
				greetingImage = "ENT_CATERER";
				break;
			default:
				isGreetingVisible = false;
				break;
			}
			
			
			CTextImageElement greetingRE = renderElement.ChildWithTag<CTextImageElement>(11813, true);
			greetingRE.renderElement.SetIsVisible(isGreetingVisible);
			greetingRE.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(greetingImage));
			
			//Chef Icon
			bool isChefVisible = true;
			List<String> chefIconFilesList = new List<String>();
			// This switch handles only IDs 1, 2 and 5; IDs 3 and 4, which the other tutorial
			// dialogs map to images, hide the icon here.
			switch(currentTutorialStep.mMascotImageID)
			{
			case 1:
				chefIconFilesList.Add("assets/images/ui_graphics/tutorials/welcome_chef.png");
				break;
				
			case 2:
				chefIconFilesList.Add("assets/images/ui_graphics/tutorials/gardener.png");
				break;
			case 5:
				chefIconFilesList.Add("assets/images/ui_graphics/tutorials/f_kathy.png");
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
			
			
			
			CRenderElement chefIconRE = renderElement.ChildWithTag(9811);
			chefIconRE.SetIsVisible(isChefVisible);
			chefIconRE.UseLocalizedTexture(true);
			chefIconRE.SetGraphics(chefIconFilesList);
			chefIconRE.SetRotationAngle(0);
			// Every call resets the icon scale to -1 by 1. When an animation is shown, the block
			// below overwrites it with 3 by 3, so the -1 x scale applies only to the static image.
			CPoint overrideScale = CGeometry.CPointMake(-1.0f,1.0f);
			chefIconRE.SetScaleValue(overrideScale);
			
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
			renderElement.ChildWithTag(10810).SetIsVisible(currentTutorialStep.mShowOkButton);
			renderElement.ChildWithTag(11810).SetIsVisible(currentTutorialStep.mShowOkButton);
			
			
			//Heading
			if(currentTutorialStep.mHeadingTextID.Length > 0)
			{
				CTextImageElement headingText = renderElement.ChildWithTag<CTextImageElement>(11811, true);
				headingText.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey(currentTutorialStep.mHeadingTextID));
				headingText.renderElement.SetIsVisible(true);
			}
			else
			{
				renderElement.ChildWithTag(11811).SetIsVisible(false);
			}
			
			//Content
			if(currentTutorialStep.mContentTextID.Length > 0)
			{
				CTextImageElement contentText = renderElement.ChildWithTag<CTextImageElement>(11812, true);
				contentText.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey(currentTutorialStep.mContentTextID));
				contentText.renderElement.SetIsVisible(true);
			}
		}
		
		//Button handlers
		public void HandleTouchEndEvent(System.Object target)
		{
			SCTutorialManager.Instance().OkButtonPressed();			
		}
		
		
	}
}
