/*
 * Runs the catering-order feature for the delivery trucks in slots 0 to 2. It works through one
 * shared instance whose dictionaries hold each slot's active event, queued next event, cool-down
 * start time and state number, plus a history of recent event names and a map from truck entity id
 * to spawned object id. UpdateCateringOrders expires events whose time is up, stamps the cool-down
 * start and queues a new event; CheckAndSetUpCateringTruck then sends a resting truck in state 1
 * forward once its cool-down ends, which promotes the queued event into the active one. The truck
 * position callbacks move the state between 1, 2 and 3, while the help-request and fill methods
 * raise filled counts until HasFilledAllOrdersForTruckId holds. XP, coin and chef hat rewards are
 * worked out when an event is built, and all of this is written to and read back from a
 * string-keyed dictionary under cate_ord_info.
 */
using System.Collections;
using System.Collections.Generic;
using Neuron;
using System;

namespace StarChef
{
	//============================================================================
	internal class SCCateringOrderManager
	{
		
		/// <summary>
		/// The constructor only creates empty collections. mArrivedCaterTruckID keeps its default
		/// 0, and no slot has a state, event or cool-down entry until one is set or loaded.
		/// </summary>
		public SCCateringOrderManager ()
		{
			mPreviousEventNames = new List<string>();
			mTruckEvent = new Dictionary<int, SCCateringOrderTruckInfo>();
			mCatererId = 0;
			mTruckCoolDownTimeInfo = new Dictionary<int, double>();
			mTruckStateInfo = new Dictionary<int, int>();
			mTruckNextEventInfo = new Dictionary<int, SCCateringOrderNextEventInfo>();
			mTruckIdMap = new Dictionary<int, int>();
		}

		/// <summary>
		/// Eager static singleton. DeleteInstance empties it but never replaces it.
		/// </summary>
		private static readonly SCCateringOrderManager instance = new SCCateringOrderManager() ;
		/// <summary>
		/// Every caller, including CheckAndSetUpCateringTruck through Instance, reads and changes
		/// the same dictionaries, so state set by load, update and UI calls is shared.
		/// </summary>
		public static SCCateringOrderManager Instance
		{
			get
			{
				return instance ;
			}
		}

		//--------------------------------------------------------------------
		public void DeleteInstance()
		{
			// Empties every collection and zeroes mCatererId, so SpawnNewCaterer will create a
			// caterer again on its next call. mArrivedCaterTruckID is the one field not reset
			// here.
			mPreviousEventNames.Clear() ;
			mTruckEvent.Clear() ;
			mCatererId = 0 ;
			mTruckCoolDownTimeInfo.Clear() ;
			mTruckStateInfo.Clear() ;
			mTruckNextEventInfo.Clear() ;
			mTruckIdMap.Clear() ;
		}

		//--------------------------------------------------------------------
		~SCCateringOrderManager ()
		{
			// The finalizer clears only the active events, the queued events and the id map, the
			// same subset that ClearTruckEvents covers.
			ClearTruckEvents();
		}

		//--------------------------------------------------------------------
		void ClearTruckEvents()
		{
			// Cool-down times, states and the name history are left untouched.
			// LoadSavedCateringOrderDetails calls this before reading saved events, so a slot
			// missing from the save ends up with no event.
			mTruckEvent.Clear();
			mTruckNextEventInfo.Clear();
			mTruckIdMap.Clear();
		}

		//--------------------------------------------------------------------
		public int GetArrivedTruckEntityID()
		{
			// Returns the entity id from the last call to SetArrivedTruckEntityID, which
			// CateringOrderTruckInShopPosition makes on each shop arrival. It is 0 until then.
			return mArrivedCaterTruckID ;
		}

		//--------------------------------------------------------------------
		public void SetArrivedTruckEntityID( int inEntityID )
		{
			mArrivedCaterTruckID = inEntityID ;
		}

		//--------------------------------------------------------------------
		public void CheckForCateringEventCompletionAndShowReadyToDeliverIndicatorOnTruck()
		{
			// Only slots 0 and 1 are visited here. For each one the icon is removed first and
			// re-added only when the condition below holds, so an icon never stays on a truck
			// whose event has ended or is no longer complete.
			SCGameObjectManager gameObjectManager = SCGameObjectManager.Instance;
			for( int IDIDX = 0; IDIDX <= 1; IDIDX++ )
			{
				RemoveCateringReadyToDeliverIndicator( IDIDX );				
				// Both checks are needed because HasFilledAllOrdersForTruckId returns true when
				// the slot has no event.
				if(  HasFilledAllOrdersForTruckId(IDIDX) == true && HasAnyEventForTruckId(IDIDX) == true )
				{
					// Maps the slot index to a truck entity id. If truckId stays 0, the lookup
					// below is skipped.
					int truckId = 0 ;
					if( IDIDX == 0 )
					{
						truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckOne ;
					}
					else if( IDIDX == 1 )
					{
						truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckTwo ;
					}
					
					if( truckId > 0 )
					{
						List<SCGameObject>  gameObjectList = gameObjectManager.GetGameObjectsOfEntityId((uint)truckId);
						
						if( gameObjectList.Count > 0 )
						{
							// Only the first game object of that entity gets the icon, and
							// RemoveCateringReadyToDeliverIndicator removes it from the same
							// object.
							SCGameObject truckObj = gameObjectList[0];
							if( truckObj != null )
							{
								gameObjectManager.AddCateringReadyToDeliverIcon(truckObj.GetObjectID());
							}
						}
					}
				}
			}
		}

		//--------------------------------------------------------------------
		public void RemoveCateringReadyToDeliverIndicator( int inTruckId )
		{
			// Takes a slot index, not an entity id. Only 0 and 1 map to an entity. Any other
			// value, slot 2 included, leaves truckId at 0 and the method does nothing.
			SCGameObjectManager gameObjectManager = SCGameObjectManager.Instance;
			int truckId = 0 ;
			if( inTruckId == 0 )
			{
				truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckOne ;
			}
			else if( inTruckId == 1 )
			{
				truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckTwo ;
			}
			
			if( truckId > 0 )
			{
				List<SCGameObject>  gameObjectList = gameObjectManager.GetGameObjectsOfEntityId((uint)truckId);
				
				if( gameObjectList.Count > 0 )
				{
					SCGameObject truckObj = gameObjectList[0];
					if( truckObj != null )
					{
						gameObjectManager.RemoveCateringReadyToDeliverIcon(truckObj.GetObjectID());
					}
				}
			}
		}

		//--------------------------------------------------------------------
		public void UpdateCateringOrders()
		{
			// Works in two passes over the active events: the first pass only finds expired slots,
			// and the second tears each one down. The time is read once, so every event is
			// measured against the same instant.
			double currentServerTime = SCGameTimeManager.Instance().GetCurrentTime();
			
			// Keys are collected first because removing from mTruckEvent while enumerating it
			// throws.
			List<int>  keysToMove = new List<int>();
			
			foreach( KeyValuePair<int, SCCateringOrderTruckInfo> item in mTruckEvent )
			{
				SCCateringOrderTruckInfo truckInfo = item.Value;
				
				if( truckInfo != null)
				{
					// Example: a 3600-second event extended by 1800 gives 5400. Started at 1000
					// and checked at 4000, 3000 seconds have passed and 2400 remain, so the event
					// stays.
					double totalDuration = GetCateringEventDurationForTruckId(item.Key);
					double eventStartTime = truckInfo.mEventStartTime;
					double remainingTime = 0;
					// A start time of 0 leaves remainingTime at 0, so such an event counts as
					// expired right away.
					if( eventStartTime > 0d )
					{
						double timeSpent = ( currentServerTime - eventStartTime );

						// A negative elapsed time means the clock moved back. The start is reset
						// to now so the event gets its full duration again.
						if( timeSpent < 0 )
						{
							truckInfo.mEventStartTime = currentServerTime;
							eventStartTime = truckInfo.mEventStartTime;
							timeSpent = ( currentServerTime - eventStartTime );
						}

						remainingTime = totalDuration - timeSpent;
					}
					
					if( remainingTime <= 0 )
					{
						// Only the key is recorded here. Help requests, the cool-down stamp and
						// the next event are handled in the second pass.
						keysToMove.Add(item.Key);
					}
				}
			}
			
			// The scene is read once, after the expiry checks. It decides both whether next events
			// are queued and whether trucks are set up.
			int _userScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
			
			foreach( int truckId in keysToMove )
			{
				// CheckAndSetUpCateringTruck later measures the configured cool-down from this
				// stamp. The key is the slot, the same key used in mTruckEvent.
				mTruckCoolDownTimeInfo[ truckId ] = currentServerTime  ;
				// Help requests for the slot are cleared before its event is removed, so none are
				// left pointing at an event that no longer exists.
				SCHelpRequestManager.Instance.ClearAllHelpRequestForObjectId( truckId ) ;
				SCHelpRequestManager.Instance.RemoveCaterReqForTruckId( truckId ) ;
				if( mTruckEvent.ContainsKey( truckId ) )
				{
					mTruckEvent.Remove( truckId ) ;
				}
				// New next events and truck set-up happen only in the normal game scene.
				// Elsewhere, expired events are still removed.
				if( _userScene == (int)SCUserSceneTag.eSCUserSceneSelf )
				{
					CreateNextEventForTruck( truckId ) ;
				}
			}
			
			if( _userScene == (int)SCUserSceneTag.eSCUserSceneSelf )
			{
				// Runs on every update in the own scene, even when nothing expired, because this
				// is where a resting truck is released once its cool-down has passed.
				CheckAndSetUpCateringTruck();
			}
		}

		//--------------------------------------------------------------------
		public void CateringOrderCompleteUpdate()
		{
			// Once the completed count reaches the configured threshold, the locked terrain is
			// shown for sale. This repeats on every later call too.
			int completedOrderCount = SCUserDetailsManager.Instance.GetCompletedCateringOrderCount();
			
			int catCountToUnlockExtendedArea = SCGameVariablesConfigManager.Instance().GetCateringCountToUnlockExtendedArea() ;
			if( completedOrderCount >= catCountToUnlockExtendedArea )
			{
				SCUserInterfaceManager.Instance().GetGameScene().ShowAllLockedTerrainForSale() ;
			}
			
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == (int)SCUserSceneTag.eSCUserSceneSelf )
			{
				SCUserAchievementInfo achievementInfo = null ;
				achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId( SCGameCenterHeader.kGCCateringEnthusiast_I ) ;
				// Each tier is sent the completed count minus its stored value, so only the
				// increase since the last recorded value is posted. Example: 12 completed against
				// a stored 10 posts 2.
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier( SCGameCenterHeader.kGCCateringEnthusiast_I, ( completedOrderCount - achievementInfo.GetValue() ) ) ;
				achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId( SCGameCenterHeader.kGCCateringEnthusiast_II ) ;
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier( SCGameCenterHeader.kGCCateringEnthusiast_II, ( completedOrderCount - achievementInfo.GetValue() ) ) ;
				achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId( SCGameCenterHeader.kGCCateringEnthusiast_III ) ;
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier( SCGameCenterHeader.kGCCateringEnthusiast_III, ( completedOrderCount - achievementInfo.GetValue() ) ) ;
			}
		}

