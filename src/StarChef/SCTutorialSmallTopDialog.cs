using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
/// <summary>
/// Tutorial dialog at the top of the screen. SetupScene plays an intro animation with a mascot
/// icon, then TutorialAnimationEnd shows the background, mascot, fading body text and the OK
/// button.
/// </summary>
[RequireComponent(typeof(SCDialogScene))]
public class SCTutorialSmallTopDialog : MonoBehaviour
{
	#region Members
	
	private const int kTutAnimMascotIcon = 3078;
	private const int kTutBg = 4269;
	private const int kTutMascot = 4397;
	private const int kSmallTopOkButton = 5397;
	private const int kTutContentTxt = 6360;
	private const int kTutDialogAnim = 9828;
	private const int kCharacterMask = 101909;

	private const string kChefMascot = "assets/images/ui_graphics/tutorials/f_chef.png";
	private const string kGardenerMascot = "assets/images/ui_graphics/tutorials/m_gardener.png";
	private const string kSalesmanMascot = "assets/images/ui_graphics/tutorials/m_salesman.png";
	private const string kM_MascotMascot = "assets/images/ui_graphics/tutorials/m_neighbour.png";

	private const string kChefIconMascot = "assets/images/ui_graphics/tutorials/f_chef.png";
	private const string kGardenerIconMascot = "assets/images/ui_graphics/tutorials/m_gardener.png";
	private const string kSalesmanIconMascot = "assets/images/ui_graphics/tutorials/m_salesman.png";
	private const string kM_MascotIconMascot = "assets/images/ui_graphics/tutorials/m_neighbour.png";
	private const string kF_KathyIconMascot = "assets/images/ui_graphics/tutorials/f_kathy_icon.png";
	
	/// <summary>
	/// Must be set through SetTutorialNumber before SetupScene, which reads the step details for
	/// this number; zero is the unset value.
	/// </summary>
	private uint mTutorialNumber;
	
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
	
		this.dialogScene.m_SetupScene = SetupScene;
	
		mTutorialNumber = 0;
		
