/*
 * Shows a small, non-modal tutorial callout for the tutorial number given through
 * SetTutorialNumber. Awake resets that number to 0, so it has to be set after Awake and before the
 * dialog scene calls SetupScene. SetupScene makes the dialog non-modal and calls
 * InitializeCalloutTutorialDialog. That method hides all sub-elements, wires the OK control,
 * chooses the mascot image, moves and enlarges the frame, and starts an intro animation. When the
 * animation ends, TutorialAnimationEnd leads through UpdateUIAfterAnimation to UpdateUI. Those
 * reveal the holder, mascot, OK button and content text, bounce the OK button, fade the text in
 * and hide the animation element.
 */
using UnityEngine;
using System.Collections.Generic;

using Neuron;

namespace StarChef
{
//===================================================
//	SCTutorialCalloutDialog
//===================================================
[RequireComponent(typeof(SCDialogScene))]
public class SCTutorialCalloutDialog : MonoBehaviour
{
	const int TUTORIAL_DIALOG_ANI_INNER_ELEMENT_TAG = 3078;
	const int TUTORIAL_DIALOG1_INNER_HOLDER_ELEMENT_TAG = 9175;
	const int TUTORIAL_DIALOG1_ANI_MASCOT_ELEMENT_TAG = 9176;
	const int TUTORIAL_DIALOG1_ANI_ELEMENT_TAG = 9846;
	const int TUTORIAL_DIALOG1_BUTTON_ELEMENT_TAG = 10180;
	const int TUTORIAL_DIALOG1_CONTENT_TEXT_TAG = 11175;
	const int TUTORIAL_DIALOG_BG_FILTER_ELEMENT_TAG = 101909;

	/// <summary>
	/// Every lookup of the step in SCTutorialManager uses this number.
	/// </summary>
	uint mTutorialNumber;								//	Current Tutorial Number
    
	internal CRenderElement renderElement;
	internal SCDialogScene dialogScene;

	//	Default Methods

	public void SetTutorialNumber(int inTutorialNumber)
	{
		// A negative argument wraps when cast to uint, e.g. -1 becomes 4294967295.
		mTutorialNumber = (uint)inTutorialNumber;
	}
    
	void Awake()
	{
		renderElement = GetComponent<CRenderElement> ();
		dialogScene = GetComponent<SCDialogScene> ();
		
		// assign the setup scene override
		dialogScene.m_SetupScene = SetupScene;

		mTutorialNumber = 0;

		dialogScene.CanCloseDialogForOutsideTap = false;
		dialogScene.PauseRenderMapOnDialogDisplay = false;
	}

	//	Actual Methods

	public void SetupScene()
	{
		//	Setup the scene properties with alpha and background.
		dialogScene.SetupScene ();
		// Non-modal, in contrast to the big dialog, which leaves modality as the dialog scene sets
		// it.
		dialogScene.SetModal (false);

		//	Initialize the scene with the element
		InitializeCalloutTutorialDialog ();
	}

	//	Initialize all the elements that needs to be visible and tag and show the dialog
	//	for the appropriate tutorial.
	public void InitializeCalloutTutorialDialog()
    {
		SCTutorialStep tutorial = SCTutorialManager.Instance ().GetDetailsOfTutorial (mTutorialNumber);

		// turn all elements invisible
		List<CRenderElement> subElements = renderElement.GetSubElements();
		for(int i = 0; i < subElements.Count; i ++)
		{
			subElements[i].SetIsVisible(false);
		}
		
		// The filter is optional: the lookup passes false and is null-checked.
		CRenderElement tutBGFilter = renderElement.ChildWithTag <CRenderElement>(TUTORIAL_DIALOG_BG_FILTER_ELEMENT_TAG, false);
		if(tutBGFilter != null)
		{
			tutBGFilter.SetIsVisible(true);
		}

		//	Check if the tutorial has to have a black background and
		//	if it has one, update it.
		if (tutorial.mBlackBackground)
			dialogScene.SetBGColor (SCDefaults.SC_TRANS_BLACK_COLOR);
		else
			dialogScene.SetBGColor (SCDefaults.SC_CLEAR_COLOR);

		//	Deactivate the currently showing callout if any.
		CControlElement tutControl = renderElement.ChildWithTag <CControlElement>(TUTORIAL_DIALOG1_BUTTON_ELEMENT_TAG, true);
		// The button is hidden, stripped of graphics and given a clear tint. It only becomes
		// visible again in UpdateUI, after the intro animation, if the step wants an OK button.
		tutControl.renderElement.SetIsVisible( false );
		tutControl.renderElement.ClearGraphics();
		tutControl.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );

		//	Active the tutorial button and add the callback handler for the button
		tutControl.SetIsActive(true);
		tutControl.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);

		CRenderElement.UpdateElement (renderElement);

