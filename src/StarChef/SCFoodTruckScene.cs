/*
 * Runs the food truck pop-up, a dialog listing items that other players offer for sale. From it
 * the user can buy an item with coins, visit a seller's restaurant, or pay cash to send the truck
 * off early. SCDialogScene shows and hides the dialog, and this component hooks that class's
 * setup, close and hide callbacks in Awake. The list gets its grid from the CListElementDelegate
 * methods. ListElementItemOrder counts sale items plus native ad slots and records the ad slot
 * indices in mNativeAdIndexIdInfos, which GetItemAtIndex reads to fill each cell from
 * SCFoodTruckManager data or from ad info. Cell taps turn the list's current selection back into a
 * flat item index, and purchase results return through UpdateItemAtIndex, which refills one cell
 * in place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	using ChartBoost;
	
	/// <summary>
	/// The required SCDialogScene is fetched in Awake and must exist before any callback here runs;
	/// CRenderElement is fetched too but is not enforced by the attribute.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCFoodTruckScene : MonoBehaviour, CListElementDelegate
	{
		/// <summary>
		/// Root render element of this dialog; every tag lookup here (pop-up, list, timer texts,
		/// leave button) starts from it.
		/// </summary>
		internal CRenderElement renderElement;
		/// <summary>
		/// Dialog controller that receives this scene's setup, close and show/hide callbacks, and
		/// whose touch handlers are passed to every schema loaded into a cell.
		/// </summary>
		internal SCDialogScene dialogScene;
		
		/// <summary>
		/// The native ad index identifier infos.
		/// </summary>
		Dictionary<int, int> mNativeAdIndexIdInfos;
	
		/// <summary>
		/// Wires the dialog callbacks so the dialog's own setup and close paths route into
		/// SetupScene and CloseDialog, and a background tap closes the dialog too. While the dialog
		/// exists, the main HUD buttons are set invisible, and on non-iPad devices so is the top
		/// menu; OnDestroy reverses both with the same device test.
		/// </summary>
		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene=GetComponent<SCDialogScene>();
			dialogScene.m_DialogShowComplete += DialogShowComplete;
			dialogScene.m_DialogHideComplete += DialogHideComplete;
			dialogScene.m_SetupScene = SetupScene;
			dialogScene.m_CloseDialog=CloseDialog;
			dialogScene.CanCloseDialogForOutsideTap = true;
			dialogScene.m_BGTapHandle = CloseDialog;
			// The ad slot map must exist before ListElementItemOrder or GetItemAtIndex run, since
			// both read it or clear it.
			this.mNativeAdIndexIdInfos = new Dictionary<int, int>();

			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true); 
				if(!SCUtilities.IsDeviceIPad())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
				}
				
				uint currentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				// The unsigned level number is compared with the enum value cast to int; at the
				// Ninth Life level, tapping outside no longer closes the dialog.
				if (currentLevel == (int)SCGameLevels.eSCGameLevelNinthLife)
				{
					dialogScene.CanCloseDialogForOutsideTap = false;
				}
			}
		}

		public void OnDestroy()
		{
			// Empties the ad slot map and restores the HUD visibility that Awake changed, using
			// the same iPad check so the top menu is only restored where it was hidden.
			this.mNativeAdIndexIdInfos.Clear();
			
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
				if(!SCUtilities.IsDeviceIPad())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
				}
			}
		}
		
		public void SetupScene()
		{
			// Builds the pop-up content. dialogScene.SetupScene runs first, then the
			// food_truck_top_scene schema is loaded into the pop-up child; that load creates the
			// list and text elements the tag lookups below depend on, so the order matters.
			dialogScene.SetupScene();

			//Update the mMenuRenderElement values.
			CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
			
			// Unlike Awake, this path does not check the UI scene for null before using its render
			// scene.
			SCUserInterfaceScene lScene = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
			SCSchemaManager.Instance.LoadSceneSchemaForElement(menuRenderElement, lScene.renderScene, "main_ui/food_truck_top_scene", true);
			
			//Pass the scene and control events to the main element for processing.
			menuRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			
			//Update the list of items.
			menuRenderElement.ClearGraphics();
			menuRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			menuRenderElement.SetIsVisible(true);
			
			// The list gets 20 UI-scaled units between cells and the same padding at its border on
			// both axes. SetDelegate(this) makes the delegate methods at the end of this class
			// supply the grid shape, the cells and the cell size.
			CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);
			listElement.renderElement.ClearGraphics();
			listElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			listElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(20.0f));
			listElement.SetHorizontalBorderPadding(listElement.GetHorizontalPadding());
			listElement.SetVerticalPadding((int)SCUtilities.GetUIScaledY(20.0f));
			listElement.SetVerticalBorderPadding(listElement.GetVerticalPadding());
			listElement.SetDelegate(this);
			listElement.SetCanScroll(true);
			listElement.SetAutoLoad(true);

			// The description line only gets the "leaves in" prefix here; UpdateScene later
			// appends the remaining time or swaps in the ready text.
			CTextImageElement lTextElement = renderElement.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eFTDescriptionText, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextElement, "ft_reload_desc");
			string lLanguageText = CLocalizationManager.Instance().GetLocalizedStringForKey("FT_TRUCK_LEAVES_IN");
			lTextElement.SetText(lLanguageText);

			lTextElement = renderElement.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eCashTextHolder, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextElement, "ft_reload_cash");

			lTextElement = renderElement.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eHeaderTextElement, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextElement, "food_truck_hdr");

			// Hides board groups by truck type: for the van, the child tagged 9301 and the 3x3
			// group are hidden; for any other type, the 2x2 and 2x3 groups are hidden. A group
			// that is missing is skipped.
			if(SCFoodTruckManager.Instance.GetCurrentFoodTruckType() == (int)SCGameEntityTypes.eSCGameEntityTypeFoodTruckVan)
			{
				CRenderElement lItemBoardGroup2x3 = menuRenderElement.ChildWithTag(9301);
				CRenderElement lItemBoardGroup3x3 = menuRenderElement.ChildWithTag((int)SCFoodTruckSceneTags.eItemBoardGroup3x3);

				if (lItemBoardGroup2x3 != null)
				{
					lItemBoardGroup2x3.SetIsVisible(false);
				}
				if (lItemBoardGroup3x3 != null)
				{
					lItemBoardGroup3x3.SetIsVisible(false);
				}
			}
			else
			{
				CRenderElement lItemBoardGroup2x3 = menuRenderElement.ChildWithTag((int)SCFoodTruckSceneTags.eItemBoardGroup2x2);
				CRenderElement lItemBoardGroup3x3 = menuRenderElement.ChildWithTag((int)SCFoodTruckSceneTags.eItemBoardGroup2x3);
				
				if (lItemBoardGroup2x3 != null)
				{
					lItemBoardGroup2x3.SetIsVisible(false);
				}
				if (lItemBoardGroup3x3 != null)
				{
					lItemBoardGroup3x3.SetIsVisible(false);
				}
			}
		}

		public void DialogHideComplete(CAnimation cAnimation)
		{
			// After the hide animation completes, every item update selector held by the food
			// truck manager is removed.
			SCFoodTruckManager.Instance.RemoveAllUpdateSelectors();
		}

		public void DialogShowComplete(System.Object inObject)
		{
		}

		public void HandleButtonAction(int inButtonTag)
		{
			// The leave button first attempts the paid speed-up and then closes whether or not the
			// user could afford it; the list tag and any unknown tag do nothing.
			switch(inButtonTag)
			{
			case (int)SCFoodTruckSceneTags.eCloseButton:
				CloseDialog();
				break;
			case (int)SCFoodTruckSceneTags.eList: //Do nothing here.
				break;
			case (int)SCFoodTruckSceneTags.eLeaveButton:
				SpeedUpReload();
				CloseDialog();
				break;
			}
		}
		
		/// <summary>
		/// Gives pressed-state feedback: it climbs from the tapped control's render element to its
		/// parent cell and shows graphic 1 of that cell's on-press child. ListItemTapEnded and
		/// ListItemTapCanceled set it back to graphic 0.
		/// </summary>
		public void ListItemTapBegin(System.Object inObject)
		{
			if(inObject!=null)
			{
				CControlElement lControlElement=(CControlElement)inObject;
				CRenderElement lItemBoardElement = lControlElement.renderElement;
				CRenderElement lElement = lItemBoardElement.GetParentElement();
				CRenderElement lOnPressElement = null;
				if(lElement != null)
				{
					lOnPressElement = lElement.ChildWithTag((int)SCFoodTruckSceneTags.eOnPress);
					// The graphics count check skips on-press elements that have only a single
					// graphic.
					if(lOnPressElement != null && lOnPressElement.GetGraphics().Count > 1)
					{
						lOnPressElement.SetCurrentGraphicsIndex(1);
					}
				}
			}
		}
		
		/// <summary>
		/// On release the pressed graphic is reset, then the item to buy is taken from the list's
		/// current selection, not from the tapped element. In the two-column iPad grid, a selection
		/// at column 1, row 2 gives 1 + 2 * 2 = 5; phones have one column, so the index equals the
		/// row. No coins are credited on this path.
		/// </summary>
		public void ListItemTapEnded(System.Object inObject)
		{
			if(inObject!=null)
			{
				CControlElement lControlElement=(CControlElement)inObject;
				CRenderElement lItemBoardElement = lControlElement.renderElement;
				CRenderElement lElement = lItemBoardElement.GetParentElement();
				CRenderElement lOnPressElement = null;
				if(lElement != null)
				{
					lOnPressElement = lElement.ChildWithTag((int)SCFoodTruckSceneTags.eOnPress);
					if(lOnPressElement != null && lOnPressElement.GetGraphics().Count > 1)
					{
						lOnPressElement.SetCurrentGraphicsIndex(0);
					}

					CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
					CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);

					CPoint itemOrder = listElement.GetItemOrder();
					CPoint selectedIndex = listElement.GetCurrentIndex();
					int index = (int) (selectedIndex.x + (selectedIndex.y * itemOrder.x));
					// Negative indices are skipped here; the upper bound is checked against the
					// item count inside BuyAnItemAtIndex.
					if(index >= 0)
					{
						BuyAnItemAtIndex(index, 0);
					}
				}
			}
		}
		
		public void ListItemTapCanceled(System.Object inObject)
		{
			// A cancelled touch only reverts the on-press graphic; no purchase follows.
			if(inObject!=null)
			{
				CControlElement lControlElement=(CControlElement)inObject;
				CRenderElement lItemBoardElement = lControlElement.renderElement;
				CRenderElement lElement = lItemBoardElement.GetParentElement();
				CRenderElement lOnPressElement = null;
				if(lElement != null)
				{
					lOnPressElement = lElement.ChildWithTag((int)SCFoodTruckSceneTags.eOnPress);
					if(lOnPressElement != null && lOnPressElement.GetGraphics().Count > 1)
					{
						lOnPressElement.SetCurrentGraphicsIndex(0);
					}
				}
			}
		}

		/// <summary>
		/// Natives the ad list item tap begin.
		/// </summary>
		/// <param name='obj'>
		/// Object.
		/// </param>
		private void NativeAdListItemTapBegin (System.Object obj)
		{
			
		}
			
		/// <summary>
		/// Natives the ad list item tap ended.
		/// </summary>
		/// <param name='obj'>
		/// Object.
		/// </param>
		private void NativeAdListItemTapEnded (System.Object obj)
		{
			// Handles native ad taps by reading the SCNativeAdInfo from the tapped control's
			// parent, where FillNativeAdInfoForElement sets it on the cell with SetInfo, and
			// passing it to the ad manager to show the ad view. The begin and cancel handlers are
			// empty, so ad cells get no pressed-state feedback.
			if (obj != null)
			{
				CControlElement lControlElement = (CControlElement)obj;
				if ((lControlElement.renderElement.GetParentElement() != null) && (lControlElement.renderElement.GetParentElement().GetInfo() != null))
				{
					System.Object lInfo = lControlElement.renderElement.GetParentElement().GetInfo();
					SCNativeAdInfo lNativeAdInfo = (SCNativeAdInfo)lInfo;
					if (lNativeAdInfo != null)
					{
						SCAdManager.Instance.ShowNativeAdView (lNativeAdInfo);
					}
				}
			}
		}
			
		/// <summary>
		/// Natives the ad list item tap canceled.
		/// </summary>
		/// <param name='obj'>
		/// Object.
		/// </param>
		private void NativeAdListItemTapCanceled (System.Object obj)
		{
				
		}
		
		public void NameBoardTapEnded(System.Object inObject)
		{
			
			// Tapping a seller's name board visits that seller, using the same selection-to-index
			// formula as ListItemTapEnded; the inObject argument is not used.
			CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
			CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);

			CPoint itemOrder = listElement.GetItemOrder();
			CPoint selectedIndex = listElement.GetCurrentIndex();
			int index = (int) (selectedIndex.x + (selectedIndex.y * itemOrder.x));
			if(index >= 0)
			{
				VisitProfileAtIndex(index);
			}
		}
		
		public void SpeedUpReload()
		{
			// Pays cash to end the truck's stay early. Remaining time is the configured display
			// time minus the time since the last item load, so a display time of 3600 with 1000
			// elapsed leaves 2600, which GetEquivalentCashForTime turns into a cash price. Nothing
			// happens once the time has run out or when no game object of the current truck type
			// exists.
			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
			double lastLoadTime = SCFoodTruckManager.Instance.GetItemLastLoadTime();
			int timeToDisplay = SCFoodTruckConfigManager.Instance.GetFoodTruckDisplayTime();
			// The elapsed time is truncated to int before the subtraction; zero or less means the
			// truck's time is already over.
			int diffTime = timeToDisplay - (int)(currentTime - lastLoadTime);
			if(diffTime > 0)
			{
				List<SCGameObject> currentTruck = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCFoodTruckManager.Instance.GetCurrentFoodTruckType());
				if(currentTruck.Count>0)
				{
					SCVehicle foodTruckObject = (SCVehicle)currentTruck[0];
					if(foodTruckObject != null)
					{
						// diffTime is positive here, so the uint cast keeps its value; this is the
						// same price UpdateScene shows on the cash label.
						int levelCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)diffTime,SCTimeLinearType.eSCPurposeGeneral);
						int userCash = SCUserDetailsManager.Instance.GetCashCount();
						// With enough cash, the price is spent, three events go to SCEventManager,
						// and the truck is parked with a duration of 1. Without enough cash the
						// truck is still parked and the in-app scene opens for cash.
						if(userCash >= levelCash)
						{
							//Subtract the studs.
							SCUserDetailsManager.Instance.SpendCash(levelCash,true);
							SCEventManager.Instance.SendCashSinksByLevelEvent(19,levelCash);
							SCEventManager.Instance.SendInstantOptionUsedEvent((int)SCInstantOption.eSCInstantOptionFoodTruck,"FoodTruck_Instant",levelCash);
							SCEventManager.Instance.SendChefsStore_FoodTruckSpeedupEvent(levelCash);

							// The refetch is checked before SetParkOn, so IsFollowPathOn still
							// reflects the truck's state before parking.
							if(foodTruckObject.IsFollowPathOn())
							{
								SCFoodTruckManager.Instance.FetchAllItemsFromServer();
							}

							foodTruckObject.SetParkOn();
							foodTruckObject.SetParkDuration(1);

							SCAudioManager.SC_PLAY_SFX("starchef_tap_truckrunning");
						}
						else
						{
							foodTruckObject.SetParkOn();
							SCAudioManager.SC_PLAY_SFX("tap");
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
						}
					}
				}
			}
		}
		/// <summary>
		/// Buys the item at a flat list index. Recipes are checked against pantry space and farm
		/// items against wooden cabinet space: with 45 of 50 pantry slots used, a sale count of 6
		/// makes 51 and shows the storage-full dialog. Any other entity type is never allowed and
		/// shows that dialog with the none storage type. inCoinCredited is only passed on to the
		/// purchase request.
		/// </summary>
		public void BuyAnItemAtIndex(int inIndex,int inCoinCredited)
		{
			int totalItems = SCFoodTruckManager.Instance.GetFoodTruckItemCount();
			if(inIndex < totalItems)
			{
				
				SCFoodTruckItemInfo itemInfo = SCFoodTruckManager.Instance.GetFoodTruckInfo(inIndex);
				// Returns without doing anything when the info is null, the item is no longer kept
				// for sale, or the item was already sent to the server, so a repeated tap on a
				// pending item does nothing.
				if(itemInfo != null && itemInfo.mItemStatus == SCFoodTruckItemStatus.eSCFoodTruckItemStateKeptForSale && !itemInfo.mIsSentToServer)
				{
					bool lIsAllowedForBuy = false;
					SCStorageSubTypes lStorageSubType = SCStorageSubTypes.eSCStorageTypeNone;
					SCGameEntityTypes lGameEntityType = SCGameEntity.GetGameEntityType((uint)itemInfo.mItermID);
					if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeRecipe)
					{
						int availableRecipeCount = SCGameStateManager.Instance.GetAvailableRecipeCount();
						int maxRecipeCount = SCGameStateManager.Instance.GetMaxAvailableRecipeCount();
						int remainingBufferCount = availableRecipeCount + itemInfo.mSaleCount;
						lIsAllowedForBuy = remainingBufferCount<=maxRecipeCount;
						lStorageSubType = SCStorageSubTypes.eSCStorageTypePantry;
					}
					else if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
					{
						int availableWoodenBoxCount = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
						int maxWoodenBoxCount = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
						int remainingBufferCount = availableWoodenBoxCount + itemInfo.mSaleCount;
						lIsAllowedForBuy = remainingBufferCount <= maxWoodenBoxCount;
						lStorageSubType = SCStorageSubTypes.eSCStorageTypeWoodenCabinet;
					}
					
					if(lIsAllowedForBuy)
					{
						// Check if we have available studs to buy an item else show corresponding warning dialog
						int totalUserCoins = SCUserDetailsManager.Instance.GetCoinsCount();
						int totalPendingItemPrice = SCFoodTruckManager.Instance.GetAllPendingItemsPriceCount();
						totalUserCoins = totalUserCoins - totalPendingItemPrice;
						if(totalUserCoins >= itemInfo.mSalePrice)
						{
							CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
							CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);

							// The board for visual feedback is found from the list's current
							// selection, so this relies on inIndex matching that selection, as it
							// does for both callers in this class.
							CPoint selectedIndex = listElement.GetCurrentIndex();
							CRenderElement itemBoardElement = listElement.GetObjectAtIndex((int)selectedIndex.x, (int)selectedIndex.y);
						
							if(itemBoardElement != null)
							{
								// In strict-purchase mode, a connection-busy animation is loaded
								// on the board and set to always play. Otherwise the storage
								// collection UI starts from the board's centre: a touch rect at
								// (100, 40) sized 200 by 80 gives (200, 80), which is converted to
								// a UI point.
								if(SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck())
								{
									CRenderElement lFTConnectionBusyElement = itemBoardElement.ChildWithTag((int)SCFoodTruckSceneTags.eFTConnectionBusyElement);
									CAnimatorHelper lConnectionBusyAnim = SCSchemaManager.Instance.LoadAnimationForElement(lFTConnectionBusyElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", true);
									lConnectionBusyAnim.AlwaysPlay = true;
								}
								else
								{
									CRect lItemBoardElementFrame = itemBoardElement.GetTouchRect();
									CPoint lOriginalItemPoint = lItemBoardElementFrame.origin;;
									lOriginalItemPoint.x += lItemBoardElementFrame.size.width/2.0f;
									lOriginalItemPoint.y += lItemBoardElementFrame.size.height/2.0f;

									CRenderElement.UpdateElement(itemBoardElement);
									
									CPoint lReferencePoint = SCUserInterfaceManager.Instance().GetUIPoint(lOriginalItemPoint);
									SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItermID);
									SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(lGameEntity, lReferencePoint, itemInfo.mSaleCount);
								}
							}

							// The purchase request is sent in both modes; its result comes back
							// through UpdateItemAtIndex, which expects the item index as a boxed
							// int.
							SCFoodTruckManager.Instance.RequestForPurchaseOfItem(inIndex, inCoinCredited, UpdateItemAtIndex);
						}
						else
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)(itemInfo.mSalePrice + totalPendingItemPrice), BuyAnItemAtIndexWithCash);
						}
					}
					else
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)lStorageSubType, true);
					}
				}
			}
		}
		
		public void BuyAnItemAtIndexWithCash(System.Object inData)
		{
			// Retry path after the out-of-currency dialog. The dialog's required coin count is
			// passed as inCoinCredited, and the item is again taken from the list's current
			// selection; a null dialog credits 0.
			SCOutOfCurrencyDialog outOfCurrencyDialog = (SCOutOfCurrencyDialog)inData;
			
			int refferencePoint = 0;
			if(outOfCurrencyDialog != null)
			{
				refferencePoint = (int)outOfCurrencyDialog.GetCoinsRequired();
			}
			
			//Identify the item which we are currently showing as selected.
			CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
			CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);

			CPoint itemOrder = listElement.GetItemOrder();
			CPoint selectedIndex = listElement.GetCurrentIndex();

			int index = (int) (selectedIndex.x + (selectedIndex.y * itemOrder.x));
			if(index >= 0)
			{
				BuyAnItemAtIndex(index,refferencePoint);
			}
		}

		public void UpdateItemAllItems(System.Object inData)
		{
			// Reloads the whole list with fixed reload arguments; unlike the other handlers, it
			// checks that the pop-up and list exist.
			CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
			if(menuRenderElement != null)
			{
				CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);
				if(listElement != null)
				{
					listElement.ReloadData(false, 500, false, 0.3f);
				}
			}
		}
		
		public void UpdateItemAtIndex(System.Object inData)
		{
			// Refreshes one cell after a purchase result, and inData must be a boxed int. Index 5
			// with 2 columns gives row floor(5 / 2) = 2 and column 5 % 2 = 1, and GetObjectAtIndex
			// takes the column first. The cell's frame is saved before refilling and restored
			// afterwards, because loading a schema into the cell can replace it.
			int index = (int)inData;
			int totalItems = SCFoodTruckManager.Instance.GetFoodTruckItemCount();
			if(index < totalItems)
			{
				CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
				CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);

				CPoint itemOrder = listElement.GetItemOrder();
				// itemOrder.x is a float, so index / itemOrder.x is float division before
				// Math.Floor; the modulo gives the column.
				CPoint inURect = CGeometry.CPointMake((float)(Math.Floor((double)(index/itemOrder.x))), (index)%(itemOrder.x));
				CRenderElement itemBoardElement =  listElement.GetObjectAtIndex((int)inURect.y,(int)inURect.x);
				CRect itemElementRect = itemBoardElement.GetFrame();
				//Update the element details.
				FillItemInfoForElement(itemBoardElement,index);
				//Restore the previous frame.
				itemBoardElement.SetFrame(itemElementRect);
				CRenderElement.UpdateElement(itemBoardElement);
			}
		}
		
		public void VisitProfileAtIndex(int inIndex)
		{
			// Visits the restaurant of the item's seller. It sets the visit source and friend name
			// before ShowFriendRestaurantWithID, disables the list, clears the item update
			// selectors and closes the dialog. Items with an empty seller id do nothing.
			int totalItems = SCFoodTruckManager.Instance.GetFoodTruckItemCount();
			if(inIndex < totalItems)
			{
				SCFoodTruckItemInfo itemInfo = SCFoodTruckManager.Instance.GetFoodTruckInfo(inIndex);
				if(itemInfo.mSellerId.Length > 0)
				{
					SCEventManager.Instance.SendFoodTruck_PlayerVisitEvent();
					SCUserStateManager.Instance.SetVisitSource(SCFriendVisitSource.eSCFriendVisitSourceFoodTruck);
					SCUserStateManager.Instance.SetFriendName(itemInfo.mSellerName);
					
					SCUserInterfaceScene lScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
					CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);
					listElement.SetListEnable(false);
					lScene.ShowFriendRestaurantWithID(itemInfo.mSellerId);

					// Clear the item update selectors.
					SCFoodTruckManager.Instance.RemoveAllUpdateSelectors();

					//Close the dialog.
					CloseDialog();
				}
			}
		}
		
		public CRenderElement GetItemAtIndex(int inX, int inY)
		{
			// Builds the cell for column inX and row inY. Flat indices below the item count become
			// item cells; higher ones are looked up in the ad slot map, so with 5 items and one
			// ad, index 5 becomes the ad cell. Any other index returns null, which is what the
			// last cell of an odd-sized two-column grid gets.
			CRenderElement clonedElement = null;

			CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
			CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);

			CPoint itemOrder = listElement.GetItemOrder();
			// itemOrder.x is truncated to int here, matching the row-major index used by the tap
			// handlers.
			int index = (inX + (inY * (int) itemOrder.x));
			int totalItems = SCFoodTruckManager.Instance.GetFoodTruckItemCount();
			if(index < totalItems)
			{
				//We have to show it as a item image view
				clonedElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
				clonedElement.SetIsVisible(false);
				clonedElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				FillItemInfoForElement(clonedElement,index);
			}
			else
			{
				//{ Native Ad
				if (this.mNativeAdIndexIdInfos.ContainsKey (index))
				{
					// The map holds only the ad id; the info is fetched again from
					// SCAdConfigManager, and a missing info leaves the cell null.
					SCNativeAdInfo lNativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithId (this.mNativeAdIndexIdInfos[index]);
					if (lNativeAdInfo != null)
					{
						//We have to show it as a item image view
						clonedElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
						clonedElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
						FillNativeAdInfoForElement(clonedElement, lNativeAdInfo);
					}
				}
				// Native Ad }
			}
			
			return clonedElement;
		}
		
		public void FillItemInfoForElement(CRenderElement inEle,int inItemIndex)
		{
			// Rebuilds a cell from scratch for one item, and the item info is used without a null
			// check, so inItemIndex must be below the manager's item count. Existing animations
			// and children are removed first, so refilling a cell starts from empty. Items kept
			// for sale use the list_truck_item schema with price, count, discount badge and tap
			// handlers; every other status uses list_sold_item with a sold stamp.
			SCUserInterfaceScene lScene = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
			inEle.RemoveAllAnimations();
			inEle.RemoveAllChilds(false);
			SCFoodTruckItemInfo itemInfo = SCFoodTruckManager.Instance.GetFoodTruckInfo(inItemIndex);
			SCGameEntity currentItemEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItermID);
			
			if(itemInfo.mItemStatus == SCFoodTruckItemStatus.eSCFoodTruckItemStateKeptForSale)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(inEle, lScene.renderScene, "main_ui/list_truck_item");
				inEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				//Selling helper scene
				inEle.SetIsVisible(true);
				inEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
				inEle.ClearGraphics();

				//Update the Name info for the food truck.
				CControlElement lItemNameBoardControl = inEle.ChildWithTag<CControlElement>(10297, false);
				// When the item has a seller, a cloned element carrying the player-visit animation
				// is added over the name board, filled with the seller's picture and name, and
				// wired to NameBoardTapEnded. Release is called on the clone only after it has
				// been attached. Without a seller the name board is hidden.
				if((itemInfo.mSellerId.Length >0))
				{
					lItemNameBoardControl.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

					CRenderElement lItemNameBoardElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
					lItemNameBoardElement.SetFrame(lItemNameBoardControl.renderElement.GetFrame());
					lItemNameBoardControl.renderElement.AddChild(lItemNameBoardElement, false);

					CAnimatorHelper lVisitAnimationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lItemNameBoardElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/player_visit_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", false);
					lVisitAnimationHelper.AlwaysPlay = true;

					CRenderElement lItemNameBoardContentElement = lItemNameBoardElement.ChildWithTag((int)SCFoodTruckSceneTags.eFTItemNameBoardContentHolder, false);
					CRenderElement lUserPictureElement = lItemNameBoardContentElement.ChildWithTag((int)SCFoodTruckSceneTags.eUserFBPictureHolder);
					lUserPictureElement.ClearGraphics();

					// The picture is used only when a texture is already present; otherwise the
					// holder is made transparent.
					if(itemInfo.mSellerFBImageRef != null)
					{
						string lFBId = itemInfo.mSellerFBId;
						Texture2D lTexture = itemInfo.mSellerFBImageRef;
						
						if(lTexture != null)
						{
							lUserPictureElement.UseTexture(lTexture);
						}
					}
					else
					{
						lUserPictureElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					}
					
					CControlElement lItemNameBoardControlElement = lItemNameBoardContentElement.ChildWithTag<CControlElement>((int)SCFoodTruckSceneTags.eFTItemNameBoardHolder, false);
					lItemNameBoardControlElement.AddTarget(NameBoardTapEnded, CTouchEventType.CTouchEnd);
					
					CTextImageElement lItemNameTextElement = lItemNameBoardContentElement.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eFTItemNameText, true);
					lItemNameTextElement.SetShouldDisplayAsTexImage(true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(lItemNameTextElement, "cs_buy_name");
					lItemNameTextElement.SetText(itemInfo.mSellerName);
					
					lItemNameBoardElement.Release();
				}
				else
				{
					lItemNameBoardControl.renderElement.SetIsVisible(false);
				}

				CTextImageElement lCoinValueLabel = inEle.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eCoinValueText,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lCoinValueLabel, "cs_coin_val");
				
				CTextImageElement lCountValueLabel = inEle.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eItemCountLabel,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lCountValueLabel, "cs_count_val");
				
				CRenderElement lItemGfxElement = inEle.ChildWithTag((int)SCFoodTruckSceneTags.eItemGfx);
				lItemGfxElement.ClearGraphics();
				lItemGfxElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

				// Recipes are drawn in their completed cook state, while farm items load their
				// image through the entity stored with SetInfo; other entity types leave the
				// graphic empty.
				if(currentItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					SCGameObjectManager.Instance.FillRecipeForElement(lItemGfxElement,itemInfo.mItermID,SCCookStates.eSCCookStateComplete,true);
				}
				else if(currentItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					lItemGfxElement.SetInfo(currentItemEntity);
					dialogScene.LoadEntityImageToElement(lItemGfxElement);
				}

				// The count gets a trailing "x", so 3 becomes "3x"; the price shows the plain coin
				// number.
				lCountValueLabel.SetText(itemInfo.mSaleCount.ToString()+"x");
				lCoinValueLabel.SetText(itemInfo.mSalePrice.ToString());
				
				//{ share bucks
				if (SCGameVariablesConfigManager.Instance().GetShouldShowFoodTruckDiscountPercent() > 0)
				{
					// When the config enables the discount, it shows the percentage saved against
					// the entity's maximum sale price. Max price 10, sold as 3 for 24 coins, gives
					// a total of 30 and (30 - 24) * 100 / 30 = 20; integer division rounds down,
					// and zero or negative savings hide the badge.
					int lMaximumCostSingleItem = currentItemEntity.GetMaximumSalePrice();
					int lMaximumTotalAmount = lMaximumCostSingleItem * itemInfo.mSaleCount;
				
					int lSaveBucksPercent = ((lMaximumTotalAmount - itemInfo.mSalePrice) * 100) / lMaximumTotalAmount;
					
					CTextImageElement lSaveBucksPercentValueLabel = inEle.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eSaveBucksPercentValueText,true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(lSaveBucksPercentValueLabel, "cs_percent_val");
					
					if (lSaveBucksPercent <= 0)
					{
						inEle.ChildWithTag((int)SCFoodTruckSceneTags.eSaveBucksPercentBackgroundElement).SetIsVisible(false);
						lSaveBucksPercentValueLabel.renderElement.SetIsVisible(false);
					}
					else
					{
						lSaveBucksPercentValueLabel.SetText(string.Format("{0}%", lSaveBucksPercent));
					}
				}
				else
				{
					// With the discount display off, both the percent text and its background are
					// hidden.
					inEle.ChildWithTag((int)SCFoodTruckSceneTags.eSaveBucksPercentValueText).SetIsVisible(false);
					inEle.ChildWithTag((int)SCFoodTruckSceneTags.eSaveBucksPercentBackgroundElement).SetIsVisible(false);
				}
				//share bucks }
			}
			else
			{
				// Items not kept for sale. The name board logic matches the branch above, with one
				// addition: after the board is filled, the cell's layer mask is reapplied from the
				// cell's game object so the attached board uses the same layer.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(inEle, lScene.renderScene, "main_ui/list_sold_item");
				//Selling helper scene
				inEle.SetIsVisible(true);
				inEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
				inEle.ClearGraphics();

				//Update the Name info for the food truck.
				CControlElement lSoldItemNameBoardControl = inEle.ChildWithTag<CControlElement>((int)SCFoodTruckSceneTags.eSoldItemNameBoardHolder, false);
				if((itemInfo.mSellerId.Length >0))
				{
					lSoldItemNameBoardControl.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

					CRenderElement lItemNameBoardElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
					lItemNameBoardElement.SetFrame(lSoldItemNameBoardControl.renderElement.GetFrame());
					lSoldItemNameBoardControl.renderElement.AddChild(lItemNameBoardElement, false);

					CAnimatorHelper lVisitAnimationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lItemNameBoardElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/player_visit_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", false);
					lVisitAnimationHelper.AlwaysPlay = true;

					CRenderElement lItemNameBoardContentElement = lItemNameBoardElement.ChildWithTag((int)SCFoodTruckSceneTags.eFTItemNameBoardContentHolder, false);
					CRenderElement lUserPictureElement = lItemNameBoardContentElement.ChildWithTag((int)SCFoodTruckSceneTags.eUserFBPictureHolder);
					lUserPictureElement.ClearGraphics();

					if(itemInfo.mSellerFBImageRef != null)
					{
						string lFBId = itemInfo.mSellerFBId;
						Texture2D lTexture = itemInfo.mSellerFBImageRef;

						if(lTexture != null)
						{
							lUserPictureElement.UseTexture(lTexture);
						}
					}
					else
					{
						lUserPictureElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					}
					
					CControlElement lItemNameBoardControlElement = lItemNameBoardContentElement.ChildWithTag<CControlElement>((int)SCFoodTruckSceneTags.eFTItemNameBoardHolder, false);
					lItemNameBoardControlElement.AddTarget(NameBoardTapEnded, CTouchEventType.CTouchEnd);
					
					CTextImageElement lItemNameTextElement = lItemNameBoardContentElement.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eFTItemNameText, true);
					lItemNameTextElement.SetShouldDisplayAsTexImage(true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(lItemNameTextElement, "cs_buy_name");
					lItemNameTextElement.SetText(itemInfo.mSellerName);
					
					inEle.UpdateLayerMask(inEle.gameObject.transform, inEle.gameObject.layer);
					
					lItemNameBoardElement.Release();
				}
				else
				{
					lSoldItemNameBoardControl.renderElement.SetIsVisible(false);
				}

				CTextImageElement lCoinValueLabel = inEle.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eSoldCoinValueText,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lCoinValueLabel, "cs_coin_val");
				lCoinValueLabel.SetText(itemInfo.mSalePrice.ToString());
				
				CTextImageElement lCountValueLabel = inEle.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eSoldItemCountLabel,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lCountValueLabel, "cs_count_val");
				
				CRenderElement lSoldInfoElement = inEle.ChildWithTag((int)SCFoodTruckSceneTags.eSoldInfo);
				
				CTextImageElement lSoldTextElement = inEle.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eSoldTextElement,true);
				CTextImageElement lSoldOutTextElement = inEle.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eSoldOutTextElement,true);
				CRenderElement lSoldOutStampBoardElement = inEle.ChildWithTag((int)SCFoodTruckSceneTags.eSoldOutStampBoardElement);
				// The sold labels and the info block are raised 20 above their schema z-order.
				lSoldOutTextElement.renderElement.SetZOrder(lSoldOutTextElement.renderElement.GetZorder()+20);
				lSoldTextElement.renderElement.SetZOrder(lSoldTextElement.renderElement.GetZorder()+20);
				lSoldInfoElement.SetZOrder(lSoldInfoElement.GetZorder()+20);
				
				// Purchased items show the SOLD text and hide the stamp board. Any other status
				// shows the ALD_PURC text with the stamp and sends a sold-out slot event, which
				// happens again on every refill of that cell.
				if(itemInfo.mItemStatus == SCFoodTruckItemStatus.eSCFoodTruckItemStatePurchased)
				{
					lSoldOutTextElement.renderElement.SetIsVisible(false);
					lSoldOutStampBoardElement.SetIsVisible(false);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(lSoldTextElement, "cs_sold_text");
					lSoldTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SOLD"));
				}
				else
				{
					lSoldTextElement.renderElement.SetIsVisible(false);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(lSoldOutTextElement, "cs_sold_out_text");
					lSoldOutTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ALD_PURC"));
					
					SCEventManager.Instance.SendChefStore_FoodTruckSoldOutSlotEvent(currentItemEntity.GetEntityName(), itemInfo.mSaleCount, itemInfo.mSalePrice);
				}
				
				CRenderElement lItemGfxElement = inEle.ChildWithTag((int)SCFoodTruckSceneTags.eSoldItemGfx);
				lItemGfxElement.ClearGraphics();
				lItemGfxElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				if(currentItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					SCGameObjectManager.Instance.FillRecipeForElement(lItemGfxElement,itemInfo.mItermID,SCCookStates.eSCCookStateComplete,true);
				}
				else if(currentItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					lItemGfxElement.SetInfo(currentItemEntity);
					dialogScene.LoadEntityImageToElement(lItemGfxElement);
				}

				// The on-press element shows graphic 2 for sold cells, when it has at least three
				// graphics.
				CRenderElement lOnPressElement = inEle.ChildWithTag((int)SCFoodTruckSceneTags.eOnPress);
				if(lOnPressElement != null && lOnPressElement.GetGraphics().Count > 2)
				{
					lOnPressElement.SetCurrentGraphicsIndex(2);
				}

				lCountValueLabel.SetText(itemInfo.mSaleCount.ToString()+"x");
			}

			// Both branches end here: the highlight is hidden, and the touch rect gets tap
			// handlers only for items kept for sale, so sold cells cannot start a purchase.
			CRenderElement lItemGFXHighlightElement = inEle.ChildWithTag((int)SCFoodTruckSceneTags.eSoldHighlight);
			if(lItemGFXHighlightElement!=null)
			{
				lItemGFXHighlightElement.ClearGraphics();
				lItemGFXHighlightElement.SetIsVisible(false);
			}
			
			//Enable the header touch events.
			CControlElement lTouchControlElement = inEle.ChildWithTag<CControlElement>((int)SCFoodTruckSceneTags.eTouchRect,true);
			if(lTouchControlElement != null)
			{
				lTouchControlElement.renderElement.ClearGraphics();
				lTouchControlElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				if(itemInfo.mItemStatus == SCFoodTruckItemStatus.eSCFoodTruckItemStateKeptForSale)
				{
					lTouchControlElement.AddTarget(ListItemTapBegin, CTouchEventType.CTouchBegin);
					lTouchControlElement.AddTarget(ListItemTapEnded, CTouchEventType.CTouchEnd);
					lTouchControlElement.AddTarget(ListItemTapCanceled, CTouchEventType.CTouchCancelled);
				}
			}
		}
		
		public void UpdateSellerImages()
		{
			// Refills every cell whose item has a seller image, locating each cell by row and
			// column as UpdateItemAtIndex does and restoring its frame afterwards. The itemOrder.x
			// check avoids dividing by zero for the (0, 0) grid that ListElementItemOrder returns
			// when there are no items and no ads.
			int totalItems = SCFoodTruckManager.Instance.GetFoodTruckItemCount();

			CRenderElement menuRenderElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.ePopUp);
			CListElement listElement = menuRenderElement.ChildWithTag<CListElement>((int)SCFoodTruckSceneTags.eList, true);

			CPoint itemOrder = listElement.GetItemOrder();
			if(itemOrder.x>0)
			{
				for(int i=0;i<totalItems;++i)
				{
					SCFoodTruckItemInfo itermInfo = SCFoodTruckManager.Instance.GetFoodTruckInfo(i);	
					if(itermInfo!=null && itermInfo.mSellerFBImageRef!=null )
					{
						CPoint inURect = CGeometry.CPointMake((float)(Math.Floor((double)(i/itemOrder.x))), (i)%(int)(itemOrder.x));
						CRenderElement itemBoardElement =  listElement.GetObjectAtIndex((int)inURect.y,(int)inURect.x);
						CRect itemElementRect = itemBoardElement.GetFrame();
						//Update the element details.
						FillItemInfoForElement(itemBoardElement,i);
						//Restore the previous frame.
						itemBoardElement.SetFrame(itemElementRect);
					}
				}
			}
		}

		/// <summary>
		/// Fills the native ad info for element.
		/// </summary>
		/// <param name='inEle'>
		/// In ele.
		/// </param>
		/// <param name='inNativeAdInfo'>
		/// In native ad info.
		/// </param>
		private void FillNativeAdInfoForElement (CRenderElement inEle, SCNativeAdInfo inNativeAdInfo)
		{
			// The ad info is stored on the cell before anything else, so even a null info is
			// written. Only a non-null info loads the list_native_ad_icon schema, hooks the three
			// ad tap handlers, starts loading the icon texture and styles the sponsored label.
			if (inEle != null)
			{
				inEle.SetInfo(inNativeAdInfo);
				if (inNativeAdInfo != null)
				{
					SCUserInterfaceScene lScene = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
					SCSchemaManager.Instance.LoadSceneSchemaForElement(inEle, lScene.renderScene, "main_ui/list_native_ad_icon");
					inEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					inEle.SetIsVisible(true);
					inEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
					inEle.ClearGraphics();

					// The icon, touch element, highlight and sponsored text are looked up by tag
					// in the schema just loaded, so that load must come first.
					SCNativeAdIcon lIcon = inEle.ChildWithTag<SCNativeAdIcon>((int)SCFoodTruckSceneTags.eNativeAdIcon, true);
					CControlElement lIconTouchElement = inEle.ChildWithTag<CControlElement>((int)SCFoodTruckSceneTags.eIconTouchElement, true);
					CRenderElement lGFXHighlightElement = inEle.ChildWithTag((int)SCFoodTruckSceneTags.eGFXHighlightElement);
					CTextImageElement lSponsoredTextElement = inEle.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eFTFacebookNativeAdSponsoredTextElement, true);
					lIconTouchElement.renderElement.ClearGraphics();
					lIconTouchElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					lIconTouchElement.AddTarget(NativeAdListItemTapBegin, CTouchEventType.CTouchBegin);
					lIconTouchElement.AddTarget(NativeAdListItemTapEnded, CTouchEventType.CTouchEnd);
					lIconTouchElement.AddTarget(NativeAdListItemTapCanceled, CTouchEventType.CTouchCancelled);
					
					SCAdManager.Instance.LoadNativeAdIconTexture(inNativeAdInfo, lIcon);
					
					lGFXHighlightElement.ClearGraphics();
					lGFXHighlightElement.SetIsVisible(false);
					
					SCTextConfigManager.Instance().ApplyConfigToTextElement(lSponsoredTextElement, "slt_fnad_spnsd");
				}
			}
		}
		
		public void CloseDialog()
		{
			// Closes through the dialog controller, then parks the first game object of the
			// current truck type, cast to SCVehicle. The close button, leave button, background
			// tap and profile visit all close through here.
			dialogScene.CloseDialog();
			
			List<SCGameObject> currentTruck = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCFoodTruckManager.Instance.GetCurrentFoodTruckType());
			if(currentTruck.Count>0)
			{
				SCVehicle foodTruckObject = (SCVehicle)currentTruck[0];
				if(foodTruckObject != null)
				{
					foodTruckObject.SetParkOn();
				}
			}
		}
		
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			// Returns the grid shape and rebuilds the ad slot map. Ad slots are appended after the
			// sale items: with 5 items and the first ad available, index 5 maps to that ad's id
			// and the count becomes 6. iPads may add a second ad and use two columns, so 7 entries
			// give (2, ceil(3.5)) = (2, 4); phones use one column, so 6 entries give (1, 6).
			CPoint itemOrder = CGeometry.CPointMake(0, 0);
			
			int totalItems = SCFoodTruckManager.Instance.GetFoodTruckItemCount();
			
			//{ Native Ad
			this.mNativeAdIndexIdInfos.Clear();
			// The map was just cleared, so GetItemAtIndex never sees slots from an earlier count;
			// the ad with id 8 takes the first slot after the items when the ad manager allows it.
			SCNativeAdInfo lNativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithId(8);
			if (SCAdManager.Instance.CanShowNativeAd(lNativeAdInfo))
			{
				mNativeAdIndexIdInfos[totalItems] = lNativeAdInfo.GetId();
				totalItems++;
			}
			
			if (SCUtilities.IsDeviceIPad())
			{	
				// Only iPads check the second ad, with id 9, which takes the next free slot.
				lNativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithId(9);
				if (SCAdManager.Instance.CanShowNativeAd(lNativeAdInfo))
				{
					mNativeAdIndexIdInfos[totalItems] = lNativeAdInfo.GetId();
					totalItems++;
				}
			}
			// Native Ad }
			
			if(totalItems > 0)
			{
				if(SCUtilities.IsDeviceIPad())
				{
					itemOrder = CGeometry.CPointMake(2, (float)Math.Ceiling(totalItems/2.0f));
				}
				else
				{
					itemOrder = CGeometry.CPointMake(1, totalItems);
				}
			}
			return itemOrder;
		}
	
		/// <summary>
		/// Delegate entry for one cell; it passes straight through to GetItemAtIndex.
		/// </summary>
		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			CRenderElement lItem = null;
			lItem = GetItemAtIndex(inX,inY);
			return lItem;
		}
	
		/// <summary>
		/// Every cell, ad cells included, is sized from the list_sale_item schema.
		/// </summary>
		public CSize ListElementItemSize(CListElement inListElement)
		{
			CSize itemSize = CGeometry.CSizeMake(0, 0);
			//We need the scaledSize for the items.
	   		itemSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/list_sale_item");
			return itemSize;
		}

		/// <summary>
		/// Refreshes the countdown and its cash price with the same remaining-time formula as
		/// SpeedUpReload, so the shown price matches what the leave button would charge at that
		/// moment. When time is up, the cash text is set to 0 and the ready text replaces the
		/// countdown.
		/// </summary>
		public void UpdateScene(System.Object inObject)
		{
		    double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
		    double lastLoadTime = SCFoodTruckManager.Instance.GetItemLastLoadTime();
		    int timeToDisplay = SCFoodTruckConfigManager.Instance.GetFoodTruckDisplayTime();
		    CTextImageElement lTimeElement = renderElement.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eFTTimeHolderText);
		    CTextImageElement lCashTimeElement = renderElement.ChildWithTag<CTextImageElement>((int)SCFoodTruckSceneTags.eCashTextHolder);
		    string timeString = string.Empty;
		    int diffTime = timeToDisplay - (int)(currentTime - lastLoadTime);
		    int amount = 0;
		    if(diffTime <= 0)
		    {
		        timeString = SCUtilities.GetShortStringForTime(0);
				CControlElement lLeaveElementControl = renderElement.ChildWithTag<CControlElement> ((int)SCFoodTruckSceneTags.eLeaveButton);
		        // The active flag is true only until the first expired update hides the leave
		        // button, cash text and leave element, so later updates skip the hiding and only
		        // rewrite the texts.
		        if(lLeaveElementControl.GetIsActive())
				{
					lLeaveElementControl.SetIsActive(false);
					lLeaveElementControl.renderElement.SetIsVisible(false);
					lCashTimeElement.renderElement.SetIsVisible(false);
					CRenderElement lLeaveFTElement = renderElement.ChildWithTag((int)SCFoodTruckSceneTags.eLeaveElement);
					lLeaveFTElement.SetIsVisible(false);
				}
		        lCashTimeElement.SetText(CUtilities.CStringWithFormat("%d", amount));
		        string lLanguageRefText = CLocalizationManager.Instance().GetLocalizedStringForKey("FT_TRUCK_READY");
				lTimeElement.SetText(lLanguageRefText);
		    }
		    else{
		        timeString = SCUtilities.GetShortStringForTime(diffTime);
		        amount = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)diffTime, SCTimeLinearType.eSCPurposeGeneral);
		        lCashTimeElement.SetText(CUtilities.CStringWithFormat("%d", amount));
		        string lLanguageRefText = CLocalizationManager.Instance().GetLocalizedStringForKey("FT_TRUCK_LEAVES_IN");
				// The localized prefix and the short time string are joined with no separator.
				lTimeElement.SetText(lLanguageRefText + timeString);
		    }
		}
	}
}
