/*
 * Runs the backyard farm. One shared instance keeps three kinds of state: seeds that have been
 * paid for but not planted, harvest sequences, and the cabinet space reserved by ordered harvests.
 * Its methods move soil plots, crops and trees through planting, growth, harvest and collection.
 * UpdateBackYard advances growth stages from elapsed game time, redraws stage images, collects
 * finished products and sends idle gardeners home. A tap goes through HandleBackYardItemSelection,
 * which charges for a seed or reserves storage and dispatches a gardener message.
 * SeedTheCropToObject or HarvestTheCropFromObject then plants a crop or shows a basket, and the
 * basket animation's end plus CollectProductFromObject complete the cycle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Shared state lives on the single static instance returned by Instance. The constructor is
	/// public, so a separately built manager would have its own independent maps.
	/// </summary>
	public class SCBackYardManager
	{
		// Properties
		public int SC_FARM_BASKET_TAG = 50101;
		public int SC_FARM_SEED_TAG = 50102;
		public int SC_FARM_COLLECT_TAG = 50103;
		public int SC_FARM_WATER_TAG = 50104;

		/// <summary>
		/// Type of the item chosen in the store for seeding. PrepareToPlaceObject sets it,
		/// IsPreparedForSeeding tests it and DonePlacingObjects resets it to None.
		/// </summary>
		protected SCGameEntityTypes mSelectedGameEntityType;
		/// <summary>
		/// Entity ID of the chosen seed. The placement branch of HandleBackYardItemSelection prices
		/// it and passes it to AddSeedToObject; 0 means nothing is selected.
		/// </summary>
		protected int mSelectedGAmeEntityID;
		/// <summary>
		/// Last object passed to HandleBackYardItemSelection, set before any check, so that
		/// OutOfCurrencyInstantBuyButtonTapped can replay that same tap.
		/// </summary>
		protected uint mTappedObjectID;
		/// <summary>
		/// Soil object ID mapped to the seed entity ID charged for it but not yet planted.
		/// AddSeedToObject adds an entry and SeededToObject removes it once the crop is placed.
		/// </summary>
		protected Dictionary<uint, uint> mSoilSeedMap;
		/// <summary>
		/// Cabinet room reserved by ordered harvests. Each order adds the crop's yield count, and
		/// CollectProductFromObject and a cancelled order in RevertAnyGardenerRelatedUpdate
		/// subtract it again.
		/// </summary>
		protected uint mCountOfItemToHarvest;
		/// <summary>
		/// Tile of the last tapped empty idle plot. GetAnySelectedSoilPlotPosition returns it once
		/// and then resets it; the zero point means none.
		/// </summary>
		protected Neuron.CPoint mPositionToHighlight;
		/// <summary>
		/// Current harvest sequence number. It starts at 0, and ChangeBackYardSelectionSequence
		/// cycles it through 1 to 100.
		/// </summary>
		protected int mHarvestOrderSequance;

		/// <summary>
		/// Sequence number mapped to the objects of that sequence whose basket animation has not
		/// ended yet. An empty list means the whole sequence may be collected.
		/// </summary>
		protected Dictionary<int, List<uint>> mHarvestSeqMap = new Dictionary<int, List<uint>>();
		/// <summary>
		/// Object ID mapped to the sequence it joined. It stays from AddToHarvestList until
		/// CollectedTheCrop, after its entry in the sequence's waiting list has already gone.
		/// </summary>
		protected Dictionary<uint, int> mHarvestItemSeq = new Dictionary<uint, int>();

		/// <summary>
		/// Sets the same starting values that DeleteInstance later restores.
		/// </summary>
		public SCBackYardManager() 
		{
			mSelectedGameEntityType = SCGameEntityTypes.eSCGameEntityTypeNone;
			mSelectedGAmeEntityID = 0;
			mSoilSeedMap = new Dictionary<uint, uint>();
			mTappedObjectID = 0;
			mCountOfItemToHarvest = 0;
			mPositionToHighlight = Neuron.CGeometry.CPointZero;
			mHarvestSeqMap.Clear();
			mHarvestItemSeq.Clear();
			mHarvestOrderSequance = 0;
		}

		/// <summary>
		/// Created by the static field initializer; Instance returns this same object on every
		/// call.
		/// </summary>
		private static readonly SCBackYardManager instance = new SCBackYardManager();
		
		/// <summary>
		/// Resets every field to its starting value in place. The instance itself stays, and the
		/// seed map is emptied rather than replaced, so callers holding Instance keep a usable
		/// object.
		/// </summary>
		public void DeleteInstance() {
			mSelectedGameEntityType = SCGameEntityTypes.eSCGameEntityTypeNone;
			mSelectedGAmeEntityID = 0;
			mSoilSeedMap.Clear();
			mTappedObjectID = 0;
			mCountOfItemToHarvest = 0;
			mPositionToHighlight = Neuron.CGeometry.CPointZero;
			mHarvestSeqMap.Clear();
			mHarvestItemSeq.Clear();
			mHarvestOrderSequance = 0;
		}

		~SCBackYardManager() {
		}
		
		/// <summary>
		/// Number of plots that have a paid seed still waiting to be planted.
		/// </summary>
		public int GetSeededObjectCount()
		{
			return mSoilSeedMap.Count;
		}
		
		public void InstanceInitialise() {
		}

		// Property
		public static SCBackYardManager Instance
		{
		 	get
			{
				// The public Instance property to return the one and only instance.
				return instance;
			}
		}

		public void UpdateBackYard(float inVal)
		{
			// Every time comparison in this pass uses this one timestamp, so all objects see the
			// same "now".
			double curTime = SCGameTimeManager.Instance().GetCurrentTime();
			List<SCGameObject> cropsObjs = new List<SCGameObject>();
			SCGameObjectManager soManager = SCGameObjectManager.Instance;
			// Each InsertRange puts its batch at index 0, so the final list runs big trees, small
			// trees, big crops, then small crops.
			List<SCGameObject> cropsObjsTemp = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeSmallCrop);
			cropsObjs.InsertRange(0, cropsObjsTemp);
			cropsObjsTemp = soManager.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeBigCrop);
			cropsObjs.InsertRange(0, cropsObjsTemp);
			cropsObjsTemp = soManager.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeSmallTree);
			cropsObjs.InsertRange(0, cropsObjsTemp);
			cropsObjsTemp = soManager.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeBigTree);
			cropsObjs.InsertRange(0, cropsObjsTemp);
			
			// Enumerate through crops
			for(int i = 0; i < cropsObjs.Count; i++)
			{
				SCGameObject cropObj = cropsObjs[i];
				// Crop and tree entities are read as SCUtilityItem for their harvest, wither,
				// image and alpha data.
				SCUtilityItem gameEntity = (SCUtilityItem)cropObj.GetGameEntityRef();
				
				// A positive start time means the growth timer is running. Zero or less falls
				// through to the else branch, which only redraws the object.
				if(cropObj != null && cropObj.GetObjectStateStartTime() > 0)
				{
					double cropObjStateStartTime = cropObj.GetObjectStateStartTime();
					
					// A start time later than now restarts the timer from now and resets the yield
					// multiplier, so growth counts from this pass.
					if(cropObjStateStartTime > curTime)
					{
						StartObject(cropObj);
						UpdateYield(cropObj);
					}
					
					// Growth time is split into equal stages, one for each state up to the harvest
					// state, using integer division. Example: time 600 and harvest state 3 give
					// 200 per stage. Stage 0 moves on once more than 200 has passed, and stage 1
					// once more than 400. Only one stage advances per pass, so a long gap catches
					// up over several passes.
					double timeDiff = curTime - cropObjStateStartTime;
					int curStage = (int)cropObj.GetObjectState();
					int time = GetTime(cropObj);
					int nextStageTime = (time / gameEntity.GetHarvestState()) * (curStage + 1);
					bool stageChanged = timeDiff > nextStageTime;

					// The switch steps the state up by one, from Zero to Six. States Six to Nine
					// stay where they are, and the harvest-state guard stops growth at the harvest
					// state.
					if(stageChanged == true && curStage < gameEntity.GetHarvestState())
					{
						switch (cropObj.GetObjectState ()) {
						case SCGameObjectStates.eSCGameObjectStateZero:
							cropObj.SetObjectState (SCGameObjectStates.eSCGameObjectStateOne);
							break;
						case SCGameObjectStates.eSCGameObjectStateOne:
							cropObj.SetObjectState (SCGameObjectStates.eSCGameObjectStateTwo);
							break;
						case SCGameObjectStates.eSCGameObjectStateTwo:
							cropObj.SetObjectState (SCGameObjectStates.eSCGameObjectStateThree);
							break;
						case SCGameObjectStates.eSCGameObjectStateThree:
							cropObj.SetObjectState (SCGameObjectStates.eSCGameObjectStateFour);
							break;
						case SCGameObjectStates.eSCGameObjectStateFour:
							cropObj.SetObjectState (SCGameObjectStates.eSCGameObjectStateFive);
							break;
						case SCGameObjectStates.eSCGameObjectStateFive:
							cropObj.SetObjectState (SCGameObjectStates.eSCGameObjectStateSix);
							break;
						case SCGameObjectStates.eSCGameObjectStateSix:
							break;
						case SCGameObjectStates.eSCGameObjectStateSeven:
							break;
						case SCGameObjectStates.eSCGameObjectStateEight:
							break;
						case SCGameObjectStates.eSCGameObjectStateNine:
							break;
						default:
							break;
						}
						// The redraw block below runs only when NeedsToUpdate reports true, and it
						// ends with UpdatedToCurrentState.
						cropObj.UpdateToCurrentState ();
					}
					
					// A tree sitting at its wither state is given the watering icon again on every
					// pass while it stays there.
					if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSmallTree
					   || gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeBigTree)
					{
						if((int)cropObj.GetObjectState() == gameEntity.GetWitherState())
						{
							SCGameObjectManager.Instance.AddWateringIcon(cropObj.GetObjectID());
						}
					}
					
					if(cropObj.NeedsToUpdate() == true)
					{
						Neuron.CRenderElement eleRef = cropObj.GetRenderElementRef();
						Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
						
						// The frame number is the state index plus one, zero-padded by the
						// printf-style format. Example: state 2 and image "apple.png" give
						// "apple_0000003.png" ("_000" then "0003"), which is then prefixed with
						// the entity's image path and a slash.
						int stageIndex = (int)cropObj.GetObjectState();
						string imagePath = SCGameEntityManager.Instance.GetImagePath(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
						
						string imageName = gameEntity.GetImageName(0);
						int lastIndexDot = imageName.LastIndexOf(".");
						
						string pathExt = Neuron.CUtilities.CStringWithFormat("_000%04d", (stageIndex + 1));
						
						// A name with no extension gets the suffix and ".png" only for
						// detail-schema entities. For other entities the same name is used for
						// every stage.
						if(lastIndexDot != -1)
						{
							string imageClearName = imageName.Substring(0, lastIndexDot);
							string imageExt = imageName.Substring(lastIndexDot, imageName.Length - lastIndexDot);
							
							imageName = imageClearName + pathExt + imageExt;
						}
						else
						{
                            if (gameEntity.UsesDetailSchema() == true)
                            {
                                imageName = imageName + pathExt + ".png";
                            }
						}
						
						imageName = imagePath + "/" + imageName;
						
						// Small trees also let the object manager update the object for its new
						// state before the graphics are swapped.
						if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSmallTree)
						{
							soManager.UpdateGameObjectForState(cropObj);
						}
						
						// Detail-schema items draw through their sub-elements. Each sub-element is
						// reset and given the stage image, its container is released and its pivot
						// flag cleared. The parent is cleared and tinted clear, so only the
						// children show.
						if(gameEntity.UsesDetailSchema() == true)
						{
							subEleRef.ClearGraphics();
							subEleRef.mIsSegAnimPivotSet = false;
							
							List<Neuron.CRenderElement> subElesRef = subEleRef.GetSubElements();
							for(int j = 0; j < subElesRef.Count; j++)
							{
								Neuron.CRenderElement itemEle = subElesRef[j];

								itemEle.SetTextureAlphaLevel((Neuron.TextureAlpha)gameEntity.GetAlphaLevel(0));
								itemEle.RemoveAllAnimations();
								itemEle.RemoveAllChilds(false);
								itemEle.SetColor(SCDefaults.SC_WHITE_COLOR);
								itemEle.SetIsVisible(true);
								itemEle.SetGraphics(SCUtilities.GetStringArray(imageName));
								itemEle.mIsSegAnimPivotSet = false;
								if(itemEle.m_Container != null)
								{
									itemEle.m_Container.Release();
									itemEle.m_Container = null;
								}
							}
							subEleRef.SetColor(SCDefaults.SC_CLEAR_COLOR);
						}
						else
						{
							// Plain items swap the stage image directly on the item element after
							// dropping its animations and children.
							subEleRef.RemoveAllAnimations();
							subEleRef.RemoveAllChilds(false);
							subEleRef.SetColor(SCDefaults.SC_WHITE_COLOR);
							subEleRef.SetIsVisible(true);
							subEleRef.SetGraphics(SCUtilities.GetStringArray(imageName));
							subEleRef.mIsSegAnimPivotSet = false;
						}
						
						// Scene that the completion animations below are loaded into.
						Neuron.CRenderScene scene = soManager.GetTileMapScene().gameObject.GetComponent<Neuron.CRenderScene>();
							
						// At the harvest state a completion animation is loaded. The tutorial
						// callback runs first on every such redraw, and the animation is skipped
						// when it returns true, except in a friend's scene, where the animation
						// loads regardless.
						if((int)cropObj.GetObjectState() == gameEntity.GetHarvestState())
						{
							if(!SCTutorialManager.Instance().GetTutorialHandler().BackyardItemsStoreButtonTappedCallback((int)SCTutorialButtonTags.eSCBackyardItemSmallCrop) ||
							   SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneFriend)
							{
								if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSmallCrop)
								{
									SCSchemaManager.Instance.LoadAnimationForElement(subEleRef, scene, "backyard/small_crop_complete", imageName, imagePath);
								}
								else if(gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeBigCrop)
								{
									SCSchemaManager.Instance.LoadAnimationForElement(subEleRef, scene, "backyard/big_crop_complete", imageName, imagePath);
								}
								else if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeBigTree)
								{
									// Big trees take the animation named by their first placement
									// info, falling back to the default path, and load it onto
									// each sub-element. After each load the inner loop reapplies
									// the entity alpha to all sub-elements.
									List<SCAnimationPlaceInfo> animPlaceInfos = gameEntity.GetAnimationPlaceInfos();
									string animPath = "backyard/small_tree_complete";
									
									if(animPlaceInfos.Count > 0)
									{
										animPath = animPlaceInfos[0].mAnimName;
									}
									
									List<Neuron.CRenderElement> subEles = subEleRef.GetSubElements();
									for(int containerEleIndex = 0; containerEleIndex < subEles.Count; containerEleIndex++)
									{
										Neuron.CRenderElement containerEle = subEles[containerEleIndex];
										containerEle.SetTextureAlphaLevel((Neuron.TextureAlpha)gameEntity.GetAlphaLevel(0));
										SCSchemaManager.Instance.LoadAnimationForElement(containerEle, scene, animPath, imageName, imagePath);
										
										List<Neuron.CRenderElement> subEles2 = subEleRef.GetSubElements();
										for(int j = 0; j < subEles2.Count; j++)
										{
											Neuron.CRenderElement eleRef2 = subEles2[j];
											eleRef2.SetTextureAlphaLevel((Neuron.TextureAlpha)gameEntity.GetAlphaLevel(0));
										}
									}
								}
								else if(gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeSmallTree)
								{
									// Small trees pick their animation the same way, but load it
									// once onto the item element itself.
									List<SCAnimationPlaceInfo> animPlaceInfos = gameEntity.GetAnimationPlaceInfos();
									string animPath = "backyard/tree_complete";
									
									if(animPlaceInfos.Count > 0)
									{
										animPath = animPlaceInfos[0].mAnimName;
									}
									SCSchemaManager.Instance.LoadAnimationForElement(subEleRef, scene, animPath, imageName, imagePath);
								}
								
								// After whichever load ran, including crops that have no alpha
								// step of their own, every sub-element gets the entity's alpha
								// level.
								List<Neuron.CRenderElement> subEles1 = subEleRef.GetSubElements();
								for(int j = 0; j < subEles1.Count; j++)
								{
									Neuron.CRenderElement eleRef1 = subEles1[j];
									eleRef1.SetTextureAlphaLevel((Neuron.TextureAlpha)gameEntity.GetAlphaLevel(0));
								}
							}
						}
						
						cropObj.UpdatedToCurrentState();
					}

					// A tree showing a basket is collected automatically once more than 2 has
					// passed since HarvestTheCropFromObject restarted its timer.
					if(gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeSmallTree
					   || gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeBigTree)
					{
						// Completed, need to harvest
						if(cropObj.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateCollectProduct && timeDiff > 2.0)
						{
							CollectProductFromObject(cropObj);
						}
					}
				}
				else if(cropObj != null && cropObj.GetObjectStateStartTime() <= 0)
				{
					// Objects whose timer is not running are only redrawn for their current state.
					// Here there is no stage advance, no watering icon and no completion
					// animation.
					if(cropObj.NeedsToUpdate() == true)
					{
						Neuron.CRenderElement eleRef = cropObj.GetRenderElementRef();
						Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
						
						int stageIndex = (int)cropObj.GetObjectState();
						string imagePath = SCGameEntityManager.Instance.GetImagePath(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
						
						string imageName = gameEntity.GetImageName(0);
						int lastIndexDot = imageName.LastIndexOf(".");
						
						// Same frame naming as above. Example: state 0 gives the suffix
						// "_0000001".
						string pathExt = Neuron.CUtilities.CStringWithFormat("_000%04d", (stageIndex + 1));
						
						if(lastIndexDot != -1)
						{
							string imageClearName = imageName.Substring(0, lastIndexDot);
							string imageExt = imageName.Substring(lastIndexDot, imageName.Length - lastIndexDot);
							
							imageName = imageClearName + pathExt + imageExt;
						}
						else
						{
							if(gameEntity.UsesDetailSchema() == true)
							{
								imageName = imageName + pathExt + ".png";
							}
						}
						
						imageName = imagePath + "/" + imageName;
						
						if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSmallTree)
						{
							soManager.UpdateGameObjectForState(cropObj);
						}
						
						if(gameEntity.UsesDetailSchema() == true)
						{
							subEleRef.ClearGraphics();
							
							List<Neuron.CRenderElement> subElesRef = subEleRef.GetSubElements();
							for(int j = 0; j < subElesRef.Count; j++)
							{
								Neuron.CRenderElement itemEle = subElesRef[j];

								itemEle.SetTextureAlphaLevel((Neuron.TextureAlpha)gameEntity.GetAlphaLevel(0));
								itemEle.RemoveAllAnimations();
								itemEle.RemoveAllChilds(false);
								itemEle.SetColor(SCDefaults.SC_WHITE_COLOR);
								itemEle.SetIsVisible(true);
								itemEle.SetGraphics(SCUtilities.GetStringArray(imageName));
							}
							subEleRef.SetColor(SCDefaults.SC_CLEAR_COLOR);
						}
						else
						{
							subEleRef.RemoveAllAnimations();
							subEleRef.RemoveAllChilds(false);
							subEleRef.SetColor(SCDefaults.SC_WHITE_COLOR);
							subEleRef.SetIsVisible(true);
							subEleRef.SetGraphics(SCUtilities.GetStringArray(imageName));
						}
						
						cropObj.UpdatedToCurrentState();
					}
				}
				
				// Watering check
				if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSmallTree
				   || gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeBigTree)
				{
					// Four waterings revive a withered tree. The counter resets, the tree jumps to
					// its mature state with one product, its timer and yield restart, and its
					// watering icon and any help request for it are cleared. This check runs even
					// when the tree's timer is not running.
					int wateringCount = 0;
					if(cropObj != null)
					{
						wateringCount = cropObj.GetWateringCount();
						
						if(wateringCount == 4)
						{
							cropObj.SetWateringCount(0);
							// Watered completely
							cropObj.SetObjectState((SCGameObjectStates)gameEntity.GetMatureState());
							cropObj.SetProductCount(1);
							
							StartObject(cropObj);
							UpdateYield(cropObj);
							
							cropObj.UpdateToCurrentState();
							SCGameObjectManager.Instance.RemoveWateringIcon(cropObj.GetObjectID());
							SCHelpRequestManager.Instance.ClearAnyHelpRequestFor(cropObj.GetObjectID(), 0, 0);
						}
					}
				}
			}
			
			cropsObjs.Clear();
			// The soil pass reuses the same list variable for the plots.
			cropsObjs = soManager.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeSoil);
			// Enumerate through soil
			for(int i = 0; i < cropsObjs.Count; i++)
			{
				SCGameObject soilObj = cropsObjs[i];

				if(soilObj != null && soilObj.GetObjectStateStartTime() > 0)
				{
					double timeDiff = curTime - soilObj.GetObjectStateStartTime();
					// A plot in the collect-product state is collected once more than 2 has passed
					// since HarvestTheCropFromObject set its start time. It also waits until every
					// plot in its harvest sequence has finished its basket animation. Resetting
					// the start time to 0 keeps the plot from being collected again.
					if(soilObj.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateCollectProduct && timeDiff > 2.0)
					{
						// Completed
						if(IsAllCropsHarvestedInSequance(soilObj.GetObjectID()) == true)
						{
							CollectProductFromObject(soilObj);
							soilObj.SetObjectStateStartTime(0);
						}
					}
				}
			}
			
			// A gardener with no queued tasks that is away from its initial tile is sent back
			// there with a MoveToTile message. The value from GetFreeGardner(i) is used as that
			// gardener's object ID.
			for(int i = 0, iCount = SCGardenerManager.Instance.GetGardenersCount(); i < iCount; i++)
			{
				uint gardenerId = SCGardenerManager.Instance.GetFreeGardner(i);
				SCCharacterObject charObj = (SCCharacterObject)soManager.GetGameObjectFromId(gardenerId);
				
				if(charObj != null && charObj.GetStateMachine() != null && charObj.GetStateMachine().GetCurrentState() != null
				   && charObj.GetStateMachine().GetCurrentState().GetTaskCount() == 0)
				{
					Neuron.CPoint defaultPos = SCGardenerManager.Instance.GetInitialPositionOfGardenerAtIndex(i);
					if(Neuron.CGeometry.CPointEqualToPoint(charObj.GetTilePosition(), defaultPos) == false)
					{
						Dictionary<string, object> parameters = new Dictionary<string, object>();
						parameters.Add("TileToMove", defaultPos);
						
						SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToTile, 0, gardenerId, 0, parameters);
					}
				}
			}
		}
		
		/// <summary>
		/// Repairs the link between small or big crops and plots. A crop that is not the first
		/// sub-object of any plot is attached to the next empty plot; once the empty plots run out,
		/// any remaining crop of this kind is unregistered. Trees are not examined.
		/// </summary>
		public void PlaceAnyMissingCrops()
		{
			// Crop ID mapped to whether a plot holds it. IDs that appear twice in the lists are
			// entered once.
			Dictionary<uint, bool> cropStatus = new Dictionary<uint, bool>();
			List<SCGameObject> cropsObjs = new List<SCGameObject>();
			
			SCGameObjectManager soManager = SCGameObjectManager.Instance;
			
			List<SCGameObject> cropsObjsTemp = soManager.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeBigCrop);
			cropsObjs.InsertRange(0, cropsObjsTemp);
			
			cropsObjsTemp = soManager.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeSmallCrop);
			cropsObjs.InsertRange(0, cropsObjsTemp);
			
			for(int i = 0; i < cropsObjs.Count; i++)
			{
				SCGameObject cropObj = cropsObjs[i];
				
				if(cropObj != null && cropStatus.ContainsKey(cropObj.GetObjectID()) == false)
				{
					cropStatus.Add(cropObj.GetObjectID(), false);
				}
			}

			List<SCGameObject> soilObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeSoil);
			List<uint> emptySoilIds = new List<uint>();
			
			for(int i = 0; i < soilObjs.Count; i++)
			{
				SCGameObject soilObj = soilObjs[i];
				
				if(soilObj != null)
				{
					// Only a plot's first sub-object counts as its crop. Plots with no sub-objects
					// are queued as empty, in list order.
					if(soilObj.GetSubObjects().Count > 0)
					{
						SCGameObject cropObj = SCGameObjectManager.Instance.GetGameObjectFromId(soilObj.GetSubObjects()[0]);

						if(cropObj != null)
						{
							Neuron.CPoint serialPos = soilObj.GetTilePosition();
							Neuron.CPoint intialPos = cropObj.GetTilePosition();

							if(Neuron.CGeometry.CPointEqualToPoint(serialPos, intialPos) == false)
							{
								intialPos = serialPos;
							}
							
							// A sub-object ID that is not a small or big crop is ignored here.
							if(cropStatus.ContainsKey(cropObj.GetObjectID()))
							{
								cropStatus[cropObj.GetObjectID()] = true;
							}
						}
					}
					else
					{
						emptySoilIds.Add(soilObj.GetObjectID());
					}
				}
			}
	
			// Unattached crops are matched to empty plots in the dictionary's enumeration order.
			// Example: with two unattached crops and one empty plot, the first is attached and the
			// second is unregistered.
			foreach(KeyValuePair<uint, bool> pair in cropStatus)
			{
				if(pair.Value == false)
				{
					if(emptySoilIds.Count > 0)
					{
						SCGameObject soilObj = SCGameObjectManager.Instance.GetGameObjectFromId(emptySoilIds[0]);
						
						if(soilObj != null)
						{
							soilObj.AddSubObject(pair.Key);
						}
						
						// The plot leaves the queue even when it could not be looked up, so each
						// empty plot is offered to at most one crop.
						emptySoilIds.RemoveAt(0);
					}
					else
					{
						SCGameObject cropObj = SCGameObjectManager.Instance.GetGameObjectFromId(pair.Key);
						
						if(cropObj != null)
						{
							SCGameObjectManager.Instance.UnregisterGameObject(cropObj);
						}
					}
				}
			}
		}

		/// <summary>
		/// Charges for a seed when a plot is ordered and records which seed the plot will get. The
		/// price is the seed's goodies cost, or the reduced value while the current booster pack is
		/// of the reduce-seed type. The charge and the goodie-sink event happen even when the
		/// tutorial callback keeps the seed from being recorded.
		/// </summary>
		public void AddSeedToObject(int inObjectID, uint inSeedID, bool isInstant = false)
		{
			// Lower Goodies
			uint coinsToRemove = (uint)SCGameEntityManager.Instance.GetGameEntity(inSeedID).GetGoodiesRequired();
			SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
			if(boosterPackInfo.IsOfType(SCBoosterPackTypes.SC_BOOSTER_PACK_REDUCE_SEED) == true)
			{
				coinsToRemove = (uint)boosterPackInfo.GetReducedValue((int)coinsToRemove);
			}

			SCUserDetailsManager.Instance.UseGoodies((int)coinsToRemove, true);

			SCEventManager.Instance.SendGoodieSinksByLevel(2, (int)coinsToRemove);
			
			if(SCTutorialManager.Instance().GetTutorialHandler().BackyardItemsStoreButtonTappedCallback((int)SCTutorialButtonTags.eSCBackyardItemSeed) == false)
			{
				// Dictionary.Add throws for a plot that already has an unplanted seed. A plot
				// therefore has to be planted, which removes its entry in SeededToObject, before
				// it can be seeded again.
				mSoilSeedMap.Add((uint)inObjectID, inSeedID);
			}
		}
		
		/// <summary>
		/// Plants the recorded seed on a plot. It empties the plot's sub container (the seed bag),
		/// sets the plot idle, creates the crop on the plot's tile and attaches it as the plot's
		/// sub-object.
		/// </summary>
		public void SeedTheCropToObject(int inObjectID)
		{
			SCGameObject soilObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectID);
			Neuron.CRenderElement soilEleRef = soilObj.GetRenderElementRef();
			Neuron.CRenderElement soilSubEleRef = soilEleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_SUB_TAG);
			soilSubEleRef.RemoveAllChilds(false);
			soilSubEleRef.SetIsVisible(false);
			soilObj.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
			
			// The seed has to be read before SeededToObject removes the map entry; with no entry
			// this returns 0.
			uint seedID = GetSeedForObject((int)soilObj.GetObjectID());
			SCGameObject cropObj = SCGameObjectManager.Instance.GetNewTiledGameObject(soilObj.GetTilePosition(), SCGameEntityTypes.eSCGameEntityTypeFarmItems, seedID);
			cropObj.UpdateToCurrentState();
			SCGameObjectManager.Instance.PlaceGameObject(cropObj);
			
			SeededToObject((int)soilObj.GetObjectID());
			
			// The crop's timer and yield start now, and its state is set to Zero after
			// StartObject, so growth begins at the first stage.
			StartObject(cropObj);
			UpdateYield(cropObj);
			
			cropObj.SetObjectState(SCGameObjectStates.eSCGameObjectStateZero);
			cropObj.SetIsPurchased();

			// The crop is drawn above its plot: its z-order is one higher, and its render
			// timestamp is moved past the plot's unless it is already later.
			cropObj.GetRenderElementRef().SetZOrder(soilEleRef.GetZorder() + 1);
			if(cropObj.GetRenderElementRef() != null 
			   && soilObj.GetRenderElementRef() != null 
			   && cropObj.GetRenderElementRef().GetTimeStamp () <= soilObj.GetRenderElementRef().GetTimeStamp())
			{
				cropObj.GetRenderElementRef().SetTimeStamp(soilObj.GetRenderElementRef().GetTimeStamp() + 1);
			}
			
			// The plot holds the crop by ID; Release then gives up the reference that
			// GetNewTiledGameObject returned.
			soilObj.AddSubObject(cropObj.GetObjectID());
			cropObj.Release();
		}
		
		/// <summary>
		/// Sends the purchase events once the crop is planted, using the same booster-reduced price
		/// that AddSeedToObject charged, and removes the plot's pending seed. If the tutorial
		/// callback returns true, nothing is sent and the entry stays.
		/// </summary>
		private void SeededToObject(int inObjectID)
		{
			if(SCTutorialManager.Instance().GetTutorialHandler().BackyardItemsStoreButtonTappedCallback((int)SCTutorialButtonTags.eSCBackyardItemSproutPlanted) == false)
			{
				if(mSoilSeedMap.ContainsKey((uint)inObjectID))
				{
					uint coinsToRemove = (uint)SCGameEntityManager.Instance.GetGameEntity(mSoilSeedMap[(uint)inObjectID]).GetGoodiesRequired();
					SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
					if(boosterPackInfo.IsOfType(SCBoosterPackTypes.SC_BOOSTER_PACK_REDUCE_SEED) == true)
					{
						coinsToRemove = (uint)boosterPackInfo.GetReducedValue((int)coinsToRemove);
					}

					string readKey = SCGameEntityManager.Instance.GetGameEntity(mSoilSeedMap[(uint)inObjectID]).GetEntityName();
					
					SCEventManager.Instance.SendVirtualItemPurchaseEvent(readKey, SCEventNames.VIRTUAL_CURRENCY_GOODIES, (int)coinsToRemove, 1);
					SCEventManager.Instance.SendSimplePurchaseEvent(3, readKey, -1);
					
					mSoilSeedMap.Remove((uint)inObjectID);
				}
			}
		}
		
		/// <summary>
		/// Returns the seed recorded for a plot, or 0 when there is none.
		/// </summary>
		public uint GetSeedForObject(int inObjectID)
		{
			uint seedID = 0;
			if(mSoilSeedMap.ContainsKey((uint)inObjectID))
			{
				seedID = mSoilSeedMap[(uint)inObjectID];
			}
			
			return seedID;
		}
		
		/// <summary>
		/// Counts plots that are empty and still marked selected for placement. Plots already
		/// ordered for placement are not counted.
		/// </summary>
		public int GetFreeSelectedSoilObjectCount()
		{
			int count = 0;
			List<SCGameObject> soilObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeSoil);
			foreach(SCGameObject soilObj in soilObjs)
			{
				if(soilObj.GetSubObjects().Count == 0 && soilObj.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateSelectedForPlacement )
				{
					count += 1;
				}
			}

			return count;
		}
		
		/// <summary>
		/// Completes a harvest on a plot or a tree and shows its product basket. The design state
		/// goes back to idle first, whichever branch runs.
		/// </summary>
		public void HarvestTheCropFromObject(int inObjectID)
		{
			SCGameObject objectRef = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectID);
			SCGameEntity gameEntity = objectRef.GetGameEntityRef();
			
			objectRef.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
			
			// A plot is harvested only when its crop has reached the harvest state; otherwise the
			// plot is just left idle.
			if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSoil
			   && objectRef.GetSubObjects().Count > 0)
			{
				SCGameObject soilObj = objectRef;
				SCGameObject cropObj = SCGameObjectManager.Instance.GetGameObjectFromId(soilObj.GetSubObjects()[0]);
				SCGameEntity cropGameEntity = cropObj.GetGameEntityRef();
				
				if((int)cropObj.GetObjectState() == cropGameEntity.GetHarvestState())
				{
					// The plot takes the crop's yield multiplier before the crop is unregistered,
					// because ShowProductBasket sizes the basket from the plot's coins value.
					soilObj.SetCoinsValue(cropObj.GetCoinsValue());
					soilObj.RemoveSubObject(cropObj.GetObjectID());
					
					SCGameObjectManager.Instance.UnregisterGameObject(cropObj);
					
					if(IsSelectedAsMultiple(soilObj.GetObjectID()) == true)
					{
						// To avoid animation.
						soilObj.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime() - 2);
					}
					else
					{
						soilObj.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime());
					}
					// The basket's product is the crop's entity, shown on the plot.
					ShowProductBasket((int)soilObj.GetObjectID(), (int)cropGameEntity.GetEntityID());
				}
			}
			else if(gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeSmallTree
			        || gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeBigTree)
			{
				SCGameObject cropObj = objectRef;
				SCGameEntity cropGameEntity = cropObj.GetGameEntityRef();

				if(cropObj.GetProductCount() < cropGameEntity.GetHarvestCount ())
				{
					cropObj.SetObjectState((SCGameObjectStates)cropGameEntity.GetMatureState());
					cropObj.SetProductCount(cropObj.GetProductCount() + 1);
				}
				
				StartObject(cropObj);
				cropObj.UpdateToCurrentState();
				
				ShowProductBasket((int)cropObj.GetObjectID(), (int)cropGameEntity.GetEntityID());
			}
		}
		
		/// <summary>
		/// Adds an object to a harvest sequence. The sequence list accepts repeated IDs, but the
		/// object's own mapping keeps the sequence from its first call until CollectedTheCrop
		/// removes it.
		/// </summary>
		public void AddToHarvestList(uint inCrop, int inSeq)
		{
			if(mHarvestSeqMap.ContainsKey(inSeq) == false)
			{
				mHarvestSeqMap.Add(inSeq, new List<uint>());
			}
			
			mHarvestSeqMap[inSeq].Add(inCrop);
			
			if(mHarvestItemSeq.ContainsKey(inCrop) == false)
			{
				mHarvestItemSeq.Add(inCrop, inSeq);
			}
		}
		
		/// <summary>
		/// Called when a basket animation ends. The object leaves its sequence's waiting list but
		/// keeps its mapping, so IsSelectedAsMultiple stays true until it is collected. List.Remove
		/// takes out one occurrence only.
		/// </summary>
		public void HarvestedTheCrop(uint inCrop)
		{
			int indexSeq = -1;
			if(mHarvestItemSeq.ContainsKey(inCrop) == true)
			{
				indexSeq = mHarvestItemSeq[inCrop];
			}
			
			if(indexSeq >= 0 && mHarvestSeqMap.ContainsKey(indexSeq))
			{
				mHarvestSeqMap[indexSeq].Remove(inCrop);
			}
		}
		
		/// <summary>
		/// Removes both the object's mapping and its entry in the waiting list;
		/// CollectProductFromObject calls this on each collection.
		/// </summary>
		public void CollectedTheCrop(uint inCrop)
		{
			int indexSeq = -1;
			if(mHarvestItemSeq.ContainsKey(inCrop) == true)
			{
				indexSeq = mHarvestItemSeq[inCrop];
				mHarvestItemSeq.Remove(inCrop);
			}
			
			if(indexSeq >= 0 && mHarvestSeqMap.ContainsKey(indexSeq))
			{
				mHarvestSeqMap[indexSeq].Remove(inCrop);
			}
		}
		
		/// <summary>
		/// True for any object mapped to a non-negative sequence, which holds from AddToHarvestList
		/// until CollectedTheCrop.
		/// </summary>
		public bool IsSelectedAsMultiple(uint inCrop)
		{
			bool ret = false;
			
			int indexSeq = -1;
			if(mHarvestItemSeq.ContainsKey(inCrop) == true)
			{
				indexSeq = mHarvestItemSeq[inCrop];
			}
			
			if(indexSeq >= 0)
			{
				ret = true;
			}
			
			return ret;
		}
		
		/// <summary>
		/// Lets a plot be collected only after every member of its sequence has finished its basket
		/// animation. Example: plots A and B share sequence 5. When A's basket ends the list is [B]
		/// and A waits; when B's ends the list is empty and both pass. Unmapped objects pass, and
		/// so does everything while a tutorial is active.
		/// </summary>
		public bool IsAllCropsHarvestedInSequance(uint inCrop)
		{
			bool ret = true;
			
			if(SCTutorialManager.Instance().GetIsTutorialActive() == false)
			{
				int indexSeq = -1;
				if(mHarvestItemSeq.ContainsKey(inCrop) == true)
				{
					indexSeq = mHarvestItemSeq[inCrop];
				}
				
				if(indexSeq >= 0 && mHarvestSeqMap.ContainsKey(indexSeq))
				{
					ret = mHarvestSeqMap[indexSeq].Count == 0;
				}
			}
			
			return ret;
		}
		/// <summary>
		/// Turns a finished basket into stored ingredients, a storage popup, XP, achievement
		/// progress and possibly a collectible.
		/// </summary>
		public void CollectProductFromObject(SCGameObject inGameObject)
		{
			// Nothing happens for a null object, or when the tutorial callback for the collect
			// step returns true.
			if (inGameObject == null || SCTutorialManager.Instance().GetTutorialHandler().BackyardItemsStoreButtonTappedCallback((int)SCTutorialButtonTags.eSCBackyardItemCollect) == true)
			{
				return;
			}
			
			SCAudioManager.SC_PLAY_SFX("starchef_sfx_produce");
			
			// The object leaves its harvest sequence before anything else, even when it has no sub
			// container.
			CollectedTheCrop(inGameObject.GetObjectID());
			
			Neuron.CRenderElement eleRef = inGameObject.GetRenderElementRef();

			Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_SUB_TAG);
			if (subEleRef != null) 
			{
				// Removing the basket is what returns the object to idle; when there is no basket,
				// the design state is left as it is.
				Neuron.CRenderElement basketEle = subEleRef.ChildWithTag(SC_FARM_BASKET_TAG);
				if (basketEle != null) 
				{
					basketEle.RemoveFromParent();
					inGameObject.SetObjectDesignState (SCGameObjectDesignStates.eSCGameObjectStateIdle);
				}
				
				SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
				
				SCTiledGameEntity gameEntity = (SCTiledGameEntity)inGameObject.GetGameEntityRef();
				Neuron.CPoint tilePos = inGameObject.GetTilePosition();

				// The popup anchor is offset from the object's tile by its footprint. Example: a
				// 2x2 plot at (10,10) anchors at (8,8). A big tree uses its smaller side on both
				// axes, so a 3x5 tree at (10,10) anchors at (7,7).
				tilePos.x -= gameEntity.GetDimension().width;
				tilePos.y -= gameEntity.GetDimension().height;

				if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeBigTree){

					tilePos = inGameObject.GetTilePosition ();
					Neuron.CSize dims = gameEntity.GetDimension ();
					float factor = (dims.width < dims.height) ? dims.width : dims.height;

					tilePos.x -= factor;
					tilePos.y -= factor;
				}
				Neuron.CPoint initPoint = tileMapScene.GetTileMapInfo().PositionForTileCoord(tilePos);
				
				// Crops and trees give their yield count; a plot gives the product count that
				// ShowProductBasket stored.
				int itemCount = inGameObject.GetYieldCount();
				
				if(gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeSoil)
				{
					itemCount = inGameObject.GetProductCount();
				}
				
				Neuron.CPoint posOnScreen = tileMapScene.GetScreenPoint(initPoint);
				// A negative screen y is replaced by its absolute value.
				if(posOnScreen.y < 0)
				{
					posOnScreen.y = -posOnScreen.y;
				}

				// The popup shows the output entity set by ShowProductBasket, not the plot or tree
				// itself.
				SCGameEntity actualGameEntity = SCGameEntityManager.Instance.GetGameEntity(inGameObject.GetOutputEntityID());
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(actualGameEntity, posOnScreen, itemCount);

				// If entity is crop, we need to add to subtype which will be in ingredients.
				if(gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeSmallTree ||
				   gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeBigTree)
				{
					// Trees are stored under their own entity ID. Other objects are stored under
					// their output entity, and the first tomato collected sets the tomato flag and
					// updates the star-up goals.
					SCGameStateManager.Instance.AddAvailableIngredient(gameEntity.GetEntityID(), itemCount);
				}
				else
				{
					SCGameStateManager.Instance.AddAvailableIngredient(inGameObject.GetOutputEntityID(), itemCount);
					
					if(inGameObject.GetOutputEntityID() == (uint)SCGameEntityId.eSCGameEntityIdTomato
					   && SCUserDetailsManager.Instance.GetIsTomatoHarvested() == false)
					{
						SCUserDetailsManager.Instance.SetIsTomatoHarvested(true);
						SCUserDetailsManager.Instance.UpdatedStarUpGoals();
					}
				}

				SCUserInterfaceManager.Instance().GetUserInterfaceScene().RefreshWoodenCabinetScene();
				SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
				
				SCUserAchievementInfo achievementRef = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCGreenThumb_I);
				SCUserAchievementInfo achievementRef1 = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCGreenThumb_II);
				SCUserAchievementInfo achievementRef2 = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(SCGameCenterHeader.kGCGreenThumb_III);
				
				// Tiers II and III take tier I's value while they are still at 0; after that each
				// of the three tiers is posted with an increment of 1.
				if(achievementRef1.GetValue() == 0)
				{
					achievementRef1.SetValue(achievementRef.GetValue());
				}
				
				if(achievementRef2.GetValue() == 0)
				{
					achievementRef2.SetValue(achievementRef.GetValue());
				}
				
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCGreenThumb_I, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCGreenThumb_II, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCGreenThumb_III, 1);
				
				// Releases the cabinet room that was reserved when the harvest was ordered.
				mCountOfItemToHarvest -= (uint)itemCount;

				SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				SCUserDetailsManager.Instance.AddXP(actualGameEntity.GetXPGain());
				// To Show the XP
				Neuron.CPoint point = posOnScreen;
				// XP popup rectangle around the anchor: 62x78 offset by (-35,-60) on iPad, and
				// 48x60 offset by (-22,-28) elsewhere.
				Neuron.CRect rect = Neuron.CGeometry.CRectMake(point.x - 35.0f, point.y - 60.0f, 62.0f, 78.0f);
				if(!SCUtilities.IsDeviceIPad())
				{
					rect = Neuron.CGeometry.CRectMake(point.x - 22.0f, point.y - 28.0f, 48.0f, 60.0f);
				}
				uiScene.ShowXpCollectingAnimation(rect, actualGameEntity.GetXPGain(), true);

				// A positive ID means a harvesting collectible is available. Its counter goes up
				// by one, and it appears at the object's own tile rather than the offset anchor.
				uint collectibleId = SCCollectiblesConfigManager.Instance().CanShowCollectible(SCCollectibleTasks.eSCCollectibleHarvesting);
				if(collectibleId > 0)
				{
					SCCollectiblesConfigManager.Instance().UpdateCollectibleCount(SCCollectibleTasks.eSCCollectibleHarvesting, 1);

					tilePos = inGameObject.GetTilePosition();
					tileMapScene.ShowCollectible((int)SCCostCurrencyids.SC_COST_CURRENCY_HARVEST, 1, collectibleId, tilePos);
				}

				// Trees reset their yield multiplier after each collection, so a yield booster
				// that is no longer active does not carry over to the next product.
				if(gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeSmallTree
				   || gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeBigTree)
				{
					UpdateYield(inGameObject);
				}
			}
		}
		
		/// <summary>
		/// Animation callback: removes from its parent the element that received the segmented
		/// animation.
		/// </summary>
		public void CollectionAnimationOver(object inObj)
		{
			Neuron.CSegmentedAnimation container = (Neuron.CSegmentedAnimation)inObj;
			Neuron.CRenderElement eleRef = container.GetAnimationReceiver();
			
			eleRef.RemoveFromParent();
		}
		
		/// <summary>
		/// Starts a new harvest sequence number. It wraps from 100 back to 1, so 0 is seen only
		/// before the first call.
		/// </summary>
		public void ChangeBackYardSelectionSequence()
		{
			mHarvestOrderSequance++;
			
			if(mHarvestOrderSequance > 100)
			{
				mHarvestOrderSequance = 1;
			}
		}
		
		/// <summary>
		/// Handles a touch on a farm object and returns true only when a gardener order was issued.
		/// isTouchesEnded is true for a completed touch; isInstant is passed through to
		/// AddSeedToObject.
		/// </summary>
		public bool HandleBackYardItemSelection(int inObjectID, bool isTouchesEnded = false, bool isInstant = false)
		{
			bool ret = false;
			
			mTappedObjectID = (uint)inObjectID;
			
			SCGameObject objectRef = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectID);
			
			if(objectRef != null)
			{
				SCUtilityItem gameEntity = (SCUtilityItem)objectRef.GetGameEntityRef();
				
				if (gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeSoil)
				{
					// Empty idle plot on touch end: unless the tutorial callback returns true,
					// this opens the backyard store next to the plot and remembers the plot's tile
					// for GetAnySelectedSoilPlotPosition.
					if(objectRef.GetSubObjects().Count == 0 && objectRef.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateIdle && isTouchesEnded == true)
					{
						SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						if(uiScene != null)
						{
							if(SCTutorialManager.Instance().GetTutorialHandler().BackyardItemsStoreButtonTappedCallback((int)SCTutorialButtonTags.eSCBackyardItemSoilTapped) == false)
							{
								uiScene.HideActiveUIDialogs();
								
								Neuron.CPoint gardenerTilePos = objectRef.GetTilePosition();
								mPositionToHighlight = gardenerTilePos;
								
								SCTileMapScene tileMap = SCGameObjectManager.Instance.GetTileMapScene();
								
								Neuron.CPoint tilePos = tileMap.GetTileMapInfo().PositionForTileCoord(gardenerTilePos);
								Neuron.CPoint posOnScreen = tileMap.GetScreenPoint(tilePos);
								
								uiScene.ShowBackyardItemsScene(posOnScreen);
							}
						}
					}
					else if(objectRef.GetSubObjects().Count == 0 && objectRef.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateSelectedForPlacement)
					{
						// The price uses the same formula AddSeedToObject charges with: the seed's
						// goodies cost, reduced while the reduce-seed booster is current.
						SCGameEntity gameRef = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)mSelectedGAmeEntityID);
						
						int coinsRequired = gameRef.GetGoodiesRequired();
						int coinsAvailable = SCUserDetailsManager.Instance.GetGoodiesCount();
						
						SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
						if(boosterPackInfo.IsOfType(SCBoosterPackTypes.SC_BOOSTER_PACK_REDUCE_SEED) == true)
						{
							coinsRequired = boosterPackInfo.GetReducedValue(coinsRequired);
						}
						
						if(coinsAvailable >= coinsRequired)
						{
							Neuron.CRenderElement eleRef = objectRef.GetRenderElementRef();
							if(eleRef != null)
							{
								SCTiledGameEntity soilEntity = (SCTiledGameEntity)objectRef.GetGameEntityRef();
								
								Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
								subEleRef.SetColor(SCDefaults.SC_WHITE_COLOR);

								Neuron.CRenderElement seedContainer = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_SUB_TAG);
								
								if(seedContainer != null)
								{
									seedContainer.RemoveAllAnimations();
									seedContainer.RemoveAllChilds(false);
									seedContainer.SetIsVisible(true);
									
									// The 64x32 seed bag is centred in the sub container. Example:
									// a 128x64 container puts it at (32,16).
									Neuron.CSize containerSize = seedContainer.GetFrame().size;
									
									Neuron.CSize seedSize = Neuron.CGeometry.CSizeMake(64.0f, 32.0f);
									Neuron.CPoint seedPos = Neuron.CGeometry.CPointMake((containerSize.width - seedSize.width) / 2.0f, 
									                  (containerSize.height - seedSize.height) / 2.0f);
									
									Neuron.CRenderElement seedEle = new UnityEngine.GameObject().AddComponent<Neuron.CRenderElement>();
									seedEle.SetFrame(Neuron.CGeometry.CRectMake(seedPos.x, seedPos.y, seedSize.width, 
									                                      seedSize.height), false);
									seedEle.SetGraphics(SCUtilities.GetStringArray("assets/images/backyard/seed_bag.png"));
								    seedEle.SetTag(SC_FARM_SEED_TAG);
									seedEle.SetColor(SCDefaults.SC_WHITE_COLOR);
									
									seedContainer.AddChild(seedEle, false);
									seedEle.Release();
								}
								
								// Charges the goodies and records the seed.
								// RevertAnyGardenerRelatedUpdate finds this bag by
								// SC_FARM_SEED_TAG if the order has to be settled at once.
								AddSeedToObject((int)objectRef.GetObjectID(), (uint)mSelectedGAmeEntityID, isInstant);
								
								// The gardener's target is half the plot's width left and its full
								// height up from the plot's tile. The gardener is chosen by
								// GetGardenerIndexForTilePosition for that target.
								Neuron.CPoint tilePos = objectRef.GetTilePosition();
								tilePos.x -= soilEntity.GetDimension().width / 2.0f;
								tilePos.y -= soilEntity.GetDimension().height;
								
								Dictionary<string, object> parameters = new Dictionary<string, object>();
								parameters.Add("TileToMove", tilePos);
								
								SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
								int gardenerIndex = tileMapScene.GetGardenerIndexForTilePosition(tilePos);
								
								SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerMoveToSoil, objectRef.GetObjectID(), 
								                                               SCGardenerManager.Instance.GetFreeGardner(gardenerIndex), 0, parameters);
								
								// Being ordered for placement takes the plot out of the selected
								// set, so DonePlacingObjects and GetFreeSelectedSoilObjectCount
								// skip it.
								objectRef.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateOrderedForPlacement);
								ret = true;
							}
						}
						else
						{
							// Not enough goodies: bypass info is recorded and the out-of-currency
							// dialog opens. Its instant-buy button calls
							// OutOfCurrencyInstantBuyButtonTapped, which replays this tap.
							SCEventManager.Instance.SetBypassGlobalVariables(gameRef.GetEntityName(), (int)SCBypassPointTypes.SC_GOODIES);
							// Show Out of Currency Dialog.
							ret = false;
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyGoodies, 
							                                                                                  (uint)coinsRequired,
							                                                                                  new Neuron.CSelectorWithParam(OutOfCurrencyInstantBuyButtonTapped));
						}
					}
					else if(objectRef.GetSubObjects().Count > 0)
					{
						SCGameObject cropObj = SCGameObjectManager.Instance.GetGameObjectFromId(objectRef.GetSubObjects()[0]);
						if(cropObj != null)
						{
							SCGameEntity gameRef = cropObj.GetGameEntityRef();
							
							// A ripe crop not yet ordered can be harvested only if the cabinet can
							// hold it together with earlier reservations. Example: 40 stored + 5
							// yield + 10 reserved = 55, which fits a maximum of 60. With 20
							// reserved the total is 65, and the storage-full dialog appears
							// instead.
							if((int)cropObj.GetObjectState() == gameRef.GetHarvestState() && objectRef.GetObjectDesignState() != SCGameObjectDesignStates.eSCGameObjectStateOrderedForHarvest)
							{
								int totalHarvestCount = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
								int maxInventoryCount = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
								
								int totalToBeHarvested = (int)(totalHarvestCount + cropObj.GetYieldCount() + mCountOfItemToHarvest);
								if(totalToBeHarvested <= maxInventoryCount)
								{
									// When the tutorial callback returns true, nothing is reserved
									// and the method returns false.
									if(SCTutorialManager.Instance().GetTutorialHandler().BackyardItemsStoreButtonTappedCallback((int)SCTutorialButtonTags.eSCBackyardItemHarvestCrop) == false)
									{
										
										mCountOfItemToHarvest += (uint)cropObj.GetYieldCount();
										
										// Only calls with isTouchesEnded false join the current
										// sequence. A call on touch end is not added, and
										// IsAllCropsHarvestedInSequance then lets that plot
										// through on its own.
										if(isTouchesEnded == false)
										{
											AddToHarvestList(objectRef.GetObjectID(), mHarvestOrderSequance);
										}
										
										// Setting yellow is to notify that the soil object is selected for harvest
										Neuron.CRenderElement eleRef = cropObj.GetRenderElementRef();
										Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
										
										if(subEleRef != null)
										{
											// Items with sub-elements are tinted through them;
											// other items are tinted directly.
											if(subEleRef.GetSubElements().Count > 0)
											{
												List<Neuron.CRenderElement> subElesRef = subEleRef.GetSubElements();
												for(int j = 0; j < subElesRef.Count; j++)
												{
													Neuron.CRenderElement itemEle = subElesRef[j];
													itemEle.SetColor(SCDefaults.SC_YELLOW_COLOR);
												}
											}
											else
											{
												subEleRef.SetColor(SCDefaults.SC_YELLOW_COLOR);
											}
											
											Neuron.CRenderElement eleRef1 = objectRef.GetRenderElementRef();
											Neuron.CRenderElement subEleRef1 = eleRef1.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_SUB_TAG);
											
											if(subEleRef1 != null)
											{
												subEleRef1.RemoveAllAnimations();
												subEleRef1.RemoveAllChilds(false);
												subEleRef1.SetIsVisible(true);
												
												// The 32x32 collection marker is centred
												// horizontally and raised by the item's height plus
												// half its own height. Example: a 128x96 container
												// and an item height of 64 put it at (48,16).
												Neuron.CSize clampSize = subEleRef1.GetFrame().size;
												Neuron.CSize soilItemSize = subEleRef.GetFrame().size;
												
												Neuron.CSize seedSize = Neuron.CGeometry.CSizeMake(32.0f, 32.0f);
												Neuron.CPoint seedPos = Neuron.CGeometry.CPointMake((clampSize.width - seedSize.width) / 2.0f, 
												                                                    clampSize.height - soilItemSize.height - (seedSize.height / 2.0f));
												
												Neuron.CRenderElement seedEle = new UnityEngine.GameObject().AddComponent<Neuron.CRenderElement>();
												seedEle.SetFrame(Neuron.CGeometry.CRectMake(seedPos.x, seedPos.y, seedSize.width, 
												                                            seedSize.height), false);
												seedEle.SetGraphics(SCUtilities.GetStringArray("assets/images/backyard/collection_icon.png"));
												seedEle.SetColor(SCDefaults.SC_WHITE_COLOR);
												seedEle.SetTag(SC_FARM_COLLECT_TAG);
												
												subEleRef1.AddChild(seedEle, false);
												SCSchemaManager.Instance.LoadGuideAnimationForElement(seedEle, "guide/crop_collection_indicator_anim");
												seedEle.Release();
											}
										}
										
										// Same gardener target rule as for seeding: half the
										// plot's width left and its height up.
										Neuron.CPoint tilePos = objectRef.GetTilePosition();
										
										SCTiledGameEntity soilEntity = (SCTiledGameEntity)objectRef.GetGameEntityRef();
										tilePos.x -= soilEntity.GetDimension().width / 2.0f;
										tilePos.y -= soilEntity.GetDimension().height;
										
										Dictionary<string, object> parameters = new Dictionary<string, object>();
										parameters.Add("TileToMove", tilePos);

										SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
										int gardenerIndex = tileMapScene.GetGardenerIndexForTilePosition(tilePos);
										
										SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerHarvestCrop, objectRef.GetObjectID(), 
										                                               SCGardenerManager.Instance.GetFreeGardner(gardenerIndex), 0, parameters);
										
										// This state blocks a second order for the same plot, and
										// it tells RevertAnyGardenerRelatedUpdate to give the
										// reservation back.
										objectRef.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateOrderedForHarvest);
										
										ret = true;
									}
								}
								else
								{
									SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)SCStorageSubTypes.eSCStorageTypeWoodenCabinet, true);
								}
							}
							else if((int)cropObj.GetObjectState() < gameRef.GetHarvestState() && objectRef.GetObjectDesignState() != SCGameObjectDesignStates.eSCGameObjectStatSelectedForWatering)
							{
								if(SCTutorialManager.Instance().GetTutorialHandler().BackyardItemsStoreButtonTappedCallback((int)SCTutorialButtonTags.eSCBackyardItemPlantTapped) == false && isTouchesEnded == true)
								{
									SCUserInterfaceManager.Instance().ShowCropStatusUIWithID(cropObj.GetObjectID());
								}
							}
						}
						else
						{
							// A plot whose crop object can no longer be found drops that ID, so
							// the next tap treats the plot as empty.
							objectRef.RemoveSubObject(objectRef.GetSubObjects()[0]);
						}
					}
					else if(objectRef.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateCollectProduct)
					{
						// A plot with no crop that is still showing a basket is collected by
						// tapping it.
						CollectProductFromObject(objectRef);
					}
				}
				else if (gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeBigTree 
				         || gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSmallTree)
				{
					// Trees react only to a completed touch and do not join a harvest sequence
					// here.
					if(isTouchesEnded == true)
					{
						SCGameObject cropObj = objectRef;
						SCGameEntity gameRef = cropObj.GetGameEntityRef();

						if((int)cropObj.GetObjectState() == gameRef.GetHarvestState() 
						   && cropObj.GetObjectDesignState() != SCGameObjectDesignStates.eSCGameObjectStateOrderedForHarvest)
						{
							// Same cabinet check as for plots, but with no tutorial step before
							// the reservation.
							int totalHarvestCount = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
							int maxInventoryCount = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
							
							int totalToBeHarvested = (int)(totalHarvestCount + cropObj.GetYieldCount() + mCountOfItemToHarvest);
							if(totalToBeHarvested <= maxInventoryCount)
							{
								mCountOfItemToHarvest += (uint)cropObj.GetYieldCount();

								// Setting yellow is to notify that the soil object is selected for harvest
								Neuron.CRenderElement eleRef = cropObj.GetRenderElementRef();
								Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
								
								if(subEleRef != null)
								{
									// Detail-schema trees have one more level of elements, so each
									// sub-element is tinted through its own children when it has
									// any.
									if(gameEntity.UsesDetailSchema() == true)
									{
										List<Neuron.CRenderElement> subEles = subEleRef.GetSubElements();
										
										for(int i = 0; i < subEles.Count; i++)
										{
											if(subEles[i] != null && subEles[i].GetSubElements().Count > 0)
											{
												List<Neuron.CRenderElement> subElesRef = subEles[i].GetSubElements();
												for(int j = 0; j < subElesRef.Count; j++)
												{
													Neuron.CRenderElement itemEle = subElesRef[j];
													itemEle.SetColor(SCDefaults.SC_YELLOW_COLOR);
												}
											}
											else
											{
												subEles[i].SetColor(SCDefaults.SC_YELLOW_COLOR);
											}
										}
									}
									else
									{
										if(subEleRef.GetSubElements().Count > 0)
										{
											List<Neuron.CRenderElement> subElesRef = subEleRef.GetSubElements();
											for(int j = 0; j < subElesRef.Count; j++)
											{
												Neuron.CRenderElement itemEle = subElesRef[j];
												itemEle.SetColor(SCDefaults.SC_YELLOW_COLOR);
											}
										}
										else
										{
											subEleRef.SetColor(SCDefaults.SC_YELLOW_COLOR);
										}
									}

									Neuron.CRenderElement eleRef1 = cropObj.GetRenderElementRef();
									Neuron.CRenderElement subEleRef1 = eleRef1.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_SUB_TAG);
									
									if(subEleRef1 != null)
									{
										subEleRef1.RemoveAllAnimations();
										subEleRef1.RemoveAllChilds(false);
										subEleRef1.SetIsVisible(true);
										
										Neuron.CSize clampSize = subEleRef1.GetFrame().size;
										
										Neuron.CSize itemSize = subEleRef.GetFrame().size;
										
										// The marker is centred horizontally at the bottom of the
										// sub container. Example: a 96x128 container puts it at
										// (32,96).
										Neuron.CSize seedSize = Neuron.CGeometry.CSizeMake(32.0f, 32.0f);
										Neuron.CPoint seedPos = Neuron.CGeometry.CPointMake((clampSize.width - seedSize.width) / 2.0f, 
										                                                    clampSize.height - seedSize.height);
										
										Neuron.CRenderElement seedEle = new UnityEngine.GameObject().AddComponent<Neuron.CRenderElement>();
										seedEle.SetFrame(Neuron.CGeometry.CRectMake(seedPos.x, seedPos.y, seedSize.width, 
										                                            seedSize.height), false);
										seedEle.SetGraphics(SCUtilities.GetStringArray("assets/images/backyard/collection_icon.png"));
										seedEle.SetColor(SCDefaults.SC_WHITE_COLOR);
										seedEle.SetTag(SC_FARM_COLLECT_TAG);
										
										subEleRef1.AddChild(seedEle, false);
										SCSchemaManager.Instance.LoadGuideAnimationForElement(seedEle, "guide/crop_collection_indicator_anim");
										seedEle.Release();
									}
								}
								
								// The gardener's target depends on tree size and facing. Example,
								// a 4x4 tree at (10,10): big and unflipped gives (8,6), big and
								// flipped gives (12,9). A small tree gives (11,8) when flipped and
								// (8,11) when not.
								Neuron.CPoint tilePos = cropObj.GetTilePosition();
								
								SCTiledGameEntity soilEntity = (SCTiledGameEntity)cropObj.GetGameEntityRef();

								if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeBigTree) 
								{
									if(cropObj.GetIsObjectFlipped()) 
									{
										// Backward flipped tile
										tilePos.x += (float)soilEntity.GetDimension().height / 2.0f;
										tilePos.y -= Mathf.Floor((float)soilEntity.GetDimension ().width / 4.0f);
									}
									else
									{
										tilePos.x -= Mathf.Floor((float)soilEntity.GetDimension ().width / 2.0f);
										tilePos.y -= soilEntity.GetDimension().height;
									}

								} else if(cropObj.GetIsObjectFlipped()) 
								{
									// Backward flipped tile
									tilePos.x += 1;
									tilePos.y -= (float)soilEntity.GetDimension().width / 2.0f;

								} else {
									// default tile position
									tilePos.x -= (float)soilEntity.GetDimension().width / 2.0f;
									tilePos.y += 1;
								}

								Dictionary<string, object> parameters = new Dictionary<string, object>();
								parameters.Add("TileToMove", tilePos);
								SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
								int gardenerIndex = tileMapScene.GetGardenerIndexForTilePosition(tilePos);
								
								SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerHarvestCrop, cropObj.GetObjectID(), 
								                                               SCGardenerManager.Instance.GetFreeGardner(gardenerIndex), 0, parameters);
								
								objectRef.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateOrderedForHarvest);
								
								ret = true;
							}
							else
							{
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)SCStorageSubTypes.eSCStorageTypeWoodenCabinet, true);
							}
						}
						else if(cropObj.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateCollectProduct)
						{
							// Tapping a tree's basket collects it. A tree that has given its full
							// harvest count then withers.
							CollectProductFromObject(cropObj);
							
							if(cropObj.GetProductCount() >= gameRef.GetHarvestCount())
							{
								cropObj.SetObjectState((SCGameObjectStates)gameRef.GetWitherState ());
							}
							
							cropObj.UpdateToCurrentState();
						}
						else if((int)cropObj.GetObjectState() == gameRef.GetWitherState())
						{
							// A withered tree with fewer than 4 waterings opens the watering
							// scene. If a help request for it has been served, a blast animation
							// plays on it first. At 4 waterings UpdateBackYard revives the tree.
							int wateringCount = cropObj.GetWateringCount();
							
							if(wateringCount < 4)
							{
								SCHelpRequest helpReq = SCHelpRequestManager.Instance.GetHelpRequestFor(cropObj.GetObjectID(), 0, 0);
								if(helpReq != null && helpReq.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed)
								{
									SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialAnimForElement(cropObj.GetRenderElementRef(), 
									                                                                                    "terrain/blast_anim", string.Empty, null);
								}
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowWateringAddingScene(cropObj.GetObjectID());
							}
						}
						else if((int)cropObj.GetObjectState() < gameRef.GetHarvestState())
						{
							// A tree that is still growing opens the crop status view.
							SCUserInterfaceManager.Instance().ShowCropStatusUIWithID(cropObj.GetObjectID());
						}
					}
				}
			}
			
			return ret;
		}
		
		/// <summary>
		/// Enters seeding mode for the chosen seed. Every empty idle plot is tinted light yellow
		/// and marked selected for placement; plots with crops, or in any other state, are left
		/// alone.
		/// </summary>
		public void PrepareToPlaceObject(SCGameEntityTypes inGameEntityType, int inGameEntityID)
		{
			mSelectedGameEntityType = inGameEntityType;
			mSelectedGAmeEntityID = inGameEntityID;
			
			List<SCGameObject> soilObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 
			                                                                                     SCFarmItemTypes.eSCFarmItemTypeSoil);
			for(int loop = 0; loop < soilObjs.Count; loop++)
			{
				if(soilObjs[loop].GetSubObjects().Count == 0 && soilObjs[loop].GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateIdle)
				{
					Neuron.CRenderElement eleRef = soilObjs[loop].GetRenderElementRef();
					Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
					if(subEleRef != null)
					{
						subEleRef.SetColor(SCDefaults.SC_LIGHT_YELLOW_COLOR);
					}
					
					soilObjs[loop].SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateSelectedForPlacement);
				}
			}
		}
		
		public bool IsPreparedForSeeding()
		{
			// Returns false during tutorial 20 whatever is selected; otherwise it returns true
			// while a farm item with a positive ID is selected.
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true
			   && SCTutorialManager.Instance().GetCurrentTutorialNumber() == (uint)SCTutorialNumbers.eSCTutorial20)
			{
				return false;
			}
			
			bool ret = false;
			
			ret = (mSelectedGameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && mSelectedGAmeEntityID > 0);
			return ret;
		}

		/// <summary>
		/// Leaves seeding mode. Empty plots that are still only selected go back to white and idle,
		/// while plots already ordered keep their order. The gardener from GetFreeGardner(0) is
		/// sent to the default tile, and the selection is cleared.
		/// </summary>
		public void DonePlacingObjects()
		{
			List<SCGameObject> soilObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 
			                                                                                     SCFarmItemTypes.eSCFarmItemTypeSoil);
			for(int loop = 0; loop < soilObjs.Count; loop++)
			{
				if(soilObjs[loop].GetSubObjects().Count == 0 && soilObjs[loop].GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateSelectedForPlacement)
				{
					Neuron.CRenderElement eleRef = soilObjs[loop].GetRenderElementRef();
					Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
					if(subEleRef != null)
					{
						subEleRef.SetColor(SCDefaults.SC_WHITE_COLOR);
					}
					
					soilObjs[loop].SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
				}
			}

			// Move gardener to default position
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("TileToMove", SCDefaults.SC_GARDENER_DEFAULT_POS);
			
			SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToTile, 0, SCGardenerManager.Instance.GetFreeGardner(0), 0, parameters);
			
			mSelectedGameEntityType = SCGameEntityTypes.eSCGameEntityTypeNone;
			mSelectedGAmeEntityID = 0;
		}
		
		/// <summary>
		/// Puts an animated basket on the object's sub container and marks the object
		/// collect-product. Nothing happens if the object has no sub container.
		/// </summary>
		public void ShowProductBasket(int inCropObjectID, int inProductEntityID)
		{
			SCGameObject cropObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inCropObjectID);
			
			Neuron.CRenderElement eleRef = cropObj.GetRenderElementRef();
			Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_SUB_TAG);
			
			if(subEleRef != null)
			{
				cropObj.SetOutputEntityID((uint)inProductEntityID);

				SCGameEntity productEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inProductEntityID);
				// The basket's yield is the product's capacity factor times the object's coins
				// value, with a value of 0 or less counting as 1. Example: capacity 3 and coins
				// value 2 give 6. Only non-tree products store this as the product count; trees
				// keep the count HarvestTheCropFromObject set.
				uint yield = (uint)(productEntity.GetCapacityFactor() * (cropObj.GetCoinsValue() > 0 ? cropObj.GetCoinsValue() : 1));

				// If crop, do not change product count here.
				if(productEntity.GetEntitySubType () != SCFarmItemTypes.eSCFarmItemTypeSmallTree &&
				   productEntity.GetEntitySubType () != SCFarmItemTypes.eSCFarmItemTypeBigTree)
				{
					cropObj.SetProductCount((int)yield);
				}
				
				subEleRef.SetIsVisible(true);
				subEleRef.RemoveAllChilds(false);
				subEleRef.RemoveAllAnimations();
				
				Neuron.CSize containerSize = subEleRef.GetFrame().size;
				
				Neuron.CRenderElement basketEle = new UnityEngine.GameObject().AddComponent<Neuron.CRenderElement>();
				basketEle.SetTag(SC_FARM_BASKET_TAG);
				
				// An 80x80 basket placed at half the container's width and 30% of its height.
				Neuron.CSize basketSize = Neuron.CGeometry.CSizeMake(80.0f, 80.0f);
				Neuron.CPoint basketPos = Neuron.CGeometry.CPointMake(containerSize.width * 0.5f, containerSize.height * 0.3f);
				
				basketEle.SetFrame(Neuron.CGeometry.CRectMake(basketPos.x, basketPos.y, basketSize.width, 
				                                          basketSize.height), false);
				
				subEleRef.AddChild(basketEle, false);
				
				string imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeFarmItems, (int)SCFarmItemTypes.eSCFarmItemTypeSoil);
				
				SCGameEntity gameEntity = cropObj.GetGameEntityRef ();
				// The animation's images are looked up in the ingredient image path under the
				// product's ingredient image name.
				string lookupPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
				if(productEntity != null)
				{
					lookupPath += ("/" + productEntity.GetIngredientImageName());
				}
				
				string assetPath = SCGameEntityManager.Instance.GetAssetPath(SCGameEntityTypes.eSCGameEntityTypeFarmItems, (int)SCFarmItemTypes.eSCFarmItemTypeSoil);

				SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();

				string animName = string.Empty;

				// Only small trees use the tree collection animation; every other object, big
				// trees included, uses the crop one.
				if(gameEntity.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeSmallTree)
				{
					animName = assetPath+"/tree_collection_anim";
				}
				else
				{
					animName = assetPath+"/crop_collection_anim";
				}
				
				// The object is stored on the basket so that BasketCollectionAnimationEnded can
				// find it. The z-order rises by 20 over the basket's own value.
				basketEle.SetInfo(cropObj);
				basketEle.SetZOrder(basketEle.GetZorder() + 20);
				Neuron.CAnimatorHelper animName1 = SCSchemaManager.Instance.LoadAnimationForElement(basketEle, tileMapScene.renderScene, animName, 
				                                                                                  lookupPath, imagePath, false, 0, 
				                                                                                  new Neuron.AniamtionSelector(BasketCollectionAnimationEnded));
				basketEle.Release();
				animName1.AlwaysPlay = true;
				
				// UpdateBackYard and taps check for this state before collecting the object.
				cropObj.SetObjectDesignState (SCGameObjectDesignStates.eSCGameObjectStateCollectProduct);
			}
		}
		
		/// <summary>
		/// Runs when a basket animation ends. It stops the animator, finds the object from the
		/// element's info or its parent's, and removes the object from its sequence's waiting list.
		/// A tree that has reached its harvest count withers and is collected at once; other trees
		/// keep their basket until it is tapped or until UpdateBackYard collects it.
		/// </summary>
		public void BasketCollectionAnimationEnded(UnityEngine.Object inObj)
		{
			Neuron.CRenderElement eleRef = (Neuron.CRenderElement)inObj;
			
			Animator anim = eleRef.gameObject.GetComponent<Animator>();
			anim.Stop();
			SCGameObject cropObj = (SCGameObject)eleRef.GetInfo();
			if(cropObj == null) {
				cropObj = (SCGameObject)eleRef.m_ParentElement.GetInfo();
			}
			if(cropObj != null)
			{
				HarvestedTheCrop(cropObj.GetObjectID());
				SCGameEntity gameRef = cropObj.GetGameEntityRef();

				if(gameRef.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeSmallTree
				   || gameRef.GetEntitySubType () == SCFarmItemTypes.eSCFarmItemTypeBigTree)
				{
					SCGameObject objectRef = cropObj;
					SCGameEntity gameEntity = objectRef.GetGameEntityRef();

					if(objectRef.GetProductCount() >= gameEntity.GetHarvestCount())
					{
						objectRef.SetObjectState((SCGameObjectStates)gameEntity.GetWitherState());

						CollectProductFromObject(objectRef);
					}

					objectRef.UpdateToCurrentState();
				}
			}
		}
		
		/// <summary>
		/// Replays the remembered tap as a completed, instant one once the dialog's instant-buy
		/// button is pressed.
		/// </summary>
		public void OutOfCurrencyInstantBuyButtonTapped(object inObj)
		{
			HandleBackYardItemSelection((int)mTappedObjectID, true, true);
		}
		
		/// <summary>
		/// Schedules one local notification per crop or tree type that is still growing. Each
		/// notification fires when the slowest object of that type is ready.
		/// </summary>
		public void AddAnyBackYardLocalNotification()
		{
			double curTime = SCGameTimeManager.Instance().GetCurrentTime();
			List<SCGameObject> allObjs = new List<SCGameObject>();
			
			// Get ready to harvest info
			Dictionary<string, SCLocalNotifCropInfo> readyToHarvestData = new Dictionary<string, SCLocalNotifCropInfo>();
			
			List<SCGameObject> tempObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 
			                                                                                        SCFarmItemTypes.eSCFarmItemTypeSmallCrop);
			allObjs.InsertRange(0, tempObjs);
			
			tempObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeBigCrop);
			allObjs.InsertRange(0, tempObjs);

			tempObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeSmallTree);
			allObjs.InsertRange(0, tempObjs);

			tempObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCFarmItemTypes.eSCFarmItemTypeBigTree);
			allObjs.InsertRange(0, tempObjs);
			
			for(int loop = 0; loop < allObjs.Count; loop++)
			{
				SCGameObject cropObj = allObjs[loop];
				
				if(cropObj != null && cropObj.GetObjectStateStartTime() > 0)
				{
					SCGameEntity entity = cropObj.GetGameEntityRef();
					
					double timeDiff = curTime - cropObj.GetObjectStateStartTime();
					int maxTime = GetTime(cropObj);
					// Only objects with time still to go are counted. The remaining time uses
					// GetTime, so booster offsets are included.
					if(timeDiff < maxTime)
					{
						double remTime = maxTime - timeDiff;
						
						// Entries are grouped by entity name, keeping the largest remaining time
						// and a count. Example: two tomatoes with 120 and 300 left give one entry
						// with count 2 and time 300. The value is written back, so the update
						// holds even if the info type is a struct.
						if(readyToHarvestData.ContainsKey(entity.GetEntityName()) == true)
						{
							SCLocalNotifCropInfo cropInfo = readyToHarvestData[entity.GetEntityName()];
							if(remTime > cropInfo.mRemTime)
							{
								cropInfo.mRemTime = remTime;
							}
							cropInfo.mCount += 1;
							
							readyToHarvestData[entity.GetEntityName()] = cropInfo;
						}
						else
						{
							SCLocalNotifCropInfo cropInfo = new SCLocalNotifCropInfo();
							cropInfo.mRemTime = remTime;
							cropInfo.mCount = 1;
							
							readyToHarvestData.Add(entity.GetEntityName(), cropInfo);
						}
					}
				}
			}
			
			foreach(KeyValuePair<string, SCLocalNotifCropInfo> pair in readyToHarvestData)
			{
				// A single object uses the single-item text with the entity's localized name;
				// several objects use the all-ready text with the name key plus "_MUL". When the
				// lookup returns the key itself, the text counts as missing and no notification is
				// made.
				if(pair.Value.mCount == 1)
				{
					string allStageText = CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTI_RDY_TO_HARVEST");
					if(allStageText != "LOC_NOTI_RDY_TO_HARVEST")
					{
						SCLocalNotificationManager.Instance.GenerateLocalNotification(Neuron.CUtilities.CStringWithFormat(allStageText, CLocalizationManager.Instance().GetLocalizedStringForKey(pair.Key)),
						                                                              pair.Value.mRemTime, 0);
					}
				}
				else
				{
					string allStageText = CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTI_ALL_RDY_TO_HARVEST");
					string tempKey = pair.Key + "_MUL";
			
					if(allStageText != "LOC_NOTI_ALL_RDY_TO_HARVEST")
					{
						SCLocalNotificationManager.Instance.GenerateLocalNotification(Neuron.CUtilities.CStringWithFormat(allStageText, 
						                                                                                                  CLocalizationManager.Instance().GetLocalizedStringForKey(tempKey)), pair.Value.mRemTime, 0);
					}
				}
			}
		}
		
		/// <summary>
		/// This settles every in-progress gardener order at once. Pending baskets are collected,
		/// seed bags are planted and ordered harvests are called off (their markers removed, their
		/// reserved cabinet room given back), then every object goes back to idle.
		/// </summary>
		public void RevertAnyGardenerRelatedUpdate()
		{
			// Plots are inserted last, so they come first, followed by big trees, small trees, big
			// crops and small crops. The list is built before anything is planted, so crops
			// created below by SeedTheCropToObject are not visited.
			List<SCGameObject> objects = new List<SCGameObject>();
			
			List<SCGameObject> tempObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 
			                                                                                        SCFarmItemTypes.eSCFarmItemTypeSmallCrop);
			objects.InsertRange(0, tempObjs);
			
			tempObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 
			                                                                       SCFarmItemTypes.eSCFarmItemTypeBigCrop);
			objects.InsertRange(0, tempObjs);

			tempObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 
			                                                                       SCFarmItemTypes.eSCFarmItemTypeSmallTree);
			objects.InsertRange(0, tempObjs);

			tempObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 
			                                                                       SCFarmItemTypes.eSCFarmItemTypeBigTree);
			objects.InsertRange(0, tempObjs);

			tempObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 
			                                                                        SCFarmItemTypes.eSCFarmItemTypeSoil);
			objects.InsertRange(0, tempObjs);

			for(int loop = 0; loop < objects.Count; loop++)
			{
				SCGameObject objectRef = objects[loop];
				
				Neuron.CRenderElement eleRef = objectRef.GetRenderElementRef();
				if(eleRef != null)
				{
					// Highlighted plots only need their tint removed, since every object is set
					// idle below.
					if(objectRef.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateSelectedForPlacement)
					{
						Neuron.CRenderElement subEleRef = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
						if(subEleRef != null)
						{
							subEleRef.SetColor(SCDefaults.SC_WHITE_COLOR);
						}
					}
					else if(objectRef.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateCollectProduct)
					{
						// A pending basket is collected now. A plot's start time is cleared so
						// that UpdateBackYard does not collect it a second time.
						CollectProductFromObject(objectRef);

						if(objectRef.GetGameEntityRef().GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSoil)
						{
							objectRef.SetObjectStateStartTime(0);
						}
					}
					else if(objectRef.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateOrderedForHarvest)
					{
						// The harvest is called off, so the yield it reserved in the cabinet is
						// given back. A plot's yield is its crop's.
						SCGameObject cropObj = (objectRef.GetSubObjects().Count > 0) ? SCGameObjectManager.Instance.GetGameObjectFromId(objectRef.GetSubObjects()[0]) : objectRef;
						mCountOfItemToHarvest -= (uint)cropObj.GetYieldCount();
					}
					
					// The reset to idle happens before the seed check; SeedTheCropToObject also
					// sets the plot idle.
					objectRef.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
					
					Neuron.CRenderElement subEleRef1 = eleRef.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_SUB_TAG);
					if(subEleRef1 != null)
					{
						// A seed bag still on the plot means the seed was charged but not planted,
						// so the crop is planted at once from the recorded seed.
						Neuron.CRenderElement seedContainer = subEleRef1.ChildWithTag(SC_FARM_SEED_TAG);
						if(seedContainer != null)
						{
							seedContainer.RemoveFromParent();
							
							SeedTheCropToObject((int)objectRef.GetObjectID());
						}
						
						// A leftover collection marker is removed without collecting anything.
						Neuron.CRenderElement collContainer = subEleRef1.ChildWithTag(SC_FARM_COLLECT_TAG);
						if(collContainer != null)
						{
							collContainer.RemoveFromParent();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the tile of the last tapped empty plot once and then clears it. Otherwise it
		/// returns the present tile coordinate of the first empty idle plot, or failing that the
		/// fixed fallback point.
		/// </summary>
		public Neuron.CPoint GetAnySelectedSoilPlotPosition()
		{
			Neuron.CPoint point = Neuron.CGeometry.CPointMake(105, 73);
			
			if(Neuron.CGeometry.CPointEqualToPoint(mPositionToHighlight, Neuron.CGeometry.CPointZero) == false)
			{
				point = mPositionToHighlight;
				mPositionToHighlight = Neuron.CGeometry.CPointZero;
			}
			else
			{
				List<SCGameObject> soilObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 
				                                                                                        SCFarmItemTypes.eSCFarmItemTypeSoil);
				foreach(SCGameObject inObject in soilObjs)
				{
					
					if(inObject.GetSubObjects().Count == 0 && inObject.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateIdle)
					{
						point = inObject.GetPresentTileCoordinate();
						break;
					}
				}
			}

			return point;
		}
		
		/// <summary>
		/// Pauses and then unpauses the gardener manager in a single call. The only effect is
		/// whatever SetIsPaused does on those two transitions.
		/// </summary>
		public void CompletePendingTasksForSave()
		{
			// Update Gardner variables
			SCGardenerManager.Instance.SetIsPaused(true);
			SCGardenerManager.Instance.SetIsPaused(false);
		}

		/// <summary>
		/// Total growth time for an object. It is the build time, or the harvest time for a tree
		/// that already has products, plus the object's own offset, which is negative under the
		/// lemon booster. Example: build time 600 with an offset of -150 gives 450. A null object
		/// gives 0.
		/// </summary>
		public int GetTime(SCGameObject inGameObject)
		{
			int ret = 0;
			if(inGameObject != null)
			{
				SCUtilityItem gameEntity = (SCUtilityItem)inGameObject.GetGameEntityRef();
				
				ret = gameEntity.GetBuildTime();
				
				if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSmallTree || gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeBigTree)
				{
					if(inGameObject.GetProductCount() > 0)
					{
						ret = gameEntity.GetHarvestTime();
					}
				}
				ret += inGameObject.GetTime();
			}
			
			return ret;
		}
		
		/// <summary>
		/// Restarts an object's timer at now and sets its time offset. Under an active lemon
		/// booster the offset is minus multiplier percent of the base time, truncated toward zero;
		/// otherwise it is 0. Example: a base time of 600 and multiplier 25 give -150. Trees that
		/// already have products use the harvest time as the base.
		/// </summary>
		public void StartObject(SCGameObject inGameObject)
		{
			if(inGameObject != null)
			{
				inGameObject.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime());

				SCUtilityItem gameEntity = (SCUtilityItem)inGameObject.GetGameEntityRef();
				int time = gameEntity.GetBuildTime();

				if(gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeSmallTree || gameEntity.GetEntitySubType() == SCFarmItemTypes.eSCFarmItemTypeBigTree)
				{
					if(inGameObject.GetProductCount() > 0)
					{
						time = gameEntity.GetHarvestTime();
					}
				}
				
				SCUserBoosterPackInfo currentBoosterPack = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
				if(currentBoosterPack.IsActive() == true && currentBoosterPack.IsOfType(SCBoosterPackTypes.SC_BOOSTER_PACK_LEMON) == true)
				{
					inGameObject.SetTime((int)(-(time * currentBoosterPack.GetMultiplier() / 100.0f)));
				}
				else
				{
					inGameObject.SetTime(0);
				}
			}
		}
		
		/// <summary>
		/// The coins value acts as the yield multiplier: the multiplier of an active yield booster,
		/// otherwise 1. ShowProductBasket multiplies the product's capacity factor by it.
		/// </summary>
		public void UpdateYield(SCGameObject inGameObject)
		{
			if(inGameObject != null)
			{
				SCUserBoosterPackInfo currentBoosterPack = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
				if(currentBoosterPack.IsActive() == true && currentBoosterPack.IsOfType(SCBoosterPackTypes.SC_BOOSTER_PACK_YIELD) == true)
				{
					inGameObject.SetCoinsValue(currentBoosterPack.GetMultiplier());
				}
				else
				{
					inGameObject.SetCoinsValue(1);
				}
			}
		}

		// This method will modify timings according to booster pack.
		public void UpdateObject(SCGameObject inGameObject)
		{
			// Applies a booster to an object already in progress. Lemon shortens only the
			// remaining time. Example: GetTime 600 with 200 elapsed leaves 400, and multiplier 25
			// lowers the offset by 100. An object whose timer is not running, or that has no time
			// left, is unchanged.
			SCUserBoosterPackInfo currentBoosterPack = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
			if(currentBoosterPack.IsActive() == true && currentBoosterPack.IsOfType(SCBoosterPackTypes.SC_BOOSTER_PACK_LEMON) == true)
			{
				if(inGameObject.GetObjectStateStartTime() > 0)
				{
					int time = GetTime(inGameObject);
				
					int remTotalTime = time - (int)(SCGameTimeManager.Instance().GetCurrentTime() - inGameObject.GetObjectStateStartTime());
					if(remTotalTime > 0)
					{
						inGameObject.SetTime((int)(inGameObject.GetTime() - remTotalTime * currentBoosterPack.GetMultiplier() / 100.0));
					}
				}
			}

			// Yield multiplies the current coins value, with 0 or less counting as 1. Each call
			// multiplies again, so repeated calls compound, unlike UpdateYield, which sets the
			// value outright.
			if(currentBoosterPack.IsActive() == true && currentBoosterPack.IsOfType(SCBoosterPackTypes.SC_BOOSTER_PACK_YIELD) == true)
			{
				inGameObject.SetCoinsValue( ((inGameObject.GetCoinsValue() > 0) ? inGameObject.GetCoinsValue() : 1) * currentBoosterPack.GetMultiplier());
			}
		}
	}
}