		//--------------------------------------------------------------------
		void CheckAndSetUpCateringTruck()
		{
			// Example: with a cool-down of 300 and a rest start of 1000, at 1200 there are 200
			// spent and 100 remaining, so the truck waits. At 1300 or later the remaining time is
			// 0 or less and the truck is released.
			int cateringCoolDownDuration = SCGameVariablesConfigManager.Instance().GetCateringVanCoolDownDuration();
			double currentServerTime = SCGameTimeManager.Instance().GetCurrentTime();
			// The loop index is the truck slot 0 to 2. mTruckIdMap is keyed by entity id and maps
			// to the spawned object id.
			for( int IDIDX = 0; IDIDX < SCCateringOrderManager.NUMBER_OF_CONTAINERS;  IDIDX++ )
			{
				// Slot 0 uses truck one by default. _idIdx is the slot, which is the key for
				// cool-down, state and event data.
				int truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckOne ;
				int _idIdx = 0 ;
				if( IDIDX == 1 )
				{
					truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckTwo ;
					_idIdx = 1 ;
				}
				else if( IDIDX == 2 )
				{
					truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckThree ;
					_idIdx = 2 ;
				}
				
				SCVehicle catererTruck = null;
				// Only a truck already spawned and recorded in mTruckIdMap by
				// CreateACateringOrderTruckInTerrain is checked. Other slots are skipped this
				// round.
				if( mTruckIdMap.ContainsKey( truckId ) )
				{
					catererTruck = (SCVehicle)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mTruckIdMap[truckId]) ;
				}
				
				if( catererTruck != null )
				{
					// Instance is this same object, so this is the same read as a direct call.
					double truckRestStartTime = Instance.GetRestStartTimeForTruckId( _idIdx ) ;
					if( truckRestStartTime > 0d )
					{
						double timeSpend = currentServerTime - truckRestStartTime ;
						
						// A rest start in the future means the clock moved back. It is reset to
						// now so the cool-down restarts rather than lasting longer.
						if( timeSpend < 0 )
						{
							SetRestStartTimeForTruckId( _idIdx, currentServerTime ) ;
							truckRestStartTime = GetRestStartTimeForTruckId( _idIdx ) ;
							timeSpend = currentServerTime - truckRestStartTime ;
						}
						double remainingTime = cateringCoolDownDuration - timeSpend ;
					
						if( remainingTime <= 0 )
						{
							// The truck button flag is set as soon as the cool-down has passed,
							// whatever the truck's state is.
							SCUserDetailsManager.Instance.SetCanShowCaterTruckBtn( true ) ;
							// The state indexer throws if this slot was never given a state.
							// CreateACateringOrderTruckInTerrain sets it when it spawns the truck.
							if( mTruckStateInfo[ _idIdx ] == 1 )
							{
								// A cool-down of 0 together with state 2 means the next update
								// takes the rest-start-0 branch but finds state 2, so the truck is
								// not sent forward twice.
								mTruckCoolDownTimeInfo[ _idIdx ] = 0d ;
								mTruckStateInfo[ _idIdx ] = 2 ;	
								
								//check and add event
								GetCateringOrderEventNameForTruckId( _idIdx ) ;
								
								//move truck forward
								catererTruck.SetParkOn() ;
								// A one-second park with its start at now makes the truck leave
								// almost at once.
								catererTruck.SetParkDuration( 1 );
								catererTruck.SetParkStartTime( SCGameTimeManager.Instance().GetCurrentTime() );
								SCUserInterfaceManager.Instance().GetGameScene().UpdateCateringWaitBoard();
							}
						}
					}
					else
					{
						// A rest start of 0 means no cool-down is pending, so the truck goes at
						// once.
						if( mTruckStateInfo[ _idIdx ] == 1 )
						{
							// Same release sequence as the branch above. The indexer setter
							// creates the cool-down entry with 0 if the slot had none.
							mTruckCoolDownTimeInfo[ _idIdx ] = 0 ;
							mTruckStateInfo[ _idIdx ] = 2 ;	
							
							//check and add event
							GetCateringOrderEventNameForTruckId( _idIdx ) ;
							
							//move truck forward
							catererTruck.SetParkOn() ;
							catererTruck.SetParkDuration( 1 );
							catererTruck.SetParkStartTime( SCGameTimeManager.Instance().GetCurrentTime() );
							SCUserInterfaceManager.Instance().GetGameScene().UpdateCateringWaitBoard();
						}
					}
				}
			}
		}

		//--------------------------------------------------------------------
		public void CheckAndUpdateCateringHelpInfo()
		{
			// Credits containers filled through help requests. For each active event, each of its
			// recipes and each container index 0 to 2, it looks up the help request for that slot,
			// container and recipe. A served request that is not yet recorded counts as one filled
			// container.
			foreach( KeyValuePair<int, SCCateringOrderTruckInfo> item in mTruckEvent )
			{
				SCCateringOrderTruckInfo truckInfo = item.Value;
				
				Dictionary<int, SCCateringOrderRecipeInfo>  recipeInfo =  truckInfo.mRecipeInfo;
				// The recipe entries are copied to a list because
				// SetFillRecipeCountForTruckIdAndRecipeId assigns back into mRecipeInfo through
				// its indexer during the loop, which can invalidate a live enumerator.
				foreach( KeyValuePair<int, SCCateringOrderRecipeInfo> recipeItem in new List<KeyValuePair<int, SCCateringOrderRecipeInfo>>( recipeInfo ) )
				{
					for( int IDIDX = 0; IDIDX < SCCateringOrderManager.NUMBER_OF_CONTAINERS;  ++IDIDX )
					{
						// The slot key is passed as the object id of the request.
						SCHelpRequest reqObject = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)item.Key, IDIDX, recipeItem.Key ) ;
						
						if( reqObject != null )
						{
							if( reqObject.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed )
							{
								List<int>  _helpReqIdxList = GetFilledContainerIndexListForTruckIdAndRecipeId( item.Key, recipeItem.Key ) ;
								
								// Checking the filled index list makes repeat calls harmless: a
								// container already credited is skipped, so the count rises only
								// once per container.
								if( !_helpReqIdxList.Contains( IDIDX ) )
								{
									// The count is raised before the index is recorded. Both must
									// happen together, or the filled count and the index list
									// drift apart.
									SetFillRecipeCountForTruckIdAndRecipeId( item.Key, recipeItem.Key ) ;
									SetFilledRecipeIndexForTruckIdAndRecipeId( item.Key, recipeItem.Key, IDIDX ) ;
									
									if(SCUserSceneManager.Instance().GetCurrentUserScene() == (int)SCUserSceneTag.eSCUserSceneSelf )
									{
										// Each newly credited container posts progress of 1 to all
										// three tiers, and only in the own scene.
										SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier( SCGameCenterHeader.kGCEverybodyLovesMe_I, 1 ) ;
										SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier( SCGameCenterHeader.kGCEverybodyLovesMe_II, 1 ) ;
										SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier( SCGameCenterHeader.kGCEverybodyLovesMe_III, 1 ) ;
									}
								}
							}
						}
					}
				}
			}
		}

		//--------------------------------------------------------------------
		public void RemoveTruckInfoForId( int inTruckId )
		{
			// Ends an active event before its time. It does the same teardown UpdateCateringOrders
			// does for an expired event, also removes the ready icon, and queues a next event
			// whatever the scene. A slot with no event is left alone.
			if( mTruckEvent.ContainsKey( inTruckId ) )
			{
				double currentServerTime = SCGameTimeManager.Instance().GetCurrentTime()  ;
				mTruckCoolDownTimeInfo[ inTruckId ] = currentServerTime  ;
				SCHelpRequestManager.Instance.ClearAllHelpRequestForObjectId( inTruckId ) ;
				SCHelpRequestManager.Instance.RemoveCaterReqForTruckId( inTruckId ) ;
				RemoveCateringReadyToDeliverIndicator( inTruckId ) ;
				
				mTruckEvent.Remove( inTruckId ) ;
				
				// The old event is removed first. CreateNextEventForTruck only builds a queued
				// event, so the slot has no active event until GetCateringOrderEventNameForTruckId
				// promotes it.
				CreateNextEventForTruck( inTruckId ) ;
			}
		}

		//--------------------------------------------------------------------
		public void SendTruckToGetOrderForId( int inTruckId )
		{
			// Slots 1 and 2 map to trucks two and three. Slot 0 and any other value fall back to
			// truck one.
			int truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckOne ;
			if( inTruckId == 1 )
			{
				truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckTwo ;
			}
			else if( inTruckId == 2 )
			{
				truckId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckThree ;
			}
			LeaveCateringOrderTruckToShoping( truckId ) ;
		}

		//--------------------------------------------------------------------
		public void SetFillRecipeCountForTruckIdAndRecipeId( int inTruckId, int inRecipeId )
		{
			if( mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckInfo = mTruckEvent[ inTruckId ] ;
				// The recipe indexer throws if the recipe is not part of this truck's event.
				SCCateringOrderRecipeInfo _recipeInfo = _truckInfo.mRecipeInfo[ inRecipeId ] ;
				
				// Adds one container's worth per call. Example: with 5 per container, three calls
				// take the filled count through 5, 10 and 15, reaching an mRequiredCount of 15.
				_recipeInfo.mFilledRecipeCount = _recipeInfo.mFilledRecipeCount + _recipeInfo.mCountPerContainer ;
				_truckInfo.mRecipeInfo[ inRecipeId ] = _recipeInfo ;
			}
		}

		//--------------------------------------------------------------------
		public void SetFilledRecipeIndexForTruckIdAndRecipeId( int inTruckId, int inRecipeId, int inIndex )
		{
			// Appends without checking for an existing entry. CheckAndUpdateCateringHelpInfo
			// checks the list before calling and pairs this with the count increase.
			if( mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckInfo = mTruckEvent[ inTruckId ] ;
				_truckInfo.mRecipeInfo[ inRecipeId ].mFilledContainerIndexList.Add( inIndex ) ;
			}
		}

		//--------------------------------------------------------------------
		public void SetHelpRequestIndexForTruckIdAndRecipeId( int inTruckId, int inRecipeId, int inIndex )
		{
			// Appends the index with no duplicate check. The recipe indexer throws if the recipe
			// is not part of this slot's event, and a slot without an event is ignored.
			if( mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckInfo = mTruckEvent[ inTruckId ] ;
				_truckInfo.mRecipeInfo[ inRecipeId ].mHelpRequestIndexList.Add( inIndex ) ;
			}
		}

		//--------------------------------------------------------------------
		public void SetExtendedEventDurationForTruckId( int inTruckId )
		{
			if( mTruckEvent.ContainsKey( inTruckId ) )
			{
				// The configured extension is in hours and is converted to seconds here. Each call
				// adds another extension on top of earlier ones, and
				// GetCateringEventDurationForTruckId includes the sum.
				double durationInHours = SCGameVariablesConfigManager.Instance().GetCatTimeExtensionVal() ;
				double durationInSeconds = SCGameTimeManager.Instance().GetHoursInSeconds( durationInHours ) ;
				SCCateringOrderTruckInfo _truckInfo = mTruckEvent[ inTruckId ] ;
				_truckInfo.mExtendedEventDuration = _truckInfo.mExtendedEventDuration + durationInSeconds ;
				
				mTruckEvent[ inTruckId ] = _truckInfo ;
			}
		}

		//--------------------------------------------------------------------------------
		public bool HasSetExtendedEventDuration( int inTruckId )
		{
			bool hasExtendedEvent = false ;
			// True only for a slot with an active event that has been extended at least once. A
			// missing slot gives false.
			if( mTruckEvent.ContainsKey( inTruckId ) && mTruckEvent[ inTruckId ].mExtendedEventDuration > 0 )
			{
				hasExtendedEvent = true ;
			}
			
			return hasExtendedEvent ;
		}

		//--------------------------------------------------------------------
		public void SetCateringStartTimeForTruckId( int inTruckId, double inStartTime )
		{
			// Ignored when the slot has no active event. No new event is created here.
			if( mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckInfo = mTruckEvent[ inTruckId ] ;
				_truckInfo.mEventStartTime = inStartTime ;
				mTruckEvent[ inTruckId ] = _truckInfo ;
			}
		}

		//--------------------------------------------------------------------
		public double GetCateringEventDurationForTruckId( int inTruckId )
		{
			// The configured length for the event name plus any extension. A slot with no event
			// gives 0.
			double durationTime = 0d ;
			
			if( mTruckEvent.ContainsKey( inTruckId ) )
			{
				double eventDuration = SCCateringOrderConfigManager.Instance.GetEventDurationForEventName( mTruckEvent[ inTruckId ].mEventName ) ;
				durationTime = eventDuration + mTruckEvent[ inTruckId ].mExtendedEventDuration ;
			}
			
			return durationTime ;
		}
		
		//--------------------------------------------------------------------------------
		public bool HasFilledAllOrdersForTruckId( int inTruckId )
		{
			// Starts true, so a slot with no event, or an event with no recipes, reports all
			// filled. That is why
			// CheckForCateringEventCompletionAndShowReadyToDeliverIndicatorOnTruck also checks
			// HasAnyEventForTruckId.
			bool _hasfilledOrders = true ;  //initate with true
			
			if( mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckInfo = mTruckEvent[ inTruckId ] ;
				foreach( KeyValuePair<int, SCCateringOrderRecipeInfo> _item in _truckInfo.mRecipeInfo )
				{
					// The test is exact equality, so a filled count above mRequiredCount also
					// makes the result false.
					if( _item.Value.mRequiredCount != _item.Value.mFilledRecipeCount )
					{
						_hasfilledOrders = false ;
					}
				}
			}
			
			return _hasfilledOrders ;
		}

		//--------------------------------------------------------------------------------
		public bool HasAnyEventForTruckId( int inTruckId )
		{
			bool _hasAnyEvent = false ;
			
			if( mTruckEvent.ContainsKey( inTruckId ) )
			{
				_hasAnyEvent = true ;
			}
			
			return _hasAnyEvent ;
		}
		
		//--------------------------------------------------------------------------------
		public List<int> GetNxtEventRecipeListForTruck( int inTruckId )
		{
			// Returns a copy of the queued recipe ids. When nothing is queued, or the queued list
			// is empty, it queues a fresh next event first, which also draws an event name and
			// updates the name history.
			List<int> _recipeListArray = new List<int>() ;
			if( mTruckNextEventInfo.ContainsKey( inTruckId ) )
			{
				 _recipeListArray = new List<int>( mTruckNextEventInfo[ inTruckId ].mRecipeList ) ;
			}
			
			if( _recipeListArray.Count == 0 )
			{
				CreateNextEventForTruck( inTruckId ) ;
				if( mTruckNextEventInfo.ContainsKey( inTruckId ) )
				{
					 _recipeListArray = new List<int>( mTruckNextEventInfo[ inTruckId ].mRecipeList ) ;
				}
			}
			
			return _recipeListArray ;
		}

		//--------------------------------------------------------------------------------
		public string GetNxtEventNameForTruckId( int inTruckId )
		{
			// An empty string means nothing is queued for the slot. Unlike
			// GetNxtEventRecipeListForTruck, this creates no next event.
			string _eventName = string.Empty ;
			
			if( mTruckNextEventInfo.ContainsKey( inTruckId ) )
			{
				_eventName = mTruckNextEventInfo[ inTruckId ].mEventName ;
			}
			
			return _eventName ;
		}

		//--------------------------------------------------------------------
		public double GetRestStartTimeForTruckId( int inTruckId )
		{
			// A slot with no entry gives 0. CheckAndSetUpCateringTruck treats 0 as no cool-down
			// pending and releases the truck at once.
			double restStartTime = 0d ;
			if( mTruckCoolDownTimeInfo.ContainsKey( inTruckId ) )
			{
				restStartTime = mTruckCoolDownTimeInfo[ inTruckId ] ;
			}
			
			return restStartTime ;
		}
		//--------------------------------------------------------------------
		public void ReduceRestStartTimeForTruckId( int inTruckId, double inDuration )
		{
			// Subtracting moves the start earlier, which shortens what is left. Example: a start
			// of 1000 reduced by 60 becomes 940, so with a 300-second cool-down the truck is free
			// at 1240 instead of 1300. Slots without an entry are ignored.
			if( mTruckCoolDownTimeInfo.ContainsKey( inTruckId ) )
			{
				mTruckCoolDownTimeInfo[ inTruckId ] -= inDuration ;
			}
		}

		//--------------------------------------------------------------------
		public void SetRestStartTimeForTruckId( int inTruckId, double inStartTime )
		{
			// Only changes an existing entry and never creates one, unlike the indexer writes in
			// UpdateCateringOrders and RemoveTruckInfoForId.
			if( mTruckCoolDownTimeInfo.ContainsKey( inTruckId ) )
			{
				mTruckCoolDownTimeInfo[ inTruckId ] = inStartTime ;
			}
		}

		//--------------------------------------------------------------------
		string GetNextCateringOrderEventName()
		{
			// Chooses the name for a new event from the configured list. The configured first
			// event is offered once, and a single configured event is always chosen. Otherwise a
			// random pick avoids names in mPreviousEventNames and variants of the last one. The
			// chosen name is added to the history.
			string nxtEventName = string.Empty ;
			List<string> eventNameList = SCCateringOrderConfigManager.Instance.GetEventNameList() ;
			
			bool hasShownEvent = SCUserDetailsManager.Instance.GetHasShownPicnicCatEvent();
			string firstEventName = SCGameVariablesConfigManager.Instance().GetCateringFirstEventName() ;
			// The shown flag is set as soon as the first event is chosen, so later calls never
			// offer it again through this branch.
			if( hasShownEvent == false && eventNameList.Contains(firstEventName) == true )
			{
				// The first event is recorded in the history, but the history is not trimmed on
				// this path.
				nxtEventName = firstEventName ;
				mPreviousEventNames.Add( firstEventName ) ;
				SCUserDetailsManager.Instance.SetHasShownPicnicCatEvent( true );
			}
			else if( eventNameList.Count == 1 )
			{
				// With one configured event there is no choice. It is added to the history once,
				// and the history is not trimmed on this path.
				nxtEventName = eventNameList[0] ;
				if( !mPreviousEventNames.Contains( nxtEventName ) )
				{
					mPreviousEventNames.Add( eventNameList[0] ) ;
				}
			}
			else
			{
				// These two counts decide the branch. More configured events than remembered names
				// leads to the exclusion path; otherwise only the last name is avoided.
				int eventListCount = eventNameList.Count ;
				int previousEventCount = mPreviousEventNames.Count ;
				// While there are more events than remembered ones, recently played events are
				// excluded before the random pick.
				if( eventListCount > previousEventCount )
				{
					// eventNameList comes from the config manager. Removing from it relies on
					// GetEventNameList returning a list this method may change.
					foreach( string item in mPreviousEventNames )
					{
						if( eventNameList.Contains( item ) )
						{
							eventNameList.Remove( item ) ;
						}
					}
					
					// The list held more names than the history, and each remembered name is
					// removed at most once, so at least one name remains here. The random draw
					// below therefore always has a candidate.
					List<string>  eventNameListForPlayerLevel = new List<string>();
					foreach( string eventName in eventNameList )
					{
						int eventUnlockLevel = SCCateringOrderConfigManager.Instance.GetEventUnlockLevelForEventName( eventName );
						int currentUserLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
						// Events are kept if they unlock above the player's level minus 5.
						// Example: at level 20, an event unlocking at 16 stays and one at 15 goes.
						// When none pass, the unfiltered list is used.
						if( (eventUnlockLevel) > (currentUserLevel - 5) )
						{
							eventNameListForPlayerLevel.Add(eventName);
						}
					}
					
					// When no event passes the level test, the list stays as it was after the
					// remembered names were removed.
					if( eventNameListForPlayerLevel.Count > 0 )
					{
						eventNameList.Clear();
						eventNameList.AddRange(eventNameListForPlayerLevel);
					}
					
					eventListCount = eventNameList.Count ;
					
					// Range with int bounds never returns eventListCount.
					int randomIdx = UnityEngine.Random.Range( 0, eventListCount ) ;
					nxtEventName = eventNameList[ randomIdx ] ;
					
					// Names differing only in a one-character suffix after the last underscore
					// count as the same event. Example: "picnic_2" and "picnic_3" both reduce to
					// "picnic". A longer suffix is kept whole.
					int nonCorrection = mPreviousEventNames.Count ;
					if( nonCorrection > 0 )
					{
						string lastPreviousEvent = mPreviousEventNames[nonCorrection - 1];
						string _nextEvent = nxtEventName;
						string _lastEvent = lastPreviousEvent ;
						// The suffix length is the number of characters after the last underscore.
						// Example: "picnic_2" has its underscore at index 6 and a length of 8, so
						// 8 − 7 = 1 and the suffix is stripped.
						int _separtorLocation = nxtEventName.LastIndexOf("_");
						if( _separtorLocation != -1 )
						{
							int _sep2EndPointLength = nxtEventName.Length - ( _separtorLocation + 1 );
							if( _sep2EndPointLength == 1 )
							{
								_nextEvent = nxtEventName.Substring(0, _separtorLocation);
							}
						}
						_separtorLocation = lastPreviousEvent.LastIndexOf("_");
						if( _separtorLocation != -1 )
						{
							int _sep2EndPointLength = lastPreviousEvent.Length - ( _separtorLocation + 1 );
							if( _sep2EndPointLength == 1 )
							{
								_lastEvent = lastPreviousEvent.Substring(0, _separtorLocation);
							}
						}
						// A variant of the last event is removed and the pick is redrawn once. If
						// nothing remains, the variant stands.
						if( _nextEvent == _lastEvent )
						{
							// _nextEvent is set back to the full name, so the exact picked name is
							// removed, not its shortened form.
							_nextEvent = nxtEventName ;
							if( eventNameList.Contains( _nextEvent ) )
							{
								eventNameList.Remove( _nextEvent ) ;
							}
							eventListCount = eventNameList.Count ;
							if( eventListCount > 0 )
							{
								randomIdx = UnityEngine.Random.Range( 0, eventListCount ) ;
								nxtEventName = eventNameList[randomIdx] ;
							}
						}
					}
				}
				else
				{
					// With no spare events left, only the most recent one is excluded, and only
					// once more than 2 are remembered.
					if( previousEventCount > 2 )
					{
						if( eventNameList.Contains( mPreviousEventNames[mPreviousEventNames.Count - 1] ) )
						{
							eventNameList.Remove( mPreviousEventNames[mPreviousEventNames.Count - 1] ) ;
						}
					}
					
					// An empty configured list skips the draw, and nxtEventName stays
					// string.Empty.
					eventListCount = eventNameList.Count ;
					if( eventListCount > 0 )
					{
						int randomIdx = UnityEngine.Random.Range(0, eventListCount);
						nxtEventName = eventNameList[randomIdx] ;
					}
					
					// The same variant check and single redraw as in the branch above, applied to
					// this pick.
					int nonCorrection = mPreviousEventNames.Count ;
					if( nonCorrection > 0 )
					{
						string lastPreviousEvent = mPreviousEventNames[nonCorrection - 1];
						string _nextEvent = nxtEventName;
						string _lastEvent = lastPreviousEvent ;
						int _separtorLocation = nxtEventName.LastIndexOf("_");
						if( _separtorLocation != -1 )
						{
							int _sep2EndPointLength = nxtEventName.Length - ( _separtorLocation + 1 );
							if( _sep2EndPointLength == 1 )
							{
								_nextEvent = nxtEventName.Substring(0, _separtorLocation);
							}
						}
						_separtorLocation = lastPreviousEvent.LastIndexOf("_");
						if( _separtorLocation != -1 )
						{
							int _sep2EndPointLength = lastPreviousEvent.Length - ( _separtorLocation + 1 );
							if( _sep2EndPointLength == 1 )
							{
								_lastEvent = lastPreviousEvent.Substring(0, _separtorLocation);
							}
						}
						if( _nextEvent == _lastEvent )
						{
							_nextEvent = nxtEventName ;
							if( eventNameList.Contains( _nextEvent ) )
							{
								eventNameList.Remove( _nextEvent ) ;
							}
							eventListCount = eventNameList.Count ;
							if( eventListCount > 0 )
							{
								int randomIdx = UnityEngine.Random.Range(0, eventListCount);
								nxtEventName = eventNameList[randomIdx] ;
							}
						}
					}
				}
				
				// The history never holds a name twice. A name that is already remembered keeps
				// its old position instead of moving to the end.
				if( !mPreviousEventNames.Contains( nxtEventName ) )
				{
					mPreviousEventNames.Add( nxtEventName ) ;
				}
				
				// The history keeps at most 4 names. The oldest goes first. A name already present
				// is not added again.
				if( mPreviousEventNames.Count > 4 )
				{
					mPreviousEventNames.RemoveAt( 0 ) ;
				}
			}
			
			// On every path the returned name is in the history afterwards, which steers the next
			// call away from it.
			return nxtEventName ;
		}

		//--------------------------------------------------------------------
		public int GetRecipeIdAtIndexForTruck( int inTruckId, int inRecipeIndex )
		{
			// Returns 0 when the slot has no event or the index is at or past the end of its
			// recipe list. Entries follow category order.
			int recipeId = 0;
			
			if( mTruckEvent.ContainsKey(inTruckId)  
				&& inRecipeIndex < mTruckEvent[inTruckId].mRecipeList.Count	 )
			{
				recipeId = mTruckEvent[inTruckId].mRecipeList[inRecipeIndex] ;
			}
			
			return recipeId;
		}

		//--------------------------------------------------------------------
		public string GetCateringOrderEventNameForTruckId( int inTruckId )
		{
			// Returns the active event's name. With no active event it creates one, from the
			// queued next event if there is one or else from a freshly drawn name, and stores it
			// with a start time of now.
			string nxtEventName = string.Empty ;
			
			if(  mTruckEvent.ContainsKey( inTruckId ) )
			{
				nxtEventName = mTruckEvent[ inTruckId ].mEventName ;
			}
			else
			{
				if(  mTruckNextEventInfo.ContainsKey( inTruckId ) )
				{
					nxtEventName = mTruckNextEventInfo[ inTruckId ].mEventName ;
					// The queued entry stays in mTruckNextEventInfo after this promotion. It is
					// replaced the next time CreateNextEventForTruck runs for the slot.
					mTruckEvent[ inTruckId ] = GetCateringOrderEventInfoForTruck( inTruckId ) ;
				}
				else
				{
					nxtEventName = GetNextCateringOrderEventName() ;
					mTruckEvent[ inTruckId ] = GetCateringOrderEventInfoForEvent( nxtEventName ) ;
				}
				
				// The accept event is sent only when an event is created here, not on plain
				// lookups.
				SCEventManager.Instance.SendCateringAcceptEvent( nxtEventName ) ;
			}
			
			return nxtEventName ;
		}

		//--------------------------------------------------------------------
		public double GetEventStartTimeForTruckId( int inTruckId )
		{
			double startTime = 0d;
			
			if(  mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				startTime = _truckinfo.mEventStartTime ;
			}
			
			return startTime ;
		}

		//--------------------------------------------------------------------
		public int GetTotalCookTime( int inTruckId )
		{
			// For each recipe in the event, adds its build time and each sub-recipe's build time
			// times its count, then multiplies by the required count. Example: 60 plus one
			// 30-second sub-recipe needed twice gives 120, and 15 required gives 1800. Recipe ids
			// that don't resolve add nothing.
			int _totalCookTme = 0 ;
			
			if(  mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				foreach( KeyValuePair<int, SCCateringOrderRecipeInfo> _item in _truckinfo.mRecipeInfo )
				{
					SCGameEntity _recipeEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)_item.Key ) ;
					if( _recipeEntity != null )
					{
						int currentItembuildTime = _recipeEntity.GetBuildTime() ;
						List<SCAssociatedItemInfo> _associatedItems = _recipeEntity.GetAssociatedItems() ;
						
						foreach( SCAssociatedItemInfo _associatedItem in _associatedItems )
						{
							SCGameEntity aItemEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)_associatedItem.mItemID ) ;
							if( aItemEntity != null && aItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
							{
								currentItembuildTime = currentItembuildTime + (aItemEntity.GetBuildTime() * _associatedItem.mCount) ;
							}
						}
						
						_totalCookTme = _totalCookTme + ( currentItembuildTime * _item.Value.mRequiredCount) ;
					}
				}
			}
			
			return _totalCookTme ;
		}

		//--------------------------------------------------------------------
		public int GetOverAllXpForTruckId( int inTruckId )
		{
			// Stored when the event was built or loaded. A slot without an event gives 0.
			int xpAmount = 0 ;
			
			if(  mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				xpAmount = _truckinfo.mXpForEventCount;
			}
			
			return xpAmount ;
		}

		//--------------------------------------------------------------------
		public int GetOverAllCoinsForTruckId( int inTruckId )
		{
			int coinsAmount = 0 ;
			
			if(  mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				coinsAmount = _truckinfo.mCoinsForEventCount ;
			}
			
			return coinsAmount ;
		}

		//--------------------------------------------------------------------
		public int GetOverAllChefHatsIdForTruckId( int inTruckId )
		{
			// Both hat getters recompute when their stored value is 0, for example after loading
			// an event saved without hat keys. If the reward can't be worked out, the value stays
			// 0 and is recomputed on the next call.
			int chefHatsId = 0 ;
			
			if(  mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				// A hat id of 0 triggers a recomputation, and the result is written back into the
				// stored event.
				if( _truckinfo.mChefHatsForEventId == 0 )
				{
					GenerateChefHatsReward(_truckinfo);
				}
				chefHatsId = _truckinfo.mChefHatsForEventId ;
			}
			
			return chefHatsId ;
		}

		//--------------------------------------------------------------------
		public int GetOverAllChefHatsForTruckId( int inTruckId )
		{
			int chefHatsAmount = 0 ;
			
			if(  mTruckEvent.ContainsKey( inTruckId ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				// The same lazy recomputation as in the hat id getter, triggered by a count of 0.
				if( _truckinfo.mChefHatsForEventCount == 0 )
				{
					GenerateChefHatsReward(_truckinfo);
				}
				
				chefHatsAmount = _truckinfo.mChefHatsForEventCount ;
			}
			
			return chefHatsAmount ;
		}

		//--------------------------------------------------------------------
		public int GetFilledContainerCountForTruckIdAndRecipeId( int inTruckId, int inRecipeId )
		{
			int fillContCount = 0 ;
			
			if( mTruckEvent.ContainsKey( inTruckId  ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				// The recipe indexer throws if the recipe is not part of this slot's event. The
				// same holds for the other per-recipe getters below.
				SCCateringOrderRecipeInfo _recepieInfo = _truckinfo.mRecipeInfo[ inRecipeId ] ;
				// Integer division of filled count by count per container. Example: 10 / 5 = 2
				// full containers. A per-container count of 0 throws.
				fillContCount = _recepieInfo.mFilledRecipeCount / _recepieInfo.mCountPerContainer ;
			}
			
			return fillContCount ;
		}

		//--------------------------------------------------------------------
		public int GetRecipePerContainerCountForTruckIdAndRecipeId( int inTruckId, int inRecipeId )
		{
			// The per-container recipe count set when the event was built.
			// SetFillRecipeCountForTruckIdAndRecipeId adds this amount for each filled container.
			int recipePerConCount = 0 ;
			
			if( mTruckEvent.ContainsKey( inTruckId  ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				SCCateringOrderRecipeInfo _recepieInfo = _truckinfo.mRecipeInfo[ inRecipeId ] ;
				recipePerConCount = _recepieInfo.mCountPerContainer ;
			}
			
			return recipePerConCount ;
		}

		//--------------------------------------------------------------------
		public int GetXpPerContainerCountForTruckIdAndRecipeId( int inTruckId, int inRecipeId )
		{
			// This is a container's total: the reduced XP per recipe times the count per
			// container, as built in the event builders.
			int xpPerConCount = 0 ;
			
			if( mTruckEvent.ContainsKey( inTruckId  ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				SCCateringOrderRecipeInfo _recepieInfo = _truckinfo.mRecipeInfo[ inRecipeId ] ;
				xpPerConCount = _recepieInfo.mXpPerContainerCount;
			}
			
			return xpPerConCount ;
		}

		//--------------------------------------------------------------------
		public int GetCoinsPerContainerCountForTruckIdAndRecipeId( int inTruckId, int inRecipeId )
		{
			// Likewise a container's coin total: the reduced coins per recipe times the count per
			// container.
			int coinsPerConCount = 0 ;
			
			if( mTruckEvent.ContainsKey( inTruckId  ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				SCCateringOrderRecipeInfo _recepieInfo = _truckinfo.mRecipeInfo[ inRecipeId ] ;
				coinsPerConCount = _recepieInfo.mCoinsPerContainerCount ;
			}
			
			return coinsPerConCount ;
		}

		//--------------------------------------------------------------------
		public List<int> GetFilledContainerIndexListForTruckIdAndRecipeId( int inTruckId, int inRecipeId )
		{
			// Returns a copy, so callers can't change the stored list.
			// CheckAndUpdateCateringHelpInfo uses it to skip containers already credited.
			List<int> filledContainerIndexList = new List<int>() ;
			
			if( mTruckEvent.ContainsKey( inTruckId  ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				SCCateringOrderRecipeInfo _recepieInfo = _truckinfo.mRecipeInfo[ inRecipeId ] ;
				filledContainerIndexList = new List<int>(_recepieInfo.mFilledContainerIndexList);
			}
			
			return filledContainerIndexList ;
		}

		//--------------------------------------------------------------------
		public List<int> GetHelpRequestIndexListForTruckIdAndRecipeId( int inTruckId, int inRecipeId )
		{
			// Also returns a copy. Changes go through SetHelpRequestIndexForTruckIdAndRecipeId.
			List<int> helpReqIndexList = new List<int>() ;
			
			if( mTruckEvent.ContainsKey( inTruckId  ) )
			{
				SCCateringOrderTruckInfo _truckinfo = mTruckEvent[ inTruckId ] ;
				SCCateringOrderRecipeInfo _recepieInfo = _truckinfo.mRecipeInfo[ inRecipeId ] ;
				helpReqIndexList = new List<int>(_recepieInfo.mHelpRequestIndexList);
			}
			
			return helpReqIndexList ;
		}
		
		//--------------------------------------------------------------------
		public int GetStateOfTruckWithId( int inTruckId )
		{
			// 0 means the slot has never been given a state.
			int state = 0 ;
			if( mTruckStateInfo.ContainsKey( inTruckId ) )
			{
				state = mTruckStateInfo[ inTruckId ] ;
			}
			
			return state ;
		}

		//--------------------------------------------------------------------
		public void SetStateOfTruckWithId( int inTruckId, int inState )
		{
			// The one setter that creates a state entry for any slot. The indexer overwrites an
			// existing value.
			mTruckStateInfo[ inTruckId ] = inState ;
		}

		//--------------------------------------------------------------------
		private int GetEventCategoryIdForName( string inEventCategory )
		{
			// Maps the category names used in the event config to recipe subtypes. Any other name
			// gives 0.
			int categoryId = 0 ;
			if( inEventCategory == "appetizer" )
			{
				categoryId = (int)SCGameEntitySubTypes.eSCGameEntitySubTypeAppertizer ;
			}
			else if( inEventCategory == "main_course" )
			{
				categoryId = (int)SCGameEntitySubTypes.eSCGameEntitySubTypeMaincourse ;
			}
			else if( inEventCategory == "beverages" )
			{
				categoryId = (int)SCGameEntitySubTypes.eSCGameEntitySubTypeBeverage;
			}
			else if( inEventCategory == "desserts" )
			{
				categoryId = (int)SCGameEntitySubTypes.eSCGameEntitySubTypeDessert ;
			}
			else if( inEventCategory == "partial_products" )
			{
				categoryId = (int)SCGameEntitySubTypes.eSCGameEntitySubTypePartialproduct ;
			}
			
			return categoryId ;
		}

		//--------------------------------------------------------------------
		private int GetTruckIdForEntityId( int inEntityId )
		{
			// Unknown entity ids fall through to 0, the same slot as truck one.
			int _truckId = 0 ;
			SCGameEntityId gameEntityId = (SCGameEntityId)inEntityId ;
			
			
			switch ( gameEntityId ) 
			{
				case SCGameEntityId.eSCGameEntityIdCaterTruckOne:
					_truckId = 0 ;
					break;
				case SCGameEntityId.eSCGameEntityIdCaterTruckTwo:
					_truckId = 1 ;
					break ;
				case SCGameEntityId.eSCGameEntityIdCaterTruckThree:
					_truckId = 2 ;
					break ;
				default:
					break;
			}
			
			return _truckId ;
		}

		//--------------------------------------------------------------------
		List<int> RemoveAlreadyExistingRecipe( List<int> inRecipeArr, List<int> inExistingRecipeArr )
		{
			// Keeps the input order and drops every id that has already been chosen.
			List<int> recipeArray = new List<int>() ;
			foreach( int recipeId in inRecipeArr )
			{
				if( !inExistingRecipeArr.Contains(recipeId) )
				{
					recipeArray.Add( recipeId ) ;
				}
			}
			
			return recipeArray ;
		}

		//--------------------------------------------------------------------
		List<int> RemoveRecipeIfItContainsAlreadyRequestedBushItem( List<int> inRecipeArr, List<int> inExistingRecipeArr )
		{
			// Drops a candidate if one of its farm-item ingredients of subtype 4 or 5 also appears
			// among the ingredients of any recipe already chosen. Candidates that share only other
			// ingredients stay.
			List<int> recipeArray = new List<int>() ;
			
			foreach( int recipeId in inRecipeArr )
			{
				SCGameEntity  recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeId);
				// The entity lookups here and below are dereferenced without null checks, so every
				// id must resolve.
				List<SCAssociatedItemInfo> _associatedItems =  recipeEntity.GetAssociatedItems();
				bool _addRecipeFlag = true;
				foreach( SCAssociatedItemInfo associatedItem in _associatedItems )
				{
					int _bushItem = associatedItem.mItemID ;
					SCGameEntity  bushItemEntity = SCGameEntityManager.Instance.GetGameEntity((uint)_bushItem);
					
					if( bushItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
					{
						if( bushItemEntity.GetEntitySubType() == 4 || bushItemEntity.GetEntitySubType() == 5 )
						{
							foreach( int otherRecipeId in inExistingRecipeArr )
							{
								SCGameEntity  existingRecipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)otherRecipeId);
								List<SCAssociatedItemInfo> _existingAssociatedItems =  existingRecipeEntity.GetAssociatedItems();
								foreach( SCAssociatedItemInfo _existingAssociatedItem in _existingAssociatedItems )
								{
									if( _existingAssociatedItem.mItemID == _bushItem)
									{
										 _addRecipeFlag = false;
										 break;
									}
								}
								
								if( !_addRecipeFlag )
								{
									break;
								}
							}
						}
					}
					if( !_addRecipeFlag )
					{
						break;
					}
				}
				
				if( _addRecipeFlag )
				{
					recipeArray.Add( recipeId ) ;
				}
			}
			
			return recipeArray;
		}

		//--------------------------------------------------------------------
		int GetRecipeIdForEventAndId( string inEventName, string inEventCategory, List<int> inExistingRecipeList  )
		{
			// Picks one recipe for one category of an event. The event's own list for the category
			// is cut down to unlocked recipes, then garden-restaurant recipes that should stay
			// hidden are removed, then recipes already chosen and those sharing a listed farm
			// item, and GetEffectiveRecipeIdInArray picks from the rest. If that yields nothing,
			// every unlocked recipe of the category goes through the same filters. The result is 0
			// when both come up empty.
			int recipeId = 0 ;
			
			SCCateringOrderEvent eventInfo = SCCateringOrderConfigManager.Instance.GetEventForEventName( inEventName ) ;
			List<int>  recipeArray = new List<int>() ;
			List<int>  eventRecipeArray = new List<int>() ;

			// The category indexer throws if the event lacks this category while it has any
			// category at all.
			Dictionary<string, List<int> >  eventRecipeList = eventInfo.mEventRecipeList ;
			if( eventRecipeList.Count > 0 && eventRecipeList[inEventCategory].Count > 0 )
			{
				// This copies the config list, so the Clear and AddRange below leave the stored
				// event data untouched.
				recipeArray = new List<int>( eventRecipeList[inEventCategory] );
				// RemoveLockedRecipes returns a new list, so recipeArray can be cleared and
				// refilled from it.
				eventRecipeArray = RemoveLockedRecipes( recipeArray );
				recipeArray.Clear();
				recipeArray.AddRange(eventRecipeArray);

				if( recipeArray.Count > 0 )
				{
					recipeArray = CheckAndUpdateGardenRestaurantItemsInMainCource(recipeArray);
					
					// These two filters run only after earlier categories have chosen recipes. For
					// the first category nothing is removed.
					if( inExistingRecipeList != null && inExistingRecipeList.Count > 0 )
					{
						eventRecipeArray.Clear();
						eventRecipeArray = RemoveAlreadyExistingRecipe( recipeArray, inExistingRecipeList);
						recipeArray.Clear();
						recipeArray = new List<int>(eventRecipeArray);
						eventRecipeArray.Clear();
					}
					
					
					if( inExistingRecipeList != null && inExistingRecipeList.Count > 0 )
					{
						eventRecipeArray.Clear();
						eventRecipeArray = RemoveRecipeIfItContainsAlreadyRequestedBushItem( recipeArray, inExistingRecipeList );
						recipeArray.Clear();
						recipeArray = new List<int>(eventRecipeArray);
						eventRecipeArray.Clear();
					}
				}

				// GetEffectiveRecipeIdInArray needs a non-empty list for its last-resort draw,
				// which this check ensures.
				if( recipeArray.Count > 0 )
				{
					//check in new list
					recipeId = GetEffectiveRecipeIdInArray( recipeArray );
				}
			}
			
			// Also reached when the event has no recipe list for the category, or when every
			// listed recipe was filtered out.
			if( recipeId == 0 )
			{
				recipeArray = GetAllUnlockedRecipeIdListForCategory(inEventCategory, inExistingRecipeList );
				
				if( recipeArray.Count > 0 )
				{
					//get recipe in new list
					recipeId = GetEffectiveRecipeIdInArray( recipeArray );
				}
			}
			
			return recipeId ;
		}

		//--------------------------------------------------------------------
		List<int> GetAllUnlockedRecipeIdListForCategory( string inEventCategory, List<int> inExistingRecipeList )
		{
			// Starts from every recipe of the category's subtype that is unlocked up to the
			// player's level. An unknown category name passes subtype 0.
			List<int> recipeArray = new List<int>();
			int currentPlayerLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() ;
			int categoryId = GetEventCategoryIdForName( inEventCategory ) ;

			List<SCGameEntity> _recipeList = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel( SCGameEntityTypes.eSCGameEntityTypeRecipe, categoryId, currentPlayerLevel ) ;

			foreach( SCGameEntity recipe in _recipeList )
			{
				recipeArray.Add( (int)recipe.GetEntityID() ) ;
			}

			//CHECK AND UPDATE GARDEN RESTAURANT ITEMS IN MAIN COURCE
			recipeArray = CheckAndUpdateGardenRestaurantItemsInMainCource(recipeArray);
			
			if( recipeArray.Count > 0 )
			{
				if( inExistingRecipeList != null && inExistingRecipeList.Count > 0 )
				{
					recipeArray = RemoveAlreadyExistingRecipe( recipeArray, inExistingRecipeList);
				}
				if( inExistingRecipeList != null && inExistingRecipeList.Count > 0 )
				{
					recipeArray = RemoveRecipeIfItContainsAlreadyRequestedBushItem( recipeArray, inExistingRecipeList );
				}
				
			}
			
			return recipeArray ;
		}

		//--------------------------------------------------------------------
		int GetEffectiveRecipeIdInArray( List<int> inRecipeArray )
		{
			// Chooses a recipe from the candidates and favours newly unlocked ones. A new recipe
			// with a missing station joins the upper list once the player reaches that station's
			// bonus level. A new recipe whose stations are all placed joins the lower list once
			// the player reaches the recipe's own bonus level. The upper list comes first, then a
			// random lower entry, then a random cooked recipe above a level floor, and finally any
			// candidate.
			int recipeId = 0 ;
			int currentPlayerLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			List<int>  lowerThreshRecipeItemList = new List<int>() ;
			List<int>  upperThreshRecipeItemList = new List<int>() ;
			// New recipe ids come as a list and cooked recipes as a dictionary keyed by uint id,
			// which is why the lookups below cast.
			List<int> newRecipeIdList = SCGameStateManager.Instance.GetNewRecipes() ;
			Dictionary<uint, uint> oldRecipeIdList = SCGameStateManager.Instance.GetCookedRecipes() ;
			
			List<int> filteredNewRecepieIdList = new List<int>();
			foreach( int recipeId1 in inRecipeArray )
			{
				if( newRecipeIdList.IndexOf( recipeId1 ) >= 0 )
				{
					filteredNewRecepieIdList.Add(recipeId1) ;
				}
			}

			// Only recipes the player has newly unlocked are scored here. A recipe whose station,
			// and whose sub-recipes' stations, are all placed goes to the lower list. A recipe
			// missing a station goes to the upper list, judged by that station's bonus level.
			for( int idx = 0; idx < filteredNewRecepieIdList.Count; idx++ )
			{
				// Both flags start true, so a recipe with no stations is judged by its own bonus
				// level as if everything were placed.
				bool _hasHighStationType = true;
				bool _hasLowStationType = true;
				SCGameEntity currentEntityToTest = SCGameEntityManager.Instance.GetGameEntity( (uint)filteredNewRecepieIdList[idx] ) ;
				if( currentEntityToTest != null &&  currentEntityToTest.GetStations().Count > 0 )
				{
					// Only the first station listed for the recipe is checked.
					int _sationTypeForRecipe = currentEntityToTest.GetStations()[0];
					List<SCGameObject> stationObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)_sationTypeForRecipe ) ;
					if( stationObjectList.Count == 0 )
					{
						_hasHighStationType = false ;
					}
					else
					{
						List<SCAssociatedItemInfo> _associatedItems = currentEntityToTest.GetAssociatedItems() ;
						
						foreach( SCAssociatedItemInfo associatedItem in _associatedItems )
						{
							// Only associated items that are recipes themselves are checked, each
							// by its first station.
							SCGameEntityTypes gameEntityType = SCGameEntity.GetGameEntityType( (uint)associatedItem.mItemID ) ;
							if( gameEntityType == SCGameEntityTypes.eSCGameEntityTypeRecipe )
							{
								SCGameEntity _bushRecipeEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)associatedItem.mItemID ) ;
								if( _bushRecipeEntity != null && _bushRecipeEntity.GetStations().Count > 0 )
								{
									int _sationTypeForBushRecipe = _bushRecipeEntity.GetStations()[0];
									List<SCGameObject> bushStationObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)_sationTypeForBushRecipe ) ;
									if( bushStationObjectList.Count == 0 )
									{
										_hasLowStationType = false ;
									}
								}
							}
						}
					}
				}

				if( _hasHighStationType && _hasLowStationType)
				{
					int _checkUnlockLevel = currentEntityToTest.GetUnlockLevel() ;
					int _unlockThreshold = currentEntityToTest.GetUnlockThresholdLevel() ;
					// Bonus level is the unlock level plus half the gap to the threshold, rounded
					// up. Example: unlock 10 and threshold 15 give 10 + ceil(5/2) = 13, so the
					// recipe qualifies from level 13. Decimal is used so Ceiling acts on the exact
					// half.
					int _bonusLevel = _checkUnlockLevel + (int)System.Math.Ceiling((decimal)( _unlockThreshold - _checkUnlockLevel ) / new decimal( 2 )) ;
					if( currentPlayerLevel >= _bonusLevel )
					{
						lowerThreshRecipeItemList.Add( filteredNewRecepieIdList[idx] );
					}
				}
				else if( !_hasHighStationType || !_hasLowStationType )
				{
					// Reached when at least one flag is false. The else-if condition is the
					// complement of the branch above.
					SCGameEntity entityItemtoCheck = null ;
					// When the recipe's own station is missing, that station's unlock levels
					// decide. Otherwise the first missing station of a sub-recipe decides.
					if( !_hasHighStationType && currentEntityToTest != null && currentEntityToTest.GetStations().Count > 0 )
					{
						int _stationTypeForRecipe = currentEntityToTest.GetStations()[0];
						entityItemtoCheck = SCGameEntityManager.Instance.GetGameEntity( (uint)_stationTypeForRecipe ) ;
					}
					else if( !_hasLowStationType )
					{
						List<SCAssociatedItemInfo> _associatedItems = currentEntityToTest.GetAssociatedItems() ;
						
						foreach( SCAssociatedItemInfo associatedItem in _associatedItems )
						{
							SCGameEntityTypes gameEntityType = SCGameEntity.GetGameEntityType( (uint)associatedItem.mItemID ) ;
							if( gameEntityType == SCGameEntityTypes.eSCGameEntityTypeRecipe )
							{
								SCGameEntity _bushRecipeEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)associatedItem.mItemID ) ;
								if( _bushRecipeEntity != null && _bushRecipeEntity.GetStations().Count > 0 )
								{
									int _sationTypeForBushRecipe = _bushRecipeEntity.GetStations()[0];
									List<SCGameObject> bushStationObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)_sationTypeForBushRecipe ) ;
									if( bushStationObjectList.Count == 0 )
									{
										entityItemtoCheck = SCGameEntityManager.Instance.GetGameEntity( (uint)_sationTypeForBushRecipe ) ;
										break ;
									}
								}
							}
						}
					}
					
					// If no station entity was found, the recipe is left out of both lists.
					if( entityItemtoCheck != null )
					{
						int _checkUnlockLevel = entityItemtoCheck.GetUnlockLevel() ;
						int _unlockThreshold = entityItemtoCheck.GetUnlockThresholdLevel() ;
						int _bonusLevel = _checkUnlockLevel + (int)System.Math.Ceiling((decimal)( _unlockThreshold - _checkUnlockLevel ) / new decimal( 2 )) ;
						if( currentPlayerLevel >= _bonusLevel )
						{
							upperThreshRecipeItemList.Add( filteredNewRecepieIdList[idx] );
						}
					}
				}
			}
			
			// A single pass that only compares against index 0. It leaves the lowest unlock level
			// at index 0, and that is the only element read afterwards; the rest stays unsorted.
			for( int idx = 1; idx < upperThreshRecipeItemList.Count; idx++ )
			{
				SCGameEntity idx1 = SCGameEntityManager.Instance.GetGameEntity( (uint)upperThreshRecipeItemList[0] ) ;
				SCGameEntity idx2 = SCGameEntityManager.Instance.GetGameEntity( (uint)upperThreshRecipeItemList[idx] ) ;
				if( idx1 != null && idx2 != null )
				{
					int _itemLevel1 = idx1.GetUnlockLevel() ;
					int _itemLevel2 = idx2.GetUnlockLevel() ;
					
					if( _itemLevel1 > _itemLevel2 )
					{
						int tempId = upperThreshRecipeItemList[0] ;
						upperThreshRecipeItemList[0] = upperThreshRecipeItemList[idx] ;
						upperThreshRecipeItemList[idx] = tempId ;
					}
				}
			}

			// The upper list wins over the lower list, and the lower list wins over previously
			// cooked recipes. The upper list always gives its lowest-unlock entry, while the
			// others are picked at random.
			if( upperThreshRecipeItemList.Count > 0 )
			{
				recipeId = upperThreshRecipeItemList[ 0 ] ;
			}
			else if( lowerThreshRecipeItemList.Count > 0 )
			{
				// Every lower-list entry is equally likely.
				int lowerThreshRecipeItemListCount = lowerThreshRecipeItemList.Count;
				int randIndx = UnityEngine.Random.Range( 0, lowerThreshRecipeItemListCount);
				recipeId = lowerThreshRecipeItemList[randIndx] ;
			}
			else
			{
				// Reached when no newly unlocked recipe qualified. Only cooked recipes from the
				// input are considered here.
				List<int> previouslyUnlockedRecipeList = new List<int>();
				foreach( int recipeCookedItem in inRecipeArray )
				{
					if( oldRecipeIdList.ContainsKey( (uint)recipeCookedItem ) )
					{
						previouslyUnlockedRecipeList.Add(recipeCookedItem);
					}
				}
				
				if( previouslyUnlockedRecipeList.Count > 0 )
				{
					// Sorted ascending by unlock level through SCCateringRecipeIDSort, so index 0
					// holds the earliest-unlocked cooked recipe.
					previouslyUnlockedRecipeList.Sort( SCCateringRecipeIDSort );
					
					SCGameEntity lastUnlockedRecentlyEntity = SCGameEntityManager.Instance.GetGameEntity((uint)previouslyUnlockedRecipeList[0]) ;
					int lastUnlockedRecentlyEntityLevel = lastUnlockedRecentlyEntity.GetUnlockLevel() ;
					// The gap between the player's level and that earliest unlock sets a floor. A
					// gap of 5 or less keeps recipes unlocked at level minus 20 or above. A gap of
					// 15 or less keeps them from level minus 40. A larger gap keeps all. Example:
					// level 30 with gap 3 gives floor 10.
					int _diffLevel = currentPlayerLevel - lastUnlockedRecentlyEntityLevel ;
					int batchRecipeLevel = 0;
					if( _diffLevel <= 5 )
					{
						batchRecipeLevel = currentPlayerLevel - 20 ;
					}
					else if( _diffLevel <= 15 )
					{
						batchRecipeLevel = currentPlayerLevel - 40 ;
					}
					else
					{
						batchRecipeLevel = 0 ;
					}
					
					// Early in the game the subtraction goes negative. It is clamped so the floor
					// never drops below zero.
					if( batchRecipeLevel < 0 )
					{
						batchRecipeLevel = 0 ;
					}
					
					List<int> filterPreviouslyUnlockedRecipeList = new List<int>();
					foreach( int filteredRecepieIdItem in previouslyUnlockedRecipeList )
					{
						SCGameEntity filteredRecepieIdEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)filteredRecepieIdItem ) ;
						int filteredRecepieIdEntityItemLevel = filteredRecepieIdEntity.GetUnlockLevel() ;
						// Recipes unlocked at or above the floor are kept. Example: a floor of 10
						// keeps recipes unlocked at 10 and 12 and drops one unlocked at 8.
						if( filteredRecepieIdEntityItemLevel >= batchRecipeLevel )
						{
							filterPreviouslyUnlockedRecipeList.Add( filteredRecepieIdItem );
						}
					}
					
					if(filterPreviouslyUnlockedRecipeList.Count > 0 )
					{
						int randomInx = UnityEngine.Random.Range( 0, filterPreviouslyUnlockedRecipeList.Count );
						recipeId = filterPreviouslyUnlockedRecipeList[randomInx];
					}
				}
			}
			
			// Last resort: any recipe from the input. Range(0, Count) with an int upper bound is
			// exclusive, but it throws on an empty list. Both callers check Count > 0 first.
			if( recipeId == 0 )
			{
				int randomIdChoose = UnityEngine.Random.Range( 0, inRecipeArray.Count ) ;
				recipeId = inRecipeArray[randomIdChoose] ;
			}
			
			return recipeId ;
		}

		//--------------------------------------------------------------------
		int SCCateringRecipeIDSort( int inId1, int inId2 )
		{
			// A comparison for List.Sort that orders by unlock level, ascending. List.Sort is not
			// stable, so recipes with equal levels may come out in any order.
			SCGameEntity Idx1 = SCGameEntityManager.Instance.GetGameEntity((uint)inId1) ;
			SCGameEntity Idx2 = SCGameEntityManager.Instance.GetGameEntity((uint)inId2) ;
			
			
			return Idx1.GetUnlockLevel().CompareTo(Idx2.GetUnlockLevel());
		}
		
		//--------------------------------------------------------------------
		List<int> RemoveLockedRecipes( List<int> inArray  )
		{
			// Works on a copy, so the caller's list is unchanged.
			List<int> recipeArray = new List<int>( inArray );
			int currentPlayerLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			// Locked ids are collected first and removed in a second loop, because removing from
			// recipeArray while enumerating it throws.
			List<int> lockedRecipeArray = new List<int>();
			
			foreach( int recipeId in recipeArray )
			{
				SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeId);
				// Unlock level equal to the player's level counts as unlocked.
				if( entity.GetUnlockLevel() > currentPlayerLevel ) //Removing  locked items
				{
					lockedRecipeArray.Add((int)entity.GetEntityID() );
				}
			}

			foreach( int lockedItem in lockedRecipeArray )
			{
				if( recipeArray.IndexOf( lockedItem ) >= 0 )
				{

					recipeArray.Remove( lockedItem );
				}
			}
			
			return recipeArray ;
		}

		//--------------------------------------------------------------------
		List<int> CheckAndUpdateGardenRestaurantItemsInMainCource( List<int> inArray  )
		{
			List<int> recipeArray = new List<int>( inArray );
			int currentPlayerLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Constructed level minus 1 marks the start. A stored level of 1 or less counts as not
			// built.
			int gardenRestuarantContStartLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
			
			bool isGRConstructed = false ;
			if( gardenRestuarantContStartLevel > 0 )
			{
				isGRConstructed = true;
			}

			List<int> hideRecipeArray = new List<int>();
			
			foreach( int recipeId in recipeArray )
			{
				SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeId);
				
				// Recipes with harvest state 2 stay hidden until the player is past the start by
				// their unlock level. Example: start 9 and unlock 4 show from level 13.
				bool isGrItem =  ( entity.GetHarvestState() == 2 ) ? true : false ;
				if( isGrItem )
				{
					if( !isGRConstructed || (currentPlayerLevel < ( gardenRestuarantContStartLevel + entity.GetUnlockLevel())) )
					{
						hideRecipeArray.Add( (int)entity.GetEntityID() );
					}
				}
			}
			
			// Removal happens after the loop for the same reason as in RemoveLockedRecipes: the
			// list can't change while it is being enumerated.
			foreach( int item in hideRecipeArray )
			{
				if( recipeArray.Contains(item) )
				{
					recipeArray.Remove( item );
				}
			}
			
			return recipeArray ;
		}

		//--------------------------------------------------------------------
		SCCateringOrderTruckInfo GetCateringOrderEventInfoForEvent( string inEventName )
		{
			// Builds a new active event for a name, starting now. For each configured category it
			// chooses a recipe, works out recipes per container from the build time, and splits XP
			// and coins into per-container rewards and an end-of-event share. Chef hats come from
			// the total cook time.
			SCCateringOrderTruckInfo eventInfo = new SCCateringOrderTruckInfo() ;
			eventInfo.mEventName = inEventName ;
			eventInfo.mEventStartTime = SCGameTimeManager.Instance().GetCurrentTime() ;
			eventInfo.mExtendedEventDuration = 0d ;
			eventInfo.mXpForEventCount = 0 ;
			eventInfo.mCoinsForEventCount = 0 ;
			eventInfo.mChefHatsForEventId = 0 ;
			eventInfo.mChefHatsForEventCount = 0 ;
			
			// Categories are walked in config order, and mRecipeList keeps that order.
			int eventCategoryCount = SCCateringOrderConfigManager.Instance.GetEventCategoryCountForEvent( inEventName ) ;
			int totalCookTime = 0;
			
			for( int idx = 0; idx < eventCategoryCount; ++idx )
			{
				string _categoryName = SCCateringOrderConfigManager.Instance.GetEventCategoryNameAtIndex( inEventName, idx ) ;
				// Passing the recipes chosen so far keeps later categories from repeating a recipe
				// or reusing a listed farm item.
				int _recipeId = GetRecipeIdForEventAndId( inEventName, _categoryName, eventInfo.mRecipeList ) ;
				SCGameEntity _recipeEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)_recipeId ) ;
				
				// The full build time includes sub-recipes: each associated item that is itself a
				// recipe adds its build time times the count needed. Example: 60 plus a 30-second
				// sub-recipe needed twice gives 120.
				int _buildTime = _recipeEntity.GetBuildTime() ;
				List<SCAssociatedItemInfo>  _associatedItemArray = _recipeEntity.GetAssociatedItems() ;
				foreach( SCAssociatedItemInfo _associatedItem in _associatedItemArray )
				{
					SCGameEntity aItemEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)_associatedItem.mItemID ) ;
					if( aItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
					{
						_buildTime = _buildTime + ( aItemEntity.GetBuildTime() * _associatedItem.mCount ) ;
					}
				}
				
				int _minCookTime = SCCateringOrderConfigManager.Instance.GetMaxCooktime() ;
				// Recipes per container is the configured cook time divided by the full build
				// time, rounded up, then capped. Example: 600 / 120 = 5 per container, which makes
				// 15 required across the 3 containers.
				int _cateringCount = (int)System.Math.Ceiling(_minCookTime / (decimal)_buildTime ) ;
				
				int _maxCateringResolutionCount = SCGameVariablesConfigManager.Instance().GetCateringMaxRecipeCntPerContainer() ;
				if( _cateringCount > _maxCateringResolutionCount )
				{
					_cateringCount = _maxCateringResolutionCount ;
				}
				
				// totalCookTime counts all three containers. It is the base the chef hat reward is
				// divided by.
				totalCookTime = totalCookTime + ( ( _cateringCount * _buildTime) * SCCateringOrderManager.NUMBER_OF_CONTAINERS ) ;
				
				int _xpToGive = (int)SCGameVariablesConfigManager.Instance().GetEquivalentXPForTime( (uint)_buildTime );
				int _totalXP = _xpToGive * _cateringCount ;
				// The configured percentage becomes a fraction. Example: 40 gives 0.4.
				float _rewardXpPercent = (float)( SCCateringOrderConfigManager.Instance.GetRewardXpPercent() / 100d ) ;
				// Each container pays only the configured percentage of the full XP and coins. The
				// event keeps the remainder times three. Example: 10 XP per recipe, 40 percent and
				// 5 per container give 4 × 5 = 20 per container, and (50 − 20) × 3 = 90 for the
				// event.
				int _finalXpGained = (int)System.Math.Ceiling( (decimal)( _xpToGive * _rewardXpPercent ) );
				int _finalTotalXp = _finalXpGained * _cateringCount ;
				// The coin base is half the maximum sale price, rounded up. Example: 25 gives 13.
				int _salePrice = (int)System.Math.Ceiling( (decimal)( _recipeEntity.GetMaximumSalePrice() / 2d ) );
				int _coinsToGive = _salePrice * _cateringCount ;
				float _rewardCoinsPercent = (float)( SCCateringOrderConfigManager.Instance.GetRewardCoinsPercent() / 100d ) ;
				// Example with a 13-coin base, 40 percent and 5 per container: 5.2 rounds up to 6,
				// so a container pays 30 and the event keeps (65 − 30) × 3 = 105.
				int _finalCoinsGained = (int)System.Math.Ceiling( (decimal)( _salePrice * _rewardCoinsPercent ) ) ;
				int _finalTotalCoins = _finalCoinsGained * _cateringCount ;
				
				SCCateringOrderRecipeInfo _recipeInfo = new SCCateringOrderRecipeInfo() ;
				_recipeInfo.mCountPerContainer = _cateringCount ;
				// Required is the per-container count times the number of containers, for example
				// 5 × 3 = 15. This matches the three fills that
				// SetFillRecipeCountForTruckIdAndRecipeId makes.
				_recipeInfo.mRequiredCount = _cateringCount * SCCateringOrderManager.NUMBER_OF_CONTAINERS ;
				_recipeInfo.mFilledRecipeCount = 0 ;
				_recipeInfo.mHelpReqCount = 0 ;
				_recipeInfo.mXpPerContainerCount = _finalTotalXp ;
				_recipeInfo.mCoinsPerContainerCount = _finalTotalCoins ;
				_recipeInfo.mFilledContainerIndexList = new List<int>() ;
				_recipeInfo.mHelpRequestIndexList = new List<int>() ;
				
				// mRecipeInfo is keyed by recipe id, so it holds one record per distinct recipe,
				// while mRecipeList keeps one entry per category.
				eventInfo.mRecipeInfo[_recipeId] = _recipeInfo ;
				eventInfo.mRecipeList.Add(_recipeId) ;
				
				// The event's share builds up across the categories.
				eventInfo.mXpForEventCount = eventInfo.mXpForEventCount + (_totalXP - _finalTotalXp) * SCCateringOrderManager.NUMBER_OF_CONTAINERS ;
                eventInfo.mCoinsForEventCount = eventInfo.mCoinsForEventCount + (_coinsToGive - _finalTotalCoins) * SCCateringOrderManager.NUMBER_OF_CONTAINERS;
			}
			
			// Chef hats need both probability info and a reward item with an amount above 0.
			// Otherwise the id and count stay 0, and the hat getters try again later.
			SCRewardProbabilityInfo _rewardProb = SCCateringOrderConfigManager.Instance.GetRewardProbabilityInfo() ;
			if( _rewardProb != null )
			{
				SCRewardItemInfo _rewardItem = SCUserDetailsManager.Instance.GetChefHatsRewardItemInfo( _rewardProb );
				if( _rewardItem != null && _rewardItem.GetAmount() > 0 )
				{
					// Hats are the total cook time divided by the reward amount, using integer
					// division. A count of 0 is raised to 1, so an event with a reward always
					// gives at least one hat. Example: 1800 / 500 = 3.
					int _rewardCount = totalCookTime / _rewardItem.GetAmount() ;
					if( _rewardCount <= 0 )
					{
						_rewardCount = 1 ;
					}
					
					eventInfo.mChefHatsForEventCount = _rewardCount ;
					eventInfo.mChefHatsForEventId = _rewardItem.GetID() ;
				}
			}
			
			return eventInfo;
		}


		//--------------------------------------------------------------------
		SCCateringOrderTruckInfo GetCateringOrderEventInfoForTruck( int inTruckId )
		{
			// Builds the active event from the slot's queued next event. It reuses the queued
			// recipes in category order and chooses again where a queued id is missing or no
			// longer resolves; the rest of the calculation matches
			// GetCateringOrderEventInfoForEvent. The slot must have a queued event, because it is
			// read with the indexer.
			SCCateringOrderTruckInfo eventInfo = new SCCateringOrderTruckInfo() ;
			
			SCCateringOrderNextEventInfo  eventTruckInfo = mTruckNextEventInfo[ inTruckId ] ;
			
			eventInfo.mEventName = eventTruckInfo.mEventName;
			eventInfo.mEventStartTime = SCGameTimeManager.Instance().GetCurrentTime() ;
			eventInfo.mExtendedEventDuration = 0d ;
			eventInfo.mXpForEventCount = 0 ;
			eventInfo.mCoinsForEventCount = 0 ;
			eventInfo.mChefHatsForEventId = 0 ;
			eventInfo.mChefHatsForEventCount = 0 ;
			
			int eventCategoryCount = SCCateringOrderConfigManager.Instance.GetEventCategoryCountForEvent( eventTruckInfo.mEventName ) ;
			int totalCookTime = 0;
			
			for( int idx = 0; idx < eventCategoryCount; ++idx )
			{
				string _categoryName = SCCateringOrderConfigManager.Instance.GetEventCategoryNameAtIndex( eventTruckInfo.mEventName, idx ) ;
				List<int>  recipeList = eventTruckInfo.mRecipeList ;
				
				int _recipeId = 0 ;
				// If the queued list is shorter than the category count, the missing categories
				// are chosen now.
				if( idx < recipeList.Count )
				{
					_recipeId = recipeList[idx] ;
				}
				else
				{
					_recipeId = GetRecipeIdForEventAndId( eventTruckInfo.mEventName , _categoryName, eventInfo.mRecipeList ) ;
				}
				
				SCGameEntity _recipeEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)_recipeId ) ;
				
				// Queued ids that don't resolve, such as a 0 stored when no recipe was found, are
				// chosen again, taking the recipes picked so far into account.
				if( _recipeEntity == null )
				{
					_recipeId = GetRecipeIdForEventAndId( eventTruckInfo.mEventName , _categoryName, eventInfo.mRecipeList ) ;
					_recipeEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)_recipeId ) ;
				}
				
				// A missing recipe entity keeps a build time of 0, but the associated-items lookup
				// below still dereferences it.
				int _buildTime = 0 ;
				if( _recipeEntity != null )
				{
					_buildTime = _recipeEntity.GetBuildTime() ;
				}
				
				List<SCAssociatedItemInfo>  _associatedItemArray = _recipeEntity.GetAssociatedItems() ;
				foreach( SCAssociatedItemInfo _associatedItem in _associatedItemArray )
				{
					SCGameEntity aItemEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)_associatedItem.mItemID ) ;
					if( aItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
					{
						_buildTime = _buildTime + ( aItemEntity.GetBuildTime() * _associatedItem.mCount ) ;
					}
				}
				
				int _minCookTime = SCCateringOrderConfigManager.Instance.GetMaxCooktime() ;
				int _cateringCount = (int)System.Math.Ceiling(_minCookTime / (decimal)_buildTime ) ;
				
				int _maxCateringResolutionCount = SCGameVariablesConfigManager.Instance().GetCateringMaxRecipeCntPerContainer() ;
				if( _cateringCount > _maxCateringResolutionCount )
				{
					_cateringCount = _maxCateringResolutionCount ;
				}
				
				// The same three-container total as in the other builder.
				totalCookTime = totalCookTime + ( ( _cateringCount * _buildTime) * SCCateringOrderManager.NUMBER_OF_CONTAINERS ) ;
				
				int _xpToGive = (int)SCGameVariablesConfigManager.Instance().GetEquivalentXPForTime( (uint)_buildTime );
				int _totalXP = _xpToGive * _cateringCount ;
				float _rewardXpPercent = (float)( SCCateringOrderConfigManager.Instance.GetRewardXpPercent() / 100d ) ;
				int _finalXpGained = (int)System.Math.Ceiling( (decimal)( _xpToGive * _rewardXpPercent ) );
				int _finalTotalXp = _finalXpGained * _cateringCount ;
				int _salePrice = (int)System.Math.Ceiling( (decimal)( _recipeEntity.GetMaximumSalePrice() / 2d ) );
				int _coinsToGive = _salePrice * _cateringCount ;
				float _rewardCoinsPercent = (float)( SCCateringOrderConfigManager.Instance.GetRewardCoinsPercent() / 100d ) ;
				int _finalCoinsGained = (int)System.Math.Ceiling( (decimal)( _salePrice * _rewardCoinsPercent ) ) ;
				int _finalTotalCoins = _finalCoinsGained * _cateringCount ;
				
				SCCateringOrderRecipeInfo _recipeInfo = new SCCateringOrderRecipeInfo() ;
				_recipeInfo.mCountPerContainer = _cateringCount ;
				_recipeInfo.mRequiredCount = _cateringCount * SCCateringOrderManager.NUMBER_OF_CONTAINERS ;
				_recipeInfo.mFilledRecipeCount = 0 ;
				_recipeInfo.mHelpReqCount = 0 ;
				_recipeInfo.mXpPerContainerCount = _finalTotalXp ;
				_recipeInfo.mCoinsPerContainerCount = _finalTotalCoins ;
				// Unlike the other builder, this clears the index lists instead of assigning them.
				// It relies on SCCateringOrderRecipeInfo creating them itself.
				_recipeInfo.mFilledContainerIndexList.Clear() ;
				_recipeInfo.mHelpRequestIndexList.Clear() ;
				
				// The same keying as in the other builder.
				eventInfo.mRecipeInfo[_recipeId] = _recipeInfo ;
				eventInfo.mRecipeList.Add(_recipeId) ;
				
				eventInfo.mXpForEventCount = eventInfo.mXpForEventCount + (_totalXP - _finalTotalXp) * SCCateringOrderManager.NUMBER_OF_CONTAINERS ;
				eventInfo.mCoinsForEventCount = eventInfo.mCoinsForEventCount + (_coinsToGive - _finalTotalCoins) * SCCateringOrderManager.NUMBER_OF_CONTAINERS ;
			}
			
			SCRewardProbabilityInfo  _rewardProb = SCCateringOrderConfigManager.Instance.GetRewardProbabilityInfo() ;
			if( _rewardProb != null )
			{
				SCRewardItemInfo _rewardItem = SCUserDetailsManager.Instance.GetChefHatsRewardItemInfo( _rewardProb );
				if( _rewardItem != null && _rewardItem.GetAmount() > 0 )
				{
					int _rewardCount = totalCookTime / _rewardItem.GetAmount() ;
					if( _rewardCount <= 0 )
					{
						_rewardCount = 1 ;
					}
					
					eventInfo.mChefHatsForEventCount = _rewardCount ;
					eventInfo.mChefHatsForEventId = _rewardItem.GetID() ;
				}
			}
			
			return eventInfo;
		}

		//--------------------------------------------------------------------
		public void GenerateChefHatsReward( SCCateringOrderTruckInfo inTruckInfo )
		{
			// Recomputes the hats for an existing event from its stored required counts, which
			// already include the three containers, so the total matches the builders'
			// totalCookTime while those counts are unchanged. The event is changed in place.
			// Without reward info or a positive amount it is left as is.
			if( inTruckInfo != null )
			{
				int totalCookTime = 0;
				
				Dictionary<int, SCCateringOrderRecipeInfo> _recipInfo = inTruckInfo.mRecipeInfo ;
				foreach( KeyValuePair<int, SCCateringOrderRecipeInfo> _item in _recipInfo )
				{
					SCGameEntity _recipeEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)_item.Key ) ;
					if( _recipeEntity != null )
					{
						int currentItembuildTime = _recipeEntity.GetBuildTime() ;
						List<SCAssociatedItemInfo> _associatedItems = _recipeEntity.GetAssociatedItems() ;
						
						foreach( SCAssociatedItemInfo _associatedItem in _associatedItems )
						{
							SCGameEntity aItemEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)_associatedItem.mItemID ) ;
							if( aItemEntity != null && aItemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
							{
								currentItembuildTime = currentItembuildTime + (aItemEntity.GetBuildTime() * _associatedItem.mCount) ;
							}
						}
						
						// Example: a 120-second recipe required 15 times adds 1800. A reward
						// amount of 500 then gives 1800 / 500 = 3 hats.
						totalCookTime = totalCookTime + ( currentItembuildTime * _item.Value.mRequiredCount) ;
					}
				}
				
				
				SCRewardProbabilityInfo  _rewardProb = SCCateringOrderConfigManager.Instance.GetRewardProbabilityInfo() ;
				if( _rewardProb != null )
				{
					SCRewardItemInfo _rewardItem = SCUserDetailsManager.Instance.GetChefHatsRewardItemInfo( _rewardProb );
					if( _rewardItem != null && _rewardItem.GetAmount() > 0 )
					{
						int _rewardCount = totalCookTime / _rewardItem.GetAmount() ;
						if( _rewardCount <= 0 )
						{
							_rewardCount = 1 ;
						}
						
						inTruckInfo.mChefHatsForEventCount = _rewardCount ;
						inTruckInfo.mChefHatsForEventId = _rewardItem.GetID() ;
					}
				}
			}
		}

		//--------------------------------------------------------------------
		void CreateNextEventForTruck( int inTruckId )
		{
			// Replaces the slot's queued event. The old entry goes first, then a new name is
			// drawn, which updates the history, and one recipe is picked per category while
			// passing the recipes chosen so far.
			if( mTruckNextEventInfo.ContainsKey( inTruckId ) )
			{
				mTruckNextEventInfo.Remove( inTruckId ) ;
			}
			
			string eventName = GetNextCateringOrderEventName() ;
			
			SCCateringOrderNextEventInfo _nextEventInfo = new SCCateringOrderNextEventInfo() ;
			_nextEventInfo.mEventName = eventName ;
			
			int eventCategoryCount = SCCateringOrderConfigManager.Instance.GetEventCategoryCountForEvent( eventName ) ;
			for( int idx = 0; idx < eventCategoryCount; ++idx )
			{
				string _categoryName = SCCateringOrderConfigManager.Instance.GetEventCategoryNameAtIndex( eventName, idx ) ;
				// A 0 is stored as is when nothing was found. GetCateringOrderEventInfoForTruck
				// chooses again for ids that don't resolve.
				int _recipeId = GetRecipeIdForEventAndId( eventName, _categoryName, _nextEventInfo.mRecipeList ) ;
				
				_nextEventInfo.mRecipeList.Add( _recipeId ) ;
			}

			mTruckNextEventInfo[inTruckId] = _nextEventInfo ;
		}

		//--------------------------------------------------------------------
		public void LoadSavedCateringOrderDetails(
			Dictionary<string, object> inJsonObject )
		{
			// Restores state from the save. The name history is replaced, cool-down times and
			// states are merged over current values, and then active and queued events are cleared
			// and rebuilt from the saved entries. Nothing changes when cate_ord_info is absent.
			if( inJsonObject.Count > 0 && inJsonObject.ContainsKey( "cate_ord_info" )  )
			{
				Dictionary<string, object> _cateringInfo = inJsonObject[ "cate_ord_info" ] as Dictionary<string, object>;
				if( _cateringInfo.ContainsKey( "prev_evnt_nam" ) )
				{
					List<object> eventsPlayed = _cateringInfo[ "prev_evnt_nam" ] as List<object>;
					if( eventsPlayed != null )
					{
						// The history is replaced only when the saved value is present and is a
						// list.
						mPreviousEventNames.Clear();
						for( int SEQIDX=0; SEQIDX < eventsPlayed.Count; ++SEQIDX  )
						{
							// A non-string entry becomes null in the history.
							mPreviousEventNames.Add( eventsPlayed[SEQIDX] as string );
						}
					}
				}
				
				if( _cateringInfo.ContainsKey( "truck_rest_info" ) )
				{
					List<object> restTimeInfo = _cateringInfo[ "truck_rest_info" ] as List<object>;
					if( restTimeInfo != null )
					{
						
						for( int IDIDX=0; IDIDX < restTimeInfo.Count; ++IDIDX  )
						{
							Dictionary<string, object> item = restTimeInfo[IDIDX] as Dictionary<string, object>;
							
							int _truckId = 0;
							double _restStartTime = 0;
							// Entries without truck_id or strt_tim throw here, unlike the
							// truck_info entries below, which check every key.
							_truckId = Convert.ToInt32(item["truck_id"]);
							_restStartTime = Convert.ToDouble(item["strt_tim"]);
							// Keys are the saved truck_id values, which match the slot keys
							// SaveCateringOrderDetailsToJSONWriter writes.
							mTruckCoolDownTimeInfo[_truckId] = _restStartTime;
						}
					}
				}
				
				if( _cateringInfo.ContainsKey( "truck_state_info" ) )
				{
					List<object> stateInfo = _cateringInfo[ "truck_state_info" ] as List<object>;
					if( stateInfo != null )
					{
						for( int IDIDX=0; IDIDX < stateInfo.Count; ++IDIDX  )
						{
							Dictionary<string, object> item = stateInfo[IDIDX] as Dictionary<string, object>;
							
							int _truckId = 0;
							int _state = 0;
							_truckId = Convert.ToInt32(item["truck_id"]);
							_state = Convert.ToInt32(item["state"]);
							// The same merge by saved truck_id, here for the state numbers.
							mTruckStateInfo[_truckId] = _state;
						}
					}
				}
				
				// Events and next events are cleared only when saved catering data exists. Rest
				// times and states are merged over current values instead of cleared.
				ClearTruckEvents();
				if( _cateringInfo.ContainsKey( "truck_nxt_ent_info" ) )
				{
					List<object> nextEntityInfo = _cateringInfo[ "truck_nxt_ent_info" ] as List<object>;
					if( nextEntityInfo != null )
					{
						
						for( int IDIDX=0; IDIDX < nextEntityInfo.Count; ++IDIDX  )
						{
							Dictionary<string, object> item = nextEntityInfo[IDIDX] as Dictionary<string, object>;
							
							int _truckId = 0;
							// truck_id and evt_nam are read without key checks, so each queued
							// entry needs both. Save always writes both.
							_truckId = Convert.ToInt32(item["truck_id"]);
							SCCateringOrderNextEventInfo nextEventinfo = new SCCateringOrderNextEventInfo();
							
							nextEventinfo.mEventName = Convert.ToString(item["evt_nam"]);
							if(  item.ContainsKey( "recipe_list" ) )
							{
								List<object> recipeItems = item["recipe_list"] as List<object>;
								for( int recipeIdx = 0; recipeIdx < recipeItems.Count; ++recipeIdx )
								{
									nextEventinfo.mRecipeList.Add( Convert.ToInt32(recipeItems[recipeIdx] ) );
								}
							}
							
							mTruckNextEventInfo[_truckId] = nextEventinfo;
						}
					}
				}
				
				if( _cateringInfo.ContainsKey( "truck_info" ) )
				{
					List<object> truckInfo = _cateringInfo[ "truck_info" ] as List<object>;
					if( truckInfo != null )
					{
						for( int IDIDX=0; IDIDX < truckInfo.Count; ++IDIDX  )
						{
							Dictionary<string, object> item = truckInfo[IDIDX] as Dictionary<string, object>;
							
							int _truckId = 0;
							// A truck entry without truck_id goes into slot 0.
							if( item.ContainsKey("truck_id")) 
							{
								_truckId = Convert.ToInt32(item["truck_id"]);
							}
							SCCateringOrderTruckInfo eventInfo = new SCCateringOrderTruckInfo() ;
							
							if( item.ContainsKey("evt_nam")) 
							{
								eventInfo.mEventName = Convert.ToString(item["evt_nam"]);
							}
							if( item.ContainsKey("strt_tim")) 
							{
								eventInfo.mEventStartTime = Convert.ToDouble(item["strt_tim"]);
							}
							
							if( item.ContainsKey("ext_evt_dur")) 
							{
								eventInfo.mExtendedEventDuration = Convert.ToDouble(item["ext_evt_dur"].ToString());
							}
							
							if( item.ContainsKey("xp_cnt")) 
							{
								eventInfo.mXpForEventCount = Convert.ToInt32(item["xp_cnt"]);
							}
							
							if( item.ContainsKey("con_cnt")) 
							{
								eventInfo.mCoinsForEventCount = Convert.ToInt32(item["con_cnt"]);
							}
							
							if( item.ContainsKey("chf_hats_id")) 
							{
								eventInfo.mChefHatsForEventId = Convert.ToInt32(item["chf_hats_id"]);
							}
							
							if( item.ContainsKey("chf_hats_cnt")) 
							{
								eventInfo.mChefHatsForEventCount = Convert.ToInt32(item["chf_hats_cnt"]);
							}
							
							
							
							// The saved recipe_list keeps category order. The order of ord_info
							// comes from dictionary enumeration.
							if( item.ContainsKey("recipe_list")) 
							{
								List<object> recipeItems = item["recipe_list"] as List<object>;
								for( int recipeIdx = 0; recipeIdx < recipeItems.Count; ++recipeIdx )
								{
									eventInfo.mRecipeList.Add( Convert.ToInt32(recipeItems[recipeIdx] ) );
								}
							}

							//in case we fail to load the recipe
							bool hasAlreadyFilledTheInandingRecipe = true;
							// Older saves may lack recipe_list. Then the order comes from
							// ord_info, so the save order of mRecipeInfo becomes the recipe order.
							if(eventInfo.mRecipeList.Count == 0 )
							{
								hasAlreadyFilledTheInandingRecipe = false;
								eventInfo.mRecipeList.Clear();
							}

							// Each ord_info entry is one recipe's record. Missing keys leave that
							// record's own defaults.
							if( item.ContainsKey("ord_info")) 
							{
								List<object> recipeOrderInfo = item["ord_info"] as List<object>;
								for( int ordIdx = 0; ordIdx < recipeOrderInfo.Count; ++ordIdx )
								{
									Dictionary<string, object> ordItem = recipeOrderInfo[ordIdx] as Dictionary<string, object>;
									
									int _recipeId = 0;
									if( ordItem.ContainsKey("rec_id")) 
									{
										_recipeId = Convert.ToInt32(ordItem["rec_id"]);
									}
									SCCateringOrderRecipeInfo _recipeInfo = new SCCateringOrderRecipeInfo() ;
									
									if( ordItem.ContainsKey("cnt_per_cont")) 
									{
										_recipeInfo.mCountPerContainer = Convert.ToInt32(ordItem["cnt_per_cont"]) ;
									}
									if( ordItem.ContainsKey("rec_req_cnt")) 
									{
										_recipeInfo.mRequiredCount = Convert.ToInt32(ordItem["rec_req_cnt"]) ;
									}
									if( ordItem.ContainsKey("rec_filled_cnt")) 
									{
										_recipeInfo.mFilledRecipeCount = Convert.ToInt32(ordItem["rec_filled_cnt"]) ;
									}
									if( ordItem.ContainsKey("rec_help_req_cnt")) 
									{
										_recipeInfo.mHelpReqCount = Convert.ToInt32(ordItem["rec_help_req_cnt"]) ;
									}
									if( ordItem.ContainsKey("xp_per_cont")) 
									{
										_recipeInfo.mXpPerContainerCount = Convert.ToInt32(ordItem["xp_per_cont"]) ;
									}
									if( ordItem.ContainsKey("cons_per_cont")) 
									{
										_recipeInfo.mCoinsPerContainerCount = Convert.ToInt32(ordItem["cons_per_cont"]) ;
									}
									
									if( ordItem.ContainsKey("fld_rec_idx")) 
									{
										List<object> recipeFldCntIdx = ordItem["fld_rec_idx"] as List<object>;
										if( recipeFldCntIdx != null )
										{
											_recipeInfo.mFilledContainerIndexList = new List<int>() ;
											for( int fldCntIdx = 0; fldCntIdx < recipeFldCntIdx.Count; ++fldCntIdx )
											{
												_recipeInfo.mFilledContainerIndexList.Add( Convert.ToInt32(recipeFldCntIdx[fldCntIdx] ) );
											}
										}
									}
									
									// Read without ContainsKey, so every order entry must carry
									// hlp_req_idx. Save always writes it.
									List<object> recipeHlpCntIdx = ordItem["hlp_req_idx"] as List<object>;
									if( recipeHlpCntIdx != null )
									{
										_recipeInfo.mHelpRequestIndexList = new List<int>() ;
										for( int hlpCntIdx = 0; hlpCntIdx < recipeHlpCntIdx.Count; ++hlpCntIdx )
										{
											_recipeInfo.mHelpRequestIndexList.Add( Convert.ToInt32(recipeHlpCntIdx[hlpCntIdx] ) );
										}
									}
									
									// A later entry with the same rec_id replaces an earlier one.
									eventInfo.mRecipeInfo[_recipeId] = _recipeInfo;
									if( !hasAlreadyFilledTheInandingRecipe )
									{
										eventInfo.mRecipeList.Add( _recipeId );
									}
								}
							}
							
							// A later entry for the same slot replaces an earlier one.
							mTruckEvent[_truckId] = eventInfo;
						}
					}
				}
			}
		}

		//--------------------------------------------------------------------
		public void SaveCateringOrderDetailsToJSONWriter(
			Dictionary<string, object> inWriter,
			bool inOnlyUpdated,
			double inToken)
		{
			// Writes every field the loader reads, under the same keys, into a new dictionary that
			// is stored under cate_ord_info.
			Dictionary<string, object> _cateringInfo = new Dictionary<string, object>();
			
			List<string> _prevEventNames = new List<string>();
			foreach( string _item in mPreviousEventNames )
			{
				_prevEventNames.Add( _item );
			}
			// The history is copied, so the writer holds its own list.
			_cateringInfo.Add("prev_evnt_nam", _prevEventNames);
			
			List<object> _truckRestInfoArray = new List<object>();
			foreach( KeyValuePair<int, double> _item in mTruckCoolDownTimeInfo )
			{
				Dictionary<string, object> _truckRestInfo = new Dictionary<string, object>();
				_truckRestInfo.Add( "truck_id", _item.Key );
				_truckRestInfo.Add("strt_tim",  _item.Value );
				_truckRestInfoArray.Add(_truckRestInfo);
			}
			_cateringInfo.Add( "truck_rest_info", _truckRestInfoArray );
			
			
			List<object> _truckStateInfoArray = new List<object>();
			foreach( KeyValuePair<int, int> _item in mTruckStateInfo )
			{
				Dictionary<string, object> _truckState = new Dictionary<string, object>();
				_truckState.Add( "truck_id", _item.Key );
				_truckState.Add("state",  _item.Value );
				_truckStateInfoArray.Add(_truckState);
			}
			_cateringInfo.Add( "truck_state_info", _truckStateInfoArray );
			
			List<object> _nextEventInfoArray = new List<object>();
			foreach( KeyValuePair<int, SCCateringOrderNextEventInfo> _item in mTruckNextEventInfo )
			{
				Dictionary<string, object> _nextEvent = new Dictionary<string, object>();
				_nextEvent.Add( "truck_id", _item.Key );
				
				
				SCCateringOrderNextEventInfo _nextEventInfo= _item.Value ;
				
				_nextEvent.Add( "evt_nam", _nextEventInfo.mEventName );
				
				List<object> _recipeArray = new List<object>();
				foreach( int _recipeId in _nextEventInfo.mRecipeList )
				{
					_recipeArray.Add( _recipeId );
				}
				
				_nextEvent.Add( "recipe_list", _recipeArray );
				
				
				_nextEventInfoArray.Add( _nextEvent ) ;
			}
			_cateringInfo.Add( "truck_nxt_ent_info", _nextEventInfoArray );
			
			List<object> _truckInfoArray = new List<object>();
			foreach( KeyValuePair<int, SCCateringOrderTruckInfo> _item in mTruckEvent )
			{
				Dictionary<string, object> _truckInfo = new Dictionary<string, object>();
				_truckInfo.Add( "truck_id", _item.Key );
				
				
				SCCateringOrderTruckInfo _truckEventInfo = _item.Value ;
				
				_truckInfo.Add( "evt_nam", _truckEventInfo.mEventName );
				_truckInfo.Add( "strt_tim", _truckEventInfo.mEventStartTime );
				_truckInfo.Add( "ext_evt_dur", _truckEventInfo.mExtendedEventDuration );
				_truckInfo.Add( "xp_cnt", _truckEventInfo.mXpForEventCount );
				_truckInfo.Add( "con_cnt", _truckEventInfo.mCoinsForEventCount );
				_truckInfo.Add( "chf_hats_id", _truckEventInfo.mChefHatsForEventId );
				_truckInfo.Add( "chf_hats_cnt", _truckEventInfo.mChefHatsForEventCount );
				
				List<object> _recipeArray = new List<object>();
				// recipe_list is saved next to ord_info so that loading keeps the category order.
				foreach( int _recipeId in _truckEventInfo.mRecipeList )
				{
					_recipeArray.Add( _recipeId );
				}
				
				_truckInfo.Add( "recipe_list", _recipeArray );
				
				List<object> _recipeInfoArray = new List<object>();
				foreach( KeyValuePair<int, SCCateringOrderRecipeInfo> _item1 in _truckEventInfo.mRecipeInfo )
				{
					
					Dictionary<string, object> _recipeInfo = new Dictionary<string, object>();
					_recipeInfo.Add( "rec_id", _item1.Key );
					
					SCCateringOrderRecipeInfo _truckRecipeInfo = _item1.Value ;
					_recipeInfo.Add( "cnt_per_cont", _truckRecipeInfo.mCountPerContainer );
					_recipeInfo.Add( "rec_req_cnt", _truckRecipeInfo.mRequiredCount );
					_recipeInfo.Add( "rec_filled_cnt", _truckRecipeInfo.mFilledRecipeCount );
					_recipeInfo.Add( "rec_help_req_cnt", _truckRecipeInfo.mHelpReqCount );
					_recipeInfo.Add( "xp_per_cont", _truckRecipeInfo.mXpPerContainerCount );
					_recipeInfo.Add( "cons_per_cont", _truckRecipeInfo.mCoinsPerContainerCount );
					
					List<object> _filledContainerIndexArray = new List<object>();
					foreach( int _fldContIdx in _truckRecipeInfo.mFilledContainerIndexList )
					{
						_filledContainerIndexArray.Add( _fldContIdx );
					}
					
					_recipeInfo.Add("fld_rec_idx", _filledContainerIndexArray );
					
					List<object> _helpReqIndexArray = new List<object>();
					foreach( int _hlpReqIdx in _truckRecipeInfo.mHelpRequestIndexList )
					{
						_helpReqIndexArray.Add( _hlpReqIdx );
					}
					
					_recipeInfo.Add("hlp_req_idx", _helpReqIndexArray );

					_recipeInfoArray.Add( _recipeInfo ) ;
				}
				
				_truckInfo.Add( "ord_info", _recipeInfoArray );
			
				_truckInfoArray.Add( _truckInfo ) ;
			}
			_cateringInfo.Add( "truck_info", _truckInfoArray );
			
			// Dictionary.Add throws if cate_ord_info is already in the writer, so this may run
			// only once per writer.
			inWriter.Add( "cate_ord_info", _cateringInfo );
		}

		//--------------------------------------------------------------------
		public void SpawnNewCaterer()
		{
			// Only one caterer exists at a time. A non-zero mCatererId means one was already
			// spawned, and only DeleteInstance sets it back to 0.
			if( mCatererId > 0 )
			{
				return;
			}
			SCTileMapScene _scene = SCGameObjectManager.Instance.GetTileMapScene();
			CTileMap _tilemap = _scene.GetTileMapInfo();
			
			// Caterer entities are actors with the caterer model identifier.
			Dictionary<uint, SCGameEntity>  catererEntities = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (int)SCModelIdentifier.eSCModelIdentifierCater) ;
			
			if( catererEntities.Count > 0 )
			{
				System.Collections.ICollection keysColl = catererEntities.Keys;
				// The key collection is copied into an array so the first key can be read by
				// index.
				uint[] keyIDArr = new uint[keysColl.Count] ;
				keysColl.CopyTo( keyIDArr, 0 );
				
				// Uses the first caterer entity found. Which one that is depends on the
				// dictionary's key order.
				SCCharacterEntity _characterEntity = (SCCharacterEntity)catererEntities[ keyIDArr[0] ];
				
				CRenderElement _layer = _tilemap.GetTileMapLayerRenderElement( "Objects" ); 
				// A new Unity GameObject with a CControlElement serves as the caterer's container
				// on the Objects layer.
				CControlElement _catererConEle = new UnityEngine.GameObject().AddComponent<CControlElement>();
				
				CPoint _catPoint = SCDefaults.SC_CATERER_SOURCE_POSITION; 
				// The fixed source tile is turned into a map position.
				CPoint _catMapPoint = _tilemap.PositionForTileCoord( _catPoint ) ;
				
				CSize _characterEntitySize = _characterEntity.GetImageSize(0);
				CPoint _characterEntityOFfset = _characterEntity.GetDrawOffset(0);
				// The frame origin is the map point minus the entity's draw offset, and its size
				// is the entity's image size. Example: point (100, 200) with offset (20, 40) gives
				// an origin of (80, 160).
				_catererConEle.renderElement.SetFrame( CGeometry.CRectMake( _catMapPoint.x - _characterEntityOFfset.x, _catMapPoint.y - _characterEntityOFfset.y, _characterEntitySize.width, _characterEntitySize.height ), false ) ;
				// Depth order follows the sum of the tile coordinates, so tiles further down the
				// map draw on top.
				_catererConEle.renderElement.SetZOrder( _catPoint.x + _catPoint.y ) ;
				// A negative x scale mirrors the caterer horizontally.
				_catererConEle.renderElement.SetScaleValue(CGeometry.CPointMake(-1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
				_catererConEle.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR ) ;
				_layer.AddChild( _catererConEle.renderElement, false ) ;
				
				// The character object wraps the container's render element.
				SCCharacterObject _catererObj = new SCCharacterObject( _characterEntity.GetEntityType(), _characterEntity.GetEntityID(), _catererConEle.renderElement ) ;
				
				SCGameObjectManager.Instance.RegisterGameObject( _catererObj, 0 ) ;
				
				// The image element sits inside the container at (0, 0) with the same size, tagged
				// with the item element tag.
				CRenderElement _catererImgEle = new UnityEngine.GameObject().AddComponent<CRenderElement>();
				_catererImgEle.SetFrame( CGeometry.CRectMake( 0, 0, _characterEntitySize.width, _characterEntitySize.height ), false ) ;
				_catererImgEle.SetTag( SCDefaults.SC_OBJECT_ITEM_ELE_TAG ) ;
				_catererConEle.renderElement.AddChild( _catererImgEle, false ) ;

				_catererImgEle.Release() ;
				
				List<SCOutfitSetInfo>  _outfitSets = _characterEntity.GetOutfitSets();
				// Range throws when the entity has no outfit sets.
				int _randomOutfitIndex = UnityEngine.Random.Range( 0, _outfitSets.Count ) ;
				
				// Any of the entity's outfit sets can be chosen, since Range with int bounds never
				// returns the count.
				_catererObj.SetOutfitSetID( _randomOutfitIndex ) ;
				_catererObj.SetTilePosition( _catPoint ) ;
				
				_catererObj.InitializeCharacterWithExpression( "idle0" ) ;
				SCCharacterLoader.Instance.StartAnimationForCharacter( (int)_catererObj.GetObjectID() ) ;

				// Stored so that SpawnNewCaterer doesn't run twice, and so that
				// MoveCatererToTruckPosition can address its message.
				mCatererId = (int)_catererObj.GetObjectID() ;
				
				// The caterer starts in SCCatererState, bound to its object id.
				SCStateMachine _stateMachine = new SCStateMachine() ;
				SCState _initialState = new SCCatererState( (int)_catererObj.GetObjectID() );
				_stateMachine.SetCurrentState( _initialState );
				_catererObj.SetStateMachine( _stateMachine ) ;
				
				// Release is called after the object is registered and attached to the layer. The
				// locals are not used after this point.
				_catererConEle.renderElement.Release() ;
				_catererObj.Release() ;
				
			}
		}

		//--------------------------------------------------------------------------------
		public void MoveCatererToTruckPosition( int inEntityId )
		{
			// Sends the caterer to a tile beside the first game object of the given truck entity.
			List<SCGameObject>  gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)inEntityId );
			
			if( gameObjectList.Count > 0 )
			{
				SCVehicle truckObject = (SCVehicle)gameObjectList[0];
				if( truckObject != null )
				{
					SCTiledGameEntity _truckEntity = (SCTiledGameEntity)truckObject.GetGameEntityRef() ;
					
					//compute and pass the target tiles
					
					Dictionary<string, object> dict = new Dictionary<string, object>();
					
					CPoint _truckPosition = truckObject.GetTilePosition();
					// The caterer target is offset along x by the truck's height in tiles, so it
					// stands beside the truck rather than on it.
					_truckPosition.x = _truckPosition.x - _truckEntity.GetDimension().height ;
					dict.Add( "TileToMove", _truckPosition );
					// The target tile goes into the message dictionary under TileToMove, and the
					// message is addressed to mCatererId.
					SCMessageDispatcher.Instance().DispatchMessage( SCMessagesID.eSCMessageCatererMoveToTruckPlace, 0, (uint)mCatererId, 0d, dict, false ) ;
				}
			}
		}

		//--------------------------------------------------------------------
		public void CreateACateringOrderTruckInTerrain( int inTruckId )
		{
			// Slots 1 and 2 choose region two or three and truck two or three. Any other value
			// uses region one and truck one.
			int regionId = (int)SCDefaults.eSCTerrainRegionChoose.eSCTerrainRegionChoose1 ;
			int subItemIdx = 0 ;
			int truckEntityId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckOne ;
			if(inTruckId == 1 )
			{
				regionId = (int)SCDefaults.eSCTerrainRegionChoose.eSCTerrainRegionChoose2 ;
				truckEntityId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckTwo ;
			}
			else if(inTruckId == 2 )
			{
				regionId = (int)SCDefaults.eSCTerrainRegionChoose.eSCTerrainRegionChoose3 ;
				truckEntityId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckThree ;
			}
			
			// The tutorial callback and the caterer spawn only happen in the own scene. The truck
			// itself is spawned in any scene.
			int _userScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
			if( _userScene == (int)SCUserSceneTag.eSCUserSceneSelf)
			{
				SCTutorialManager.Instance().GetTutorialHandler().CateringManagerInitializedCallback();
				
				if( SCTutorialManager.Instance().GetTutorialHandler().CanSpawnCaterer() )
				{
					SpawnNewCaterer();
				}
			}
			
			List<SCGameObject>  gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)truckEntityId );
			
			
			// A truck already present for this entity is left as it is, and no state or map entry
			// is written.
			if( gameObjectList.Count == 0 )
			{
				SCTrafficRegion regionTraffic = SCTrafficDetailsConfigManager.Instance.GetTrafficRegionDetails((uint)regionId);
				
				if( regionTraffic != null && regionTraffic.mRegionPaths.Count > 0  )
				{
					// Only the region's first path is used, and it is copied so the config data is
					// not changed.
					List<CPoint>  _actualArray = new List<CPoint>( regionTraffic.mRegionPaths[subItemIdx] );
					bool setParkOn = false ;
					// The truck starts at the first point of the travel path unless the trim below
					// applies.
					List<CPoint>  _truckPathArray = SCTrafficManager.Instance.GetActualPathToTravel( _actualArray );

					CPoint _truckStartPoint = _truckPathArray[0] ;
					if( mTruckEvent.ContainsKey( inTruckId ) )
					{
						double _eventStartTime = mTruckEvent[inTruckId].mEventStartTime;
						double _currentTime = SCGameTimeManager.Instance().GetCurrentTime() ;
						
						if( (_currentTime - _eventStartTime) > 20d )
						{
							// A truck whose event began more than 20 seconds ago drops all but the
							// last two path points. It then appears near the end of its route
							// instead of driving the whole way again. Example: a 6-point path
							// keeps points 4 and 5.
							while( _truckPathArray.Count - 2 > 0 )
							{
								_truckPathArray.RemoveAt( 0 );
							}
							_truckStartPoint = _truckPathArray[ 0 ] ;
						}
					}

					// The truck entity is read as a utility item for its id, type and entry
					// region.
					SCUtilityItem _utilityItem = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity( (uint)truckEntityId );
					if( _utilityItem != null )
					{
						SCVehicle _cateringTruckObj = (SCVehicle)SCGameObjectManager.Instance.GetNewTiledGameObject(
							_truckStartPoint,
							_utilityItem.GetEntityType(),
							_utilityItem.GetEntityID(),
							0,
							SCGameObjectStates.eSCGameObjectStateZero,
							false );

						if( _cateringTruckObj != null )
						{
							// Dictionary.Add throws on a duplicate key. This only runs when no
							// game object of this truck entity exists yet, so each entity id is
							// mapped once per spawn.
							mTruckIdMap.Add( (int)_utilityItem.GetEntityID(), (int)_cateringTruckObj.GetObjectID() ) ;
							// The group and sub-item index tie the truck to the region and path
							// chosen above.
							_cateringTruckObj.SetTerrainGroupID( _utilityItem.GetEntryRegion() ) ;
							_cateringTruckObj.SetIndexOfSubItem( subItemIdx ) ;
							_cateringTruckObj.SetPath( _truckPathArray ) ;
							
							// setParkOn is never set to true above, so the park branch is not
							// taken as written.
							if( setParkOn )
							{
								_cateringTruckObj.SetParkOn() ;
								_cateringTruckObj.SetFollowPathOff() ;
							}
							else if( mTruckCoolDownTimeInfo.ContainsKey( inTruckId ) && 
							           mTruckCoolDownTimeInfo[ inTruckId ] == 0d )
							{
								// The truck follows its path only when its cool-down is recorded
								// as exactly 0. In the own scene that is enough; elsewhere the
								// slot must also have an active event.
								int _currentUserScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
								if( _currentUserScene == (int)SCUserSceneTag.eSCUserSceneSelf)
								{
									_cateringTruckObj.SetFollowPathOn() ;
								}
								else if( mTruckEvent.ContainsKey( inTruckId ) )
								{
									_cateringTruckObj.SetFollowPathOn() ;
								}
							}
							
							// The slot is derived back from the entity id, so the state is keyed
							// by slot like the rest.
							int truckId = GetTruckIdForEntityId( (int)_utilityItem.GetEntityID() ) ;
							// State 1 is the value CheckAndSetUpCateringTruck looks for before it
							// sends a truck forward.
							mTruckStateInfo[ truckId ] = 1 ;
							
							CRenderElement _truckImageEle = _cateringTruckObj.GetRenderElementRef() ;
							
							// Both ground-ring variants are stripped from the truck's image. Each
							// may be absent, hence the null checks.
							CRenderElement _groundRing = _truckImageEle.ChildWithTag( SCDefaults.SC_EXPANDED_GROUNG_RING_TAG, false ) ;
							if( _groundRing != null)
							{
								_groundRing.RemoveFromParent() ;
							}
							
							_groundRing = _truckImageEle.ChildWithTag( SCDefaults.SC_NON_EXPANDED_GROUNG_RING_TAG, false );
							if( _groundRing != null)
							{
								_groundRing.RemoveFromParent() ;
							}
							// Release is called once registration through GetNewTiledGameObject is
							// done, in the same way as the caterer objects in SpawnNewCaterer.
							_cateringTruckObj.Release();
						}
					}
				}
			}
		}

		//--------------------------------------------------------------------------------
		public void UpdateTruckDuration( int inTruckId )
		{
			// Refreshes the parked truck's remaining time from the slot's event.
			int truckEntityId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckOne ;
			if(inTruckId == 1 )
			{
				truckEntityId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckTwo ;
			}
			else if(inTruckId == 2 )
			{
				truckEntityId = (int)SCGameEntityId.eSCGameEntityIdCaterTruckThree ;
			}
			
			List<SCGameObject>  gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)truckEntityId );
			
			if( gameObjectList.Count > 0 )
			{
				SCVehicle truckObject = (SCVehicle)gameObjectList[0];
				if( truckObject != null )
				{
					// The slot goes to an entity and back to a slot. For 0, 1 and 2 this gives the
					// same value, and any other input ends up as slot 0.
					int truckId = GetTruckIdForEntityId( truckEntityId ) ;
					if( mTruckEvent.ContainsKey( truckId ) )
					{
						double _eventStartTime = mTruckEvent[truckId].mEventStartTime;
						double _currentTime = SCGameTimeManager.Instance().GetCurrentTime() ;
						double _totalEventDuration = GetCateringEventDurationForTruckId(truckId);
						// Remaining seconds are cut to an int. They go negative once the event has
						// run out.
						int _durationLeft = (int)( _totalEventDuration - (_currentTime - _eventStartTime) );
						// Example: 5400 total, started at 1000 and now 4000, gives 2400 seconds of
						// park time.
						truckObject.SetParkDuration( _durationLeft ) ;
					}
				}
			}
		}

		//--------------------------------------------------------------------------------
		public void CateringOrderTruckInShopPosition( int inEntityId )
		{
			// Handles a truck reaching its shop spot. It records the arrival and, if the slot has
			// an event, sets state 3, opens the shop and parks the truck for the time the event
			// has left.
			SCUserInterfaceScene _uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene() ;
			
			SetArrivedTruckEntityID( inEntityId ) ;
			
			List<SCGameObject>  gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)inEntityId );
			
			if( gameObjectList.Count > 0 )
			{
				SCVehicle truckObject = (SCVehicle)gameObjectList[0];
				if( truckObject != null )
				{
					int truckId = GetTruckIdForEntityId( inEntityId ) ;
					
					if( mTruckEvent.ContainsKey( truckId ) )
					{
						mTruckStateInfo[ truckId ] = 3 ;
						

						truckObject.OpenShop() ;

						double _eventStartTime = mTruckEvent[truckId].mEventStartTime;
						double _currentTime = SCGameTimeManager.Instance().GetCurrentTime() ;
						double _totalEventDuration = GetCateringEventDurationForTruckId(truckId);
						int _durationLeft = (int)( _totalEventDuration - (_currentTime - _eventStartTime) );
						
						SCTutorialManager.Instance().GetTutorialHandler().CateringManagerTruckReachedCallback();
						// The button and the caterer's walk happen only outside the tutorial and
						// within 30 seconds of the event start. Example: a start of 1000 and
						// arrival at 1025 gives 25, so both happen; at 1040 neither does.
						if( !SCTutorialManager.Instance().GetIsTutorialActive() && (_currentTime - _eventStartTime) < 30 )
						{
							if( SCUserDetailsManager.Instance.GetCanShowCaterTruckBtn() )
							{
								_uiScene.ShowCaterTruckButton() ;
							}
							
							MoveCatererToTruckPosition(inEntityId);
						}
						
						truckObject.SetParkDuration( _durationLeft ) ;
						SCUserInterfaceManager.Instance().GetGameScene().UpdateCateringWaitBoard();
					}
				}
			}
		}

		//--------------------------------------------------------------------------------
		public void CateringOrderTruckInDeliverPosition( int inEntityId )
		{
			List<SCGameObject>  gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)inEntityId );
			
			if( gameObjectList.Count > 0 )
			{
				SCVehicle truckObject = (SCVehicle)gameObjectList[0];
				if( truckObject != null )
				{
					int truckId = GetTruckIdForEntityId( inEntityId ) ;
					// Back to state 1, the state CheckAndSetUpCateringTruck waits for before it
					// releases the truck again.
					mTruckStateInfo[ truckId ] = 1 ;
					truckObject.SetParkOff() ;
					
					SCUserInterfaceManager.Instance().GetGameScene().UpdateCateringWaitBoard();
				}
			}
		}

		//--------------------------------------------------------------------------------
		void LeaveCateringOrderTruckToShoping( int inEntityId )
		{
			// Releases a truck the same way CheckAndSetUpCateringTruck does: state 2 and a
			// one-second park starting now.
			List<SCGameObject>  gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)inEntityId );
			
			if( gameObjectList.Count > 0 )
			{
				SCVehicle truckObject = (SCVehicle)gameObjectList[0];
				if( truckObject != null )
				{
					int truckId = GetTruckIdForEntityId( inEntityId ) ;
					// Unlike CheckAndSetUpCateringTruck, this neither promotes a next event nor
					// changes the cool-down.
					mTruckStateInfo[ truckId ] = 2 ;
					truckObject.SetParkOn() ;
					truckObject.SetParkDuration( 1 );
					truckObject.SetParkStartTime( SCGameTimeManager.Instance().GetCurrentTime() );
				}
			}
		}
		
		//--------------------------------------------------------------------------------
		public void AddAnyCateringNotifications()
		{
			// Schedules up to two local notifications for each active event that has a start time.
			// One fires when a configured share of the event is left and one when a configured
			// number of seconds is left, and each is scheduled only while more time than that
			// remains.
			double _currentTime = SCGameTimeManager.Instance().GetCurrentTime() ;
			
			foreach( KeyValuePair<int, SCCateringOrderTruckInfo> _item in mTruckEvent )
			{
				SCCateringOrderTruckInfo truckInfo = _item.Value;
				
				if( truckInfo != null)
				{
					double totalDuration = GetCateringEventDurationForTruckId( _item.Key );
					double eventStartTime = truckInfo.mEventStartTime;
					double remainingTime = 0;
					if( eventStartTime > 0 )
					{
						remainingTime = totalDuration - ( _currentTime - eventStartTime );
						int percentOfEventCompleted = SCGameVariablesConfigManager.Instance().GetCatLocalNotifTriggerInPercent() ;
						// Example: a 3600 s event at 25 percent gives a reminder when 900 s
						// remain.
						double _percentTimeValue = totalDuration * ( percentOfEventCompleted/100d ) ;
						if( remainingTime > _percentTimeValue )
						{
							double remindAfter = remainingTime - _percentTimeValue;
							string _remainingTime = SCUtilities.GetShortStringForTime( _percentTimeValue );
							string localizeString = CLocalizationManager.Instance().GetLocalizedStringForKey( "LOC_NOTI_CAT_REM_TIM" );
							// The localization lookup returns the key itself when no text exists.
							// No notification is sent in that case.
							if(localizeString != "LOC_NOTI_CAT_REM_TIM" )
							{
								SCLocalNotificationManager.Instance.GenerateLocalNotification(
									CUtilities.CStringWithFormat( localizeString, new object[] { _remainingTime }  ),
									remindAfter,
									0 );
							}
						}
						
						// Example: a trigger of 600 seconds with 2000 left schedules the reminder
						// 1400 seconds from now, and it shows 600 seconds.
						int triggerTimeInSeconds = SCGameVariablesConfigManager.Instance().GetCatLocalNotifTriggerInSeconds() ;
						if( remainingTime > triggerTimeInSeconds )
						{
							double remindAfter = remainingTime - triggerTimeInSeconds ;
							string _remainingTime = SCUtilities.GetShortStringForTime( triggerTimeInSeconds );
							string localizeString = CLocalizationManager.Instance().GetLocalizedStringForKey( "LOC_NOTI_CAT_REM_TIM" );
							if( localizeString != "LOC_NOTI_CAT_REM_TIM" )
							{
								SCLocalNotificationManager.Instance.GenerateLocalNotification(
									CUtilities.CStringWithFormat( localizeString, new object[] { _remainingTime }  ),
									remindAfter,
									0 );
							}
						}
					}
				}
			}
		}

		//--------------------------------------------------------------------------------
		public int GetCountOfRecipeOrderedWithEntityId( int inRecipeId )
		{
			// Counts how many more of a recipe are wanted: the unfilled remainder in each active
			// event plus 1 for each queued event that lists it. Example: required 15 and filled 5
			// give 10, and one queued event makes it 11.
			int recipeCount = 0 ;
			foreach( KeyValuePair<int, SCCateringOrderTruckInfo> _item in mTruckEvent )
			{
				SCCateringOrderTruckInfo truckInfo = _item.Value;
				if( truckInfo != null)
				{
					Dictionary<int, SCCateringOrderRecipeInfo> recipeInfo = truckInfo.mRecipeInfo;
					if( recipeInfo.ContainsKey( inRecipeId ) )
					{
						recipeCount = recipeCount + ( recipeInfo[ inRecipeId ].mRequiredCount - recipeInfo[ inRecipeId ].mFilledRecipeCount );
					}
				}
			}
			
			foreach( KeyValuePair<int, SCCateringOrderNextEventInfo> _item in mTruckNextEventInfo )
			{
				SCCateringOrderNextEventInfo truckEventInfo = _item.Value;
				if( truckEventInfo != null)
				{
					List<int>  recpieList = truckEventInfo.mRecipeList;
					if( recpieList.Contains( inRecipeId ) )
					{
						recipeCount = recipeCount + 1 ;
					}
				}
			}
			
			return recipeCount ;
		}
		
		/// <summary>
		/// Every order has this many containers. Required counts, rewards and cook time all scale
		/// by it.
		/// </summary>
		public const int NUMBER_OF_CONTAINERS = 3 ;
		/// <summary>
		/// Entity id of the truck that last reached its shop spot, not a slot index.
		/// </summary>
		public int mArrivedCaterTruckID ;
		/// <summary>
		/// Recent event names. The random-pick path trims this to 4. GetNextCateringOrderEventName
		/// reads and writes it, and the save keeps it.
		/// </summary>
		public List<string> mPreviousEventNames ;
		/// <summary>
		/// Keyed by truck slot 0 to 2, not by entity id. mTruckIdMap is keyed by entity id.
		/// </summary>
		public Dictionary<int, SCCateringOrderTruckInfo> mTruckEvent ;
		/// <summary>
		/// Object id of the spawned caterer. 0 means none.
		/// </summary>
		public int mCatererId ;
		/// <summary>
		/// Cool-down start time per slot. 0 means no cool-down is pending, and a truck released by
		/// CheckAndSetUpCateringTruck has its entry set to 0.
		/// </summary>
		public Dictionary<int, double> mTruckCoolDownTimeInfo ;
		/// <summary>
		/// Slot to state, using the values 1, 2 and 3 set in this class.
		/// </summary>
		public Dictionary<int, int> mTruckStateInfo ;
		/// <summary>
		/// Queued next event per slot, which GetCateringOrderEventNameForTruckId promotes to the
		/// active event.
		/// </summary>
		public Dictionary<int, SCCateringOrderNextEventInfo> mTruckNextEventInfo ;
		/// <summary>
		/// Maps a truck entity id to its spawned object id. It is written when
		/// CreateACateringOrderTruckInTerrain spawns a truck.
		/// </summary>
		public Dictionary<int, int> mTruckIdMap ;
    }
}
