/*
 * Sets up and fills the tutorial dialog shown over the ingredient store.
 * InitializeIngStoreTutorialDialog wires the OK button and styles the OK, heading and two content
 * text elements, leaving all the texts hidden. ShowIngStoreTutorialDialogFor then reads the
 * tutorial step from SCTutorialManager and decides which texts appear, whether the mascot image or
 * animation shows, and the background colour. Show expects Initialize to have run first, because
 * Show only sets text and visibility on elements that Initialize has already styled. Pressing OK
 * resets the dialog's frame and hands control back to SCTutorialManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;
using NativeAlertBindings;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCTutorialIngredientStoreDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		/// <summary>
		/// Caches the two sibling components that every other method uses. RequireComponent
		/// guarantees SCDialogScene, but not CRenderElement, so renderElement is null if that
		/// component is missing.
		/// </summary>
		private void Awake()
		{
			renderElement = this.GetComponent<CRenderElement>();
			dialogScene = this.GetComponent<SCDialogScene>();
			
			dialogScene.CanCloseDialogForOutsideTap = false;
			dialogScene.PauseRenderMapOnDialogDisplay = false;
		}
		
		
		public void InitializeIngStoreTutorialDialog()
		{			
			//OK Button
			CControlElement okButtonControl = renderElement.ChildWithTag<CControlElement>(2020, true);
			okButtonControl.SetIsActive(true);
			okButtonControl.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			
			CTextImageElement okButtonText = renderElement.ChildWithTag<CTextImageElement>(3030, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(okButtonText, "tut_ingr_str_ok");
			// All four texts are styled but hidden; ShowIngStoreTutorialDialogFor turns on only
			// the ones its step needs.
			okButtonText.renderElement.SetIsVisible(false);
			
			//Header
			CTextImageElement headingText = renderElement.ChildWithTag<CTextImageElement>(3020, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headingText, "tut_ingr_str_header");
			headingText.renderElement.SetIsVisible(false);
			
			//Content
			CTextImageElement contentTextWithHdr = renderElement.ChildWithTag<CTextImageElement>(3021, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(contentTextWithHdr, "tut_ingr_str_content_w_hdr");
			contentTextWithHdr.renderElement.SetIsVisible(false);
			
			
			//Content
			CTextImageElement contentText = renderElement.ChildWithTag<CTextImageElement>(3022, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(contentText, "tut_ingr_str_content");
			contentText.renderElement.SetIsVisible(false);
			
		}
		
		public void ShowIngStoreTutorialDialogFor(uint inTutorialNum)
		{
			// Each call on iPad adds 30 to y, so y=0 becomes 30, and a second call before OK gives
			// 60; HandleTouchEndEvent sets y back to 0.
			if(SCUtilities.IsDeviceIPad())
			{
				CRect ingStoreParentElementFrame = renderElement.GetFrame();
				ingStoreParentElementFrame.origin.y += 30.0f;
				renderElement.SetFrame(ingStoreParentElementFrame, false);
			}
			SCTutorialStep currentTutorialStep = SCTutorialManager.Instance().GetDetailsOfTutorial(inTutorialNum);

			//Shop Containing Dialog, Covers all the background
			CRenderElement bgTransparent = renderElement.ChildWithTag(1022);
			bgTransparent.SetIsVisible(false);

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
			// Mascot IDs 1, 3 and 4 pick a static image; 2 keeps the icon visible with an empty
			// graphics list; any other ID hides the icon.
			switch(currentTutorialStep.mMascotImageID)
			{
			case 1:
				chefIconFilesList.Add("assets/images/ui_graphics/tutorials/welcome_chef.png");
				break;
				
			case 2:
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
			// An empty animation name keeps the static mascot image; a non-empty one replaces it
			// in the block below.
			if(currentTutorialStep.mMascotAnimationName.Length > 0)
			{
				isAnimationToBeShown = true;
			}
			
			
			
			CRenderElement chefIconRE = renderElement.ChildWithTag(1032);
			chefIconRE.SetIsVisible(isChefVisible);
			chefIconRE.UseLocalizedTexture(true);
			chefIconRE.SetGraphics(chefIconFilesList);
			
			//Character Stuff
			if(isAnimationToBeShown)
			{
				chefIconRE.ClearGraphics();
				chefIconRE.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCGameCharacterLoader.Instance.LoadCharacter(chefIconRE, 50, currentTutorialStep.mMascotAnimationName,0);
				SCGameCharacterLoader.Instance.LoadAnimationForCharacter(50, currentTutorialStep.mMascotAnimationName, true);
				SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(50, SCGameCharacterParts.eGameCharacterPartHair, 1);
				SCCharacterLoader.Instance.StartAnimationForCharacter(50);
				
				// Here x is -2.5 and y is 2.5, whereas the intro and big tutorial dialogs scale
				// the same character by 3.0 on both axes.
				CPoint charScale = CGeometry.CPointMake(-2.5f, 2.5f);
				chefIconRE.SetScaleValue(charScale);
				chefIconRE.SetAnchorPoint(CGeometry.CPointMake(0.0f,0.0f));
			}
			
			//OK Button
			renderElement.ChildWithTag(2020).SetIsVisible(currentTutorialStep.mShowOkButton);
			renderElement.ChildWithTag(3030).SetIsVisible(currentTutorialStep.mShowOkButton);
			

			//Heading
			if(currentTutorialStep.mHeadingTextID.Length > 0)
			{
				CTextImageElement headingText = renderElement.ChildWithTag<CTextImageElement>(3020, true);
				headingText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey (currentTutorialStep.mHeadingTextID));
				headingText.renderElement.SetIsVisible(true);

			}
			else
			{
				renderElement.ChildWithTag(3020).SetIsVisible(false);
			}
			
			//Content
			if(currentTutorialStep.mContentTextID.Length > 0)
			{
				CTextImageElement contentText;
				if(renderElement.ChildWithTag(3020).IsVisible() == true)
				{
					contentText = renderElement.ChildWithTag<CTextImageElement>(3021, true);
					renderElement.ChildWithTag(3022).SetIsVisible(false);
				}
				else
				{
					contentText = renderElement.ChildWithTag<CTextImageElement>(3022, true);
					renderElement.ChildWithTag(3021).SetIsVisible(false);
				}				
				contentText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey (currentTutorialStep.mContentTextID));
				contentText.renderElement.SetIsVisible(true);

			}
		}
		
		public void HandleTouchEndEvent(object target)
		{
			//Revert the ingStoreParentElement position to default.
			CRect ingStoreParentElementFrame = renderElement.GetFrame();
			ingStoreParentElementFrame.origin.y = 0.0f;
			renderElement.SetFrame(ingStoreParentElementFrame, false);
			
			SCTutorialManager.Instance().OkButtonPressed();
		}
		
		
	}
}
