/*
 * Drives one animated restaurant character. It owns a retained state machine that receives
 * forwarded messages and per-frame updates, and it loads and plays named expressions (animations)
 * through the character loader singletons. Pending expressions sit in a first-in, first-out queue.
 * PlayNextExpression appends to the queue and, when the queue was empty, subscribes to the
 * loader's animation-end event. Each end event plays the head of the queue through SetExpression
 * and then removes it. Update resolves the character's role once. Whenever the character rests in
 * its base idle expression with nothing queued, Update randomly queues idle variations or
 * dispatches move messages.
 */
using UnityEngine;
using System.Linq;
using Neuron;
using System;
using System.Collections.Generic;
using static StarChef.SCConstants;

namespace StarChef
{
    public class SCCharacterObject : SCGameObject
	{
		/// <summary>
		/// Repeat counts for the delivery boy's bubble, music and sleep sequences in Update. Each
		/// iteration queues at least one expression, so one bubble sequence adds at least 900 queue
		/// entries.
		/// </summary>
		public readonly int BUBBLE_LOOP_COUNT = 900;
		public readonly int MUSIC_LOOP_COUNT = 900;
		public readonly int SLEEP_LOOP_COUNT = 4500;

		/// <summary>
		/// Reference-counted through Retain and Release. SetStateMachine retains it, and replacing
		/// it or disposing this object releases it. HandleMessage and Update forward to it only
		/// when it is set.
		/// </summary>
		protected SCStateMachine mStateMachine;
		/// <summary>
		/// Besides the table set by SetTableID, the line-cook branch of Update stores a cooking
		/// station's object ID here and resets it to 0 afterwards.
		/// </summary>
		protected uint mTableID;
		protected uint mChairID;
		/// <summary>
		/// Index into the entity's outfit sets. When it is out of range,
		/// InitializeCharacterWithExpression and SetExpression clamp it to the last index.
		/// </summary>
		protected int mOutfitSetID;
		/// <summary>
		/// When set, "_r" is appended to the looked-up animation name.
		/// </summary>
		protected bool mIsFlipped;
		/// <summary>
		/// Holds the requested name without any "skate_" prefix. This lets Update's checks against
		/// "idle0", "sitting" and similar names match whether or not the character is skating.
		/// </summary>
		protected string mCurrentExprssion;
		protected bool mWaiting;
		/// <summary>
		/// For chef actors only, expressions are first looked up with a "skate_" prefix while this
		/// is set.
		/// </summary>
		protected bool mShouldSkate;
		/// <summary>
		/// The waiter branch of Update copies this into mShouldSkate each time it queues an idle
		/// expression.
		/// </summary>
		protected bool mShouldSkateForNextService;

		/// <summary>
		/// Queue of expressions waiting to play. The head plays when the current animation ends. An
		/// empty queue is what lets Update pick a new idle variation.
		/// </summary>
		protected List<SCExpressionChangeInfo> mAskedExpressions;
		/// <summary>
		/// Invoked with this object whenever an expression ends, before the next queued expression
		/// is played.
		/// </summary>
		protected CSelectorWithParam mExpressionEndSelector;

		/// <summary>
		/// Records the last random pick so that most branches in Update skip repeating the same
		/// special animation twice in a row.
		/// </summary>
		public int mLastSpecialAnim;
		
		/// <summary>
		/// Category and role are resolved lazily in Update. While a lookup still returns None, it
		/// is repeated on the next frame.
		/// </summary>
		private SCCharacterCategory mCharCategory;
		private SCCharacterRole mCharRole;

		public SCCharacterObject(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderPartRef)
			: base( inEntityType, inEntityID, inRenderPartRef)
		{
			// The state machine, queue contents and expression start empty. A state machine must
			// be attached through SetStateMachine before the chef and delivery-boy branches of
			// Update can run.
			mStateMachine = null;
			mOutfitSetID = 0;
			mIsFlipped = false;
			mCurrentExprssion = string.Empty;
			mLastSpecialAnim = 0;
			mWaiting = false;
			mAskedExpressions = new List<SCExpressionChangeInfo>(); 
			mExpressionEndSelector = null;
			mShouldSkate = false;
			mShouldSkateForNextService = false;
		}

		public override void Dispose()
		{
			// Teardown order: stop the animations, unsubscribe from the loader's end event, unload
			// the character, release the state machine, then dispose the base.
			CRenderElement curRenderElement = GetRenderElementRef();

			if (curRenderElement != null)
			{
				// The animation lives on the tagged child when one exists, otherwise on the root
				// element itself.
				CRenderElement animRenderEle = curRenderElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);

				if(null == animRenderEle)
				{
					animRenderEle = curRenderElement;
				}
				
				animRenderEle.RemoveAllAnimations();
			}

			// The loader is a long-lived singleton. Removing the handler stops end events from
			// reaching this object after disposal. Removing a handler that was never added has no
			// effect.
			SCUnityCharacterLoader.Instance.mAnimEnd -= this.CurrentExpressionDidEnd;

			SCGameCharacterLoader.Instance.UnloadCharacter( (int)GetObjectID() );

			if (mStateMachine != null)
			{
				mStateMachine.Release();
			}

			base.Dispose();
		}

		public void SetStateMachine(SCStateMachine inStateMachine)
		{
			// The old machine is released before the new one is retained. inStateMachine must not
			// be null, because Retain is called on it directly.
			if (mStateMachine != null)
			{
				mStateMachine.Release();
			}

			mStateMachine = inStateMachine;
			mStateMachine.Retain();
		}

		public SCStateMachine GetStateMachine() {
			return mStateMachine;
		}

		public override bool HandleMessage(SCMessage inMsg)
		{
			// Returns false when no state machine is attached. Otherwise it returns whatever the
			// machine reports.
			bool handled = false;

			if (mStateMachine != null)
			{
				handled = mStateMachine.HandleMessage(inMsg);
			}

			return handled;
		}

