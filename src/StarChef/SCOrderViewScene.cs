/*
 * Runs the order wheel's order panel, laying out up to ten order papers and six item holders as
 * tagged children and filling them from the pending orders of the selected wheel type.
 * InitializeOrderScene has to run first, because it loads the schemas and creates the mask and
 * glow elements that later calls look up by tag. Tapping a paper changes mCurrentOrderIndex and
 * redraws through ShowOrderDetails. A serve tap either starts the falling animation, whose end
 * callback removes the order and uses up stock, or opens an instant-serve dialog priced by
 * GetBypassCashCount, and mShouldTakeTapOnPaper blocks taps while a paper falls.
 */
namespace StarChef {
	using Neuron;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Unity adds a CControlElement when this component is attached, and Awake then fetches both
	/// that control and the CRenderElement from the same GameObject.
	/// </summary>
	[RequireComponent( typeof(CControlElement) )]
	public class SCOrderViewScene : MonoBehaviour {
		internal CRenderElement renderElement;
		internal CControlElement controlElement;
		/// <summary>
		/// Index into the pending-order list for mSelectedOrderWheelType, and also the offset from
		/// tag 5040 of the paper shown as selected. For example, index 3 is the paper tagged 5043.
		/// </summary>
		private	uint							mCurrentOrderIndex;
		/// <summary>
		/// Frame of the falling paper, saved before its anchor is moved and the fall animation
		/// runs, so that OrderPaperFallingAnimEnded can put the paper back where it was.
		/// </summary>
		private	CRect							mTempframe;
		/// <summary>
		/// Gate checked by ServeOrder and HandleTouchEndEvent. It is false from
		/// ShowOrderPaperFalling until the fall animation ends, so no tap can change the index
		/// while an order is being served.
		/// </summary>
		private	bool							mShouldTakeTapOnPaper;
		/// <summary>
		/// Chooses which wheel's orders, readiness and free waiters are queried. It also decides
		/// which achievement set is posted on serve.
		/// </summary>
		private	SCApplianceSubTypes				mSelectedOrderWheelType;
		/// <summary>
		/// True while this view has hidden the main UI's top menu and buttons. ShowOrderView and
		/// CloseOrderView use it so that each toggle happens only once.
		/// </summary>
		private	bool							mShouldShowControls;

		/// <summary>
		/// Left empty because Unity components get their state in Awake.
		/// </summary>
		public SCOrderViewScene() {
		}

		/// <summary>
		/// Set this before UpdateOrders, since every order lookup in this class is keyed by the
		/// stored type.
		/// </summary>
		public void SetOrderWheelType(SCApplianceSubTypes inType) {
			mSelectedOrderWheelType = inType;
		}

		/// <summary>
		/// Calls the detailed overload with shouldShow true and catches and drops any exception it
		/// throws. UpdateOrders therefore still reaches UpdateBoosterDetails when filling the view
		/// fails.
		/// </summary>
		public void ShowOrderDetails () {

			try {
				ShowOrderDetails (true);
			}
			catch (Exception) {
				
			}
			
		}

		/// <summary>
		/// Resets selection to the first order, enables taps and defaults to the ordinary order
		/// wheel. It also registers two callbacks that need matching teardown.
		/// </summary>
		void Awake () {
			renderElement = GetComponent<CRenderElement>();
			controlElement = GetComponent<CControlElement>();
			mCurrentOrderIndex = 0;
			mShouldTakeTapOnPaper = true;
			mSelectedOrderWheelType = SCApplianceSubTypes.eSCApplianceOrderWheel;
			mShouldShowControls = false;
			// Lets CanHandleTouchesBegan decide whether a touch belongs to this view before the
			// element handles it.
			renderElement.m_CanHandleTouchBegninOverride = new TouchHandlerOverride(CanHandleTouchesBegan);
			// Registers this object so that a booster pack offer ending refreshes the magic
			// animations. OnDestroy removes the registration.
			SCOfferManager.Instance.SetBoosterPackOfferDidEndTarget(this, new CSelector(BoosterPackOfferDidEnd));
		}

		/// <summary>
		/// Unregisters from the offer manager so that it never calls back into a destroyed
		/// component.
		/// </summary>
		public void OnDestroy() {
			SCOfferManager.Instance.RemoveBoosterPackOfferDidEndTarget(this);
		}