		//	fill the content text
		CTextImageElement textElem = renderElement.ChildWithTag <CTextImageElement>(TUTORIAL_DIALOG1_CONTENT_TEXT_TAG, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tut_sml_bottom_content");
		

		// Animation related code
		CRenderElement innerAniElem = renderElement.ChildWithTag(TUTORIAL_DIALOG1_ANI_ELEMENT_TAG);

		//	Load the animation and play it
		SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

		// The intro animation is loaded into innerAniElem using the UI scene's render scene.
		// TutorialAnimationEnd is passed as the callback, and it is the path that reveals the
		// dialog's content.
		CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(innerAniElem, uiScene.renderScene, 
		                                                 "ui/tutorial_dialog2_anim",
		                                                 string.Empty,
		                                                 "assets/images/ui_graphics/common",
		                                                 false,
		                                                 1,
		                                                 TutorialAnimationEnd );

		animator.AlwaysPlay = true;
		
		// images
		CRenderElement imageElem = innerAniElem.ChildWithTag( TUTORIAL_DIALOG_ANI_INNER_ELEMENT_TAG );
		// Clearing first means no image from an earlier tutorial remains if this step has no
		// mascot.
		imageElem.ClearGraphics();
		
		bool bIsTutImageVisible = true;
		List<string> tutorialImageID = new List<string>();
		
		// The ID-to-image mapping here differs from the big dialog's: IDs 1 to 4 each have an
		// image, and any other ID, including 5, has none.
		switch(tutorial.mMascotImageID)
		{
		case 1:		// chef
			tutorialImageID.Add( "assets/images/ui_graphics/tutorials/f_chef.png" );
			break;
		case 2:		// gardener
			tutorialImageID.Add( "assets/images/ui_graphics/tutorials/m_gardener.png" );
			break;
		case 3:		// salesman
			tutorialImageID.Add( "assets/images/ui_graphics/tutorials/m_salesman.png" );
			break;             
		case 4:		// neighbour
			tutorialImageID.Add( "assets/images/ui_graphics/tutorials/m_neighbour.png" );
			break;                  
		default:
			bIsTutImageVisible = false;
			break;
		}

		// A hidden image element is also given a clear tint.
		if(bIsTutImageVisible == false)
			imageElem.SetColor( SCDefaults.SC_CLEAR_COLOR );

		imageElem.SetIsVisible(bIsTutImageVisible);
		imageElem.SetGraphics(tutorialImageID);
		
		// Set the mascot image id too.
		CRenderElement tutorialMascotImage = renderElement.ChildWithTag(TUTORIAL_DIALOG1_ANI_MASCOT_ELEMENT_TAG);
		// The mascot element gets the same list. UpdateUI shows it only when this list is
		// non-empty.
		tutorialMascotImage.SetGraphics(tutorialImageID);
		
		CPoint imgOffsetPoint = tutorial.mDialogOffset;
		CRect currentDialogFrame = renderElement.GetFrame();
		// The frame moves by the step's offset and grows by its absolute size. E.g. origin
		// (100,200) and size (300,150) with offset (-20,10) give origin (80,210) and size
		// (320,160).
		renderElement.SetFrame( CGeometry.CRectMake(currentDialogFrame.origin.x + imgOffsetPoint.x, currentDialogFrame.origin.y + imgOffsetPoint.y,
		                       currentDialogFrame.size.width + System.Math.Abs(imgOffsetPoint.x), currentDialogFrame.size.height + System.Math.Abs(imgOffsetPoint.y) ), false);
	}
	
	public void UpdateUI()
	{
		SCTutorialStep tutorial = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
		
		renderElement.ChildWithTag(TUTORIAL_DIALOG1_INNER_HOLDER_ELEMENT_TAG).SetIsVisible(true);
		CRenderElement tutorialMascotImage = renderElement.ChildWithTag(TUTORIAL_DIALOG1_ANI_MASCOT_ELEMENT_TAG);
		// A mascot with at least one graphic is shown; one with no graphics stays hidden.
		bool bIsTMVisible = (tutorialMascotImage.GetGraphics().Count > 0) ? false : true;
		tutorialMascotImage.SetIsVisible(!bIsTMVisible);
		
		renderElement.ChildWithTag(TUTORIAL_DIALOG1_BUTTON_ELEMENT_TAG).SetIsVisible( tutorial.mShowOkButton );

		// content text
		if(tutorial.mContentTextID.Length > 0)
		{
			CTextImageElement contentText = renderElement.ChildWithTag <CTextImageElement>( TUTORIAL_DIALOG1_CONTENT_TEXT_TAG, true);
			contentText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tutorial.mContentTextID));
			contentText.renderElement.SetIsVisible(true);
		}
	}

	public void UpdateUIAfterAnimation( object inObject )
	{
		UpdateUI();

		// The bounce plays only when UpdateUI has just made the button visible for this step.
		CCompositeControlElement tutorialOkButton = renderElement.ChildWithTag <CCompositeControlElement>(TUTORIAL_DIALOG1_BUTTON_ELEMENT_TAG, true);
		
		if (tutorialOkButton.renderElement.IsVisible())
		{
			//	Play the light bounce animation if the ok button is visible.
			SCAnimationManager.Instance.LoadDoneBounceAnimation (tutorialOkButton);
		}
		
		CRenderElement contentTextElement = renderElement.ChildWithTag(TUTORIAL_DIALOG1_CONTENT_TEXT_TAG);
		contentTextElement.SetIsVisible(true);
		// The text starts fully transparent so the fade animation added next brings it in.
		contentTextElement.SetAlpha(0.0f);
		CFadeAnimation fadeIn = new CFadeAnimation().Init( 1.0f, 1.0f );
		contentTextElement.AddAnimation( fadeIn );
		
		// The animation element is hidden once it has played, leaving only the revealed content.
		renderElement.ChildWithTag(TUTORIAL_DIALOG1_ANI_ELEMENT_TAG).SetIsVisible(false);
		CRenderElement.UpdateElement(renderElement);
	}

	public void TutorialAnimationEnd( object inObject )
	{
		// The callback's argument is ignored; UpdateUIAfterAnimation does not use it either.
		UpdateUIAfterAnimation( null );
	}

	//	OK button callback
	public void HandleTouchEndEvent(object target)
	{
		SCTutorialManager.Instance().OkButtonPressed();
	}
}
}
