/*
 * Runs one kitchen appliance on the tile map: its delivery after purchase, the timers of its
 * cooking slots, the finished dishes drawn on it, their collection into storage, and the chef
 * animations, achievements and local notifications tied to it. SCCookingStationObject holds one
 * SCSlotCookInfo per possible slot. SetSelectedItemToCook starts a slot's timer, Update moves each
 * timed slot from Started to HalfDone to Complete as game time passes and draws finished dishes,
 * and CollectCookedRecipe or CollectRecipeWithSlotInfo move a batch into storage and return the
 * slot to idle. The object state also tracks the appliance itself: Zero while awaiting delivery,
 * One once delivered, Two when ready and Three while the cooking animation runs.
 * mRecipePlaceOccupied mirrors the appliance's "cooked_recipe" output places, so a drawn dish can
 * be found and cleared again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Neuron;


namespace StarChef
{
	public class SCCookingStationObject : SCGameObject
	{
		public const int kCookingCompleteBufferTime = 10;

		/// <summary>
		/// An item cooks in at most as many slots as a cooking station has.
		/// </summary>
		public const int kMaximumSlotsForAnItem = SCUtilityItem.kCookingStationMaxSlot;

		/// <summary>
		/// The output places where cooked recipes show ("cooked_recipe" in the item's data).
		/// </summary>
		public const string kSCOutputPlacesIdentifierCookedRecipe = "cooked_recipe";

		/// <summary>
		/// The stations whose chefs (Bella, Salvatore) play the special expressions.
		/// </summary>
		public const uint kSCBellaEntityId = (uint)SCGameEntityId.eSCGameEntityIdSaladBar;
		public const uint kSCSalvatoreEntityId = (uint)SCGameEntityId.eSCGameEntityIdWoodFireOven;
		/// <summary>
		/// The stations whose chefs cut (Ali, Lee, Emily, Prakash, Mary), the dessert chef
		/// (Monica) and the chef whose expressions wait for inspect and walk to end (Eduardo).
		/// No bundle names their stations yet: these ids are apart from every id the data uses.
		/// </summary>
		public const uint kSCAliEntityId = 1101;
		public const uint kSCLeeEntityId = 1102;
		public const uint kSCEmilyEntityId = 1103;
		public const uint kSCPrakashEntityId = 1104;
		public const uint kSCMaryEntityId = 1105;
		public const uint kSCMonicaEntityId = 1106;
		public const uint kSCEduardoEntityId = 1107;

		/// <summary>
		/// Stations with their own "dish cooked" notification; the others are SCItemHeader's.
		/// </summary>
		public const uint kSCSalsaBarEntityId = (uint)SCGameEntityId.eSCGameEntityIdSaladBar;
		/// <summary>
		/// These ids are case labels in AddRecipeCookedLocalNotificationForCookingStation, so they
		/// must stay distinct from each other and from the other ids switched on there, or that
		/// switch no longer compiles.
		/// </summary>
		public const uint kSCJuiceMixerEntityId = (uint)SCGameEntityId.eSCGameEntityIdJuicerAndShaker;
		public const uint kSCSauteEntityId = SCItemHeader.kSCSauteEntityId;
		public const uint kSCSpiceCabinetEntityId = SCItemHeader.kSCSpiceCabinetEntityId;
		public const uint kSCPastaBarEntityId = SCItemHeader.kSCPastaBarEntityId;

		/// <summary>
		/// Recipes that count toward the cuisine achievements. Burger and barbeque chicken are
		/// the game's hamburger and BBQ chicken; no bundle names the others yet, so their ids are
		/// apart from every recipe id the data uses.
		/// </summary>
		public const uint kSCBurgerEntityId = (uint)SCGameEntityId.eSCGameEntityIdHamburger;
		public const uint kSCBarbequeChickenEntityId = (uint)SCGameEntityId.eSCGameEntityIdBBQChicken;
		/// <summary>
		/// The ids 7601 to 7619 are matched only as case labels in PostAchievements. They must not
		/// collide with each other or with the SCGameEntityId values listed beside them in that
		/// switch.
		/// </summary>
		public const uint kSCPorkChopsEntityId = 7601;
		public const uint kSCBeefRibsEntityId = 7602;
		public const uint kSCBun325mlEntityId = 7603;
		public const uint kSCHotdogEntityId = 7604;
		public const uint kSCChinesePorkChopsEntityId = 7605;
		public const uint kSCVanillaCremeBruleeEntityId = 7606;
		public const uint kSCChocolateSoufflesEntityId = 7607;
		public const uint kSCEnchiladaEntityId = 7608;
		public const uint kSCQuesadillasEntityId = 7609;
		public const uint kSCCornSalsaEntityId = 7610;
		public const uint kSCChipsAndSalsaEntityId = 7611;
		public const uint kSCHotTavernChimichangasEntityId = 7612;
		public const uint kSCFriedShrimpEntityId = 7613;
		public const uint kSCFriedChickenEntityId = 7614;
		public const uint kSCTortillaChipsEntityId = 7615;
		public const uint kSCFriedFishFilletEntityId = 7616;
		public const uint kSCFalafelEntityId = 7617;
		public const uint kSCShawarmaEntityId = 7618;
		public const uint kSCHummusAndPitaEntityId = 7619;

		/// <summary>
		/// The delivery box animation child (11204) and the appliance's own child it hides while
		/// the box shows (11202), as SCGameObjectManager.PlaceDeliveryBoxForObject tags them.
		/// </summary>
		public const uint kSCApplianceUnBoxingAnimationContainerTagConstant = 11204;
		public const uint kSCApplianceBoxChildTagConstant = 11202;

		/// <summary>
		/// A station just bought, waiting for its delivery.
		/// </summary>
		public const SCGameObjectStates OBJECT_STATE_NEW = SCGameObjectStates.eSCGameObjectStateZero;

		/// <summary>
		/// Holds one entry per possible slot, index-aligned with the item's slot infos. After
		/// Initialize it always has kMaximumSlotsForAnItem entries, and Dispose empties it.
		/// </summary>
		protected List<SCSlotCookInfo> mSlotCookInfos;
		/// <summary>
		/// The chef working this station. Its multiplier shortens new cook times, it receives idle
		/// and cooking expressions, and the expression callbacks compare it by reference.
		/// </summary>
		protected SCCharacterObject mAssociatedChef;
		/// <summary>
		/// Set from outside through SetAssociatedLineCook, and dropped whenever StopCooking leaves
		/// the running state.
		/// </summary>
		protected SCCharacterObject mAssociatedLineCook;
		/// <summary>
		/// Has one entry per "cooked_recipe" output place, holding the recipe id drawn there or 0
		/// when the place is free. ShowARecipeInAppliance and HideARecipeInAppliance choose places
		/// by scanning it.
		/// </summary>
		protected List<uint> mRecipePlaceOccupied;
		/// <summary>
		/// Running total of dishes collected from this station, increased by each batch's count in
		/// CollectRecipeFromSlot. Mixing appliances compare it with the capacity factor, and
		/// PostAchievements posts station progress from it.
		/// </summary>
		protected uint mNumberOfRecipesCooked;
		/// <summary>
		/// Moves from None to Started when the delivery box is placed, then to Delivered once
		/// ShowApplianceIsDelivered has run.
		/// </summary>
		protected SCApplianceDeliveryStates mApplianceDeliverState;
		/// <summary>
		/// Keeps Update from placing the delivery box a second time while the state is still None.
		/// </summary>
		protected bool mIsDeliveryBoxShown;
		/// <summary>
		/// Once SetAsAlwaysCooking sets it, Update treats the station as cooking even when no slot
		/// is timed, help icons stay when a dish finishes, and the steamer display fills empty
		/// slots.
		/// </summary>
		protected bool mIsAlwaysCooking;
		/// <summary>
		/// Cached result of whether some slot is Complete. Update sets it when a dish finishes, and
		/// CheckAndSetHasRecipeToCollect recomputes it after each collection.
		/// </summary>
		protected bool mHasRecipeToCollect;

		public SCApplianceDeliveryStates ApplianceDeliverState { get { return mApplianceDeliverState; } }

		public SCCookingStationObject(SCGameEntityTypes inEntityType, uint inEntityID, Neuron.CRenderElement inRenderPartRef)
			: base(inEntityType, inEntityID, inRenderPartRef)
		{
			// Initialize reads GetGameEntityRef to build the slots and output places, so it runs
			// only after the base constructor.
			Initialize();
		}

		/// <summary>
		/// Resets all cooking state to that of a fresh appliance: it builds the slot list from the
		/// item's slot infos and the user's level, sizes the output place map and chooses the
		/// starting object state. The constructor and ReInitialize both call it, so both give the
		/// same starting point.
		/// </summary>
		void Initialize()
		{
			mSlotCookInfos = new List<SCSlotCookInfo>();
			mObjectState = SCGameObjectStates.eSCGameObjectStateZero;
			mObjectDesignState = SCGameObjectDesignStates.eSCGameObjectStateIdle;
			// Makes the first Update load the initial animations and call StopCooking before any
			// cooking decision.
			mNeedsToUpdate = true;
			mApplianceDeliverState = SCApplianceDeliveryStates.eSCApplianceDeliveryNone;
			mIsDeliveryBoxShown = false;
			mHasRecipeToCollect = false;
            // The user's level decides which slots start unlocked. The garden kitchen compares
            // slots against a lowered level, computed below.
            uint levelNum = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

            //if we are a second kitchen, shave off a level so the next slot for the appliance unlocks might be used ASAP
            if (GetGameEntityRef().GetEntitySubType() == (uint)SCApplianceSubTypes.eSCApplianceSubTypeGardenKitchen)
            {
                //Get the current level of the restaurant
                int result = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;

                // Example: user level 20 with a garden restaurant at constructed level 3 gives
                // result 2, so slots are checked against level 18. At constructed level 1 nothing
                // is subtracted.
                levelNum -= (uint)result;
            }

			// The cast assumes the entity behind this object is an SCUtilityItem; every slot and
			// output place lookup in this class goes through it.
			SCUtilityItem item = (SCUtilityItem)GetGameEntityRef();

			// Always creates kMaximumSlotsForAnItem entries, so other methods can index any slot
			// up to that maximum. Slots past the item's own slot infos are added locked with zero
			// capacity; with two slot infos, every slot from index 2 up is locked.
			for (int i = 0; i < kMaximumSlotsForAnItem; i++)
			{
				SCSlotCookInfo cookInfo = new SCSlotCookInfo();
				cookInfo.mSelectedRecipeID = 0;
				cookInfo.mSelectedCountToCook = 0;

				if (item.GetSlotInfos().Count > 0 && item.GetSlotInfos().Count > i)
				{
					SCSlotInfo slotInfo = item.GetSlotInfos()[i];
					cookInfo.mCurrentCapacity = slotInfo.mInitialCapacity;
                    // A slot is unlocked when its unlock level is at or below the level worked out
                    // above. For example, unlock level 12 at level 12 is open, and unlock level 13
                    // stays locked.
                    cookInfo.mIsUnlocked = (slotInfo.mUnlockLevel <= levelNum);
					cookInfo.mIsJustUnlockedNow = false;
				}
				else
				{
					cookInfo.mCurrentCapacity = 0;
					cookInfo.mIsUnlocked = false;
					cookInfo.mIsJustUnlockedNow = false;
				}

				// Idle with a zero total time, so Update's mTotalCookTime > 0 test skips the slot
				// until a recipe is started.
				cookInfo.mCookStartTime = 0;
				cookInfo.mTotalCookTime = 0;
				cookInfo.mCookState = SCCookStates.eSCCookStateIdle;
				cookInfo.mCookStateNeedsUIUpdate = false;
				cookInfo.mIsUpdatedInAppliance = false;

				mSlotCookInfos.Add(cookInfo);
			}

			// Each "cooked_recipe" output place starts free (0). The list length equals the number
			// of such places, and the show and hide methods index it with the same positions as
			// that place list.
			mRecipePlaceOccupied = new List<uint>();
			Dictionary<string, List<int>> outputPlaces = item.GetOutputPlaces();
			foreach (KeyValuePair<string, List<int>> iPair in outputPlaces)
			{
				if (iPair.Key == kSCOutputPlacesIdentifierCookedRecipe)
				{
					List<int> outputPlacesCooked = iPair.Value;
					for (int i = 0; i < outputPlacesCooked.Count; i++)
					{
						mRecipePlaceOccupied.Add(0);
					}
				}
			}

			// These subtypes start in state Two, ready to cook, instead of Zero, so Update's
			// delivery steps never run for them.
			if (item.GetEntitySubType() == (uint)SCApplianceSubTypes.eSCApplianceSubTypeCutting ||
					item.GetEntitySubType() == (uint)SCApplianceSubTypes.eSCApplianceSubTypeMixing ||
					item.GetEntitySubType() == (uint)SCApplianceSubTypes.eSCApplianceSubTypeBlenderContainer ||
                    item.GetEntitySubType() == (uint)SCApplianceSubTypes.eSCApplianceSubTypeSmokerSingleSlot ||
                    item.GetEntitySubType() == (uint)SCApplianceSubTypes.eSCApplianceSubTypeGardenKitchen)
			{
				mObjectState = SCGameObjectStates.eSCGameObjectStateTwo;
			}

			// After a ReInitialize the station has no chef or line cook until SetAssociatedChef or
			// SetAssociatedLineCook is called again.
			mAssociatedChef = null;
			mAssociatedLineCook = null;
			mNumberOfRecipesCooked = 0;
			mIsAlwaysCooking = false;
		}

		/// <summary>
		/// Runs the base reset first, then rebuilds every slot, which discards any running timers,
		/// selected recipes and output place records.
		/// </summary>
		public override void ReInitialize()
		{
			base.ReInitialize();

			Initialize();
		}

		/// <summary>
		/// Nulls each slot entry up to the maximum, which relies on Initialize having filled the
		/// list to that length, then empties the list and drops the chef before the base cleanup.
		/// </summary>
		public override void Dispose()
		{
			for (int i = 0; i < kMaximumSlotsForAnItem; i++)
			{
				mSlotCookInfos[i] = null;
			}

			mSlotCookInfos.Clear();

			if (mAssociatedChef != null)
			{
				mAssociatedChef = null;
			}

			base.Dispose();
		}

		/// <summary>
		/// Records the recipe and count for a slot and, when that slot is idle, starts its timer
		/// with the cook time worked out below. For a slot that is not idle, only the recipe id and
		/// count change and the running timer is kept. An index past the slot list changes nothing,
		/// but the steamer display still redraws.
		/// </summary>
		public void SetSelectedItemToCook(int inSLotIndex, uint inItem, int inCount)
		{
			SCUtilityItem item = (SCUtilityItem)GetGameEntityRef();

			if (inSLotIndex < mSlotCookInfos.Count)
			{
				mSlotCookInfos[inSLotIndex].mSelectedCountToCook = (uint)inCount;
				mSlotCookInfos[inSLotIndex].mSelectedRecipeID = inItem;

				// When the recipe is not found, the start time is still set but the total stays 0.
				// Update then never advances the slot.
				SCGameEntity itemRecipe = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, inItem);
				if (mSlotCookInfos[inSLotIndex].mCookState == SCCookStates.eSCCookStateIdle)
				{
					SCSlotInfo slotInfo = item.GetSlotInfos()[inSLotIndex];
					mSlotCookInfos[inSLotIndex].mCookStartTime = SCGameTimeManager.Instance().GetCurrentTime();
					if (itemRecipe != null)
					{
						// The base time grows linearly with the count. A batch of one keeps this
						// base and gets only the chef and booster reductions.
						int recipeCostTime = itemRecipe.GetBuildTime() * inCount;
						if (inCount > 1)
						{
							// Worked example with build time 30, count 3, mCookTimeReduction 10,
							// mCookTimeReductionPercent 5 and mInitialCapacity 1: 90 loses (int)9
							// and becomes 81, then 81 × 0.95² = 73.1, which CeilToInt rounds up to
							// 74.
							recipeCostTime -= (int)(recipeCostTime * (slotInfo.mCookTimeReduction / 100f));

							float percentage = slotInfo.mCookTimeReductionPercent / 100f;
							// The exponent is the count minus the slot's initial capacity. Each
							// unit above that capacity compounds another cut of
							// mCookTimeReductionPercent.
							float count = inCount - slotInfo.mInitialCapacity;
							recipeCostTime = Mathf.CeilToInt(recipeCostTime * Mathf.Pow(1 - percentage, count));
						}

						// The chef multiplier is a percentage cut truncated to int. Continuing the
						// example, a multiplier of 20 takes (int)14.8 = 14 off 74, leaving 60.
						if (mAssociatedChef != null)
						{
							int multiplier = mAssociatedChef.GetGameEntityRef().GetMultiplier();
							recipeCostTime -= (int)(recipeCostTime * (multiplier / 100f));
						}

						// Adding rush mode
						SCUserBoosterPackInfo currentBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
						if (currentBoosterPackInfo.IsOfType(2))
						{
							recipeCostTime = currentBoosterPackInfo.GetReducedValue(recipeCostTime);
						}
						// Stored as uint. Started and the UI flag are set only on this branch,
						// where the recipe exists.
						mSlotCookInfos[inSLotIndex].mTotalCookTime = (uint)recipeCostTime;
						mSlotCookInfos[inSLotIndex].mCookState = SCCookStates.eSCCookStateStarted;
						mSlotCookInfos[inSLotIndex].mCookStateNeedsUIUpdate = true;
					}
					else
					{
						mSlotCookInfos[inSLotIndex].mTotalCookTime = 0;
					}
				}
			}

			// Add Slot cooking animation for dim sum steamer
			if (item.GetEntityID() == SCItemHeader.kSCDimsumSteamerEntityId)
			{
				PlaySlotCookAnimation();
			}
		}

		/// <summary>
		/// Finishes a slot's timer at once by moving its start time back rather than changing the
		/// total, so Update still completes the slot through its usual states and side effects. A
		/// null or locked slot is left alone.
		/// </summary>
		public void SpeedupCookForSlot(int inSlotIndex)
		{
			List<SCSlotCookInfo> slotCookInfos = GetSlotCookInfos();
			SCSlotCookInfo cookInfo = slotCookInfos[inSlotIndex];
			if (cookInfo != null && cookInfo.mIsUnlocked)
			{
				if (cookInfo.mCookState != SCCookStates.eSCCookStateComplete || cookInfo.mCookState != SCCookStates.eSCCookStateIdle)
				{
					double time = SCGameTimeManager.Instance().GetCurrentTime();
					int remainingTime = (int)(cookInfo.mTotalCookTime - (time - cookInfo.mCookStartTime));
					// A remaining time of zero or less means the slot is already due, so the start
					// time stays as it is.
					if (remainingTime > 0)
					{
						// Moves the start back so that the next Update sees a remaining time of
						// -1. Example: total 60, start 100, now 130 gives remaining 30 and a new
						// start of 69, so 60 − (130 − 69) = −1. A Started slot then becomes
						// HalfDone on one frame and Complete on the next.
						cookInfo.mCookStartTime = cookInfo.mCookStartTime - (remainingTime + 1);
					}
				}
			}
		}

        /// <summary>
        /// Per-frame driver: it places the redesign controls, advances delivery, steps each slot's
        /// cook state, then switches the appliance animation between cooking and idle. The slot
        /// pass runs before the animation decision, so a slot that completed this frame no longer
        /// counts as cooking.
        /// </summary>
        public override void Update(float inVal)
        {
            SCUtilityItem item = (SCUtilityItem)GetGameEntityRef(); //grab the appliance ref we're associated to

            SCGameObjectManager objectManager = SCGameObjectManager.Instance;

            if (mObjectDesignState == SCGameObjectDesignStates.eSCGameObjectStateRedesigning) //show some redesign buttons if we're deleting/moving the appliance
            {
                // The control is anchored at the horizontal centre of the appliance frame, at the
                // frame origin's y, converted to a screen point.
                Neuron.CRect frameRef = GetRenderElementRef().GetFrame();
                Neuron.CPoint centerPoint = frameRef.origin;
                centerPoint.x += frameRef.size.width / 2;

                Neuron.CPoint point = objectManager.GetTileMapScene().GetScreenPoint(centerPoint); //get the screen point we want to place the button near
                SCUserInterfaceManager.Instance().SetRedesignControlPosition(point, SCRedesignControlPosition.eRedesignControlPositionUp);
            }

            double currentTime = SCGameTimeManager.Instance().GetCurrentTime(); //get current time so we can see how long the build time is 

            // Delivery is timed from the state start time plus the entity's build time.
            if (mObjectState == SCGameObjectStates.eSCGameObjectStateZero && mObjectStateStartTime > 0)
            {
                int remaining = (int)(mObjectStateStartTime + GetGameEntityRef().GetBuildTime() - currentTime);
                // If the build time has already passed at the first check, the box is placed with
                // true, and a later frame, now in Started, calls ShowApplianceIsDelivered.
                // Otherwise the box is placed with false, and the Started branch waits for the
                // time to run out. Example: start 1000, build 300, now 1350 gives remaining −50.
                if (remaining < 0)
                {
                    if (mApplianceDeliverState == SCApplianceDeliveryStates.eSCApplianceDeliveryNone && !mIsDeliveryBoxShown)
                    {
                        objectManager.PlaceDeliveryBoxForObject(this, true); //place the delivery animation in the appliance
                        mIsDeliveryBoxShown = true;
                        mApplianceDeliverState = SCApplianceDeliveryStates.eSCApplianceDeliveryStarted;
                    }
                    else if (mApplianceDeliverState == SCApplianceDeliveryStates.eSCApplianceDeliveryStarted)
                    {
                        // ShowApplianceIsDelivered moves the object to state One, so this delivery
                        // block stops running from the next frame.
                        ShowApplianceIsDelivered();
                        mApplianceDeliverState = SCApplianceDeliveryStates.eSCApplianceDeliveryDelivered;
                    }
                }
                else
                {
                    if (mApplianceDeliverState == SCApplianceDeliveryStates.eSCApplianceDeliveryNone && !mIsDeliveryBoxShown)
                    {
                        objectManager.PlaceDeliveryBoxForObject(this, false);
                        mIsDeliveryBoxShown = true;
                        mApplianceDeliverState = SCApplianceDeliveryStates.eSCApplianceDeliveryStarted;
                    }
                }
            }

            bool isAnyCooking = false; //flag to check for any cooking recipes
            bool recipeCooked = false; //flag to check if we complete the cook

            for (int i = 0; i < kMaximumSlotsForAnItem; i++)
            {
                if (i < mSlotCookInfos.Count)
                {
                    SCSlotCookInfo cookInfo = mSlotCookInfos[i];

					// Idle slots have a total of 0 and are skipped. A slot started with an unknown
					// recipe also stays here forever.
					if (cookInfo != null && cookInfo.mTotalCookTime > 0) // when an appliance is cooking we run some checks to see where we're at with cooking a recipe
					{
						
						// Example: total 60, start 100, now 135 gives remaining 25 and percentage
						// 25/60 ≈ 0.42.
						int remainingTime = (int)(cookInfo.mTotalCookTime - (currentTime - cookInfo.mCookStartTime));
						float percentage = remainingTime / (float)cookInfo.mTotalCookTime;
						// A start time later than the current time (remaining above the total) is
						// clamped to now, which restarts the full cook time.
						if (remainingTime > 0 && remainingTime > cookInfo.mTotalCookTime)
						{
							cookInfo.mCookStartTime = currentTime;
						}
						// A slot that is already Complete but not yet drawn in the appliance is
						// drawn once here. mIsUpdatedInAppliance then blocks further redraws until
						// the slot is collected.
						if(!cookInfo.mIsUpdatedInAppliance && cookInfo.mCookState == SCCookStates.eSCCookStateComplete)
						{
							cookInfo.mCookStateNeedsUIUpdate = true;
							ShowARecipeInAppliance(cookInfo);
							recipeCooked = true;
							objectManager.RemoveHelperIcon(mObjectID);

							if (mIsAlwaysCooking == false)
							{
								objectManager.RemoveHelpIcon(mObjectID);
							}
						}
						else if (remainingTime < 0 && cookInfo.mCookState == SCCookStates.eSCCookStateHalfDone)
						{
							// Complete is reached only from HalfDone. A slot whose time has long
							// passed still moves Started to HalfDone on one frame and HalfDone to
							// Complete on the next, because a negative percentage also satisfies
							// the HalfDone test.
							cookInfo.mCookState = SCCookStates.eSCCookStateComplete;
							cookInfo.mCookStateNeedsUIUpdate = true;
							mHasRecipeToCollect = true;
							ShowARecipeInAppliance(cookInfo);
							// The tutorial callback fires once for each slot that completes.
							SCTutorialManager.Instance().GetTutorialHandler().CookingCompletedCallback();

							// Help requests are keyed by object, slot index and 0, and are cleared
							// only in the player's own scene.
							if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
							{
								SCHelpRequest request = SCHelpRequestManager.Instance.GetHelpRequestFor(mObjectID, i, 0);
								if (request != null)
								{
									// clear the request
									SCHelpRequestManager.Instance.ClearAnyHelpRequestFor(mObjectID, i, 0);
								}
							}

							// Both completion branches clear the helper icon. The help icon stays
							// while the station is set as always cooking.
							objectManager.RemoveHelperIcon(mObjectID);

							if(mIsAlwaysCooking == false)
							{
								objectManager.RemoveHelpIcon(mObjectID);
							}
						}
						else if (percentage < 0.5 && cookInfo.mCookState == SCCookStates.eSCCookStateStarted)
						{
							// HalfDone once less than half the time remains. In the example above,
							// 0.42 switches a Started slot to HalfDone.
							cookInfo.mCookState = SCCookStates.eSCCookStateHalfDone;
							cookInfo.mCookStateNeedsUIUpdate = true;
						}

						if (cookInfo.mCookState == SCCookStates.eSCCookStateHalfDone
                                || cookInfo.mCookState == SCCookStates.eSCCookStateStarted)
                        {
                            // Only Started and HalfDone count as cooking. Complete and Idle slots
                            // let the animation stop.
                            isAnyCooking = true;
                        }
                    }
                }
            }

            if (recipeCooked)
            {
                // The completing branch sets this flag inside the loop; this line also covers
                // slots drawn by the first branch.
                mHasRecipeToCollect = true;
            }

            if (mNeedsToUpdate)
            {
                // Runs on the first Update after Initialize. StopCooking acts only in state Three,
                // and StartCooking below can put a cooking station back into its running state in
                // the same frame.
                LoadInitalAnimations();
                mNeedsToUpdate = false;
                StopCooking();
            }

            if (mIsAlwaysCooking && !isAnyCooking)
            {
                // An always-cooking station keeps its running animation and chef expressions even
                // with every slot idle.
                isAnyCooking = true;
            }

            if (isAnyCooking)
            {
                // StartCooking acts only from Two, so an undelivered appliance in Zero or One
                // never animates. Chef expressions are still rolled on every cooking frame.
                if (mObjectState == SCGameObjectStates.eSCGameObjectStateTwo)
                {
                    StartCooking();
                }

                CheckAndPlayChefExpression();
            }
            else if (item.GetEntitySubType() != (uint)SCApplianceSubTypes.eSCApplianceSubTypeMixing)
            {
                // Mixing appliances are never stopped here, because their running state depends on
                // the collected count below.
                StopCooking();
            }

            if (item.GetEntitySubType() == (uint)SCApplianceSubTypes.eSCApplianceSubTypeMixing)
            {
                // A mixing appliance runs once the collected total reaches the capacity factor,
                // using the begin and loop animations. Example with factor 10: a total of 9 keeps
                // state Two, and 10 switches to Three.
                if (mObjectState == SCGameObjectStates.eSCGameObjectStateTwo && mNumberOfRecipesCooked >= item.GetCapacityFactor())
                {
                    mObjectState = SCGameObjectStates.eSCGameObjectStateThree;
                    GotoRunningState("begin", "loop");
                }
                else if (mObjectState == SCGameObjectStates.eSCGameObjectStateThree && mNumberOfRecipesCooked < item.GetCapacityFactor())
                {
                    // Drops back to Two without an end animation when the total is below the
                    // factor again, as after SetNumberOfRecipesCooked or a reset.
                    mObjectState = SCGameObjectStates.eSCGameObjectStateTwo;
                }
            }
        }


        /// <summary>
        /// Expression-end callback registered by CheckAndPlayChefExpression. It takes object to fit
        /// CSelectorWithParam, acts only if the chef that finished is still this station's chef,
        /// and then clears the callback so it runs once.
        /// </summary>
        public void PlaySpecialCook (object inAssociatedChef)
		{
			SCCharacterObject associatedChef = (SCCharacterObject)inAssociatedChef;

			if (mAssociatedChef == associatedChef)
			{
				GotoRunningState("end", "open_cook");
				mAssociatedChef.SetExpressionDidEndSelector(null);
			}
		}

		/// <summary>
		/// Same callback pattern as PlaySpecialCook, but returns the appliance to its loop and end
		/// animations.
		/// </summary>
		public void PlayNormalCook (object inAssociatedChef)
		{
			SCCharacterObject associatedChef = (SCCharacterObject)inAssociatedChef;

			if(mAssociatedChef == associatedChef)
			{
				GotoRunningState("loop", "end");
				mAssociatedChef.SetExpressionDidEndSelector(null);
			}
		}

		/// <summary>
		/// Collects one given slot if storage has room for its whole count. Otherwise it shows the
		/// storage full dialog and the slot stays as it was. The slot's cook state is not checked
		/// here, so callers pass a finished slot.
		/// </summary>
		public void CollectRecipeWithSlotInfo(SCSlotCookInfo inSlotInfo)
		{
			if (CanAddRecipeToStore((int)inSlotInfo.mSelectedCountToCook))
			{
				HideARecipeInAppliance(inSlotInfo);
				CollectRecipeFromSlot(inSlotInfo, false);
			}
			else
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)SCStorageFullTypes.eSCStorageFullTypeRecipe, true);
			}

			// Recomputed on both paths, so the flag matches the slots after a collection and after
			// a refusal.
			CheckAndSetHasRecipeToCollect();
		}

		/// <summary>
		/// Handles a tap on the appliance. It collects only the first Complete slot with a non-zero
		/// count, scanning from slot 0, so each tap takes one batch; with slots 0 and 2 Complete,
		/// two taps are needed.
		/// </summary>
		public void CollectCookedRecipe()
		{
			SCTutorialManager.Instance().GetTutorialHandler().TappedToCollectRecipeCallback();
			for (int i = 0; i < kMaximumSlotsForAnItem; i++)
			{
				SCSlotCookInfo slotInfo = mSlotCookInfos[i];

				int selectedCountToCook = (int)slotInfo.mSelectedCountToCook;

				if (selectedCountToCook > 0 && slotInfo.mCookState == SCCookStates.eSCCookStateComplete)
				{
					if (CanAddRecipeToStore(selectedCountToCook))
					{
						HideARecipeInAppliance(slotInfo);
						// Passes true so the collection UI starts at the current touch point.
						CollectRecipeFromSlot(slotInfo, true);
					}
					else
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)SCStorageFullTypes.eSCStorageFullTypeRecipe, true);
						// When storage is full, the scan stops without trying later slots, even
						// ones with smaller counts.
						break;
					}

					break;
				}
			}

			CheckAndSetHasRecipeToCollect();
		}

		/// <summary>
		/// Posts progress for two kinds of achievements: a trio chosen by this appliance's entity
		/// id, fed from the station's collected total, and one or two trios chosen by the slot's
		/// recipe id, fed from the batch count. CollectRecipeFromSlot calls it before resetting the
		/// slot, because it reads the slot's recipe and count.
		/// </summary>
		protected void PostAchievements(SCSlotCookInfo inSlotInfo)
		{
			// Despite the variable name, this is the appliance's own entity; its id picks the
			// station trio below.
			SCGameEntity itemRecipe = GetGameEntityRef();
			SCUserAchievementInfo achievementInfo = null;

            switch (itemRecipe.GetEntityID())
            {
                case SCItemHeader.kSCPastaBarEntityId:
                    {
                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCVivaLaTortilla_I);
						// Each station trio gets the station total minus the value stored for that
						// achievement. For example, a total of 25 and a stored value of 20 posts
						// 5.
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCVivaLaTortilla_I, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCVivaLaTortilla_II);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCVivaLaTortilla_II, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCVivaLaTortilla_III);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCVivaLaTortilla_III, GetNumberOfRecipesCooked() - achievementInfo.GetValue());
                    }
                    break;
                case SCItemHeader.kSCFryerEntityId:
                    {
                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCChopChop_I);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCChopChop_I, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCChopChop_II);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCChopChop_II, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCChopChop_III);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCChopChop_III, GetNumberOfRecipesCooked() - achievementInfo.GetValue());
                    }
                    break;
                case SCItemHeader.kSCBlenderEntityId:
                    {
                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCBlenderGuru_I);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBlenderGuru_I, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCBlenderGuru_II);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBlenderGuru_II, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCBlenderGuru_III);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBlenderGuru_III, GetNumberOfRecipesCooked() - achievementInfo.GetValue());
                    }
                    break;
                case SCItemHeader.kSCSpiceCabinetEntityId:
                    {
                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCGodOfFlavors_I);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCGodOfFlavors_I, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCGodOfFlavors_II);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCGodOfFlavors_II, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCGodOfFlavors_III);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCGodOfFlavors_III, GetNumberOfRecipesCooked() - achievementInfo.GetValue());
                    }
                    break;
                case SCItemHeader.kSCSauteEntityId:
                    {
                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCMasterSaucier_I);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCMasterSaucier_I, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCMasterSaucier_II);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCMasterSaucier_II, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCMasterSaucier_III);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCMasterSaucier_III, GetNumberOfRecipesCooked() - achievementInfo.GetValue());
                    }
                    break;
                case SCItemHeader.kSCPizzaOvenEntityId:
                    {
                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCPastaNoodleMaestro_I);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCPastaNoodleMaestro_I, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCPastaNoodleMaestro_II);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCPastaNoodleMaestro_II, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCPastaNoodleMaestro_III);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCPastaNoodleMaestro_III, GetNumberOfRecipesCooked() - achievementInfo.GetValue());
                    }
                    break;
                case SCItemHeader.kSCSmokerEntityId:
                    {
                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCBBQGalore_I);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBBQGalore_I, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCBBQGalore_II);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBBQGalore_II, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCBBQGalore_III);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCBBQGalore_III, GetNumberOfRecipesCooked() - achievementInfo.GetValue());
                    }
                    break;
                case SCItemHeader.kSCDimsumSteamerEntityId:
                    {
                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCMakeSomeDimSum_I);
						SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCMakeSomeDimSum_I, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCMakeSomeDimSum_II);
                        SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCMakeSomeDimSum_II, GetNumberOfRecipesCooked() - achievementInfo.GetValue());

                        achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCMakeSomeDimSum_III);
                        SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCMakeSomeDimSum_III, GetNumberOfRecipesCooked() - achievementInfo.GetValue());
                    }
                    break;
                default:
                    break;
            }
            
            // With no slot info, only station progress is posted.
            if (inSlotInfo != null)
            {
				switch (inSlotInfo.mSelectedRecipeID)
				{
					// This recipe id feeds both the FrenchClassique and the ExquisiteDesserts
					// trios with the same batch count.
					case kSCPorkChopsEntityId:
						{
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCFrenchClassique_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCFrenchClassique_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCFrenchClassique_III, inSlotInfo.mSelectedCountToCook);
							
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCExquisiteDesserts_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCExquisiteDesserts_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCExquisiteDesserts_III, inSlotInfo.mSelectedCountToCook);

						}
						break;
						
					case kSCBeefRibsEntityId:
					case kSCBun325mlEntityId:
						{
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCFrenchClassique_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCFrenchClassique_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCFrenchClassique_III, inSlotInfo.mSelectedCountToCook);
						}
						break;
						
					// Mixes local recipe ids with SCGameEntityId values; all of them post to the
					// GrillingAndBBQ trio.
					case kSCBurgerEntityId:
					case kSCHotdogEntityId:
					case kSCChinesePorkChopsEntityId:
					case kSCBarbequeChickenEntityId:
						{
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCGrillingAndBBQ_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCGrillingAndBBQ_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCGrillingAndBBQ_III, inSlotInfo.mSelectedCountToCook);
						}
						break;
						
					case (uint)SCGameEntityId.eSCGameEntityIdItalianEggSandwich:
					case (uint)SCGameEntityId.eSCGameEntityIdPepperoniPizza:
					case (uint)SCGameEntityId.eSCGameEntityIdItalianSausageStew:
					case (uint)SCGameEntityId.eSCGameEntityIdItalianWeddingSoup:
					case (uint)SCGameEntityId.eSCGameEntityIdMarinaraPizza:
					case (uint)SCGameEntityId.eSCGameEntityIdSpaghettiAndMeatballs:
					case (uint)SCGameEntityId.eSCGameEntityIdPumpkinRisotto:
						{
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCCucinaItalia_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCCucinaItalia_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCCucinaItalia_III, inSlotInfo.mSelectedCountToCook);
						}
						break;

					case (uint)SCGameEntityId.eSCGameEntityIdChickenSatay:
					case (uint)SCGameEntityId.eSCGameEntityIdHotAndSourSoup:
					case (uint)SCGameEntityId.eSCGameEntityIdThaiPizza:
					case (uint)SCGameEntityId.eSCGameEntityIdChinesesNoodleSalad:
					case (uint)SCGameEntityId.eSCGameEntityIdGingerChickenNoodleSoup:
					case (uint)SCGameEntityId.eSCGameEntityIdPadThaiNoodleSalad:
					case (uint)SCGameEntityId.eSCGameEntityIdVegetableChowmein:
						{
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCAsianDelight_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCAsianDelight_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCAsianDelight_III, inSlotInfo.mSelectedCountToCook);
						}
						break;

					case kSCVanillaCremeBruleeEntityId:
					case kSCChocolateSoufflesEntityId:
						{
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCExquisiteDesserts_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCExquisiteDesserts_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCExquisiteDesserts_III, inSlotInfo.mSelectedCountToCook);
						}
						break;
						
					case kSCEnchiladaEntityId:
					case kSCQuesadillasEntityId:
					case kSCCornSalsaEntityId:
					case kSCChipsAndSalsaEntityId:
					case kSCHotTavernChimichangasEntityId:
						{
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCTrulyMexican_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCTrulyMexican_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCTrulyMexican_III, inSlotInfo.mSelectedCountToCook);
						}
						break;
						
					case kSCFriedShrimpEntityId:
					case kSCFriedChickenEntityId:
					case kSCTortillaChipsEntityId:
					case kSCFriedFishFilletEntityId:
						{
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCArtOfDeepFrying_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCArtOfDeepFrying_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCArtOfDeepFrying_III, inSlotInfo.mSelectedCountToCook);
						}
						break;
						
					case kSCFalafelEntityId:
					case kSCShawarmaEntityId:
					case kSCHummusAndPitaEntityId:
						{
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCMiddleEastPlatters_I, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCMiddleEastPlatters_II, inSlotInfo.mSelectedCountToCook);
							SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCMiddleEastPlatters_III, inSlotInfo.mSelectedCountToCook);
						}
						break;
						
					default:
						break;
				}
            }
		}

		/// <summary>
		/// Moves a finished batch into the game state, handles the first cook of a recipe, posts
		/// achievements and returns the slot to idle. The callers have already checked storage room
		/// and hidden the dish. inShouldSendTouchPosition makes the collection UI start at the
		/// current touch point instead of the zero point.
		/// </summary>
		protected void CollectRecipeFromSlot(SCSlotCookInfo inSlotInfo, bool inShouldSendTouchPosition)
		{
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCTileMapScene tileMapScene = SCUserInterfaceManager.Instance().GetGameScene();

			// A slot with recipe id 0 adds nothing to the stored recipes, but its count is still
			// added to the station total below.
			if (inSlotInfo.mSelectedRecipeID > 0)
			{
				SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(inSlotInfo.mSelectedRecipeID);
				if (recipeEntity != null)
				{
					if (inShouldSendTouchPosition == true)
					{
						Neuron.CPoint point = SCUserInterfaceManager.Instance().GetUIPoint(Neuron.CEventManager.Instance().GetTouchPoint());
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(recipeEntity, point, (int)inSlotInfo.mSelectedCountToCook);
					}
					else
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(recipeEntity, Neuron.CGeometry.CPointZero, (int)inSlotInfo.mSelectedCountToCook);
					}
				}

				// The full batch count is stored under the recipe id.
				SCGameStateManager.Instance.AddCookedRecipe(inSlotInfo.mSelectedRecipeID, (int)inSlotInfo.mSelectedCountToCook);

				if (recipeEntity.GetEntitySubType() == (uint)SCRecipeSubTypes.eSCRecipeTypeSubRecipe)
				{
					// Sub-recipes are also recorded in their own cooked-once list.
					SCGameStateManager.Instance.AddToCookedOnceSubRecipes(inSlotInfo.mSelectedRecipeID);
				}
			}

			// Added before PostAchievements so the station trio includes this batch. For example,
			// a total of 20 plus a batch of 5 posts from 25.
			mNumberOfRecipesCooked += inSlotInfo.mSelectedCountToCook;

			SCGameEntity itemRecipe = SCGameEntityManager.Instance.GetGameEntity(inSlotInfo.mSelectedRecipeID);
            // The first-cook handling applies only to recipes that are not sub-recipes. The
            // cooked-once list check below makes it run a single time per recipe id.
            if (itemRecipe.GetEntitySubType() != (int)SCRecipeSubTypes.eSCRecipeTypeSubRecipe)
            {
                List<int> cookedRecipes = SCGameStateManager.Instance.GetCookedOnceRecipes();
                if (cookedRecipes.Contains((int)inSlotInfo.mSelectedRecipeID) == false)
                {
                    SCGameStateManager.Instance.AddToCookedOnceRecipes(inSlotInfo.mSelectedRecipeID);
                    // Under the kSCChefFactoryId config, kSCMyoFilledBunEntityId also updates the
                    // star-up goals; other configs use only the chopped salad and margherita pizza
                    // ids.
                    if (SCGameConfigManager.Instance().GetConfigId() == SCGameConfigs.kSCChefFactoryId)
                    {
                        if (inSlotInfo.mSelectedRecipeID == SCRecipeHeader.kSCChoppedSaladEntityId ||
                            inSlotInfo.mSelectedRecipeID == SCRecipeHeader.kSCMargheritaPizzaEntityId ||
                            inSlotInfo.mSelectedRecipeID == SCRecipeHeader.kSCMyoFilledBunEntityId)
                        {
                            SCUserDetailsManager.Instance.UpdatedStarUpGoals();
                        }
                    }
                    else if (inSlotInfo.mSelectedRecipeID == SCRecipeHeader.kSCChoppedSaladEntityId
                        || inSlotInfo.mSelectedRecipeID == SCRecipeHeader.kSCMargheritaPizzaEntityId)
                    {
                        SCUserDetailsManager.Instance.UpdatedStarUpGoals();
                    }

                    // Orders are refreshed with the recipe just cooked for the first time.
                    SCOrderManager.Instance.UpdateOrdersWithNew((int)inSlotInfo.mSelectedRecipeID);

                    if (inSlotInfo.mSelectedRecipeID == SCRecipeHeader.kSCChoppedSaladEntityId &&
                        userInterfaceScene != null)
                    {
                        // For chopped salad, a visible recipe cook dialog is closed through its
                        // own back-button action before the new-recipe dialog opens.
                        SCRecipeCookScene recipeCookScene = userInterfaceScene.renderElement.ChildWithTag<SCRecipeCookScene>((uint)SCUITagConstants.kSCRecipeCookDialogTagConstant, false);
                        if (recipeCookScene != null && recipeCookScene.renderElement.IsVisible())
                        {
                            recipeCookScene.HandleButtonAction(SCActionButtonTags.kSCActionButtonRecipeCookBackTagConstant);
                        }
                    }
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowNewRecipeCookedDialogUI(inSlotInfo.mSelectedRecipeID);
					SCAudioManager.SC_PLAY_SFX("smooth_flourish_02_48k");
                }
            }

			// post the achievements
			PostAchievements (inSlotInfo);
					
			// Reset only after PostAchievements, which reads the recipe and count. The UI flag
			// asks for a redraw, and mIsUpdatedInAppliance is cleared so the next completed dish
			// in this slot is drawn again.
			inSlotInfo.mCookStartTime = 0;
			inSlotInfo.mTotalCookTime = 0;
			inSlotInfo.mSelectedCountToCook = 0;
			inSlotInfo.mSelectedRecipeID = 0;
			inSlotInfo.mCookState = SCCookStates.eSCCookStateIdle;
			inSlotInfo.mCookStateNeedsUIUpdate = true;
			inSlotInfo.mIsUpdatedInAppliance = false;

			// The order wheel dialog refreshes only while it is visible; the wheel on the terrain
			// is always refreshed.
			if (userInterfaceScene.renderElement.ChildWithTag(SCCommonConstants.kSCOrderWheelDialogTagConstant).IsVisible())
			{
				SCOrderViewScene orderViewScene = userInterfaceScene.renderElement.ChildWithTag<SCOrderViewScene>((uint)SCUITagConstants.kSCOrderWheelDialogTagConstant, true);
				orderViewScene.UpdateOrders();
			}
			tileMapScene.UpdateOrderWheelOnTerrain();
		}

		/// <summary>
		/// Draws a finished dish in the first free "cooked_recipe" place and records its recipe id
		/// there. The place gets a fresh cloned child running the recipe-complete animation, with
		/// the recipe image filled on the place itself. When every place is taken, nothing is
		/// drawn, yet the slot is still marked as shown, so Update does not try again each frame.
		/// </summary>
		protected void ShowARecipeInAppliance(SCSlotCookInfo inSlotInfo)
		{
			SCUtilityItem item = (SCUtilityItem)GetGameEntityRef();
			Neuron.CRenderElement renderElement = GetRenderElementRef();

			Dictionary<string, List<int>> outputPlaces = item.GetOutputPlaces();
			foreach (KeyValuePair<string, List<int>> iPair in outputPlaces)
			{
				if (iPair.Key == kSCOutputPlacesIdentifierCookedRecipe)
				{
					List<int> outputPlacesCooked = iPair.Value;
					int index = 0;
					// Finds the first free place. With occupied entries [5, 0, 5], index 1 is
					// chosen.
					for (; index < outputPlacesCooked.Count; index++)
					{
						if (mRecipePlaceOccupied[index] == 0)
						{
							break;
						}
					}

					// An index equal to the place count means every place is taken.
					if (outputPlacesCooked.Count > 0 && index < outputPlacesCooked.Count)
					{
						Neuron.CRenderElement cookedPlaceRenderElement = renderElement.ChildWithTag((uint)outputPlacesCooked[index]);
						if (cookedPlaceRenderElement != null)
						{
							cookedPlaceRenderElement.SetIsVisible(true);

							cookedPlaceRenderElement.ClearGraphics();
							cookedPlaceRenderElement.RemoveAllChilds();

							Neuron.CRect oldFrame = cookedPlaceRenderElement.GetFrame();
							// The child uses the place's size at origin zero, so it fills the
							// place in the place's own coordinates.
							oldFrame.origin = Neuron.CGeometry.CPointZero;

							Neuron.CRenderElement childElement = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
							childElement.SetFrame(oldFrame);
							cookedPlaceRenderElement.AddChild(childElement);
							childElement.SortingLayer = cookedPlaceRenderElement.SortingLayer;
							childElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

							// The animation graphics come from the appliance's image folder,
							// chosen by the appliance's type and subtype.
							string imagePath = SCGameEntityManager.Instance.GetImagePath(item.GetEntityType(), (int)item.GetEntitySubType());
							SCSchemaManager.Instance.LoadAnimationForElement(childElement,
							                                                 SCGameObjectManager.Instance.GetTileMapScene().renderScene,
							                                                 "appliances/recipe_complete_anim",
							                                                 string.Empty,
							                                                 imagePath);

							childElement.Release();
							
							SCGameObjectManager.Instance.FillRecipeForElement(cookedPlaceRenderElement, (int) inSlotInfo.mSelectedRecipeID, SCCookStates.eSCCookStateComplete, true);
							
							cookedPlaceRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
						}
						
						// Recorded even when the place's render child was not found, so that place
						// counts as occupied until it is hidden.
						mRecipePlaceOccupied[index] = inSlotInfo.mSelectedRecipeID;
					}

					inSlotInfo.mIsUpdatedInAppliance = true;
				}
			}
		}

		/// <summary>
		/// Clears the first place whose recorded recipe id matches the slot's recipe. Places are
		/// matched by recipe id, not by slot, so with two slots holding the same recipe the
		/// lower-index place is cleared first. The freed place is set to 0 and can be reused by
		/// ShowARecipeInAppliance.
		/// </summary>
		protected void HideARecipeInAppliance(SCSlotCookInfo inSlotInfo)
		{
			SCUtilityItem item = (SCUtilityItem)GetGameEntityRef();
			Neuron.CRenderElement renderElement = GetRenderElementRef();

			Dictionary<string, List<int>> outputPlaces = item.GetOutputPlaces();
			foreach (KeyValuePair<string, List<int>> iPair in outputPlaces)
			{
				if (iPair.Key == kSCOutputPlacesIdentifierCookedRecipe)
				{
					List<int> outputPlacesCooked = iPair.Value;
					int index = 0;
					for (; index < outputPlacesCooked.Count; index++)
					{
						if (mRecipePlaceOccupied[index] == inSlotInfo.mSelectedRecipeID)
						{
							break;
						}
					}

					if (outputPlacesCooked.Count > 0 && index < outputPlacesCooked.Count)
					{
						Neuron.CRenderElement cookedPlaceRenderElement = renderElement.ChildWithTag((uint)outputPlacesCooked[index]);
						if (cookedPlaceRenderElement != null)
						{
							cookedPlaceRenderElement.SetIsVisible(false);
							cookedPlaceRenderElement.RemoveAllChilds();
							cookedPlaceRenderElement.RemoveAllAnimations();
						}

						mRecipePlaceOccupied[index] = 0;
					}

					inSlotInfo.mIsUpdatedInAppliance = false;
				}
			}
		}

		/*Start the running state*/
		public void StartCooking()
		{
			// Enters the running state only from Two, so a call while cooking or before delivery
			// does nothing. After switching to Three, the steamer redraws its slots and the chef
			// is reset to idle0, unless a special expression (mLastSpecialAnim 4 or above) was the
			// last one played; the reset marks 1.
			if (mObjectState == SCGameObjectStates.eSCGameObjectStateTwo)
			{
				SCUtilityItem item = (SCUtilityItem)GetGameEntityRef();

				GotoRunningState("loop", "end");
				mObjectState = SCGameObjectStates.eSCGameObjectStateThree;

				if (item.GetEntityID() == SCItemHeader.kSCDimsumSteamerEntityId)
				{
					PlaySlotCookAnimation();
				}

				if (mAssociatedChef != null)
				{
					SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
					// The idle reset is skipped for the chef whose id is kSCEduardoEntityId while
					// it inspects or walks, or when its current state is null.
					if (mAssociatedChef.GetGameEntityRef().GetEntityID() != kSCEduardoEntityId ||
							(chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking))
					{
						if (mAssociatedChef.mLastSpecialAnim < 4)
						{
							mAssociatedChef.SetCurrentExpression("idle0");
							mAssociatedChef.mLastSpecialAnim = 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Leaves the running state only from Three: it plays the end state, returns to Two, resets
		/// the chef to idle0 under the same exception as StartCooking and drops the line cook.
		/// </summary>
		public void StopCooking()
		{
			if (mObjectState == SCGameObjectStates.eSCGameObjectStateThree)
			{
				GotoEndState();
				mObjectState = SCGameObjectStates.eSCGameObjectStateTwo;

				if (mAssociatedChef != null)
				{
					SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
					if (mAssociatedChef.GetGameEntityRef().GetEntityID() != kSCEduardoEntityId ||
							(chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking))
					{
						mAssociatedChef.SetCurrentExpression("idle0");
					}
				}

				if (mAssociatedLineCook != null)
				{
					mAssociatedLineCook = null;
				}
			}
		}

		/// <summary>
		/// Rebuilds the steamer's per-slot display. Slot i is shown in "cooked_recipe" place i,
		/// unlike the first-free matching used for finished dishes. A place whose slot has a
		/// recipe, or any place while always cooking, gets a fresh steamer schema, and the rest are
		/// emptied.
		/// </summary>
		public void PlaySlotCookAnimation()
		{
			SCUtilityItem item = (SCUtilityItem)GetGameEntityRef();
			Neuron.CRenderElement renderElement = GetRenderElementRef();

			Dictionary<string, List<int>> outputPlaces = item.GetOutputPlaces();

			string recipeImagesFolderName = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeRecipe, 0);
			string imagePath = SCGameEntityManager.Instance.GetImagePath(item.GetEntityType(), (int)item.GetEntitySubType());

			SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
			foreach (KeyValuePair<string, List<int>> iPair in outputPlaces)
			{
				if (iPair.Key == kSCOutputPlacesIdentifierCookedRecipe)
				{
					List<int> outputPlacesCooked = iPair.Value;
					for (int i = 0; i < kMaximumSlotsForAnItem; i++)
					{
						SCSlotCookInfo slotCookInfo = mSlotCookInfos[i];

						// Slots beyond the number of places are not shown.
						if (outputPlacesCooked.Count <= i)
						{
							break;
						}

						Neuron.CRenderElement cookedPlaceRenderElement = renderElement.ChildWithTag(outputPlacesCooked[i]);
						if (cookedPlaceRenderElement != null)
						{
							if (slotCookInfo.mSelectedRecipeID > 0 || mIsAlwaysCooking)
							{
								cookedPlaceRenderElement.SetIsVisible(true);
								cookedPlaceRenderElement.ClearGraphics();
								cookedPlaceRenderElement.RemoveAllChilds();

								Neuron.CRect oldFrame = cookedPlaceRenderElement.GetFrame();
								oldFrame.origin = new Neuron.CPoint(0, 0);

								cookedPlaceRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

								Neuron.CRenderElement childElement = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
								childElement.SetFrame(oldFrame);
								cookedPlaceRenderElement.AddChild(childElement);

								SCSchemaManager.Instance.LoadSceneSchemaForElement(childElement,
								                                                   tileMapScene.renderScene,
								                                                   "appliances/dim_sum_recipe");


								Neuron.CRect childElementFrame = childElement.GetFrame();

								// Scales the place so that the loaded schema fits the old frame.
								// For example, a 60×40 place holding a 120×80 schema is scaled by
								// 0.5 on each axis.
								Neuron.CPoint newScale = new Neuron.CPoint(oldFrame.size.width / childElementFrame.size.width,
								                                           oldFrame.size.height / childElementFrame.size.height);
								cookedPlaceRenderElement.SetScaleValue(newScale);

								Neuron.CPoint newAnchorPoint = new Neuron.CPoint(0, 0);
								cookedPlaceRenderElement.SetAnchorPoint(newAnchorPoint);

								Neuron.CRenderElement lidOpenElement = childElement.ChildWithTag(9837);

								// The lid's first graphic name is prefixed with the recipe image
								// folder, so "lid.png" becomes the folder followed by "/lid.png".
								List<string> graphics = lidOpenElement.GetGraphics();
								string imageName = graphics[0];
								imageName = recipeImagesFolderName + "/" + imageName;
								graphics.Clear();
								graphics.Add(imageName);
								lidOpenElement.SetGraphics(graphics);

								Neuron.CRenderElement recipeRenderElement = childElement.ChildWithTag(9838);	// we show recipe in if it is cooking and when it is cooked

								uint recipeToShow = slotCookInfo.mSelectedRecipeID;

								// An idle slot, shown only while always cooking, displays the
								// item's first associated item, or nothing when the item has none.
								if (recipeToShow == 0)
								{
									recipeToShow = item.GetAssociatedItems().Count > 0 ? (uint)item.GetAssociatedItems()[0].mItemID : 0;
								}

								if (recipeToShow > 0)
								{
									SCGameObjectManager.Instance.FillRecipeForElement(recipeRenderElement, (int)recipeToShow, SCCookStates.eSCCookStateStarted, true);
								}

								// The fill draws into child elements. The element's own graphics
								// and its text child are then removed, and the element is made
								// clear.
								recipeRenderElement.ClearGraphics();

								Neuron.CRenderElement textElement = recipeRenderElement.ChildWithTag(17201);
								if (null != textElement)
								{
									textElement.RemoveFromParent();
								}
								recipeRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

								Neuron.CRenderElement steamerElement = childElement.ChildWithTag(9839);   // we run the animation on steamer
								Neuron.CAnimatorHelper steamerAnimHelper = SCSchemaManager.Instance.LoadAnimationForElement(steamerElement,
																																tileMapScene.renderScene,
																																"appliances/dim_sum_steamer_anim",
																																string.Empty,
																																imagePath);
								// Lifts the steamer's z order by 100 relative to its siblings.
								steamerElement.SetZOrder(steamerElement.GetZorder() + 100);

								childElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
								childElement.Release();
							}
							else
							{
								// A slot with no recipe loses its drawn children, but the place's
								// visibility is not changed.
								cookedPlaceRenderElement.RemoveAllChilds();
							}
						}
					}
				}
			}
		}

		public void LoadInitalAnimations()
		{
			GotoInitialState();
		}

		/// <summary>
		/// Freezes the delivery box on its "_stop" state: speed 0 with a normalized start time of
		/// 1/64, the clip's state name taken from the render element's controller. It then moves
		/// the object to state One, which ends Update's delivery steps.
		/// </summary>
		public void ShowApplianceIsDelivered()
		{
			Neuron.CRenderElement unBoxAnimHolder = GetRenderElementRef().ChildWithTag(kSCApplianceUnBoxingAnimationContainerTagConstant);
			if (null != unBoxAnimHolder)
			{
				GameObject anim = unBoxAnimHolder.m_Container.gameObject;

				Animator animator = anim.GetComponent<Animator>();
				if (animator != null)
				{
					Neuron.CRenderElement renderElement = anim.GetComponent<Neuron.CRenderElement>();


					animator.enabled = true;
					animator.speed = 0;
					int startHash = Animator.StringToHash(renderElement.BaseController.name + "_stop");
					animator.Play(startHash, 0, 1.0f / 64);
				}
			}

			mObjectState = SCGameObjectStates.eSCGameObjectStateOne;
		}

		/// <summary>
		/// Plays the box's "_end" state from the start at normal speed and shows the appliance
		/// child tagged 11202. It then makes the appliance ready (state Two) and updates the
		/// star-up goals; the state and goals change even when the render element is missing.
		/// </summary>
		public void ShowApplianceUnboxingAnimation()
		{
			if (GetRenderElementRef()!= null)
			{
				Neuron.CRenderElement unBoxAnimHolder = GetRenderElementRef().ChildWithTag(kSCApplianceUnBoxingAnimationContainerTagConstant);
				if (null != unBoxAnimHolder && null != unBoxAnimHolder.m_Container)
				{
					GameObject anim = unBoxAnimHolder.m_Container.gameObject;

					Animator animator = anim.GetComponent<Animator>();
					if (animator != null)
					{
						animator.enabled = true;
						animator.speed = 1;

						Neuron.CRenderElement renderElement = anim.GetComponent<Neuron.CRenderElement>();

						if (renderElement != null)
						{
							int openHash = Animator.StringToHash(renderElement.BaseController.name + "_end");
							animator.Play(openHash, 0, 0);
						}
					}

					GetRenderElementRef().ChildWithTag(kSCApplianceBoxChildTagConstant).SetIsVisible(true);
				}
			}

			mObjectState = SCGameObjectStates.eSCGameObjectStateTwo;

			SCUserDetailsManager.Instance.UpdatedStarUpGoals();
		}

		/// <summary>
		/// Takes object so it can serve as an animation callback; the argument must be a
		/// CRenderElement, which is detached from its parent.
		/// </summary>
		public void RemoveDeliveryBoxAnimation(object inAnim)
		{
			Neuron.CRenderElement renderElement = (Neuron.CRenderElement)inAnim;
			renderElement.RemoveFromParent();
		}

		/// <summary>
		/// True in Two or Three: the appliance is delivered and unboxed, whether idle or running.
		/// </summary>
		public bool IsAvailableForCooking()
		{
			bool returnValue = false;
			if (mObjectState == SCGameObjectStates.eSCGameObjectStateTwo || mObjectState == SCGameObjectStates.eSCGameObjectStateThree)
			{
				returnValue = true;
			}
			return returnValue;
		}

		public bool IsCooking()
		{
			return mObjectState == SCGameObjectStates.eSCGameObjectStateThree;
		}

		/// <summary>
		/// Pauses the chef's current state while hiding it. ShowChefs restores the previous state,
		/// so the two are meant to be used in pairs.
		/// </summary>
		public void HideChefs()
		{
			if (mAssociatedChef != null)
			{
				if (null != mAssociatedChef.GetRenderElementRef())
				{
					mAssociatedChef.GetRenderElementRef().SetIsVisible(false);
				}

				if (mAssociatedChef.GetStateMachine() != null)
				{
					mAssociatedChef.GetStateMachine().PauseCurrentState();
				}
			}
		}

		public void ShowChefs()
		{
			if (mAssociatedChef != null)
			{
				if (null != mAssociatedChef.GetRenderElementRef())
				{
					mAssociatedChef.GetRenderElementRef().SetIsVisible(true);
				}

				if (mAssociatedChef.GetStateMachine() != null)
				{
					mAssociatedChef.GetStateMachine().RestorePreviousState();
				}
			}
		}

		/// <summary>
		/// Counts slots with a recipe whose time has not run out. Example: totals 60 and 30 started
		/// at 100, at time 140, leave 20 and −10, so the count is 1.
		/// </summary>
		public int GetNumberOfRecipesCookingForLocalNotification()
		{
			int returnValue = 0;
			foreach (SCSlotCookInfo cookInfo in mSlotCookInfos)
			{
				if (cookInfo.mSelectedRecipeID > 0)
				{
					double time = SCGameTimeManager.Instance().GetCurrentTime();
					double remainingTime = cookInfo.mTotalCookTime - (time - cookInfo.mCookStartTime);
					if (remainingTime > 0)
					{
						returnValue++;
					}
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Returns the longest remaining time among slots with a recipe, or 0 when none is still
		/// cooking.
		/// </summary>
		public double GetMaxRemainingTimeOfRecipeCookingForLocalNotification()
		{
			double returnValue = 0;
			foreach (SCSlotCookInfo cookInfo in mSlotCookInfos)
			{
				if (cookInfo.mSelectedRecipeID > 0)
				{
					double time = SCGameTimeManager.Instance().GetCurrentTime();
					double remainingTime = cookInfo.mTotalCookTime - (time - cookInfo.mCookStartTime);
					if (remainingTime > 0 && remainingTime > returnValue)
					{
						returnValue = remainingTime;
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Schedules one notification per slot still cooking, due when that slot finishes, with the
		/// localized recipe name filled into the text.
		/// </summary>
		public void AddAllRecipeCookedLocalNotification()
		{
			foreach (SCSlotCookInfo cookInfo in mSlotCookInfos)
			{
				if (cookInfo.mSelectedRecipeID > 0)
				{
					SCGameEntity itemRecipe = SCGameEntityManager.Instance.GetGameEntity(cookInfo.mSelectedRecipeID);
					string recipeName = itemRecipe.GetEntityName();

					double time = SCGameTimeManager.Instance().GetCurrentTime();
					double remainingTime = cookInfo.mTotalCookTime - (time - cookInfo.mCookStartTime);
					if (remainingTime > 0)
					{
						string tempString = CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTI_RECIPE_COOKED");
						// A lookup that returns the key itself means no translation exists, and no
						// notification is scheduled.
						if (tempString != "LOC_NOTI_RECIPE_COOKED")
						{
							SCLocalNotificationManager.Instance.GenerateLocalNotification(Neuron.CUtilities.CStringWithFormat(tempString, CLocalizationManager.Instance().GetLocalizedStringForKey(recipeName)), remainingTime, 0);
						}
					}
				}
			}
		}

		/// <summary>
		/// Schedules one notification for the whole station, due when its last slot finishes. The
		/// text key is chosen by appliance id, with the generic dish key for every other appliance,
		/// and the localized appliance name is filled in.
		/// </summary>
		public void AddRecipeCookedLocalNotificationForCookingStation()
		{

			double remainingTime = GetMaxRemainingTimeOfRecipeCookingForLocalNotification();
			uint applianceEntityID = GetGameEntityRef().GetEntityID();
			string localForKey = "LOC_NOTI_DISH_COOKED";
			switch (applianceEntityID)
			{
				case kSCSalsaBarEntityId:
					{
						localForKey = "LOC_NOTI_SALAD_COOKED";
					}
					break;
				case kSCSauteEntityId:
					{
						localForKey = "LOC_NOTI_SAUSE_COOKED";
					}
					break;
				case kSCSpiceCabinetEntityId:
					{
						localForKey = "LOC_NOTI_SPICE_COOKED";
					}
					break;
				case kSCJuiceMixerEntityId:
					{
						localForKey = "LOC_NOTI_JUICE_COOKED";
					}
					break;
				case (uint)SCGameEntityId.eSCGameEntityIdCandyPress:
					{
						localForKey = "LOC_NOTI_CANDY_COOKED";
					}
					break;
				case kSCPastaBarEntityId:
					{
						localForKey = "LOC_NOTI_TORTILLAS_COOKED";
					}
					break;
				case (uint)SCGameEntityId.eSCGameEntityIdDesertCombiStation:
					{
						localForKey = "LOC_NOTI_DESSERT_COOKED";
					}
					break;
				case (uint)SCGameEntityId.eSCGameEntityIdBeverageStation:
					{
						localForKey = "LOC_NOTI_BEVERAGE_COOKED";
					}
					break;

				default:
					{
						localForKey = "LOC_NOTI_DISH_COOKED";
					}
					break;
			}

			string tempString = CLocalizationManager.Instance().GetLocalizedStringForKey(localForKey);
			string applianceName = CLocalizationManager.Instance().GetLocalizedStringForKey(GetGameEntityRef().GetEntityName());

			if (tempString != localForKey)
			{
				SCLocalNotificationManager.Instance.GenerateLocalNotification (Neuron.CUtilities.CStringWithFormat(tempString, applianceName), remainingTime, 0);
			}
		}


		/// <summary>
		/// Picks per-dish or per-station notifications. When the config asks for each dish, every
		/// cooking slot gets one. Otherwise, two or more cooking slots get a single station notice,
		/// exactly one cooking slot gets its own, and none gets nothing. A delivery still in
		/// progress adds its own notice.
		/// </summary>
		public void AddAnyCookingStationLocalNotification()
		{
			if (SCGameVariablesConfigManager.Instance().ShouldShowLocalNotificationForEachDish() == true)
			{
				AddAllRecipeCookedLocalNotification();
			}
			else
			{
				if (GetNumberOfRecipesCookingForLocalNotification() > 1)
				{
					AddRecipeCookedLocalNotificationForCookingStation();
				}
				else if (GetNumberOfRecipesCookingForLocalNotification() == 1)
				{
					AddAllRecipeCookedLocalNotification();
				}
			}

			if (mApplianceDeliverState == SCApplianceDeliveryStates.eSCApplianceDeliveryStarted)
			{
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				// Uses the same ready-time formula as Update's delivery steps. A delivery that is
				// already due schedules nothing.
				int remaining = (int)(mObjectStateStartTime + GetGameEntityRef().GetBuildTime() - currentTime);
				if (remaining > 0)
				{
					string tempString = CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTI_APPL_DELIVERED");
					if (tempString != "LOC_NOTI_APPL_DELIVERED")
					{
						SCLocalNotificationManager.Instance.GenerateLocalNotification(Neuron.CUtilities.CStringWithFormat(tempString, CLocalizationManager.Instance().GetLocalizedStringForKey(GetGameEntityRef().GetEntityName())), remaining, 0);
					}
				}
			}
		}

		/// <summary>
		/// Re-checks locked slots against the user's level, adjusted for the garden kitchen as in
		/// Initialize. A slot that opens gets mIsJustUnlockedNow. Slots never lock again, and every
		/// slot backed by slot info is flagged for a UI redraw.
		/// </summary>
		public void CheckAndUnlockSlots()
		{
            uint levelNum = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			if (GetGameEntityRef().GetEntitySubType() == (uint)SCApplianceSubTypes.eSCApplianceSubTypeGardenKitchen)
			{
				//Get the current level of the restaurant
				int result = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;

				levelNum -= (uint)result;
			}

			SCUtilityItem item = (SCUtilityItem)GetGameEntityRef();

			for (int i = 0; i < kMaximumSlotsForAnItem; i++)
			{
				SCSlotCookInfo cookInfo = mSlotCookInfos[i];
				if (item.GetSlotInfos().Count > 0 && item.GetSlotInfos().Count > i)
				{
					SCSlotInfo slotInfo = item.GetSlotInfos()[i];
					if (cookInfo.mIsUnlocked == false)
					{
                        cookInfo.mIsUnlocked = (slotInfo.mUnlockLevel <= levelNum);
						if (cookInfo.mIsUnlocked == true)
						{
							cookInfo.mIsJustUnlockedNow = true;
						}
					}

					cookInfo.mCookStateNeedsUIUpdate = true;
				}
			}
		}

		/// <summary>
		/// Checks whether the whole count fits in recipe storage. With 95 stored and a maximum of
		/// 100, a count of 5 fits exactly, and 6 does not.
		/// </summary>
		public bool CanAddRecipeToStore(int inCount)
		{
			bool returnValue = false;

			int availableRecipeCount = SCGameStateManager.Instance.GetAvailableRecipeCount();
			int maximumAvaileRecipeCount = SCGameStateManager.Instance.GetMaxAvailableRecipeCount();

			int requiredCapacity = availableRecipeCount + inCount;

			if (requiredCapacity <= maximumAvaileRecipeCount)
			{
				returnValue = true;
			}

			return returnValue;
		}

		/// <summary>
		/// Sets the flag when any slot is Complete, stopping at the first one found. The steamer
		/// then redraws, since a collection may have emptied one of its places.
		/// </summary>
		public void CheckAndSetHasRecipeToCollect()
		{
			bool hasRecipeToCollect = false;
			for (int i = 0; i < kMaximumSlotsForAnItem; i++)
			{
				SCSlotCookInfo cookInfo = mSlotCookInfos[i];
				hasRecipeToCollect = cookInfo.mCookState == SCCookStates.eSCCookStateComplete;
				if (hasRecipeToCollect == true)
				{
					break;
				}
			}

			mHasRecipeToCollect = hasRecipeToCollect;

			if (GetGameEntityRef().GetEntityID() == SCItemHeader.kSCDimsumSteamerEntityId)
			{
				PlaySlotCookAnimation();
			}
		}

		/// <summary>
		/// Starts from the tile at position (0, 0), adds the item's character offset with x and y
		/// swapped when the object is flipped, converts back to a position and adds draw offset 0.
		/// For example, an offset of (2, 1) on a flipped object adds 1 to the tile x and 2 to the
		/// tile y.
		/// </summary>
		public Neuron.CPoint GetChefDefaultPos()
		{
			SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
			Neuron.CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();
			Neuron.CPoint centerTileCoord = tileMapInfo.TileCoordForPosition(new Neuron.CPoint(0.0f, 0.0f));
			SCUtilityItem item = (SCUtilityItem)GetGameEntityRef();
			Neuron.CPoint positionOffset = item.GetCharacterPositionOffset();

			if (GetIsObjectFlipped())
			{
				centerTileCoord.x += positionOffset.y;
				centerTileCoord.y += positionOffset.x;
			}
			else
			{
				centerTileCoord.x += positionOffset.x;
				centerTileCoord.y += positionOffset.y;
			}
			Neuron.CPoint defaultPoint = tileMapInfo.PositionForTileCoord(centerTileCoord);
			Neuron.CPoint drawOffset = item.GetDrawOffset(0);
			defaultPoint.x += drawOffset.x;
			defaultPoint.y += drawOffset.y;

			return defaultPoint;
		}

		/// <summary>
		/// Called on each cooking frame. It may start one chef expression, chosen from a random
		/// roll and the station's id, but only when the chef has no queued expression and the
		/// chosen special was not the last one played, so the same special never repeats back to
		/// back.
		/// </summary>
		public void CheckAndPlayChefExpression()

		{
			if (mAssociatedChef != null)
			{
				SCUtilityItem item = (SCUtilityItem)GetGameEntityRef();

				// The integer overload excludes its maximum, so the roll is 0 to 99.
				int probability = UnityEngine.Random.Range(0, 100);
				// Rolls 78 and 79, about 2% of frames, choose the cook1 family.
				if (probability > 77 && probability < 80 && mAssociatedChef.HasMoreExpressionToPlay() == false && mAssociatedChef.mLastSpecialAnim != 4)
				{
					if (item.GetEntityID() == kSCBellaEntityId || item.GetEntityID() == kSCSalvatoreEntityId)
					{
						SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
						if (chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect)
						{
							mAssociatedChef.PlayNextExpression("cook1", false);
							mAssociatedChef.SetExpressionDidEndSelector(new Neuron.CSelectorWithParam(PlaySpecialCook));
						}
					}
					else if (item.GetEntityID() == kSCAliEntityId || item.GetEntityID() == kSCLeeEntityId
							 || item.GetEntityID() == kSCEmilyEntityId || item.GetEntityID() == kSCPrakashEntityId
							 || item.GetEntityID() == kSCMaryEntityId)
					{
						// Cutting stations ask the chef to cut through a message sent after a
						// 0.001 delay, instead of setting an expression directly.
						SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageChefCutting, mObjectID, mAssociatedChef.GetObjectID(), 0.001f, null, false);
					}
					else if (item.GetEntityID() == kSCMonicaEntityId)
					{
						SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
						if (chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect)
						{
							mAssociatedChef.PlayNextExpression("cook1", false);
							mAssociatedChef.PlayNextExpression("cook", false);
						}
					}
					else
					{
						SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
						if (chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect)
						{
							mAssociatedChef.PlayNextExpression("cook1", false);
						}
					}

					// Recorded even when the chef was walking or inspecting and nothing played, so
					// this special is blocked until another one is chosen.
					mAssociatedChef.mLastSpecialAnim = 4;
				}
				else if (probability > 26 && probability < 29 && mAssociatedChef.HasMoreExpressionToPlay() == false && mAssociatedChef.mLastSpecialAnim != 5)
				{
					// Rolls 27 and 28, about 2% of frames, choose the cook family.
					if (item.GetEntityID() == kSCBellaEntityId)
					{
						SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
						if (chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect)
						{
							mAssociatedChef.PlayNextExpression("cook", false);
							mAssociatedChef.SetExpressionDidEndSelector(new Neuron.CSelectorWithParam(PlayNormalCook));
						}
					}
					else if (item.GetEntityID() == kSCSalvatoreEntityId)
					{
						SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
						if (chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect)
						{
							mAssociatedChef.PlayNextExpression("cook", false);
							mAssociatedChef.SetExpressionDidEndSelector(new Neuron.CSelectorWithParam(PlaySpecialCook));
						}
					}
					else if (item.GetEntityID() == kSCAliEntityId || item.GetEntityID() == kSCLeeEntityId
							 || item.GetEntityID() == kSCEmilyEntityId || item.GetEntityID() == kSCPrakashEntityId
							 || item.GetEntityID() == kSCMaryEntityId)
					{
						SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageChefCook, mObjectID, mAssociatedChef.GetObjectID(), 0.001f, null, false);
					}
					else
					{
						SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
						if (chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect)
						{
							mAssociatedChef.PlayNextExpression("cook", false);
						}
					}

					mAssociatedChef.mLastSpecialAnim = 5;
				}
                else if (probability > 30 && probability < 35 && mAssociatedChef.HasMoreExpressionToPlay() == false && mAssociatedChef.mLastSpecialAnim != 6 && mAssociatedChef.HasExpression("cook2"))
                {
                    // Rolls 31 to 34, about 4% of frames, choose cook2, and only for chefs that
                    // have that expression.
                    if (item.GetEntityID() == kSCSalvatoreEntityId)
                    {
                        SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
                        if (chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect)
                        {
                            mAssociatedChef.PlayNextExpression("cook2", false);
                            mAssociatedChef.SetExpressionDidEndSelector(new Neuron.CSelectorWithParam(PlayNormalCook));
                        }
                    }
                    else
                    {
                        SCChefState chefState = (SCChefState)mAssociatedChef.GetStateMachine().GetCurrentState();
                        if (chefState != null && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateWalking && chefState.GetPresentState() != SCChefStateTypes.eSCChefStateInspect)
                        {
                            mAssociatedChef.PlayNextExpression("cook2", false);
                        }
                    }

                    mAssociatedChef.mLastSpecialAnim = 6;
                }
            }
		}

		/// <summary>
		/// Returns the live list. Changes made through it, as SpeedupCookForSlot and the UI do, act
		/// on this station's slots.
		/// </summary>
		public List<SCSlotCookInfo> GetSlotCookInfos()
		{
			return mSlotCookInfos;
		}

		public void SetAssociatedChef(SCCharacterObject inCheff)
		{
			mAssociatedChef = inCheff;
		}

		public SCCharacterObject GetAssociatedChef()
		{
			return mAssociatedChef;
		}

		public void SetAssociatedLineCook(SCCharacterObject inCook)
		{
			mAssociatedLineCook = inCook;
		}

		public SCCharacterObject GetAssociatedLineCook()
		{
			return mAssociatedLineCook;
		}

		/// <summary>
		/// Nothing in this class clears the flag again except a ReInitialize.
		/// </summary>
		public void SetAsAlwaysCooking()
		{
			mIsAlwaysCooking = true;
		}

		public bool HasRecipeToCollect()
		{
			return mHasRecipeToCollect;
		}

		public uint GetNumberOfRecipesCooked()
		{
			return mNumberOfRecipesCooked;
		}

		/// <summary>
		/// The int is cast to uint, which also lowers the total a mixing appliance compares with
		/// its capacity factor.
		/// </summary>
		public void SetNumberOfRecipesCooked(int inNumberOfRecipesCooked)
		{
			mNumberOfRecipesCooked = (uint)inNumberOfRecipesCooked;
		}
	}

	/// <summary>
	/// Cooking state of one appliance slot. Its fields are read and written directly by the station
	/// and by outside callers.
	/// </summary>
	public class SCSlotCookInfo
	{
		/// <summary>
		/// Recipe id being cooked or waiting to be collected, 0 when the slot is empty.
		/// </summary>
		public uint mSelectedRecipeID = 0;
		public uint mSelectedCountToCook = 0;
		/// <summary>
		/// Taken from the slot info's initial capacity when Initialize runs, and 0 for slots the
		/// item does not define.
		/// </summary>
		public uint mCurrentCapacity = 0;
		public bool mIsUnlocked = false;
		public bool mIsJustUnlockedNow = false;
		/// <summary>
		/// True while this slot's dish is drawn in a "cooked_recipe" place. It keeps Update from
		/// drawing the same dish twice.
		/// </summary>
		public bool mIsUpdatedInAppliance = false;
		/// <summary>
		/// Set whenever the slot's state, timer or lock changes, so the UI can redraw the slot.
		/// </summary>
		public bool mCookStateNeedsUIUpdate = false;

		/// <summary>
		/// Start time on the same clock as SCGameTimeManager's current time. Remaining time is the
		/// total minus the time elapsed since this start.
		/// </summary>
		public double mCookStartTime = 0;
		public uint mTotalCookTime = 0;

		public SCCookStates mCookState = SCCookStates.eSCCookStateIdle;

	}
}
