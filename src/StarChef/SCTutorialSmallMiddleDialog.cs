/*
 * Drives a small mid-screen tutorial dialog that lives on an SCDialogScene. Awake registers
 * SetupScene and DialogShowComplete with the dialog scene and turns off closing on an outside tap
 * and pausing the render map. InitializeSmallMiddleTutorialDialog resets the dialog for reuse: it
 * hides its sub-elements, clears the OK button's graphics, hooks the button's touch-end handler
 * and applies the text configs. ShowSmallMiddleTutorialDialogFor then shows the background, the
 * mascot (a static image or a looping animated character), the OK button and the localized text
 * for one tutorial step. An OK tap is forwarded to the tutorial manager.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
[RequireComponent(typeof(SCDialogScene))]
public class SCTutorialSmallMiddleDialog : MonoBehaviour
{

	#region Members
	/// <summary>
	/// Tags of children found under renderElement. The character tag is used both for the static
	/// mascot image and for the animated character.
	/// </summary>
	private const int kDialogBG = 1008;
	private const int kDialogCharacter = 1010;
	private const int kOkButton = 2010;
	private const int kSmlMidHeaderTextTag = 3008;
	private const int kSmlMidContentWithHeadingTextTag = 3009;
	private const int kSmlMidContentTextTag = 3010;
	private const int kCharacterMask = 101909;
	/// <summary>
	/// Character slot passed to the character loaders. The same index ties together the load,
	/// animation, outfit and start calls for the mascot.
	/// </summary>
	private const int kMascotPlayerIndex = 50;
	private const uint kDefaultHairOutfit = 1u;

	/// <summary>
	/// Static mascot images chosen by mMascotImageID values 1 to 5 in
	/// ShowSmallMiddleTutorialDialogFor.
	/// </summary>
	private const string kChefMascot = "assets/images/ui_graphics/tutorials/welcome_chef.png";
	private const string kGardenerMascot = "assets/images/ui_graphics/tutorials/gardener.png";
	private const string kSalesmanMascot = "assets/images/ui_graphics/tutorials/salesman.png";
	private const string kM_MascotMascot = "assets/images/ui_graphics/tutorials/m_mascot.png";
	private const string kF_KathyMascot = "assets/images/ui_graphics/tutorials/f_kathy.png";

	internal CRenderElement renderElement = null;
	internal SCDialogScene dialogScene = null;
	#endregion // Members

	#region Unity Methods
	
	/***********************
	* Awake
	*   Startup method for script
	***********************/
	private void Awake()
	{	
		this.renderElement = this.GetComponent<CRenderElement>();
		this.dialogScene = this.GetComponent<SCDialogScene>();
		// Subscribing here makes the OK-button bounce run each time the dialog finishes opening.
		// m_SetupScene is assigned rather than added, so it replaces any earlier callback.
		this.dialogScene.m_DialogShowComplete += DialogShowComplete;
		this.dialogScene.m_SetupScene = SetupScene;
		this.dialogScene.CanCloseDialogForOutsideTap = false;
		this.dialogScene.PauseRenderMapOnDialogDisplay = false;
	}
	#endregion // Unity Methods
	
	#region Instance Methods

  /***********************
	* SetupScene
	*   Sets up all the elements in this dialog for playing an animation
	***********************/
  public void SetupScene()
  {
		this.dialogScene.SetupScene();
		
		// The animator uses the same character and background tags that
		// ShowSmallMiddleTutorialDialogFor makes visible.
		SCCharacterDialogAnimator lAnimator = new SCCharacterDialogAnimator();
    lAnimator.SetCharacterTag(kDialogCharacter);
		lAnimator.SetDialogBGTag(kDialogBG);
		this.dialogScene.SetShowAnimator(lAnimator);
			
    CRenderElement.UpdateElement(this.renderElement);
  }
	
	/***********************
	* DialogShowComplete
	*   Delegate for when the dialog has finished opening
	***********************/
	public void DialogShowComplete(object inObject)
	{
		// The bounce plays only when the current step left the OK button visible through
		// mShowOkButton.
		CCompositeControlElement lOkButtonElement = CRenderElement_Ext.ChildWithTag<CCompositeControlElement>(this.renderElement, kOkButton, true);
		if(lOkButtonElement.renderElement.IsVisible() == true)
		{
			SCAnimationManager.Instance.LoadDoneBounceAnimation(lOkButtonElement);
		}
	}
	
	/***********************
	* InitializeSmallMiddleTutorialDialog
	*   Sets up all the element in the dialog for reuse
	***********************/
	public void InitializeSmallMiddleTutorialDialog()
	{
		// Copies the returned sub-elements before looping and hides each one. The header, content
		// and button are shown again later by ShowSmallMiddleTutorialDialogFor.
		List<CRenderElement> SubElements = new List<CRenderElement>(this.renderElement.GetSubElements());

		for (int i = 0; i < SubElements.Count; i++ )
		{
			SubElements[i].SetIsVisible(false);
		}			
			
		CControlElement lOKButtonElement = CRenderElement_Ext.ChildWithTag<CControlElement>(this.renderElement, kOkButton, true);
		lOKButtonElement.renderElement.SetIsVisible(false);
		lOKButtonElement.renderElement.ClearGraphics();
		
		//clear color - no background visible in OK button instance
		lOKButtonElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
		
		// Activating the button and adding the target lets a touch-end reach HandleTouchEndEvent
		// once the button is made visible.
		lOKButtonElement.SetIsActive(true);
		lOKButtonElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
		
		CTextImageElement lMiddleHeaderTextField = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, kSmlMidHeaderTextTag, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(lMiddleHeaderTextField, "tut_sml_mid_header");
		
		CTextImageElement lMiddleContentTextWithHeadingField = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, kSmlMidContentWithHeadingTextTag, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(lMiddleContentTextWithHeadingField, "tut_sml_mid_content_w_hdr");
		
		CTextImageElement lMiddleContentTextField = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, kSmlMidContentTextTag, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(lMiddleContentTextField, "tut_sml_mid_content");

		// Resets rotation and sets an x scale of -1 (a horizontal mirror). This undoes the -2.5
		// scale an animated-mascot step may have left on this reused element.
		CRenderElement lCharacterElement = renderElement.ChildWithTag(kDialogCharacter);
		lCharacterElement.SetRotationAngle(0);
		lCharacterElement.SetScaleValue(CGeometry.CPointMake(-1f, 1f));

		this.gameObject.transform.localPosition = Vector3.zero;
	}

	/***********************
	* ShowSmallMiddleTutorialDialogFor
	*   Reinitialize the small middle tutorial dialog for a specified tutorial dialog
	###    @Params
	###    uint - the tutorial number
	***********************/
	public void ShowSmallMiddleTutorialDialogFor(uint inTutorialNum)
	{
		// The step is used without a null check, so the tutorial number must map to an existing
		// step.
		SCTutorialStep lDetails = SCTutorialManager.Instance().GetDetailsOfTutorial(inTutorialNum);
	
		// Load background
		this.renderElement.ChildWithTag(kDialogBG).SetIsVisible(true);
		
		CRenderElement lCharacterMask = CRenderElement_Ext.ChildWithTag<CRenderElement>(this.renderElement, kCharacterMask, false);
		if(lCharacterMask != null)
		{
			lCharacterMask.SetIsVisible(true);
		}
		
		// mBlackBackground selects a translucent black backdrop or a clear one behind the dialog.
		if(lDetails.mBlackBackground == true)
		{
			dialogScene.SetBGColor(SCDefaults.SC_TRANS_BLACK_COLOR);
		}
		else
		{
			dialogScene.SetBGColor(SCDefaults.SC_CLEAR_COLOR);
		}
		
		// Load mascot image
		bool lValidMascotElement = true;
		
		List<string> lGraphicsList = new List<string>();
		// Maps mMascotImageID to one image path. Any other value, such as 0 or 6, leaves the list
		// empty and hides the mascot element below.
		switch(lDetails.mMascotImageID)
		{
			case 1:
				lGraphicsList.Add(kChefMascot);
				break;
			case 2:
				lGraphicsList.Add(kGardenerMascot);
				break;
			case 3:
				lGraphicsList.Add(kSalesmanMascot);
				break;
			case 4:
				lGraphicsList.Add(kM_MascotMascot);
				break;
			case 5:
				lGraphicsList.Add(kF_KathyMascot);
				break;
			default:
				lValidMascotElement = false;
				break;
		}

		// Load mascot animation
		bool lAnimateMascot = false;
		
		// Use an animation when one is named
		if(lDetails.mMascotAnimationName.Length > 0)
		{
			// A non-empty mMascotAnimationName switches to the animated character path. Length is
			// read directly, so the name must not be null.
			lAnimateMascot = true;
		}

		CRenderElement lTutorialMascot = this.renderElement.ChildWithTag(kDialogCharacter);
		// Visibility follows the image ID even when the mascot is animated, so an animated mascot
		// is shown only when mMascotImageID is 1 to 5.
		lTutorialMascot.SetIsVisible(lValidMascotElement);		
		lTutorialMascot.UseLocalizedTexture(true);
		lTutorialMascot.SetGraphics(lGraphicsList);

		// Clear the static mascot image if we are animating our mascot
		if(lAnimateMascot == true)
		{
			// Drops the static image that was just set and clears the colour, so only the loaded
			// character is drawn.
			lTutorialMascot.ClearGraphics();
			lTutorialMascot.SetColor(SCDefaults.SC_CLEAR_COLOR);
		
			// The order matters: load the character into slot kMascotPlayerIndex, give it a
			// looping animation, apply hair outfit kDefaultHairOutfit, then start it.
			SCGameCharacterLoader.Instance.LoadCharacter(
				lTutorialMascot,
				kMascotPlayerIndex,
				lDetails.mMascotAnimationName);
			
			// Mascot animations should always loop
			SCGameCharacterLoader.Instance.LoadAnimationForCharacter(
				kMascotPlayerIndex,
				lDetails.mMascotAnimationName,
				true);
			
			// Apply default appearance
			SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(
				kMascotPlayerIndex,
				SCGameCharacterParts.eGameCharacterPartHair,
				kDefaultHairOutfit);
		
			SCCharacterLoader.Instance.StartAnimationForCharacter(kMascotPlayerIndex);
				
			// Resize to properly fit the dialog
			CPoint lMascotAnimationScale = CGeometry.CPointMake(-2.5f, 2.5f);
			// A magnitude of 2.5 enlarges the character. The negative x mirrors it, matching the
			// -1 x scale set during initialization.
			lTutorialMascot.SetScaleValue(lMascotAnimationScale);
			lTutorialMascot.SetAnchorPoint(CGeometry.CPointMake(0,0));
		}		

		// Ok button
		CRenderElement lOkButton = this.renderElement.ChildWithTag(kOkButton);
		// Shown only when the step asks for it. DialogShowComplete checks this visibility before
		// bouncing the button.
		lOkButton.SetIsVisible(lDetails.mShowOkButton);
		
		// Setup text details
		if(lDetails.mHeadingTextID.Length > 0)
		{
			CTextImageElement lMiddleHeaderTextField = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, kSmlMidHeaderTextTag, true);
			lMiddleHeaderTextField.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(lDetails.mHeadingTextID));
			lMiddleHeaderTextField.renderElement.SetIsVisible(true);
		}

		if(lDetails.mContentTextID.Length > 0)
		{
			CTextImageElement lTextField = null;
			// Whether the heading is visible decides which field gets the content: the tag 3009
			// field when the heading is shown, otherwise the tag 3010 field. This relies on
			// initialization having hidden the header first.
			if(this.renderElement.ChildWithTag(kSmlMidHeaderTextTag).IsVisible() == true)
			{
				lTextField = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, kSmlMidContentWithHeadingTextTag, true);
			}
			else
			{
				lTextField = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, kSmlMidContentTextTag, true);
			}
			
			lTextField.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(lDetails.mContentTextID));
			lTextField.renderElement.SetIsVisible(true);
		}
	}
	
	/***********************
	* HandleTouchEndEvent
	*   Notifies the tutorial manager that the OK button was pressed
	###    @Params
	###    Object - the touched control
	***********************/	
	public void HandleTouchEndEvent(object target)
	{
		// Only reports the press; any closing or advancing happens in OkButtonPressed.
		SCTutorialManager.Instance().OkButtonPressed();
	}

	#endregion // Instance Methods
}
}
