/*
 * Runs a dialog for a timed goal event: it reads the current event id from the goal manager, then
 * builds a title, a time panel, a reward panel with a percentage bar and three star stages, and a
 * list of goal rows that the list element fills through the delegate callbacks at the end. Each
 * row's chosen count lives in mGoalItemCountList; the plus and minus buttons edit it, and AddItem
 * either deducts that many items from the player's stock or, when stock is short, opens an instant
 * dialog whose callback calls AddItem again with the instant flag. A contribution starts a delayed
 * chain of item, coin and XP animations. The star blast's end callback sets mCanClose and
 * mSelectedIndex back, so closing and new contributions are blocked while the chain runs, and then
 * checks whether every goal is done. UpdateScene refreshes the remaining time and closes the
 * dialog when the time runs out.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Unity adds an SCDialogScene whenever this component is added, so the GetComponent call in
	/// Awake always finds one. CRenderElement is not required this way and must already be on the
	/// object.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	class SCDailyChallengeGoalScene : MonoBehaviour, CListElementDelegate
	{
        /// <summary>
        /// Stage bounds, in percent of total XP. A value below 33.4 is stage one, 33.4 up to just
        /// under 66.7 is stage two, and anything higher is stage three. Because each bound sits
        /// just above a third, exactly one third (33.33) and two thirds (66.67) still count as the
        /// lower stage.
        /// </summary>
        const float PROGRESS_STAGE_1 = 33.4f;
        const float PROGRESS_STAGE_2 = 66.7f;
		/// <summary>
		/// Maps a goal row index to the count the player has chosen to contribute. GetItemAtIndex
		/// fills it as each row is built, and the button handlers read it with the indexer, so a
		/// row must have been built before its index is used.
		/// </summary>
		Dictionary<int, int> mGoalItemCountList = new Dictionary<int, int>();
		/// <summary>
		/// Set to false when a contribution starts and back to true in BlastAnimEnded. While it is
		/// false, the close button is ignored.
		/// </summary>
		bool mCanClose;
		/// <summary>
		/// Cached in SetupScene. Every goal manager query in the class is keyed by it, so it must
		/// be set before the list reloads.
		/// </summary>
		int mEventId;
        /// <summary>
        /// Row waiting on the instant purchase dialog. DoInstantContribution uses it and then
        /// resets it to -1.
        /// </summary>
        int mInstantContributionIndex;
        /// <summary>
        /// Row whose contribution animation is still pending. ItemAddTapEnded starts a new
        /// contribution only while this is -1, and BlastAnimEnded sets it back to -1.
        /// </summary>
        int mSelectedIndex;
        /// <summary>
        /// Count actually deducted by the last AddItem, after clamping. It is used for the "+n"
        /// text and for the coin and XP amounts shown.
        /// </summary>
        int mSelectedItemAddedCount;

        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

	#region	Scene Setup Functions
		/// <summary>
		/// Wires the dialog callbacks and resets all per-dialog state before SetupScene runs
		/// through m_SetupScene.
		/// </summary>
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            
			// DialogShowComplete is added to the delegate with +=, but m_SetupScene is assigned
			// with =, which replaces any setup handler already stored there.
			dialogScene.m_DialogShowComplete += DialogShowComplete;
			dialogScene.m_SetupScene=SetupScene;

            mEventId = 0;
            mInstantContributionIndex = -1;
			mSelectedIndex = -1;
            mSelectedItemAddedCount = 0;
			mGoalItemCountList.Clear();
			mCanClose = true;

            // Hides the main UI buttons and top menu while the dialog is open. Both OnDestroy and
            // CloseDialog make them visible again.
            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
            }
		}

        /// <summary>
        /// Restores the main UI even when the object is destroyed without going through
        /// CloseDialog.
        /// </summary>
        void OnDestroy()
        {
            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
            }
        }
        
		/// <summary>
		/// The order matters. The dialog base is set up first, then mEventId is read, because the
		/// title, reward panel and list all query the manager with it. SetupList runs last because
		/// its ReloadData calls back into GetItemAtIndex.
		/// </summary>
		public void SetupScene()
		{
            dialogScene.SetupScene();

			// Manageing the event id keeping some local copy
			mEventId = SCDailyChallengeGoalManager.Instance.GetDailyChallengeGoalId();
			
			// Setup title
			CTextImageElement lTitle = null;
			// The title style comes from the text config, and the text from a localized key that
			// the manager picks for the current event.
			lTitle = renderElement.ChildWithTag<CTextImageElement>(14917);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(lTitle, "dcg_scne_hdr");
			string lRequiredStringKey = SCDailyChallengeGoalManager.Instance.GetRequiredKeyForCurrentEvent("DCG_SCNE_HDR");
			lTitle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(lRequiredStringKey));

            // Flip the design time close effect
            CRenderElement lCloseEffect = renderElement.ChildWithTag(11576);
			if (lCloseEffect != null)
			{
                // An x scale of -1 mirrors the close effect horizontally, and its rotation is
                // reset to zero.
                lCloseEffect.SetScaleValue(CGeometry.CPointMake(-1.0f, 1.0f));
                lCloseEffect.SetRotationAngle(0.0f);
			}
            
            // Remove the design time star animation
            CRenderElement lStarAni = renderElement.ChildWithTag(11581);
            // The four elements tagged 11581 to 11584 are cleared and hidden here.
            // UpdateSparkAnimation later picks one of these same tags at random each time it runs.
            lStarAni.ClearGraphics();
            lStarAni.SetIsVisible(false);
            lStarAni = renderElement.ChildWithTag(11582);
            lStarAni.ClearGraphics();
            lStarAni.SetIsVisible(false);
            lStarAni = renderElement.ChildWithTag(11583);
            lStarAni.ClearGraphics();
            lStarAni.SetIsVisible(false);
            lStarAni = renderElement.ChildWithTag(11584);
            lStarAni.ClearGraphics();
            lStarAni.SetIsVisible(false);
            
            // The time panel and the reward panel must exist before the list, and the reward panel
            // must exist before any animation reads its progress bar.
            SetUpTimePanel();
            SetupBottomPanel();
			SetupList();
		}

        /// <summary>
        /// Also used as the delayed selector in CheckAllGoalsAcheived. Besides closing the dialog,
        /// it restores the main UI that Awake hid.
        /// </summary>
        public void CloseDialog()
        {
            dialogScene.CloseDialog();

            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
            }
        }

        /// <summary>
        /// Replaces the placeholder element with the remaining-time schema and styles its three
        /// labels. UpdateScene later writes the time into the label tagged 14911.
        /// </summary>
        public void SetUpTimePanel()
        {
            // Get Time Element
            CRenderElement lTimeElem = renderElement.ChildWithTag(12918);

            if (lTimeElem != null)
            {
                lTimeElem.ClearGraphics();
                lTimeElem.SetColor(SCDefaults.SC_CLEAR_COLOR);

                SCUserInterfaceScene lUserInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

                // Create the timer
                SCSchemaManager.Instance.LoadSceneSchemaForElement(lTimeElem, lUserInterface.renderScene, "main_ui/challenge_event_remaining_time", true);
                // Connects the children loaded from the schema to the dialog's touch handlers, so
                // that their controls respond to taps.
                lTimeElem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

                // Apply Attribute
                CTextImageElement lTextFirst = lTimeElem.ChildWithTag<CTextImageElement>(14912);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextFirst, "sge_scne_tim");

                CTextImageElement lTextSecond = lTimeElem.ChildWithTag<CTextImageElement>(14910);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextSecond, "sge_scne_evnt");

                CTextImageElement lTimeLeft = lTimeElem.ChildWithTag<CTextImageElement>(14911);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(lTimeLeft, "sge_scne_rem_tim");
            }
        }
        
		/// <summary>
		/// Builds the reward panel: a progress bar of current XP against total XP, star images set
		/// by stage, hidden blast effects, event icons and a looping glow.
		/// </summary>
		public void SetupBottomPanel()
		{
            CRenderElement lRewardElem = renderElement.ChildWithTag(12919);

            if (lRewardElem != null)
            {
                lRewardElem.ClearGraphics();
                lRewardElem.SetColor(SCDefaults.SC_CLEAR_COLOR);

                SCUserInterfaceScene lUserInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

                // Reward Panel Load
                SCSchemaManager.Instance.LoadSceneSchemaForElement(lRewardElem, lUserInterface.renderScene, "main_ui/challenge_reward_panel", true);
                lRewardElem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

                // Initial Value set for Progressbar
                CProgressElement lProgBar = lRewardElem.ChildWithTag<CProgressElement>(12939);
                lProgBar.renderElement.SetIsVisible(true);
                // The bar is zeroed before animated fill is turned on. The real value set below
                // then has zero as its starting point.
                lProgBar.SetValue(0.0f);
                lProgBar.SetAnimatedFill(true);
                lProgBar.SetAnimatedFillRate(0.2f);

                // Total XP Value
                int lCurrentXp = SCDailyChallengeGoalManager.Instance.CalculateXpValue(mEventId);
                int lTotalXp = SCDailyChallengeGoalManager.Instance.CalculateTotalXpValue(mEventId);
                // The percentage is worked out in double and then cast. For example, 50 of 150 XP
                // gives 33.33, which is below 33.4, so both star images 12940 and 12941 get index
                // 1. 100 of 150 gives 66.67, which is below 66.7, so only 12941 does.
                float lValue = (float)(lCurrentXp * 100.0 / lTotalXp);
                lProgBar.SetValue(lValue);

                // Star 2 Image
                if (lValue < PROGRESS_STAGE_1)
                {
                    // Graphics index 1 marks a star whose stage has not been reached.
                    // ShowXpCoinsReceivedAnimation switches stars back to index 0 as their stages
                    // are passed.
                    lRewardElem.ChildWithTag(12940).SetCurrentGraphicsIndex(1);
                    lRewardElem.ChildWithTag(12941).SetCurrentGraphicsIndex(1);
                }
                else if (lValue < PROGRESS_STAGE_2)
                {
                    lRewardElem.ChildWithTag(12941).SetCurrentGraphicsIndex(1);
                }

                // Disable Star Animation for BottomPanel
                lRewardElem.ChildWithTag(11537, false).SetIsVisible(false);
                lRewardElem.ChildWithTag(11538, false).SetIsVisible(false);
                lRewardElem.ChildWithTag(11546, false).SetIsVisible(false);

                // Set the Currency Icon
                CRenderElement lIconElem = lRewardElem.ChildWithTag(12938);
                // Both icon elements get their graphics index from the manager, so they match the
                // current event.
                SCDailyChallengeGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(lIconElem);

                // Set the XP Icon
                lIconElem = lRewardElem.ChildWithTag(12939);
                SCDailyChallengeGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(lIconElem);

                // Animate Background Glow
                CRenderElement lStarGlow = lRewardElem.ChildWithTag(12936);
                CAnimatorHelper lGlowAni = SCSchemaManager.Instance.LoadAnimationForElement(lStarGlow,
                                                                                            lUserInterface.renderScene,
                                                                                            "ui/star_glow_anim", string.Empty,
                                                                                            "assets/images/ui_graphics/level_up", true, 1, null);
                // AlwaysPlay keeps the glow animation running continuously behind the stars.
                lGlowAni.AlwaysPlay = true;
                CRenderElement lRewardGlow = lRewardElem.ChildWithTag(12937, false);
                
                // Set the Reward Title
                CTextImageElement lRewardTitle = lRewardElem.ChildWithTag<CTextImageElement>(14936);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(lRewardTitle, "sge_scne_btm_rwd");
            }
		}

		/// <summary>
		/// Sets up the goal list and loads it. The delegate must be set before ReloadData, because
		/// loading queries ListElementItemOrder, ListElementItemAtIndex and ListElementItemSize.
		/// </summary>
		public void SetupList()
		{
			CListElement recipeList = renderElement.ChildWithTag<CListElement>(12920);
			recipeList.renderElement.ClearGraphics();
			recipeList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			recipeList.SetHorizontalPadding(0);
			// The border padding is set equal to the inner padding, which gives 0 horizontally and
			// 10 vertically.
			recipeList.SetHorizontalBorderPadding(recipeList.GetHorizontalPadding());
			recipeList.SetVerticalPadding(10);
			recipeList.SetVerticalBorderPadding(recipeList.GetVerticalPadding());
			recipeList.SetDelegate(this);
			// Scrolling starts off here. ListElementItemOrder turns it on during the reload when
			// there are more than two goals.
			recipeList.SetCanScroll(false);
			recipeList.SetAutoLoad(false);
			recipeList.ReloadData(false, 500f);
            // The list is put on the dialog's sorting layer with order 2, so the rows draw within
            // the dialog's layering.
            recipeList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true);
            recipeList.renderElement.UpdateSortingOrder(2, true);
		}
		
		/// <summary>
		/// Runs when the dialog is shown and after each star blast ends. When the manager reports
		/// every goal complete, it sends the completion event with the remaining time, marks the
		/// event complete and closes the dialog after 0.2 s.
		/// </summary>
		public void CheckAllGoalsAcheived()
		{
			bool lIsAllGoalsCompleted = SCDailyChallengeGoalManager.Instance.CheckAllGoalsCompletedForEventId(mEventId);
			
			if (lIsAllGoalsCompleted)
			{
                SCEventManager.Instance.SendDailyChallengeCompletedEvent(SCDailyChallengeGoalManager.Instance.GetEventRemainingTime());
				SCDailyChallengeGoalManager.Instance.SetEventGoalCompleteForEventId(mEventId);
				renderElement.PerformSelectorAfterDelay(new CSelector(CloseDialog), 0.2f);
			}
		}
	#endregion
		
	#region Type of Item Functions
		/// <summary>
		/// Get how many items has in the bakery
		/// </summary>
		/// <param name="inGoalItemId">In goal item identifier.</param>
		/// <param name="inGoalType">In goal type.</param>
		public int GetItemInStoreCount(int inGoalItemId, int inGoalType)
		{
			// Returns the stock held for a goal item. Cook goals look in the cooked-recipe counts
			// and ingredient goals in the available-ingredient counts. Any other goal type, or an
			// id with no entry, gives 0.
			int lItemsInBakery = 0;

			if (inGoalType == (int)eDCGType.eDCGGoalTypeCook)
			{
				Dictionary<uint, uint> lCookedRecipe = SCGameStateManager.Instance.GetCookedRecipes();
				
				if (lCookedRecipe.ContainsKey((uint)inGoalItemId))
				{
					// The stored value is unsigned and is cast to int for the caller's comparisons
					// against the selected count.
					lItemsInBakery = (int)lCookedRecipe[(uint)inGoalItemId];
				}
			}
			else if (inGoalType == (int)eDCGType.eDCGGoalTypeIngredients)
			{
				Dictionary<uint, uint> lAvailableIngredients = SCGameStateManager.Instance.GetAvailableIngredients();
				
				if (lAvailableIngredients.ContainsKey((uint)inGoalItemId))
				{
					lItemsInBakery = (int)lAvailableIngredients[(uint)inGoalItemId];
				}
			}

			return lItemsInBakery;
		}
		/// <summary>
		/// Get Required cash for the given goal item
		/// </summary>
		/// <param name="inItemId">In item identifier.</param>
		/// <param name="inRequiredCount">In required count.</param>
		public int GetBypassCashCount(int inItemId, int inRequiredCount)
		{
			// Works out the cash needed to skip gathering inRequiredCount of an item. Recipe costs
			// are summed from their parts, and farm items are converted straight from goodies to
			// cash; any other entity type costs 0.
			int lCashRequired = 0;
			
			SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inItemId);

			if (lGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
			{
				// A count of zero or less leaves the cash at 0 for recipes.
				if (lGameEntity != null && inRequiredCount > 0)
				{
					List<SCAssociatedItemInfo> lAssociatedItems = lGameEntity.GetAssociatedItems();
					int lAggregatedGoodiesRequired = 0;
					int lRequiredCash = 0;
					int lCookCashCount = 0;

					// Adds up goodies for every associated item, scaled by the count needed. A
					// nested recipe is expanded one level into its ingredients' goodies and also
					// adds the cash for its own cook time.
					for (int i = 0; i < lAssociatedItems.Count; i++)
					{
						SCGameEntity lAssociatedItemEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lAssociatedItems[i].mItemID);
						// For example, an association needing 2 per unit with inRequiredCount 5
						// gives 10 items needed.
						int lItemsNeeded = lAssociatedItems[i].mCount * inRequiredCount;
						
						if (lAssociatedItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
						{
							int lGoodiesCountFromBatch = 0;
							
							SCGameEntity recipeGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lAssociatedItems[i].mItemID);
							List<SCAssociatedItemInfo> lIngredients = recipeGameEntity.GetAssociatedItems();
					
							for (int j = 0; j < lIngredients.Count; j++)
							{
								SCGameEntity lIngredientEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lIngredients[j].mItemID);
								// Goodies for one batch of the nested recipe. For example, 4 of an
								// ingredient worth 2 goodies gives 8.
								lGoodiesCountFromBatch += lIngredientEntity.GetGoodiesRequired() * lIngredients[j].mCount;
							}
							
							// The batch goodies are multiplied by the number of nested items
							// needed, for example 8 × 5 = 40.
							lAggregatedGoodiesRequired += lGoodiesCountFromBatch * lItemsNeeded;

							// Cash for cooked recipe items
							lCookCashCount = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(recipeGameEntity.GetBuildTime() * lItemsNeeded), SCTimeLinearType.eSCPurposeRecipeCook);
							lRequiredCash += lCookCashCount;
						}
						else
						{
							lAggregatedGoodiesRequired += lAssociatedItemEntity.GetGoodiesRequired() * lItemsNeeded;
						}
					}
		
					// Goodies to Cash
					lRequiredCash += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)lAggregatedGoodiesRequired);

					// Recipe Cook Cash
					lCookCashCount = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(lGameEntity.GetBuildTime() * inRequiredCount), SCTimeLinearType.eSCPurposeRecipeCook);
					lRequiredCash += lCookCashCount;
		
					lCashRequired += lRequiredCash;
				}
			}
			else if (lGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
			{
				int lRequiredGoodies = 0;

				// Farm items have no parts, so only their own goodies, times the count, are
				// converted to cash.
				lRequiredGoodies += lGameEntity.GetGoodiesRequired() * inRequiredCount;
				lCashRequired = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)lRequiredGoodies);
			}

			return lCashRequired;
		}
	#endregion
		
	#region Item Adding Functions
        /// <summary>
        /// Do Instant Contribution for Selected item
        /// called from continue selector
        /// </summary>
        public void DoInstantContribution(object obj)
        {
            AddItem(mInstantContributionIndex, true);
            mInstantContributionIndex = -1;
        }

		/// <summary>
        /// Add an item to the specific index of recipe/ingredient list element
		/// </summary>
		/// <param name="inIndex">Index of the tab</param>
		/// <param name="inInstantContribute">If set contribute the item instantly</param>
		public void AddItem(int inIndex, bool inInstantContribute = false)
		{
			CListElement lRecipeListElement = renderElement.ChildWithTag<CListElement>(12920);
			CRenderElement lRecipeElement = lRecipeListElement.GetObjectAtIndex(inIndex,0);
			
			if (lRecipeElement != null)
			{
				int lRequiredCount = SCDailyChallengeGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, inIndex);
				int lCountAdded = SCDailyChallengeGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex);
				int lRemainingCount = lRequiredCount - lCountAdded;
				// The chosen count is clamped to what the goal still needs. For example, required
				// 10 with 7 added and 5 chosen gives 3.
				int lSelectedCount = mGoalItemCountList[inIndex];
				
				if(lSelectedCount > lRemainingCount)
				{
					lSelectedCount = lRemainingCount;
				}
				
				int lGoalType = SCDailyChallengeGoalManager.Instance.GetGoalTypeForEventIdAtIndex(mEventId, inIndex);
				int lGoalItemId = SCDailyChallengeGoalManager.Instance.GetGoalItemForEventIdAtIndex(mEventId, inIndex);

				int lItemCountInStore = 0;

				lItemCountInStore = GetItemInStoreCount(lGoalItemId, lGoalType);
				
				// The instant flag skips the stock check, so a bought contribution goes through
				// even when stock is short.
				if (lItemCountInStore >= lSelectedCount || inInstantContribute)
				{
					mSelectedIndex = inIndex;
					// The manager's added count and mSelectedItemAddedCount are set before the
					// delayed animations read them.
					SCDailyChallengeGoalManager.Instance.AddToGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex, lSelectedCount);
					mSelectedItemAddedCount = lSelectedCount;

					if (lGoalType == (int)eDCGType.eDCGGoalTypeCook)
					{
						// The contributed count is deducted from the store matching the goal type.
						SCGameStateManager.Instance.UseRecipe((uint)lGoalItemId, lSelectedCount);
					}
					else if (lGoalType == (int)eDCGType.eDCGGoalTypeIngredients)
					{
						SCGameStateManager.Instance.UseIngredient((uint)lGoalItemId, lSelectedCount);
					}
			
					CControlElement lAddBtn = lRecipeElement.ChildWithTag<CControlElement>(13912);
					CControlElement lDecBtn = lRecipeElement.ChildWithTag<CControlElement>(13910);
					CControlElement lIncBtn = lRecipeElement.ChildWithTag<CControlElement>(13911);
					
					// The counts are read again after the add, so the row shows the new totals.
					lRequiredCount = SCDailyChallengeGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, inIndex);
					lCountAdded = SCDailyChallengeGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex);
					
					CTextImageElement lSelectedItemCount = lRecipeElement.ChildWithTag<CTextImageElement>(14914);
					// The next default selection is based on the reduced stock. With no stock left
					// it shows 1 in red. With more stock than the goal still needs, it shows the
					// remaining count. Otherwise it shows the stock. For example, required 10,
					// added 3 and stock 12 shows 7.
					lItemCountInStore = GetItemInStoreCount(lGoalItemId, lGoalType);
					
					if (lItemCountInStore == 0)
					{
						lItemCountInStore = 1;
						lSelectedItemCount.SetText(lItemCountInStore.ToString());
						lSelectedItemCount.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
					}
					else if (lItemCountInStore > (lRequiredCount - lCountAdded))
					{
						lSelectedItemCount.SetText((lRequiredCount - lCountAdded).ToString());
						lSelectedItemCount.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
					}
					else
					{
						lSelectedItemCount.SetText(lItemCountInStore.ToString());
						lSelectedItemCount.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
					}
					
					// The stored value may be above the remaining count in the second case. That
					// is tolerated because the next AddItem clamps it again.
					mGoalItemCountList[inIndex]	= lItemCountInStore;
					
					// The minus button is off at a count of 1, so DecreaseItemCount never takes
					// the count below 1. The plus button is off once the count equals what
					// remains.
					if (lItemCountInStore == 1)
					{
						lDecBtn.SetIsActive(false);
					}
					else if (lItemCountInStore > 0)
					{
						lDecBtn.SetIsActive(true);
					}
					else
					{
						lDecBtn.SetIsActive(false);
						lIncBtn.SetIsActive(false);
					}
					if (lItemCountInStore == (lRequiredCount - lCountAdded))
					{
						lIncBtn.SetIsActive(false);
					}
					
					// A finished goal shows the completion seal, hides every control on the row
					// and sends the goal-completed event with the item's name and required count.
					if (lCountAdded >= lRequiredCount)
					{
						CRenderElement lCompleteSeal = lRecipeElement.ChildWithTag(12916);
						CRenderElement lNameBG = lRecipeElement.ChildWithTag(12917);
						CTextImageElement lAddButtonText = lRecipeElement.ChildWithTag<CTextImageElement>(14915);
						
						lCompleteSeal.SetIsVisible(true);

						lDecBtn.renderElement.SetIsVisible(false);
						lIncBtn.renderElement.SetIsVisible(false);
						lAddBtn.renderElement.SetIsVisible(false);
						lAddButtonText.renderElement.SetIsVisible(false);
						lSelectedItemCount.renderElement.SetIsVisible(false);
						lNameBG.SetIsVisible(false);

						SCGameEntity lEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lGoalItemId);
						if (lEntity != null)
						{
						SCEventManager.Instance.SendDailyChallengeGoalCompletedEvent(lEntity.GetEntityName(), lRequiredCount);
						}
					}

					SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lGoalItemId);
					// The deduction is shown at once, and the row, coin and XP animations follow
					// after 2 s. Closing stays blocked from here until BlastAnimEnded.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageDeductionUI(lGameEntity, lSelectedCount);
					renderElement.PerformSelectorAfterDelay(new CSelector(ShowAddingItemCoinsXpAnimation), 2.0f);

					mCanClose = false;

					SCEventManager.Instance.SetDailyChallengeCustomDimension(true);
				}
				else
				{
					// Only the shortfall is priced. For example, 5 chosen with 2 in stock asks for
					// the cash for 3 items.
					int lBypassCashCount = GetBypassCashCount(lGoalItemId, lSelectedCount - lItemCountInStore);
					List<int> lStoreIds = new List<int>();
					lStoreIds.Add(lGoalItemId);
					// Remembered so that DoInstantContribution can finish this same row after the
					// purchase is confirmed.
					mInstantContributionIndex = inIndex;
			        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantCounterItem, (uint)lBypassCashCount, lStoreIds, new CSelectorWithParam(DoInstantContribution), null, null);
				}
			}
            
		}
		
		/// <summary>
		/// Decrease the selected item count.
		/// </summary>
		/// <param name="inIndex">In index.</param>
		public void DecreaseItemCount(int inIndex)
		{
			int lGoalType = SCDailyChallengeGoalManager.Instance.GetGoalTypeForEventIdAtIndex(mEventId, inIndex);
			int lGoalItemId = SCDailyChallengeGoalManager.Instance.GetGoalItemForEventIdAtIndex(mEventId, inIndex);
			int lRequiredCount = SCDailyChallengeGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, inIndex);
			int lCountAdded = SCDailyChallengeGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex);
			int lRemainingCount = lRequiredCount - lCountAdded;
			int lItemCountInStore = 0;
			lItemCountInStore = GetItemInStoreCount(lGoalItemId, lGoalType);

			CListElement lRecipeListElement = renderElement.ChildWithTag<CListElement>(12920);
			CRenderElement lRecipeElement = lRecipeListElement.GetObjectAtIndex(inIndex,0);
			
			if (lRecipeElement != null)
			{
				int lSelectedItemCount = mGoalItemCountList[inIndex];
				lSelectedItemCount--;
				
				CTextImageElement lSelectedItem = lRecipeElement.ChildWithTag<CTextImageElement>(14914);
				lSelectedItem.SetText(lSelectedItemCount.ToString());
				mGoalItemCountList[inIndex] = lSelectedItemCount;
				
				CControlElement lDecBtn = lRecipeElement.ChildWithTag<CControlElement>(13910);
				CControlElement lIncBtn = lRecipeElement.ChildWithTag<CControlElement>(13911);
				
				// At a count of 1 or less, both buttons are turned off, and then plus is turned
				// back on if more than one item remains. For example, going from 2 to 1 with 4
				// remaining leaves only plus active.
				if (lSelectedItemCount <= 1)
				{
					lDecBtn.SetIsActive(false);
					lIncBtn.SetIsActive(false);

					if (lRemainingCount > 1)
					{
						lIncBtn.SetIsActive(true);
					}
				}
				else if (lSelectedItemCount < lRemainingCount)
				{
					lIncBtn.SetIsActive(true);
				}

				// Red text marks a count above the current stock. Contributing that count would
				// open the instant dialog instead.
				if (lSelectedItemCount > lItemCountInStore)
				{
					lSelectedItem.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
				}
				else
				{
					lSelectedItem.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}
			}
		}
		
		/// <summary>
		/// Increase the selected item count.
		/// </summary>
		/// <param name="inIndex">In index.</param>
		public void IncreaseItemCount(int inIndex)
		{
			int lGoalType = SCDailyChallengeGoalManager.Instance.GetGoalTypeForEventIdAtIndex(mEventId, inIndex);
			int lGoalItemId = SCDailyChallengeGoalManager.Instance.GetGoalItemForEventIdAtIndex(mEventId, inIndex);
			int lRequiredCount = SCDailyChallengeGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, inIndex);
			int lCountAdded = SCDailyChallengeGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex);
			int lRemainingCount = lRequiredCount - lCountAdded;
			int lItemCountInStore = 0;
			lItemCountInStore = GetItemInStoreCount(lGoalItemId, lGoalType);

			CListElement lRecipeListElement = renderElement.ChildWithTag<CListElement>(12920);
			CRenderElement lRecipeElement = lRecipeListElement.GetObjectAtIndex(inIndex,0);
			
			if (lRecipeElement != null)
			{
				int lSelectedItemCount = mGoalItemCountList[inIndex];
				lSelectedItemCount++;
				
				CTextImageElement lSelectedItem = lRecipeElement.ChildWithTag<CTextImageElement>(14914);
				lSelectedItem.SetText(lSelectedItemCount.ToString());
				mGoalItemCountList[inIndex] = lSelectedItemCount;
				
				CControlElement lDecBtn = lRecipeElement.ChildWithTag<CControlElement>(13910);
				CControlElement lIncBtn = lRecipeElement.ChildWithTag<CControlElement>(13911);
				
				// Reaching the remaining count turns plus off and minus on. For example, going
				// from 3 to 4 with 4 remaining leaves only minus active.
				if (lSelectedItemCount >= lRemainingCount)
				{
					lIncBtn.SetIsActive(false);
					lDecBtn.SetIsActive(true);
				}
				else if (lSelectedItemCount > 0)
				{
					lDecBtn.SetIsActive(true);
				}

				if (lSelectedItemCount > lItemCountInStore)
				{
					lSelectedItem.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
				}
				else
				{
					lSelectedItem.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}
			}
		}
		#endregion
		
        #region Animation Funcitons
        /// <summary>
        /// Scheduled 2 s after a contribution. It first updates the row, then starts the reward
        /// visuals.
        /// </summary>
        public void ShowAddingItemCoinsXpAnimation()
        {
            DoItemAddingAnimation();
            DoXpCoinsAddingAnimation();
        }
        /// <summary>
        /// Do Animation for the Recipe/Ingredient increase
        /// </summary>
        public void DoItemAddingAnimation()
        {
            // Does nothing once mSelectedIndex has been reset, for example when no contribution is
            // pending.
            if (mSelectedIndex >= 0)
            {
                int lRequiredCount = SCDailyChallengeGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, mSelectedIndex);
                int lCountAdded = SCDailyChallengeGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, mSelectedIndex);

                CListElement lRecipeListElement = renderElement.ChildWithTag<CListElement>(12920);
                CRenderElement lRecipeElement = lRecipeListElement.GetObjectAtIndex(mSelectedIndex, 0);

                if (lRecipeElement != null)
                {
                    CTextImageElement lCountInfo = lRecipeElement.ChildWithTag<CTextImageElement>(14916);
                    // Shows the row's progress as "added/required" and as a percentage. For
                    // example, 7 of 10 shows "7/10" and sets the bar to 70.
                    lCountInfo.SetText(lCountAdded.ToString() + "/" + lRequiredCount.ToString());
                    float lValue = lCountAdded * 100.0f / lRequiredCount;

                    CProgressElement lRecipeProgBar = lRecipeElement.ChildWithTag<CProgressElement>(12913);
                    // The "+n" pop-up is placed on the row's bar, 130 above the bar's z-order, and
                    // has no icon.
                    lRecipeProgBar.SetValue(lValue);

                    // Show Animation For Item Adding
                    ShowCollectionAnimation(string.Empty, mSelectedItemAddedCount.ToString(), SCUserInterfaceManager.Instance().GetUIRect(lRecipeProgBar.renderElement.GetTouchRect()), (lRecipeProgBar.renderElement.GetZorder() + 130));
                }
            }
        }
        /// <summary>
        /// Show the XP and coin rewards for the added item
        /// </summary>
        public void DoXpCoinsAddingAnimation()
        {
            ShowXpCoinsReceivedAnimation();
            UpdateXpCoinsProgressBar();

            CoinsAddingAnimation();
            XpAddingAnimation();
        }
        /// <summary>
        /// Show a animation which move from center of element and move to top 
        /// </summary>
        /// <param name="inIconPath">In icon path.</param>
        /// <param name="inText">In text.</param>
        /// <param name="inRect">In rect.</param>
        /// <param name="inZOrder">In Z order.</param>
        public void ShowCollectionAnimation(string inIconPath, string inText, CRect inRect, int inZOrder)
        {
            CRenderElement lItemCollectedAniElem = new UnityEngine.GameObject().AddComponent<CRenderElement>();

            // Load the Collection Animation Element
            SCUserInterfaceScene lUserInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            SCSchemaManager.Instance.LoadSceneSchemaForElement(lItemCollectedAniElem, lUserInterface.renderScene, "main_ui/attribute_consumed");
            CRenderElement lAnimationIcon = lItemCollectedAniElem.ChildWithTag(6026, false);
            CRect lAniFrame = lItemCollectedAniElem.GetFrame();
            CRect lTouchRect = lAnimationIcon.GetTouchRect();

            lItemCollectedAniElem.SetIsVisible(true);
            lItemCollectedAniElem.SetColor(SCDefaults.SC_CLEAR_COLOR);
            lItemCollectedAniElem.ClearGraphics();
            lItemCollectedAniElem.SetZOrder(inZOrder);
            lItemCollectedAniElem.UpdateSortingLayer("AnimationElement", true);

            // The frame is placed so that the icon's touch rect is centred on inRect's centre. For
            // example, a rect at x 100 with width 40 has its centre at 120, and an icon at x 10
            // with width 20 then gives a frame x of 120 - 10 - 10 = 100.
            lAniFrame.origin.x = inRect.origin.x + (inRect.size.width / 2.0f) - (lTouchRect.origin.x) - (lTouchRect.size.width / 2.0f);
            lAniFrame.origin.y = inRect.origin.y + (inRect.size.height / 2.0f) - (lTouchRect.origin.y) - (lTouchRect.size.height / 2.0f);

            lItemCollectedAniElem.SetFrame(lAniFrame, false);
            // The parent is given the element before Release is called, so it is the parent that
            // keeps it alive.
            renderElement.AddChild(lItemCollectedAniElem);
            lItemCollectedAniElem.Release();

            // Set the graphics for animation icon
            lAnimationIcon.ClearGraphics();
            // An empty path gives no icon graphic, and the icon is made clear so that only the
            // text shows.
            if (inIconPath.Length > 0)
            {
                lAnimationIcon.SetGraphics(SCUtilities.GetStringArray(inIconPath));
            }
            else
            {
                lAnimationIcon.SetColor(SCDefaults.SC_CLEAR_COLOR);
            }

            // Set the associated text
            CTextImageElement lAnimationText = lItemCollectedAniElem.ChildWithTag<CTextImageElement>(8026, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(lAnimationText, "sge_colet_txt");
            lAnimationText.SetText("+" + inText);
            lAnimationText.SetIsNeedToUpdate();


            // The two scale steps use reciprocal factors, 1/0.7518797 and 0.7518797, run one after
            // the other as a sequence.
            CScaleAnimation lScaleAnimationB = new CScaleAnimation().Init(0.22f,
                                                                          CGeometry.CPointMake(1.0f, 1.0f),
                                                                          CGeometry.CPointMake((1.0f / 0.7518797f), (1.0f / 0.7518797f)));

            lScaleAnimationB.SetEase(new CEaseCubicIn());

            CScaleAnimation lScaleAnimationC = new CScaleAnimation().Init(0.23f,
                                                                         CGeometry.CPointMake(1.0f, 1.0f),
                                                                         CGeometry.CPointMake(0.7518797f, 0.7518797f));
            lScaleAnimationC.SetEase(new CEaseQuadOut());

            CAnimationSequence lSequenceAB = new CAnimationSequence();
            List<CAnimation> lSequenceListScaleAB = new List<CAnimation>();
            lSequenceListScaleAB.Add(lScaleAnimationB);
            lSequenceListScaleAB.Add(lScaleAnimationC);
            lSequenceAB.Init(lSequenceListScaleAB);
            lAnimationIcon.AddAnimation(lSequenceAB);
            lSequenceAB.Release();
            lScaleAnimationB.Release();
            lScaleAnimationC.Release();

            CMoveAnimation lMoveAnim = new CMoveAnimation();
            // The move target is 120 UI-scaled units above the element's current origin. It starts
            // after a 0.44 s delay and lasts 1.6 s.
            lMoveAnim.Init(1.6f, CGeometry.CPointMake(lItemCollectedAniElem.GetFrame().origin.x,
                                                          lItemCollectedAniElem.GetFrame().origin.y - SCUtilities.GetUIScaledY(120.0f)));
            lMoveAnim.SetDelay(0.44f);
            lMoveAnim.SetEase(new CEaseCubicOut());
            lItemCollectedAniElem.AddAnimation(lMoveAnim);
            lMoveAnim.Release();

            CFadeAnimation lFadeAnim = new CFadeAnimation();
            lFadeAnim.Init(0.8f, 0.0f);
            lFadeAnim.SetDelay(1.2f);
            lFadeAnim.SetEase(new CEaseCubicIn());
            // The fade starts after 1.2 s and ends the sequence; its end selector removes the
            // temporary element.
            lFadeAnim.SetAnimationDidEndSelector(CollectionAnimationEnded);
            lItemCollectedAniElem.AddAnimation(lFadeAnim);
            lFadeAnim.Release();
        }
		/// <summary>
		/// Animation DidEnd selector
		/// </summary>
		/// <param name="inEle">In ele.</param>
		public void CollectionAnimationEnded(object inEle)
		{
			// The argument is the animation that finished. The element to remove is found through
			// the animation's receiver.
			CAnimation lAnim = (CAnimation)inEle;
			CRenderElement lEle = lAnim.GetAnimationReceiver();
			
			if (lEle != null)
			{
				lEle.RemoveFromParent();
			}
		}
		
		/// <summary>
		/// Pop the XP and Coins Which need to be added to the specific progress bar
		/// </summary>
		/// <param name="inFrame">In frame.</param>
		public void PopXpAndCoins(CRect inFrame)
		{
			// Creates a coin-and-XP icon on the dialog, 60 units square on iPad and 40 otherwise,
			// centred horizontally on inFrame. For example, x 200 and width 100 gives a non-iPad x
			// of 230.
			CRenderElement lElement = new UnityEngine.GameObject().AddComponent<CRenderElement>();
			List<string> lGraphics = new List<string>();

			lGraphics.Add("assets/images/ui_graphics/gameplay_scene/xp_coin_icon.png");
			lElement.SetGraphics(lGraphics);

            CRect lFrame;
            lFrame = new CRect();
            lFrame = CGeometry.CRectMake(inFrame.origin.x + (inFrame.size.width / 2.0f) - 30.0f, inFrame.origin.y - (inFrame.size.height / 2.0f), 60.0f, 60.0f);

            if(!SCUtilities.IsDeviceIPad())
            {
				lFrame = CGeometry.CRectMake(inFrame.origin.x + (inFrame.size.width / 2.0f) - 20.0f, inFrame.origin.y - (inFrame.size.height / 2.0f), 40.0f, 40.0f);
            }

            lElement.SetFrame(lFrame, false);
            lElement.SetZOrder(130.0f);
            renderElement.AddChild(lElement);
			// Release is called after AddChild, so the dialog is what keeps the icon alive.
			SCSchemaManager.Instance.LoadGuideAnimationForElement(lElement, "guide/attribute_bounce");
			lElement.Release();
		}
		/// <summary>
		/// Animation animation end selector
		/// </summary>
		/// <param name="inElement">In element.</param>
		public void XpCoinBounceAnimationEnded(object inElement)
		{
			// Sends the bounced icon along a 1.5 s curve to the star for the current stage. Its
			// end selector then removes the icon and refreshes the rewards.
			CRenderElement lRenderElement = ((CAnimation)inElement).GetAnimationReceiver();
			
			CPoint lGoalPosition = GetXpCoinsProgressBarCollectPosition();
			
			CBezierCurveMoveAnimation lXpCoinMoveAnim = new CBezierCurveMoveAnimation();
			lXpCoinMoveAnim.Init(1.5f, lGoalPosition);
			CEaseBase lEase = new CEaseQuadIn();
			lXpCoinMoveAnim.SetEase(lEase);
			lXpCoinMoveAnim.SetAnimationDidEndSelector(XpCoinsMoveAnimationDidComplete);
			lRenderElement.AddAnimation(lXpCoinMoveAnim);
			lXpCoinMoveAnim.Release();
		}
		/// <summary>
		/// Xps the coins move animation did complete.
		/// </summary>
		/// <param name="inElement">In element.</param>
		public void XpCoinsMoveAnimationDidComplete(object inElement)
		{
			CRenderElement lRenderElement = ((CAnimation)inElement).GetAnimationReceiver();
			lRenderElement.RemoveFromParent();
			// Once the icon arrives, the star effect is played and the bar is updated, in that
			// order.
			ShowXpCoinsReceivedAnimation();
			UpdateXpCoinsProgressBar();
		}
        /// <summary>
        /// Show the Reward Panel Icon animation according to the final progress value
        /// </summary>
        public void ShowXpCoinsReceivedAnimation()
        {
            CRenderElement lRewardElement = renderElement.ChildWithTag(12919);
            CProgressElement lProgressBar = lRewardElement.ChildWithTag<CProgressElement>(12939);
            float lValue = lProgressBar.GetValue();

			CRenderElement lStarBounceElement = null;
			CRenderElement lStarBlastElement = null;
            if (lValue < PROGRESS_STAGE_1)
			{
				lStarBounceElement = lRewardElement.ChildWithTag(12940);
				lStarBlastElement = lRewardElement.ChildWithTag(11537);
			}
			else if (lValue < PROGRESS_STAGE_2)
			{
				lRewardElement.ChildWithTag(12940).SetCurrentGraphicsIndex(0);
				lStarBounceElement = lRewardElement.ChildWithTag(12941);
				lStarBlastElement = lRewardElement.ChildWithTag(11538);
			}
			else
			{
				lRewardElement.ChildWithTag(12940).SetCurrentGraphicsIndex(0);
				lRewardElement.ChildWithTag(12941).SetCurrentGraphicsIndex(0);
				lStarBounceElement = lRewardElement.ChildWithTag(12937);
				lStarBlastElement = lRewardElement.ChildWithTag(11546);
			}
			
			// The bounce is loaded only when the element has no animations, so repeated
			// contributions do not stack bounces.
			if (lStarBounceElement.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement(lStarBounceElement, "guide/attribute_bounce");
			}

			lStarBlastElement.SetIsVisible(true);
			// The blast is the only animation given BlastAnimEnded as its end callback. That
			// callback is what reopens closing and contributions.
			CAnimatorHelper lStarAnimatorHelper = SCSchemaManager.Instance.LoadAnimationForElement(lStarBlastElement,
			                                                                                       renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
			                                                                                       "ui/star_blast_anim",
			                                                                                       string.Empty,
			                                                                                       "assets/images/particles",
			                                                                                       false, 0,
			                                                                                       BlastAnimEnded);
			
			lStarAnimatorHelper.AlwaysPlay = true;

            int lCurrentXp = SCDailyChallengeGoalManager.Instance.CalculateXpValue(mEventId);
            int lTotalXp = SCDailyChallengeGoalManager.Instance.CalculateTotalXpValue(mEventId);
            // The percentage is recomputed here rather than taken from the bar, so the star images
            // follow the manager's values.
            float lValue2 = (float)(lCurrentXp * 100.0f / lTotalXp);

            // Animate the Icon according to the progress value
            if (lValue2 < PROGRESS_STAGE_1)
            {
                // Do nothing
            }
            else if (lValue2 < PROGRESS_STAGE_2)
            {
                lRewardElement.ChildWithTag(12940).SetCurrentGraphicsIndex(0);
            }
            else
            {
                lRewardElement.ChildWithTag(12940).SetCurrentGraphicsIndex(0);
                lRewardElement.ChildWithTag(12941).SetCurrentGraphicsIndex(0);
            }
        }

        /// <summary>
        /// Reward animation end selector
        /// </summary>
        /// <param name="inElement">In element.</param>
        public void BlastAnimEnded(object inElement)
        {
            // Hides the blast, then allows closing and new contributions again, and finally checks
            // whether the event is now finished.
            CRenderElement ele = (CRenderElement)inElement;
            if (ele != null)
            {
                ele.SetIsVisible(false);
            }

            mCanClose = true;
            mSelectedIndex = -1;

            CheckAllGoalsAcheived();
        }
        /// <summary>
        /// Update Animation for Add Coin part which need to be received
        /// </summary>
        public void CoinsAddingAnimation()
        {
            // Places the coin pop-up half the star's height above the star for the current stage.
            // The amount comes from the manager for the last row and count contributed.
            CRenderElement lRewardElement = renderElement.ChildWithTag(12919);
            CProgressElement lProgressBar = lRewardElement.ChildWithTag<CProgressElement>(12939);
            float lValue = lProgressBar.GetValue();

            CRenderElement lElement = null;
            if (lValue < PROGRESS_STAGE_1)
            {
                lElement = lRewardElement.ChildWithTag(12940);
            }
            else if (lValue < PROGRESS_STAGE_2)
            {
                lElement = lRewardElement.ChildWithTag(12941);
            }
            else
            {
                lElement = lRewardElement.ChildWithTag(12937);
            }

            if(lElement != null)
            {
                int lCoinsToAdd = SCDailyChallengeGoalManager.Instance.CalculateCoinValueForEventWithIndexAndCount(mEventId, mSelectedIndex, mSelectedItemAddedCount);
                CRect lFrame = lElement.GetTouchRect();
                lFrame.origin.y -= lFrame.size.height / 2.0f;
                ShowCollectionAnimation("assets/images/ui_graphics/gameplay_scene/coin_icon.png", lCoinsToAdd.ToString(), SCUserInterfaceManager.Instance().GetUIRect(lFrame), (lElement.GetZorder() + 130));
            }
        }
        /// <summary>
        /// Update the Animation for XP  part which need to be received
        /// </summary>
        public void XpAddingAnimation()
        {
            // Mirrors CoinsAddingAnimation, but moves half the height the other way. For a star 50
            // units tall, the coin and XP pop-ups end up 50 apart.
            CRenderElement lRewardElement = renderElement.ChildWithTag(12919);
            CProgressElement lProgressBar = lRewardElement.ChildWithTag<CProgressElement>(12939);
            float lValue = lProgressBar.GetValue();

            CRenderElement lElement = null;
            if (lValue < PROGRESS_STAGE_1)
            {
                lElement = lRewardElement.ChildWithTag(12940);
            }
            else if (lValue < PROGRESS_STAGE_2)
            {
                lElement = lRewardElement.ChildWithTag(12941);
            }
            else
            {
                lElement = lRewardElement.ChildWithTag(12937);
            }
            
            if (lElement != null)
            {
                int lXpToAdd = SCDailyChallengeGoalManager.Instance.CalculateXpValueForEventWithIndexAndCount(mEventId, mSelectedIndex, mSelectedItemAddedCount);
                CRect lFrame = lElement.GetTouchRect();
                lFrame.origin.y += lFrame.size.height / 2.0f;
                ShowCollectionAnimation("assets/images/ui_graphics/gameplay_scene/xp_icon.png", lXpToAdd.ToString(), SCUserInterfaceManager.Instance().GetUIRect(lFrame), (lElement.GetZorder() + 130));
            }
        }
        /// <summary>
        /// Update the XP and Coin Progress bar according to the progress
        /// </summary>
        public void UpdateXpCoinsProgressBar()
        {
            // Sets the bar to current XP as a percentage of the total. For example, 120 of 300
            // gives 40, which is stage two.
            CRenderElement lRewardElement = renderElement.ChildWithTag(12919);
            CProgressElement lProgressBar = lRewardElement.ChildWithTag<CProgressElement>(12939);

            int lCurrentXp = SCDailyChallengeGoalManager.Instance.CalculateXpValue(mEventId);
            int lTotalXp = SCDailyChallengeGoalManager.Instance.CalculateTotalXpValue(mEventId);
            float lValue = (float)(lCurrentXp * 100.0f / lTotalXp);

            lProgressBar.SetValue(lValue);
        }
        /// <summary>
        /// Get the relevent XP and Coin Progressbar Icon position for Animation
        /// </summary>
        /// <returns>Icon position</returns>
        public CPoint GetXpCoinsProgressBarCollectPosition()
        {
            // Returns the UI-space origin of the star for the current stage, or the zero point if
            // that star element is missing.
            CPoint lCollectPoint = CGeometry.CPointZero;

            CRenderElement lRewardElement = renderElement.ChildWithTag(12919);
            CProgressElement lProgressBar = lRewardElement.ChildWithTag<CProgressElement>(12939);
            float lValue = lProgressBar.GetValue();

            CRenderElement lElement = null;
            if (lValue < PROGRESS_STAGE_1)
            {
                lElement = lRewardElement.ChildWithTag(12940);
            }
            else if (lValue < PROGRESS_STAGE_2)
            {
                lElement = lRewardElement.ChildWithTag(12941);
            }
            else
            {
                lElement = lRewardElement.ChildWithTag(12937);
            }

            if (lElement != null)
            {
                lCollectPoint = SCUserInterfaceManager.Instance().GetUIRect(lElement.GetTouchRect()).origin;
            }

            return lCollectPoint;
        }
        #endregion

        #region Spark Animation
        /// <summary>
        /// Update the Star Glow animation, once its Done again start a animation.
        /// </summary>
        /// <param name="inObject"></param>
        public void UpdateSparkAnimation(object inObject)
        {
            // Hides the sparkle that just ended, if there is one, then starts the sparkle on a
            // random one of the four tags. Passing itself as the end callback makes it loop for as
            // long as the dialog exists.
            if (inObject != null)
            {
                CRenderElement lElement = (CRenderElement)inObject;
                lElement.SetIsVisible(false);
            }

            // Random.Range with int arguments excludes the upper bound, so the offset is 0 to 3
            // and the tag is 11581 to 11584. These are the elements hidden in SetupScene.
            CRenderElement lSparkAnimElem = renderElement.ChildWithTag(11581 + UnityEngine.Random.Range(0, 4));
            if (lSparkAnimElem != null)
            {
                lSparkAnimElem.ClearGraphics();
                lSparkAnimElem.SetIsVisible(true);
                CAnimatorHelper lStarAnimatorHelper = SCSchemaManager.Instance.LoadAnimationForElement(lSparkAnimElem,
                                                                                                    renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
                                                                                                    "ui/sparkle_anim", string.Empty,
                                                                                                    "assets/images/ui_graphics/level_up",
                                                                                                    false, 1, UpdateSparkAnimation);
                lStarAnimatorHelper.AlwaysPlay = true;
            }
        }
        #endregion

	#region Event Handling Function
		public void HandleTouchEndEvent(CControlElement target)
		{
			CControlElement lButton  = target;

			switch(lButton.renderElement.GetTag())
			{
                case 13917: // Close Button
                    {
                        // While reward animations are running, close taps are ignored rather than
                        // queued.
                        if (mCanClose)
                        {
                            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyChallengeGoalControlIfHiddenForEvent(mEventId);
                            dialogScene.CloseDialog();
                            
							CListElement lRecipeListElement = renderElement.ChildWithTag<CListElement>(12920);
							
							if (lRecipeListElement != null)
							{
								// The list is disabled so that no row can be tapped while the
								// dialog closes.
								lRecipeListElement.SetListEnable(false);
							}
                        }
                    }
                    break;
			}
		}
		
		/// <summary>
		/// Updates the scene.
		/// </summary>
		/// <param name="inVal">In value.</param>
		public void UpdateScene(object inVal)
		{
			// The base dialog is updated first, then the remaining time is refreshed. For example,
			// a start of 1000, a duration of 3600 and a current time of 4000 leave 600 seconds.
			dialogScene.UpdateScene(inVal);
			
			double lCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
            int lStartTime = SCDailyChallengeGoalManager.Instance.GetEventStartTimeForEventId(mEventId);
            int lEventDuration = SCDailyChallengeGoalManager.Instance.GetEventDurationForEventId(mEventId);
			
			double lTimeGone = lCurrentTime - lStartTime;
			double lRemainingTime = lEventDuration - lTimeGone;
			
			// The visibility check means the close is requested only once, even if later updates
			// still see no time left.
			if (lRemainingTime < 1 && renderElement.IsVisible())
			{
				renderElement.SetIsVisible(false);
				dialogScene.CloseDialog();
			}
			
			string lRemainingHMSTime = SCUtilities.GetShortStringForTime(lRemainingTime);
			string lTotalEventTime = SCUtilities.GetShortStringForTime(lEventDuration);
			
			CRenderElement lTimeElem = renderElement.ChildWithTag(12918);
			
			CTextImageElement lEventTotalTime = lTimeElem.ChildWithTag<CTextImageElement>(14911);
			lEventTotalTime.SetText(lRemainingHMSTime);
		}
	#endregion
	
	#region Animation Recall Functions
		/// <summary>
		/// Runs once the show animation ends. An event that was already complete closes right away;
		/// otherwise the sparkle loop starts.
		/// </summary>
		public void DialogShowComplete(object inObject)
		{
			CheckAllGoalsAcheived();
            UpdateSparkAnimation(null);
            dialogScene.SetAnimateShowHide(true);
		}
    #endregion
		
	#region Object Accessor Functions
		public int GetEventID()
		{
			return mEventId;
		}	
	#endregion
		
	#region CListElementDelegate Functions
		
		public void ItemAddTapEnded(System.Object _object)
		{
			CListElement lRecipeListElement = renderElement.ChildWithTag<CListElement>(12920);
			CPoint lRecipeIndex = lRecipeListElement.GetCurrentIndex();
			// Adding the two list coordinates turns the tapped cell into a flat goal index. This
			// matches GetItemAtIndex and the GetObjectAtIndex(index, 0) lookups.
			int lRecipeIndexCount = (int)lRecipeIndex.x + (int)lRecipeIndex.y;
			
			// A tap while an earlier contribution is still animating is ignored.
			if (lRecipeIndexCount >= 0 && mSelectedIndex == -1)
			{
				AddItem(lRecipeIndexCount);
			}
		}
		
		public void ItemDecreaseTapEnded(System.Object _object)
		{
			CListElement lRecipeListElement = renderElement.ChildWithTag<CListElement>(12920);
			CPoint lRecipeIndex = lRecipeListElement.GetCurrentIndex();
			int lRecipeIndexCount = (int)lRecipeIndex.x + (int)lRecipeIndex.y;
			
			if (lRecipeIndexCount >= 0)
			{
				DecreaseItemCount(lRecipeIndexCount);
			}
		}
		
		public void ItemIncreaseTapEnded(System.Object _object)
		{
			CListElement lRecipeListElement = renderElement.ChildWithTag<CListElement>(12920);
			CPoint lRecipeIndex = lRecipeListElement.GetCurrentIndex();
			int lRecipeIndexCount = (int)lRecipeIndex.x + (int)lRecipeIndex.y;
			
			if (lRecipeIndexCount >= 0)
			{
				IncreaseItemCount(lRecipeIndexCount);
			}
		}
		
		public CRenderElement GetItemAtIndex(int inX, int inY)
		{
			// Builds one goal row from its schema. Goal data is read before the bounds check, and
			// an index at or past the goal count returns null.
			int lItemIndex = inX + inY;
			CRenderElement lButton = null;
			int lGoalCount = SCDailyChallengeGoalManager.Instance.GetNumberOfGoalForEventId(mEventId);
			
			int lGoalType = SCDailyChallengeGoalManager.Instance.GetGoalTypeForEventIdAtIndex(mEventId, lItemIndex);
			int lGoalItemId = SCDailyChallengeGoalManager.Instance.GetGoalItemForEventIdAtIndex(mEventId, lItemIndex);
			int lRequiredCount = SCDailyChallengeGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, lItemIndex);
			int lCountAdded = SCDailyChallengeGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, lItemIndex);
			int lItemCountInStore = 0;

			lItemCountInStore = GetItemInStoreCount(lGoalItemId, lGoalType);
			
			if (lItemIndex < lGoalCount)
			{
				lButton = new UnityEngine.GameObject().AddComponent<CRenderElement>();
				lButton.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCUserInterfaceScene lUserInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            	SCSchemaManager.Instance.LoadSceneSchemaForElement(lButton, lUserInterface.renderScene, "main_ui/challenge_goal_list", false);
            	// Hooks the row's children to the dialog's touch handlers before the individual
            	// button targets are added.
            	lButton.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

            	CRenderElement lDesignTimeElem = lButton.ChildWithTag(9088);

				if (lDesignTimeElem != null)
				{
					lDesignTimeElem.SetIsVisible(false);
				}
            	
            	CRenderElement lCompleteSeal = lButton.ChildWithTag(12916);
				
				if (lCompleteSeal != null)
				{
					lCompleteSeal.SetIsVisible(false);
				}
            	
            	CRenderElement lNameBG = lButton.ChildWithTag(12917);
            	
				CControlElement lAddBtn = lButton.ChildWithTag<CControlElement>(13912);
				lAddBtn.AddTarget(new CControlElement.TouchHandler(ItemAddTapEnded), CTouchEventType.CTouchEnd);
				
				CControlElement lDecBtn = lButton.ChildWithTag<CControlElement>(13910);
				lDecBtn.AddTarget(new CControlElement.TouchHandler(ItemDecreaseTapEnded), CTouchEventType.CTouchEnd);

				CControlElement lIncBtn = lButton.ChildWithTag<CControlElement>(13911);
				lIncBtn.AddTarget(new CControlElement.TouchHandler(ItemIncreaseTapEnded), CTouchEventType.CTouchEnd);
				
				CTextImageElement lDescText = lButton.ChildWithTag<CTextImageElement>(14913);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lDescText, "sge_scne_lst_desc");
				
				CTextImageElement lSelectedItemCount = lButton.ChildWithTag<CTextImageElement>(14914);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lSelectedItemCount, "sge_scne_lst_cnt");

				// The starting selection follows the same rules as after a contribution. For
				// example, required 10, added 4 and stock 8 shows 6; stock 3 shows 3; no stock
				// shows 1 in red.
				if (lItemCountInStore == 0)
				{
					lItemCountInStore = 1;
					lSelectedItemCount.SetText(lItemCountInStore.ToString());
					lSelectedItemCount.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
				}
				else if (lItemCountInStore >= (lRequiredCount - lCountAdded))
				{
					lSelectedItemCount.SetText((lRequiredCount - lCountAdded).ToString());
					lSelectedItemCount.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}
				else
				{
					lSelectedItemCount.SetText(lItemCountInStore.ToString());
					lSelectedItemCount.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}
				
				mGoalItemCountList[lItemIndex]	= lItemCountInStore;
				
				if (lItemCountInStore <= 1)
				{
					lDecBtn.SetIsActive(false);
				}
				
				// When stock covers what remains, the stored count is overwritten with the
				// remaining count and plus is turned off. In the first example above, that stores
				// 6.
				if (lItemCountInStore >= (lRequiredCount - lCountAdded))
				{
					lIncBtn.SetIsActive(false);
					mGoalItemCountList[lItemIndex] = lRequiredCount - lCountAdded;
				}
				
				CTextImageElement lAddBtnText = lButton.ChildWithTag<CTextImageElement>(14915);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lAddBtnText, "sge_scne_lst_add");
				lAddBtnText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CONTRIBUTE"));
				
				CTextImageElement lCountInfo = lButton.ChildWithTag<CTextImageElement>(14916);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lCountInfo, "sge_scne_lst_fil");
				lCountInfo.SetText(lCountAdded.ToString() + "/" + lRequiredCount.ToString());
				
				// Row progress as a percentage, for example 4 of 10 gives 40.
				float lValue = lCountAdded * 100.0f / lRequiredCount;

				CProgressElement lRecipeProgBar = lButton.ChildWithTag<CProgressElement>(12913);
				lRecipeProgBar.SetAnimatedFill(true);
				lRecipeProgBar.SetAnimatedFillRate(0.2f);

				lRecipeProgBar.SetValue(lValue);
				
				CRenderElement lRecipeElem = lButton.ChildWithTag(12915);
				lRecipeElem.SetIsVisible(false);
				lRecipeElem.ClearGraphics();
				
				CRenderElement lItemElem = lButton.ChildWithTag(11432);
				lItemElem.SetIsVisible(false);
				lItemElem.ClearGraphics();
				
				if (lGoalType == (int)eDCGType.eDCGGoalTypeCook)
				{
					SCGameEntity lRecipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lGoalItemId);

					if (lRecipeEntity != null)
					{
	                    // Cook goals show the finished recipe art. Ingredient goals use the image
	                    // element instead, so only one of the two is made visible.
	                    lRecipeElem.SetIsVisible(true);
                    	lRecipeElem.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    	SCGameObjectManager.Instance.FillRecipeForElement(lRecipeElem, lGoalItemId, SCCookStates.eSCCookStateComplete, true);
					}
    
					// Setting the Description Text
					string lRequiredStringKey = SCDailyChallengeGoalManager.Instance.GetRequiredKeyForCurrentEvent("DCG_COOK");
					string lCookCollectionString = CLocalizationManager.Instance().GetLocalizedStringForKey(lRequiredStringKey);
					string lRecipeName = CLocalizationManager.Instance().GetLocalizedStringForKey(lRecipeEntity.GetEntityName());
					// The localized template is filled with the localized item name. Both goal
					// types use the same DCG_COOK base key.
					lCookCollectionString = CUtilities.CStringWithFormat(lCookCollectionString, lRecipeName);
					lDescText.SetText(lCookCollectionString);
				}
				else if (lGoalType == (int)eDCGType.eDCGGoalTypeIngredients)
				{
					SCGameEntity lIngredientEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lGoalItemId);

					if (lIngredientEntity != null)
					{
						lItemElem.SetIsVisible(true);
						
						// The ingredient image path is the ingredient graphics folder joined with
						// the entity's image name.
						string lGraphicsPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients,0);
						string lItemImagePath = lGraphicsPath + "/" + lIngredientEntity.GetIngredientImageName();
						List<string> lGraphics = new List<string>();
						lGraphics.Add(lItemImagePath);
						lItemElem.SetGraphics(lGraphics);
					}
                    
					// Setting the Description text
					string lRequiredStringKey = SCDailyChallengeGoalManager.Instance.GetRequiredKeyForCurrentEvent("DCG_COOK");
					string lCookCollectionString = CLocalizationManager.Instance().GetLocalizedStringForKey(lRequiredStringKey);
					string lItemName = CLocalizationManager.Instance().GetLocalizedStringForKey(lIngredientEntity.GetEntityName());
					lCookCollectionString = CUtilities.CStringWithFormat(lCookCollectionString, lItemName);
					lDescText.SetText(lCookCollectionString);
				}

				// Rows that are already complete are built with the seal and without controls, the
				// same state AddItem leaves behind.
				if (lCountAdded >= lRequiredCount)
				{
					lCompleteSeal.SetIsVisible(true);
					lDecBtn.renderElement.SetIsVisible(false);
					lIncBtn.renderElement.SetIsVisible(false);
					lAddBtn.renderElement.SetIsVisible(false);
                    lAddBtnText.renderElement.SetIsVisible(false);
                    lSelectedItemCount.renderElement.SetIsVisible(false);
                    lNameBG.SetIsVisible(false);
				}
				
			}
			
			return lButton;
		}
		
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			CPoint lItemOrder = CGeometry.CPointZero;
			
			int lGoalCount = SCDailyChallengeGoalManager.Instance.GetNumberOfGoalForEventId(mEventId);

			// All goals go in a single line, one per column. Scrolling is turned on only when
			// there are more than two goals; for example, three goals scroll and two do not.
			lItemOrder = CGeometry.CPointMake(lGoalCount, 1);
			
			if (lItemOrder.x > 2)
			{
				inListElement.SetCanScroll(true);
			}
			else
			{
				inListElement.SetCanScroll(false);
			}
			
			return lItemOrder;
		}
		
		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			CRenderElement lButton = null;
			
			lButton = GetItemAtIndex(inX, inY);
			
			return lButton;
		}
		
		public CSize ListElementItemSize(CListElement inListElement)
		{
			CSize lSize = CGeometry.CSizeZero;

			// Uses the same schema that GetItemAtIndex loads, so each list cell matches the size
			// of the row built into it.
			lSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/challenge_goal_list");
			
			return lSize;
		}
	#endregion
	}

}
