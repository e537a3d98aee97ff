/*
 * Runs a dialog in which the player hands cooked dishes or stored ingredients to the goals of the
 * current special event, with a reward tree and progress bar showing the XP earned across all
 * goals. Awake connects the sibling SCDialogScene (setup callback and show-complete event) and
 * hides the main UI buttons. SetupScene reads the event id from SCSpecialEventGoalManager, skins
 * the panels and fills the list through the CListElementDelegate methods. Each row keeps a chosen
 * count in mGoalItemCountList, which the plus and minus buttons change and AddItem consumes,
 * either from the player's stock or through an instant-purchase dialog. After a contribution,
 * mSelectedIndex and mCanClose block further adds and closing until the reward animations, started
 * 2 seconds later, end in BlastAnimEnded, which then checks whether every goal is done.
 */
using System.Collections.Generic;

using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Awake fetches SCDialogScene with GetComponent and uses it at once to subscribe and to hand
	/// over the setup callback, so the attribute makes sure a sibling dialog component is always
	/// present.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	class SCSpecialGoalEventScene : MonoBehaviour, CListElementDelegate
	{
		/// <summary>
		/// These thresholds split the 0 to 100 progress percentage into three tree stages: below
		/// 33.40 uses TreeImage1Tag, below 66.70 uses TreeImage2Tag, and anything else uses
		/// LargeTreeTag. SetupBottomPanel, ShowXpCoinsReceivedAnimation, CoinsAddingAnimation,
		/// XpAddingAnimation and GetXpCoinsProgressBarCollectPosition all repeat this split, so
		/// changing a value here moves every one of them together. For example, 50.0 falls in the
		/// middle stage and 66.70 itself falls in the last stage.
		/// </summary>
		const float PROGRESS_STAGE_1 = 33.40f;
		const float PROGRESS_STAGE_2 = 66.70f;
		/// <summary>
		/// Added to the z order of the element an effect starts from, so the floating "+n" effect
		/// draws above that element. For example, a progress bar at z 20 gives an effect at z 150.
		/// </summary>
		const int CONST_EVENT_COLLECTION_ANIM_Z_INDEX_MOD = 130;

		/// <summary>
		/// Starts at 0 and is set in SetupScene. Every query to the goal manager passes it, so it
		/// must be set before the list or the bottom panel is built.
		/// </summary>
		int mEventId;
		/// <summary>
		/// The row index waiting on the instant-purchase dialog, or -1 when none is pending.
		/// AddItem sets it, and DoInstantContribution uses it and then resets it.
		/// </summary>
		int mInstantContributionIndex;
		/// <summary>
		/// AddItem sets it when a contribution succeeds and BlastAnimEnded puts it back to -1.
		/// While it is not -1, ItemAddTapEnded ignores taps, so only one contribution animates at a
		/// time. The coin and XP animations read it to price the reward.
		/// </summary>
		int mSelectedIndex;	// Current selected node index
		/// <summary>
		/// The count actually given in the last successful AddItem, after being clamped to what the
		/// goal still needs. It is used for the "+n" label and for the coin and XP amounts.
		/// </summary>
		int mSelectedItemAddedCount;
		/// <summary>
		/// Set to false when a contribution starts and back to true when the star blast ends. The
		/// close button does nothing while it is false.
		/// </summary>
		bool mCanClose;
		/// <summary>
		/// Maps a row index to the count shown in that row's amount text. GetItemAtIndex fills it
		/// when a row is built, and AddItem and the plus and minus handlers read it through the
		/// indexer, so a row must have been built before any of them run for that index.
		/// </summary>
		Dictionary<int, int> mGoalItemCountList;
		
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			// Subscribing here, before the dialog shows, means DialogShowComplete runs the goal
			// check and starts the sparkle loop once the show step finishes.
			dialogScene.m_DialogShowComplete += DialogShowComplete;

			mEventId = 0;
			mInstantContributionIndex = -1;
			mSelectedIndex = -1;
			mSelectedItemAddedCount = 0;
			mGoalItemCountList = new Dictionary<int, int>();
			mCanClose = true;
			// The content is built by SetupScene through this callback rather than in Awake, so
			// the goal manager is only read when the dialog sets itself up.
			dialogScene.m_SetupScene = SetupScene;

			// The main UI buttons and top menu stay hidden while this dialog exists. CloseDialog
			// and OnDestroy both restore them, and the null check skips all of this when no user
			// interface scene is loaded.
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false);
			}
		}
	
		/// <summary>
		/// Restores the main UI even when the dialog is destroyed by a path other than CloseDialog,
		/// such as the close button, which only calls dialogScene.CloseDialog.
		/// </summary>
		void OnDestroy()
		{
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true);
			}
		}

		/// <summary>
		/// The base dialog setup runs first. mEventId is then read before anything that queries the
		/// manager: the header key, the graphics indices, the XP totals in SetupBottomPanel and the
		/// list delegate calls all depend on it, so SetupList must stay after this assignment.
		/// </summary>
		public void SetupScene()
		{
			dialogScene.SetupScene();
			mEventId = SCSpecialEventGoalManager.Instance.GetSpecialEventGoalId();

			CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.StaticTextTag);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sge_scne_hdr");
			// The manager turns the base key into the key for the current event, so the same
			// dialog shows a different header for each event.
			string key = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SGE_SCNE_HDR");
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(key));

			// Fix to fix the left right orientation issue
			CRenderElement trophyElement = renderElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.GraphicsTag);
			if (trophyElement != null)
			{
				// An x scale of -1 mirrors the trophy horizontally, and the rotation is reset so
				// that the mirror is the only transform applied.
				trophyElement.SetScaleValue(CGeometry.CPointMake (-1.0f, 1.0f));
				trophyElement.SetRotationAngle(0.0f);
			}

			// Fireworks fix
			CRenderElement graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.PclTL);
			// The four corner particle elements start cleared and hidden. UpdateSparkAnimation
			// later picks one at random by adding 0 to 3 to the PclTL tag.
			graphicsElement.ClearGraphics ();
			graphicsElement.SetIsVisible(false);
			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.PclBL);
			graphicsElement.ClearGraphics ();
			graphicsElement.SetIsVisible(false);
			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.PclTR);
			graphicsElement.ClearGraphics ();
			graphicsElement.SetIsVisible(false);
			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.PclBR);
			graphicsElement.ClearGraphics ();
			graphicsElement.SetIsVisible(false);

			// Assign graphics
			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.ImgLine1);
			// Each decorative element gets the graphics index the manager chooses for the current
			// event, which lets one schema carry the art for several events.
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.ImgBottomLeft);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.ImgBottomRight);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.ImgPanel);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.ImgTopTitle);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.ImgTopStrip);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.ImgBottomStrip);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.HeaderBgTag);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

			graphicsElement = renderElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.GraphicsTag);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

			// Setup the Custom time panel & botoom reward panel, List and Collect Coin Animation
			SetUpTimePanel();
			// The bottom panel sets the reward bar from the saved XP totals. The list is built
			// last, and its delegate methods create the rows.
			SetupBottomPanel();
			SetupList();
		}

		/// <summary>
		/// The placeholder element is cleared and made transparent, and the
		/// "main_ui/event_remaining_time" schema is loaded into it. Nothing is done if the tag is
		/// missing. UpdateScene later writes the remaining time into its CustomTimeTxt child on
		/// each call.
		/// </summary>
		public void SetUpTimePanel()
		{
			CRenderElement timePanelElement = renderElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.EventTimeTag);
			if (timePanelElement != null) 
			{
				timePanelElement.ClearGraphics ();
				timePanelElement.SetColor (SCDefaults.SC_CLEAR_COLOR);
				SCUserInterfaceScene currentUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				SCSchemaManager.Instance.LoadSceneSchemaForElement(timePanelElement, currentUserInterfaceScene.renderScene, "main_ui/event_remaining_time", true);
				// Registers the dialog's touch handlers on the children the schema just created.
				// Without this call those children would not route touches to the dialog.
				timePanelElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

				CTextImageElement textElement = timePanelElement.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.TimelblTxt);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sge_scne_tim");

				textElement = timePanelElement.ChildWithTag <CTextImageElement>((int)SCSpecialGoalEventSceneTags.EventNameTxt);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sge_scne_evnt");

				textElement = timePanelElement.ChildWithTag <CTextImageElement>((int)SCSpecialGoalEventSceneTags.CustomTimeTxt);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sge_scne_rem_tim");
			}
		}

		/// <summary>
		/// Loads the community reward panel into its placeholder, sets the bar to the share of
		/// total event XP already earned, marks the tree stages not yet reached, hides the three
		/// star blast elements and starts the star glow. Event ids 2 and 3 also get a looping
		/// decoration on AnimTag.
		/// </summary>
		public void SetupBottomPanel()
		{
			CRenderElement bottomPanelElement = renderElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.RewardTag);
			if (bottomPanelElement != null)
			{
				bottomPanelElement.ClearGraphics ();
				bottomPanelElement.SetColor (SCDefaults.SC_CLEAR_COLOR);
				SCUserInterfaceScene currentUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				SCSchemaManager.Instance.LoadSceneSchemaForElement(bottomPanelElement, currentUserInterfaceScene.renderScene, "main_ui/community_reward_panel", true);
				bottomPanelElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				
				// Setting up progress value
				CProgressElement progressElement = bottomPanelElement.ChildWithTag<CProgressElement>((int)SCSpecialGoalEventSceneTags.ProgressTag);
				progressElement.renderElement.SetIsVisible(true);
				// The value is reset to 0 with an animated fill (rate 0.2) before the real value
				// is set, so the bar fills from empty each time the dialog opens.
				progressElement.SetValue(0);
				progressElement.SetAnimatedFill(true);
				progressElement.SetAnimatedFillRate(0.2f);

				int xpEarningValue = SCSpecialEventGoalManager.Instance.CalculateXpValue(mEventId);
				int totalPossibleXp = SCSpecialEventGoalManager.Instance.CalculateTotalXpValue(mEventId);
				// The percentage is computed in double and stored as float. For example, 150 of
				// 450 XP gives 33.33, which is below 33.40, so both tree images switch to graphics
				// index 1. At 50.0 only the second tree switches.
				float progressValue = (float)(xpEarningValue * 100d / totalPossibleXp);
				progressElement.SetValue(progressValue);

				// Stages not yet reached get graphics index 1. At 66.70 or more, both trees keep
				// the index from the schema. ShowXpCoinsReceivedAnimation sets them back to 0 as
				// progress passes each threshold.
				if(progressValue < PROGRESS_STAGE_1)
				{
					bottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage1Tag).SetCurrentGraphicsIndex(1);
					bottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage2Tag).SetCurrentGraphicsIndex(1);
				}
				else if(progressValue < PROGRESS_STAGE_2)
				{
					bottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage2Tag).SetCurrentGraphicsIndex(1);
				}

				// Each star element stays hidden until ShowXpCoinsReceivedAnimation shows the one
				// for the current stage and plays a blast on it.
				bottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.XPAddedTag, false).SetIsVisible(false);
				bottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.XPAddedMidTag, false).SetIsVisible(false);
				bottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.XPAddedLtTag, false).SetIsVisible(false);

				// Assigning graphics for both xp indicators
				CRenderElement graphicsElement = bottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.ImageTag);
				// Both XP indicators take the current event's graphics index, in the same way as
				// the decorative elements in SetupScene.
				SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

				graphicsElement = bottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.ProgressTag);
				SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent (graphicsElement);

				CRenderElement starGlowAnimElement = bottomPanelElement.ChildWithTag ((int)SCSpecialGoalEventSceneTags.StarTag);
				CAnimatorHelper animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(starGlowAnimElement, currentUserInterfaceScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true);
				animationHelper.AlwaysPlay = true;

				CRenderElement fountainElement = bottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.AnimTag, false);
				fountainElement.SetColor (SCDefaults.SC_CLEAR_COLOR);	//To Overcome previous animation showing issue in Visual Editor
				// Only event ids 2 and 3 load an animation here. For any other id, the element
				// stays in the clear colour set just above.
				if(mEventId == 2)	// Fountain in the Early Christmas event
				{
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(fountainElement, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "decorative/chocolate_fountain_anim", string.Empty, "assets/images/decorative/floor", true);
					animationHelper.AlwaysPlay = true;
					fountainElement.ClearGraphics();
					fountainElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				}
				else if(mEventId == 3)	// In Valentines day event
				{
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(fountainElement, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "decorative/cupid_statue_anim", string.Empty, "assets/images/decorative/floor", true);
					animationHelper.AlwaysPlay = true;
					fountainElement.ClearGraphics();
					fountainElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				}

				CTextImageElement bttmTextPanelTextElement = bottomPanelElement.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.CommunityTag);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(bttmTextPanelTextElement, "sge_scne_btm_rwd");
			}
		}

		/// <summary>
		/// Rows get no horizontal padding and 10 units of vertical padding, and the borders match
		/// the padding. Scrolling starts off, but ReloadData asks the delegate for its layout, and
		/// ListElementItemOrder turns scrolling back on when there are more than two goals.
		/// </summary>
		public void SetupList()
		{
			CListElement listElement = renderElement.ChildWithTag<CListElement>((int)SCSpecialGoalEventSceneTags.ListTag);
			listElement.renderElement.ClearGraphics();
			listElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			listElement.SetHorizontalPadding(0);
			listElement.SetHorizontalBorderPadding(listElement.GetHorizontalPadding());
			listElement.SetVerticalPadding(10);
			listElement.SetVerticalBorderPadding(listElement.GetVerticalPadding());
			// With this object as the delegate, the list calls ListElementItemOrder,
			// ListElementItemSize and ListElementItemAtIndex to build its rows.
			listElement.SetDelegate(this);
			listElement.SetCanScroll(false);
			listElement.SetAutoLoad(false);
			listElement.ReloadData(false, 500.0f, false, 0.3f);
		}
		
		/// <summary>
		/// Closes the dialog, lets the manager show any other pending special event goal, and
		/// restores the main UI. CheckAllGoalsAcheived calls it 1 second after the last goal is
		/// completed.
		/// </summary>
		public void CloseDialog()
		{
			dialogScene.CloseDialog();
			SCSpecialEventGoalManager.Instance.CheckAndShowAnySpecialEventGoal();

			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true);
			}
		}

		/// <summary>
		/// Runs when the dialog finishes showing and after each star blast ends. When the manager
		/// reports every goal done, a completion analytics event is sent for the Christmas and
		/// Valentine ids only, with the remaining event time. The event is then marked complete,
		/// and the dialog closes after 1 second through CloseDialog.
		/// </summary>
		public void CheckAllGoalsAcheived()
		{
			bool acheived = SCSpecialEventGoalManager.Instance.CheckAllGoalsCompletedForEventId(mEventId);
			if(acheived) 
			{
				if (mEventId == (int)SpecialEventGoal.eSpecialEventGoalChristmas) 
				{
					SCEventManager.Instance.SendHolidayEventCompletedEvent(SCSpecialEventGoalManager.Instance.GetEventRemainingTime());
				} 
				else if (mEventId == (int)SpecialEventGoal.eSpecialEventGoalValentine) 
				{
					SCEventManager.Instance.SendValentineEventCompletedEvent(SCSpecialEventGoalManager.Instance.GetEventRemainingTime());
				}

				SCSpecialEventGoalManager.Instance.SetEventGoalCompleteForEventId(mEventId);
				renderElement.PerformSelectorAfterDelay(CloseDialog, 1.0f);
			}
		}

		/// <summary>
		/// Returns how many of the item the player holds: cooked dishes for cooked-item goals and
		/// stored ingredients for produce goals (0 for an item the player has none of). Any other
		/// goal type gives 0.
		/// </summary>
		public int GetItemInStoreCount(int inGoalItemId, int inGoalType)
		{
			int itemInStoreCount = 0;
			if(inGoalType == (int)SpecialEventGoalType.eSpecialEventGoalTypeRecipe)
			{
				Dictionary<uint, uint> dictionary  = SCGameStateManager.Instance.GetCookedRecipes();
				itemInStoreCount = (int)dictionary.GetValueOrDefault((uint)inGoalItemId);
			}
			else if(inGoalType == (int)SpecialEventGoalType.eSpecialEventGoalTypeFarm)
			{
				Dictionary<uint, uint> storageDictionary  = SCGameStateManager.Instance.GetAvailableIngredients();
				itemInStoreCount = (int)storageDictionary.GetValueOrDefault((uint)inGoalItemId);
			}
			return itemInStoreCount;
		}

		/// <summary>
		/// Returns the cash price for skipping the gathering of inRequiredCount units of an item;
		/// any type other than recipe or farm item gives 0. For a recipe, each ingredient adds its
		/// goodies times its amount times the count. A sub-recipe ingredient is expanded one level:
		/// the goodies of its own ingredients, plus the cash for its cook time. All goodies are
		/// then converted to cash in one step, and the cash for the top recipe's own cook time
		/// times the count is added.
		/// </summary>
		public int GetBypassCashCount(int inItemId, int inRequiredCount)
		{
			int bypassCashCount = 0;
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inItemId);
			if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
			{
				// Worked example: a recipe needing 2 of an ingredient worth 5 goodies, asked for a
				// count of 3. Each unit needs 2 × 3 = 6 of the ingredient, so there are 30 goodies
				// in total, and the price is GetEquivalentCashForGoodies(30) +
				// GetEquivalentCashForTime(buildTime × 3). A count of 0 or less skips this block
				// and returns 0.
				if (gameEntity != null && inRequiredCount > 0)
				{
					List<SCAssociatedItemInfo> associatedItems = gameEntity.GetAssociatedItems();
					int totalGoodiesRequired = 0;
					int totalCashForTheItem = 0;
					int cashForLinearTime = 0;

					for (int i = 0; i < associatedItems.Count; ++i)
					{
						SCGameEntity tempGameEntity = SCGameEntityManager.Instance.GetGameEntity ((uint)associatedItems [i].mItemID);
						// The product is taken in ulong and then narrowed to int. It is the total
						// units of this ingredient across all requested items.
						int associatedIngredientReqCount = (int)((ulong)associatedItems [i].mCount * (ulong)inRequiredCount);

						if(tempGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
						{
							int needGoodiesToCook = 0;
							SCGameEntity tempSubGameEntity = SCGameEntityManager.Instance.GetGameEntity ((uint)associatedItems [i].mItemID);
							List<SCAssociatedItemInfo> subRecipeAssociatedItems = tempSubGameEntity.GetAssociatedItems();

							for (int j = 0; j < subRecipeAssociatedItems.Count; ++j)
							{
								SCGameEntity associatedIngredient = SCGameEntityManager.Instance.GetGameEntity((uint)subRecipeAssociatedItems [j].mItemID);
								needGoodiesToCook += (int)(associatedIngredient.GetGoodiesRequired() * (long)subRecipeAssociatedItems [j].mCount);
							}

							totalGoodiesRequired += needGoodiesToCook * associatedIngredientReqCount;
							// The cook time of each sub-recipe is scaled by the units needed and
							// converted at the recipe-cook rate on its own, and the results are
							// added. Deeper levels are counted only by goodies, because the inner
							// loop reads GetGoodiesRequired of every ingredient whatever its type.
							cashForLinearTime = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)tempSubGameEntity.GetBuildTime() * (uint)associatedIngredientReqCount, SCTimeLinearType.eSCPurposeRecipeCook);
							totalCashForTheItem += cashForLinearTime;
						}
						else
						{
							totalGoodiesRequired += tempGameEntity.GetGoodiesRequired() * associatedIngredientReqCount;
						}
					}

					// Goodies from all ingredients are summed first and converted once, so the
					// price comes from a single conversion of the whole total rather than from a
					// sum of per-ingredient conversions.
					totalCashForTheItem += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)totalGoodiesRequired);
					cashForLinearTime = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)gameEntity.GetBuildTime() * (uint)inRequiredCount, SCTimeLinearType.eSCPurposeRecipeCook);
					totalCashForTheItem += cashForLinearTime;
					bypassCashCount += totalCashForTheItem;
				}
			}
			else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
			{
				// A farm item has no ingredients or cook time here, so its price is just its
				// goodies times the count, converted once. For example, 4 goodies × 5 units gives
				// GetEquivalentCashForGoodies(20).
				int totalGoodiesRequired = 0;
				totalGoodiesRequired += gameEntity.GetGoodiesRequired() * inRequiredCount;
				bypassCashCount = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)totalGoodiesRequired);
			}

			return bypassCashCount;
		}

		/// <summary>
		/// The callback handed to ShowInstantDialog. It runs AddItem with inInstantContribute set
		/// for the row saved in mInstantContributionIndex, which skips the stock check, and then
		/// clears the pending index. The argument is not used.
		/// </summary>
		public void DoInstantContribution(System.Object obj)
		{
			AddItem(mInstantContributionIndex, true);
			mInstantContributionIndex = -1;
		}

		/// <summary>
		/// Contributes the row's chosen count to goal inIndex. The count is first clamped to what
		/// the goal still needs: a chosen 5 with req 20 and 17 added becomes 3. If the stock covers
		/// it, or the purchase was confirmed, the manager records it, the stock is used, the row is
		/// refreshed and the reward animations are scheduled. Otherwise the instant-purchase dialog
		/// is opened for the shortfall.
		/// </summary>
		public void AddItem(int inIndex, bool inInstantContribute = false)
		{
			CListElement listElement = renderElement.ChildWithTag<CListElement>((int)SCSpecialGoalEventSceneTags.ListTag);
			CRenderElement listItem = listElement.GetObjectAtIndex(inIndex, 0);
			if(listItem != null)
			{
				int goalItemReq = SCSpecialEventGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, inIndex);
				int goalItemAdded = SCSpecialEventGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex);
				int remainingCountToComplete = goalItemReq - goalItemAdded;
				int goalItemCount = mGoalItemCountList[inIndex];
				if(goalItemCount > remainingCountToComplete)
				{
					goalItemCount = remainingCountToComplete;
				}
				int goalType = SCSpecialEventGoalManager.Instance.GetGoalTypeForEventIdAtIndex(mEventId, inIndex);
				int goalItem = SCSpecialEventGoalManager.Instance.GetGoalItemForEventIdAtIndex(mEventId, inIndex);
				int itemInStore = 0;

				itemInStore = GetItemInStoreCount(goalItem, goalType);

				if(itemInStore >= goalItemCount || inInstantContribute)
				{
					mSelectedIndex = inIndex;
					// The contribution is recorded with the manager before the stock is used. The
					// re-reads at 381 and 382 then see the new added count.
					SCSpecialEventGoalManager.Instance.AddToGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex, goalItemCount);
					mSelectedItemAddedCount = goalItemCount;
					if(goalType == (int)SpecialEventGoalType.eSpecialEventGoalTypeRecipe)
					{
						SCGameStateManager.Instance.UseRecipe((uint)goalItem, goalItemCount);
					} 
					else if(goalType == (int)SpecialEventGoalType.eSpecialEventGoalTypeFarm)
					{
						SCGameStateManager.Instance.UseIngredient((uint)goalItem, goalItemCount);
					}
					
					// Setting button state
					CControlElement nodeDecButton = listItem.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeDecButton);
					CControlElement nodeAddButton = listItem.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeAddButton);
					CControlElement nodeIncButton = listItem.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeIncButton);
					goalItemReq = SCSpecialEventGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, inIndex);
					goalItemAdded = SCSpecialEventGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex);
					CTextImageElement nodeTotalTextElement = listItem.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.NodeAmtTxt);

					// Works out the row's new default count with the same rules as GetItemAtIndex.
					// No stock shows 1 in red, and stock above the remaining need is clamped. For
					// example, 10 in store with req 20 and 15 added shows 5.
					itemInStore = GetItemInStoreCount(goalItem, goalType);
					if(itemInStore == 0)
					{
						itemInStore = 1;
						nodeTotalTextElement.SetText(itemInStore.ToString());
						nodeTotalTextElement.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
					}
					else if(itemInStore > goalItemReq - goalItemAdded)
					{
						itemInStore = goalItemReq - goalItemAdded;
						nodeTotalTextElement.SetText(itemInStore.ToString());
						nodeTotalTextElement.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
					}
					else
					{
						nodeTotalTextElement.SetText(itemInStore.ToString());
						nodeTotalTextElement.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
					}
					mGoalItemCountList[inIndex] = itemInStore;

					// A default of 1 disables decrease. The last branch runs only when the default
					// reaches 0 or less, for example when the goal is now complete (remaining 0)
					// but stock is left, which disables both buttons.
					if(itemInStore == 1)
					{
						nodeDecButton.SetIsActive(false);
					}
					else if(itemInStore > 0)
					{
						nodeDecButton.SetIsActive(true);
					}
					else
					{
						nodeDecButton.SetIsActive(false);
						nodeIncButton.SetIsActive(false);
					}
					
					// When the default already equals the remaining need, increase is disabled
					// because the row cannot ask for more than the goal takes.
					if(itemInStore == (goalItemReq - goalItemAdded))
					{
						nodeIncButton.SetIsActive(false);
					}

					// If user gets completed
					if (goalItemAdded >= goalItemReq)
					{
						// Add tick mark
						CRenderElement tickMark = listItem.ChildWithTag((int)SCSpecialGoalEventSceneTags.ProdDoneTag);
						CRenderElement imageElement = listItem.ChildWithTag((int)SCSpecialGoalEventSceneTags.ImgTag);
						CTextImageElement nodeAddTextElement = listItem.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.NodeAddTxt);

						tickMark.SetIsVisible(true);
						nodeDecButton.renderElement.SetIsVisible(false);
						nodeIncButton.renderElement.SetIsVisible(false);
						nodeAddButton.renderElement.SetIsVisible(false);
						nodeAddTextElement.renderElement.SetIsVisible(false);
						nodeTotalTextElement.renderElement.SetIsVisible(false);
						imageElement.SetIsVisible(false);

						SCGameEntity goalItemEntity = SCGameEntityManager.Instance.GetGameEntity((uint)goalItem);
						if(goalItemEntity != null) 
						{
							//Analytics
							if (mEventId == (int)SpecialEventGoal.eSpecialEventGoalChristmas) 
							{
								SCEventManager.Instance.SendHolidayEventGoalCompletedEvent(goalItemEntity.GetEntityName(), goalItemReq);
							} 
							else if (mEventId == (int)SpecialEventGoal.eSpecialEventGoalValentine) 
							{
								SCEventManager.Instance.SendValentineEventGoalCompletedEvent(goalItemEntity.GetEntityName(), goalItemReq);
							}
						}
					}

					// Show Storage deduction anim on the store
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)goalItem);
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageDeductionUI(gameEntity, goalItemCount);

					// The reward animations start 2 seconds later. mSelectedIndex and mCanClose
					// stay set until BlastAnimEnded, which blocks a second contribution and
					// closing in the meantime.
					renderElement.PerformSelectorAfterDelay(ShowAddingItemCoinsXpAnimation, 2.0f);

					mCanClose = false;

					SCEventManager.Instance.SetSpecialEventCustomDimension(true);
				}
				else
				{
					// Prices only the shortfall: a chosen count of 5 with 2 in store prices 3
					// units. The row index is kept so that DoInstantContribution can finish the
					// add once the player pays. The row is left unchanged until then.
					int bypassCashCount = GetBypassCashCount(goalItem, (goalItemCount - itemInStore));
					List<int> paramList = new List<int>();
					paramList.Add(goalItem);
					mInstantContributionIndex = inIndex;
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantCounterItem, (uint)bypassCashCount, paramList, DoInstantContribution);
				}
			}
		}
		
		/// <summary>
		/// Decrements the row's count unconditionally and refreshes its text, its buttons and its
		/// colour. Only the button states set here, in IncreaseItemCount, in AddItem and in
		/// GetItemAtIndex keep the count within 1 to remaining.
		/// </summary>
		public void DecreaseItemCount(int inIndex)
		{
			int goalType = SCSpecialEventGoalManager.Instance.GetGoalTypeForEventIdAtIndex(mEventId, inIndex);
			int goalItem = SCSpecialEventGoalManager.Instance.GetGoalItemForEventIdAtIndex(mEventId, inIndex);
			int goalItemReq = SCSpecialEventGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, inIndex);
			int goalItemAdded = SCSpecialEventGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex);
			int remainingCountToComplete = goalItemReq - goalItemAdded;
			int itemInStore = 0;
			itemInStore = GetItemInStoreCount(goalItem, goalType);

			CListElement listElement = renderElement.ChildWithTag<CListElement>((int)SCSpecialGoalEventSceneTags.ListTag);
			CRenderElement listItem = listElement.GetObjectAtIndex(inIndex, 0);
			if(listItem != null)
			{
				int goalItemCount = mGoalItemCountList[inIndex];
				goalItemCount--;
				CTextImageElement nodeTotalTextElement = listItem.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.NodeAmtTxt);
				nodeTotalTextElement.SetText(goalItemCount.ToString());
				mGoalItemCountList[inIndex] = goalItemCount;
				
				CControlElement nodeDecButton = listItem.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeDecButton);
				CControlElement nodeIncButton = listItem.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeIncButton);
				// At 1 or less both buttons turn off, and increase comes back only if the goal
				// still needs more than 1. For example, with remaining 1 both stay off, and with
				// remaining 4 increase stays on.
				if(goalItemCount <= 1)
				{
					nodeDecButton.SetIsActive(false);
					nodeIncButton.SetIsActive(false);
					if(remainingCountToComplete > 1)
					{
						nodeIncButton.SetIsActive(true);
					}
				}
				else if(goalItemCount < remainingCountToComplete)
				{
					nodeIncButton.SetIsActive(true);
				}

				// Red marks a count above the current stock, where AddItem will open the purchase
				// dialog instead of contributing straight away.
				if(goalItemCount > itemInStore)
				{
					nodeTotalTextElement.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
				}
				else
				{
					nodeTotalTextElement.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}
			}
		}
		
		/// <summary>
		/// Increments the row's count and refreshes its text, its buttons and its colour, mirroring
		/// DecreaseItemCount. Reaching the remaining need turns increase off and keeps decrease on.
		/// </summary>
		public void IncreaseItemCount(int inIndex)
		{
			int goalType = SCSpecialEventGoalManager.Instance.GetGoalTypeForEventIdAtIndex(mEventId, inIndex);
			int goalItem = SCSpecialEventGoalManager.Instance.GetGoalItemForEventIdAtIndex(mEventId, inIndex);
			int goalItemReq = SCSpecialEventGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, inIndex);
			int goalItemAdded = SCSpecialEventGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, inIndex);
			int remainingCountToComplete = goalItemReq - goalItemAdded;
			int itemInStore = 0;
			itemInStore = GetItemInStoreCount(goalItem, goalType);
			
			CListElement listElement = renderElement.ChildWithTag<CListElement>((int)SCSpecialGoalEventSceneTags.ListTag);
			CRenderElement listItem = listElement.GetObjectAtIndex(inIndex, 0);
			if(listItem != null)
			{
				int goalItemCount = mGoalItemCountList[inIndex];
				goalItemCount++;
				CTextImageElement nodeTotalTextElement = listItem.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.NodeAmtTxt);
				nodeTotalTextElement.SetText(goalItemCount.ToString());
				mGoalItemCountList[inIndex] = goalItemCount;
				
				CControlElement nodeDecButton = listItem.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeDecButton);
				CControlElement nodeIncButton = listItem.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeIncButton);
				// For example, with remaining 3, going from 2 to 3 disables increase. Going from 1
				// to 2 only re-enables decrease, which was off at 1.
				if(goalItemCount >= remainingCountToComplete)
				{
					nodeIncButton.SetIsActive(false);
					nodeDecButton.SetIsActive(true);
				}
				else if(goalItemCount > 0)
				{
					nodeDecButton.SetIsActive(true);
				}

				if(goalItemCount > itemInStore)
				{
					nodeTotalTextElement.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
				}
				else
				{
					nodeTotalTextElement.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}
			}
		}

		// Colllect Currency Animation
		public void  ShowAddingItemCoinsXpAnimation()
		{
			// For all item related animation
			DoItemAddingAnimation();

			// For coins, XP animations
			DoXpCoinsAddingAnimation();
		}

		/// <summary>
		/// Refreshes the contributed row's "added/req" label and progress bar from the manager's
		/// counts, then floats "+n" with no icon above that bar. For example, 15 of 20 gives 75.
		/// Nothing happens when no row is selected.
		/// </summary>
		public void DoItemAddingAnimation()
		{
			if (mSelectedIndex >= 0)
			{
				// Set the label text of the item and progress rate update
				int goalItemReq = SCSpecialEventGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, mSelectedIndex);
				int goalItemAdded = SCSpecialEventGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, mSelectedIndex);


				CListElement listElement = renderElement.ChildWithTag<CListElement>((int)SCSpecialGoalEventSceneTags.ListTag);
				CRenderElement listItem = listElement.GetObjectAtIndex(mSelectedIndex, 0);
				
				if(listItem != null)
				{
					CTextImageElement nodeFeedTextElement = listItem.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.NodeFeedMsgTag);
					nodeFeedTextElement.SetText(goalItemAdded.ToString() + "/" + goalItemReq.ToString());

					float progressValue = ((float)goalItemAdded * 100 / goalItemReq);
					
					// Setting up progress of bar
					CProgressElement nodeProgress = listItem.ChildWithTag<CProgressElement>((int)SCSpecialGoalEventSceneTags.NodeMbrPgs);
					nodeProgress.SetValue(progressValue);
					
					// Add item collection animation
					ShowCollectionAnimation(string.Empty, mSelectedItemAddedCount.ToString(), SCUserInterfaceManager.Instance().GetUIRect(nodeProgress.renderElement.GetTouchRect()), nodeProgress.renderElement.GetZorder() + CONST_EVENT_COLLECTION_ANIM_Z_INDEX_MOD);
				} 
			} 
		}

		/// <summary>
		/// ShowXpCoinsReceivedAnimation runs before UpdateXpCoinsProgressBar, so its stage choice
		/// uses the value the bar held before this contribution. The coin and XP effects are placed
		/// after the bar is updated.
		/// </summary>
		public void DoXpCoinsAddingAnimation()
		{
			ShowXpCoinsReceivedAnimation();
			UpdateXpCoinsProgressBar();
			CoinsAddingAnimation();
			XpAddingAnimation();
		}	
		
		/// <summary>
		/// Spawns a floating "+text" effect from the "main_ui/attribute_consumed" schema and
		/// centres its graphics child on the centre of inRect. The effect then pulses, rises and
		/// fades, and the fade's end callback removes it. inRect is expected in the same UI space
		/// as this dialog, which is why callers pass it through GetUIRect.
		/// </summary>
		public void ShowCollectionAnimation(string inIconPath, string inText, CRect inRect, int inZOrder)
		{
			CRenderElement attributeCollectionEffectElement = new GameObject().AddComponent<CRenderElement>();
			SCUserInterfaceScene currentUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCSchemaManager.Instance.LoadSceneSchemaForElement(attributeCollectionEffectElement, currentUserInterfaceScene.renderScene, "main_ui/attribute_consumed");
			attributeCollectionEffectElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			CRenderElement graphicsElement = attributeCollectionEffectElement.ChildWithTag(6026, false);
			CRect frame = attributeCollectionEffectElement.GetFrame();
			CRect childRect = graphicsElement.GetTouchRect();
			attributeCollectionEffectElement.SetIsVisible(true);
			attributeCollectionEffectElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			attributeCollectionEffectElement.ClearGraphics();
			attributeCollectionEffectElement.SetZOrder(inZOrder);
			// The origin is the rect centre minus the child's offset and half the child's size.
			// For example, a rect at x 100 with width 40 has its centre at 120, and a child at x
			// 10 with width 20 gives an origin x of 120 − 10 − 10 = 100.
			frame.origin.x = (inRect.origin.x + (inRect.size.width / 2)) - childRect.origin.x - (childRect.size.width / 2);
			frame.origin.y = (inRect.origin.y + (inRect.size.height / 2)) - childRect.origin.y - (childRect.size.height / 2);
			attributeCollectionEffectElement.SetFrame(frame, false);
			renderElement.AddChild(attributeCollectionEffectElement, false);
			// Released once it is attached to this dialog, the same pattern followed for every
			// animation below after it is added to its element.
			attributeCollectionEffectElement.Release();
			
			// Addind graphics
			graphicsElement.ClearGraphics();
			// An empty path gives a clear, icon-less graphic, which is how DoItemAddingAnimation
			// shows a bare count. A non-empty path is wrapped into a graphics list.
			if(inIconPath.Length > 0)
			{
				graphicsElement.SetGraphics(SCUtilities.GetStringArray(inIconPath));
			}
			else
			{
				graphicsElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			}
			CTextImageElement textElement = attributeCollectionEffectElement.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.AttributeDeltaTag, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sge_colet_txt");
			textElement.SetText("+" + inText);
			textElement.SetIsNeedToUpdate();
			
			// Creating animation
			CScaleAnimation expand = new CScaleAnimation().Init(0.22f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(1.33f, 1.33f));
			expand.SetEase(new CEaseCubicIn());
			// 0.7518797 is 1/1.33, so the second step of the pulse undoes the 1.33 enlargement of
			// the first. The whole pulse takes 0.45 seconds.
			CScaleAnimation expandBack = new CScaleAnimation().Init(0.23f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(0.7518797f, 0.7518797f));
			expandBack.SetEase(new CEaseQuadOut());
			CAnimationSequence expandSequence = new CAnimationSequence();
			List<CAnimation> expandAnimationSequence = new List<CAnimation>();
			expandAnimationSequence.Add(expand);
			expandAnimationSequence.Add(expandBack);
			expandSequence.Init(expandAnimationSequence);
			graphicsElement.AddAnimation(expandSequence);
			expandSequence.Release();
			expand.Release();
			expandBack.Release();
			
			// Creating animation
			CMoveAnimation moveAnimation = new CMoveAnimation();
			// The effect rises by 120 units scaled for the UI, from 0.44 to 2.04 seconds after it
			// is created.
			moveAnimation.Init(1.6f, CGeometry.CPointMake(attributeCollectionEffectElement.GetFrame().origin.x, attributeCollectionEffectElement.GetFrame().origin.y - SCUtilities.GetUIScaledY(120.0f)));
			moveAnimation.SetDelay(0.44f);
			moveAnimation.SetEase(new CEaseCubicOut());
			attributeCollectionEffectElement.AddAnimation(moveAnimation);
			moveAnimation.Release();
			
			// Creating fade
			CFadeAnimation fadeAnimation = new CFadeAnimation();
			fadeAnimation.Init(0.8f, 0.0f);
			fadeAnimation.SetDelay(1.2f);
			fadeAnimation.SetEase(new CEaseCubicIn());
			// The fade runs from 1.2 to 2.0 seconds, and its end callback removes the effect from
			// its parent.
			fadeAnimation.SetAnimationDidEndSelector(CollectionAnimationEnded);
			attributeCollectionEffectElement.AddAnimation(fadeAnimation);
			fadeAnimation.Release();
		}
		
		/// <summary>
		/// Removes the element the finished animation belonged to, so effects do not pile up under
		/// the dialog. A missing receiver is skipped.
		/// </summary>
		public void CollectionAnimationEnded(System.Object inEle)
		{
			CAnimation animation = (CAnimation)inEle;
			CRenderElement animationReceiver = animation.GetAnimationReceiver();
			if(animationReceiver != null)
			{
				animationReceiver.RemoveFromParent();
			}
		}
		
		/// <summary>
		/// Places an XP coin icon centred horizontally on inFrame, half a frame height above its
		/// origin, and plays the "guide/attribute_bounce" animation on it. The icon is 60 by 60
		/// when IsDeviceIPad is true and 40 by 40 otherwise.
		/// </summary>
		public void PopXpAndCoins(CRect inFrame)
		{
			CRenderElement xpCoinImageElement = new GameObject().AddComponent<CRenderElement>();
			List<string> images = new List<string>();
			images.Add("assets/images/ui_graphics/gameplay_scene/xp_coin_icon.png");
			xpCoinImageElement.SetGraphics(images);
			
			CRect frame = new CRect();
			// For example, inFrame at (100, 200) with size 80 by 40 gives a 60-wide icon at x 100
			// + 40 − 30 = 110 and y 200 − 20 = 180.
			frame = CGeometry.CRectMake(inFrame.origin.x + inFrame.size.width/2 - 30.0f, inFrame.origin.y - inFrame.size.height / 2, 60.0f, 60.0f);
			if (!SCUtilities.IsDeviceIPad())
			{
				frame = CGeometry.CRectMake(inFrame.origin.x + inFrame.size.width/2 - 20, inFrame.origin.y - inFrame.size.height / 2, 40.0f, 40.0f);
			}
			xpCoinImageElement.SetFrame(frame, false);
			xpCoinImageElement.SetZOrder(130.0f);
			renderElement.AddChild(xpCoinImageElement, false);
			// Load animation
			SCSchemaManager.Instance.LoadGuideAnimationForElement(xpCoinImageElement, "guide/attribute_bounce", false);
			xpCoinImageElement.Release();
		}
		
		/// <summary>
		/// Moves a bounced icon along a 1.5-second curve to the reward image of the current stage,
		/// easing in. When it arrives, XpCoinsMoveAnimationDidComplete removes it and plays the
		/// received effects.
		/// </summary>
		public void XpCoinBounceAnimationEnded(System.Object inElement)
		{
			CRenderElement animationReceiver = ((CAnimation)inElement).GetAnimationReceiver();

			// Move the element to the respective progress bar icon position
			CPoint animationEndPoint = GetXpCoinsProgressBarCollectPosition();

			CBezierCurveMoveAnimation bezierAnimation = new CBezierCurveMoveAnimation();
			bezierAnimation.Init(1.5f, animationEndPoint);
			CEaseBase bezierEase = new CEaseQuadIn();

			bezierAnimation.SetEase(bezierEase);
			bezierAnimation.SetAnimationDidEndSelector(XpCoinsMoveAnimationDidComplete);
			animationReceiver.AddAnimation(bezierAnimation);
			bezierAnimation.Release();
		}

		/// <summary>
		/// Removes the icon that reached the tree, then plays the star blast and brings the reward
		/// bar up to date.
		/// </summary>
		public void XpCoinsMoveAnimationDidComplete(System.Object inElement)
		{
			CRenderElement animationReceiver = ((CAnimation)inElement).GetAnimationReceiver();
			animationReceiver.RemoveFromParent();

			ShowXpCoinsReceivedAnimation();
			UpdateXpCoinsProgressBar();
		}

		/// <summary>
		/// Picks the tree image and star element for the stage the bar currently shows, bounces
		/// that tree unless it is already animating, and plays a star blast whose end callback
		/// unlocks the dialog. Trees of earlier stages are set back to graphics index 0 both before
		/// and after, with the second pass based on progress freshly recomputed from the manager.
		/// </summary>
		public void ShowXpCoinsReceivedAnimation()
		{
			CRenderElement treeBottomPanelElement = renderElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.RewardTag);
			CProgressElement treeProgressElement = treeBottomPanelElement.ChildWithTag<CProgressElement>((int)SCSpecialGoalEventSceneTags.ProgressTag);
			float progressValue = treeProgressElement.GetValue();
			
			CRenderElement treeImageElement = null;
			CRenderElement starImageElement = null;

			if(progressValue < PROGRESS_STAGE_1)
			{
				treeImageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage1Tag);
				starImageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.XPAddedTag);
			}
			else if(progressValue < PROGRESS_STAGE_2) 
			{
				treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage1Tag).SetCurrentGraphicsIndex(0);
				treeImageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage2Tag);
				starImageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.XPAddedMidTag);
			}
			else
			{
				treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage1Tag).SetCurrentGraphicsIndex(0);
				treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage2Tag).SetCurrentGraphicsIndex(0);
				treeImageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.LargeTreeTag);
				starImageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.XPAddedLtTag);
			}

			// Adding the bounce only when no animation is running keeps repeated contributions
			// from stacking bounces on the same tree.
			if(treeImageElement.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement(treeImageElement, "guide/attribute_bounce", false, null);
			}

			starImageElement.SetIsVisible(true);
			// BlastAnimEnded is the callback that ends a contribution. It turns mCanClose back on,
			// clears mSelectedIndex and checks for event completion, so this blast must play for
			// the dialog to unlock.
			CAnimatorHelper animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(starImageElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/star_blast_anim", string.Empty, "assets/images/particles", false, 0, BlastAnimEnded);
			animationHelper.AlwaysPlay = true;

			int xpEarningValue = SCSpecialEventGoalManager.Instance.CalculateXpValue(mEventId);
			int totalPossibleXp = SCSpecialEventGoalManager.Instance.CalculateTotalXpValue(mEventId);
			// Uses the manager's totals rather than the bar, so a contribution that crosses a
			// threshold updates the trees straight away. For example, going from 60 to 70 percent
			// also sets TreeImage2Tag to index 0.
			float progress = ((float)xpEarningValue * 100 / totalPossibleXp);
			if(progress < PROGRESS_STAGE_1)
			{}
			else if(progress < PROGRESS_STAGE_2)
			{
				treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage1Tag).SetCurrentGraphicsIndex(0);
			}
			else
			{
				treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage1Tag).SetCurrentGraphicsIndex(0);
				treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage2Tag).SetCurrentGraphicsIndex(0);
			}
		}

		/// <summary>
		/// Hides the star that just blasted, unlocks closing and adding, and checks whether every
		/// goal is now done.
		/// </summary>
		public void BlastAnimEnded(System.Object inElement)
		{
			CRenderElement animationReceiver = (CRenderElement)inElement;
			if(animationReceiver != null)
			{
				animationReceiver.SetIsVisible(false);
			}

			mCanClose = true;
			mSelectedIndex = -1;
			CheckAllGoalsAcheived();
		}
		
		/// <summary>
		/// Floats "+coins" with a coin icon from half a height above the current stage's tree. The
		/// amount comes from the manager for the selected row and the count just added, even though
		/// the variable holding it is named for XP.
		/// </summary>
		public void CoinsAddingAnimation()
		{
			CRenderElement treeBottomPanelElement = renderElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.RewardTag);
			CProgressElement treeProgressElement = treeBottomPanelElement.ChildWithTag<CProgressElement>((int)SCSpecialGoalEventSceneTags.ProgressTag);
			float progressValue = treeProgressElement.GetValue();

			CRenderElement imageElement = null;
			if(progressValue < PROGRESS_STAGE_1)
			{
				imageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage1Tag);
			}
			else if(progressValue < PROGRESS_STAGE_2)
			{
				imageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage2Tag);
			}
			else
			{
				imageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.LargeTreeTag);
			}

			if(imageElement != null)
			{
				int xpEarningValue = SCSpecialEventGoalManager.Instance.CalculateCoinValueForEventWithIndexAndCount(mEventId, mSelectedIndex, mSelectedItemAddedCount);
				CRect targetRect = imageElement.GetTouchRect();
				targetRect.origin.y -= (targetRect.size.height / 2);
				
				ShowCollectionAnimation("assets/images/ui_graphics/gameplay_scene/coin_icon.png", xpEarningValue.ToString(), SCUserInterfaceManager.Instance().GetUIRect(targetRect), imageElement.GetZorder() + CONST_EVENT_COLLECTION_ANIM_Z_INDEX_MOD);
			}
		}
		
		/// <summary>
		/// Same as CoinsAddingAnimation, but shows the XP amount with the XP icon, shifted half a
		/// height the other way so the two effects do not overlap.
		/// </summary>
		public void XpAddingAnimation()
		{
			CRenderElement treeBottomPanelElement = renderElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.RewardTag);
			CProgressElement treeProgressElement = treeBottomPanelElement.ChildWithTag<CProgressElement>((int)SCSpecialGoalEventSceneTags.ProgressTag);
			float progressValue = treeProgressElement.GetValue();

			CRenderElement imageElement = null;
			if(progressValue < PROGRESS_STAGE_1)
			{
				imageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage1Tag);
			}
			else if(progressValue < PROGRESS_STAGE_2)
			{
				imageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage2Tag);
			}
			else
			{
				imageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.LargeTreeTag);
			}
			
			if(imageElement != null)
			{
				int xpEarningValue = SCSpecialEventGoalManager.Instance.CalculateXpValueForEventWithIndexAndCount(mEventId, mSelectedIndex, mSelectedItemAddedCount);
				CRect targetRect = imageElement.GetTouchRect();
				targetRect.origin.y += (targetRect.size.height / 2);
				
				ShowCollectionAnimation("assets/images/ui_graphics/gameplay_scene/xp_icon.png", xpEarningValue.ToString(), SCUserInterfaceManager.Instance().GetUIRect(targetRect), imageElement.GetZorder() + CONST_EVENT_COLLECTION_ANIM_Z_INDEX_MOD);
			}
		}

		/// <summary>
		/// Sets the bar to the earned share of total event XP. For example, 300 of 450 gives 66.67,
		/// which places the next stage lookup at the large tree.
		/// </summary>
		public void UpdateXpCoinsProgressBar()
		{
			CRenderElement treeBottomPanelElement = renderElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.RewardTag);
			CProgressElement treeProgressElement = treeBottomPanelElement.ChildWithTag<CProgressElement>((int)SCSpecialGoalEventSceneTags.ProgressTag);

			// Setting up xp star on progress bar
			int xpEarningValue = SCSpecialEventGoalManager.Instance.CalculateXpValue(mEventId);
			int totalPossibleXp = SCSpecialEventGoalManager.Instance.CalculateTotalXpValue(mEventId);
			float progressValue = ((float)xpEarningValue * 100 / totalPossibleXp);

			treeProgressElement.SetValue(progressValue);
		}

		/// <summary>
		/// Returns the UI origin of the current stage's reward image, or the zero point when the
		/// lookup finds no element. XpCoinBounceAnimationEnded uses it as the destination of the
		/// flying coin.
		/// </summary>
		public CPoint GetXpCoinsProgressBarCollectPosition()
		{
			CPoint position = CGeometry.CPointZero;

			CRenderElement treeBottomPanelElement = renderElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.RewardTag);
			CProgressElement treeProgressElement = treeBottomPanelElement.ChildWithTag<CProgressElement>((int)SCSpecialGoalEventSceneTags.ProgressTag);
			float progressValue = treeProgressElement.GetValue();

			CRenderElement imageElement = null;
			if(progressValue < PROGRESS_STAGE_1)
			{
				imageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage1Tag);
			}
			else if(progressValue < PROGRESS_STAGE_2)
			{
				imageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.TreeImage2Tag);
			}
			else
			{
				imageElement = treeBottomPanelElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.LargeTreeTag);
			}

			if(imageElement != null)
			{
				position = SCUserInterfaceManager.Instance().GetUIRect(imageElement.GetTouchRect()).origin;
			}

			return position;
		}

		/// <summary>
		/// Forms a loop: it hides the element whose sparkle just ended, picks one of the four
		/// corner elements at random (Random.Range with int bounds returns 0 to 3), and plays a
		/// sparkle there with this same method as its end callback. DialogShowComplete starts the
		/// loop with null.
		/// </summary>
		public void UpdateSparkAnimation(System.Object inObject)
		{
			if(inObject != null)
			{
				CRenderElement element = (CRenderElement)inObject;
				element.SetIsVisible(false);
			}

			CRenderElement sparkElement = renderElement.ChildWithTag(((int)SCSpecialGoalEventSceneTags.PclTL + UnityEngine.Random.Range(0, 4)));
			if(sparkElement != null)
			{
				sparkElement.ClearGraphics();
				sparkElement.SetIsVisible(true);
				CAnimatorHelper animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(sparkElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkAnimation);
				animationHelper.AlwaysPlay = true;
			}
		}

		/// <summary>
		/// Only the close button is handled, and only while no contribution is animating. It shows
		/// the event goal control again for this event and then closes the dialog. The main UI is
		/// restored by OnDestroy rather than here.
		/// </summary>
		public void HandleTouchEndEvent(System.Object target)
		{
			CControlElement eventTarget = (CControlElement)target;
			int eventTargetTag = eventTarget.renderElement.GetTag();
			switch (eventTargetTag)
			{
			case (int)SCSpecialGoalEventSceneTags.CloseBtn:
				{
					if (mCanClose)
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialEventGoalControlIfHiddenForEvent(mEventId);
						dialogScene.CloseDialog();
					}
				}
				break;
			}
		}

		/// <summary>
		/// Remaining time is the duration minus the time since the event started. For example, a
		/// start of 1000, a duration of 86400 and a current time of 50000 leave 37400 seconds.
		/// Below 1 second, the dialog is hidden and closed; the visibility check makes that happen
		/// once. The label is still refreshed on every call.
		/// </summary>
		public void UpdateScene(System.Object inVal)
		{
			dialogScene.UpdateScene(inVal);
			double currentTime = SCGameTimeManager.Instance ().GetCurrentTime ();
			int eventStartTime = SCSpecialEventGoalManager.Instance.GetEventStartTimeForEventId(mEventId);
			int eventTotalDuration = SCSpecialEventGoalManager.Instance.GetEventDurationForEventId(mEventId);
			double timeSpent = currentTime - eventStartTime;
			double balanceTime = eventTotalDuration - timeSpent;
			
			if(balanceTime < 1 && renderElement.IsVisible()) 
			{
				renderElement.SetIsVisible(false);
				dialogScene.CloseDialog();
			}
			string balanceTimeString = SCUtilities.GetShortStringForTime(balanceTime);
			string durationString = SCUtilities.GetShortStringForTime(eventTotalDuration);

			CRenderElement timePanelElement = renderElement.ChildWithTag((int)SCSpecialGoalEventSceneTags.EventTimeTag);
			CTextImageElement textElement = timePanelElement.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.CustomTimeTxt);
			textElement.SetText(balanceTimeString);
		}
		
		/// <summary>
		/// Runs once the show step finishes. It checks for event completion, which closes an
		/// already finished event, starts the sparkle loop, and enables animated show and hide for
		/// later transitions.
		/// </summary>
		public void DialogShowComplete(System.Object inObject)
		{
			CheckAllGoalsAcheived();
			UpdateSparkAnimation(null);

			dialogScene.SetAnimateShowHide(true);
		}

		// Getter
		public int GetEventID()
		{
			return mEventId;
		}

		//========================================== DELEGATE METHODS ==========================================
		
		#region List Delegate

		public void ItemAddTapEnded (System.Object _object)
		{
			// Summing the list coordinates flattens them to the goal index used everywhere else,
			// the same way GetItemAtIndex does.
			CListElement listElement = renderElement.ChildWithTag<CListElement>((int)SCSpecialGoalEventSceneTags.ListTag);
			CPoint currentIndex = listElement.GetCurrentIndex();
			int itemIndex = (int)currentIndex.x + (int)currentIndex.y;

			// Taps are dropped while a previous contribution is still animating, as shown by
			// mSelectedIndex not being -1.
			if(itemIndex >= 0 && mSelectedIndex == -1)
			{
				AddItem(itemIndex);
			}
		}

		public void ItemDecreaseTapEnded (System.Object _object)
		{
			CListElement listElement = renderElement.ChildWithTag<CListElement>((int)SCSpecialGoalEventSceneTags.ListTag);
			CPoint currentIndex = listElement.GetCurrentIndex();
			int itemIndex = (int)currentIndex.x + (int)currentIndex.y;
			
			if(itemIndex >= 0)
			{
				DecreaseItemCount(itemIndex);
			}
		}

		public void ItemIncreaseTapEnded (System.Object _object)
		{
			CListElement listElement = renderElement.ChildWithTag<CListElement>((int)SCSpecialGoalEventSceneTags.ListTag);
			CPoint currentIndex = listElement.GetCurrentIndex();
			int itemIndex = (int)currentIndex.x + (int)currentIndex.y;
			
			if(itemIndex >= 0)
			{
				IncreaseItemCount(itemIndex);
			}
		}

		/// <summary>
		/// Builds one goal row from the "main_ui/community_goal_list" schema, or returns null when
		/// the index is past the number of goals. It hooks the three row buttons to the tap
		/// handlers, sets the default count and button states, fills the description, icon and
		/// progress, and shows the tick mark for goals already met. The goal queries run before the
		/// bounds check.
		/// </summary>
		public CRenderElement GetItemAtIndex(int inX, int inY) 
		{
			int itemIndex = inX + inY;
			CRenderElement item = null;
			int numberOfGoalItems = SCSpecialEventGoalManager.Instance.GetNumberOfGoalForEventId(mEventId);
			int goalType = SCSpecialEventGoalManager.Instance.GetGoalTypeForEventIdAtIndex(mEventId, itemIndex);
			int goalItem = SCSpecialEventGoalManager.Instance.GetGoalItemForEventIdAtIndex(mEventId, itemIndex);
			int goalItemReq = SCSpecialEventGoalManager.Instance.GetGoalItemReqCntForEventIdAtIndex(mEventId, itemIndex);
			int goalItemAdded = SCSpecialEventGoalManager.Instance.GetGoalItemAddedCntForEventIdAtIndex(mEventId, itemIndex);
			int itemInStore = 0;
			itemInStore = GetItemInStoreCount(goalItem, goalType);
			if(itemIndex < numberOfGoalItems)
			{
				item = new GameObject().AddComponent<CRenderElement>();
				item.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCUserInterfaceScene currentUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

				SCSchemaManager.Instance.LoadSceneSchemaForElement(item, currentUserInterfaceScene.renderScene, "main_ui/community_goal_list", false);
				item.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

				CRenderElement warningGraphics = item.ChildWithTag((int)SCSpecialGoalEventSceneTags.FeedBackBkTag);
				if(warningGraphics != null)
				{
					warningGraphics.SetIsVisible(false);
				}

				CRenderElement tickMark = item.ChildWithTag((int)SCSpecialGoalEventSceneTags.ProdDoneTag);
				if(tickMark != null)
				{
					tickMark.SetIsVisible(false);
				}
				CRenderElement imageElement = item.ChildWithTag((int)SCSpecialGoalEventSceneTags.ImgTag);

				CControlElement nodeAddButton = item.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeAddButton);
				nodeAddButton.AddTarget(ItemAddTapEnded, CTouchEventType.CTouchEnd);

				CControlElement nodeDecButton = item.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeDecButton);
				nodeDecButton.AddTarget(ItemDecreaseTapEnded, CTouchEventType.CTouchEnd);
				
				CControlElement nodeIncButton = item.ChildWithTag<CControlElement>((int)SCSpecialGoalEventSceneTags.NodeIncButton);
				nodeIncButton.AddTarget(ItemIncreaseTapEnded, CTouchEventType.CTouchEnd);

				CTextImageElement lTopTextElement = item.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.FeedBackMsgTag);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lTopTextElement, "sge_scne_lst_desc");
				
				CTextImageElement nodeAmountTextElement = item.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.NodeAmtTxt);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(nodeAmountTextElement, "sge_scne_lst_cnt");

				// The default count follows the stock. No stock shows 1 in red, which signals a
				// purchase. Stock above the remaining need is clamped: 12 in store with req 10 and
				// 4 added shows 6 in white and disables increase.
				if(itemInStore == 0)
				{
					itemInStore = 1;
					nodeAmountTextElement.SetText(itemInStore.ToString());
					nodeAmountTextElement.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
				}
				else if(itemInStore > goalItemReq - goalItemAdded)
				{
					itemInStore = goalItemReq - goalItemAdded;
					nodeAmountTextElement.SetText(itemInStore.ToString());
					nodeAmountTextElement.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}
				else
				{
					nodeAmountTextElement.SetText(itemInStore.ToString());
					nodeAmountTextElement.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}
				// Records the default for this row, which AddItem, IncreaseItemCount and
				// DecreaseItemCount then start from.
				mGoalItemCountList[itemIndex] = itemInStore;

				if(itemInStore == 1)
				{
					nodeDecButton.SetIsActive(false);
				}

				if(itemInStore == (goalItemReq - goalItemAdded))
				{
					nodeIncButton.SetIsActive(false);
				}

				CTextImageElement nodeAddTextElement = item.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.NodeAddTxt);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(nodeAddTextElement, "sge_scne_lst_add");
				nodeAddTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CONTRIBUTE"));
				
				CTextImageElement nodeFeedTextElement = item.ChildWithTag<CTextImageElement>((int)SCSpecialGoalEventSceneTags.NodeFeedMsgTag);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(nodeFeedTextElement, "sge_scne_lst_fil");
				nodeFeedTextElement.SetText(goalItemAdded.ToString() + "/" + goalItemReq.ToString());
				// The row's fill is the percentage of the goal already given. For example, 4 of 10
				// gives 40, and the bar animates to it at rate 0.2.
				float progressValue = ((float)goalItemAdded * 100 / goalItemReq);
				
				CProgressElement nodeProgress = item.ChildWithTag<CProgressElement>((int)SCSpecialGoalEventSceneTags.NodeMbrPgs);
				nodeProgress.SetAnimatedFill(true);
				nodeProgress.SetAnimatedFillRate(0.2f);
				nodeProgress.SetValue(progressValue);

				CRenderElement animationElement = item.ChildWithTag((int)SCSpecialGoalEventSceneTags.AnimationElementTag);
				animationElement.SetIsVisible(false);
				animationElement.ClearGraphics();
				
				CRenderElement iconElement = item.ChildWithTag((int)SCSpecialGoalEventSceneTags.IconElementTag);
				iconElement.SetIsVisible(false);
				iconElement.ClearGraphics();
				// Recipe goals show the recipe's cooked-state graphic and the event's "cook" text.
				// Farm goals show the ingredient icon, built from the ingredients image folder and
				// the entity's image name, and the event's "grow" text. Both texts format the
				// localized item name into the event-specific string.
				if(goalType == (int)SpecialEventGoalType.eSpecialEventGoalTypeRecipe)
				{
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)goalItem);
					if(gameEntity != null) 
					{
						animationElement.SetIsVisible(true);
						animationElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
						SCGameObjectManager.Instance.FillRecipeForElement(animationElement, goalItem, SCCookStates.eSCCookStateComplete, true);
					}

					string textKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SGE_COOK");
					string tempString = CLocalizationManager.Instance().GetLocalizedStringForKey(textKey);
					string recipeName = CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName());
					tempString = CUtilities.CStringWithFormat(tempString, recipeName);
					lTopTextElement.SetText(tempString);
				}
				else if(goalType == (int)SpecialEventGoalType.eSpecialEventGoalTypeFarm)
				{
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)goalItem);
					if(gameEntity != null) 
					{
						iconElement.SetIsVisible(true);
						string ingredientsImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients);
						string imageFilePath = ingredientsImagePath + "/" + gameEntity.GetIngredientImageName();
						List<string> imageName = new List<string>();
						imageName.Add(imageFilePath);
						iconElement.SetGraphics(imageName);
					}

					string textKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SGE_GROW");
					string tempString = CLocalizationManager.Instance().GetLocalizedStringForKey(textKey);
					string itemName = CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName());
					tempString = CUtilities.CStringWithFormat(tempString, itemName);
					lTopTextElement.SetText(tempString);
				}

				// A goal already met when the row is built gets the same finished look that
				// AddItem gives at the moment of completion: tick visible and all controls hidden.
				if (goalItemAdded >= goalItemReq)
				{
					tickMark.SetIsVisible(true);
					nodeDecButton.renderElement.SetIsVisible(false);
					nodeIncButton.renderElement.SetIsVisible(false);
					nodeAddButton.renderElement.SetIsVisible(false);
					nodeAddTextElement.renderElement.SetIsVisible(false);
					nodeAmountTextElement.renderElement.SetIsVisible(false);
					imageElement.SetIsVisible(false);
				}
			}

			return item;
		}
		
		/// <summary>
		/// Lays the goals out as one line of numberOfGoalItems by 1. Scrolling is turned on only
		/// when there are more than two goals, which replaces the SetCanScroll(false) made in
		/// SetupList.
		/// </summary>
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			CPoint order = CGeometry.CPointZero;
			int numberOfGoalItems = SCSpecialEventGoalManager.Instance.GetNumberOfGoalForEventId(mEventId);

			order = CGeometry.CPointMake(numberOfGoalItems, 1.0f);

			if(order.x > 2)
				inListElement.SetCanScroll(true);
			else
				inListElement.SetCanScroll(false);

			return order;
		}
		
		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY) 
		{
			CRenderElement item = null;
			
			item = GetItemAtIndex(inX, inY);
			
			return item;
		}
		
		/// <summary>
		/// Every row takes its size from the row schema, so the list layout matches what
		/// GetItemAtIndex loads.
		/// </summary>
		public CSize ListElementItemSize(CListElement inListElement)
		{
			CSize size = CGeometry.CSizeZero;
			size = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/community_goal_list");
			
			return size;
		}
		#endregion
	}
}