		this.dialogScene.CanCloseDialogForOutsideTap = false;
		this.dialogScene.PauseRenderMapOnDialogDisplay = false;
	}
	
	/***********************
	* OnDestroy
	*   Turns the top menu back on, providing tutorial is not continuing
	***********************/
	public void OnDestroy()
	{
		SCUserInterfaceScene lTheSCScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

		SCTutorialStep lTutorialData = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
		
		if(lTheSCScene != null)
		{
			// The top menu stays hidden only when the next step exists and uses the same dialog
			// type. Otherwise it is shown again, but while a next step exists only in the Eatery
			// scene.
			if(lTutorialData != null && lTutorialData.mNextTutStep > 0)
			{
				SCTutorialStep lNextTutorialData = SCTutorialManager.Instance().GetDetailsOfTutorial(lTutorialData.mNextTutStep);
				
				// The tutorial no longer exists or it does and it uses a different dialog
				if((lNextTutorialData == null || lTutorialData.mDialogTypeID != lNextTutorialData.mDialogTypeID) && (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf))
				{
					lTheSCScene.ShowTopMenu(true);
				}
			}
			else
			{
				lTheSCScene.ShowTopMenu(true);
			}
		}
		
		// Reset so a reused instance does not read an old step.
		mTutorialNumber = 0;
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
		
		CControlElement lSmallTopOkButtonElement = CRenderElement_Ext.ChildWithTag<CControlElement>(this.renderElement, kSmallTopOkButton, true);
		lSmallTopOkButtonElement.renderElement.SetIsVisible(false);
		lSmallTopOkButtonElement.renderElement.ClearGraphics();
		
		//clear color - no background visible in OK button instance
		lSmallTopOkButtonElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
		
		// Order matters: the menu is hidden and the frame moved before the elements are hidden,
		// then the intro animation starts and later reveals them.
		SetDialogBgColor();
		HideTutorialDialogForAnimation();
		ShowTutorialAnimation();

		dialogScene.SetModal(false);
		
		CRenderElement.UpdateElement(this.renderElement);
  }
	
	/***********************
	* SetDialogBgColor
	*   Disable the top menubar on the user interface
	*   Set the background color based on the tutorial number
	*   Reposition overall dialog based on the tutorial number
	***********************/
	public void SetDialogBgColor()
	{
		SCUserInterfaceScene lTheSCScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		lTheSCScene.ShowTopMenu(false);
		
		SCTutorialStep lDetails = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
		
		if (lDetails.mBlackBackground == true)
		{
			dialogScene.SetBGColor(SCDefaults.SC_TRANS_BLACK_COLOR);
		} 
		else
		{
			dialogScene.SetBGColor(SCDefaults.SC_CLEAR_COLOR);			
		}
	
		CPoint lDialogOffset = lDetails.mDialogOffset;
		CRect lCurrentFrame = this.renderElement.GetFrame();
		// The frame grows by the absolute offset on each axis. For example, offset (-20, 10) on a
		// 300x100 frame at (0,0) gives a 320x110 frame at (-20,10).
		this.renderElement.SetFrame(CGeometry.CRectMake((lCurrentFrame.origin.x+ lDialogOffset.x), 
                                                    (lCurrentFrame.origin.y + lDialogOffset.y), 
                                                    (lCurrentFrame.size.width + Math.Abs(lDialogOffset.x)), 
                                                    (lCurrentFrame.size.height + Math.Abs(lDialogOffset.y))), 
                                                    false);
	}
	
	/***********************
	* SetTutorialNumber
	*   Sets the tutorial number shown by this dialog
	*   @Params
	*   uint - the tutorial number
	***********************/
	public void SetTutorialNumber(uint inTutorialNum)
	{
		mTutorialNumber = inTutorialNum;
	}
		
	/***********************
	* ShowTutorialAnimation
	*   Play the tutorial dialog animation
	*   Set the mascot icon shown in the animation
	***********************/
	public void ShowTutorialAnimation()
	{
		CRenderElement lTutorialAnimationElement = renderElement.ChildWithTag(kTutDialogAnim);
		SCUserInterfaceScene lTheSCScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		CAnimatorHelper lTutorialAnimator = SCSchemaManager.Instance.LoadAnimationForElement(lTutorialAnimationElement, lTheSCScene.renderScene, "ui/tutorial_dialog_anim", string.Empty,"assets/images/ui_graphics/common", false, 1, TutorialAnimationEnd);
		// AlwaysPlay is set so the intro still runs; TutorialAnimationEnd relies on it finishing.
		lTutorialAnimator.AlwaysPlay = true;
		
		CRenderElement lTutorialMascotIcon = lTutorialAnimationElement.ChildWithTag(kTutAnimMascotIcon);
		lTutorialMascotIcon.ClearGraphics();
		
		bool lValidMascotElement = true;
		List<string> lGraphicsList = new List<string>();
		
		SCTutorialStep lDetails = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
		// Icon IDs 1 to 5 are valid. ID 5 has an icon here, but ShowSmallTopTutorilDialogFor has
		// no picture for it and hides the mascot there.
		switch(lDetails.mMascotImageID)
		{
			case 1:
				lGraphicsList.Add(kChefIconMascot);
				break;
			case 2:
				lGraphicsList.Add(kGardenerIconMascot);
				break;
			case 3:
				lGraphicsList.Add(kSalesmanIconMascot);
				break;
			case 4:
				lGraphicsList.Add(kM_MascotIconMascot);
				break;
			case 5:
				lGraphicsList.Add(kF_KathyIconMascot);
				break;
			default:
				lValidMascotElement = false;
				break;
		}
		
		if(lValidMascotElement == false)
		{
			// An unknown ID also clears the colour so no empty coloured box shows through the
			// animation.
			lTutorialMascotIcon.SetColor(SCDefaults.SC_CLEAR_COLOR);
		}
		
		lTutorialMascotIcon.SetIsVisible(lValidMascotElement);
		lTutorialMascotIcon.SetGraphics(lGraphicsList);
	}
	
	/***********************
	* TutorialAnimationEnd
	*   AnimationDelegate method for after the animation finishes playing
	###    @Params
	###    Object 
	***********************/
	public void TutorialAnimationEnd(object inObject)
	{
		ShowTutorialDialogAfterAnimation(null);
	}
	
	/***********************
	* HideTutorialDialogForAnimation
	*   Hide elements in the dialog (all except what the tutorial dialog animation needs)
	***********************/
	public void HideTutorialDialogForAnimation()
	{
		renderElement.ChildWithTag(kTutBg).SetIsVisible(false);
		renderElement.ChildWithTag(kTutContentTxt).SetIsVisible(false);
		renderElement.ChildWithTag(kTutMascot).SetIsVisible(false);
		renderElement.ChildWithTag(kSmallTopOkButton).SetIsVisible(false);
	}
	
	
	/***********************
	* ShowTutorialDialogAfterAnimation
	*   AnimationDelegate method for after the tutorial dialog animation plays 
	*   Reinitializes the tutorial dialog
	*   Shows the dialog elements hidden by HideTutorialDIalogForAnimation
	###    @Params
	###    Object 
	***********************/
	public void ShowTutorialDialogAfterAnimation(object inObject)
	{			
		//Show the items that were previously hiddent
		renderElement.ChildWithTag(kTutBg).SetIsVisible(true);
		renderElement.ChildWithTag(kTutMascot).SetIsVisible(true);
		
		//Show Content Text with a fade effect
		CRenderElement lTutContTxt = renderElement.ChildWithTag(kTutContentTxt);
		lTutContTxt.SetIsVisible(true);
		lTutContTxt.SetAlpha(0.0f);
		// The alpha is set to 0 first so the fade starts from invisible.
		CFadeAnimation lFadeIn = new CFadeAnimation().Init(1, 1);
		lTutContTxt.AddAnimation(lFadeIn);

		//Hide the animation
		renderElement.ChildWithTag(kTutDialogAnim).SetIsVisible(false);

		// Hides every child, including the parts just shown above; ShowSmallTopTutorilDialogFor
		// then turns back on only what the step needs.
		InitializeSmallTopTutorialDialog();
			
		ShowSmallTopTutorilDialogFor();
		
		CRenderElement.UpdateElement(this.renderElement);
	}
		
	/***********************
	* InitializeSmallTopTutorialDialog
	*   Sets up all the element in the dialog for reuse
	***********************/
	public void InitializeSmallTopTutorialDialog()
	{
		List<CRenderElement> SubElements = new List<CRenderElement>(this.renderElement.GetSubElements());
		
		for (int i = 0; i < SubElements.Count; i++ )
		{
			SubElements[i].SetIsVisible(false);
		}	
		
		CControlElement lSmallTopOKButtonElement = CRenderElement_Ext.ChildWithTag<CControlElement>(this.renderElement, kSmallTopOkButton, true);
		lSmallTopOKButtonElement.SetIsActive(true);
		// A target is added each time this runs, so a replayed intro may register
		// HandleTouchEndEvent more than once.
		lSmallTopOKButtonElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
		
		CTextImageElement lContentField = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, kTutContentTxt, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(lContentField, "tut_sml_top_content");
	}
	
	/***********************
	* ShowSmallTopTutorilDialogFor
	*   Hide the top menu
	*   Show the rendering element for the tutorial background
	*   Set the background color of the dialog
	*   Show the tutorial mascot
	*   Show the ok button if the tutorial step asks for it
	*   Show the description 
	***********************/
	public void ShowSmallTopTutorilDialogFor()
	{
		SCUserInterfaceScene lTheSCScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		lTheSCScene.ShowTopMenu(false);
		
		// Step 1002 alone brings this dialog above other elements.
		if(mTutorialNumber == 1002)
		{
			//bring the dialog to front for this tutorial step
			renderElement.BringToFront();
		}
		
		SCTutorialStep lDetails = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
		
		// Load background
		renderElement.ChildWithTag(kTutBg).SetIsVisible(true);
		
		CRenderElement lCharacterMask = CRenderElement_Ext.ChildWithTag<CRenderElement>(this.renderElement, kCharacterMask, false);
		if(lCharacterMask != null)
		{
			lCharacterMask.SetIsVisible(true);
		}
		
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
			default:
				lValidMascotElement = false;
				break;
		}
		
		renderElement.ChildWithTag(kTutMascot).SetIsVisible(lValidMascotElement);
		renderElement.ChildWithTag(kTutMascot).SetGraphics(lGraphicsList);

		//Ok Button
		CCompositeControlElement lTutorialOkButton = CRenderElement_Ext.ChildWithTag<CCompositeControlElement>(this.renderElement, kSmallTopOkButton, true);
		lTutorialOkButton.renderElement.SetIsVisible(lDetails.mShowOkButton);
		if(lTutorialOkButton.renderElement.IsVisible() == true)
		{
			SCAnimationManager.Instance.LoadDoneBounceAnimation(lTutorialOkButton);
		}

		// Setup text details
		if((lDetails != null) && (lDetails.mContentTextID != null) && (lDetails.mContentTextID.Length > 0))
		{	
			CTextImageElement lTextField = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, kTutContentTxt, true);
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
		SCTutorialManager.Instance().OkButtonPressed();
	}
	
	#endregion // Instance Methods
}
}
