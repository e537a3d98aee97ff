/*
 * Runs the dialog shown when a delivery order arrives, offering up to three bundles of the ordered
 * entity, each with a count and a coin price. From there the player can buy a bundle, discard the
 * order or visit a seller's restaurant. SetupScene reads the ordered entity id, builds
 * mOrderedItemInfo and reloads a one-column list whose delegate methods turn each entry into a
 * cell. A list tap goes to BuyItem, which checks storage room and coins, moves goods and coins,
 * puts the order-now state into a break and closes the dialog after a delay. Discard takes the
 * short-break path with no purchase, and a tap on a seller's name board goes to
 * VisitProfileAtIndex, which sets mIsVisiting so later list taps are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent( typeof( SCDialogScene ) ) ] 
	public class SCOrderDeliveredScene : MonoBehaviour, CListElementDelegate
	{
		#region Properties
		
		/// <summary>
		/// Tag of the group looked up inside the loaded player-visit animation to reach its picture
		/// and name children.
		/// </summary>
		private const int								kPlayerVisitAnimGroupTag = 1027;
		
		/// <summary>
		/// Id of the entity on order; Awake gives it a default that GetOrderedItem replaces during
		/// SetupScene.
		/// </summary>
		private int										mOrderedEntityId;

		/// <summary>
		/// One entry per list row, rebuilt by GetOrderedItemInfo; the list's row index is used
		/// directly as the index into it.
		/// </summary>
		private List<SCOrderNowItemInfo>				mOrderedItemInfo;	
		
		internal CRenderElement 						renderElement;        
		internal SCDialogScene							dialogScene;
		
		/// <summary>
		/// Set once a seller visit starts; while true, list touches no longer trigger a purchase,
		/// and only Awake sets it back to false.
		/// </summary>
		private bool									mIsVisiting;
		
		#endregion
		
		#region Initialization
		
		private void Awake()
		{
			renderElement  = gameObject.GetComponent<CRenderElement>();
			dialogScene	   = gameObject.GetComponent<SCDialogScene>();
			
			dialogScene.m_SetupScene = new SetupSceneOverride( this.SetupScene );
			
			mOrderedEntityId = (int)SCGameEntities.eSCEdwardBorschEntityID;
			mOrderedItemInfo = new List<SCOrderNowItemInfo>();
			
			// Lets a tap outside the dialog close it.
			dialogScene.CanCloseDialogForOutsideTap = true;
			
			mIsVisiting 			= false;
		}
		
		public void SetupScene()
		{
			dialogScene.SetupScene();

			// GetOrderedItem must run before GetOrderedItemInfo, which looks the entity up by
			// mOrderedEntityId, and both must run before ReloadData below, whose cells read
			// mOrderedItemInfo.
			GetOrderedItem();

			GetOrderedItemInfo();

			CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveredSceneTags.kDiscardTextTag, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "ord_del_discard" );

			textElement = renderElement.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveredSceneTags.kHeaderTxt, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "food_service_hdr" );

			CRect frame = textElement.renderElement.GetFrame();

			// On non-iPad devices the header font shrinks by 8 and the label moves 20 down, so a
			// 40-point font becomes 32; the frame is written back on every device, unchanged on
			// iPad.
			if( !SCUtilities.IsDeviceIPad() && textElement != null )
			{
				textElement.SetFontWithSize( textElement.GetFontName() , textElement.GetFontSize() - 8, true );
				frame.origin.y += 20;
			}
			
			textElement.renderElement.SetFrame( frame , false );

			renderElement.ChildWithTag( (int)SCOrderDeliveredSceneTags.EdwardsImage ).SetScaleValue( CGeometry.CPointMake( 1.0f,1.0f) );

			CListElement listElement = renderElement.ChildWithTag<CListElement>( (int)SCOrderDeliveredSceneTags.kListViewOrderNow, true );
			listElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			// On iPad both inner and border padding become 10; other devices keep the schema's
			// padding.
			if( SCUtilities.IsDeviceIPad() )
			{
				listElement.SetHorizontalPadding( 10 );
				listElement.SetHorizontalBorderPadding( listElement.GetHorizontalPadding() );
				listElement.SetVerticalPadding( 10 );
				listElement.SetVerticalBorderPadding( listElement.GetVerticalPadding() );
			}
			
			listElement.SetCanScroll ( false );				
			listElement.SetDelegate( this );
			listElement.controlElement.AddTarget(new CControlElement.TouchHandler(ListElementTouchEndEvent), CTouchEventType.CTouchEnd);
			listElement.ReloadData( false , 500 , false , 0.3f );
		}
		
		public void ListElementTouchEndEvent( System.Object obj )
		{
			// A tap counts only when the touched control's game object carries a CListElement and
			// no visit has started.
			CListElement listElement = ((CControlElement)obj).gameObject.GetComponent<CListElement>();
			
			if( listElement != null && !mIsVisiting )
			{
				SCAudioManager.SC_PLAY_SFX( "tap" );
				BuyItem();
			}
		}
		
		#endregion
		
		#region Handle Button actions
		
		public void HandleButtonAction( int inButtonTag )
		{
			switch( inButtonTag )
			{
				case (int)SCOrderDeliveredSceneTags.kCloseButton:
				{
					dialogScene.CloseDialog();
					break;
				}
				
				case (int)SCOrderDeliveredSceneTags.kDiscardButton:
				{
					// Discarding ends the order with no purchase: the state becomes the short rest
					// break, the break clock starts now, the ordered item is set to 0 and the
					// stored order info is removed.
					SCUserDetailsManager.Instance.SetOrderNowState( (int)SCOrderNowState.eSCOrderNowStateRestInShortBreak );
					SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToTakeRest();
					SCUserInterfaceManager.Instance().GetGameScene().UpdateCallBooth();
					SCUserDetailsManager.Instance.SetOrderNowBreakStartTime( SCGameTimeManager.Instance().GetCurrentTime() );
					SCUserDetailsManager.Instance.SetOrderedItem( 0 );
					SCOrderNowManager.Instance.RemoveOrderItemInfo();
					
					// Controls are disabled at once because the dialog closes only 0.5 seconds
					// later, and a tap in between would still reach the handlers.
					DisableAllControls();
					
					renderElement.PerformSelectorAfterDelay( new CSelector( dialogScene.CloseDialog ), 0.5f );
					
					break;
				}
			}
		}
		
		#endregion
		
		#region User State / Info
		
		public void NameBoardTapEnded( System.Object obj )
		{
			CListElement listElement = renderElement.ChildWithTag<CListElement>( (int)SCOrderDeliveredSceneTags.kListViewOrderNow, true );
			CPoint itemOrder = listElement.GetItemOrder();
			CPoint curIndex = listElement.GetCurrentIndex();
			
			// With one column, itemOrder.x is 1, so the index reduces to the row; for example, row
			// 2 gives 0 + 2 * 1 = 2.
			int i =(int)(curIndex.x + curIndex.y*itemOrder.x);
			
			if( i >= 0 )
			{
				VisitProfileAtIndex( i );
			}
		}
		
		public void VisitProfileAtIndex( int inIndex )
		{
			int countItemInfo = mOrderedItemInfo.Count;

			// Indexes past the list are ignored, and only entries with a non-empty seller id start
			// a visit.
			if( inIndex < countItemInfo )
			{
				SCOrderNowItemInfo itemInfo = mOrderedItemInfo[inIndex];
				
				if( itemInfo.mSellerId.Length > 0 )
				{	
					SCUserStateManager.Instance.SetVisitSource( SCFriendVisitSource.eSCFriendVisitSourceOrderNow );
					
					SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

					SCUserStateManager.Instance.SetFriendName( itemInfo.mSellerName );
				
					CListElement listElement = renderElement.ChildWithTag<CListElement>( (int)SCOrderDeliveredSceneTags.kListViewOrderNow, true );
					// The list is disabled and mIsVisiting set before the dialog closes, so no
					// purchase can start during the visit.
					listElement.SetListEnable(false);
					
					UIScene.ShowFriendRestaurantWithID( itemInfo.mSellerId );
					mIsVisiting = true;

					dialogScene.CloseDialog();
				}
			}
		}
		
		public void DisableAllControls()
		{
			CListElement listElement = renderElement.ChildWithTag<CListElement>( (int)SCOrderDeliveredSceneTags.kListViewOrderNow, true );
			listElement.controlElement.SetIsActive(false);
			
			CControlElement discardBtns = renderElement.ChildWithTag<CControlElement>( (int)SCOrderDeliveredSceneTags.kDiscardButton, true );
			discardBtns.SetIsActive(false);
		}
		
		public void BuyItem( System.Object inObject = null )
		{
			CListElement listElement = renderElement.ChildWithTag<CListElement>( (int)SCOrderDeliveredSceneTags.kListViewOrderNow, true );
			CPoint itemOrder = listElement.GetCurrentIndex();
			
			// With one column, x is 0 and x + y is the row index; a negative result skips the
			// purchase.
			int i =(int)(itemOrder.x + itemOrder.y);
			
			if( i >= 0 )
			{			
				SCOrderNowItemInfo itemInfo = mOrderedItemInfo[i];
				int itemCount = itemInfo.mSaleCount;
				
				bool canAddItem = false;
				int currentCount;
				int maxCount;
				int countCheck;
				
				SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity( (uint)mOrderedEntityId );
				SCGameEntityTypes entityType = entity.GetEntityType();
				
				SCStorageSubTypes storageType = SCStorageSubTypes.eSCStorageTypeNone;
				
				// Only recipes and farm items have a capacity check; for any other type canAddItem
				// stays false and the storage-full dialog opens with eSCStorageTypeNone.
				if( entityType == SCGameEntityTypes.eSCGameEntityTypeRecipe )
				{
					currentCount = SCGameStateManager.Instance.GetAvailableRecipeCount();
					maxCount = SCGameStateManager.Instance.GetMaxAvailableRecipeCount();
					// Room is needed for the whole bundle: 45 held plus 8 ordered against a limit
					// of 50 gives 53 > 50, so the purchase is refused.
					countCheck = currentCount + itemCount;
					canAddItem = countCheck <= maxCount;
					
					storageType = SCStorageSubTypes.eSCStorageTypePantry;
				}
				else if( entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
				{
					currentCount = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
					maxCount = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
					countCheck = currentCount + itemCount;
					canAddItem = countCheck <= maxCount;
					
					storageType = SCStorageSubTypes.eSCStorageTypeWoodenCabinet;
				}
				
				if( canAddItem )
				{
					int amountForSale = itemInfo.mSalePrice;
					int coinsOwned = SCUserDetailsManager.Instance.GetCoinsCount();

					// Coins must cover the full price, which may include the level bonus added in
					// GetOrderedItemInfo.
					if( coinsOwned >= amountForSale )
					{
						if( entityType == SCGameEntityTypes.eSCGameEntityTypeRecipe )
						{
							SCGameStateManager.Instance.AddCookedRecipe( (uint)mOrderedEntityId, itemInfo.mSaleCount );
							
							SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
						}
						else if( entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
						{
							SCGameStateManager.Instance.AddAvailableIngredient( (uint)mOrderedEntityId, itemInfo.mSaleCount );
						}
						
						// After the goods are added, the order-now state moves into the normal
						// break with its start time set to now, the ordered item is set to 0 and
						// the stored order info is removed.
						SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
						SCUserDetailsManager.Instance.SpendCoins( amountForSale );
						SCUserDetailsManager.Instance.SetOrderNowState( (int)SCOrderNowState.eSCOrderNowStateTakeInBreak );
						SCUserInterfaceManager.Instance().GetGameScene().UpdateCallBooth();
						SCUserDetailsManager.Instance.SetOrderNowBreakStartTime( SCGameTimeManager.Instance().GetCurrentTime() );
						SCUserDetailsManager.Instance.SetOrderedItem( 0 );
						SCOrderNowManager.Instance.RemoveOrderItemInfo();						
						
						SCEventManager.Instance.SendCoinSinksByLevelEvent((int) SCEventCoinSinksByLevel.eSCEventCoinSinksByLevelAttributeSinkJoeDelivery, amountForSale);
						SCEventManager.Instance.SendOrderNowPurchaseEvent( entity.GetEntityName(), itemCount);
						
						// The collection effect starts at the tapped cell's centre: a touch rect
						// at (100,200) sized 80 by 60 gives (140,230), which GetUIPoint converts
						// to UI space.
						CRenderElement itemElement = listElement.GetObjectAtIndex((int)itemOrder.x, (int)itemOrder.y);
						CRect tapRect = itemElement.GetTouchRect();
						CPoint worldPoint = tapRect.origin;
						worldPoint.x += tapRect.size.width/2;
						worldPoint.y += tapRect.size.height/2;
						
						CPoint uiPoint = SCUserInterfaceManager.Instance().GetUIPoint( worldPoint );
						
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI( entity, uiPoint, itemCount );

						// The list is hidden and controls disabled right away; the delivery guy is
						// sent to rest after 1 second and the dialog closes after 2.
						listElement.renderElement.SetIsVisible(false);
						
						DisableAllControls();
						
						SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
						
						CTimeManager.Instance().PerformSelectorOnObjectAfterDelayWithObject( new CSelector(tileMapScene.MoveDeliveryGuyToTakeRest), 
																							 SCUserInterfaceManager.Instance().GetGameScene(), 1.0f, null );
						
						renderElement.PerformSelectorAfterDelay( new CSelector( dialogScene.CloseDialog ), 2.0f );
						
						// Each of the three big-spender achievements receives the amount spent.
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBigSpender_I, amountForSale);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBigSpender_II, amountForSale);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBigSpender_III, amountForSale);
					}
					else
					{
						// When coins fall short, BuyItem itself is passed to the out-of-currency
						// dialog as its selector, and nothing is bought or spent here.
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog( SCCurrencyType.eSCCurrencyCoins, (uint)amountForSale,
																										   new CSelectorWithParam( this.BuyItem ), null );
					}
				}
				else
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog( (int)storageType, true );
				}
			}
		}
		
		public void GetOrderedItem()
		{
			mOrderedEntityId = SCUserDetailsManager.Instance.GetOrderedItem();
		}
		
		public void GetOrderedItemInfo()
		{
			// Cleared first so a repeated setup does not append a second set of rows.
			mOrderedItemInfo.Clear();
			
			int itemCount = 0;
			
			SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity( (uint)mOrderedEntityId );
			List< SCOrderNowItemInfo > listItemInfo = SCOrderNowManager.Instance.GetOrderItemInfoList();
			int countItemInfo = listItemInfo.Count;
			
			// Builds three tiers; Random.Range with ints excludes its upper bound, so the counts
			// run 1 to 3, 4 to 7 and 8 to 10.
			for ( int i = 0; i < 3; i++ )
			{
				switch ( i ) 
				{
					case 0:
					{
						itemCount = 1;

						int rngPrice = UnityEngine.Random.Range(0, 3);

						itemCount += rngPrice;
					}
					break;
					
					case 1:
					{
						itemCount = 4;
						
						int rngPrice = UnityEngine.Random.Range(0, 4);
						itemCount += rngPrice;
					}
					break;
					
					case 2:
					{
						itemCount = 8;
						
						int rngPrice = UnityEngine.Random.Range(0, 3);
						itemCount += rngPrice;
					}
					break;
						
					default:
						break;
				}
				
				// A missing entity yields no rows at all, which leaves the list empty.
				if( entity != null )
				{
					SCOrderNowItemInfo itemInfo = new SCOrderNowItemInfo();

					int extraSalePercent = SCGameVariablesConfigManager.Instance().GetJoeExtraPercentToAdd();
					int extraSaleLevel = SCGameVariablesConfigManager.Instance().GetJoeExtraPercentLevel();
					
					int currentLevelNum = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();					
			
					// Where the order-now manager has an entry for this tier, its count, price and
					// seller are copied and the random count goes unused. Otherwise the random
					// count is priced at the entity's maximum sale price per unit, so 5 units at
					// 12 coins give 60.
					if( i < countItemInfo )
					{
						SCOrderNowItemInfo item = listItemInfo[i];
						itemInfo.mItemID = item.mItemID;	
						itemInfo.mItemSlotId = item.mItemSlotId;	
						itemInfo.mSaleCount = item.mSaleCount;	
						itemInfo.mSalePrice = item.mSalePrice;

						// From the configured level on, a copied price gains a percentage
						// truncated to int: 20 percent of 150 adds 30 for 180, while 15 percent of
						// 7 gives 1.05, which truncates to 1.
						if( currentLevelNum >= extraSaleLevel )
						{
							itemInfo.mSalePrice += (int)( extraSalePercent / 100.0f * item.mSalePrice );
						}

						itemInfo.mSellerFBId = item.mSellerFBId;	
						itemInfo.mSellerFBImageRef = item.mSellerFBImageRef;
						itemInfo.mSellerId = item.mSellerId;	
						itemInfo.mSellerName = item.mSellerName;	
					}
					else
					{
						itemInfo.mSaleCount = itemCount;	
						itemInfo.mSalePrice = itemCount * entity.GetMaximumSalePrice();
					}
				
					mOrderedItemInfo.Add( itemInfo );
				}
			}
		}
		
		private CRenderElement GetItemAtIndex( int inX, int inY )
		{
			CRenderElement returnTableViewCell = null;
			
			// With one column, x is 0 and the sum is the row; rows past the list return null.
			int index = inX + inY;
			
			if( index < mOrderedItemInfo.Count )
			{
				returnTableViewCell = new GameObject().AddComponent<CRenderElement>();
				
				SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				SCSchemaManager.Instance.LoadSceneSchemaForElement( returnTableViewCell, UIScene.renderScene, "main_ui/delivered_list_item" );
				returnTableViewCell.UpdateChildList( dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				returnTableViewCell.SetIsVisible(true);
				returnTableViewCell.SetColor(SCDefaults.SC_CLEAR_COLOR);
				returnTableViewCell.ClearGraphics();
				
				SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity( (uint)mOrderedEntityId );
				
				if( entity != null )
				{					
					CRenderElement elementGraphics = returnTableViewCell.ChildWithTag( (int)SCOrderDeliveredSceneTags.kItemImage );
					elementGraphics.SetIsVisible( true );
					
					// Recipes are drawn in their completed cook state; farm items use the
					// ingredient image folder joined with the entity's ingredient image name.
					if( entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
					{
						elementGraphics.SetColor( SCDefaults.SC_CLEAR_COLOR );
						SCGameObjectManager.Instance.FillRecipeForElement( elementGraphics, (int)entity.GetEntityID(), SCCookStates.eSCCookStateComplete, true );
					}
					else if( entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
					{
						string imgPath = SCGameEntityManager.Instance.GetImagePath( SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
						string imageName = imgPath + "/" + entity.GetIngredientImageName();

						List< string > listGraph = new List<string>();
						listGraph.Add( imageName );

						elementGraphics.SetGraphics( listGraph );
					}
					
					SCOrderNowItemInfo itemInfo = mOrderedItemInfo[index];
					
					CRenderElement orderNowBoardsElement = returnTableViewCell.ChildWithTag((int)SCOrderDeliveredSceneTags.kOrderNowBoards);
					orderNowBoardsElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

					CControlElement nameBoardElement = returnTableViewCell.ChildWithTag<CControlElement>( (int)SCOrderDeliveredSceneTags.kPlayerVisitGroup, true );

					// Rows without a seller hide the name board. Rows with one get the looping
					// visit animation, the seller's picture (or a clear colour when there is no
					// texture), the seller's name and a touch-end handler that opens the visit.
					if( itemInfo.mSellerId == null || itemInfo.mSellerId.Length == 0 )
					{
						nameBoardElement.renderElement.SetIsVisible(false);
					}
					else
					{
						CRenderScene renderScene = this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>();

						CAnimatorHelper visitAnimator = SCSchemaManager.Instance.LoadAnimationForElement( nameBoardElement.renderElement,
																										  renderScene,
																										  "ui/player_visit_anim",
																										  "",
																										  "assets/images/ui_graphics/chefs_store_ui",
																										  false,
																										  1,
																										  null );
						visitAnimator.AlwaysPlay = true;
						
						CRenderElement visitElement = nameBoardElement.renderElement.ChildWithTag( kPlayerVisitAnimGroupTag, false );
						CRenderElement fbImage = visitElement.ChildWithTag((int)SCOrderDeliveredSceneTags.kFBImage);
						fbImage.ClearGraphics();

						if( itemInfo.mSellerFBImageRef != null )
						{
							string fbId = itemInfo.mSellerFBId;
							Texture2D fbImageRef = itemInfo.mSellerFBImageRef;

							if( fbImageRef != null )
							{
								fbImage.UseTexture(fbImageRef);
							}
						}
						else
						{
							fbImage.SetColor(SCDefaults.SC_CLEAR_COLOR);
						}
						
						CTextImageElement userNameLabel = visitElement.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveredSceneTags.kUsername, true );
						SCTextConfigManager.Instance().ApplyConfigToTextElement( userNameLabel, "ord_del_sel_name" );
						userNameLabel.SetText ( itemInfo.mSellerName );
						
						nameBoardElement.AddTarget(new CControlElement.TouchHandler(this.NameBoardTapEnded), CTouchEventType.CTouchEnd);
					}
					
					CTextImageElement coinTxt = returnTableViewCell.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveredSceneTags.kItemPriceText, true );
					SCTextConfigManager.Instance().ApplyConfigToTextElement( coinTxt, "ord_del_coin" );
					// Price and count come from the row's entry, so the shown price is the one
					// BuyItem charges.
					coinTxt.SetText( itemInfo.mSalePrice.ToString() );
					
					CTextImageElement itemCountTxt = returnTableViewCell.ChildWithTag<CTextImageElement>( (int)SCOrderDeliveredSceneTags.kItemCountText, true );
					SCTextConfigManager.Instance().ApplyConfigToTextElement( itemCountTxt, "ord_del_cnt" );
					itemCountTxt.SetText( itemInfo.mSaleCount.ToString() );
				}
			}
			
			return returnTableViewCell;
		}
		
		#endregion
		
		#region CListElementDelegate Methods

		public CPoint ListElementItemOrder( CListElement inListElement )
		{
			CPoint itemOrder = CGeometry.CPointMake(0.0f,0.0f);
			
			uint items = (uint)mOrderedItemInfo.Count;
			// One column and one row per entry; three entries give (1,3).
			itemOrder = CGeometry.CPointMake( 1.0f, items );
			
			return itemOrder;
		}
		
		public CRenderElement ListElementItemAtIndex( CListElement inListElement, int inX, int inY )
		{
			CRenderElement returnTableViewCell = null;
			returnTableViewCell = GetItemAtIndex(inX,inY);
			
			return returnTableViewCell;
		}
		
		public CSize ListElementItemSize( CListElement inListElement )
		{
			CSize itemSize = CGeometry.CSizeMake(0,0);
			
			// Slot size comes from the same schema that GetItemAtIndex loads for each cell.
			itemSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/delivered_list_item");
			
			return itemSize;
		}
			
		#endregion
	}		
}
