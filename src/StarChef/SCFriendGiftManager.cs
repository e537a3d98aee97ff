/*
 * Builds the gift a friend sends at random. GetRandomGiftInfo starts from a default of one
 * currency unit with item id 0. Outside the festive various-gifts period it replaces that default
 * with a random gift item from the player's level tier in the social gift config. Recipe and
 * ingredient gifts also get an item id taken from the player's recipes or unlocked ingredients.
 * The single instance is created on first access through Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
    public class SCFriendGiftManager
    {
        private static SCFriendGiftManager instance;

        private SCFriendGiftManager()
        {

        }

        ~SCFriendGiftManager()
        {

        }

        public static SCFriendGiftManager Instance
        {
            get
            {
                // The instance is created on first access, and the private constructor leaves this
                // property as the only way to obtain it.
                if ( instance == null )
                {
                    instance = new SCFriendGiftManager();
                }

                return instance;
            }
        }

        public SCRandomGiftInfo GetRandomGiftInfo()
        {
            // This default is returned unchanged during the festive various-gifts period, or when
            // no tier or gift item is found.
            SCRandomGiftInfo giftInfo = new SCRandomGiftInfo();
            giftInfo.SetID( string.Empty );
            giftInfo.SetItemID( 0 );
            giftInfo.SetAmount( 1 );
            giftInfo.SetType( (int)SCUserPostTypes.eSCPostTypeCurrency ); // currency
            
            bool isSpecialEventTime = false;
            bool festiveReward = SCFestiveRewardConfigManager.Instance.CanProvideFestiveReward();
            // Both checks must pass: festive rewards must be available, and the current festive
            // time must be of the various-gifts type.
            if (festiveReward && SCFestiveRewardConfigManager.Instance.IsFestiveTimeForType((int)SCFestiveRewardType.eSCFestiveRewardTypeVariousGifts))
            {
                isSpecialEventTime = true;
            }
            
            
            if (!isSpecialEventTime)
            {
                int levelNum = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                if (SCUserSceneManager.Instance().GetCurrentUserScene() != (int)SCUserTypes.eSCMainUserScene)
                {
                    levelNum = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                }

                List<SCSocialGiftInfo> socialGiftInfos = SCSocialConfigManager.Instance.GetRandomGiftInfos();
                SCSocialGiftInfo socialGiftInfo = null;
                for (int i = 0; i < socialGiftInfos.Count; i++)
                {
                    // Takes the first tier whose max level is at least the player's level, or the
                    // last tier when none fits. Example: with tiers of max level 10 and 20, level
                    // 7 gets the first tier and level 25 the second.
                    if (levelNum <= socialGiftInfos[i].GetMaxLevel() || i == socialGiftInfos.Count - 1)
                    {
                        socialGiftInfo = socialGiftInfos[i];
                        break;
                    }
                }

                if (socialGiftInfo != null && socialGiftInfo.GetGiftItems().Count > 0)
                {
                    SCSocialGiftItemInfo socialGiftItemInfo = socialGiftInfo.GetGiftItems()[UnityEngine.Random.Range(0, socialGiftInfo.GetGiftItems().Count)];
                    giftInfo.SetType(socialGiftItemInfo.GetGiftType());
                    // The amount is uniform over min..max inclusive, because the integer
                    // Random.Range excludes its upper bound. Example: min 5 and max 8 give 5 plus
                    // 0..3.
                    giftInfo.SetAmount(socialGiftItemInfo.GetMinAmount() + UnityEngine.Random.Range(0, (socialGiftItemInfo.GetMaxAmount() - socialGiftItemInfo.GetMinAmount()) + 1));
                    switch ((SCSocialGiftType)socialGiftItemInfo.GetGiftType())
                    {
                        case SCSocialGiftType.eSCSocialGiftTYpeRecipes:
                            {
                                int itemID = 0;
                                // Prefers recipes cooked at least once, then new recipes, then a
                                // fixed recipe id.
                                if (SCGameStateManager.Instance.GetCookedOnceRecipes().Count > 0)
                                {
                                    itemID = SCGameStateManager.Instance.GetCookedOnceRecipes()[UnityEngine.Random.Range(0, SCGameStateManager.Instance.GetCookedOnceRecipes().Count)];
                                }
                                else if (SCGameStateManager.Instance.GetNewRecipes().Count > 0)
                                {
                                    itemID = SCGameStateManager.Instance.GetNewRecipes()[UnityEngine.Random.Range(0, SCGameStateManager.Instance.GetNewRecipes().Count)];
                                }
                                else
                                {
                                    itemID = 7002;
                                }
                                giftInfo.SetItemID(itemID);
                            }
                            break;

                        case SCSocialGiftType.eSCSocialGiftTypeIngredients:
                            {
                                int itemID = 0;
                                // Picks among ingredients unlocked up to the player's level, and
                                // falls back to a fixed ingredient id when there are none.
                                List<SCGameEntity> gameEntities = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeIngredients, levelNum);
                                if (gameEntities.Count > 0)
                                {
                                    itemID = (int)gameEntities[UnityEngine.Random.Range(0, gameEntities.Count)].GetEntityID();
                                }
                                else
                                {
                                    itemID = 5014;
                                }
                                giftInfo.SetItemID(itemID);
                            }
                            break;

                        // Other gift types keep item id 0, with the type and amount set above.
                        default:
                            break;
                    }
                }
            }
            
            return giftInfo;
        }
    }
}