		public virtual void InitializeCharacterWithExpression(string inExpression)
		{
			// Loads the character into its animation element, applies outfits, loads the chosen
			// animation looped, and then stops it, so the character shows without animating. The
			// render element must exist, since it is used without a null check.
			SCCharacterEntity charEntity = (SCCharacterEntity)GetGameEntityRef();
			CRenderElement curRenderEle = GetRenderElementRef();

			// Tag 11202 selects the child that carries the animation. Without it, the root element
			// is used.
			var animRenderEle = curRenderEle.ChildWithTag(11202);
			if (null == animRenderEle)
			{
				animRenderEle = curRenderEle;
			}

			// Keeps the animation child on the same sorting layer as the root element.
			animRenderEle.SortingLayer = curRenderEle.SortingLayer;

			string expressionToInitialize = inExpression;

			if(null != charEntity && charEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor && charEntity.GetEntitySubType() == (uint)SCCharacterRole.Chef)
			{
				// Chef actors try the "skate_" variant first. For example, "idle0" becomes
				// "skate_idle0". If the entity has no such expression, it falls back to "idle0"
				// and turns skating off for later calls too. Every other entity always has skating
				// cleared.
				if(mShouldSkate)
				{
					expressionToInitialize = "skate_" + inExpression;

					if(false == HasExpression(expressionToInitialize))
					{
						expressionToInitialize = inExpression;
						mShouldSkate = false;
					}
				}
			}
			else
			{
				mShouldSkate = false;
			}

			SCGameCharacterLoader characterLoader = SCGameCharacterLoader.Instance;
			if(null != charEntity)
			{
				var animationInfo = charEntity.GetAnimationInfo();

				// When the expression is not in the entity's animation table, nothing is loaded
				// and mCurrentExprssion keeps its old value.
				if(animationInfo.ContainsKey(expressionToInitialize))
				{
					var charIDNew = (int)GetObjectID();
					// Clamps the index. For example, with 3 outfit sets and mOutfitSetID 5, the
					// index becomes 2.
					if (charEntity.GetOutfitSets().Count <= mOutfitSetID)
					{
						mOutfitSetID = charEntity.GetOutfitSets().Count - 1;
					}
					
					mCurrentExprssion = inExpression;

                    string animName = animationInfo[expressionToInitialize];
                    if (mIsFlipped)
                    {
                        animName = animName + "_r";
                    }

                    SCOutfitSetInfo outfitSetInfo = null;
                    // Set up the animation, uvr, button
					if (charEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeCustomer
                        || charEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest
						|| (charEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor && charEntity.GetEntitySubType() != (uint)SCModelIdentifier.eSCModelIdentifierCater))
					{
						outfitSetInfo = charEntity.GetOutfitSets()[mOutfitSetID];
					}
					else
					{
						outfitSetInfo = new SCOutfitSetInfo();
						if (charEntity.GetOutfitSets().Count > 0)
						{
							outfitSetInfo.mOutfits.mBody = charEntity.GetOutfitSets()[mOutfitSetID].mOutfits.mBody;						
						}
					}

                    // Order matters: the character must be loaded into the element before outfits
                    // are applied and the animation is loaded for its ID.
                    characterLoader.LoadCharacter(animRenderEle, charIDNew, animName, charEntity.GetAlphaLevel(0));
					SCUnityCharacterLoader.Instance.ApplyOutfitsForCharacter(charIDNew, outfitSetInfo);
                    characterLoader.LoadAnimationForCharacter((int)GetObjectID(), animName, true, null);

                    SCCharacterLoader.Instance.StopAnimationForCharacter((int)GetObjectID());
				}
			}
		}

		protected void SetExpression(string inExpression)
		{
			// Plays an expression on an already loaded character. Unlike
			// InitializeCharacterWithExpression, a missing "skate_" variant falls back to the
			// plain name for this call only and leaves mShouldSkate set.
			SCCharacterEntity charEntity = (SCCharacterEntity)GetGameEntityRef();
			CRenderElement curRenderEle = GetRenderElementRef();

			if (curRenderEle != null)
			{
				var animRenderEle = curRenderEle.ChildWithTag(11202);
				if (null == animRenderEle)
				{
					animRenderEle = curRenderEle;
				}

				SCGameCharacterLoader characterLoader = SCGameCharacterLoader.Instance;

				string expressionToLoad = inExpression;
				if(charEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor && 
					charEntity.GetEntitySubType() == (uint)SCCharacterRole.Chef &&
					mShouldSkate)
				{
					expressionToLoad = "skate_" + inExpression;

					if(false == HasExpression(expressionToLoad))
					{
						expressionToLoad = inExpression;
					}
				}

				if(null != charEntity)
				{
					var animationInfo = charEntity.GetAnimationInfo();

					// Known expressions have their outfits applied and their animation played and
					// loaded. Unknown names go straight to PlayAnimation under the raw name.
					if(animationInfo.ContainsKey(expressionToLoad))
					{
						if (charEntity.GetOutfitSets().Count <= mOutfitSetID)
						{
							mOutfitSetID = charEntity.GetOutfitSets().Count - 1;
						}

						mCurrentExprssion = inExpression;

                        string animName = animationInfo[expressionToLoad];

                        if (mIsFlipped)
                        {
                            animName += "_r";
                        }

						SCOutfitSetInfo outfitSetInfo = null;
						// Set up the animation, uvr, button
						if (charEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeCustomer
                            || charEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest
						    || (charEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor && charEntity.GetEntitySubType() != (uint)SCModelIdentifier.eSCModelIdentifierCater))
						{
							outfitSetInfo = charEntity.GetOutfitSets()[mOutfitSetID];
						}
						else
						{
							outfitSetInfo = new SCOutfitSetInfo();
							if (charEntity.GetOutfitSets().Count > 0)
							{
								outfitSetInfo.mOutfits.mBody = charEntity.GetOutfitSets()[mOutfitSetID].mOutfits.mBody;
							}
						}

                        var charIDNew = (int)GetObjectID();

						SCUnityCharacterLoader.Instance.ApplyOutfitsForCharacter(charIDNew, outfitSetInfo);
						SCUnityCharacterLoader.Instance.PlayAnimation(animName, charIDNew, false);
						// Decides whether the expression loops. This runs from an end handler
						// before the queue head is removed, so a count of 0 or 1 means this is the
						// last queued expression, and it loops until more is queued. Otherwise it
						// plays once and calls back. Trace for a queue of [turn, sitting]: "turn"
						// plays once with a callback. Then "sitting" plays with a count of 1, so
						// it loops. The queue is then empty and Update may choose again.
						if(mAskedExpressions.Count <= 1)
                        {
                            characterLoader.LoadAnimationForCharacter((int)GetObjectID(), animName, true, null);
                        }
                        else
                        {
                            characterLoader.LoadAnimationForCharacter((int)GetObjectID(), animName, false, this.CurrentExpressionDidEnd);
                        }
					}
					else
					{
						var charIDNew = (int)GetObjectID();
						// The raw name is passed with a true third argument, and mCurrentExprssion
						// is not updated on this path.
						SCUnityCharacterLoader.Instance.PlayAnimation(inExpression, charIDNew, true);
					}
                }
			}

		}

