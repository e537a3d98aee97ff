/*
 * Runs a full-size tutorial dialog on top of an SCDialogScene. Awake routes the dialog scene's
 * setup delegate to SetupScene, which installs a character/background show animator.
 * InitializeBigTutorialDialog hides every sub-element, wires the OK control to HandleTouchEndEvent
 * and styles the texts. ShowBigTutorialDialogFor then reads one tutorial step from
 * SCTutorialManager. It reveals only what that step asks for: the background, greeting, mascot
 * image or animated character, OK button, heading and content. Initialization hides all
 * sub-elements, so running it after ShowBigTutorialDialogFor would hide what that method revealed.
 * An OK tap is forwarded to SCTutorialManager.OkButtonPressed.
 */
using UnityEngine;
using System.Collections.Generic;

using Neuron;

namespace StarChef
{
//===================================================
//	SCTutorialBigDialog
//===================================================
[RequireComponent(typeof(SCDialogScene))]
public class SCTutorialBigDialog : MonoBehaviour 
{
	const int TUTORIAL_DIALOG_BG_ELEMENT_TAG = 4266;
	const int TUTORIAL_DIALOG_BG_CHARACTER_ELEMENT_TAG = 4267;
	const int TUTORIAL_DIALOG_BUTTON_ELEMENT_TAG = 5265;
	const int TUTORIAL_DIALOG_BG_CONTENT_TEXT_TAG = 6265;
	const int TUTORIAL_DIALOG_OKBUTTON_TEXT_TAG = 6266;
	const int TUTORIAL_DIALOG_GREETING_TEXT_TAG = 6267;
	const int TUTORIAL_DIALOG_BG_HEADER_TEXT_TAG = 6268;
	const int TUTORIAL_DIALOG_BG_FILTER_ELEMENT_TAG = 101909;
	/// <summary>
	/// The ID under which the animated mascot is registered with the character loaders. Every
	/// loader call below passes this same value, so they all act on one character.
	/// </summary>
	const int TUTORIAL_MD_TAG = 50;

    internal CRenderElement renderElement;
    /// <summary>
    /// Holds the dialog's background color, show animator and close behaviour, which this class
    /// configures.
    /// </summary>
    internal SCDialogScene dialogScene;

	void  Awake()
	{
		renderElement = GetComponent<CRenderElement> ();
		dialogScene = GetComponent<SCDialogScene> ();

		// assign the setup scene override
		dialogScene.m_SetupScene = SetupScene;

		//	Set to false so dialog closes only when ok button is tapped
		dialogScene.CanCloseDialogForOutsideTap = false;
		// Both flags are set before any setup runs, so they hold for every showing of this dialog.
		dialogScene.PauseRenderMapOnDialogDisplay = false;
	}

	//	Invoked by the manager once to initialize the dialog compoents
	public void InitializeBigTutorialDialog()
    {
		// turn all elements invisible
		List<CRenderElement> subElements = renderElement.GetSubElements();
		// Starts from a fully hidden dialog. ShowBigTutorialDialogFor then turns on only the
		// pieces a given step needs.
		for(int i = 0; i < subElements.Count; i ++)
		{
			subElements[i].SetIsVisible(false);
		}
		
		// fill button element
		CControlElement tutControl = renderElement.ChildWithTag <CControlElement>(TUTORIAL_DIALOG_BUTTON_ELEMENT_TAG, true);
		tutControl.SetIsActive(true);
		// The handler fires on touch end, so the OK action happens when the finger lifts.
		tutControl.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);

