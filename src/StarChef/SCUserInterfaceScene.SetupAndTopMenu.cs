/*
 * Drives the main user-interface overlay: it builds and refreshes the top, bottom and side menus,
 * opens currency and purchase dialogs, and routes touches through the scene's render element.
 * Every element is found by a tag from SCUserInterfaceMenuTags under renderElement, so these
 * methods work on whatever children are attached at that moment, and most return quietly when a
 * child is absent. SetUpUserInterfaceScene hides the menu bars and SetupUIControls then fills them
 * for either the player's own scene or a neighbour's. Top-menu visibility, top-menu touch,
 * chef-hats button touch and side-button visibility are each reference counted in a mutex field,
 * so matched show and hide calls can nest. The touch methods share mIsTouchBeginStarted so that a
 * gesture claimed at its start is also claimed when it moves and ends.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		#region setup and update methods

		/// <summary>
		/// Hides the four menu bars and puts them all on the "BottomMenu" sorting layer; nothing is
		/// shown here, so later calls such as SetupUIControls and the visibility methods decide
		/// what appears.
		/// </summary>
		public void SetUpUserInterfaceScene()
		{
			// Top menu and Bottom menu visibility
			CRenderElement lTopMenuBarElement = renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kRightMenu);
			lTopMenuBarElement.SetIsVisible(false);

			CRenderElement lLeftBottomMenuBarElement = renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomLeftMenu);
			lLeftBottomMenuBarElement.SetIsVisible(false);

			CRenderElement lAccountMenuBarElement = renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kAccountMenu);
			lAccountMenuBarElement.SetIsVisible(false);

			CRenderElement lRightBottomMenuBarElement = renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomRightMenu, false);
			lRightBottomMenuBarElement.SetIsVisible(false);

			//Keeps the player from tapping on the diff overlay under certain conditions
			lTopMenuBarElement.UpdateSortingLayer("BottomMenu", true);
			lLeftBottomMenuBarElement.UpdateSortingLayer("BottomMenu", true);
			lAccountMenuBarElement.UpdateSortingLayer("BottomMenu", true);
			lRightBottomMenuBarElement.UpdateSortingLayer("BottomMenu", true);
		}

		/// <summary>
		/// Steps shared by both scenes run first, then the branch on the current user scene picks
		/// neighbour or own-scene setup; in the own scene UpdateTopMenu runs twice, once through
		/// ShowChefDesigIconForStar and once directly.
		/// </summary>
		public void SetupUIControls()
		{
			UpdateBottomMenuButton();
			ShowChefDesigIconForStar();

			SetupRedesignScene();

			// Any scene other than eSCUserSceneSelf is treated as a neighbour visit and gets the
			// neighbour bar and HUD in place of the order dialog and own top menu.
			if (SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf)
			{
				UpdateNeighbourTopMenu();
				SetupNeighbourHud();
			}
			else
			{
				setupBasicDecorativeDoneControl();
				SetupRedesignControl();
			
				// ChildWithTag is called here with false and its result is used without a null
				// check, so the order dialog must already be attached under renderElement.
				SCOrderViewScene lOrderComponent = renderElement.ChildWithTag<SCOrderViewScene>((int)SCUserInterfaceMenuTags.kOrderDialog, false);
				lOrderComponent.InitializeOrderScene();

				UpdateTopMenu();

				SetUpTextElement();
			}
		}

		/// <summary>
		/// Shows the "all items" button with a count badge that sums unlocked terrain entities and
		/// the level-1 decorative slots still free at the player's level; it then sets the sale and
		/// boost tag labels, and when viewing a neighbour it only hides the button.
		/// </summary>
		public void UpdateBottomMenuButton()
		{
			CRenderElement lBottomMenu = renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenu, false);
			if (lBottomMenu != null)
			{
				CRenderElement lBottomButtonAll = lBottomMenu.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenuGroupAllItems);
				if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
				{
					int lButtonTagCount = SCGameStateManager.Instance.GetCountOfUnlockedTerrainEntities();
					uint lCurrLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					int lMaxLvlVal = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, (int)lCurrLevelNumber);
					List<SCGameObject> lDecorsOfCurrLvl = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, false);
					int lCurrLvlDecorsCount = lDecorsOfCurrLvl.Count;

					// Worked example: 2 unlocked terrain entities, a maximum of 5 level-1
					// decoratives at this level and 3 already placed give 2 + (5 - 3) = 4 on the
					// badge.
					lButtonTagCount += lMaxLvlVal - lCurrLvlDecorsCount;
					// The button stays hidden while the menu bar is open even when the count is
					// positive; a zero or negative count always hides it.
					lBottomButtonAll.SetIsVisible(lButtonTagCount > 0 && !mIsMenuBarVisible);

					// The label text is only refreshed for a positive count, so a hidden button
					// keeps whatever text it had before.
					if (lButtonTagCount > 0)
					{
						CTextImageElement lBottomMenuIndicatorTextElement = lBottomButtonAll.ChildWithTag<CTextImageElement>((int)SCUserInterfaceMenuTags.kBottomMenuNotificationLabel);
						lBottomMenuIndicatorTextElement.SetText(CUtilities.CStringWithFormat("%d", lButtonTagCount));

						SCTextConfigManager.Instance().ApplyConfigToTextElement(lBottomMenuIndicatorTextElement, "unlck_noitif_count");
					}

					// The sale tag is configured every time in the own scene, with no null check,
					// whether or not it is visible.
					CRenderElement lBottomMenuButtonSaleTag = lBottomMenu.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenuSalesTagOpen);
					CTextImageElement lBottomMenuSaleTextElement = lBottomMenuButtonSaleTag.ChildWithTag<CTextImageElement>((int)SCUserInterfaceMenuTags.kBottomMenuItemSalesTagOpenTextLabel);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(lBottomMenuSaleTextElement, "bot_sale_txt");
					lBottomMenuSaleTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SALE"));

					SCSchemaManager.Instance.LoadGuideAnimationForElement(lBottomMenuButtonSaleTag, "guide/sale_menu_tag_anim", true, null);


					// The boost tag is optional: when the bottom menu has no child with this tag,
					// its label and guide animation are skipped.
					CRenderElement lBottomMenuBoost = lBottomMenu.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenuBoostTagOpen);
					if (lBottomMenuBoost != null)
					{
						lBottomMenuSaleTextElement = lBottomMenuBoost.ChildWithTag<CTextImageElement>((int)SCUserInterfaceMenuTags.kBottomMenuItemSalesTagOpenTextLabel);
						SCTextConfigManager.Instance().ApplyConfigToTextElement(lBottomMenuSaleTextElement, "bot_sale_txt");
						lBottomMenuSaleTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SALE"));

						SCSchemaManager.Instance.LoadGuideAnimationForElement(lBottomMenuBoost, "guide/sale_menu_tag_anim", true, null);
					}

				}
				else
				{
					lBottomButtonAll.SetIsVisible(false);
				}
			}
		}

		/// <summary>
		/// Alternates a sparkle between two children tagged kBottomMenuItemSalesTagOpenSparkleBase
		/// + 0 and + 1 on the sale tag, and passes this same method as the animation's selector, so
		/// each run sets up the next; once the tag is no longer visible the method does nothing and
		/// the chain stops.
		/// </summary>
		public void UpdateCloseSalesTagSparkleAnimation(object inObj)
		{
			CRenderElement lBottomMenu = renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenu, false);

			CRenderElement lBottomMenuButtonSaleTag = lBottomMenu.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenuSalesTagOpen);
			if (lBottomMenuButtonSaleTag.IsVisible())
			{
				// Hide the previous sparkle animation
				CRenderElement lSparkleElement = lBottomMenuButtonSaleTag.ChildWithTag((uint)SCUserInterfaceMenuTags.kBottomMenuItemSalesTagOpenSparkleBase + mSalesTagSparkleIndex);
				lSparkleElement.SetIsVisible(false);
				// mSalesTagSparkleIndex toggles 0, 1, 0, ... and is also advanced by
				// UpdateOpenSalesTagSparkleAnimation, so when both chains run they move the same
				// index.
				mSalesTagSparkleIndex = (mSalesTagSparkleIndex + 1) % 2;

				lSparkleElement = lBottomMenuButtonSaleTag.ChildWithTag((uint)SCUserInterfaceMenuTags.kBottomMenuItemSalesTagOpenSparkleBase + mSalesTagSparkleIndex);
				// The sparkle about to play is cleared first so the new animation does not draw
				// over leftover graphics from its previous run.
				lSparkleElement.ClearGraphics();

				CAnimatorHelper lAnimator = SCSchemaManager.Instance.LoadAnimationForElement(lSparkleElement,
																							renderScene,
																							"ui/sparkle_anim",
																							string.Empty,
																							"assets/images/ui_graphics/level_up",
																							false,
																							1, 
																							new AniamtionSelector(UpdateCloseSalesTagSparkleAnimation));
				lAnimator.AlwaysPlay = true;
			}
		}

		/// <summary>
		/// Same alternating sparkle chain as the close variant, but on the boost tag; the null
		/// check lets the chain end when that optional tag is missing.
		/// </summary>
		public void UpdateOpenSalesTagSparkleAnimation(object inObj)
		{
			CRenderElement lBottomMenu = renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenu, false);

			CRenderElement lBottomMenuButtonSaleTag = lBottomMenu.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenuBoostTagOpen);

			if (lBottomMenuButtonSaleTag != null && lBottomMenuButtonSaleTag.IsVisible())
			{
				// Hide the previous sparkle animation
				CRenderElement lSparkleElement = lBottomMenuButtonSaleTag.ChildWithTag((uint)SCUserInterfaceMenuTags.kBottomMenuItemSalesTagOpenSparkleBase + mSalesTagSparkleIndex);
				lSparkleElement.SetIsVisible(false);
				mSalesTagSparkleIndex = (mSalesTagSparkleIndex + 1) % 2;

				lSparkleElement = lBottomMenuButtonSaleTag.ChildWithTag((uint)SCUserInterfaceMenuTags.kBottomMenuItemSalesTagOpenSparkleBase + mSalesTagSparkleIndex);
				lSparkleElement.ClearGraphics();

				CAnimatorHelper lAnimator = SCSchemaManager.Instance.LoadAnimationForElement(	lSparkleElement,
																								renderScene,
																								"ui/sparkle_anim",
																								string.Empty,
																								"assets/images/ui_graphics/level_up",
																								false,
																								1,
																								new AniamtionSelector(UpdateOpenSalesTagSparkleAnimation));
				lAnimator.AlwaysPlay = true;
			}
		}

		/// <summary>
		/// Reference-counted show and hide for the top menu: each true increments
		/// mUITopMenuShowMutex, each false decrements it, and the menu counts as shown while the
		/// counter is zero or above.
		/// </summary>
		public void SetUITopMenuVisibility(bool inVal, bool canAnimate = true)
		{
			// Example: starting from 0 (shown), two hides give -2 (hidden); one show gives -1,
			// still hidden; a second show gives 0, and only that call slides the menu back.
			bool lPreviousStatus = mUITopMenuShowMutex >= 0;

			if (inVal)
				mUITopMenuShowMutex++;
			else
				mUITopMenuShowMutex--;

			bool lCurrentStatus = mUITopMenuShowMutex >= 0;

			// During a config load or unload the counter still changes, but the menu is not moved
			// and SetUITopMenuActive is not called, so the touch counter is not adjusted for that
			// call.
			if(!CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().IsLoadUnloadConfig())
			{
				SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
				// The menu only moves when the counter crosses the zero threshold; calls that
				// leave the status unchanged still reach SetUITopMenuActive below.
				if (lTopMenuElement != null && lPreviousStatus != lCurrentStatus)
				{
					float lYpos = (float)(lTopMenuElement.renderElement.GetOriginalFrame().origin.y);
					// The hidden point keeps the original x and takes 1.25 menu heights off the
					// original y; for example y = 600 and height = 80 give y = 500.
					CPoint lTopHiddenPoint = CGeometry.CPointMake((float)(lTopMenuElement.renderElement.GetOriginalFrame().origin.x),
														   lYpos - (float)(lTopMenuElement.renderElement.GetFrame().size.height * 1.25));
					CPoint lOriginalPoint = lTopMenuElement.renderElement.GetOriginalFrame().origin;

					CMoveAnimation lMoveAnim = null;
					// Tag 80001 marks the slide animation, so a slide still running is removed
					// before a new one starts and two slides never fight over the frame.
					CMoveAnimation lMovingAnimation = ((CMoveAnimation)SCUtilities.AnimationWithTag(lTopMenuElement.renderElement.Animations(), 80001));
					if (lMovingAnimation != null)
					{
						lTopMenuElement.renderElement.RemoveAnimation(lMovingAnimation);
						lMovingAnimation = null;
					}
					if (canAnimate)
					{
						if (lCurrentStatus)
						{
							lMoveAnim = new CMoveAnimation().Init(0.4f, lOriginalPoint);
							lMoveAnim.SetEase(new CEaseQuadOut());
						}
						else
						{
							lMoveAnim = new CMoveAnimation().Init(0.36f, lTopHiddenPoint);
							lMoveAnim.SetEase(new CEaseQuadIn());
						}

						if (lMoveAnim != null)
						{
							lMoveAnim.SetTag(80001);
							lTopMenuElement.renderElement.AddAnimation(lMoveAnim);
						}
					}
					else
					{
						// Without animation the frame is set straight to the end point, which also
						// settles the menu where an animation removed above would have taken it.
						CRect lMenuFrame = lTopMenuElement.renderElement.GetFrame();
						if (lCurrentStatus)
						{
							lMenuFrame.origin = lOriginalPoint;
						}
						else
						{
							lMenuFrame.origin = lTopHiddenPoint;
						}
						lTopMenuElement.renderElement.SetFrame(lMenuFrame, false);
					}
				}
				// Passes the same inVal, so the touch counter follows the show counter and the
				// menu does not take touches while hidden.
				SetUITopMenuActive (inVal);
			}
		}

		/// <summary>
		/// Reference-counted touch enabling for the top menu: touches are allowed while
		/// mUITopMenuActiveMutex is zero or above, so every false call needs a matching true call
		/// to re-enable them.
		/// </summary>
		public void SetUITopMenuActive(bool inVal)
		{
			if (inVal)
				mUITopMenuActiveMutex++;
			else
				mUITopMenuActiveMutex--;
			
			bool lShouldActivate = mUITopMenuActiveMutex >= 0 ? true : false;

			if(!CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().IsLoadUnloadConfig())
			{
				SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
				if(lTopMenuElement != null)
				{
					lTopMenuElement.SetAllowTouch(lShouldActivate);
				}
			}
		}

		/// <summary>
		/// Same counting scheme for the chef-hats button; unlike the top-menu methods it checks the
		/// current scene and its SCMainScene component for null before testing the config state.
		/// </summary>
		public void SetUIChefHatsButtonActive(bool inVal)
		{
			if (inVal)
				mUIChefHatsButtonActiveMutex++;
			else
				mUIChefHatsButtonActiveMutex--;

			bool lAllowTouch = mUIChefHatsButtonActiveMutex >= 0 ? true : false;

			if(CSceneManager.Instance().CurrentScene() != null)
			{
				SCMainScene mainScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>();
				if(mainScene != null && !mainScene.IsLoadUnloadConfig())
				{
					CControlElement lChefHatsElement = renderElement.ChildWithTag<CControlElement>((int)SCUserInterfaceMenuTags.kBottomLeftChefHatButton, false);
					if(lChefHatsElement != null)
					{
						lChefHatsElement.SetIsActive(lAllowTouch);
					}
				}
			}
		}

		/// <summary>
		/// Reference-counted visibility for the side and bottom buttons, on the same zero threshold
		/// as SetUITopMenuVisibility; work is done only when the counter crosses that threshold.
		/// </summary>
		public void SetUIButtonsVisibility(bool inVal, bool canAnimate = true)
		{
			bool lPreviousStatus = mUIButtonsShowMutex >= 0;

			if (inVal)
				mUIButtonsShowMutex++;
			else
				mUIButtonsShowMutex--;

			bool lCurrentStatus = mUIButtonsShowMutex >= 0;

			if(!CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().IsLoadUnloadConfig())
			{
				if (lPreviousStatus != lCurrentStatus)
				{
					if (lCurrentStatus)
					{
						ShowRightButtons(true, canAnimate);

						// The bottom menu is faded by alpha, not by its visibility flag, so it
						// stays attached and only its drawing changes.
						CRenderElement lSalonControlElement = renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenu, false);
						if (lSalonControlElement != null)
						{
							lSalonControlElement.SetAlpha(1.0f);
						}

						// With the menu bar open, the bottom bar's controls are re-enabled and the
						// bottom-right buttons come back only on iPad; with the bar closed they
						// always come back.
						if (mIsMenuBarVisible)
						{
							EnableBottomBarControl(true);
						   
							if (SCUtilities.IsDeviceIPad())
							{
								ShowBottomRightButtons(true, canAnimate);
							}
						}
						else
						{
							ShowBottomRightButtons(true, canAnimate);
						}

						ShowBottomLeftButtons(true, canAnimate);
					}
					else
					{
						ShowRightButtons(false, canAnimate);

						CRenderElement lSalonControlElement = renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kBottomMenu, false);
						if (lSalonControlElement != null)
						{
							lSalonControlElement.SetAlpha(0.0f);
						}

						// Bottom-bar controls are disabled only when the menu bar is open, then
						// both bottom button groups are hidden unconditionally.
						if (mIsMenuBarVisible)
						{
							EnableBottomBarControl(false);
						}

						ShowBottomRightButtons(false, canAnimate);
						ShowBottomLeftButtons(false, canAnimate);
					}
				}
			}
		}

		#endregion

		#region show methods

		public void ShowChefDesigIconForStar()
		{
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				// update top menu will take care of Chef Hats status
				UpdateTopMenu();
			}
		}

		/// <summary>
		/// Closes the large dialogs, then reuses an in-app purchase scene already attached under
		/// its tag or loads and attaches a new one at depth 90, and finally selects the tab that
		/// matches the currency.
		/// </summary>
		public SCInAppPurchaseScene ShowInAppScene(SCCurrencyType inCurrency)
		{
			HideBigUiDialogs();
			
			SCInAppPurchaseScene lInappScene = renderElement.ChildWithTag<SCInAppPurchaseScene>((int)SCUserInterfaceMenuTags.kInAppDialogScene, false);
			if(lInappScene == null)
			{
				lInappScene = SCDialogManager.Instance.LoadDialogFor<SCInAppPurchaseScene>("main_ui/in_app_scene",
                                                                                 90,
                                                                                 null,
                                                                                 new CControlElement.TouchHandler(HandleTouchEndEvent));

                SCDialogManager.Instance.SetupAndShowDialog(lInappScene.dialogScene,
																renderScene,
                                                                renderElement,
                                                                (uint)SCUserInterfaceMenuTags.kInAppDialogScene,
																90,
                                                                SCDialogScene.SC_DIALOG_DEFAULT_PT);

                lInappScene.InitializeInAppScene();
				// Release is called only on the newly loaded path, after SetupAndShowDialog has
				// attached the scene under renderElement; a reused scene is not released here.
				lInappScene.renderElement.Release();
			}
			
			lInappScene.renderElement.SetIsVisible(true);

			switch (inCurrency)
			{
				case SCCurrencyType.eSCCurrencyCash:
				{
					lInappScene.SelectTab(SCInAppTabNames.eSCInAppTabCash, true);
					break;
				}
				
				case SCCurrencyType.eSCCurrencyCoins:
				{
					lInappScene.SelectTab(SCInAppTabNames.eSCInAppTabCoins, true);
					break;
				}

				// Goodies open the trade tab; a currency with no case here leaves the tab that was
				// already selected.
				case SCCurrencyType.eSCCurrencyGoodies:
				{
					lInappScene.SelectTab(SCInAppTabNames.eSCInAppTabTrade, true);
					break;
				}

				case SCCurrencyType.eSCCurrencyChefHats:
				{
					lInappScene.SelectTab(SCInAppTabNames.eSCInAppTabChefHats, true);
					break;
				}

				default:
				break;
			}
			
			return lInappScene;
		}

		/// <summary>
		/// Opens at most one out-of-currency dialog: when a child with that tag is already
		/// attached, the call does nothing and no event is sent.
		/// </summary>
		public void ShowOutOfCurrencyDialog(SCCurrencyType inCurrencyType, uint inRequiredCount, CSelectorWithParam inSelector, CSelector inCloseSelector = null)
		{
			if (renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kInAppOutOfCurrencyDialogScene, false) == null)
			{
				SCOutOfCurrencyDialog lOutOfCurrencyDialog = null;

				// Goodies use their own layout and initializer; every other currency shares the
				// in_app_dialog_0001 layout.
				if (inCurrencyType == SCCurrencyType.eSCCurrencyGoodies)
				{
					lOutOfCurrencyDialog = SCDialogManager.Instance.LoadDialogFor<SCOutOfCurrencyDialog>("main_ui/in_app_dialog_0002",
																							 90,
																							 null,
                                                                                             new CControlElement.TouchHandler(HandleTouchEndEvent));

					SCDialogManager.Instance.SetupAndShowDialog(lOutOfCurrencyDialog.dialogScene,
														 renderScene,
														 renderElement,
														 (uint)SCUserInterfaceMenuTags.kInAppOutOfCurrencyDialogScene,
                                                         90,
                                                         SCDialogScene.SC_DIALOG_DEFAULT_PT);
					
					lOutOfCurrencyDialog.InitializeOutOfGoodiesScene();
				}
				else
				{
					lOutOfCurrencyDialog = SCDialogManager.Instance.LoadDialogFor<SCOutOfCurrencyDialog>("main_ui/in_app_dialog_0001",
																							 90,
																							 null,
                                                                                             new CControlElement.TouchHandler(HandleTouchEndEvent));

                    SCDialogManager.Instance.SetupAndShowDialog(lOutOfCurrencyDialog.dialogScene,
                                                                renderScene,
                                                                renderElement,
                                                                (uint)SCUserInterfaceMenuTags.kInAppOutOfCurrencyDialogScene,
																90,
                                                                SCDialogScene.SC_DIALOG_DEFAULT_PT);
					
					lOutOfCurrencyDialog.InitializeOutOfCurrencyScene();
				}

				switch (inCurrencyType)
				{
					case SCCurrencyType.eSCCurrencyCash:
					{
						lOutOfCurrencyDialog.ShowDialogFor(SCCurrencyType.eSCCurrencyCash, inRequiredCount, inSelector, inCloseSelector);
						// For cash the dialog gets the full required amount while the event gets
						// the shortfall; for example a cost of 50 with 30 cash held sends 20.
						SCEventManager.Instance.SendOutofCurrencyEvent((int)SCCurrencyType.eSCCurrencyCash, (int)inRequiredCount - SCUserDetailsManager.Instance.GetCashCount());
					}
					break;

					case SCCurrencyType.eSCCurrencyCoins:
					{
						int lTotalUserCurrency = 0;
                        lTotalUserCurrency = SCUserDetailsManager.Instance.GetCoinsCount();

                        // For coins the dialog gets the shortfall, required minus held, cast back
                        // to uint; 50 required with 30 held shows 20.
                        lOutOfCurrencyDialog.ShowDialogFor(SCCurrencyType.eSCCurrencyCoins, (uint)(inRequiredCount - lTotalUserCurrency), inSelector, inCloseSelector);
						SCEventManager.Instance.SendOutofCurrencyEvent((int)SCCurrencyType.eSCCurrencyCoins, (int)inRequiredCount - lTotalUserCurrency);
					}
					break;

                    // Chef hats show the dialog with the full required amount and send no
                    // out-of-currency event.
                    case SCCurrencyType.eSCCurrencyChefHats:
                    {
                        lOutOfCurrencyDialog.ShowDialogFor(SCCurrencyType.eSCCurrencyChefHats, inRequiredCount, inSelector, inCloseSelector);

						break;
                    }

                    case SCCurrencyType.eSCCurrencyGoodies:
					{
						int lTotalUserCurrency = 0;						
						lTotalUserCurrency = SCUserDetailsManager.Instance.GetGoodiesCount();
						lOutOfCurrencyDialog.ShowDialogFor(SCCurrencyType.eSCCurrencyGoodies, (uint)(inRequiredCount - lTotalUserCurrency), inSelector, inCloseSelector);
						SCEventManager.Instance.SendOutofCurrencyEvent((int)SCCurrencyType.eSCCurrencyGoodies, (int)inRequiredCount - lTotalUserCurrency);
					}
					break;

					default:
					break;
				}
				lOutOfCurrencyDialog.renderElement.Release();
			}
		}

		/// <summary>
		/// Opens the instant dialog on the in_app_dialog_0001 layout at depth 95 under
		/// kInstantDialog; the early return tests the out-of-currency tag, so nothing opens while
		/// an out-of-currency dialog is attached.
		/// </summary>
		public void ShowInstantDialog(SCInstantType inInstantType, uint inCashRequired, List<int> inItems, CSelectorWithParam inSuccesSelector, CSelectorWithParam inFailSelector = null, CSelector inOnCloseButtonTapped = null)
		{
			if (renderElement.ChildWithTag((int)SCUserInterfaceMenuTags.kInAppOutOfCurrencyDialogScene, false) == null)
			{
				SCInstantDialog lInstantDialog = SCDialogManager.Instance.LoadDialogFor<SCInstantDialog>("main_ui/in_app_dialog_0001",
																						 95,
																						 null,
                                                                                         new CControlElement.TouchHandler(HandleTouchEndEvent));

                SCDialogManager.Instance.SetupAndShowDialog(lInstantDialog.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SCUserInterfaceMenuTags.kInstantDialog,
                                                            95,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT);
				
				lInstantDialog.InitializeScene();

				lInstantDialog.renderElement.SetIsVisible(true);
				lInstantDialog.ShowDialogFor(inInstantType, inCashRequired,inItems, inSuccesSelector, inFailSelector, inOnCloseButtonTapped);
				lInstantDialog.renderElement.Release();
			}
		}
		
		#endregion
		
		#region Update UI

		public void UpdateNeighbourTopMenu()
		{
			SCNeighbourMenuHud lTopMenuElement = renderElement.ChildWithTag<SCNeighbourMenuHud>((int)SCUserInterfaceMenuTags.kNeighbouringBar, false);
			if(lTopMenuElement != null)
			{
				lTopMenuElement.UpdateWithValues();
			}
		}

		public void UpdateTopMenu()
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				lTopMenuElement.UpdateWithValues();
			}
		}

		public void UpdateTopMenuXPValue()
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);

			if (lTopMenuElement != null)
			{
				lTopMenuElement.SetXPValue(SCUserDetailsManager.Instance.GetXpCount());
			}
		}

		public void UpdateTopMenuLevelNumber()
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			
			if (lTopMenuElement != null)
			{
				lTopMenuElement.SetGameLevel((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
			}
		}

		/// <summary>
		/// The cash total is always refreshed from the stored count; state 1 adds the collection
		/// animation and state 2 the deduction animation for inVal, and any other state or a false
		/// flag gives only the refresh.
		/// </summary>
		public void UpdateTopMenuCash(int inState, int inVal, bool inShouldAnimate = true)
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				lTopMenuElement.SetTotalCollectedCash(SCUserDetailsManager.Instance.GetCashCount());

				if (inState == 1 && inShouldAnimate)
				{
					lTopMenuElement.ShowCashCollectionAnimation(null);
				}
				else if (inState == 2 && inShouldAnimate)
				{
					lTopMenuElement.ShowCashDeductionAnimation(inVal);
				}

			}
		}

		/// <summary>
		/// When animating, the shown total moves from the menu's last displayed value by inVal
		/// (last 100, state 1, inVal 20 gives 120) rather than from the stored count, which is used
		/// only when there is no animation or the state is not 1 or 2.
		/// </summary>
		public void UpdateTopMenuCoin(int inState, int inVal, bool inShouldAnimate = true)
        {
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				if (inShouldAnimate && inState == 1)
				{
					// moved to fix the disparity between coin counter and animation
					lTopMenuElement.SetTotalCollectedCoins(lTopMenuElement.GetLastCoinVal() + inVal);
					lTopMenuElement.ShowCoinsCollectionAnimation(null);
				}
				else if(inShouldAnimate && inState == 2)
				{
					// moved to fix the disparity between coin counter and animation
					lTopMenuElement.SetTotalCollectedCoins(lTopMenuElement.GetLastCoinVal() - inVal);
					lTopMenuElement.ShowCoinsDeductionAnimation(inVal);
				}
				else
				{
					lTopMenuElement.SetTotalCollectedCoins(SCUserDetailsManager.Instance.GetCoinsCount());
				}
			}
        }

		public void UpdateTopMenuStarRating()
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				lTopMenuElement.SetGameStar((int)SCUserDetailsManager.Instance.GetStarRating());
			}
		}

		public void UpdateTopMenuDecorValues()
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				lTopMenuElement.SetTotalDecorPoints(SCUserDetailsManager.Instance.GetDecorPointsCount());
			}
		}

		public void UpdateTopMenuGoodiesTime()
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				lTopMenuElement.SetGoodiesRefillTime();
			}

		}

		public void ShowTopMenuStarAnimation()
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				lTopMenuElement.ShowStarBounceAnimation();
			}
		}

		public void ShowTopMenuInitialStarAnimation()
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				lTopMenuElement.ShowInitialStarBounceAnimation();
			}
		}


		/// <summary>
		/// Sets the generated-goodies total before starting the collection animation, so the
		/// animation runs against the new value.
		/// </summary>
		public void ShowTopMenuGoodiesCollectionAnimation()
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				lTopMenuElement.SetTotalCollectedGoodies(SCUserDetailsManager.Instance.GetGeneratedGoodiesCount());
				lTopMenuElement.ShowGoodiesCollectionAnimation(null);
			}
		}
		
		/// <summary>
		/// With inShouldAnimate false nothing is updated at all, not even the totals; with it true
		/// both goodies totals are refreshed and state 1 or 2 picks the animation.
		/// </summary>
		public void UpdateTopMenuGoodiesUI(int inState, int inVal, bool inShouldAnimate = true)
		{
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				if (inShouldAnimate)
				{
					lTopMenuElement.SetTotalCollectedGoodies(SCUserDetailsManager.Instance.GetGeneratedGoodiesCount());
					lTopMenuElement.SetTotalPurchasedGoodies(SCUserDetailsManager.Instance.GetPurchasedGoodiesCount());
				}

				if (inShouldAnimate && inState == 1)
				{
					lTopMenuElement.ShowGoodiesCollectionAnimation(null);
				}
				else if(inShouldAnimate && inState == 2)
				{
					lTopMenuElement.ShowGoodiesDeductionAnimation(inVal);
				}
			}
		}

		//Fix for 40964-Dishes and recipes - drag over Chef Hats
		public void BringTopMenuToFront(bool inState)
		{
			// True lifts the top menu to the "AnimationElement" sorting layer and false returns it
			// to "TopMenu", so each raise should be followed by a lowering call.
			SCTopMenu lTopMenuElement = renderElement.ChildWithTag<SCTopMenu>((int)SCUserInterfaceMenuTags.kTopMenuBar, false);
			if (lTopMenuElement != null)
			{
				if(inState == true)
                {
					lTopMenuElement.renderElement.UpdateSortingLayer("AnimationElement", true);
				}
				else
				{
					lTopMenuElement.renderElement.UpdateSortingLayer("TopMenu", true);
				}
			}
		}
		#endregion
		#region touch handling
		/// <summary>
		/// Records whether the render element claimed the touch start; touchesMoved and
		/// touchesEnded read this flag to keep claiming the same gesture.
		/// </summary>
		public bool touchesBegan(List<CTouch> inTouches, CEvent inEvent)
		{
			mIsTouchBeginStarted = renderElement.touchesBegan(inTouches, inEvent);

			if (mIsTouchBeginStarted)
			{
				SCChefHatsPanel chefHatsPanelElement = renderElement.ChildWithTag<SCChefHatsPanel>((int)SCUserInterfaceMenuTags.kChefHatSpecialPanel, false);

				// A claimed touch that the chef-hats panel's touch-begin check rejects closes the
				// panel, so tapping elsewhere on the interface dismisses it.
				if (chefHatsPanelElement != null && chefHatsPanelElement.renderElement.m_CanHandleTouchBegninOverride(inTouches, inEvent) == false) 
				{
					HideChefHatsPanelIfVisible();
				}
			}

			return mIsTouchBeginStarted;
		}

		public bool touchesMoved(List<CTouch> inTouches, CEvent inEvent)
		{
			bool lIsTouchHandled = false;
			lIsTouchHandled = renderElement.touchesMoved(inTouches, inEvent);
			// A move the children do not handle is still reported as handled when the gesture
			// began here, so it does not pass to whatever lies beneath.
			if(!lIsTouchHandled && mIsTouchBeginStarted)
			{
				lIsTouchHandled = true;
			}
			return lIsTouchHandled;
		}

		public bool touchesEnded(List<CTouch> inTouches, CEvent inEvent)
		{
			bool lIsTouchHandled = false;
			lIsTouchHandled = renderElement.touchesEnded(inTouches, inEvent);
			if(!lIsTouchHandled && mIsTouchBeginStarted)
			{
				lIsTouchHandled = true;
			}

			// The flag is cleared after the end is reported, so the next gesture starts from an
			// unclaimed state.
			mIsTouchBeginStarted = false;

			return lIsTouchHandled;
		}

		public bool touchesCancelled(List<CTouch> inTouches, CEvent inEvent)
		{
			// A cancel clears the claim before handing the cancel to the render element, whose
			// result is returned unchanged.
			mIsTouchBeginStarted = false;
			return renderElement.touchesCancelled(inTouches, inEvent);
		}

		#endregion
	};
};