		public void DoNothing()
		{
			// Only stops the animation. The queue and the current expression name are left as they
			// are.
			SCCharacterLoader.Instance.StopAnimationForCharacter((int)GetObjectID());
		}

		public override void Update(float inVal)
		{
			// The state machine runs first, so state changes made this frame are visible to the
			// role checks below.
			if (mStateMachine != null)
			{
				mStateMachine.Update(inVal);
			}

			SCCharacterLoader characterLoader = SCCharacterLoader.Instance;

			// Role and category come from the loader by object ID and are cached once they are no
			// longer None.
			if (mCharCategory == SCCharacterCategory.None)
			{
				mCharCategory = characterLoader.GetCharacterCategory((int)(mObjectID));
			}
			
			if (mCharRole == SCCharacterRole.None)
			{
				mCharRole = characterLoader.GetCharacterRole((int)(mObjectID));
			}

			// Every role branch acts only when the current expression is that role's rest pose and
			// the queue is empty. Each special animation is followed by a queued return to the
			// rest pose, which keeps the cycle going.
			if (mCharRole == SCCharacterRole.Customer)
			{
				if (mCharCategory == SCCharacterCategory.Male)
				{
					if (mCurrentExprssion == "sitting" && mAskedExpressions.Count == 0)
					{
						// Random.Range with integer bounds excludes the upper bound, so this
						// yields 0 to 99. Values 70 to 89 (20%) queue "turn", 90 to 99 (10%) queue
						// "stretch", and everything else, including a repeat of the last special,
						// just queues "sitting". For example, 75 with mLastSpecialAnim already 2
						// queues only "sitting".
						int randInt = UnityEngine.Random.Range(0, 100);

                        if (randInt >= 70 && randInt < 90 && mLastSpecialAnim != 2)
                        {
                            PlayNextExpression("turn", false);
                            PlayNextExpression("sitting", false);
							mLastSpecialAnim = 2;
						}
                        else if (randInt >= 90 && randInt < 100 && mLastSpecialAnim != 3)
                        {
                            PlayNextExpression("stretch", false);
                            PlayNextExpression("sitting", false);
							mLastSpecialAnim = 3;
						}
                        else
						{
                            PlayNextExpression("sitting", false);
						}
					}
				}
				else if (mCharCategory == SCCharacterCategory.Female)
				{
                    if (mCurrentExprssion == "sitting" && mAskedExpressions.Count == 0)
					{
						// Female customers use the same 0 to 99 roll. Values 50 to 69 queue
						// "makeup", 70 to 89 queue "turn", and 90 to 99 queue "tata". Any other
						// value, or a repeat of the last special, queues "sitting".
						int randInt = UnityEngine.Random.Range(0, 100);

						if (randInt >= 50 && randInt < 70 && mLastSpecialAnim != 2)
						{
                            PlayNextExpression("makeup", false);
                            PlayNextExpression("sitting", false);
							mLastSpecialAnim = 2;
						}
                        else if (randInt >= 70 && randInt < 90 && mLastSpecialAnim != 3)
						{
                            PlayNextExpression("turn", false);
                            PlayNextExpression("sitting", false);
							mLastSpecialAnim = 3;
						}
                        else if (randInt >= 90 && randInt < 100 && mLastSpecialAnim != 4)
						{
                            PlayNextExpression("tata", false);
                            PlayNextExpression("sitting", false);
							mLastSpecialAnim = 4;
						}
                        else
						{
                            PlayNextExpression("sitting", false);
						}
					}
				}
			}
			else if (mCharRole == SCCharacterRole.Waiter)
			{
                if (mCurrentExprssion == "standing1" && mAskedExpressions.Count == 0)
				{
					// Yields 1 to 4. A roll of 1 never selects a special, so it always re-queues
					// "standing1".
					int randInt = UnityEngine.Random.Range(0, 4) + 1;

                    if (randInt == 2 && mLastSpecialAnim != 2)
                    {
                        mLastSpecialAnim = randInt;
                        PlayNextExpression("standing2", false);
                        PlayNextExpression("standing1", false);
                    }
                    else if (randInt == 3 && mLastSpecialAnim != 3)
                    {
                        mLastSpecialAnim = randInt;
                        PlayNextExpression("standing3", false);
                        PlayNextExpression("standing1", false);
                    }
					else if (randInt == 4 && mLastSpecialAnim != 4)
					{
						mLastSpecialAnim = randInt;
                        PlayNextExpression("standing4", false);
                        PlayNextExpression("standing1", false);
					}
                    else
					{
                        PlayNextExpression("standing1", false);
					}
					// Refreshes skating from the next-service flag each time an idle expression is
					// queued, so the next SetExpression picks the matching variant.
					SetShouldSkate(ShouldSkateForNextService());
				}
			}
			else if (mCharRole == SCCharacterRole.Gardener)
			{
				if (mCurrentExprssion == "stand_1" && mAskedExpressions.Count == 0)
				{
					// Gardeners follow the same 1 to 4 scheme as waiters, using the "stand_"
					// expressions.
					int randInt = UnityEngine.Random.Range(0, 4) + 1;

					if (randInt == 2 && mLastSpecialAnim != 2)
					{
						mLastSpecialAnim = randInt;
                        PlayNextExpression("stand_2", false);
                        PlayNextExpression("stand_1", false);
					}
					else if (randInt == 3 && mLastSpecialAnim != 3)
					{
						mLastSpecialAnim = randInt;
                        PlayNextExpression("stand_3", false);
                        PlayNextExpression("stand_1", false);
					}
					else if (randInt == 4 && mLastSpecialAnim != 4)
					{
						mLastSpecialAnim = randInt;
                        PlayNextExpression("stand_4", false);
                        PlayNextExpression("stand_1", false);
					}
					else
					{
                        PlayNextExpression("stand_1", false);
					}
				}
			}
			else if (mCharRole == SCCharacterRole.Chef)
			{
				// Chef idle variations run only while the associated appliance is not cooking. The
				// state machine must be set here, because its current state is read without a null
				// check.
				if (!SCRestaurentManager.Instance.IsAssociatedApplianceCooking(this))
				{
					SCChefState chefState = (SCChefState) ( GetStateMachine().GetCurrentState() );

					if (mCurrentExprssion == "idle0" && mAskedExpressions.Count == 0)
					{
						// Entity ID 6018 additionally requires the chef state to be idle. Other
						// chefs do not check the state at this point.
						if (GetGameEntityRef().GetEntityID() != 6018
							|| (chefState != null && chefState.GetPresentState() == SCChefStateTypes.eSCChefStateIdle))
						{
							// Other chefs roll 1 to 3. Entity 6018 instead rolls 0 to 7, which
							// leaves more values with no special action.
							int randInt = UnityEngine.Random.Range(0, 3) + 1;

							if (GetGameEntityRef().GetEntityID() == 6018)
							{
								randInt = UnityEngine.Random.Range(0, 8);
							}

	                        // A special is chosen only when the entity actually has that
	                        // expression. It plays twice before the return to "idle0".
	                        if (randInt == 1 && mLastSpecialAnim != 1 && HasExpression("idle1"))
							{
								mLastSpecialAnim = randInt;

	                            PlayNextExpression("idle1", false);
	                            PlayNextExpression("idle1", false);
	                            PlayNextExpression("idle0", false);
							}

							if (randInt == 2 && mLastSpecialAnim != 2 && HasExpression("idle2"))
							{
								mLastSpecialAnim = randInt;

	                            PlayNextExpression("idle2", false);
	                            PlayNextExpression("idle2", false);
	                            PlayNextExpression("idle0", false);
							}
	                        else if (GetGameEntityRef().GetEntityID() == 6018 && randInt == 3 && mLastSpecialAnim != 3 && null != SCUserInterfaceManager.Instance().GetGameScene() && SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted())
							{
								mLastSpecialAnim = randInt;

								List<SCGameObject> allApplicationList = SCGameObjectManager.Instance
									.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (uint)SCApplianceSubTypes.Application);

	                            // Removes only the first appliance whose entity ID is 1019, then
	                            // stops searching.
	                            for (int i = 0; i < allApplicationList.Count; i++)
	                            {
	                                if (allApplicationList[i].GetGameEntityRef().GetEntityID() == 1019)
	                                {
	                                    allApplicationList.RemoveAt(i);
	                                    break;
	                                }
	                            }

								if (allApplicationList.Count > 0)
								{
									int randomIndex = UnityEngine.Random.Range(0, allApplicationList.Count);
									SCGameObject gameObject = allApplicationList[randomIndex];

									CPoint tilePosition = gameObject.GetTilePosition();

									SCUtilityItem utility = (SCUtilityItem)gameObject.GetGameEntityRef();
									if (utility.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
									{
										// The chef is sent to the tile one step further along both
										// axes from the appliance's tile position.
										tilePosition.x += 1;
										tilePosition.y += 1;
									}

									Dictionary<string, object> messageContent = new Dictionary<string, object>();
									messageContent.Add("TileToMove", tilePosition);

									// The message is sent to this object itself, with a delay
									// argument of 0.001 and the target tile in its content.
									SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageChefMoveToPlace, mObjectID, mObjectID, 0.001f, messageContent);
								}
							}
	                        else if (chefState != null && chefState.GetPresentState() == SCChefStateTypes.eSCChefStateIdle)
							{
								mLastSpecialAnim = randInt;
	                            PlayNextExpression("idle0", false);
							}
						}
					}
				}
			}
			else if (mCharRole == SCCharacterRole.Cleaner)
			{
				// Idle variations are allowed unless a state machine exists and its current
				// cleaner state is something other than idle.
				bool okToPlayIdleAnim = true;
				if (GetStateMachine() != null)
				{
					SCCleanerState cleanerState = (SCCleanerState)GetStateMachine().GetCurrentState();
					if (cleanerState != null)
					{
						okToPlayIdleAnim = cleanerState.GetPresentState() == SCCleanerStateTypes.eSCCleanerStateIdle;
					}
				}

				if (mCurrentExprssion == "stand_2" && mAskedExpressions.Count == 0 && okToPlayIdleAnim)
				{
					// Rolls 0 to 9. A roll of 1 moves the cleaner to an appliance or storage, 6
					// moves it to a cooking station, 3 cleans, and 5 plays "stand_1". Any other
					// roll queues nothing, so the check repeats on the next frame.
					int randInt = UnityEngine.Random.Range(0, 10);
					if (randInt == 1 && mLastSpecialAnim != 1)
					{
						mLastSpecialAnim = randInt;

						List<SCGameObject> allApplicationList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (uint)SCApplianceSubTypes.Application);
						List<SCGameObject> allStorageList = SCGameObjectManager.Instance.GetGameObjectsOfEntityType(SCGameEntityTypes.eSCGameEntityTypeStorage);

						// Storage objects join the Application appliances, so the target is drawn
						// from both kinds.
						allApplicationList.AddRange(allStorageList);

						if (allApplicationList.Count > 0)
						{
							int randomIndex = UnityEngine.Random.Range(0, allApplicationList.Count);
							SCGameObject gameObject = allApplicationList[randomIndex];

							CPoint tilePosition = gameObject.GetTilePosition();
							SCUtilityItem utility = (SCUtilityItem) gameObject.GetGameEntityRef();
                            CSize utilItemDim = utility.GetDimension();

							if (utility.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
							{
							    // Appliances offer three approach sides. When the object has a
							    // line cook assigned, only cases 0 and 1 can be drawn.
							    int numberOfSidesToCheck = 3;
							    
							    if ((gameObject as SCCookingStationObject).GetAssociatedLineCook() != null)
							        numberOfSidesToCheck = 2;
							    
                                switch (UnityEngine.Random.Range(0, numberOfSidesToCheck))
                                {
                                    // Worked example for an appliance at tile (10,5) with width 2
                                    // and height 3. Case 0 gives (12,7). Case 1 gives x 10-(2+1)=7
                                    // and y 7. Case 2 gives x 12 and y 5-(3+1)=1.
                                    case 0:
                                        tilePosition.x += 2;
                                        tilePosition.y += 2;
                                        break;
                                    case 1:
                                        tilePosition.x -= (utilItemDim.width + 1);
                                        tilePosition.y += 2;
                                        break;
                                    case 2:
                                        tilePosition.x += 2;
                                        tilePosition.y -= utilItemDim.height + 1;
                                        break;
                                    default:
                                        break;
                                }
							}
							else
							{
                                // Storage offers only the two sides matching appliance cases 1 and
                                // 2.
                                switch (UnityEngine.Random.Range(0, 2))
                                {
                                    case 0:
                                        tilePosition.x -= (utilItemDim.width + 1);
                                        tilePosition.y += 2;
                                        break;
                                    case 1:
                                        tilePosition.x += 2;
                                        tilePosition.y -= utilItemDim.height + 1;
                                        break;
                                    default:
                                        break;
                                }
							}

							Dictionary<string, object> messageContent = new Dictionary<string, object>();
							messageContent.Add("TileToMove", tilePosition);
							// Sent to this cleaner itself with a delay argument of 0.01.
							SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageCleanerMoveToPlace, mObjectID, mObjectID, 0.01f, messageContent);
						}
					}
					else if (randInt == 6 && mLastSpecialAnim != 6)
					{
						List<SCGameObject> allApplicationList = SCGameObjectManager.Instance
							                                                       .GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, 
							                                                          (uint)SCApplianceSubTypes.Cooking);
						if (allApplicationList.Count > 0)
						{
							// Only the first Cooking appliance in the list is considered, and only
							// while its object state is eSCGameObjectStateThree.
							SCCookingStationObject cookingStation = (SCCookingStationObject)allApplicationList[0];
							if (cookingStation.GetObjectState() == SCGameObjectStates.eSCGameObjectStateThree)
							{
								CPoint tilePosition = cookingStation.GetTilePosition();
								SCUtilityItem utility = (SCUtilityItem) cookingStation.GetGameEntityRef();
								CSize utilItemDim = utility.GetDimension();

								tilePosition.x += 2;
								tilePosition.y -= utilItemDim.height / 2;


								Dictionary<string, object> messageContent = new Dictionary<string, object>();
								messageContent.Add("TileToMove", tilePosition);
								// Unlike the move in the roll-of-1 branch, this message also
								// carries the station's object ID.
								messageContent.Add("StationID", (int)cookingStation.GetObjectID());
								SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageCleanerMoveToPlace, mObjectID, mObjectID, 0.01f, messageContent);
							}
						}
					}
					else if (randInt == 3 && mLastSpecialAnim != 3)
					{
						mLastSpecialAnim = randInt;

						SCCharacterEntity cleanerEntity = (SCCharacterEntity)GetGameEntityRef();
                        // Queues the idle play count plus one "clean" expressions. For example, a
                        // count of 2 gives i = 3, 2, 1, which is three "clean" entries, before
                        // returning to "stand_2".
                        for (int i = cleanerEntity.GetIdleAnimPlayCount() + 1; i >= 1; i--)
                        {
                            PlayNextExpression("clean", false);
                        }
                        PlayNextExpression("stand_2", false);
					}
					else if (randInt == 5 && mLastSpecialAnim != 5)
					{
						mLastSpecialAnim = randInt;
                        PlayNextExpression("stand_1", false);
                        PlayNextExpression("stand_2", false);
					}
				}
			}
			else if (mCharRole == SCCharacterRole.LineCook)
			{
				if (mCurrentExprssion == "idle0" && mAskedExpressions.Count == 0)
				{
					// Rolls 0 to 9. Only 1 (fetch from storage) and 3 (return to idle) act. Other
					// values queue nothing.
					int randInt = UnityEngine.Random.Range(0, 10);

					if (randInt == 1 && mLastSpecialAnim != 1)
					{
						mLastSpecialAnim = randInt;

						SCCharacterEntity lineCookEntity = (SCCharacterEntity) GetGameEntityRef();
						uint lineCookFreeAppliance = SCRestaurentManager.Instance.GetFreeApplianceForLineCook(GetObjectID());
   			            var lineCookFreeCookStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId(lineCookFreeAppliance);
						// The trip is made only when the free appliance exists, is available and
						// is cooking. Its ID is kept in mTableID for the later plate-wipe check.
						if (lineCookFreeCookStation != null && lineCookFreeCookStation.IsAvailableForCooking() && lineCookFreeCookStation.IsCooking())
						{
							mTableID = lineCookFreeCookStation.GetObjectID();
							
							List<SCGameObject> gameObjectList = new List<SCGameObject>();
							
							// Male line cooks fetch from Fridge storage and female ones from
							// Chiller storage. Any other subtype leaves the list empty, and no
							// message is sent.
							if (lineCookEntity.GetEntitySubType() == (uint) SCActorSubTypes.eSCActorTypeMaleLineCook)
							{
								gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCEntitySubType.Fridge);
							}
                            else if (lineCookEntity.GetEntitySubType() == (uint) SCActorSubTypes.eSCActorTypeFemaleLineCook)
							{
								gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCEntitySubType.Chiller);
							}
							
							if (gameObjectList.Count > 0)
							{
								int randomIndex = UnityEngine.Random.Range(0, gameObjectList.Count);
								SCGameObject gameObject = gameObjectList[randomIndex];
								CPoint tilePosition = gameObject.GetTilePosition();

								tilePosition.x += 1;
								tilePosition.y += 1;
								
								Dictionary<string, object> messageContent = new Dictionary<string, object>();
								messageContent.Add("TileToMove", tilePosition);
								// The storage's object ID travels with the target tile so the
								// receiver knows which storage was chosen.
								messageContent.Add("Storage_ID", gameObject.GetObjectID());
								
								SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageLineCookMoveToStorage, mObjectID, mObjectID, 0.01f, messageContent);
							}

						}

					}
					else if (randInt == 3 && mLastSpecialAnim != 3)
					{
						mLastSpecialAnim = randInt;

						SCCharacterEntity lineCookEntity = (SCCharacterEntity) GetGameEntityRef();

						if (lineCookEntity.GetEntitySubType() == (uint) SCActorSubTypes.eSCActorTypeMaleLineCook)
						{
                            PlayNextExpression("idle0", false);
							SetTableID(0);
						}
                        else if (lineCookEntity.GetEntitySubType() == (uint)SCActorSubTypes.eSCActorTypeFemaleLineCook)
                        {
                            // The female cook wipes plates twice only when the station recorded
                            // earlier is still cooking. Both subtypes then return to "idle0" and
                            // clear the table ID.
                            if ( mTableID > 0)
                            {
                                var lineCookFreeCookStation2 = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId(mTableID);

                                if (lineCookFreeCookStation2 != null && lineCookFreeCookStation2.IsCooking())
                                {
                                    PlayNextExpression("plate_wipe", false);
                                    PlayNextExpression("plate_wipe", false);
                                }
                            }

                            PlayNextExpression("idle0", false);
                            SetTableID(0);
						}
					}

				}
			}
			else if(mCharRole == SCCharacterRole.DeliveryBoy)
			{
				// The state machine must be set here. Its current state is cast without a check
				// and is null-tested only in the condition below.
				SCDeliveryGuyState deliveryGuyState = (SCDeliveryGuyState)(GetStateMachine().GetCurrentState());
				int orderType = SCUserDetailsManager.Instance.GetOrderNowState();
				bool shouldFullCarrier = false;
				string carrierImage = string.Empty;
				string fullCarrierImage = string.Empty;

				// Order state 3 swaps "bike_carrier" for the full-carrier image. Any other state
				// maps "bike_carrier_full" back to the plain image. Every queued delivery-boy
				// expression carries this single swap.
				if(orderType == 3)
				{
					shouldFullCarrier = true;
					carrierImage = "bike_carrier";
					fullCarrierImage = "assets/images/character/male/deliveryboy/001/bike_carrier_full.png";
				}
				else
				{
					carrierImage = "bike_carrier_full";
					fullCarrierImage = "assets/images/character/male/deliveryboy/001/bike_carrier.png";
				}

				// Acts only while the delivery boy is in the wait state, showing "wave" with
				// nothing queued.
				if (mCurrentExprssion == "wave" && mAskedExpressions.Count == 0 && deliveryGuyState != null 
					&& deliveryGuyState.GetPresentState() == SCDeliveryGuyStateTypes.eSCDeliveryGuyStateWait)
				{
					bool randomizeAnimations = SCGameVariablesConfigManager.Instance().ShouldShowAllOrderGuyAnimation();
					 
					// When the config asks for all animations, each sequence is queued once, in a
					// fixed order ending on "wave".
					if(randomizeAnimations)
					{
                    	PlayNextExpressionWithImageChanges("bubble_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                    	PlayNextExpressionWithImageChanges("bubble_loop1", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                    	PlayNextExpressionWithImageChanges("bubble_loop2", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                    	PlayNextExpressionWithImageChanges("bubble_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                    	PlayNextExpressionWithImageChanges("music_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                    	PlayNextExpressionWithImageChanges("music_loop", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                        PlayNextExpressionWithImageChanges("music_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                        PlayNextExpressionWithImageChanges("sleep_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                        PlayNextExpressionWithImageChanges("sleep_loop", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                        PlayNextExpressionWithImageChanges("sleep_out", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                        PlayNextExpressionWithImageChanges("sleep_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                        PlayNextExpressionWithImageChanges("wave", carrierImage, fullCarrierImage, shouldFullCarrier, false);
					}
                    // Play wave anim only in order now tutorial will be played on wave anim only. ///
                    else if ( !SCTutorialManager.Instance().GetTutorialHandler().IsOrderNowTutorialComplete() )
                    {
                        // Queues 50 "wave1" entries and then "wave", keeping the character waving
                        // until the order-now tutorial is complete.
                        for( int i = 0; i < 50; i++ )
                        {
                             PlayNextExpressionWithImageChanges("wave1", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                        }
                        PlayNextExpressionWithImageChanges("wave", carrierImage, fullCarrierImage, shouldFullCarrier, false);
                    }
					else
					{
						// Yields 1 to 3. A roll of 1 plays bubble then music, 2 plays music then
						// bubble, and 3 or a repeat of the last pick falls through to the sleep
						// sequence.
						int randInt = UnityEngine.Random.Range(0, 3) + 1;

						if (randInt == 1 && mLastSpecialAnim != 1)
						{
							mLastSpecialAnim = randInt;
							PlayNextExpressionWithImageChanges("bubble_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							
							// For i from 0 to 899, every nonzero multiple of 30 adds
							// "bubble_loop2", and every nonzero multiple of 50 adds an end,
							// "wave1", start interlude. For example, i = 150 adds loop1, loop2,
							// end, wave1 and start. That gives 900 + 29 + 17×3 = 980 entries.
							for(int i = 0; i < BUBBLE_LOOP_COUNT; i++)
							{
								PlayNextExpressionWithImageChanges("bubble_loop1", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								
								if(i != 0 && i % 30 == 0)
								{
									PlayNextExpressionWithImageChanges("bubble_loop2", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								}
								
								if(i != 0 && i % 50 == 0)
								{
									PlayNextExpressionWithImageChanges("bubble_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
									PlayNextExpressionWithImageChanges("wave1", carrierImage, fullCarrierImage, shouldFullCarrier, false);
									PlayNextExpressionWithImageChanges("bubble_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								}
							}
							
							PlayNextExpressionWithImageChanges("bubble_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							PlayNextExpressionWithImageChanges("music_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							
							// The music loop adds 900 "music_loop" entries plus 17 interludes of
							// three entries each, 951 in total.
							for(int i = 0; i < MUSIC_LOOP_COUNT; i++)
							{
								PlayNextExpressionWithImageChanges("music_loop", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								
								if(i != 0 && i % 50 == 0)
								{
									PlayNextExpressionWithImageChanges("music_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
									PlayNextExpressionWithImageChanges("wave1", carrierImage, fullCarrierImage, shouldFullCarrier, false);
									PlayNextExpressionWithImageChanges("music_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								}
							}
							
							PlayNextExpressionWithImageChanges("music_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							PlayNextExpressionWithImageChanges("wave", carrierImage, fullCarrierImage, shouldFullCarrier, false);
						}
						else if (randInt == 2 && mLastSpecialAnim != 2)
						{
							mLastSpecialAnim = randInt;
							PlayNextExpressionWithImageChanges("music_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							
							for(int i = 0; i < MUSIC_LOOP_COUNT; i++)
							{
								PlayNextExpressionWithImageChanges("music_loop", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								
								if(i != 0 && i % 50 == 0)
								{
									PlayNextExpressionWithImageChanges("music_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
									PlayNextExpressionWithImageChanges("wave1", carrierImage, fullCarrierImage, shouldFullCarrier, false);
									PlayNextExpressionWithImageChanges("music_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								}
							}
							
							PlayNextExpressionWithImageChanges("music_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							PlayNextExpressionWithImageChanges("bubble_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							
							for(int i = 0; i < BUBBLE_LOOP_COUNT; i++)
							{
								PlayNextExpressionWithImageChanges("bubble_loop1", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								if(i != 0 && i % 30 == 0)
								{
									PlayNextExpressionWithImageChanges("bubble_loop2", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								}
								
								if(i != 0 && i % 50 == 0)
								{
									PlayNextExpressionWithImageChanges("bubble_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
									PlayNextExpressionWithImageChanges("wave1", carrierImage, fullCarrierImage, shouldFullCarrier, false);
									PlayNextExpressionWithImageChanges("bubble_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
								}
							}
							PlayNextExpressionWithImageChanges("bubble_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							PlayNextExpressionWithImageChanges("wave", carrierImage, fullCarrierImage, shouldFullCarrier, false);
						}
						else
						{
							// The sleep branch records whatever was rolled. After a repeated 1 or
							// 2, the last pick stays 1 or 2.
							mLastSpecialAnim = randInt;
							PlayNextExpressionWithImageChanges("sleep_start", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							// Queues 4500 "sleep_loop" entries between "sleep_start" and the exit
							// expressions.
							for(int i = 0; i < SLEEP_LOOP_COUNT; i++)
							{
								PlayNextExpressionWithImageChanges("sleep_loop", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							}
							PlayNextExpressionWithImageChanges("sleep_out", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							PlayNextExpressionWithImageChanges("sleep_end", carrierImage, fullCarrierImage, shouldFullCarrier, false);
							PlayNextExpressionWithImageChanges("wave", carrierImage, fullCarrierImage, shouldFullCarrier, false);
						}
					}
				}
			}
			else if (mCharRole == SCCharacterRole.Caterer)
			{
                if (mCurrentExprssion == "idle0" && mAskedExpressions.Count == 0)
				{
					// Yields 1 to 4. Rolls 2 and 4 both queue "idle0" twice, 3 queues "wave" then
					// "idle0", and any other roll, or a repeat, queues "idle0" once.
					int randInt = UnityEngine.Random.Range(0, 4) + 1;
					if (randInt == 2 && mLastSpecialAnim != 2)
					{
						mLastSpecialAnim = randInt;
						PlayNextExpression("idle0", false);
                        PlayNextExpression("idle0", false);
					}
					else if (randInt == 3 && mLastSpecialAnim != 3)
					{
						mLastSpecialAnim = randInt;
						PlayNextExpression("wave", false);
						PlayNextExpression("idle0", false);
					}
					else if (randInt == 4 && mLastSpecialAnim != 4)
					{
						mLastSpecialAnim = randInt;
						PlayNextExpression("idle0", false);
                        PlayNextExpression("idle0", false);
					}
					else
					{
                        PlayNextExpression("idle0", false);
					}
				}
			}
		}

		/// <summary>
		/// Builds a queue entry with its clear flag set and one image mapping from inFromImage to
		/// inToImage, then enqueues it through the main overload.
		/// </summary>
		public void PlayNextExpressionWithImageChanges( string inExpression , string inFromImage , string inToImage, bool shouldChangeImage = true , bool shouldDiscardOthers = false)
		{
			SCExpressionChangeInfo nextExp = new SCExpressionChangeInfo();
			nextExp.mNextExpression = inExpression;
			nextExp.mShoulClear = true;
			nextExp.mImageChanges.Add(inFromImage, inToImage);
			
			PlayNextExpression(nextExp, shouldDiscardOthers);
		}

		public void PlayNextExpression(string inExpression, bool shouldDiscardOthers = false)
		{
			// Plain entries carry no image changes and have their clear flag off.
			SCExpressionChangeInfo nextExpression = new SCExpressionChangeInfo();
			nextExpression.mNextExpression = inExpression;
			nextExpression.mShoulClear = false;
			PlayNextExpression(nextExpression, shouldDiscardOthers);
		}

		public void PlayNextExpression(SCExpressionChangeInfo inExpression, bool shouldDiscardOthers = false)
		{
			// Only when the queue is empty does this stop the current animation from looping, so
			// it ends and raises mAnimEnd. Removing the handler before adding it keeps a single
			// subscription, however many times this runs.
			if (mAskedExpressions.Count == 0)
			{
				SCUnityCharacterLoader.Instance.SetLoop((int)GetObjectID(), false);
				SCUnityCharacterLoader.Instance.mAnimEnd -= this.CurrentExpressionDidEnd;
				SCUnityCharacterLoader.Instance.mAnimEnd += this.CurrentExpressionDidEnd;
			}

			// Discarding clears everything still pending, so inExpression becomes the only queued
			// entry.
			if(shouldDiscardOthers)
			{
				mAskedExpressions.Clear();
			}

			mAskedExpressions.Add(inExpression);
		}

		public void CurrentExpressionDidEnd(UnityEngine.Object inObject)
		{
			// The loader's event fires for every character. Comparing the ended element with this
			// character's element ensures only its own animation advances this queue.
			CRenderElement endedRenderEle = (CRenderElement)inObject;
			CRenderElement curRenderEle = SCCharacterLoader.Instance.GetCharacterElement( (int)GetObjectID() );

			if (endedRenderEle == curRenderEle)
			{
				if (mExpressionEndSelector != null)
				{
					mExpressionEndSelector(this);
				}

				if (mAskedExpressions.Count > 0)
				{
					// The head is played before it is removed, which is what lets SetExpression
					// see how many entries remain. The count is checked again so that an emptied
					// queue cannot make RemoveAt throw.
					SetExpression( mAskedExpressions[0].mNextExpression );

					if(mAskedExpressions.Count > 0)
						mAskedExpressions.RemoveAt(0);
				}
			}
		}

        /// <summary>
        /// The callback SetExpression passes to LoadAnimationForCharacter. It has no element check,
        /// and unlike the event handler it calls the selector only when something is queued.
        /// </summary>
        public void CurrentExpressionDidEnd()
        {
            if ( mAskedExpressions.Count > 0 )
            {
                if ( mExpressionEndSelector != null )
                {
                    mExpressionEndSelector( this );
                }
                 
                SetExpression( mAskedExpressions[0].mNextExpression );
                 
                if ( mAskedExpressions.Count > 0 )
                {
                    mAskedExpressions.RemoveAt( 0 );
                }
            }
        }

		public void SetCurrentExpression(string inExpression)
		{
			// Plain entries built here carry no image changes and have their clear flag off.
			SCExpressionChangeInfo newChangeExp = new SCExpressionChangeInfo();
			newChangeExp.mNextExpression = inExpression;
			newChangeExp.mShoulClear = false;

			SetCurrentExpression(newChangeExp);
		}
		
		public void SetCurrentExpression(SCExpressionChangeInfo inExp)
		{
			// Drops everything queued and plays at once. Only mNextExpression of inExp is read.
			mAskedExpressions.Clear();
			SetExpression(inExp.mNextExpression);
		}
		
		public bool HasExpression(string inExpression)
		{
			// True only when the entity exists and its animation table has the name. HasExpression
			// does not add the "skate_" prefix itself.
			bool retValue = false;

			SCCharacterEntity charEntity = (SCCharacterEntity)GetGameEntityRef();
			
			if(null != charEntity)
			{
				var expAnimInfo = charEntity.GetAnimationInfo();
				
				if(expAnimInfo.ContainsKey(inExpression))
				{
					retValue = true;
				}
			}

			return retValue;
		}

		public override void EnabledObjectWithAlpha(bool inActiveState, bool inIsVisible = true, float inAlphaValue = 1.0f)
		{
			// The root render element must exist, since its child lookup runs without a null
			// check.
			CRenderElement curRenderEle = GetRenderElementRef();

			var animRenderEle = curRenderEle.ChildWithTag(11202);

			// Alpha and visibility are applied when the tagged animation child is absent or sits
			// directly under this object's render element.
			if(null == animRenderEle || animRenderEle.GetParentElement() == curRenderEle)
			{
				curRenderEle.SetAlpha(inAlphaValue);
				curRenderEle.SetIsVisible(inIsVisible);
			}
		}

		public float GetTotalTimeForCurrentExpression()
		{
			// Returns the longest of the element's segmented animations, computed as frame count
			// divided by frame rate. For example, 48 frames at 24 fps gives 2.0 seconds. Other
			// animation types are skipped, and the result is 0 when the character has no element.
			float totalTime = 0.0f;

			CRenderElement animEleOfChar = SCCharacterLoader.Instance.GetCharacterElement( (int)GetObjectID() );
            
			if (null != animEleOfChar)
			{
				List<CAnimation> animList = animEleOfChar.Animations();
				for (int index = 0; index < animList.Count; index++)
				{
				    CSegmentedAnimation curAnim = animList[index] as CSegmentedAnimation;
				
				    if (null != curAnim)
				    {
						float totalTimeForCurAnim = curAnim.GetFrameCount() / (float)curAnim.GetFrameRate();
				        if (totalTimeForCurAnim > totalTime)
				        {
				            totalTime = totalTimeForCurAnim;
				        }
				    }
				}
			}

			return totalTime;
		}

		public virtual void SetExpressionDidEndSelector(CSelectorWithParam inEndSelector)
		{
			// The selector is called from both CurrentExpressionDidEnd overloads. Passing null
			// disables it.
			mExpressionEndSelector = inEndSelector;
		}

		public void SetTableID(uint inTableID)
		{
			// The line-cook branch of Update also writes a cooking station ID here and resets it
			// to 0.
			mTableID = inTableID;
		}

		public uint GetTableID()
		{
			return mTableID;
		}

		public void SetChairID(uint inChairID)
		{
			mChairID = inChairID;
		}

		public uint GetChairID()
		{
			return mChairID;
		}

        public bool IsFlipped()
        {
            return mIsFlipped;
        }
        
        public void SetFlipped(bool inVal)
        {
            // Takes effect the next time an expression is loaded, by selecting the "_r" animation.
            mIsFlipped = inVal;
        }

		public void SetOutfitSetID(int inId)
		{
			// Not range-checked here. It is clamped only when an expression is loaded.
			mOutfitSetID = inId;
		}

		public int GetOutfitSetID()
		{
			return mOutfitSetID;
		}

		public string GetCurrentExpression()
		{
			// The name as requested, without any "skate_" prefix.
			return mCurrentExprssion;
		}

		public bool HasMoreExpressionToPlay()
		{
			// True while queued expressions remain. These are played one per animation end.
			return mAskedExpressions.Count > 0;
		}

		public bool IsWaitingForFood()
		{
			return mWaiting;
		}
		
		public void SetWaitingForFood(bool inVal)
		{
			mWaiting = inVal;
		}

		public bool IsSkating()
		{
			return mShouldSkate;
		}

		public void SetShouldSkate(bool inVal)
		{
			// Only affects chef actors, at the next SetExpression or
			// InitializeCharacterWithExpression. The latter clears it again when no "skate_"
			// variant exists.
			mShouldSkate = inVal;
		}
		
		public bool ShouldSkateForNextService()
		{
			return mShouldSkateForNextService;
		}
		
		public void SetShouldSkateForNextService(bool inVal)
		{
			// Waiters copy this into mShouldSkate whenever Update queues their idle expression.
			mShouldSkateForNextService = inVal;
		}
	}
}