		// fill the OK label
		CTextImageElement textElem = renderElement.ChildWithTag <CTextImageElement>(TUTORIAL_DIALOG_OKBUTTON_TEXT_TAG, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tut_big_ok");
		
		// fill the header text
		textElem = renderElement.ChildWithTag <CTextImageElement>(TUTORIAL_DIALOG_BG_HEADER_TEXT_TAG, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tut_big_header");

		// fill the content text
		textElem = renderElement.ChildWithTag <CTextImageElement>(TUTORIAL_DIALOG_BG_CONTENT_TEXT_TAG, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tut_big_content");
		// On non-iPad devices the content font is 2 points smaller after config is applied, e.g.
		// size 18 becomes 16. The element's font name is kept.
		if(!SCUtilities.IsDeviceIPad() && textElem != null)
		{
			// For iPhone
			textElem.SetFontWithSize(textElem.GetFontName(), textElem.GetFontSize() - 2u, true);
		}
		
		// fill the greeting text
    	textElem = renderElement.ChildWithTag <CTextImageElement>(TUTORIAL_DIALOG_GREETING_TEXT_TAG, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tut_big_greet_hdr");
	}

	public void SetupScene()
	{
		//	Setup the dialog and scene with correct alpha and background 
		dialogScene.SetupScene ();

		//	Set the animator
		SCCharacterDialogAnimator animator = new SCCharacterDialogAnimator ();
		animator.SetCharacterTag (TUTORIAL_DIALOG_BG_CHARACTER_ELEMENT_TAG);
		animator.SetDialogBGTag (TUTORIAL_DIALOG_BG_ELEMENT_TAG);
		// The animator is given the character and background tags, so those two elements are the
		// ones animated when the dialog appears.
		dialogScene.SetShowAnimator (animator);
	}
	
	public void ShowBigTutorialDialogFor(uint inTutorialNum)
	{
		SCTutorialStep tutorial = SCTutorialManager.Instance().GetDetailsOfTutorial(inTutorialNum);
		
		// setup everything for the tutorial dialog display
		
		renderElement.ChildWithTag( TUTORIAL_DIALOG_BG_ELEMENT_TAG ).SetIsVisible( true );
		// This lookup passes false and is null-checked, so layouts without a filter element still
		// work.
		CRenderElement tutBGFilter = renderElement.ChildWithTag(TUTORIAL_DIALOG_BG_FILTER_ELEMENT_TAG, false);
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
		
		// greeting text
		bool bGreetingVisible = true;
		// If no case matches, this stays empty and the greeting element is hidden below.
		string greetingTextId = string.Empty;
		
		// Several characters share the "WELCOME" key. Any image ID outside these six cases gives
		// no greeting.
		switch((uint)tutorial.mGreetingImageID)
		{
		case (uint)SCEventNames.TutorialGreetingImageID.ePlayerCharacter_Chef_Welcome:
			greetingTextId = "WELCOME";
			break;
		case (uint)SCEventNames.TutorialGreetingImageID.ePlayerCharacter_Gardener_Good_News:
			greetingTextId = "AWESOME_BLOSSOM";
			break;
		case (uint)SCEventNames.TutorialGreetingImageID.ePlayerCharacter_Salesman_Welcome:
			greetingTextId = "WELCOME";
			break;
		case (uint)SCEventNames.TutorialGreetingImageID.ePlayerCharacter_Neighbor_Welcome:
			greetingTextId = "WELCOME";
			break;        
		case (uint)SCEventNames.TutorialGreetingImageID.ePlayerCharacter_Kathy_Greetings:
			greetingTextId = "GREETINGS_CHEF";
			break;
		case (uint)SCEventNames.TutorialGreetingImageID.ePlayerCharacter_Caterer_End:
			greetingTextId = "ENT_CATERER";
			break;                             
		default:
			bGreetingVisible = false;
			break;
		}
		
		CTextImageElement greetingText = renderElement.ChildWithTag <CTextImageElement>( TUTORIAL_DIALOG_GREETING_TEXT_TAG, true);
		greetingText.renderElement.SetIsVisible( bGreetingVisible );
		// The text is set even when the greeting is hidden; in that case the key is the empty
		// string.
		greetingText.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey(greetingTextId) );
		
		// Loading the mascot image id
		bool bMascotVisible = true;
		
		// Only mascot IDs 1, 2 and 5 have an image here. Any other ID leaves the list empty and
		// the element hidden.
		List<string> mascotImageID = new List<string>();
		switch(tutorial.mMascotImageID)
		{
		case 1:		// chef
			mascotImageID.Add( "assets/images/ui_graphics/tutorials/welcome_chef.png" );
			break;
		case 2:		// gardener
			mascotImageID.Add( "assets/images/ui_graphics/tutorials/gardener.png" );
			break;      
		case 5:		// kathy
			mascotImageID.Add( "assets/images/ui_graphics/tutorials/f_kathy.png" );
			break;       
		default:
			bMascotVisible = false;
			break;
		}

		// Any non-empty animation name in the step chooses the animated character over the static
		// image.
		bool bUseAniamtion = false;

		//	Check if the animation name is available in the config.
		if ( tutorial.mMascotAnimationName.Length > 0 )
			bUseAniamtion = true;

		CRenderElement mascotElem = renderElement.ChildWithTag( TUTORIAL_DIALOG_BG_CHARACTER_ELEMENT_TAG );
		mascotElem.SetIsVisible( bMascotVisible );
		mascotElem.UseLocalizedTexture( true );
		// This list may be empty. If an animation is used, the image set here is cleared again
		// just below.
		mascotElem.SetGraphics( mascotImageID );

		// The element is reused between tutorials, so its rotation is reset to 0 each time.
		mascotElem.SetRotationAngle (0f);

		//	Set up the image is available and set up the animation
		if (bUseAniamtion)
		{
			// The static image is dropped and the tint made clear, so the loaded character is what
			// shows in this element.
			mascotElem.ClearGraphics();
			mascotElem.SetColor( SCDefaults.SC_CLEAR_COLOR );
			// The character is loaded into mascotElem, then the same animation name is loaded for
			// it. An outfit is applied to the hair part and the animation is started, all through
			// the same ID.
			SCGameCharacterLoader.Instance.LoadCharacter(mascotElem, TUTORIAL_MD_TAG, tutorial.mMascotAnimationName, 0);
			SCGameCharacterLoader.Instance.LoadAnimationForCharacter(TUTORIAL_MD_TAG, tutorial.mMascotAnimationName, true, null);
			SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter (TUTORIAL_MD_TAG, SCGameCharacterParts.eGameCharacterPartHair, 1);
			SCCharacterLoader.Instance.StartAnimationForCharacter (TUTORIAL_MD_TAG);

			// The character is scaled to 3x on both axes and anchored at its (0,0) corner.
			CPoint pts = CGeometry.CPointMake (3.0f, 3.0f);
			
			mascotElem.SetScaleValue (pts);

			mascotElem.SetAnchorPoint( CGeometry.CPointMake(0.0f, 0.0f) );
		}
        
		// controls
		renderElement.ChildWithTag( TUTORIAL_DIALOG_BUTTON_ELEMENT_TAG ).SetIsVisible( tutorial.mShowOkButton );
		// The OK button and its label always share the step's mShowOkButton flag.
		renderElement.ChildWithTag( TUTORIAL_DIALOG_OKBUTTON_TEXT_TAG ).SetIsVisible( tutorial.mShowOkButton );
		
		// heading text
		if(tutorial.mHeadingTextID.Length > 0)
		{
			CTextImageElement headingText = renderElement.ChildWithTag <CTextImageElement>( TUTORIAL_DIALOG_BG_HEADER_TEXT_TAG, true);
			headingText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tutorial.mHeadingTextID));
			headingText.renderElement.SetIsVisible(true);
		}
		else
			renderElement.ChildWithTag(TUTORIAL_DIALOG_BG_HEADER_TEXT_TAG).SetIsVisible(false);
		
		// content text
		if(tutorial.mContentTextID.Length > 0)
		{
			// This branch has no else: with an empty content ID, the element keeps the visibility
			// and text it already had.
			CTextImageElement contentText = renderElement.ChildWithTag <CTextImageElement>( TUTORIAL_DIALOG_BG_CONTENT_TEXT_TAG, true);
			contentText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tutorial.mContentTextID));
			contentText.renderElement.SetIsVisible(true);
		}
	}
	
	//	Ok Button callback
	public void HandleTouchEndEvent(object target)
	{
		// The tap only reports to the tutorial manager; closing or advancing the dialog is left to
		// the manager.
		SCTutorialManager.Instance().OkButtonPressed();
	}
}
}
