/*
 * Drives the goodie tutorial dialog on an SCDialogScene. Awake registers the setup and
 * show-complete callbacks, stops outside taps from closing the dialog, and hides the UI buttons on
 * non-iPad devices. InitializeGoodieTutorialDialog hides every sub-element and configures the OK
 * button and texts. ShowGoodieTutorialDialogFor then reveals elements according to the tutorial
 * step's flags, so calling Initialize afterwards would hide them again. The star glow appears only
 * once the show animation completes, and an OK press deactivates the button and notifies
 * SCTutorialManager.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using Neuron;

namespace StarChef
{
	
	[RequireComponent(typeof(SCDialogScene))]
	public class SCTutorialGoodieDialog : MonoBehaviour
	{
		// parent containers
		[NonSerialized] internal CRenderElement 	renderElement;
		[NonSerialized] internal SCDialogScene 		dialogScene;
		
		#region Unity functions
		void Awake()
		{
			this.renderElement = this.GetComponent<CRenderElement>();
			this.dialogScene = this.GetComponent<SCDialogScene>();
			
			this.dialogScene.m_DialogShowComplete += DialogShowComplete;
			this.dialogScene.m_SetupScene = SetupScene;
			// Outside taps cannot close the dialog, so the OK button is the route out. The render
			// map keeps running while the dialog is displayed.
			this.dialogScene.CanCloseDialogForOutsideTap = false;
			this.dialogScene.PauseRenderMapOnDialogDisplay = false;
			
			if(!SCUtilities.IsDeviceIPad())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true);
			}
		}
		
		public void OnDestroy()
		{
			// Restores the UI buttons under the same non-iPad condition that Awake used to hide
			// them.
			if(!SCUtilities.IsDeviceIPad())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
			}
		}
		#endregion
		
		/// <summary>
		/// Hides every direct sub-element, then registers the OK handler and applies the text
		/// configs, leaving the content ready for ShowGoodieTutorialDialogFor to reveal.
		/// </summary>
		public void InitializeGoodieTutorialDialog()
		{
			List<CRenderElement> subelements = this.renderElement.GetSubElements();
			for(int i = 0; i < subelements.Count; i++){
				subelements[i].SetIsVisible(false);
			}
			
			// reset the OK button
			CControlElement okButton = this.renderElement.ChildWithTag<CControlElement>( 7080, true );
			okButton.SetIsActive(true);
			okButton.AddTarget(this.HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			
			//text
			CTextImageElement collectTextElement = this.renderElement.ChildWithTag<CTextImageElement>(8080, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( collectTextElement, "tut_big_ok" );
			// The configured text is overwritten with the localized BTN_COLLECT string.
			collectTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BTN_COLLECT"));
			
			CTextImageElement contentTextElement = this.renderElement.ChildWithTag<CTextImageElement>(8082, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( contentTextElement, "tut_big_content" );
			
			CTextImageElement goodiesHeaderTextElement = this.renderElement.ChildWithTag<CTextImageElement>(8085, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( goodiesHeaderTextElement, "goodies_hdr" );
		}
		
		#region IRPSceneLoader
		/// <summary>
		/// After the base setup, installs a character show animator built from the mascot tag 6081,
		/// the background tag 6080 and the glow tag 6086.
		/// </summary>
		public void SetupScene()
		{
			this.dialogScene.SetupScene();
			
			SCCharacterDialogAnimator animator = new SCCharacterDialogAnimator();
			animator.SetCharacterTag(6081);
			animator.SetDialogBGTag(6080);
			
			List<int> others = new List<int>();
			others.Add(6086);
			animator.SetOtherTags(others);
			
			this.dialogScene.SetShowAnimator(animator);
		}
		
		public void DialogShowComplete(object inObject)
		{
			// The glow gets an always-playing animation and is shown only here.
			// ShowGoodieTutorialDialogFor hides it earlier, so it appears after the show animation
			// ends.
			CRenderElement starGlowRenderElement = this.renderElement.ChildWithTag(6086);
			if(starGlowRenderElement != null)
			{
				CRenderScene parentScene = this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>();
				Neuron.CAnimatorHelper starGlowAnimator = SCSchemaManager.Instance.LoadAnimationForElement(starGlowRenderElement, parentScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
				starGlowAnimator.AlwaysPlay = true;
				starGlowRenderElement.SetIsVisible(true);
			}
		}
		
		/// <summary>
		/// Reveals the background and the optional strip, then sets the backdrop from
		/// mBlackBackground. It picks the mascot, applies the OK button and content flags, and
		/// shows the reward elements that exist.
		/// </summary>
		public void ShowGoodieTutorialDialogFor(uint inTutorialNum)
		{
			SCTutorialStep currentTutorialStep = SCTutorialManager.Instance().GetDetailsOfTutorial(inTutorialNum);
			
			this.renderElement.ChildWithTag(6080).SetIsVisible(true);
			
			CRenderElement ingredientStrip = this.renderElement.ChildWithTag(101909, false);
			if(ingredientStrip != null)
			{
				ingredientStrip.SetIsVisible(true);
			}
			
			if(currentTutorialStep.mBlackBackground)
			{
				this.dialogScene.SetBGColor(SCDefaults.SC_TRANS_BLACK_COLOR);
			}
			else
			{
				this.dialogScene.SetBGColor(SCDefaults.SC_CLEAR_COLOR);
			}
			
			bool imageVisible = true;
			List<string> imagePath = new List<string>();
			// Mascot ids 1 to 3 select an image. Any other id leaves the path list empty and hides
			// the mascot.
			switch(currentTutorialStep.mMascotImageID)
			{
			case 1:
				imagePath.Add("assets/images/ui_graphics/tutorials/welcome_chef.png");
				break;
			case 2:
				imagePath.Add("assets/images/ui_graphics/tutorials/gardener.png");
				break;
			case 3:
				imagePath.Add("assets/images/ui_graphics/tutorials/m_mascot.png");
				break;
			default:
				imageVisible = false;
				break;
			}
			bool animatedMascot = false;
			// A non-empty animation name replaces the static image with character slot 50, scaled
			// 3x and anchored at (0,0). Visibility still follows imageVisible, so with an id
			// outside 1 to 3 the animated mascot stays hidden.
			if(currentTutorialStep.mMascotAnimationName.Length > 0)
			{
				animatedMascot = true;
			}
			
			CRenderElement mascotImgElement = this.renderElement.ChildWithTag(6081);
			mascotImgElement.SetIsVisible(imageVisible);
			mascotImgElement.UseLocalizedTexture(true);
			mascotImgElement.SetGraphics(imagePath);
			mascotImgElement.SetRotationAngle(0);
			
			if(animatedMascot)
			{
				mascotImgElement.ClearGraphics();
				mascotImgElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				SCGameCharacterLoader.Instance.LoadCharacter(mascotImgElement, 50, currentTutorialStep.mMascotAnimationName, 0);
				SCGameCharacterLoader.Instance.LoadAnimationForCharacter(50, currentTutorialStep.mMascotAnimationName);
				SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(50, SCGameCharacterParts.eGameCharacterPartHair, 1);
				
				SCCharacterLoader.Instance.StartAnimationForCharacter(50);
				CPoint scalePoint = CGeometry.CPointMake(3, 3);
				
				mascotImgElement.SetScaleValue(scalePoint);
				mascotImgElement.SetAnchorPoint(CGeometry.CPointMake(0.0f, 0.0f));
			}
			
			// The OK button and its label are both shown or hidden by mShowOkButton.
			this.renderElement.ChildWithTag(7080).SetIsVisible(currentTutorialStep.mShowOkButton);
			this.renderElement.ChildWithTag(8080).SetIsVisible(currentTutorialStep.mShowOkButton);
			
			// Content text is replaced and shown only for a non-empty id; otherwise it stays
			// hidden from Initialize.
			if(currentTutorialStep.mContentTextID.Length > 0)
			{
				CTextImageElement contentTextElement = this.renderElement.ChildWithTag<CTextImageElement>(8082, true);
				contentTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(currentTutorialStep.mContentTextID));
				contentTextElement.renderElement.SetIsVisible(true);
			}
			
			CRenderElement rewardStarButton = this.renderElement.ChildWithTag(6082);
			if(rewardStarButton != null)
			{
				rewardStarButton.SetIsVisible(true);
				SCSchemaManager.Instance.LoadGuideAnimationForElement(rewardStarButton, "guide/attribute_tutorial_bounce", true, null);
			}
			
			CRenderElement rewardStarIngredient = this.renderElement.ChildWithTag(6083);
			if(rewardStarIngredient != null)
			{
				rewardStarIngredient.SetIsVisible(true);
			}
			
			CRenderElement rewardStarQuantity = this.renderElement.ChildWithTag(6084);
			if(rewardStarQuantity != null)
			{
				rewardStarQuantity.SetIsVisible(true);
			}
			
			CRenderElement goodiesHeader = this.renderElement.ChildWithTag(8085);
			if(goodiesHeader != null)
			{
				goodiesHeader.SetIsVisible(true);
			}
			
			CRenderElement starGlow = this.renderElement.ChildWithTag(6086);
			if(starGlow != null)
			{
				starGlow.SetIsVisible(false);
			}
			
		}
		#endregion
		
		#region SCTutorialDialog
		public void HandleTouchEndEvent(object target)
		{
			// A non-CControlElement target makes the cast throw before the null check. The button
			// is deactivated before the tutorial manager is notified.
			CControlElement control = (CControlElement)target;
			if(control != null)
			{
				control.SetIsActive(false);
			}
			
			SCTutorialManager.Instance().OkButtonPressed();
		}
		#endregion
	}
	
}