		/// <summary>
		/// One-time setup of every tagged child used later. The order papers use tags 5040 to 5049,
		/// the item holders 5050 to 5055, the bubble 4048, close 5058, serve 5059, the mask 61551
		/// and the glow 111111. Methods such as ShowOrderViewMask and ShowGlowForOrderPaper look
		/// these up without null checks, so they rely on this having run.
		/// </summary>
		public void InitializeOrderScene() {
			SCUserInterfaceScene aUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			// Ten paper slots, so at most ten pending orders can be displayed.
			// AddOrderXPAndCoinDetails hides the slots that have no order.
			for( int aTagIndex = 0; aTagIndex < 10; aTagIndex++ ) {
				CControlElement aOrderPaper = renderElement.ChildWithTag<CControlElement>(5040 + aTagIndex);
				SCSchemaManager.Instance.LoadSceneSchemaForElement( aOrderPaper.renderElement, aUserInterfaceScene.renderScene, "main_ui/order_wheel_order_paper", true );

				// Child touch ends go to the UI scene's handler, while the paper itself sends
				// CTouchEnd to this class's HandleTouchEndEvent, which reads the paper's tag.
				aOrderPaper.renderElement.UpdateChildList( null, aUserInterfaceScene.HandleTouchEndEvent  );
				aOrderPaper.renderElement.SetIsVisible( false );
				// Papers start hidden and inactive until AddOrderXPAndCoinDetails finds an order
				// for their slot.
				aOrderPaper.SetIsActive( false );
				aOrderPaper.AddTarget( HandleTouchEndEvent, CTouchEventType.CTouchEnd );
				// Child 4621 holds the "new" badge graphic. UpdateOrders sets its visibility per
				// order and ShowOrderDetails hides it on the selected paper.
				CRenderElement aStar = aOrderPaper.renderElement.ChildWithTag( 4621);
				aStar.ClearGraphics();
				aStar.SetGraphics( new List<string> {
						"assets/images/ui_graphics/menu_card/new_icon.png"
					} );
				aStar.UseLocalizedTexture( true );
				aStar.SetIsVisible( false );

				{
					// Tags 9969 and 9955 are optional per paper. Each is loaded, paused and hidden
					// here, and UpdateBoosterDetails later picks which one runs.
					CRenderElement aMagicAnim = aOrderPaper.renderElement.ChildWithTag(9969);
					if(aMagicAnim != null) {
					SCAnimationManager.Instance.LoadBoosterMagicAnimation( aMagicAnim );
					aMagicAnim.PauseAnimations();
					aMagicAnim.SetIsVisible( false );
					}
				}

				{
					CRenderElement aMagicAnim = aOrderPaper.renderElement.ChildWithTag(9955);
					if(aMagicAnim != null) {
					SCAnimationManager.Instance.LoadBoosterMagicAnimation( aMagicAnim );
					aMagicAnim.PauseAnimations();
					aMagicAnim.SetIsVisible( false );
					}
				}
			}

			// Six holder slots, matching the six order detail entries ShowOrderDetails can
			// display.
			for( int aTagIndex = 0; aTagIndex < 6; aTagIndex++ ) {
				CControlElement anItemHolder = renderElement.ChildWithTag<CControlElement>(5050 + aTagIndex, true);
				SCSchemaManager.Instance.LoadSceneSchemaForElement( anItemHolder.renderElement, aUserInterfaceScene.renderScene, "main_ui/order_wheel_holders", true );
				anItemHolder.renderElement.UpdateChildList( null, aUserInterfaceScene.HandleTouchEndEvent );
				anItemHolder.renderElement.ClearGraphics();
				anItemHolder.renderElement.SetIsVisible( false );

				// Adds a second CControlElement on the holder's container. ShowOrderDetails later
				// fetches it with GetComponent to toggle it together with the holder, so the
				// container must exist here.
				CControlElement aState = anItemHolder.renderElement.m_Container.gameObject.AddComponent< CControlElement>();
				aState.renderElement = anItemHolder.renderElement.m_Container;
				aState.SetIsActive( false );
				// Holders start dimmed to 0.6, the same alpha ShowOrderDetails gives to slots
				// beyond the dish count.
				anItemHolder.renderElement.SetAlpha( 0.6f );
				aState.renderElement.SetAlpha( 0.6f );
				anItemHolder.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
				anItemHolder.renderElement.m_Container.SetColor( SCDefaults.SC_WHITE_COLOR );

				// A touch begin opens the detail bubble and a cancel or end closes it, so the
				// bubble shows only while the holder is held.
				anItemHolder.AddTarget( ShowItemDetail, CTouchEventType.CTouchBegin);
				anItemHolder.AddTarget( HideItemDetail, CTouchEventType.CTouchCancelled);
				anItemHolder.AddTarget( HideItemDetail, CTouchEventType.CTouchEnd);
			}

			// Full-screen dimming mask centred on this element. For example, with this view 1024
			// wide and the UI scene 1136 wide, x = (1024 - 1136) / 2 = -56, so the mask overhangs
			// both sides equally.
			CRenderElement aOrderDetailViewMask = new GameObject().AddComponent<CRenderElement>();
			aOrderDetailViewMask.SetFrame(
				CGeometry.CRectMake(
					( renderElement.GetFrame().size.width - aUserInterfaceScene.renderElement.GetFrame().size.width ) / 2,
					( renderElement.GetFrame().size.height - aUserInterfaceScene.renderElement.GetFrame().size.height ) / 2,
					aUserInterfaceScene.renderElement.GetFrame().size.width,
					aUserInterfaceScene.renderElement.GetFrame().size.height
				)
			);
			aOrderDetailViewMask.SetTag( 61551 );
			aOrderDetailViewMask.SetColor( SCDefaults.SC_TRANS_BLACK_COLOR );
			// A Z order of 100 places the mask above the papers. HighlightCurrentOrders then
			// brings the item holders above it.
			aOrderDetailViewMask.SetZOrder( 100.0f);
			aOrderDetailViewMask.SetIsVisible( false );
			renderElement.AddChild( aOrderDetailViewMask );
			// Release is called only after AddChild, the same order followed for every element
			// this class creates.
			aOrderDetailViewMask.Release();

			// The item-detail bubble that ShowItemDetail positions above a holder and
			// HideItemDetail hides.
			CRenderElement itemDetailRender = renderElement.ChildWithTag(4048);
			SCSchemaManager.Instance.LoadSceneSchemaForElement( itemDetailRender, aUserInterfaceScene.renderScene, "main_ui/order_wheel_bubble", true );
			itemDetailRender.UpdateChildList( null, aUserInterfaceScene.HandleTouchEndEvent );
			itemDetailRender.SetIsVisible( false );
			itemDetailRender.SetColor( SCDefaults.SC_CLEAR_COLOR );
			itemDetailRender.m_Container.SetColor( SCDefaults.SC_WHITE_COLOR );

			CControlElement aCloseButton = renderElement.ChildWithTag<CControlElement>(5058, true);
			aCloseButton.renderElement.BringToFront();
			aCloseButton.SetIsActive( true );
			aCloseButton.AddTarget( HandleTouchEndEvent, CTouchEventType.CTouchEnd );

			// Serve starts inactive. ShowServeButton turns it on once an order is selected.
			CControlElement aServeButton = renderElement.ChildWithTag<CControlElement>(5059, true);
			aServeButton.SetIsActive( false );
			aServeButton.renderElement.SetIsVisible( true );
			aServeButton.AddTarget( HandleTouchEndEvent, CTouchEventType.CTouchEnd );

			// Optional waiter-busy label. Every use in this class checks it for null.
			CTextImageElement aWaiterBusyText =  renderElement.ChildWithTag<CTextImageElement>(8025, true);

			if( aWaiterBusyText != null) {
				SCTextConfigManager.Instance().ApplyConfigToTextElement( aWaiterBusyText, "or_scene_waiter_busy" );
				aWaiterBusyText.renderElement.SetIsVisible( false );
			}
				
			SCUserInterfaceManager.Instance().AddTransparentBG( renderElement );

			// The optional button tagged 114401 is wired to the same touch-end handler, which acts
			// only on tags 5058, 5040 to 5049 and 5059.
			CControlElement aSpeedUpTimeButton =  renderElement.ChildWithTag<CControlElement>(114401 , true);
			if( aSpeedUpTimeButton != null)
			aSpeedUpTimeButton.AddTarget( HandleTouchEndEvent, CTouchEventType.CTouchEnd );

			renderElement.ChildWithTag( 4041 ).SetIsVisible( false );
			renderElement.ChildWithTag( 5059 ).SetIsVisible( false );
			// Scaling y by -1 mirrors element 6012 vertically.
			renderElement.ChildWithTag( 6012 ).SetScaleValue( CGeometry.CPointMake( 1.0f, -1.0f ) );

			// The glow is created only when the first paper exists, and ShowGlowForOrderPaper and
			// ShowOrderPaperFalling assume it does.
			CRenderElement anHeaderUp =  renderElement.ChildWithTag( 5040, false);
			if (anHeaderUp != null) {
				// Sizes the glow in proportion to the paper height. A paper 152 high gives scale 1
				// and a 170 by 170 glow, while one 76 high gives 0.5 and 85 by 85.
				float aScaleFactor = anHeaderUp.GetFrame().size.height / 152f;

				CRenderElement aGlowImg  = new GameObject().AddComponent<CRenderElement>();
				aGlowImg.SetFrame( CGeometry.CRectMake( 0, 0, 170 * aScaleFactor, 170 * aScaleFactor) );
				aGlowImg.SetGraphics( new List<string> {
					"assets/images/ui_graphics/order_scene/order_paper_glow.png",
					null
				});
				aGlowImg.SetTag( 111111 );
				aGlowImg.SetIsVisible( false );
				renderElement.AddChild( aGlowImg );
				aGlowImg.Release();
			}

		}

		/// <summary>
		/// Centres the glow over paper 5040 + inIndex and draws it just behind that paper.
		/// </summary>
		public void ShowGlowForOrderPaper(int inIndex) {
			CRenderElement anOrderPaper = renderElement.ChildWithTag(5040 + inIndex, false);
			CRect anOrderPaperFrame = anOrderPaper.GetFrame();

			CRenderElement anOrderGlowImg  = renderElement.ChildWithTag(111111);
			anOrderGlowImg.SetIsVisible(true);
			// Uses the glow's current frame size, which was set once in InitializeOrderScene, so
			// the glow keeps the same size whichever paper it moves to.
			var anImageSize = anOrderGlowImg.GetFrame().size;

			/* set glow frame based on ticket frame and glow image size */
			anOrderGlowImg.SetFrame(
				CGeometry.CRectMake(
					anOrderPaperFrame.origin.x + ( anOrderPaperFrame.size.width - anImageSize.width) / 2,
					anOrderPaperFrame.origin.y + ( anOrderPaperFrame.size.height - anImageSize.height) / 2 + (20 * anImageSize.width / 170),
					anImageSize.width,
					anImageSize.height
				)
			);
			// Drawing one Z step below the paper puts the glow behind it, and Sort applies the new
			// order.
			anOrderGlowImg.SetZOrder( anOrderPaper.GetZorder() - 1 );
			renderElement.Sort();
		}

