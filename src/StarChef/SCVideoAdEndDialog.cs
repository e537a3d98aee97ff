/*
 * Runs the dialog shown after a video ad: it picks the reward to offer, draws its icon and amount,
 * and credits that reward when a button is pressed. SetVideoAdType must be called before the
 * dialog's setup callback, because SetupScene and CreditRewardForWatchingVideoAd both branch on
 * the stored ad type. SetupScene calls GetRandomReward, which uses GetRewardType and
 * GetIngredientOrCoinReward to fill the shared reward type, count and item id fields.
 * GiftRandomReward, called from the credit step, reads those same fields, so the reward shown is
 * the reward granted. The per-type totals that GiftRandomReward adds to are what GetRewardType
 * reads back, which steers later picks toward less-used types.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCVideoAdEndDialog : MonoBehaviour {
		
		internal CRenderElement	renderElement;
		internal SCDialogScene	dialogScene;
		
		/// <summary>
		/// Ad type set by SetVideoAdType and 0 until then; SetupScene, GetRandomReward,
		/// GiftRandomReward and the credit step compare it against the handler's scene constants.
		/// </summary>
		private int mVideoAdType;
		/// <summary>
		/// Reward type picked for this dialog, or -1 while nothing has been picked; it is set
		/// during SetupScene and read back when crediting, so setup has to run first.
		/// </summary>
		private int mRandomRwdtype;
		/// <summary>
		/// Amount of the picked reward; it is passed to the collect dialog, to the reward events
		/// and to the per-type totals.
		/// </summary>
		private int mRandomRwdCount;
		/// <summary>
		/// Chef hat id, or game entity id for item and ingredient rewards; it keeps its old value
		/// when a branch does not set it, and 0 means no item.
		/// </summary>
		private int mRandomRwdItemId;
		
//***********************************************************************************//
// SCVideoAdEndDialog. Methods starts
//***********************************************************************************//
		
		public void SetVideoAdType(int inType)
		{
			mVideoAdType = inType;
		}
		
		private int GetVideoAdType()
		{
			return mVideoAdType;
		}
		
		private void Awake() {
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			
			// Hands SetupScene to the dialog scene as its setup callback; SetupScene in turn runs
			// the scene's own setup before filling in this dialog.
			dialogScene.m_SetupScene = SetupScene;
			
			mVideoAdType = 0;
			
			// -1 marks that no reward type has been picked; SetupScene relies on it to recognise
			// the cash path, which never sets a type.
			mRandomRwdtype = -1;
			mRandomRwdCount  = 0;
			mRandomRwdItemId  = 0;
		}
	
		public void SetupScene() {	
			dialogScene.SetupScene();
			
			CTextImageElement textElement;

			//Header
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialogText_Header, true);
			
			//Desc
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialogText_Desc, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "vid_ad_end_dec"); 
			
			//Ply Button
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialogText_PlayBtn, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "vid_ad_end_ply"); 
			
			//Csh Button
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialogText_CashBtn, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "vid_ad_end_csh"); 
			
			CRenderElement sparkleIconElement = renderElement.ChildWithTag((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialogControl_SparkleRateButton);
			CAnimatorHelper sparkleAnimator = SCSchemaManager.Instance.LoadAnimationForElement(
				sparkleIconElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/star_glow_anim", 
				string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
			sparkleAnimator.AlwaysPlay = true;
			
			//setting icon
			CRenderElement iconElement = renderElement.ChildWithTag((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialog_Icon);
			// Cleared before the reward branches set new graphics; a branch that sets nothing,
			// such as an item whose entity is not found, leaves the icon without its previous
			// graphics.
			iconElement.ClearGraphics();
			
			int rewCount = 0;
			
			CRenderElement indicatorImg = renderElement.ChildWithTag((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialog_UnlimitedIndicater);
			indicatorImg.SetIsVisible(false);
				
			List<string> pathList = new List<string>();
			
			bool isAdsShownLessThanMax = false;
			// True only when no ingredient-scene ad has been credited today;
			// CreditRewardForWatchingVideoAd pays cash exactly when that count reaches 1 after its
			// increment, so this branch shows the cash reward that view will receive.
			if (SCUserDetailsManager.Instance.GetSuperSonicAddCountPerDay() == 0)
			{
				isAdsShownLessThanMax = true;
			}
			// Store placement takes precedence over the ad type: the reward is always goodies,
			// sized by the store table for the user's level, and the credit step later grants it
			// from these fields.
			if (SCUserDetailsManager.Instance.GetVideoAdPlacement() == SCTapjoyHandler.SUPERSONIC_STORE_KITCHEN_SCENE)
			{
				mRandomRwdtype = SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_GOODY;
				rewCount = mRandomRwdCount = SCVideoRewardConfigManager.Instance().GetStoreGoodyRwdCntForLvl((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
			} 
			else if (mVideoAdType == SCTapjoyHandler.SUPERSONIC_INGREDIENT_REWARD_SCENE
				&& isAdsShownLessThanMax) 
			{
				// Cash path: the icon path is queued here but mRandomRwdtype is left alone, so the
				// -1 check below is what draws it.
				pathList.Add("assets/images/ui_graphics/in_app_scene/cash_pack_0004.png");
				rewCount = SCFestiveRewardConfigManager.Instance.GetVideoRewardCashCount();
			}
			else
			{
				// Fills the type, count and item id fields; the final type can differ from the
				// first one drawn, because of storage or chef hat fallbacks.
				GetRandomReward();
				rewCount = mRandomRwdCount;
			}
			// Holds when no branch has picked a type, as on the cash path after Awake; the path
			// list then holds only the cash pack image.
			if (mRandomRwdtype == -1)
			{
				iconElement.SetGraphics(pathList);
			}
			if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_COINS)
			{
				pathList.Add("assets/images/ui_graphics/in_app_scene/coin_pack_0003.png");
				iconElement.SetGraphics(pathList);
			}
			else if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_GOODY)
			{
				pathList.Add("assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png");
				iconElement.SetGraphics(pathList);
			}
			else if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_CHEFHAT)
			{
				// An unknown chef hat id leaves the path list empty, so the icon gets no image.
				SCChefHatsInfo chefHatInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(mRandomRwdItemId);
				if (chefHatInfo != null)
				{
					pathList.Add(chefHatInfo.GetIconPath());
				}
				iconElement.SetGraphics(pathList);
			}
			else if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_ITEMS)
			{
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mRandomRwdItemId);
				
				// Earlier child elements are removed before this branch may fill a recipe item
				// into the icon.
				iconElement.RemoveAllChilds();
				
				if (gameEntity != null)
				{
					  if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
					{
						iconElement.SetColor(SCDefaults.SC_CLEAR_COLOR);//Hide parent
						SCGameObjectManager.Instance.FillItemForElement(iconElement,SCGameEntityTypes.eSCGameEntityTypeRecipe, 
							(int)gameEntity.GetEntityID(), true, true);
					}
					else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems ||
						gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
					{
						// Farm items and ingredients both use the ingredient image folder, joined
						// to the entity's image name with a slash.
						string ingrpath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients);
						string finalPath = ingrpath + "/" + gameEntity.GetIngredientImageName();
						List<string> imgPathList = new List<string>();
						imgPathList.Add(finalPath);
						iconElement.SetGraphics(imgPathList);
					}
				}
			}
			
			//For New Dialog		
			int tapjoyVidViewCount = SCGameVariablesConfigManager.Instance().GetTapjoyAdCountPerDay();
			// The daily limit is the configured SuperSonic count plus the Tapjoy count, for
			// example 3 plus 2 gives 5.
			int ssVidViewCount = SCGameVariablesConfigManager.Instance().GetSuperSonicAddCountPerday();
			ssVidViewCount += tapjoyVidViewCount;
			
			// When the user's three daily view counters add up to one less than that limit (4 in
			// the example), the description switches to the second localized text in place of the
			// configured one.
			if (SCUserDetailsManager.Instance.GetSuperSonicAddCountPerDay() +
					SCUserDetailsManager.Instance.GetSuperSonicStoreAdCountPerDay() +
					SCUserDetailsManager.Instance.GetTapjoyUserViewedAdCountPerDay() == (ssVidViewCount - 1))
			{
				textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialogText_Desc, true);
				textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("VID_AD_END_DESC_2"));
			}
					
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialogText_CashBtn, true);
			// The cash button shows the amount with a plus sign, so a count of 25 gives "+25"; on
			// the cash path this is the cash count, not mRandomRwdCount.
			textElement.SetText("+" + rewCount.ToString());
			
			//Hide Close Button
			renderElement.ChildWithTag((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialogControl_Close).SetIsVisible(false);
		}
		
		/// <summary>
		/// Called separately from SetupScene to choose the header for a finished or a failed ad;
		/// each case applies its own text style before setting its localized text.
		/// </summary>
		public void SetTextForVideoAdHeader(bool success)
		{
			CTextImageElement textElement;
			
			//Header
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCVideoAdDialogHeaderTags.eVideoAdEndDialogText_Header, true);
			
			if (success)
			{
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "vid_ad_end_hdr");
				textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("VID_AD_END_HDR"));
			}
			else
			{
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "vid_ad_fail_hdr");
				textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("VID_AD_FAIL_HDR"));
			}
		}
	
		/// <summary>
		/// Both handled buttons credit the reward, then run the TV limit check, then close.
		/// Crediting comes first, so the daily counters are already incremented when the check
		/// runs. Other tags are ignored.
		/// </summary>
		public void HandleButtonAction(int inButtonTag) {
			switch(inButtonTag) {
				// Play Kitchen
				case (int)SCVideoAdDialogHeaderTags.eVideoAdEndDialogControl_PlayKitchenButton: {
					CreditRewardForWatchingVideoAd();
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndDisableTVForSuperSonicVideoLimitForDay();
					dialogScene.CloseDialog();
				} break;
				// Close
				case (int)SCVideoAdDialogHeaderTags.eVideoAdEndDialogControl_Close: {
					CreditRewardForWatchingVideoAd();
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndDisableTVForSuperSonicVideoLimitForDay();
					dialogScene.CloseDialog();
				} break;
				default: break;
			}
		}
		
		/// <summary>
		/// Only SuperSonic ingredient-scene ads are credited here; any other ad type leaves
		/// counters and rewards unchanged. The store placement and the normal placement keep
		/// separate daily counters.
		/// </summary>
		public void CreditRewardForWatchingVideoAd()
		{
			if (mVideoAdType == SCTapjoyHandler.SUPERSONIC_INGREDIENT_REWARD_SCENE)
			{
				if (SCUserDetailsManager.Instance.GetVideoAdPlacement() == SCTapjoyHandler.SUPERSONIC_STORE_KITCHEN_SCENE)
				{
					// The increment happens before the checks below, so they see the new count.
					SCUserDetailsManager.Instance.SetSuperSonicStoreAdCountPerDay(
									SCUserDetailsManager.Instance.GetSuperSonicStoreAdCountPerDay() + 1);
				}
				else
				{
					SCUserDetailsManager.Instance.SetSuperSonicAddCountPerDay(SCUserDetailsManager.Instance.GetSuperSonicAddCountPerDay() + 1);
				}
				
				if (SCUserDetailsManager.Instance.GetVideoAdPlacement() == SCTapjoyHandler.SUPERSONIC_STORE_KITCHEN_SCENE)
				{
					SCEventManager.Instance.SendVideoViewCountEvent(SCTapjoyHandler.SUPERSONIC_STORE_KITCHEN_SCENE, SCUserDetailsManager.Instance.GetSuperSonicStoreAdCountPerDay());
					// Grants the goody reward prepared in SetupScene's store branch, then lets the
					// UI check for another ingredient-scene ad.
					GiftRandomReward();
					
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowIngredientSceneVideoAd();
				}
				else
				{
					// After the increment, 1 means this is the first ingredient-scene view of the
					// day. It gets the fixed cash amount SetupScene displayed, shown through the
					// first collectible of the list fetched with 7; nothing is shown if that list
					// is empty or its first entry is null. The reward is always reported as a cash
					// event.
					if (SCUserDetailsManager.Instance.GetSuperSonicAddCountPerDay() == 1)
					{
						int rewCount = SCFestiveRewardConfigManager.Instance.GetVideoRewardCashCount();
						SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						
						List<SCGameEntity> gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 7);
						if (gameEntityList.Count > 0)
						{
							SCGameEntity entity = gameEntityList[0];
							
							if (entity != null)
							{
								userInterfaceScene.ShowVideoAdRewardCollectDialog(entity.GetEntityID(), rewCount);
							}
						}
						
						SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_CASH, rewCount);
					}
					else
					{
						// Later views of the day grant the random reward picked during SetupScene.
						GiftRandomReward();
					}
					
					SCEventManager.Instance.SendVideoViewCountEvent(1, SCUserDetailsManager.Instance.GetSuperSonicAddCountPerDay());
				}
			}
		}
		#region Temp Code
		//------------------------------//
		//Getting Random Reward
		public void GetRandomReward()
		{
			// The level's ad config is used only by the chef hat branch, for its probability table
			// id.
			SCVideoAdInfo adInfo = SCFestiveRewardConfigManager.Instance.GetVideoAdInfoForLevel((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
			
			// GetRewardType returns 0 when no type qualifies; a value that matches none of the
			// reward constants below reaches the final else and becomes an ingredient or coin
			// reward.
			mRandomRwdtype = GetRewardType();
			if(mRandomRwdtype == -1)
			{
				// Range(int, int) excludes its upper bound, so this yields 2, 3, 4 or 5.
				mRandomRwdtype = UnityEngine.Random.Range(0, 4) + 2;
			}
			
			if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_COINS)
			{
				mRandomRwdCount = SCFestiveRewardConfigManager.Instance.GetVideoRewardCoinsCount();
				// For Tapjoy ads the configured coin amount is replaced by the amount the Tapjoy
				// handler holds, and GiftRandomReward later resets that amount to 0.
				if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
				{
					mRandomRwdCount = SCTapjoyHandler.Instance.GetVideoAdRewardAmount();
				}
			}
			else if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_GOODY)
			{
				mRandomRwdCount = SCFestiveRewardConfigManager.Instance.GetVideoRewardGoodiesCount();
			}
			else if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_CHEFHAT)
			{
				SCRewardProbabilityInfo chefHatsRewardProbaInfo = 
					SCChefHatsConfigManager.Instance.GetChefHatsRewardProbabilityInfoWithId(adInfo.mChefHatsRewardProbabilityId);
				
				// A null reward item turns the reward into coins, using the same Tapjoy override
				// as the coin branch.
				SCRewardItemInfo rewardItemInfo = SCUserDetailsManager.Instance.GetChefHatsRewardItemInfo(chefHatsRewardProbaInfo);
				
				if (rewardItemInfo != null)
				{
					mRandomRwdItemId = rewardItemInfo.GetID();
					mRandomRwdCount = rewardItemInfo.GetAmount();
				}
				else
				{
					mRandomRwdtype = SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_COINS;
					mRandomRwdCount = SCFestiveRewardConfigManager.Instance.GetVideoRewardCoinsCount();
					if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
					{
						mRandomRwdCount = SCTapjoyHandler.Instance.GetVideoAdRewardAmount();
					}
				}
			}
			else if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_ITEMS)
			{
				// Draws a random id from the login bonus list; with an empty list the id keeps its
				// previous value (0 after Awake), and no item or count is set.
				List<int> bonusRewardList = SCLoginBonusManager.Instance.GetBonusRewardList();
				int count = bonusRewardList.Count;
				
				if(count > 0)
				{
					int randomRwdIndex = UnityEngine.Random.Range(0, count);
					mRandomRwdItemId = bonusRewardList[randomRwdIndex];
				}
				
				//We are limitting recipe and Items to max. Convert to Ingredient
				if (mRandomRwdItemId > 0)
				{
					// Recipes and farm items are kept only if one more fits in their storage: 9 of
					// 10 gives 10 <= 10 and is kept, while 10 of 10 gives 11 and falls back. Any
					// other entity type leaves useParentReward false and also falls back.
					int currCount, maxCount, finalCount;
					bool useParentReward = false;
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mRandomRwdItemId);
					SCGameEntityTypes entityType = gameEntity.GetEntityType();
					if (entityType == SCGameEntityTypes.eSCGameEntityTypeRecipe)
					{
						currCount = SCGameStateManager.Instance.GetAvailableRecipeCount();
						maxCount = SCGameStateManager.Instance.GetMaxAvailableRecipeCount();
						mRandomRwdCount = 1;//For recipe rwd count is 1
						finalCount = currCount + mRandomRwdCount;
						useParentReward = (finalCount <= maxCount);
					}
					else if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
					{
						currCount = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
						maxCount = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
						mRandomRwdCount = 1;//For food item rwd count is 1
						finalCount = currCount + mRandomRwdCount;
						useParentReward = (finalCount <= maxCount);
					}
					
					//Check if storage has space to accomodate reward. If not, we should give simple ingr as backup
					if(!useParentReward)
					{
						// The fallback overwrites the type and count with an ingredient reward, or
						// with coins if the refrigerator has no room either.
						GetIngredientOrCoinReward();
					}
				}
			}
			else if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_INGREDIENTS)
			{
				GetIngredientOrCoinReward();
			}
			else
			{
				GetIngredientOrCoinReward();
			}
		}
		
		/// <summary>
		/// Tries an ingredient reward sized by GetIngredientRewardCount and falls back to coins
		/// when it would overflow the refrigerator; either way it overwrites mRandomRwdtype and
		/// mRandomRwdCount.
		/// </summary>
		private void GetIngredientOrCoinReward()
		{
			//------------------------------------//
			// To Reward Ingredient
			int rewItemStateCnt, rewItemMaxStateCnt, rewItemFinalCount;
			bool useParentReward = false;
			if (!useParentReward)
			{
				//Check Enough space in refrigerator
				rewItemStateCnt = SCGameStateManager.Instance.GetAvailableRefrigeratorIngredientsCount();
				rewItemMaxStateCnt = SCGameStateManager.Instance.GetMaxRefrigeratorIngredientsCount();
				mRandomRwdCount = GetIngredientRewardCount();
				rewItemFinalCount = rewItemStateCnt + mRandomRwdCount;
				// With 48 stored, a limit of 50 and a reward of 3, the total is 51 > 50, so the
				// coin branch below is taken; with a reward of 2 the total is 50 and the
				// ingredient is kept.
				useParentReward = (rewItemFinalCount <= rewItemMaxStateCnt);
				if (useParentReward)
				{
					int currLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					List<SCGameEntity> gameEntityList = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeIngredients, currLevel);
					if (gameEntityList.Count > 0)
					{
						//@note: Random may give different value everytime on device, but its alright as it wont affect overal gameplay as such
						int randomIndex = UnityEngine.Random.Range(0, gameEntityList.Count);
						mRandomRwdItemId = (int)gameEntityList[randomIndex].GetEntityID();
					}
					else
					{
						//If the list is empty for some unexpected reasons, by default giving tomatoes as ingredient reward
						mRandomRwdItemId = 5014;
					}
				}
			}
			// Set to items first and overridden below when there is no room; on the coin path
			// mRandomRwdItemId keeps whatever value it had.
			mRandomRwdtype = SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_ITEMS;
			
			if(!useParentReward)
			{
				mRandomRwdtype = SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_COINS;
				mRandomRwdCount = SCFestiveRewardConfigManager.Instance.GetVideoRewardCoinsCount();
				if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
				{
					mRandomRwdCount = SCTapjoyHandler.Instance.GetVideoAdRewardAmount();
				}
			}
			//------------------------------------//
		}
		
		/// <summary>
		/// Returns a reward type the user has received little of relative to per-segment caps, or 0
		/// when none qualifies. Each loop pass raises the threshold by one step. A type qualifies
		/// when its credited total, as a truncated percentage of its cap, is below the threshold,
		/// and the loop stops at the first pass with any qualifying type. With steps of 25, coins
		/// at 30 of 200 (15%) qualify on the first pass, while goodies at 120 of 200 (60%) would
		/// need the third pass.
		/// </summary>
		private int GetRewardType()
		{
			int rewType = 0;
			
			List<int> limitedRewardTypeList = new List<int>();
			
			//As we have 4 levels, run a loop to check
			
			SCVideoAdItemRewardInfo videoItemInfo = SCUserDetailsManager.Instance.GetVideoAdItemRewardInfo();
			
			int rewardSegId = SCGameConfigManager.Instance().GetInAppSegGroupId();
			
			for (int level = SCVideoRewardConfigManager.VIDEO_REWARD_LEVEL_25_PERCENTAGE; 
				 level <= SCVideoRewardConfigManager.VIDEO_REWARD_LEVEL_100_PERCENTAGE; 
				 level += SCVideoRewardConfigManager.VIDEO_REWARD_LEVEL_25_PERCENTAGE)
			{
				//Coins
				int coinsCount = videoItemInfo.GetCoins();
				int maxAllowedCoins = SCVideoRewardConfigManager.Instance().GetCoinsMaxLimitForSegment(rewardSegId);
				int finalPercentage = 0;
				// A cap of 0 or less leaves the type out entirely and keeps the division away from
				// a zero cap.
				if (maxAllowedCoins > 0)
				{
					// Multiplying by 100.0 makes the division floating point, and the cast then
					// truncates, so 49.9% counts as 49.
					finalPercentage = (int)((coinsCount * 100.0) / maxAllowedCoins);
					if (finalPercentage < level)
					{
						limitedRewardTypeList.Add(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_COINS);
					}
				}
				
				//Goodies
				int goodiesCount = videoItemInfo.GetGoodies();
				int maxAllowedGoodies = SCVideoRewardConfigManager.Instance().GetGoodiesMaxLimitForSegment(rewardSegId);
				if (maxAllowedGoodies > 0)
				{
					finalPercentage = (int)((goodiesCount * 100.0) / maxAllowedGoodies);
					if (finalPercentage < level)
					{
						limitedRewardTypeList.Add(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_GOODY);
					}
				}
				
				//ChefHats
				int chefHatsCount = videoItemInfo.GetChefhats();
				int maxAllowedChefHats = SCVideoRewardConfigManager.Instance().GetChefHatMaxLimitForSegment(rewardSegId);
				if (maxAllowedChefHats > 0)
				{
					finalPercentage = (int)((chefHatsCount * 100.0) / maxAllowedChefHats);
					
					int chefHatLevel = SCGameVariablesConfigManager.Instance().GetChefHatsLevel();
					int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					
					// Chef hats also need the user to be at or above the chef hat level, and more
					// time to have passed since the last chef hat credit than the segment's
					// frequency.
					if (finalPercentage < level && currentLevel >= chefHatLevel)
					{
						double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
						double chefHatCredTime = videoItemInfo.GetChefhatCredTime();
						int videoChefHatCredFreq = SCVideoRewardConfigManager.Instance().GetChefHatFreqForSegment(rewardSegId);
						
						if (currentTime - chefHatCredTime > videoChefHatCredFreq)
						{
							limitedRewardTypeList.Add(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_CHEFHAT);
						}
					}
				}
				
				//Recipe time
				int recipeTime = videoItemInfo.GetRecipeTime();
				int maxAllowedRecipeTime = SCVideoRewardConfigManager.Instance().GetRecipeMaxLimitForSegment(rewardSegId);
				if (maxAllowedRecipeTime > 0)
				{
					finalPercentage = (int)((recipeTime * 100.0) / maxAllowedRecipeTime);
					if (finalPercentage < level)
					{
						limitedRewardTypeList.Add(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_ITEMS);
					}
				}
				
				//Ingredient
				int ingredientCount = videoItemInfo.GetIngredientsCount();
				int maxAllowedIngredients = SCVideoRewardConfigManager.Instance().GetIngredientMaxLimitForSegment(rewardSegId);
				if(maxAllowedIngredients > 0)
				{
					finalPercentage = (int)((ingredientCount * 100.0) / maxAllowedIngredients);
					if (finalPercentage < level)
					{
						limitedRewardTypeList.Add(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_INGREDIENTS);
					}
				}
				
				// Each type is added at most once per pass, and the loop exits on the first
				// non-empty pass, so the list never holds duplicates and the pick below is uniform
				// among them.
				if(limitedRewardTypeList.Count > 0)
				{
					break;
				}
				
			}
			
			if (limitedRewardTypeList.Count > 0)
			{
				rewType = limitedRewardTypeList[UnityEngine.Random.Range(0, limitedRewardTypeList.Count)];
			}
			
			// The chef hat credit time is stamped when the type is selected, before any grant and
			// even if GetRandomReward later falls back to coins, so the frequency check starts
			// counting from now.
			if (rewType == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_CHEFHAT)
			{
				videoItemInfo.SetChefhatCredTime(SCGameTimeManager.Instance().GetCurrentTime());
			}
			
			return rewType;
		}
		
		//------------------------------//
		
		public void GiftRandomReward()
		{
			// Grants the reward held in the shared fields. It reports the reward as a Tapjoy or
			// SuperSonic event according to the ad type, shows the collect dialog, and adds the
			// amount to the per-type totals that GetRewardType measures against the caps.
			SCUserInterfaceScene sceneRef = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			SCVideoAdItemRewardInfo videoItemInfo = SCUserDetailsManager.Instance.GetVideoAdItemRewardInfo();
			
			if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_COINS)
			{
				if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
				{
					// The held Tapjoy amount, which GetRandomReward read as the coin count, is
					// reset to 0 once granted.
					SCTapjoyHandler.Instance.SetVideoAdRewardAmount(0);
					SCEventManager.Instance.SendTapjoyVideoAdRewardEvent(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_COINS, mRandomRwdCount);
				}
				else
				{
					SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_COINS, mRandomRwdCount);
				}
				
				// The first entry of the collectible list fetched with 8 supplies the entity for
				// the collect dialog; an empty list or a null entry skips the dialog, but the
				// coins are still added to the total.
				List<SCGameEntity> gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 8);
				if (gameEntityList.Count > 0)
				{
					SCGameEntity entity = gameEntityList[0];
					
					if (entity != null)
					{
						sceneRef.ShowVideoAdRewardCollectDialog(entity.GetEntityID(), mRandomRwdCount);
					}
				}
				
				videoItemInfo.AddCoins(mRandomRwdCount);
			}
			else if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_GOODY)
			{
				List<SCGameEntity> gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 9);
				if (gameEntityList.Count > 0)
				{
					SCGameEntity entity = gameEntityList[0];
					
					if (entity != null)
					{
						sceneRef.ShowVideoAdRewardCollectDialog(entity.GetEntityID(), mRandomRwdCount);
					}
				}
				
				if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
				{
					SCEventManager.Instance.SendTapjoyVideoAdRewardEvent(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_GOODY, mRandomRwdCount);
				}
				else
				{
					SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent(SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_GOODY, mRandomRwdCount);
				}
				
				videoItemInfo.AddGoodies(mRandomRwdCount);
			}
			else if(mRandomRwdtype == SCTreasureChestController.TREASURE_CHEST_REWARD_TYPE_CHEFHAT)
			{
				// The dialog and events need the hat's collectible entity and are skipped if
				// either lookup fails, but the chef hat total still grows.
				SCChefHatsInfo chefHatInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(mRandomRwdItemId);
				if (chefHatInfo != null)
				{
					SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)chefHatInfo.GetCollectibleEntityId());
					if (entity != null)
					{
						sceneRef.ShowVideoAdRewardCollectDialog(entity.GetEntityID(), mRandomRwdCount);
						
						if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
						{
							SCEventManager.Instance.SendTapjoyVideoAdRewardEvent(5, mRandomRwdCount);
						}
						else
						{
							SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent(5, mRandomRwdCount);
						}
						
						SCEventManager.Instance.SendChefHatSourceEvent(SCChefHatsConfigManager.SOURCE_VIDEO_AD, mRandomRwdCount, 1);
					}
				}
				
				videoItemInfo.AddChefhats(mRandomRwdCount);
			}
			else if(mRandomRwdItemId > 0)
			{
				// Any other type with a positive item id, including item and ingredient rewards,
				// is granted as that game entity.
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mRandomRwdItemId);
				
				SCGameEntityTypes entityType = gameEntity.GetEntityType();
				if (entityType == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
					{
						SCEventManager.Instance.SendTapjoyVideoAdRewardEvent(4, mRandomRwdCount);
					}
					else
					{
						SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent(4, mRandomRwdCount);
					}
					
					// A recipe adds its total build time to the recipe-time total, and a farm item
					// adds its own build time, so both count against the recipe cap in
					// GetRewardType; ingredients add their count to the ingredient total.
					int recpBuildTime = SCGameEntityManager.Instance.GetTotalBuildTime(mRandomRwdItemId);
					videoItemInfo.AddRecipeTime(recpBuildTime);
				}
				else if(entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
					{
						SCEventManager.Instance.SendTapjoyVideoAdRewardEvent(6, mRandomRwdCount);
					}
					else
					{
						SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent(6, mRandomRwdCount);
					}
					videoItemInfo.AddRecipeTime(gameEntity.GetBuildTime());
				}
				else if(entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients)
				{
					if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
					{
						SCEventManager.Instance.SendTapjoyVideoAdRewardEvent(7, mRandomRwdCount);
					}
					else
					{
						SCEventManager.Instance.SendSuperSonicVideoAdRewardEvent(7, mRandomRwdCount);
					}
					videoItemInfo.AddIngredientsCount(mRandomRwdCount);
				}
				
				// Shown for every entity type, including types that match none of the branches
				// above and so add nothing to the totals.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdRewardCollectDialog(gameEntity.GetEntityID(), mRandomRwdCount);
				
				if(mVideoAdType == SCTapjoyHandler.TAPJOY_VIDEO_AD_REWARD_SCENE)
				{
					SCEventManager.Instance.SendTapjoyVideoAdsViewEvent(4, mRandomRwdCount, SCUserDetailsManager.Instance.GetTapjoyUserViewedAdCountPerDay());
				}
				else
				{
					SCEventManager.Instance.SendVideoAdsViewEvent(4, mRandomRwdCount, SCUserDetailsManager.Instance.GetVungleAddCountPerDay());
				}
			}
		}
		
		/// <summary>
		/// Picks the first gift tier whose max level covers the current level, or the last tier if
		/// none does, and draws an amount from that tier's first ingredient item; the result is 1
		/// when there is no tier or no ingredient item.
		/// </summary>
		private int GetIngredientRewardCount()
		{
			int rewIngCount = 1;
			int currLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			List<SCSocialGiftInfo> giftInfos = SCSocialConfigManager.Instance.GetRandomGiftInfos();
			
			SCSocialGiftInfo socialGiftInfoRef = null;
			
			for (int i = 0; i < giftInfos.Count; i++)
			{
				if (currLevel <= giftInfos[i].GetMaxLevel() || 
					i == (giftInfos.Count - 1))
				{
					socialGiftInfoRef = giftInfos[i];
					break;
				}
			}
			
			if (socialGiftInfoRef != null)
			{
				List<SCSocialGiftItemInfo> giftItemInfoList = socialGiftInfoRef.GetGiftItems();
				foreach (SCSocialGiftItemInfo giftItemInfo in giftItemInfoList)
				{
					if (giftItemInfo.GetGiftType() == SCGameDefinitions.eSCGameRewardTypeIngredient)
					{
						// Range(int, int) excludes its upper bound, so the added 1 makes the max
						// inclusive: min 2 and max 5 give Range(0, 4), which is 0 to 3, so the
						// amount is 2 to 5.
						rewIngCount = giftItemInfo.GetMinAmount() + 
							UnityEngine.Random.Range(0, (giftItemInfo.GetMaxAmount() - giftItemInfo.GetMinAmount() + 1));
						break;
					}
				}
			}
			return rewIngCount;
		}
		#endregion
	}
}
