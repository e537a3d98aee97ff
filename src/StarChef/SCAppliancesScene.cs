/*
 * Runs the appliance shop dialog: it hides the main UI, shows a cover flow of purchasable
 * appliances sorted by unlock level, and fills panels with the selected item's name, owned count,
 * price and any sale discount. Awake installs SetupScene as the dialog's setup hook; SetupScene
 * restores the saved selection, loads the top, bottom and sale panels from schemas and builds the
 * cover flow. DialogShowComplete then scrolls to an offer, a new item or the saved index.
 * mCoverFlowItems and mSelectedItemIndex are the shared state read by UpdateScene, the cover flow
 * callbacks and the buy path, and CloseDialog saves the selection and cancels delayed work before
 * closing.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace StarChef
{
	[RequireComponent(typeof(StarChef.SCDialogScene))]
	public class SCAppliancesScene : MonoBehaviour, Neuron.CCoverFlowDelegate
	{
		/// <summary>
		/// Appliances shown in the cover flow, in the same order as its elements; stays null until
		/// SetupScene fills it, so every method that reads Count relies on setup having run.
		/// </summary>
		private List<SCGameEntity> mCoverFlowItems = null;
		/// <summary>
		/// Size of one cover flow cell; set per device in SetupScene before GetElementsForEntities
		/// uses it for cell and badge frames.
		/// </summary>
		private Neuron.CSize mElementSize;
		/// <summary>
		/// Index into mCoverFlowItems of the item the panels describe; restored by
		/// LoadPreviousState, changed by the cover flow and saved by SaveCurrentState.
		/// </summary>
		private int mSelectedItemIndex = 0;
		/// <summary>
		/// Index of the first item flagged as newly unlocked, or -1 while none has been found.
		/// </summary>
		private int mNewItemIndex = -1;
		/// <summary>
		/// Flips between 0 and 1 to choose sparkle tag 11053 or 11054.
		/// </summary>
		private int mSparkleIndex = 0;
		/// <summary>
		/// Index of the first item with a sale offer, or -1 when none has one.
		/// </summary>
		private int mOfferItemIndex = -1;
		/// <summary>
		/// Y origin of the bottom panel as laid out by its schema, before SetupScene pushes it down
		/// by its own height; ShowSubBgAnimation measures every move from it.
		/// </summary>
		private float mInitialPlaceForBottomElement = 0.0f;
		private float mInitialPlaceForTopElement = 0.0f;
		private Neuron.CCoverFlowElement coverFlowElement = null;
		
		internal Neuron.CRenderElement			renderElement		= null;
		internal StarChef.SCDialogScene			dialogScene			= null;
		
		/// <summary>
		/// Hooks are wired here so they are in place before the dialog calls them. A tap outside
		/// the dialog or on its background closes it. The main interface buttons are hidden while
		/// the dialog is open, and the top menu is hidden only on devices other than iPad.
		/// </summary>
		private void Awake ()
		{
			renderElement = GetComponent<Neuron.CRenderElement>();
			dialogScene = GetComponent<StarChef.SCDialogScene>();
			dialogScene.m_DialogShowComplete += DialogShowComplete;
			dialogScene.m_SetupScene = SetupScene;
			dialogScene.m_CloseDialog = CloseDialog;
			mElementSize = Neuron.CGeometry.CSizeMake(0.0f, 0.0f);
			mSelectedItemIndex = 0;
			mNewItemIndex = -1;
			mSparkleIndex = 0;
			coverFlowElement = null;
			dialogScene.CanCloseDialogForOutsideTap = true;
			dialogScene.m_BGTapHandle = CloseDialog;
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true);
				if(!SCUtilities.IsDeviceIPad())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
				}
			}
		}
		
		/// <summary>
		/// Undoes Awake's visibility changes, using the same iPad test so the top menu is restored
		/// only where it was hidden.
		/// </summary>
		public void OnDestroy()
		{
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
				if(!SCUtilities.IsDeviceIPad())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
				}
			}
		}
		
		/// <summary>
		/// Order matters: LoadPreviousState runs before the cells are built so image load delays
		/// centre on the restored index, and UpdateScene runs last, once every panel it reads has
		/// been loaded.
		/// </summary>
		public void SetupScene()
		{
			dialogScene.SetupScene();
			LoadPreviousState();
			Neuron.CRenderElement lTransparentLayer = renderElement.ChildWithTag(10452);
			if (lTransparentLayer != null)
			{
				lTransparentLayer.ClearGraphics();
				lTransparentLayer.SetColor(SCDefaults.SC_CLEAR_COLOR);
			}
			Neuron.CRenderElement element = renderElement.ChildWithTag(11037);
			if (element != null)
			{
				// The sale timer panel stays visible only while some appliance has an offer, and
				// that is the only case in which the sparkle loop is started.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(element, dialogScene.mParentScene, "main_ui/sale_remaining_time", true);
				element.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				element.ClearGraphics();
				element.SetColor(SCDefaults.SC_CLEAR_COLOR);
				if(SCSalesManager.Instance.HasAnyOffersForAppliances() == true)
				{
					UpdateSparkleAnimation(null);
				}
				else
				{
					element.SetIsVisible(false);
				}
				
				// iPhone and iPad use separate text configs for the sale title and timer text.
				Neuron.CTextImageElement textElement = element.ChildWithTag<Neuron.CTextImageElement>(13036, true);
				if (textElement != null)
				{
					if(SCUtilities.IsDeviceIPad() == false)
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "app_scene_sal_ui_tit_iphn");
					}
					else
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "app_scene_sal_ui_tit");
					}
				}

				textElement = element.ChildWithTag<Neuron.CTextImageElement>(13038, true);
				if (textElement != null)
				{
					if(SCUtilities.IsDeviceIPad() == false)
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "app_scene_sal_ui_tim_iphn");
					}
					else
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "app_scene_sal_ui_tim");
					}
				}
				
				textElement = element.ChildWithTag<Neuron.CTextImageElement>(13037, true);
				if (textElement != null)
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "app_scene_sal_ui_rim");
				}
			}
			Neuron.CRenderElement topRenderElement = renderElement.ChildWithTag(4980);
			if (topRenderElement != null)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(topRenderElement, dialogScene.mParentScene, "main_ui/appliance_top_scene", true);
				topRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				topRenderElement.ClearGraphics();
				topRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

				Neuron.CTextImageElement tNameTextElement = topRenderElement.ChildWithTag<Neuron.CTextImageElement>(6020, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(tNameTextElement, "app_scene_name");
				Neuron.CTextImageElement tDescriptionTextElement = topRenderElement.ChildWithTag<Neuron.CTextImageElement>(6024, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(tDescriptionTextElement, "app_scene_count");
				tDescriptionTextElement = topRenderElement.ChildWithTag<Neuron.CTextImageElement>(13035, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(tDescriptionTextElement, "app_scene_per");
				tDescriptionTextElement = topRenderElement.ChildWithTag<Neuron.CTextImageElement>(13036, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(tDescriptionTextElement, "app_scene_off");
				
				Neuron.CRenderElement tLockedOverlay = topRenderElement.ChildWithTag(4404);
				tLockedOverlay.SetIsVisible(false);
				
				mCoverFlowItems = new List<SCGameEntity>();
				mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1);
				// Filtering and sorting must finish before the cells and the offer index are
				// computed, because both are positions in this list.
				SortCoverFlowItems();
				
				coverFlowElement = topRenderElement.ChildWithTag<Neuron.CCoverFlowElement>(4027, true);
				coverFlowElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                coverFlowElement.renderElement.ClearGraphics();
				coverFlowElement.renderElement.SetSubElementsClipped(true);
				coverFlowElement.SetDelegate(this);
				
				Neuron.CRect tCoverFlowFrame = coverFlowElement.renderElement.GetFrame();
				Neuron.CoverFlowInfo tCoverFlowInfo = new Neuron.CoverFlowInfo();
				
				// iPad cells are wider and spaced further apart than elsewhere; both layouts show
				// one neighbour at each end of the selected cell.
				if(SCUtilities.IsDeviceIPad())
				{
					mElementSize = Neuron.CGeometry.CSizeMake(300.0f, tCoverFlowFrame.size.height);
					tCoverFlowInfo.numberOfElements = mCoverFlowItems.Count;
					tCoverFlowInfo.gapBetweenElement = 225;
					tCoverFlowInfo.visibleCountOfElementInOneEnd = 1;
					tCoverFlowInfo.elementSize = mElementSize;
					tCoverFlowInfo.elementScaleValue = 1.9f;
					tCoverFlowInfo.elementYDisplacementValue = -45.0f;
				}
				else
				{
					mElementSize = Neuron.CGeometry.CSizeMake(210.0f, System.Math.Abs(tCoverFlowFrame.size.height));
					tCoverFlowInfo.numberOfElements = mCoverFlowItems.Count;
					tCoverFlowInfo.gapBetweenElement = 145;
					tCoverFlowInfo.visibleCountOfElementInOneEnd = 1;
					tCoverFlowInfo.elementSize = mElementSize;
					tCoverFlowInfo.elementScaleValue = 1.7f;
					tCoverFlowInfo.elementYDisplacementValue = -45.0f;
				}
				List<Neuron.CRenderElement> coverFlowRenderElements = GetElementsForEntities();
				SelectOfferIndex();
				// The cover flow stays hidden until DialogShowComplete shows it after scrolling to
				// the chosen item.
				coverFlowElement.renderElement.SetIsVisible(false);
				coverFlowElement.InitializeAndCreateCoverFlowElements(tCoverFlowInfo, coverFlowRenderElements);
				
				// Once the cover flow has been built from the list, this method keeps nothing:
				// each element is released and the list cleared.
				for(int i = 0; i < coverFlowRenderElements.Count; i++)
				{
					if (coverFlowRenderElements[i] != null)
					{
						coverFlowRenderElements[i].Release();
					}
				}
				coverFlowRenderElements.Clear();
			}
			
			Neuron.CRenderElement bottomRenderElement = renderElement.ChildWithTag(4981);
			if (bottomRenderElement != null)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(bottomRenderElement, dialogScene.mParentScene, "main_ui/appliance_bottom_scene", true);
				bottomRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				bottomRenderElement.ClearGraphics();
				bottomRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				// The panel starts one full height below its schema position, and
				// ShowSubBgAnimation(1) later slides it up; for example schema y 100 and height 40
				// give a start y of 60.
				Neuron.CRect tBottomElementFrame = bottomRenderElement.GetFrame();
				mInitialPlaceForBottomElement = tBottomElementFrame.origin.y;
				tBottomElementFrame.origin.y -= tBottomElementFrame.size.height;
				bottomRenderElement.SetFrame(tBottomElementFrame);
				
				Neuron.CTextImageElement tOwnTextElement = bottomRenderElement.ChildWithTag<Neuron.CTextImageElement>(6023, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(tOwnTextElement, "app_scene_coins");
				Neuron.CTextImageElement tPerkTextElement = bottomRenderElement.ChildWithTag<Neuron.CTextImageElement>(6025, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(tPerkTextElement, "app_scene_buy");
				Neuron.CTextImageElement tItemDescriptionTextElement = bottomRenderElement.ChildWithTag<Neuron.CTextImageElement>(6021, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(tItemDescriptionTextElement, "app_scene_desc");

				Neuron.CRenderElement lPriceElement = bottomRenderElement.ChildWithTag(11038);
				SCSchemaManager.Instance.LoadSceneSchemaForElement(lPriceElement, dialogScene.mParentScene, "main_ui/sale_price", true);
				lPriceElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				lPriceElement.ClearGraphics();
				lPriceElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				Neuron.CTextImageElement lOrgCoinTextElement = lPriceElement.ChildWithTag<Neuron.CTextImageElement>(13040, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lOrgCoinTextElement, "app_scene_ori_coin");
				lOrgCoinTextElement = lPriceElement.ChildWithTag<Neuron.CTextImageElement>(13051, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lOrgCoinTextElement, "app_scene_off_coin");

				// These two children of the sale price panel are hidden here and are not shown
				// again anywhere in this class.
				lPriceElement.ChildWithTag(11051).SetIsVisible(false);
				lPriceElement.ChildWithTag(11040).SetIsVisible(false);

			}
			
			UpdateScene();
		}

		/// <summary>
		/// Called when the dialog finishes showing, through the event subscribed in Awake. An offer
		/// item takes priority, then a new item, then the saved index; the first two also change
		/// the selection and refresh the panels. Both tests need an index above 0, so an offer or
		/// new item at index 0 leaves the saved index in use.
		/// </summary>
		public void DialogShowComplete(object inObject)
		{
			Neuron.CCoverFlowElement tCoverFlowElement = renderElement.ChildWithTag<Neuron.CCoverFlowElement>(4027,true);
			tCoverFlowElement.renderElement.SetIsVisible(true);

			if (mCoverFlowItems.Count > mOfferItemIndex && mOfferItemIndex > 0)
			{
				tCoverFlowElement.SetOffset(mOfferItemIndex);
				mSelectedItemIndex = mOfferItemIndex;
				UpdateScene();
			}
			else if (mCoverFlowItems.Count > mNewItemIndex && mNewItemIndex > 0)
			{
				tCoverFlowElement.SetOffset(mNewItemIndex);
				mSelectedItemIndex = mNewItemIndex;
				UpdateScene();
			}
			else if (mCoverFlowItems.Count > mSelectedItemIndex)
			{
				tCoverFlowElement.SetOffset(mSelectedItemIndex);
			}
			
			// After scrolling, the slide animation plays and the bottom panel moves up; on devices
			// other than iPad, tile map rendering is switched off while the dialog is open.
			tCoverFlowElement.SetSlideAnimation();
			ShowSubBgAnimation(1);
			if(!SCUtilities.IsDeviceIPad())
			{
				SCGameObjectManager.Instance.GetTileMapScene().CanRender(false, true);
			}
		}
		 /// <summary>
		 /// RemoveAll predicate: returns true, so the entry is dropped, only when the entity costs
		 /// no coins and no cash and needs no chef hats and no goodies.
		 /// </summary>
		 public bool SCAppliancesSceneFilter(SCGameEntity entity1)
		{
			bool filter = false;
			
			if (entity1.GetPriceCoins() == 0 && entity1.GetPriceCash() == 0 &&
				entity1.GetChefHatsRequired() == 0 && entity1.GetGoodiesRequired() == 0)
			{
				filter = true;
			}
			
			return filter;
		}

		
		/// <summary>
		/// Drops the free entries, then orders the rest by ascending unlock level; List.Sort is not
		/// stable, so appliances that share a level have no fixed order.
		/// </summary>
		public void SortCoverFlowItems()
		{
			if(mCoverFlowItems.Count > 0)
			{
				mCoverFlowItems.RemoveAll(SCAppliancesSceneFilter);
				mCoverFlowItems.Sort(SCAppliancesSceneSort);
			}
		}
		
		
		private int SCAppliancesSceneSort(SCGameEntity entity1, SCGameEntity entity2)
		{
			return entity1.GetUnlockLevel().CompareTo(entity2.GetUnlockLevel());
		}

		/// <summary>
		/// Remaining sale time is the offer start plus the duration for the player's in-app segment
		/// group, minus the current time; a start of 1000, duration 3600 and current time 4000
		/// leave 600. Below 1, the scene is refreshed and the timer panel hidden, which also ends
		/// the sparkle loop. The text is still written, but only when it differs from what is
		/// already shown.
		/// </summary>
		public void UpdateTime()
		{
			Neuron.CTextImageElement textElement = null;
			Neuron.CRenderElement timeElement = renderElement.ChildWithTag(11037);
			if(timeElement != null)
			{
				textElement = timeElement.ChildWithTag<Neuron.CTextImageElement>(13038, true);
				double remainingTime = 0.0d;
				remainingTime = SCUserDetailsManager.Instance.GetApplianceOfferStartTime() +
				                        SCSaleInfoConfigManager.Instance.GetApplDuraForSegment(SCGameConfigManager.Instance().GetInAppSegGroupId())
				                        - SCGameTimeManager.Instance().GetCurrentTime();
				string tempStr = SCUtilities.GetShortStringForTime(remainingTime);

				if(remainingTime < 1)
				{
					UpdateScene();
					timeElement.SetIsVisible(false);
				}

				if (!textElement.GetText().Equals(tempStr, System.StringComparison.Ordinal))
				{
					textElement.SetText(tempStr);
				}
			}
		}

		/// <summary>
		/// Hides the current sparkle, flips mSparkleIndex and loads the sparkle animation on the
		/// other tag, passing this method itself as the callback so the two sparkles alternate.
		/// Nothing is loaded once tag 11037 is hidden or missing. The parameter is unused and
		/// exists so the method fits that callback.
		/// </summary>
		public void UpdateSparkleAnimation(object inObject)
		{
			Neuron.CRenderElement contentElement = renderElement.ChildWithTag(11037);
			if(contentElement != null && contentElement.IsVisible())
			{
				contentElement.ChildWithTag(11053+mSparkleIndex).SetIsVisible(false);
				mSparkleIndex = (mSparkleIndex+1) % 2;
				Neuron.CRenderElement sparkleElement = contentElement.ChildWithTag(11053+mSparkleIndex);
				if(sparkleElement != null)
				{
					sparkleElement.ClearGraphics();
					Neuron.CAnimatorHelper clipAnimation = SCSchemaManager.Instance.LoadAnimationForElement
					(sparkleElement, renderElement.GetParentElement().gameObject.GetComponent<Neuron.CRenderScene>(),
					 "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkleAnimation);
					clipAnimation.AlwaysPlay = true;
				}
			}
		}
		
		public void SaveCurrentState()
		{
			// State is stored under the class name, and inside it under the field name that
			// GetMemberName reads from the lambda, so renaming mSelectedItemIndex changes the key.
			System.Collections.Generic.Dictionary<string, object> lState = SCUserInterfaceManager.Instance().GetSaveState(typeof(SCAppliancesScene).ToString());
			if (lState == null)
			{
				lState = new System.Collections.Generic.Dictionary<string, object>();
				SCUserInterfaceManager.Instance().SaveState(typeof(SCAppliancesScene).ToString(), lState);
			}

			string lInfoMemberName = Neuron.CUtilities.GetMemberName(() => mSelectedItemIndex);
			if (lState.ContainsKey(lInfoMemberName))
			{
				lState[lInfoMemberName] = mSelectedItemIndex;
			}
			else
			{
				lState.Add(lInfoMemberName, mSelectedItemIndex);
			}
		}
		
		
		/// <summary>
		/// Expects any saved dictionary to hold the index key, which SaveCurrentState writes
		/// whenever it creates one. Without saved state the index keeps its value, which is 0 after
		/// Awake.
		/// </summary>
		public void LoadPreviousState()
		{
			System.Collections.Generic.Dictionary<string, object> lState = SCUserInterfaceManager.Instance().GetSaveState(typeof(SCAppliancesScene).ToString());
			if (lState != null)
			{
				string lInfoMemberName = Neuron.CUtilities.GetMemberName(() => mSelectedItemIndex);
				mSelectedItemIndex = System.Convert.ToInt32(lState[lInfoMemberName]);
			}
		}
		
		/// <summary>
		/// Scans in cover flow order and keeps the first match; mOfferItemIndex is left unchanged
		/// when no item has an offer.
		/// </summary>
		public void SelectOfferIndex()
		{
			for (int tcount = 0; tcount < mCoverFlowItems.Count; tcount++)
			{
				SCGameEntity lAppliance = mCoverFlowItems[tcount];
				if(SCSalesManager.Instance.HasAnyOffersForApplianceWithId((int)lAppliance.GetEntityID()))
				{
					mOfferItemIndex = tcount;
					break;
				}
			}
		}
		
		/// <summary>
		/// Builds one blank cell per appliance with the entity attached as its info. Images load
		/// later through the dialog scene, staggered by distance from the selected item so nearby
		/// cells appear first.
		/// </summary>
		public List<Neuron.CRenderElement> GetElementsForEntities()
		{
			List<Neuron.CRenderElement> renderElements = new List<Neuron.CRenderElement>();
			
			for(int tCount = 0; tCount < mCoverFlowItems.Count; tCount++)
			{
				SCGameEntity appliance = mCoverFlowItems[tCount];
				Neuron.CRenderElement itemElement = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
				itemElement.SetFrame(Neuron.CGeometry.CRectMake(0, 0, mElementSize.width, mElementSize.height));
				itemElement.SetInfo(appliance);
				itemElement.UpdateSortingLayer(renderElement.SortingLayer, true);
				itemElement.UpdateSortingOrder(1, true);
				itemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				// Distance from the selection: with the selection at 5, item 9 gives 4 and item 4
				// gives 1. Cells within 2 load at once; the others wait the offset delay times the
				// distance plus the start and skip delays. With the selection at 0 the distance is
				// just the index.
				int loadIndex = tCount;
				if (mSelectedItemIndex > 0)
				{
					loadIndex = System.Math.Abs(tCount - mSelectedItemIndex);
				}
				float delay = (SCDialogScene.SC_ITEM_LOAD_OFFSET_DELAY * loadIndex);//Small Hack to Avoid Blurred Image loading
				if(loadIndex < 3)
				{
					delay = 0.0f;
				}
				else
				{
					delay += (SCDialogScene.SC_ITEM_LOAD_START_DELAY + SCDialogScene.SC_ITEM_LOAD_OFFSET_DELAY_SKIP);
				}
				// Scheduled with this as the target object, which lets CloseDialog cancel loads
				// that are still pending.
				Neuron.CTimeManager.Instance().PerformSelectorOnObjectAfterDelayWithObject(dialogScene.LoadEntityImageToElement, this, delay, itemElement);
				
				// Only the first newly unlocked item sets mNewItemIndex, but every new item gets
				// the badge.
				if (SCGameStateManager.Instance.IsNewUnlockedItem(appliance.GetEntityID()) == true)
				{
					if (mNewItemIndex < 0)
					{
						mNewItemIndex = tCount;
					}
					
					Neuron.CSize lNewIconSize = SCUtilities.GetUIScaledSize(SCDefaults.SC_NEW_ICON_SIZE);
					Neuron.CRenderElement lNewIconElement = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
					// The badge is offset a quarter of the cell size from the cell's origin,
					// corrected by half the icon size, rotated by 15 and drawn above the cell
					// through a higher z order and sorting order.
					lNewIconElement.SetFrame(Neuron.CGeometry.CRectMake (mElementSize.width * 0.25f - lNewIconSize.width * 0.5f,
					                                                     mElementSize.height * -0.25f + lNewIconSize.height * 0.5f, lNewIconSize.width, lNewIconSize.height));
					lNewIconElement.SetColor(SCDefaults.SC_WHITE_COLOR);
					lNewIconElement.SetGraphics(new List<string>() {"assets/images/ui_graphics/menu_card/new_icon.png"});
					lNewIconElement.UseLocalizedTexture(true);
					lNewIconElement.SetRotationAngle(15);
					lNewIconElement.SetZOrder(10);
					lNewIconElement.UpdateSortingLayer(renderElement.SortingLayer, true);
					lNewIconElement.UpdateSortingOrder(2, true);
					
					itemElement.AddChild(lNewIconElement);
					// The badge now belongs to the cell as a child, so the local reference is
					// released.
					lNewIconElement.Release();
				}
				renderElements.Add(itemElement);
			}
			
			return renderElements;
		}
		
		/// <summary>
		/// Refreshes the dialog first, then the text panels, then the buy button state.
		/// </summary>
		public void UpdateScene()
		{
			dialogScene.UpdateScene();
			UpdateDescription();
			UpdateControls();
		}

		/// <summary>
		/// Needs a valid mSelectedItemIndex whenever the list is not empty. A locked item, whose
		/// unlock level is above the player's level, shows the localized unlock text formatted with
		/// that level, an empty count and the lock overlay. An unlocked item shows its description
		/// and an owned/maximum count such as "2/3".
		/// </summary>
		public void UpdateDescription()
		{
			if(mCoverFlowItems.Count > 0)
			{
				SCGameEntity appliance = mCoverFlowItems[mSelectedItemIndex];
				Neuron.CRenderElement topRenderElement = renderElement.ChildWithTag(4980);
				Neuron.CRenderElement bottomRenderElement = renderElement.ChildWithTag(4981);
				Neuron.CTextImageElement descriptionTextElement = bottomRenderElement.ChildWithTag<Neuron.CTextImageElement>(6021, true);
				Neuron.CTextImageElement lCountTextElement = topRenderElement.ChildWithTag<Neuron.CTextImageElement>(6024, true);
				Neuron.CRenderElement lLockedOverlay = topRenderElement.ChildWithTag(4404);
				
				SCGameEntityTypes appliancesType = appliance.GetEntityType();
				uint playerCurLevelId = 0;
				playerCurLevelId = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				uint nextLevelIdRequired = (uint)appliance.GetUnlockLevel(); 
				
				if(nextLevelIdRequired > playerCurLevelId) 
				{
					string unlockAtLevel = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
					descriptionTextElement.SetText(Neuron.CUtilities.CStringWithFormat(unlockAtLevel, nextLevelIdRequired));
					lCountTextElement.SetText(string.Empty);
					lLockedOverlay.SetIsVisible(true);
				} 
				else 
				{
					descriptionTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(appliance.GetDescription()));
					playerCurLevelId = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					uint applianceType = appliance.GetEntitySubType();
					int maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(appliancesType, (int) applianceType, (int) playerCurLevelId);
					int countOfGameObjects = 0;
					countOfGameObjects = SCGameObjectManager.Instance.GetObjectCountOfEntity(appliance);
					lCountTextElement.SetText(Neuron.CUtilities.CStringWithFormat ("%d/%d", countOfGameObjects, maxQuantity));
					lLockedOverlay.SetIsVisible(false);
				}
				
				Neuron.CTextImageElement nameTextElement = topRenderElement.ChildWithTag<Neuron.CTextImageElement>(6020, true);
				nameTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(appliance.GetEntityName()));
				Neuron.CTextImageElement priceTextElement = bottomRenderElement.ChildWithTag<Neuron.CTextImageElement>(6023, true);
				priceTextElement.SetText(Neuron.CUtilities.CStringWithFormat ("%d", appliance.GetPriceCoins()));
				
				// Sale branch: shows the original and discounted prices, hides the normal buy
				// controls and shows the percent badge. Integer division rounds down, so 25
				// percent off 333 coins gives 75*333/100 = 249.
				if(SCSalesManager.Instance.HasAnyOffersForApplianceWithId((int)appliance.GetEntityID()))
				{
					Neuron.CRenderElement priceElement = bottomRenderElement.ChildWithTag(11038);
					priceElement.SetIsVisible(true);
					priceTextElement = priceElement.ChildWithTag<Neuron.CTextImageElement>(13040, true);
					priceTextElement.SetText(Neuron.CUtilities.CStringWithFormat("%d", appliance.GetPriceCoins()));
					int Percent = SCSalesManager.Instance.GetOfferPercentForApplianceWithId((int)appliance.GetEntityID());
					int dicountedPrice = ((100 - Percent) * appliance.GetPriceCoins()) / 100;
					priceTextElement = priceElement.ChildWithTag<Neuron.CTextImageElement>(13051, true);
					priceTextElement.SetText(Neuron.CUtilities.CStringWithFormat("%d", dicountedPrice));
					ShowNormalBuyControl(false);
					topRenderElement.ChildWithTag(11035).SetIsVisible(true);
					topRenderElement.ChildWithTag(13035).SetIsVisible(true);
					topRenderElement.ChildWithTag(13036).SetIsVisible(true);
					Neuron.CTextImageElement priceTextElementPercentage = topRenderElement.ChildWithTag<Neuron.CTextImageElement>(13035, true);
					priceTextElementPercentage.SetText(string.Format("{0}%", Percent));
				}
				else
				{
					// Without an offer the sale price panel and percent badge are hidden and the
					// normal buy controls return.
					bottomRenderElement.ChildWithTag(11038).SetIsVisible(false);
					ShowNormalBuyControl(true);
					topRenderElement.ChildWithTag(11035).SetIsVisible(false);
					topRenderElement.ChildWithTag(13035).SetIsVisible(false);
					topRenderElement.ChildWithTag(13036).SetIsVisible(false);
				}
			}
		}
		
		/// <summary>
		/// Tags 5025 and 6025 follow inState. Tags 6023 and 4023 are also hidden once the owned
		/// count reaches the maximum, but only when ShouldCheck is set. An index outside the list
		/// does nothing.
		/// </summary>
		public void ShowNormalBuyControl(bool inState)
		{
			if(0 <= mSelectedItemIndex && mSelectedItemIndex < mCoverFlowItems.Count)
			{
				SCGameEntity tAppliance = mCoverFlowItems[mSelectedItemIndex];
				uint playerCurLevelId = 0;
				playerCurLevelId = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				SCGameEntityTypes applianceType = tAppliance.GetEntityType();
				uint typeOfAppliance = tAppliance.GetEntitySubType();
				int maxQuantity = 0;
				maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(applianceType, (int) typeOfAppliance, (int) playerCurLevelId);
				int countOfGameObjects = 0;
				countOfGameObjects = SCGameObjectManager.Instance.GetObjectCountOfEntity(tAppliance);
				bool lIsMaxLimitReached = countOfGameObjects >= maxQuantity && SCUserInterfaceManager.ShouldCheck;
				Neuron.CRenderElement element = renderElement.ChildWithTag(4981);
				element.ChildWithTag(5025).SetIsVisible(inState);
				element.ChildWithTag(6025).SetIsVisible(inState);
				element.ChildWithTag(6023).SetIsVisible(inState && !lIsMaxLimitReached);
				element.ChildWithTag(4023).SetIsVisible(inState && !lIsMaxLimitReached);
			}
		}

		/// <summary>
		/// Button 5025 is disabled and its label greyed when the item is locked or at its maximum
		/// count, and only when ShouldCheck is set; otherwise it is enabled and the normal label
		/// config is restored.
		/// </summary>
		public void UpdateControls()
		{
			if(mCoverFlowItems.Count > 0)
			{
				SCGameEntity appliance = mCoverFlowItems[mSelectedItemIndex];
				uint playerCurLevelId = 0;
				playerCurLevelId = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				SCGameEntityTypes applianceType = appliance.GetEntityType();
				uint typeOfAppliance = appliance.GetEntitySubType();
				int maxQuantity = 0;
				maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(applianceType, (int) typeOfAppliance, (int) playerCurLevelId);
				int countOfGameObjects = 0;
				countOfGameObjects = SCGameObjectManager.Instance.GetObjectCountOfEntity(appliance);
				Neuron.CRenderElement bottomRenderElement = renderElement.ChildWithTag(4981);
				Neuron.CTextImageElement controlElementText = bottomRenderElement.ChildWithTag<Neuron.CTextImageElement>(6025, true);
			
				if((appliance.GetUnlockLevel() > playerCurLevelId || countOfGameObjects >= maxQuantity) && SCUserInterfaceManager.ShouldCheck)
				{
					bottomRenderElement.ChildWithTag<Neuron.CControlElement>(5025, true).SetIsActive(false);
					controlElementText.SetFgColor(SCDefaults.SC_UI_GREY_TEXT_FONT_COLOR);
				}
				else
				{
					bottomRenderElement.ChildWithTag<Neuron.CControlElement>(5025, true).SetIsActive(true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(controlElementText, "app_scene_buy");
				}
			}
		}
		/// <summary>
		/// Like UpdateControls, but it tests only the unlock level, so an item at its maximum count
		/// keeps an active button here.
		/// </summary>
		public void RefreshApplianceScene()
		{
			if(mCoverFlowItems.Count > 0)
			{
				SCGameEntity lTappliance = mCoverFlowItems[mSelectedItemIndex];
				Neuron.CRenderElement lBottomRenderElement = renderElement.ChildWithTag(4981);
				Neuron.CTextImageElement lControlElementText = lBottomRenderElement.ChildWithTag<Neuron.CTextImageElement>(6025, true);
				uint playerCurLevelId = 0;
				playerCurLevelId = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				
				if(lTappliance.GetUnlockLevel() > playerCurLevelId && SCUserInterfaceManager.ShouldCheck)
				{
					lBottomRenderElement.ChildWithTag<Neuron.CControlElement>(5025, true).SetIsActive(false);
					lControlElementText.SetFgColor(SCDefaults.SC_UI_GREY_TEXT_FONT_COLOR);
				}
				else
				{
					lBottomRenderElement.ChildWithTag<Neuron.CControlElement>(5025, true).SetIsActive(true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(lControlElementText, "app_scene_buy");
				}
			}
		}

		/// <summary>
		/// The selection is saved first and the bottom panel slides down. Then every delayed call
		/// targeting this object, such as pending image loads, is removed so none runs after the
		/// dialog closes.
		/// </summary>
		public void CloseDialog()
		{
			SaveCurrentState();
			ShowSubBgAnimation(-1);
			Neuron.CTimeManager.Instance().RemoveAllSelectorsForObject(this);
			dialogScene.CloseDialog();
		}

		/// <summary>
		/// Places a new game object for the selected appliance and closes the dialog; relies on a
		/// non-empty list and a valid index.
		/// </summary>
		public void BuyButtonTapped()
		{
			SCGameEntity appliance = mCoverFlowItems[mSelectedItemIndex];
			SCUserInterfaceManager.Instance().AddNewGameObject(appliance.GetEntityType(), appliance.GetEntityID(), true);
			CloseDialog();
		}
		/// <summary>
		/// Cover flow callback: a new selection refreshes every panel, then the chosen appliance is
		/// marked as visited with the game state manager.
		/// </summary>
		public void SelectedCoverFlowElementIndex(int inIndex)
		{
			mSelectedItemIndex = inIndex;
			UpdateScene();
			if(mCoverFlowItems.Count > 0)
			{
				SCGameStateManager.Instance.MarkAsVisitedForUnlockedEnity(mCoverFlowItems[mSelectedItemIndex].GetEntityID());
			}
		}

		/// <summary>
		/// The discount badge is hidden while dragging because it describes the previous selection;
		/// UpdateDescription shows it again when the new item has an offer.
		/// </summary>
		public void CoverFlowTouchesMoved()
		{
			Neuron.CRenderElement topRenderElement = renderElement.ChildWithTag(4980);
			topRenderElement.ChildWithTag(11035).SetIsVisible(false);
			topRenderElement.ChildWithTag(13035).SetIsVisible(false);
			topRenderElement.ChildWithTag(13036).SetIsVisible(false);
		}

		/// <summary>
		/// The badge stays hidden on release until the selection callback refreshes the panels.
		/// </summary>
		public void CoverFlowTouchesEnded()
		{
			Neuron.CRenderElement topRenderElement = renderElement.ChildWithTag(4980);
			topRenderElement.ChildWithTag(11035).SetIsVisible(false);
			topRenderElement.ChildWithTag(13035).SetIsVisible(false);
			topRenderElement.ChildWithTag(13036).SetIsVisible(false);
		}

		/// <summary>
		/// Tags 5025 and 12040 both buy, with a tap sound; 5026 closes; any other tag is ignored.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
				case 5025:
				case 12040:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					BuyButtonTapped();
					break;
				}
				case 5026:
				{
					CloseDialog();
					break;
				}
			}
		}

		/// <summary>
		/// Direction 1 moves the bottom panel to its schema position and -1 moves it one full
		/// height below, whatever its current y. With schema y 100 and height 40, a panel at 80
		/// gives adjustment 20, so 1 targets 80+40-20 = 100 and -1 targets 80-20 = 60. Running
		/// animations are removed first, so the new move starts from the current frame.
		/// </summary>
		public void ShowSubBgAnimation(int inMoveDirection)
		{
			Neuron.CRenderElement BottomElement = renderElement.ChildWithTag(4981);
			Neuron.CRect bottomElementFrame = BottomElement.GetFrame();
			BottomElement.RemoveAllAnimations();
			Neuron.CMoveAnimation moveAnimation = new Neuron.CMoveAnimation();
			float adjustment = (bottomElementFrame.origin.y) - (mInitialPlaceForBottomElement - bottomElementFrame.size.height);
			float finalPlace;
			if(inMoveDirection == -1)
			{
				finalPlace = (bottomElementFrame.origin.y) - adjustment;
			}
			else
			{
				finalPlace = (bottomElementFrame.origin.y) + ((bottomElementFrame.size.height) - adjustment);
			}
			moveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, 
			                   Neuron.CGeometry.CPointMake(bottomElementFrame.origin.x, finalPlace));
			BottomElement.AddAnimation(moveAnimation);
		}
		
		#region CCoverFlowDelegate implementation
		/// <summary>
		/// Required by the delegate interface; this class does nothing at these points and handles
		/// selection in SelectedCoverFlowElementIndex.
		/// </summary>
		public void WillStartToMoveToIndex(int inIndex)
		{
		}
		 
		public void ReachedToIndex(int inIndex)
		{
		}
		#endregion
	}
}