		/// <summary>
		/// Refreshes the panel. If the tutorial handler returns true it handles the update itself
		/// and papers and details are not refilled, but booster animations are refreshed either
		/// way.
		/// </summary>
		public void UpdateOrders() {
			bool aHandeled = SCTutorialManager.Instance().GetTutorialHandler().OrderViewSceneUpdateCallback(this);

			if(aHandeled == false) {
				AddOrderXPAndCoinDetails();
				ShowOrderDetails();
			}

			UpdateBoosterDetails();
		}

		/// <summary>
		/// Shows one paper per pending order in slots 0 to 9 with its XP, coins, ready star and new
		/// badge, and hides and deactivates the unused slots.
		/// </summary>
		public void AddOrderXPAndCoinDetails() {
			List<SCOrder> anOrders = SCOrderManager.Instance.GetPendingOrders( mSelectedOrderWheelType );

			// Tags 4042 and 6011 are shown only when there are more than five pending orders. With
			// five orders they stay hidden, and with six they appear.
			if(anOrders.Count <= 5) {
				renderElement.ChildWithTag(4042).SetIsVisible(false);
				renderElement.ChildWithTag(6011).SetIsVisible(false);
			} else {
				renderElement.ChildWithTag(4042).SetIsVisible(true);
				renderElement.ChildWithTag(6011).SetIsVisible(true);
			}

			for( int aTagIndex = 0; aTagIndex < 10; aTagIndex++ ) {
				// Slot aTagIndex shows anOrders[aTagIndex], so paper order follows the order
				// manager's list order.
				if(aTagIndex < anOrders.Count) {
					CControlElement anOrderPaper = renderElement.ChildWithTag<CControlElement>( 5040 + aTagIndex);
					if(anOrderPaper != null) {
						anOrderPaper.renderElement.SetIsVisible( true );
						anOrderPaper.SetIsActive( true );
						// Alpha and rotation are reset because the fall and tap animations may
						// have changed them on a reused paper.
						anOrderPaper.renderElement.SetAlpha(1.0f);
						anOrderPaper.renderElement.SetRotationAngle(0);
						// Reset Image 
						anOrderPaper.renderElement.ClearGraphics();
						List<string> aGraphicsList = new List<string>();
						aGraphicsList.Add("assets/images/ui_graphics/order_scene/order_paper.png");
						// Puts back the plain paper graphic in case ShowOrderDetails had switched
						// this slot to the "ready" graphic for an earlier selection.
						anOrderPaper.renderElement.SetGraphics( aGraphicsList );

						CTextImageElement aXPText = anOrderPaper.renderElement.ChildWithTag<CTextImageElement>(6050, true);
						if( aXPText != null) {
							SCTextConfigManager.Instance().ApplyConfigToTextElement(aXPText,"or_scene_xp");
							aXPText.SetText( anOrders[aTagIndex].GetXpPoints().ToString() );
							aXPText.renderElement.SetIsVisible( true );
							if( SCUtilities.IsDeviceIPad() == false ) 
								aXPText.SetFontWithSize( aXPText.GetFontName(), aXPText.GetFontSize(), false);
						}

						CTextImageElement aCoinText = anOrderPaper.renderElement.ChildWithTag<CTextImageElement>(6055, true);
						if( aCoinText != null) {
							SCTextConfigManager.Instance().ApplyConfigToTextElement(aCoinText,"or_scene_coin");
							aCoinText.SetText( anOrders[aTagIndex].GetCoinPoints().ToString() );
							aCoinText.renderElement.SetIsVisible( true );
							if( SCUtilities.IsDeviceIPad() == false ) 
								aCoinText.SetFontWithSize( aCoinText.GetFontName(), aCoinText.GetFontSize(), false);
						}

						CRenderElement aStar = anOrderPaper.renderElement.ChildWithTag(4051);
						if( aStar != null ) {
							// Readiness is asked of the order manager by slot index, so it depends
							// on the index matching anOrders.
							aStar.SetIsVisible( SCOrderManager.Instance.IsOrderReady( (uint)aTagIndex, mSelectedOrderWheelType ) );
						}

						CRenderElement aBoosterPackNewStar = anOrderPaper.renderElement.ChildWithTag(4621);
						if( aBoosterPackNewStar != null) {
							aBoosterPackNewStar.ClearGraphics();
							aBoosterPackNewStar.SetGraphics( new List<string> {
								"assets/images/ui_graphics/menu_card/new_icon.png"
							} );
							aBoosterPackNewStar.UseLocalizedTexture( true );
							// The badge follows IsNew. ShowOrderDetails calls SetAsTouched on the
							// selected order, which together with this flag decides later badge
							// visibility.
							aBoosterPackNewStar.SetIsVisible( anOrders[aTagIndex].IsNew() );
						}
					}
				} else {
					CControlElement anOrderPaper = renderElement.ChildWithTag<CControlElement>( 5040 + aTagIndex);
					if(anOrderPaper != null) {
						anOrderPaper.renderElement.SetIsVisible( false );
						anOrderPaper.SetIsActive( false );
					}
				}
			}
		}

