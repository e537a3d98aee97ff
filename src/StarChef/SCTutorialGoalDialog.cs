/*
 * Drives the tutorial goal dialog that sits on an SCDialogScene. Awake hooks this component's
 * setup and show/hide callbacks into the dialog scene and hides the main UI buttons and top menu;
 * OnDestroy shows them again. SetupScene builds every text, button, icon and display element in a
 * hidden state. When the show animation ends, the five ShowDisplay methods start pop-up
 * animations, and PopAnimationWillStart reveals each element as its pop-up begins. Display 3's
 * pop-up completion then starts the chain ShowDesc2, ShowChefIcon, ShowNextControl, which may
 * reveal the OK button; pressing it notifies SCTutorialManager.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCTutorialGoalDialog : MonoBehaviour
	{
		/// <summary>
		/// Tutorial step that ShowNextControl looks up. It stays 0 unless SetTutorialNumber is
		/// called before Display 3's pop-up animation completes.
		/// </summary>
		private uint mTutorialNumber = 0;

		// parent containers
		[NonSerialized] internal CRenderElement 	renderElement;
		[NonSerialized] internal SCDialogScene 		dialogScene;

		#region Unity functions
		/// <summary>
		/// Caches the render element and dialog scene, then registers the callbacks. Both fields
		/// must be set here because every other method reads them.
		/// </summary>
		void Awake()
		{
			this.renderElement = this.GetComponent<CRenderElement>();
			this.dialogScene = this.GetComponent<SCDialogScene>();
			
			// The setup handler is assigned and so replaces any earlier one, while show and hide
			// completion use += and keep other subscribers.
			this.dialogScene.m_SetupScene = SetupScene;
			this.dialogScene.m_DialogShowComplete += DialogShowComplete;
			this.dialogScene.m_DialogHideComplete += DialogHideComplete;
			
			// The UI scene may not exist yet; the null check skips the visibility change instead
			// of throwing.
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
			}
		}
		
		public void OnDestroy()
		{
			// The close-time render routine runs on the shared coroutine creator because this
			// component is being destroyed, and Unity stops coroutines owned by a destroyed
			// behaviour.
			CCoroutineCreator.Instance().MakeCoroutine(this.dialogScene.DelayedCanRenderForClose());
			
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
			}
		}
		#endregion

		/// <summary>
		/// The int is cast to uint, so a negative value wraps; for example -1 becomes 4294967295.
		/// </summary>
		public void SetTutorialNumber(int inTutorialNumber)
		{
			this.mTutorialNumber = (uint)inTutorialNumber;
		}

		#region ISCDialogScene
		
		/// <summary>
		/// Runs the base dialog setup first, then prepares each element. Nothing is made visible
		/// here: the displays, the backgrounds, the chef icon, the second description and the OK
		/// button all start hidden and are revealed later by the show-complete chain.
		/// </summary>
		public void SetupScene()
		{
			this.dialogScene.SetupScene();
			
			// text elements
			CTextImageElement levelUpText = 	this.renderElement.ChildWithTag<CTextImageElement>( 13060, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( levelUpText, "tut_goal_header" );
			
			CTextImageElement desc1Text = 		this.renderElement.ChildWithTag<CTextImageElement>( 13061, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( desc1Text, "tut_goal_desc1" );
			
			CTextImageElement desc2Text = 		this.renderElement.ChildWithTag<CTextImageElement>( 13062, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( desc2Text, "tut_goal_desc2" );
			// The second description stays hidden until ShowDesc2 runs after Display 3's pop-up
			// finishes.
			desc2Text.renderElement.SetIsVisible(false);

			// OK button
			CControlElement okButton = this.renderElement.ChildWithTag<CControlElement>( 12060, true );
			// The button is activated and its touch handler is registered now, but it stays
			// invisible until ShowNextControl reveals it. Its own graphics are cleared and tinted
			// clear.
			okButton.SetIsActive(true);
			okButton.renderElement.SetIsVisible(false);
			okButton.renderElement.ClearGraphics();
			okButton.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			okButton.AddTarget(this.HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			
			// chef icon
			List<string> assetList = new List<string>();
			// The chef icon is loaded with a localized texture and hidden until ShowChefIcon.
			assetList.Add( "assets/images/ui_graphics/common/station_chef_icon.png" );
			
			CRenderElement chefIcon = this.renderElement.ChildWithTag(11062);
			chefIcon.ClearGraphics();
			chefIcon.SetGraphics(assetList);
			chefIcon.UseLocalizedTexture(true);
			chefIcon.SetIsVisible(false);
			
			//Display 1
			CRenderElement objectRotationElement01 = this.renderElement.ChildWithTag(11064);
			if (objectRotationElement01 != null)
			{
				// With config id 4 this display shows appliance item 1004. Any other config loads
				// the animated schema with a character.
				if (SCGameConfigManager.Instance().GetConfigId() == 4)
				{
					SCGameObjectManager.Instance.FillItemForElement(objectRotationElement01,SCGameEntityTypes.eSCGameEntityTypeAppliance,1004, true, true);
					objectRotationElement01.SetIsVisible(false);
				}
				else
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(objectRotationElement01, this.dialogScene.mParentScene, "main_ui/display_anim_1", true);
					objectRotationElement01.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
					objectRotationElement01.ClearGraphics();
					objectRotationElement01.SetColor(SCDefaults.SC_CLEAR_COLOR);
					CRect objectRotationElement01Frame = objectRotationElement01.GetFrame();
					// Moves the frame's origin by half its size. For example, a 200x100 frame at
					// (0,0) becomes one at (100,50).
					objectRotationElement01Frame.origin.x += objectRotationElement01Frame.size.width/2;
					objectRotationElement01Frame.origin.y += objectRotationElement01Frame.size.height/2;
					objectRotationElement01.SetFrame(objectRotationElement01Frame, false);
					
					CRenderElement objectMiscRenderElement = objectRotationElement01.ChildWithTag(11069);
					objectMiscRenderElement.SetIsVisible(true);
					
					objectMiscRenderElement.ClearGraphics();
					objectMiscRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					CRect objectMiscFrame = objectMiscRenderElement.GetFrame();
					// The character element is shifted 5 left on non-iPad devices and not at all
					// on iPad.
					int offset = 0;
					if(!SCUtilities.IsDeviceIPad())
					{
						offset = 5;
					}
					objectMiscRenderElement.SetFrame(CGeometry.CRectMake(objectMiscFrame.origin.x - offset, objectMiscFrame.origin.y, objectMiscFrame.size.width, objectMiscFrame.size.height), false);
					
					
					// Character slot 50 is loaded, given its animation and dressed before the
					// animation starts. Display 3 loads the same slot 50 when the config id is 4.
					SCGameCharacterLoader.Instance.LoadCharacter(objectMiscRenderElement, 50, "m_gard_harv", 0);
					SCGameCharacterLoader.Instance.LoadAnimationForCharacter(50, "m_gard_harv");
					SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(50, SCGameCharacterParts.eGameCharacterPartMisc, 1);
					
					SCCharacterLoader.Instance.StartAnimationForCharacter(50);
					CPoint scalePoint = CGeometry.CPointMake(0.9f, 0.9f);
					// On non-iPad devices both the element and child 1 of its game object are
					// scaled to 0.35. On iPad this display never applies the 0.9 scalePoint,
					// unlike Display 3, which always calls SetScaleValue.
					if (!SCUtilities.IsDeviceIPad())
					{
						scalePoint = CGeometry.CPointMake(0.35f, 0.35f);
						objectMiscRenderElement.SetScaleValue(scalePoint);
						
						// GetChild(1) needs the character's game object to have at least two
						// children, or Unity throws.
						objectMiscRenderElement.mParGameObject.transform.GetChild(1).localScale = new Vector3(0.35f, 0.35f, 1.0f);
					}
					
					objectRotationElement01.SetIsVisible(false);
				}
			}
			
			//Display 2
			CRenderElement objectRotationElement02 = this.renderElement.ChildWithTag(11065);
			// Display 2 has no config branch; it always loads the second animated schema with a
			// recipe.
			if (objectRotationElement02 != null)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(objectRotationElement02, this.dialogScene.mParentScene, "main_ui/display_anim_2", true);
				objectRotationElement02.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
				objectRotationElement02.ClearGraphics();
				objectRotationElement02.SetColor(SCDefaults.SC_CLEAR_COLOR);
				CRect objectRotationElement02Frame = objectRotationElement02.GetFrame();
				objectRotationElement02Frame.origin.x += objectRotationElement02Frame.size.width/2;
				objectRotationElement02Frame.origin.y += objectRotationElement02Frame.size.height/2;
				objectRotationElement02.SetFrame(objectRotationElement02Frame, false);
				
				//Recipe
				CRenderElement recipeRenderElement = objectRotationElement02.ChildWithTag(11071);
				recipeRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				// The recipe container is emptied before it is filled with recipe 7001 in its
				// completed state. Its own graphics are then cleared so only the filled recipe
				// shows.
				recipeRenderElement.RemoveAllChilds(false);
				
				SCGameObjectManager.Instance.FillRecipeForElement(recipeRenderElement, 7001, SCCookStates.eSCCookStateComplete, true);
				recipeRenderElement.ClearGraphics();
				
				//Fill Animation
				CRenderElement animationContainerRenderElement = objectRotationElement02.ChildWithTag(11072);
				// A smoke animation is loaded into the animation container and set to always play.
				Neuron.CAnimatorHelper recipeAnimator = SCSchemaManager.Instance.LoadAnimationForElement(animationContainerRenderElement, this.dialogScene.mParentScene, "ui/bowl_smoke_anim", string.Empty, "assets/images/particles/smoke_sequence", true, 1, null);
				recipeAnimator.AlwaysPlay = true;
				
				objectRotationElement02.SetIsVisible(false);
			}
			
			//Display 3
			CRenderElement objectRotationElement03 = this.renderElement.ChildWithTag(11066);
			if (objectRotationElement03 != null)
			{
				// The branches are the reverse of Display 1: config id 4 gets the animated
				// character here, and every other config gets appliance item 1004.
				if (SCGameConfigManager.Instance().GetConfigId() == 4)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(objectRotationElement03, this.dialogScene.mParentScene, "main_ui/display_anim_1", true);
					objectRotationElement03.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
					objectRotationElement03.ClearGraphics();
					objectRotationElement03.SetColor(SCDefaults.SC_CLEAR_COLOR);
					CRect objectRotationElement03Frame = objectRotationElement03.GetFrame();
					objectRotationElement03Frame.origin.x += objectRotationElement03Frame.size.width/2;
					objectRotationElement03Frame.origin.y += objectRotationElement03Frame.size.height/2;
					objectRotationElement03.SetFrame(objectRotationElement03Frame, false);
					
					CRenderElement objectMiscRenderElement = objectRotationElement03.ChildWithTag(11069);
					objectMiscRenderElement.SetIsVisible(true);
					
					objectMiscRenderElement.ClearGraphics();
					objectMiscRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					CRect objectMiscFrame = objectMiscRenderElement.GetFrame();
					
					int offset = 0;
					if(!SCUtilities.IsDeviceIPad())
					{
						offset = 5;
					}
					objectMiscRenderElement.SetFrame(CGeometry.CRectMake(objectMiscFrame.origin.x - offset, objectMiscFrame.origin.y, objectMiscFrame.size.width, objectMiscFrame.size.height), false);
					
					SCGameCharacterLoader.Instance.LoadCharacter(objectMiscRenderElement, 50, "m_gard_harv", 0);
					SCGameCharacterLoader.Instance.LoadAnimationForCharacter(50, "m_gard_harv");
					SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(50, SCGameCharacterParts.eGameCharacterPartMisc, 1);
					
					SCCharacterLoader.Instance.StartAnimationForCharacter(50);
					// Here SetScaleValue runs on both device types, giving 0.9 on iPad and 0.35
					// elsewhere. Child 1 is only rescaled off iPad.
					CPoint scalePoint = CGeometry.CPointMake(0.9f, 0.9f);
					if (!SCUtilities.IsDeviceIPad())
					{
						scalePoint = CGeometry.CPointMake(0.35f, 0.35f);
						objectMiscRenderElement.mParGameObject.transform.GetChild(1).localScale = new Vector3(0.35f, 0.35f, 1.0f);
					}
					objectMiscRenderElement.SetScaleValue(scalePoint);
					
					objectRotationElement03.SetIsVisible(false);
				}
				else
				{
					SCGameObjectManager.Instance.FillItemForElement(objectRotationElement03, SCGameEntityTypes.eSCGameEntityTypeAppliance, 1004, true, true);
					objectRotationElement03.SetIsVisible(false);
				}
			}
			
			//Display 4
			CRenderElement objectRotationElement04 = this.renderElement.ChildWithTag(11067);
			if (objectRotationElement04 != null)
			{
				// Same setup as Display 2, except the recipe is 7019.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(objectRotationElement04, this.dialogScene.mParentScene, "main_ui/display_anim_2", true);
				objectRotationElement04.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
				objectRotationElement04.ClearGraphics();
				objectRotationElement04.SetColor(SCDefaults.SC_CLEAR_COLOR);
				CRect objectRotationElement04Frame = objectRotationElement04.GetFrame();
				objectRotationElement04Frame.origin.x += objectRotationElement04Frame.size.width/2;
				objectRotationElement04Frame.origin.y += objectRotationElement04Frame.size.height/2;
				objectRotationElement04.SetFrame(objectRotationElement04Frame, false);
				
				//Recipe
				CRenderElement recipeRenderElement = objectRotationElement04.ChildWithTag(11071);
				recipeRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				recipeRenderElement.RemoveAllChilds(false);
				
				SCGameObjectManager.Instance.FillRecipeForElement(recipeRenderElement, 7019, SCCookStates.eSCCookStateComplete, true);
				recipeRenderElement.ClearGraphics();
				
				//Fill Animation
				CRenderElement animationContainerRenderElement = objectRotationElement04.ChildWithTag(11072);
				Neuron.CAnimatorHelper recipeAnimator = SCSchemaManager.Instance.LoadAnimationForElement(animationContainerRenderElement, this.dialogScene.mParentScene, "ui/bowl_smoke_anim", string.Empty, "assets/images/particles/smoke_sequence", true, 1, null);
				recipeAnimator.AlwaysPlay = true;
				
				objectRotationElement04.SetIsVisible(false);
			}
			
			//Display 5
			CRenderElement objectRotationElement05 = this.renderElement.ChildWithTag(11068);
			if (objectRotationElement05 != null)
			{
				// With config id 4 this display shows appliance item 1001. Otherwise it loads the
				// fifth schema with a different character.
				if (SCGameConfigManager.Instance().GetConfigId() == 4)
				{
					SCGameObjectManager.Instance.FillItemForElement(objectRotationElement05, SCGameEntityTypes.eSCGameEntityTypeAppliance, 1001, true, true);
					objectRotationElement05.SetIsVisible(false);
				}
				else
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(objectRotationElement05, this.dialogScene.mParentScene, "main_ui/display_anim_5", true);
					objectRotationElement05.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
					objectRotationElement05.ClearGraphics();
					objectRotationElement05.SetColor(SCDefaults.SC_CLEAR_COLOR);
					CRect objectRotationElement05Frame = objectRotationElement05.GetFrame();
					objectRotationElement05Frame.origin.x += objectRotationElement05Frame.size.width/2;
					objectRotationElement05Frame.origin.y += objectRotationElement05Frame.size.height/2;
					objectRotationElement05.SetFrame(objectRotationElement05Frame, false);
					
					CRenderElement objectMiscRenderElement = objectRotationElement05.ChildWithTag(11074);
					objectMiscRenderElement.SetIsVisible(true);
					
					objectMiscRenderElement.ClearGraphics();
					objectMiscRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					CRect objectMiscFrame = objectMiscRenderElement.GetFrame();
					
					// Here the offset is vertical: 15 on iPad and 5 elsewhere, while x always
					// shifts 10 left. For example, an iPad frame at (100,200) moves to (90,185).
					int offset = 15;
					
					if(!SCUtilities.IsDeviceIPad())
					{
						offset = 5;
					}
					
					objectMiscRenderElement.SetFrame(CGeometry.CRectMake(objectMiscFrame.origin.x - 10, objectMiscFrame.origin.y - offset, objectMiscFrame.size.width, objectMiscFrame.size.height), false);
					// Uses slot 51 with its own animation, so it does not share slot 50 with
					// Displays 1 and 3.
					SCGameCharacterLoader.Instance.LoadCharacter(objectMiscRenderElement, 51, "f_singer_sing", 0);
					SCGameCharacterLoader.Instance.LoadAnimationForCharacter(51, "f_singer_sing");
					SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(51, SCGameCharacterParts.eGameCharacterPartMisc, 1);
					
					SCCharacterLoader.Instance.StartAnimationForCharacter(51);
					// The negative x scale mirrors the character horizontally. The element and
					// child 1 get the same pair: -0.6 and 0.6 on iPad, -0.25 and 0.25 elsewhere.
					CPoint scalePoint = CGeometry.CPointMake(-0.6f, 0.6f);
					if (!SCUtilities.IsDeviceIPad())
					{
						scalePoint = CGeometry.CPointMake(-0.25f, 0.25f);
						objectMiscRenderElement.mParGameObject.transform.GetChild(1).localScale = new Vector3(-0.25f, 0.25f, 1.0f);
					}
					else
					{
						objectMiscRenderElement.mParGameObject.transform.GetChild(1).localScale = new Vector3(-0.6f, 0.6f, 1.0f);
					}
					objectMiscRenderElement.SetScaleValue(scalePoint);
					
					objectRotationElement05.SetIsVisible(false);
				}
			}
			
			//Additional objects
			this.renderElement.ChildWithTag(11103).SetIsVisible(false);
			this.renderElement.ChildWithTag(11104).SetIsVisible(false);
			this.renderElement.ChildWithTag(11105).SetIsVisible(false);
		}
		
		/// <summary>
		/// Starts all five pop-up animations once the dialog's own show animation has finished.
		/// </summary>
		public void DialogShowComplete(object inObject)
		{
			//Show the Display window
			this.ShowDisplay1();
			this.ShowDisplay2();
			this.ShowDisplay3();
			this.ShowDisplay4();
			this.ShowDisplay5();
		}
		
		/// <summary>
		/// Records that the star goal intro has been shown. If the UI scene exists, it then
		/// refreshes the top menu and plays its initial star animation.
		/// </summary>
		public void DialogHideComplete(CAnimation canimation = null)
		{
			SCUserDetailsManager.Instance.SetIsStarZeroGoalIntroduced(true);
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateTopMenu();
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTopMenuInitialStarAnimation();
			}
		}
		
		/// <summary>
		/// Forwards the OK press to the tutorial manager.
		/// </summary>
		public void HandleTouchEndEvent(object target)
		{
			SCTutorialManager.Instance().OkButtonPressed();
		}
		
		#endregion
		
		/// <summary>
		/// Will-start handler shared by every pop-up animation here. It resolves the animation's
		/// receiver to its CRenderElement and makes it visible, so each hidden element appears just
		/// as its pop-up starts. A null argument does nothing, and a non-CAnimation argument makes
		/// the cast throw.
		/// </summary>
		public void PopAnimationWillStart(object inObject)
		{
			if(inObject != null)
			{
				CAnimation genCAnimation = (CAnimation)inObject;
				CRenderElement displayElement = genCAnimation.GetAnimationReceiver().gameObject.GetComponent<CRenderElement>();
				displayElement.SetIsVisible(true);
			}
		}
		
		public void ShowDisplay1()
		{
			CSegmentedAnimation segmentedAnimation = null;
			
			CRenderElement objectRotationElement01 = this.renderElement.ChildWithTag(11064);
			// Pops in Display 1 and its background 11103, neither with a completion callback.
			segmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement(objectRotationElement01, "guide/pop_up_anim", false, null);
			segmentedAnimation.SetHandlerTarget(this);
			segmentedAnimation.SetAnimationWillStartSelector(this.PopAnimationWillStart);
			
			CRenderElement tutorialDisplayBackground01 = this.renderElement.ChildWithTag(11103);
			segmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement(tutorialDisplayBackground01, "guide/pop_up_anim", false, null);
			segmentedAnimation.SetHandlerTarget(this);
			segmentedAnimation.SetAnimationWillStartSelector(this.PopAnimationWillStart);
		}
		
		public void ShowDisplay2()
		{
			CSegmentedAnimation segmentedAnimation = null;

			CRenderElement objectRotationElement02 = this.renderElement.ChildWithTag(11065);
			segmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement(objectRotationElement02, "guide/pop_up_anim", false, null);
			segmentedAnimation.SetHandlerTarget(this);
			segmentedAnimation.SetAnimationWillStartSelector(this.PopAnimationWillStart);
		}
		
		public void ShowDisplay3()
		{
			CSegmentedAnimation segmentedAnimation = null;

			CRenderElement objectRotationElement03 = this.renderElement.ChildWithTag(11066);
			// Only Display 3's pop-up passes a completion callback. ShowDesc2 starts the reveal
			// chain for the second description, the chef icon and possibly the OK button.
			segmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement(objectRotationElement03, "guide/pop_up_anim", false, this.ShowDesc2);
			segmentedAnimation.SetHandlerTarget(this);
			segmentedAnimation.SetAnimationWillStartSelector(this.PopAnimationWillStart);
			
			CRenderElement tutorialDisplayBackground03 = this.renderElement.ChildWithTag(11104);
			segmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement(tutorialDisplayBackground03, "guide/pop_up_anim", false, null);
			segmentedAnimation.SetHandlerTarget(this);
			segmentedAnimation.SetAnimationWillStartSelector(this.PopAnimationWillStart);
			
		}
		
		public void ShowDisplay4()
		{
			CSegmentedAnimation segmentedAnimation = null;
			
			CRenderElement objectRotationElement04 = this.renderElement.ChildWithTag(11067);
			segmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement(objectRotationElement04, "guide/pop_up_anim", false, null);
			segmentedAnimation.SetHandlerTarget(this);
			segmentedAnimation.SetAnimationWillStartSelector(this.PopAnimationWillStart);
		}
		
		public void ShowDisplay5()
		{
			CSegmentedAnimation segmentedAnimation = null;
			
			CRenderElement objectRotationElement05 = this.renderElement.ChildWithTag(11068);
			segmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement(objectRotationElement05, "guide/pop_up_anim", false, null);
			segmentedAnimation.SetHandlerTarget(this);
			segmentedAnimation.SetAnimationWillStartSelector(this.PopAnimationWillStart);

			CRenderElement tutorialDisplayBackground05 = this.renderElement.ChildWithTag(11105);
			segmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement(tutorialDisplayBackground05, "guide/pop_up_anim", false, null);
			segmentedAnimation.SetHandlerTarget(this);
			segmentedAnimation.SetAnimationWillStartSelector(this.PopAnimationWillStart);
		}
		
		/// <summary>
		/// Calls ShowChefIcon first, which may also reveal the OK button, then makes the second
		/// description visible.
		/// </summary>
		public void ShowDesc2(object inObject)
		{
			this.ShowChefIcon();
			CRenderElement desc2Text = this.renderElement.ChildWithTag(13062);
			desc2Text.SetIsVisible(true);
		}
		
		public void ShowChefIcon()
		{
			CRenderElement chefIcon = this.renderElement.ChildWithTag(11062);
			chefIcon.SetIsVisible(true);
			this.ShowNextControl();
		}
		
		/// <summary>
		/// Reads the step for mTutorialNumber and reveals the OK button with a bounce animation
		/// only when that step's mShowOkButton is true. Otherwise the button stays invisible but
		/// active from SetupScene.
		/// </summary>
		public void ShowNextControl()
		{
			SCTutorialStep currentStep = SCTutorialManager.Instance().GetDetailsOfTutorial(this.mTutorialNumber);
			if (currentStep.mShowOkButton)
			{
				CCompositeControlElement okButton = this.renderElement.ChildWithTag<CCompositeControlElement>( 12060, true );
				okButton.renderElement.SetIsVisible(true);;
				SCAnimationManager.Instance.LoadDoneBounceAnimation(okButton);
			}
		}
	}
}
