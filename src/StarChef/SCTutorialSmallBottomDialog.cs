/*
 * Runs the small bottom tutorial dialog in two phases: an intro animation, then the dialog itself.
 * SetTutorialNumber must be called before setup, because SetupScene and everything it triggers
 * read the step for mTutorialNumber; otherwise step 0 is used. SetupScene applies the background
 * colour and frame offset, hides the dialog parts and starts the animation on element 9829. When
 * that animation ends, TutorialAnimationEnd leads to ShowTutorialDialogAfterAnimation, which hides
 * the animation, wires the OK button and fills the dialog. mShouldShowBottomButtons records
 * whether this dialog hid the bottom UI buttons, so OnDestroy restores them only in that case.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;
using NativeAlertBindings;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCTutorialSmallBottomDialog : MonoBehaviour
	{
		/// <summary>
		/// The tutorial whose step data every method reads; it stays 0 until SetTutorialNumber is
		/// called.
		/// </summary>
		uint mTutorialNumber = 0;
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		/// <summary>
		/// True only after ShowSmallBottomTutorialDialogFor has hidden the bottom UI buttons. It
		/// stops them being hidden twice and tells OnDestroy to show them again.
		/// </summary>
		private bool mShouldShowBottomButtons = false;
		
		private void Awake()
		{
			renderElement = this.GetComponent<CRenderElement>();
			dialogScene = this.GetComponent<SCDialogScene>();
			//Calling base calls using the delegates as it does not work with virtual function
			dialogScene.m_SetupScene = this.SetupScene;

			mTutorialNumber = 0;
			mShouldShowBottomButtons = false;

			dialogScene.CanCloseDialogForOutsideTap = false;
			dialogScene.PauseRenderMapOnDialogDisplay = false;
		}

		public void OnDestroy()
		{
			if(!SCUtilities.IsDeviceIPad())
			{
				// The null check covers the case where GetUserInterfaceScene returns null when
				// this dialog is destroyed.
				if(mShouldShowBottomButtons && SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null){
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true);
				}
			}
		}
		
		public void SetupScene()
		{
			dialogScene.SetupScene();
			
			// The OK button's graphics are cleared and its colour set to clear before the
			// animation; the button stays hidden until the dialog is shown after the animation.
			CControlElement okTTControlElement = renderElement.ChildWithTag<CControlElement>(2005, true);
		
			okTTControlElement.renderElement.ClearGraphics();
			okTTControlElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			// Order matters here. The frame offset and background come first, then the dialog
			// parts are hidden before the animation starts, so only the animation shows until
			// TutorialAnimationEnd runs.
			SetDialogBgColor();
			HideTutorialDialogForAnimation();
			ShowTutorialAnimation();

			CRenderElement.UpdateElement(renderElement);

			dialogScene.SetModal(false);
		}
		
		public void SetDialogBgColor()
		{
			SCTutorialStep currentTutorialStep = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
			
			if(currentTutorialStep.mBlackBackground == true)
			{
				dialogScene.SetBGColor(SCDefaults.SC_TRANS_BLACK_COLOR);
			}
			else
			{
				dialogScene.SetBGColor(SCDefaults.SC_CLEAR_COLOR);
			}
			
			// The origin moves by the offset and the size grows by its absolute value: frame
			// (0,0,320,100) with offset (-10,20) becomes (-10,20,330,120). The offset is added to
			// the current frame, so each call applies it again.
			CPoint dialogOffset = currentTutorialStep.mDialogOffset;
			CRect parentDialogRect = renderElement.GetFrame();
			renderElement.SetFrame(CGeometry.CRectMake(parentDialogRect.origin.x + dialogOffset.x, parentDialogRect.origin.y + dialogOffset.y, parentDialogRect.size.width + Math.Abs(dialogOffset.x), parentDialogRect.size.height + Math.Abs(dialogOffset.y)),false);
		}
		
		public void SetTutorialNumber(uint inTutorialNum)
		{
			mTutorialNumber = inTutorialNum;
		}
		
		// Animation
		public void ShowTutorialAnimation()
		{			
			CRenderElement dragonAnimationElement = renderElement.ChildWithTag(9829);

			SCUserInterfaceScene lScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			// The TutorialAnimationEnd callback is what moves the dialog to its second phase. The
			// animation is loaded into the user interface scene's render scene, so that scene must
			// exist at this point.
			CAnimatorHelper animatorHelper = SCSchemaManager.Instance.LoadAnimationForElement( dragonAnimationElement,
			                                                    lScene.renderScene,
			                                                    "ui/tutorial_dialog_anim",
			                                                    String.Empty,
			                                                    "assets/images/ui_graphics/common",
			                                                    false,
			                                                    1,
			                                                    TutorialAnimationEnd);
			animatorHelper.AlwaysPlay = true;
			
		
			
			// Child 3078 of the animation element carries the mascot picture during the animation.
			CRenderElement toy_box_ol1 = dragonAnimationElement.ChildWithTag(3078);
			toy_box_ol1.ClearGraphics();
			
			bool isCharacterVisible = true;
			List<String> characterFilesList = new List<String>();
			SCTutorialStep tutotialToShow = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
			// Same mapping as in ShowSmallBottomTutorialDialogFor: IDs 1 to 5 pick a portrait, and
			// any other ID leaves it hidden.
			switch(tutotialToShow.mMascotImageID)
			{
			case 1:
				characterFilesList.Add("assets/images/ui_graphics/tutorials/f_chef.png");
				break;
				
			case 2:
				characterFilesList.Add("assets/images/ui_graphics/tutorials/m_gardener.png");
				break;
			case 3:
				characterFilesList.Add("assets/images/ui_graphics/tutorials/m_salesman.png");
				break;

			case 4:
				characterFilesList.Add("assets/images/ui_graphics/tutorials/m_neighbour.png");
				break;
				
			case 5:
				characterFilesList.Add("assets/images/ui_graphics/tutorials/f_kathy_icon.png");
				break;

			default:
				isCharacterVisible = false;
				break;
			}
			
			// With no mascot, the element gets the white glow graphic and white colour but is
			// still hidden by the next line.
			if(!isCharacterVisible)
			{
				toy_box_ol1.SetColor(SCDefaults.SC_WHITE_COLOR);
				characterFilesList.Add("assets/images/ui_graphics/common/white_glow.png");
			}
			
			toy_box_ol1.SetIsVisible(isCharacterVisible);
			toy_box_ol1.SetGraphics(characterFilesList);
		}


		public void TutorialAnimationEnd(System.Object inObject)
		{
			// Passes null because ShowTutorialDialogAfterAnimation does not use its argument.
			ShowTutorialDialogAfterAnimation(null);
		}


		/// <summary>
		/// Hides the same four elements that ShowTutorialDialogAfterAnimation and
		/// ShowSmallBottomTutorialDialogFor later show or decide on.
		/// </summary>
		public void HideTutorialDialogForAnimation()
		{
			renderElement.ChildWithTag(4268).SetIsVisible(false);
			renderElement.ChildWithTag(6267).SetIsVisible(false);
			renderElement.ChildWithTag(4398).SetIsVisible(false);
			renderElement.ChildWithTag(2005).SetIsVisible(false);
		}

		public void ShowTutorialDialogAfterAnimation(System.Object inObject)
		{
			renderElement.ChildWithTag(4268).SetIsVisible(true);

			renderElement.ChildWithTag(4398).SetIsVisible(true);
			
			CRenderElement textRE = renderElement.ChildWithTag(6267);
			textRE.SetIsVisible(true);
			// The text starts at alpha 0 so the fade animation added next can bring it in.
			textRE.SetAlpha (0.0f);
			CFadeAnimation fadeAnimation = new CFadeAnimation().Init(1.0f, 1.0f);
			textRE.AddAnimation(fadeAnimation);
			
			
			renderElement.ChildWithTag(9829).SetIsVisible(false);
			
			// InitializeSmallBottomTutorialDialog hides every sub-element again, so what stays
			// visible is decided by ShowSmallBottomTutorialDialogFor. The OK handler is registered
			// only here, after the animation.
			InitializeSmallBottomTutorialDialog();
			ShowSmallBottomTutorialDialogFor();				
			CRenderElement.UpdateElement(renderElement);
		}
		
		//============end of animation =================
		
		//================ Bottom tutorial dialog functions
		
		public void InitializeSmallBottomTutorialDialog()
		{
			List<CRenderElement> dialogScenes = renderElement.GetSubElements();
			for(int i = 0; i < dialogScenes.Count; i++)
			{
				dialogScenes[i].SetIsVisible(false);
			}
			
			//OK Button
			CControlElement okButtonControl = renderElement.ChildWithTag<CControlElement>(2005, true);
			okButtonControl.SetIsActive(true);
			okButtonControl.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			
			//Content
			CTextImageElement contentText = renderElement.ChildWithTag<CTextImageElement>(6267, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(contentText, "tut_sml_bottom_content");
		}
		
		public void ShowSmallBottomTutorialDialogFor()
		{
			// Skipped on iPad, for tutorials 81 and 251, and once the flag is set. The buttons are
			// therefore hidden at most once, and OnDestroy knows to restore them.
			if(!SCUtilities.IsDeviceIPad() && mTutorialNumber != 81 && mTutorialNumber != 251 && !mShouldShowBottomButtons)
			{
				if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null){
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false);
				}

				mShouldShowBottomButtons = true;
			}

			SCTutorialStep currentTutorialStep = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
			//BG
			renderElement.ChildWithTag(4268).SetIsVisible(true);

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

			
				bool isCharacterVisible = true;
				List<String> characterFilesList = new List<String>();
				switch(currentTutorialStep.mMascotImageID)
				{
				case 1:
					characterFilesList.Add("assets/images/ui_graphics/tutorials/f_chef.png");
					break;
					
				case 2:
					characterFilesList.Add("assets/images/ui_graphics/tutorials/m_gardener.png");
					break;
				case 3:
					characterFilesList.Add("assets/images/ui_graphics/tutorials/m_salesman.png");
					break;
					
				case 4:
					characterFilesList.Add("assets/images/ui_graphics/tutorials/m_neighbour.png");
					break;
				case 5:
					characterFilesList.Add("assets/images/ui_graphics/tutorials/f_kathy_icon.png");
					break;
					
				default:
					isCharacterVisible = false;
					break;
				}
				//portrait visibility and graphic set
				renderElement.ChildWithTag(4398).SetIsVisible(isCharacterVisible);
				renderElement.ChildWithTag(4398).SetGraphics(characterFilesList);


			//OK Button
				CCompositeControlElement okControlElement = renderElement.ChildWithTag<CCompositeControlElement>(2005, true);
				okControlElement.renderElement.SetIsVisible(currentTutorialStep.mShowOkButton);
				// The bounce animation is loaded only when the step shows the OK button.
				if(okControlElement.renderElement.IsVisible())
					SCAnimationManager.Instance.LoadDoneBounceAnimation ( okControlElement );



				//Contents
				{
				
					if(currentTutorialStep.mContentTextID.Length > 0)
					{

						string contentID = currentTutorialStep.mContentTextID;
						// Text from the tutorial handler takes priority; a null or empty result
						// falls back to the localized string for the same ID.
						string contentText = SCTutorialManager.Instance().GetTutorialHandler().GetTutorialContent( contentID);
						
						if(contentText == null || contentText.Length == 0)
						{
							contentText = CLocalizationManager.Instance().GetLocalizedStringForKey(contentID);
						}
						CTextImageElement textRE = renderElement.ChildWithTag<CTextImageElement>(6267, true);
						textRE.SetText (contentText);
						textRE.renderElement.SetIsVisible(true);

						// For tutorial 312 the text above is replaced: the localized string is
						// formatted with the number of days of the current daily calendar event,
						// so any handler-provided text is not used for this step.
						if(currentTutorialStep.mTutuNum == 312)
						{
							string originalDescription = CLocalizationManager.Instance().GetLocalizedStringForKey(contentID);
							
							int eventID = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();
							
							int numberOfDays = SCDailyCalendarEventConfigManager.Instance.GetNumberOfDaysOfEvent(eventID);
							
							string description = Neuron.CUtilities.CStringWithFormat(originalDescription, numberOfDays);
							
							textRE.SetText (description);
						}
					}
				}
		}
		
		//Button handlers
		public void HandleTouchEndEvent(System.Object target)
		{
			SCTutorialManager.Instance().OkButtonPressed();			
		}

	}
}