		/// <summary>
		/// With shouldShow true it selects a valid order, highlights its paper and fills the six
		/// holders, then updates the serve button. With false it hides the holders and the serve
		/// button.
		/// </summary>
		public void ShowOrderDetails( bool shouldShow ) {
			
			CRenderElement aServeDetailView = renderElement.ChildWithTag( 4041);
			if( aServeDetailView != null)
				aServeDetailView.SetIsVisible( shouldShow );
			
			if(shouldShow == true) {
				List<SCOrder> anOrders = SCOrderManager.Instance.GetPendingOrders( mSelectedOrderWheelType );

				// The stored index can point past the list after an order is served or removed. In
				// that case the old ticket is reset, the glow moves to paper 0 and the selection
				// falls back to the first order. With 3 orders and index 3, the index becomes 0.
				if(mCurrentOrderIndex >= anOrders.Count ) {
					ResetOrderTicket( mCurrentOrderIndex );
					ShowGlowForOrderPaper( 0 );
					mCurrentOrderIndex = 0;
				}

				// Nothing is filled when there are no pending orders, and ShowServeButton is
				// skipped too.
				if(anOrders.Count > 0 && mCurrentOrderIndex >= 0 && mCurrentOrderIndex < anOrders.Count) {
					SCOrder anOrder = anOrders[ (int)mCurrentOrderIndex ];
					List<SCDeliverableItem> anOrderDetails = anOrder.GetOrderDetails();

					CControlElement anOrderPaper = renderElement.ChildWithTag<CControlElement>( 5040 + (int)mCurrentOrderIndex, false);
					if(anOrderPaper != null) {
						anOrderPaper.renderElement.ClearGraphics();
						List<string> aGraphicsList = new List<string>();
						// The selected paper uses the "ready" graphic, and ResetOrderTicket swaps
						// back the plain one when the selection moves.
						aGraphicsList.Add("assets/images/ui_graphics/order_scene/order_paper_ready.png");
						anOrderPaper.renderElement.SetGraphics( aGraphicsList );

						CRenderElement aNewStar = anOrderPaper.renderElement.ChildWithTag(4621);
						aNewStar.SetIsVisible( false );
						// Marks the order as seen by the player, which goes along with hiding its
						// new badge.
						anOrder.SetAsTouched();

						ShowGlowForOrderPaper( (int)mCurrentOrderIndex );

						uint aDishCount = (uint)anOrderDetails.Count;
						// Holders line up with order detail entries by position. Slot i shows
						// detail i, and slots at or beyond aDishCount are dimmed.
						for( int aTagIndex = 0; aTagIndex < 6; aTagIndex++ ) {
							CControlElement anItemHolder = renderElement.ChildWithTag<CControlElement>(5050 + aTagIndex, true);
							if( anItemHolder != null) {
								anItemHolder.renderElement.SetIsVisible( true );

								if( anItemHolder.renderElement.m_Container != null) {
									// Marking the container dirty makes it redraw after its alpha
									// and children change below.
									anItemHolder.renderElement.m_Container.SetIsDirty(true);
								}
								CControlElement itemImage = anItemHolder.renderElement.ChildWithTag<CControlElement>(5049, true);
								CTextImageElement itemCount = anItemHolder.renderElement.ChildWithTag<CTextImageElement>(6054, true);
								CTextImageElement itemTotalCount = anItemHolder.renderElement.ChildWithTag<CTextImageElement>(6055, true);
								CTextImageElement itemName = anItemHolder.renderElement.ChildWithTag<CTextImageElement>(6049, true);
								CRenderElement itemTick = anItemHolder.renderElement.ChildWithTag( 6056 );

								if(aTagIndex < aDishCount) {

									// Entries with a positive count are normal dishes, showing
									// cooked stock against the required count. Entries with count
									// 0 are handled in the else branch with an appliance picture
									// and the surprise text.
									if(anOrderDetails[aTagIndex].mCount > 0) {
										anItemHolder.SetIsActive( true );

										if( anItemHolder.renderElement.m_Container != null) {
											anItemHolder.renderElement.m_Container.gameObject.GetComponent<CControlElement>().SetIsActive(true);
										}

										anItemHolder.renderElement.SetAlpha(1.0f);
										if( anItemHolder.renderElement.m_Container != null) {
											anItemHolder.renderElement.m_Container.SetAlpha(1.0f);
										}
										// Find Limit for the given item
										int aCookStock = 0;
										// A recipe missing from the cooked-stock dictionary counts
										// as 0 in stock.
										Dictionary< uint, uint> aCookStockDict = SCGameStateManager.Instance.GetCookedRecipes();
										if(aCookStockDict.ContainsKey(anOrderDetails[aTagIndex].mRecipeID)) {
											aCookStock = (int)aCookStockDict[anOrderDetails[aTagIndex].mRecipeID];
										}
										SCGameEntity anEntity = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe, anOrderDetails[aTagIndex].mRecipeID );

										// Fill Images for the given recipe
										itemImage.renderElement.RemoveAllChilds(false);
										itemImage.renderElement.SetIsVisible( true );
										itemImage.SetIsActive( false );
										itemImage.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
										itemImage.renderElement.ClearGraphics();
										SCGameObjectManager.Instance.FillRecipeForElement( itemImage.renderElement, (int)anOrderDetails[aTagIndex].mRecipeID, SCCookStates.eSCCookStateComplete, true );

										// The tick appears and the normal quantity style is used
										// once stock covers the need. For example, stock 2 and
										// need 3 shows "2" in the red style with "/3" and no tick,
										// while stock 3 shows the tick.
										if(aCookStock >= anOrderDetails[aTagIndex].mCount) {
											itemTick.SetIsVisible( true );
											SCTextConfigManager.Instance().ApplyConfigToTextElement( itemCount, "or_scene_req_qty" );
										} else {
											itemTick.SetIsVisible( false );
											SCTextConfigManager.Instance().ApplyConfigToTextElement( itemCount, "or_scene_req_qty_red" );
										}

										itemCount.SetText( aCookStock.ToString() );
										itemCount.renderElement.SetIsVisible( true );

										SCTextConfigManager.Instance().ApplyConfigToTextElement( itemTotalCount, "or_scene_need_qty" );
										itemTotalCount.SetText( "/" + anOrderDetails[aTagIndex].mCount);
										itemTotalCount.renderElement.SetIsVisible( true );

										if(itemName != null) {
											SCTextConfigManager.Instance().ApplyConfigToTextElement( itemName, "or_scene_item_name" );
											// Add info
											itemName.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( anEntity.GetEntityName()));
											itemName.renderElement.SetIsVisible( true );
										}
									} else {
										// For a zero-count entry the picture is the first station
										// that makes the recipe. A recipe with no stations leaves
										// anApplianceEntity null and falls to the hidden-image
										// branch.
										SCGameEntity anEntity = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe, anOrderDetails[aTagIndex].mRecipeID );
										SCGameEntity anApplianceEntity = null;
										if(anEntity.GetStations().Count > 0) {
											anApplianceEntity = SCGameEntityManager.Instance.GetGameEntity((uint)anEntity.GetStations()[0]);

										}
										anItemHolder.SetIsActive( true );
										if( anItemHolder.renderElement.m_Container != null) {
											anItemHolder.renderElement.m_Container.gameObject.GetComponent<CControlElement>().SetIsActive(true);
										}
										anItemHolder.renderElement.SetAlpha(1.0f);
										anItemHolder.renderElement.m_Container.SetAlpha(1.0f);

										// Fill Images for the given appliance
										itemImage.renderElement.RemoveAllChilds(false);
										itemImage.renderElement.SetIsVisible( true );
										itemImage.SetIsActive( false );
										itemImage.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
										itemImage.renderElement.ClearGraphics();

										CSize imageSize = itemImage.renderElement.GetFrame().size;

										// A fresh element is sized to the item image frame. In
										// every branch it ends up as a child of itemImage and is
										// then released.
										CRenderElement applianceImage  = new GameObject().AddComponent<CRenderElement>();
										applianceImage.SetFrame( CGeometry.CRectMake( 0, 0, imageSize.width, imageSize.height ) );

										string aAppliancePath = SCGameEntityManager.Instance.GetImagePath( SCGameEntityTypes.eSCGameEntityTypeAppliance, 0 );

										if(anApplianceEntity != null) {
											aAppliancePath = aAppliancePath + "/" + anApplianceEntity.GetImageName( 0 );

											// The texture cache key is built from the appliance's
											// entity type, ID and image name, so each appliance
											// image is cached once.
											string aKey = CUtilities.CStringWithFormat( "o_%d_%d_%s.texture", anApplianceEntity.GetEntityType(), anApplianceEntity.GetEntityID(), anApplianceEntity.GetImageName( 0 ) );
											Texture2D aTexture = CTextureManager.Instance().LoadTextureWithFile(aKey, TextureAlpha.TextureAlphaHigh);

											// On a cache miss the texture is fetched through a
											// coroutine. The key gets "_100" before its extension
											// when extension-named textures are set, for example
											// "o_1_2_x.texture" becomes "o_1_2_x_100.texture".
											if(aTexture == null) {

												if( CGameManagerWrapper.IsExtensionNameTexturesSet() ) {
													aKey = CUtilities.StringByDeletingPathExtenstion( aKey ) + "_100." + CUtilities.PathExtension( aKey );
												}

												CCoroutineCreator.Instance().StartCoroutine(
													SCGameObjectManager.Instance.GetTextureForGameObject(
														(Texture2D outTexObj) => {
															// Runs later, after this method has returned. It
															// clears any earlier children of the appliance
															// element, applies the texture and only then
															// attaches it to itemImage.
															applianceImage.RemoveAllChilds(false);
															applianceImage.UseTexture( outTexObj);
															if( itemImage != null ) {
																itemImage.renderElement.AddChild( applianceImage, false);
															}

															/* call it twice becuase skewed values are not
														 	* updating on time so texture is not at changed
														 	* proper place . if we call it twice it is 
														 	* resetting twice causing skewed values to reset */
															applianceImage.SetScaleValue(CGeometry.CPointMake(1.01f,1.01f));
															applianceImage.SetScaleValue(CGeometry.CPointMake(1.0f,1.0f));
															CRenderElement.UpdateElement( applianceImage );
															applianceImage.Release();

														}, 
														applianceImage,
														anApplianceEntity,
														aKey
													) 
												);

											} else {
												// On a cache hit the texture is applied and attached
												// straight away, with no coroutine.
												applianceImage.UseTexture( aTexture);
												itemImage.renderElement.AddChild( applianceImage, false);
												applianceImage.Release();
											}
										} else {
											// Without an appliance the image is hidden, but the
											// empty element is still attached and released like in
											// the other branches.
											itemImage.renderElement.SetIsVisible( false );
											itemImage.renderElement.AddChild( applianceImage, false);
											applianceImage.Release();
										}

										// Counts and the tick are hidden for zero-count entries,
										// and only the "surprise" name style is shown.
										itemCount.renderElement.SetIsVisible( false );
										itemTotalCount.renderElement.SetIsVisible( false );
										if( itemName != null) {
											SCTextConfigManager.Instance().ApplyConfigToTextElement( itemName, "or_scene_suprise" );
											itemName.renderElement.SetIsVisible( true );
										}

										itemTick.SetIsVisible( false );
									}
								} else {
									// Unused slots become inactive on both the holder and its
									// container control, and are dimmed to 0.6 like at
									// initialisation.
									anItemHolder.SetIsActive( false );
									anItemHolder.renderElement.m_Container.gameObject.GetComponent<CControlElement>().SetIsActive(false);
									anItemHolder.renderElement.SetAlpha(0.6f);
									anItemHolder.renderElement.m_Container.SetAlpha(0.6f);
									itemImage.renderElement.SetIsVisible( false );
									itemCount.renderElement.SetIsVisible( false );
									itemTotalCount.renderElement.SetIsVisible( false );

									if( itemName != null)
										itemName.renderElement.SetIsVisible( false );

									itemTick.SetIsVisible( false );
								}
							}
						}
					}
	  				
