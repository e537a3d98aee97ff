using UnityEngine;
using Neuron;

namespace StarChef
{
	public partial class SCRecipeCookScene : MonoBehaviour, CCoverFlowDelegate, CListElementDelegate
	{
		/// <summary>
		/// Highlight the recipe scene ingredients 
		/// </summary>
		/// <param name="inState">If set to <c>true</c>, show the highlight</param>
		public void HighlightRecipeSceneIngredients(bool inState)
		{
			//Highlight the first cooking slot ingredients
			ShowRecipeCookSceneMask(inState);
			ShowRecipeCookSceneBottomMenuMask(inState);

			CRenderElement recipePopupRE = renderElement.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_RECIPE_POPUP);
			CRenderElement maskContainer = recipePopupRE.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_COOKING);
			CRenderElement recipeList = renderElement.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_MENU);
			// Nothing is raised when the menu has no children; the masks stay in their new state
			// anyway.
			if(recipeList != null && recipeList.GetSubElements().Count > 0)
			{
				if (maskContainer != null) {
					if(inState){ // if we need to highlight
					maskContainer.BringToFront();
					} else {
						maskContainer.ResetZOrder();
					}
				}

				//Get the first ingredient slot RE
				CRenderElement recipe = null;
				if(!IsLiteUI)
				{
					recipe = recipeList.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_RECIPE, false);
				}
				else
				{
					// The Lite UI has no recipe-tagged child, so the mask buttons stand in for the
					// recipe slot.
					uint tutorialNo = SCTutorialManager.Instance().GetCurrentTutorialNumber();
					recipe = recipeList.ChildWithTag((int)TagType.TAG_MASK_BUTTON_1, false);

					//For 45th or 46th tutorial, show the mask on the second recipe
					if(tutorialNo == 45 || tutorialNo == 46)
					{
						recipe = recipeList.ChildWithTag((int)TagType.TAG_MASK_BUTTON_2, false);
					}
				}

				if(recipe != null)
				{
					if(inState){ // if we need to highlight
						recipe.BringToFront();
					} else {
						recipe.ResetZOrder();
					}
				}
			}
		}

		/// <summary>
		/// Show the mask - cookscene
		/// </summary>
		/// <param name="inState">If set to <c>true</c>, show the highlight</param>
		public void ShowRecipeCookSceneMask(bool inState){

			CRenderElement maskForCookScene = renderElement.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_MASK);

			CRenderElement recipePopupRE = renderElement.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_RECIPE_POPUP);
			CRenderElement maskContainer = recipePopupRE.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_RECIPE_POPUP_MASK);
			CRenderElement userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement;

			if(inState)
			{
				//Setup the background mask
				CRect rect = renderElement.GetFrame();
				// Creation is skipped when a mask with this tag already exists, so calling this
				// twice with true never stacks masks.
				if (maskForCookScene == null)
				{
					maskForCookScene = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
					// The mask is sized to the whole UI scene, not this scene, so it covers the
					// full display.
					maskForCookScene.SetFrame(CGeometry.CRectMake(0,0, userInterfaceScene.GetFrame().size.width, userInterfaceScene.GetFrame().size.height), false); //注意：这里用界面的范围
					if(SCSchemaManager.GetSchemaType() == SCSchemaType.eSCSchemaTypeIPhon5)
					{
						// On this schema the x position is shifted by minus this scene's x, which
						// lines the mask up with the screen's left edge.
						maskForCookScene.SetFrame(CGeometry.CRectMake(-rect.origin.x,0, userInterfaceScene.GetFrame().size.width, userInterfaceScene.GetFrame().size.height), false); //依据camera的位置调整
					}
					maskForCookScene.SetTag((int)TagType.TAG_RECIPE_COOK_SCENE_MASK);
					maskForCookScene.SetColor(CGeometry.CRectMake(0, 0, 0, 1.0f));
					maskForCookScene.SetIsVisible(true);
					renderElement.AddChild(maskForCookScene, false);
					// Add to back, otherwise the ingredients meat up in the cookscene is not covered
					maskForCookScene.SendToBack();
					// Released once it has been added, so from here the parent holds the only
					// reference the code relies on.
					maskForCookScene.Release();
				}
				//Setup the maskContainer mask
				if (!IsLiteUI && maskContainer == null)
				{
					CRect recipeContainerRect = recipePopupRE.GetFrame();
					maskContainer = SCUnityAnimationController.Instance().GetClonedRenderElement(false);

					if( SCUtilities.IsDeviceIPad() )
					{
						maskContainer.SetFrame(CGeometry.CRectMake(-(recipeContainerRect.origin.x + rect.origin.x)
							,-(recipeContainerRect.origin.y + rect.origin.y)
							,recipeContainerRect.size.width + (rect.size.width - recipeContainerRect.size.width)
							,recipeContainerRect.size.height + recipeContainerRect.origin.y/1.6f), false);
					}
					else // IPhone5 need do same thing.
					{
						maskContainer.SetFrame(CGeometry.CRectMake(-(recipeContainerRect.origin.x + rect.origin.x)
							,-2
							,recipeContainerRect.size.width + (recipeContainerRect.origin.x + rect.origin.x)*2
							, recipeContainerRect.size.height), false);
					}
					maskContainer.SetTag((int)TagType.TAG_RECIPE_COOK_SCENE_RECIPE_POPUP_MASK);
					maskContainer.SetColor(CGeometry.CRectMake(0,0,0,0.5f));
					maskContainer.SetZOrder(100);
					maskContainer.SetIsVisible(true);
					// Its layer and order are set explicitly so it draws over the popup's content
					// within this scene's sorting layer.
					maskContainer.UpdateSortingLayer(renderElement.SortingLayer, true);
					maskContainer.UpdateSortingOrder(4, true);
					recipePopupRE.AddChild(maskContainer, false);
					maskContainer.Release();
				}
			}
			else
			{
				if(maskForCookScene != null)
				{
					// Both masks are hidden and then removed, so the next call with true builds
					// them again.
					maskForCookScene.SetIsVisible(inState);
					maskForCookScene.RemoveFromParent();
				}

				if(maskContainer != null)
				{
					maskContainer.SetIsVisible(inState);
					maskContainer.RemoveFromParent();
				}
			}
		}

		/// <summary>
		/// Set the bottom menu mask
		/// </summary>
		public void SetBottomMenuMask()
		{
			CRenderElement menuRE = renderElement.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_MENU);
			// Unlike ShowRecipeCookSceneBottomMenuMask, this builds the mask hidden at a fixed
			// 40,40 offset, and only if it is missing.
			CRenderElement maskContainer = menuRE.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_BOTTOM_MENU_MASK);
			if(maskContainer == null)
			{
				maskContainer = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
				CRect menuFrame = menuRE.GetFrame();
				maskContainer.SetFrame(CGeometry.CRectMake(40,40,menuFrame.size.width, menuFrame.size.height), false);
				maskContainer.SetTag((int)TagType.TAG_RECIPE_COOK_SCENE_BOTTOM_MENU_MASK);
				maskContainer.SetColor(CGeometry.CRectMake(0,0,0,0.5f));
				maskContainer.SetZOrder(100);
				maskContainer.SetIsVisible(false);
				menuRE.AddChild(maskContainer, false);
				maskContainer.Release();
			}
		}

		/// <summary>
		/// Shows the mask - bottom menu
		/// </summary>
		/// <param name="inState">If set to <c>true</c>, show the highlight</param>
		public void ShowRecipeCookSceneBottomMenuMask(bool inState)
		{
			CRenderElement menuRE = renderElement.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_MENU);
			CRenderElement maskContainer = menuRE.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_BOTTOM_MENU_MASK);
			if(inState)
			{
				if(maskContainer == null)
				{
					maskContainer = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
					CRect menuFrame = menuRE.GetFrame();
					CRect recipeCookSceneFrame = renderElement.GetFrame();
					if(!IsLiteUI)
					{
						// The y offset is 40/230 of the menu height minus a per-device nudge: 0 on
						// iPad, 0.5 on iPhone5 schema, otherwise 4.
						maskContainer.SetFrame(CGeometry.CRectMake(-(menuFrame.origin.x + recipeCookSceneFrame.origin.x), menuFrame.size.height * 40f/230f - (SCUtilities.IsDeviceIPad() ? 0f : (SCSchemaManager.GetSchemaType() == SCSchemaType.eSCSchemaTypeIPhon5) ? 0.5f : 4f)
							, menuFrame.size.width + (menuFrame.origin.x + recipeCookSceneFrame.origin.x)*2, menuFrame.size.height), false);
					}
						else
					{
						maskContainer.SetFrame(CGeometry.CRectMake(0, 0, menuFrame.size.width, menuFrame.size.height), false);
						}
					maskContainer.SetTag((int)TagType.TAG_RECIPE_COOK_SCENE_BOTTOM_MENU_MASK);
					maskContainer.SetColor(CGeometry.CRectMake(0,0,0,0.5f));
					maskContainer.SetZOrder(100);
					maskContainer.SetIsVisible(true);
					menuRE.AddChild(maskContainer, false);
					maskContainer.Release();
				}
			}
			else
			{
				if(maskContainer != null)
				{
					maskContainer.SetIsVisible(inState);
					maskContainer.RemoveFromParent();
				}
			}
		}

		/// <summary>
		/// Sets the cover flow state for tutorial.
		/// </summary>
		/// <param name="inState">If set to <c>true</c>, set the cover flow active</param>
		public void SetCoverFlowStateForTutorial(bool inState)
		{
			if(mCoverFlowElement != null)
			{
				mCoverFlowElement.SetActiveState(inState);
			}
		}

		/// <summary>
		/// Sets the cover flow offset for tutorial.
		/// </summary>
		/// <param name="inOffset">In offset.</param>
		public void SetCoverFlowOffsetForTutorial( uint inOffset )
		{
			if(!IsLiteUI)
			{
				if(mCoverFlowElement != null)
				{
					mCoverFlowElement.SetOffset(inOffset);
				}
			}
			else
			{
				//in LiteUI there is no cover flow, So call this manually
				SelectedCoverFlowElementIndex((int) inOffset);
			}
		}

		#region BoosterPackDelegate
		public void BoosterPackOfferDidEnd()
		{
			UpdateRecipeDetails();

			SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();

			CRenderElement recipeMenu = renderElement.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_RECIPE_POPUP);

			if(recipeMenu != null)
			{
				CRenderElement banner = recipeMenu.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_BOOSTERPACK_OFFER_BANNER);
				if(banner != null)
				{
					CRenderElement flare = banner.ChildWithTag((int)TagType.TAG_IMAGE_BOOSTER_PACK_OFFER_HAS_OFFER_FLARE);

					if(flare != null)
					{
						// The same condition, type 2 and active, drives every flare, the new icon
						// and the faded banner image in both containers.
						flare.SetIsVisible(boosterPackInfo.IsOfType(2) && boosterPackInfo.IsActive());
						if(flare.IsVisible())
						{
							// Animations are paused whenever the flare is hidden, so hidden flares
							// do not keep animating.
							flare.ResumeAnimations();
						}
						else
						{
							flare.PauseAnimations();
						}
					}

					CRenderElement newIcon = banner.ChildWithTag((int)TagType.TAG_IMAGE_BOOSTER_PACK_OFFER_NEW);

					if(newIcon != null)
					{
						newIcon.SetIsVisible(boosterPackInfo.IsOfType(2) && boosterPackInfo.IsActive());
					}

					CRenderElement image = banner.ChildWithTag((int)TagType.TAG_IMAGE_BOOSTER_PACK_OFFER);
					if(image != null)
					{
						// The plain offer image is fully transparent while the flare offer shows,
						// and opaque otherwise.
						image.SetAlpha(boosterPackInfo.IsOfType(2) && boosterPackInfo.IsActive() ? 0 : 1);
					}

					CRenderElement bannerFlare = banner.ChildWithTag((int)TagType.TAG_IMAGE_BOOSTER_PACK_OFFER_FLARE);
					if(bannerFlare != null)
					{
						bannerFlare.SetIsVisible(boosterPackInfo.IsOfType(2) && boosterPackInfo.IsActive());
						if(bannerFlare.IsVisible())
						{
							bannerFlare.ResumeAnimations();
						}
						else
						{
							bannerFlare.PauseAnimations();
						}
					}
				}
			}

			// The booster-pack banner in the bottom menu gets the same visibility rules as the
			// popup banner.
			CRenderElement mask = renderElement.ChildWithTag((int)TagType.TAG_RECIPE_COOK_SCENE_MENU);
			if(mask != null)
			{
				CRenderElement flare = mask.ChildWithTag((int)TagType.TAG_IMAGE_BOOSTER_PACK_BANNER_HAS_BOOSTER_PACK_FLARE);
				//new Boosterpack cursorflare
				if(flare != null)
				{
					flare.SetIsVisible(boosterPackInfo.IsOfType(2) && boosterPackInfo.IsActive());
					if(flare.IsVisible())
					{
						flare.ResumeAnimations();
					}
					else
					{
						flare.PauseAnimations();
					}
				}

				CRenderElement newIcon = mask.ChildWithTag((int)TagType.TAG_IMAGE_BOOSTER_PACK_OFFER_NEW);

				if(newIcon != null)
				{
					newIcon.SetIsVisible(boosterPackInfo.IsOfType(2) && boosterPackInfo.IsActive());
				}

				CRenderElement image = mask.ChildWithTag((int)TagType.TAG_IMAGE_BOOSTER_PACK_BANNER);
				if(image != null)
				{
					image.SetAlpha(boosterPackInfo.IsOfType(2) && boosterPackInfo.IsActive() ? 0 : 1);
				}
			}
		}
		#endregion

		#region SCSplDecorObjectStatusDialogSceneDelegate

		public void AlertTextFadeOutAnimDidEnd(object inObject)
		{
			if (inObject != null)
			{
				// This assumes the object passed in is a CAnimation; any other non-null type
				// throws on the cast.
				CRenderElement receiver = ((CAnimation)inObject).GetAnimationReceiver();
				if (receiver != null)
				{
					receiver.SetIsVisible(false);
				}
			}
		}

		#endregion

		#region CCoverFlowDelegate functions
		/// <summary>
		/// move the coverflow elements when the cursor moved
		/// </summary>
		
		public void CoverFlowTouchesMoved()
		{
			//do nothing
		}

		/// <summary>
		/// The user has stopped moving the coverflow and snap to the closest element
		/// </summary>
		
		public void CoverFlowTouchesEnded()
		{
			//do nothing
		}

		/// <summary>
		/// Method will be called when coverflow element is going to move 
		/// </summary>
		/// <param name='inIndex'>
		/// The destination index 
		/// </param>
		
		public void WillStartToMoveToIndex(int inIndex)
		{
			//do nothing
		}

		/// <summary>
		/// Method will be called when coverflow has reach to given index
		/// </summary>
		/// <param name='inIndex'>
		/// index of the coverflow element.
		/// </param>
		
		public void ReachedToIndex(int inIndex)
		{
			//do nothing
		}
		#endregion
	}
}