	  				// Runs only when an order exists, so the serve button reflects the order that
	  				// was just selected.
	  				ShowServeButton();
				}

			} else {
				// Hiding does not touch mCurrentOrderIndex, so the next show returns to the same
				// order.
				for( int aTagIndex = 0; aTagIndex < 6; aTagIndex++ ) {
					CControlElement anItemHolder = renderElement.ChildWithTag<CControlElement>(5050 + aTagIndex, true);
					if( anItemHolder != null)
						anItemHolder.renderElement.SetIsVisible( false );
				}

				CRenderElement aServeButton = renderElement.ChildWithTag( 5059);
				if( aServeButton != null)
					aServeButton.SetIsVisible( false );
			}
		}

		/// <summary>
		/// Reads the current booster pack once and, on every paper, shows and resumes the free or
		/// purchasable magic animation only if this view is visible, the pack is active and it is
		/// of that type. Any other case hides and pauses it.
		/// </summary>
		public void UpdateBoosterDetails() {
			SCUserBoosterPackInfo anInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();

			for( int aTagIndex = 0; aTagIndex < 10; aTagIndex++ ) {
				CControlElement anOrderPaper = renderElement.ChildWithTag<CControlElement>( 5040 + aTagIndex, false);
				if(anOrderPaper != null) {
					CRenderElement aFreeBoosterPackMagicAnim = anOrderPaper.renderElement.ChildWithTag(9969);
					CRenderElement aPurchasableBoosterPackMagicAnim = anOrderPaper.renderElement.ChildWithTag(9955);

					if(aFreeBoosterPackMagicAnim != null) {
						// Checking IsVisible keeps the animations paused while the view is closed,
						// even with an active pack.
						if(renderElement.IsVisible() && anInfo.IsActive() && anInfo.IsOfType(SCBoosterPackTypes.eSCBoosterPackTypeFree)) {
							aFreeBoosterPackMagicAnim.SetIsVisible( true );
							aFreeBoosterPackMagicAnim.ResumeAnimations();
						} else {
							aFreeBoosterPackMagicAnim.SetIsVisible( false );
							aFreeBoosterPackMagicAnim.PauseAnimations();
						}
					}

					if(aPurchasableBoosterPackMagicAnim != null) {
						if(renderElement.IsVisible() && anInfo.IsActive() && anInfo.IsOfType(SCBoosterPackTypes.eSCBoosterPackTypePurchasable)) {
							aPurchasableBoosterPackMagicAnim.SetIsVisible( true );
							aPurchasableBoosterPackMagicAnim.ResumeAnimations();
						} else {
							aPurchasableBoosterPackMagicAnim.SetIsVisible( false );
							aPurchasableBoosterPackMagicAnim.PauseAnimations();
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the selection without redrawing. A ShowOrderDetails call is needed to show it.
		/// </summary>
		public void SetCurrentOrderIndex(uint inIndex) {
			mCurrentOrderIndex = inIndex;
		}

		/// <summary>
		/// Enables serve when the selected order is ready, or for any user above level 4 even if it
		/// is not. No free waiter overrides both and dims the button to 0.5.
		/// </summary>
		public void ShowServeButton() {
			bool aCanServeOrder =  SCOrderManager.Instance.IsOrderReady( mCurrentOrderIndex, mSelectedOrderWheelType );

			uint aCurrentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Above level 4, a tap on an unready order reaches ServeOrder, which then opens the
			// instant-serve dialog instead of serving.
			if(aCurrentLevel > 4) {
				aCanServeOrder = true;
			}

			CControlElement aServeButton = renderElement.ChildWithTag<CControlElement>(5059, true);
			aServeButton.renderElement.SetIsVisible( true );
			aServeButton.SetIsActive( aCanServeOrder );
			aServeButton.renderElement.SetAlpha( 1.0f );

			CTextImageElement aWaiterBusyText =  renderElement.ChildWithTag<CTextImageElement>(8025, true);
			if( aWaiterBusyText != null) {
				aWaiterBusyText.renderElement.SetIsVisible( false );
			}

			// A free waiter ID of 0 means no waiter is available for this wheel. The busy text
			// shows only when serving would otherwise have been allowed.
			if(SCWaiterManager.Instance.GetFreeWaiterID( mSelectedOrderWheelType ) == 0) {
				aServeButton.renderElement.SetAlpha( 0.5f );
				aServeButton.SetIsActive( false );
				aServeButton.renderElement.SetCurrentGraphicsIndex(0);

				if( aWaiterBusyText != null && aCanServeOrder == true) {
					aWaiterBusyText.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey("WAITER_BUSY"));
					aWaiterBusyText.renderElement.SetIsVisible( true );
				}
			}
		}

		/// <summary>
		/// Serves the current order when it is ready or when shouldByPass is true. Otherwise it
		/// opens an instant dialog listing the missing recipes and their cash price, whose confirm
		/// callback is DoInstantServe.
		/// </summary>
		public void ServeOrder( bool shouldByPass = false) {

			if(mShouldTakeTapOnPaper) {
				bool aCanServeOrder =  SCOrderManager.Instance.IsOrderReady( mCurrentOrderIndex, mSelectedOrderWheelType );
				// The serve itself happens in OrderPaperFallingAnimEnded after the paper animation
				// ends. This branch only starts the animation and sends events.
				if(aCanServeOrder || shouldByPass ) {
					SCAudioManager.SC_PLAY_SFX("service_bell_01_48k");

					SCTutorialManager.Instance().GetTutorialHandler().ServeButtonTappedCallback();

					ShowOrderPaperFalling();

					// Only a paid instant serve sends the bypass notification. A normal serve
					// skips it.
					if( shouldByPass == true ) {
						// SEND BYPASS NOTIFICATION FOR ORDER
						SCEventManager.Instance.SetBypassGlobalVariables("OrderBypass", 10);
						SCEventManager.Instance.SendBypassWithCashEvents(0);
					}

					// EVENT : Funnugget
					SCEventManager.Instance.SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_CUSTOMERS_SERVED, 0, 0);

				} else {
					// Fill up details in dialog
					List<int> missingRecipes = GetMissingRecipes();
					int aCashCount =  GetBypassCashCount();

					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog( SCInstantType.eSCInstantServe, (uint)aCashCount, missingRecipes, DoInstantServe, null, null );
				}
			}
		}

		/// <summary>
		/// Confirm callback from the instant dialog. It re-enters ServeOrder with bypass set, which
		/// skips the readiness check.
		/// </summary>
		public void DoInstantServe( object inObject ) {
			ServeOrder( true );
		}

		/// <summary>
		/// Collects recipe IDs for the dialog. A recipe is listed when it is absent from cooked
		/// stock, when stock is below the required count, or when it is in the new-recipes list. A
		/// short and new recipe is therefore added twice.
		/// </summary>
		public List<int> GetMissingRecipes() {
			List<int> outList = new List<int>();
			
			// Indexes the pending list directly by mCurrentOrderIndex, so the index must already
			// be valid, as ShowOrderDetails ensures.
			SCOrder anOrder = SCOrderManager.Instance.GetPendingOrders( mSelectedOrderWheelType )[ (int)mCurrentOrderIndex ];
			SCGameStateManager aGameState = SCGameStateManager.Instance;

			Dictionary< uint, uint> cookStock = aGameState.GetCookedRecipes();
			List<int> newRecipes = aGameState.GetNewRecipes();

			for(int index = 0; index < anOrder.GetOrderDetails().Count; index++ ) {
				SCDeliverableItem aItem = anOrder.GetOrderDetails()[index];
				if(cookStock.ContainsKey( aItem.mRecipeID ) ) {
					if( cookStock[ aItem.mRecipeID ] < aItem.mCount ) {
						outList.Add((int)aItem.mRecipeID);
					}

					if(newRecipes.Contains( (int)aItem.mRecipeID )) {
						outList.Add((int)aItem.mRecipeID);
					}
				} else {
					outList.Add((int)aItem.mRecipeID);
				}
			}

			return outList;
		}

		/// <summary>
		/// Prices an instant serve as the sum over order entries of cash for the raw goodies, cash
		/// for the cook time of any sub-recipes, and cash for the cook time of the entry's own
		/// recipe, all scaled by how many units are still missing.
		/// </summary>
		public int GetBypassCashCount() {
			int aTotalCash = 0;
			
			SCOrder anOrder = SCOrderManager.Instance.GetPendingOrders( mSelectedOrderWheelType )[ (int)mCurrentOrderIndex ];
			Dictionary< uint, uint> cookStock = SCGameStateManager.Instance.GetCookedRecipes();
			List<int> newRecipes = SCGameStateManager.Instance.GetNewRecipes();

			for(int aOrderIndex = 0; aOrderIndex < anOrder.GetOrderDetails().Count; aOrderIndex++ ) {
				SCDeliverableItem aItem = anOrder.GetOrderDetails()[aOrderIndex];
				// aTempCount is the number of units still to cook. For example, a need of 3 with
				// stock 1 gives 2, and stock 5 gives 0 after clamping.
				int aTempCount = (int)aItem.mCount;

				// IF Items are present AND Count is not 0 ( New Item Possibility )
				if(cookStock.ContainsKey( aItem.mRecipeID ) ) {
					aTempCount = (int)(aItem.mCount - cookStock[ aItem.mRecipeID ]);
					if(aTempCount < 0)
						aTempCount = 0;

					// A zero-count entry is priced as one unit when the recipe is new, or when it
					// is not in stock at all.
					if(newRecipes.Contains( (int)aItem.mRecipeID) && aItem.mCount == 0) {
						aTempCount = 1;
					}
				} else if (aTempCount == 0) {
					aTempCount = 1;
				}

				// IF aTempCount is Non Zero
				SCGameEntity aRecipe = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe, aItem.mRecipeID );

				// Entries with nothing missing, or with an unknown recipe, add no cash.
				if(aRecipe != null && aTempCount > 0) {
					List< SCAssociatedItemInfo> anAssociatedItems = aRecipe.GetAssociatedItems();
					int aTotalGoodies = 0, aSumTime = 0;
					int aCashForTime = 0;

					for(int idx = 0; idx < anAssociatedItems.Count; idx++) {
						SCGameEntity aItemEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)anAssociatedItems[idx].mItemID );

						// count * temp count give actual count for this recipe
						int aAssociatedRecipeCount = anAssociatedItems[idx].mCount * aTempCount;

						// An associated item that is itself a recipe is priced one level deep. Its
						// own ingredients' goodies are summed and multiplied by the needed amount,
						// and its build time times that amount is converted to cash.
						if(aItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
							// CALCULATE Indirect recipe cost + time
							// get its goodies
							int aInternalCooktoolGoodies = 0;
							SCGameEntity aCookToolRecipe = SCGameEntityManager.Instance.GetGameEntity( (uint)anAssociatedItems[idx].mItemID );
							List< SCAssociatedItemInfo> cookToolAssociatedItems = aCookToolRecipe.GetAssociatedItems();
							for(int index = 0; index < cookToolAssociatedItems.Count; index ++ ) {
								SCGameEntity anItemEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)cookToolAssociatedItems[index].mItemID );
								aInternalCooktoolGoodies += ( anItemEntity.GetGoodiesRequired() * cookToolAssociatedItems[index].mCount );
							}
							aTotalGoodies = aTotalGoodies + ( aInternalCooktoolGoodies * aAssociatedRecipeCount );

							aCashForTime = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime( (uint)(aCookToolRecipe.GetBuildTime() * aAssociatedRecipeCount), SCTimeLinearType.eSCPurposeRecipeCook );
							aSumTime = aSumTime + aCashForTime;
						} else {
							// CALCULATE RAW GOODIES
							aTotalGoodies = aTotalGoodies + ( aItemEntity.GetGoodiesRequired() * aAssociatedRecipeCount );
						}
					}
					
					// Calculate Total Cash Required for Raw Goodies + Sum of time
					// add individual cost for the main recipe itself
					aSumTime = aSumTime + (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies( (uint)aTotalGoodies );
					aCashForTime = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime( (uint)(aRecipe.GetBuildTime() * aTempCount), SCTimeLinearType.eSCPurposeRecipeCook );
					aSumTime = aSumTime + aCashForTime;
					// Accumulate Cash Required for Current Order
					aTotalCash = aTotalCash + aSumTime;
				}
			}

			return aTotalCash;
		}

		/// <summary>
		/// Shows the detail bubble for the touched holder. The holder's tag minus 5050 picks the
		/// order entry, so holder 5052 shows entry 2.
		/// </summary>
		public void ShowItemDetail(object inElement) {
			int aTutorialIndex = (int)SCTutorialManager.Instance().GetCurrentTutorialNumber();
			bool aShowItemdetail = true;

			if( SCTutorialManager.Instance().GetIsTutorialActive() ) {
				// While a tutorial is active, tutorial numbers 6, 13, 43 and 70 suppress the
				// bubble.
				if(aTutorialIndex == 6 || aTutorialIndex == 13 ||aTutorialIndex == 43 || aTutorialIndex == 70 )
					aShowItemdetail = false;
			}
			
			if(aShowItemdetail) {
				uint aTag = (uint)((CControlElement)inElement).renderElement.GetTag();
				CRect aFrame = ((CControlElement)inElement).renderElement.GetFrame();

				SCOrder anOrder = SCOrderManager.Instance.GetPendingOrders( mSelectedOrderWheelType )[ (int)mCurrentOrderIndex ];
				List< SCDeliverableItem> anOrderDetails = anOrder.GetOrderDetails();

				// Depends on the tapped slot being below the entry count, which holds because
				// ShowOrderDetails leaves slots beyond the dish count inactive.
				int aRecipeID = (int)anOrderDetails[ (int)aTag - 5050 ].mRecipeID;
				int aItemCount = (int)anOrderDetails[ (int)aTag - 5050 ].mCount;

				SCGameEntity anEntity = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)aRecipeID );
				SCGameEntity anApplianceEntity = null;

				if(anEntity.GetStations().Count > 0) {
					anApplianceEntity = SCGameEntityManager.Instance.GetGameEntity((uint)anEntity.GetStations()[0]);
				}

				string itemName = string.Empty;

				// The station's entity name, which is localised below, is shown as the appliance
				// text. It stays empty when the recipe has no station.
				if(anApplianceEntity != null) {
					itemName = anApplianceEntity.GetEntityName();
				}
				
				CRenderElement itemDetailRender = renderElement.ChildWithTag(4048);
				CRect aDetailRenderFrame = itemDetailRender.GetFrame();

				// Centres the bubble horizontally over the holder and places its bottom at the
				// holder's top. For example, holder x 10 and width 80 with a 200-wide bubble gives
				// x = 10 + (80 - 200) / 2 = -50, which is clamped to 0.
				CRect framechange  = CGeometry.CRectMake(aFrame.origin.x + (aFrame.size.width - aDetailRenderFrame.size.width)/2, aFrame.origin.y-aDetailRenderFrame.size.height, aDetailRenderFrame.size.width, aDetailRenderFrame.size.height);

				if (framechange.origin.x < 0) {
					framechange.origin.x = 0;
				}

				itemDetailRender.SetFrame( framechange, false);
				itemDetailRender.SetIsVisible( true );

				itemDetailRender.BringToFront();

				CTextImageElement aPotratiDetails =  itemDetailRender.ChildWithTag<CTextImageElement>(6048, true);
				CTextImageElement aPotratiRecipeCook =  itemDetailRender.ChildWithTag<CTextImageElement>(6053, true);
				CTextImageElement aLandscapeCookTime =  itemDetailRender.ChildWithTag<CTextImageElement>(11304, true);
				// A positive count shows the recipe's cooking details, with the layout differing
				// between iPad and other devices. A zero count uses the "new recipe" text styles.
				if(aItemCount > 0) {
					// Cooked recipes.
					if( SCUtilities.IsDeviceIPad()) {
						SCTextConfigManager.Instance().ApplyConfigToTextElement( aPotratiDetails, "or_scene_cook_app" );
						aPotratiDetails.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( itemName) );

						SCTextConfigManager.Instance().ApplyConfigToTextElement( aPotratiRecipeCook, "or_scene_cook_time" );
						aPotratiRecipeCook.SetText( SCUtilities.GetShortStringForTime( anEntity.GetBuildTime() ) );
					} else {
						CTextImageElement anItemName =  itemDetailRender.ChildWithTag<CTextImageElement>(6048, true);
						SCTextConfigManager.Instance().ApplyConfigToTextElement( anItemName, "or_scene_item_name" );
						anItemName.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( anEntity.GetEntityName() ) );

						SCTextConfigManager.Instance().ApplyConfigToTextElement( aPotratiRecipeCook, "or_scene_cook_app" );
						aPotratiRecipeCook.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( itemName) );

						SCTextConfigManager.Instance().ApplyConfigToTextElement( aLandscapeCookTime, "or_scene_item_name" );
						aLandscapeCookTime.SetText( SCUtilities.GetShortStringForTime( anEntity.GetBuildTime() ) );
					}
				} else {
					// New Recipe
					SCTextConfigManager.Instance().ApplyConfigToTextElement( aPotratiDetails, "or_scene_cook_new" );

					SCTextConfigManager.Instance().ApplyConfigToTextElement( aPotratiRecipeCook, "or_scene_cook_new_app" );
					aPotratiRecipeCook.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( itemName ) );

					if(aLandscapeCookTime != null){
						SCTextConfigManager.Instance().ApplyConfigToTextElement( aLandscapeCookTime, "or_scene_cook_time" );
						aLandscapeCookTime.SetText( SCUtilities.GetShortStringForTime( anEntity.GetBuildTime() ) );
					}
				}
				
				// Forces the bubble to refresh after its frame and texts change.
				CRenderElement.UpdateElement( itemDetailRender );
			}
		}

		/// <summary>
		/// Also wired to touch cancel, so the bubble closes however the hold ends.
		/// </summary>
		public void HideItemDetail(object inElement) {
			renderElement.ChildWithTag( 4048 ).SetIsVisible( false );
		}

		/// <summary>
		/// Claims a touch only while the view is visible, testing the first touch against a rect
		/// from the view's touch-rect origin extended to full screen size.
		/// </summary>
		public bool CanHandleTouchesBegan(List<CTouch> inTouches, CEvent inEvent) {
			bool aCanHandle = false;
			if( inTouches.Count > 0 && renderElement.IsVisible()) {
				CRect touchRect = renderElement.GetTouchRect();
				// Adding (screen - width) sets the width to the screen width. For example, 300 +
				// (1024 - 300) = 1024. The origin stays the same.
				touchRect.size.width += CGameManagerWrapper.GetScreenSize().width - touchRect.size.width;
				touchRect.size.height += CGameManagerWrapper.GetScreenSize().height - touchRect.size.height;
				aCanHandle = CGeometry.CRectContainsPoint( touchRect, inTouches[0].currentPoint );
			}
			return aCanHandle;
		}

		/// <summary>
		/// Handles touch ends from close (5058), the papers (5040 to 5049) and serve (5059), and
		/// ignores all of them while a paper is falling.
		/// </summary>
		public void HandleTouchEndEvent(CControlElement inElement) {
			if(mShouldTakeTapOnPaper) {
				int aTag = inElement.renderElement.GetTag();

				if(aTag == 5058) {
					// The tutorial handler may take over closing. Only when it returns false does
					// this class play the sound and close the view.
					bool aHandeled = SCTutorialManager.Instance().GetTutorialHandler().OrderViewSceneClosedCallback();
					if(aHandeled == false) {
						SCAudioManager.SC_PLAY_SFX("tap");
						CloseOrderView();
					}
				} else if(aTag >= 5040 && aTag < 5050 ) {
					bool aHandeled = SCTutorialManager.Instance().GetTutorialHandler().OrderTicketTappedCallback();

					if(aHandeled == false) {
						SCAudioManager.SC_PLAY_SFX("tap");
						// Resets the previous paper's anchor and graphic before the index changes,
						// since ResetOrderTicket acts on the current index.
						CControlElement lastIndex = renderElement.ChildWithTag<CControlElement>( 5040 + (int)mCurrentOrderIndex, false);
						lastIndex.renderElement.SetAnchorPoint( new CPoint( 52, 42 ) );
						ResetOrderTicket( mCurrentOrderIndex );
						// The new selection is the tag's offset, so tag 5043 selects order 3.
						mCurrentOrderIndex = (uint)(aTag - 5040);
						ShowGlowForOrderPaper( (int)mCurrentOrderIndex );
						ShowOrderDetails();

						// Show Hint Animation
						SCSchemaManager.Instance.LoadGuideAnimationForElement( inElement.renderElement, "guide/order_paper_tap_anim", false, null );
						// The anchor is set to the paper's horizontal centre and bottom edge after
						// the tap animation loads.
						inElement.renderElement.SetAnchorPoint( CGeometry.CPointMake(inElement.renderElement.Frame.size.width/2, 0) );
					}
				}else if(aTag == 5059) {
					ServeOrder( false );
				}
			}
		}

		/// <summary>
		/// Shows the panel and hides the main UI menus only on the first call, so repeated shows do
		/// nothing more.
		/// </summary>
		public void ShowOrderView() {
			renderElement.SetIsVisible(true);
			if(mShouldShowControls == false) {
				if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null) {
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility( false, false );
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility( false, false );
				}

				mShouldShowControls = true;
			}
		}

		/// <summary>
		/// Hides the panel and restores the main UI menus only when ShowOrderView had hidden them.
		/// </summary>
		public void CloseOrderView() {
			renderElement.SetIsVisible(false);
			if(mShouldShowControls == true) {
				if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null) {
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility( true, true );
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility( true, true );
				}

				mShouldShowControls = false;
			}
		}

		public void ShowAnimForPreapredOrders() {
			List<SCOrder> anOrders = SCOrderManager.Instance.GetPendingOrders( mSelectedOrderWheelType );
			for(int index = 0; index < anOrders.Count; index++) {
				if( SCOrderManager.Instance.IsOrderReady( (uint)index, mSelectedOrderWheelType ) ) {
				}
			}
		}

		/// <summary>
		/// Starts serving. It blocks taps, hides the glow and plays the fall animation on the
		/// current paper, and OrderPaperFallingAnimEnded finishes the serve.
		/// </summary>
		public void ShowOrderPaperFalling() {

			mShouldTakeTapOnPaper = false;

			// Hide Glow Order Paper And Falling Animation
			renderElement.ChildWithTag(111111).SetIsVisible( false );

			CRenderElement anorderPaper = renderElement.ChildWithTag(5040 + (int)mCurrentOrderIndex, false);
			anorderPaper.RemoveAllAnimations();

			// Saves the frame before the anchor shift and animation move the paper, so it can be
			// put back on completion.
			mTempframe = anorderPaper.GetFrame();

			anorderPaper.SetAnchorPoint( CGeometry.CPointMake(-mTempframe.size.width/2, -mTempframe.size.height/2));

			SCSchemaManager.Instance.LoadGuideAnimationForElement( anorderPaper, "guide/order_paper_fall_anim", false, OrderPaperFallingAnimEnded );
		}

		/// <summary>
		/// Finishes the serve once the animation ends. It restores the paper, posts achievements,
		/// updates waiter, stock, table and terrain, removes the order, then re-enables taps and
		/// closes the view.
		/// </summary>
		public void OrderPaperFallingAnimEnded( object inObject ) {
			CRenderElement anorderPaper = renderElement.ChildWithTag(5040 + mCurrentOrderIndex, false);

			anorderPaper.SetFrame(mTempframe, false);
			ResetOrderTicket( mCurrentOrderIndex );
			if(mSelectedOrderWheelType == SCApplianceSubTypes.eSCApplianceOrderWheel) {
				SCUserAchievementInfo aSCUserAchievementInfo1 = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCExperiencedChef_I);	
				SCUserAchievementInfo aSCUserAchievementInfo2 = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCExperiencedChef_II);	
				SCUserAchievementInfo aSCUserAchievementInfo3 = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCExperiencedChef_III);	

				// Before posting, tiers II and III that are still at 0 get tier I's current value.
				if(aSCUserAchievementInfo2.GetValue() == 0)
				{
					aSCUserAchievementInfo2.SetValue(aSCUserAchievementInfo1.GetValue());
				}

				if(aSCUserAchievementInfo3.GetValue() == 0)
				{
					aSCUserAchievementInfo3.SetValue(aSCUserAchievementInfo1.GetValue());
				}	

				// Each tier receives an increment of 1 for this served order.
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCExperiencedChef_I, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCExperiencedChef_II, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCExperiencedChef_III, 1);
			}
			else if(mSelectedOrderWheelType == SCApplianceSubTypes.eSCApplianceGardenOrderWheel)
			{
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCSweetOutdoors_I, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCSweetOutdoors_II, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCSweetOutdoors_III, 1);
			}


			// The order is read by index before RemoveOrderOfTable runs. Once it is removed, the
			// index would point at a different order.
			SCOrder anOrder = SCOrderManager.Instance.GetPendingOrders( mSelectedOrderWheelType )[ (int)mCurrentOrderIndex ];

			// Add Table for Serving
			SCWaiterManager.Instance.AddToTablesToServe( anOrder.GetAreaID() );

			for(int hIndex = 0; hIndex < anOrder.GetOrderDetails().Count; hIndex ++ ) {
				// Send FunNuggets
				SCGameEntity aRecipeEntity = SCGameEntityManager.Instance.GetGameEntity( anOrder.GetOrderDetails()[hIndex].mRecipeID );
				SCEventManager.Instance.SendLevelvsDishesEvent( aRecipeEntity.GetEntityName(), (int)anOrder.GetOrderDetails()[hIndex].mCount );

				// Do Actual Serve - Remove Order - Remove Recipe From Stock (No Coin / XP)
				SCGameStateManager.Instance.UseRecipe( anOrder.GetOrderDetails()[hIndex].mRecipeID, (int)anOrder.GetOrderDetails()[hIndex].mCount );
			} 
			SCGameObjectManager.Instance.GetGameObjectFromId( anOrder.GetAreaID() ).UpdateCoinsAndXpValueForTable( (uint)anOrder.GetCoinPoints(), (uint)anOrder.GetXpPoints() );
			SCGameObjectManager.Instance.GetGameObjectFromId( anOrder.GetAreaID() ).UpdateTableOrder( anOrder );

			SCOrderManager.Instance.RemoveOrderOfTable( anOrder.GetAreaID() );

			SCTileMapScene aTileMapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
			// Refreshes the wheel on the map after the order has been removed.
			aTileMapScene.UpdateOrderWheelOnTerrain();


			// Taps are allowed again only after the serve has fully completed.
			mShouldTakeTapOnPaper = true;
			CloseOrderView();
		}

		/// <summary>
		/// Resets the paper at mCurrentOrderIndex to the plain graphic and zero skew.
		/// HandleTouchEndEvent calls it before changing the index, so the previous paper is the one
		/// reset.
		/// </summary>
		public void ResetOrderTicket( uint inIndex) {
			CRenderElement anorderPaper = renderElement.ChildWithTag(5040 + mCurrentOrderIndex, false);
			anorderPaper.ClearGraphics();
			List<string> aGraphicsList = new List<string>();
			aGraphicsList.Add("assets/images/ui_graphics/order_scene/order_paper.png");
			anorderPaper.SetGraphics( aGraphicsList );
			anorderPaper.SetSkewValue(CGeometry.CPointZero);
		}

		public void ShowCloseButton( bool inState) {
			renderElement.ChildWithTag(5058).SetIsVisible( inState );
		}

		/// <summary>
		/// When on, shows the mask and lifts the six item holders above it. When off, hides the
		/// mask and restores the holders' Z order.
		/// </summary>
		public void HighlightCurrentOrders( bool inState ) {
			// Show Overlay
			ShowOrderViewMask( inState );

			// Bring below items to Front
			for( int aTagIndex = 0; aTagIndex < 6; aTagIndex++ ) {
				CControlElement anItemHolder = renderElement.ChildWithTag<CControlElement>(5050 + aTagIndex, true);
				if( inState == true)
					anItemHolder.renderElement.BringToFront();
				else
					anItemHolder.renderElement.ResetZOrder();
			}
		}

		/// <summary>
		/// Offer-end callback registered in Awake. It refreshes the booster animations on every
		/// paper.
		/// </summary>
		public void BoosterPackOfferDidEnd() {
			UpdateBoosterDetails();
		}

		/// <summary>
		/// The mask tagged 61551 is created in InitializeOrderScene, so that must have run before
		/// this call.
		/// </summary>
		public void ShowOrderViewMask( bool inState ) {
			CRenderElement orderMaskElement = renderElement.ChildWithTag(61551);
			orderMaskElement.SetIsVisible( inState );
		}
	}
}
