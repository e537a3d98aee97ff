/*
 * Describes one catalog entry, such as a recipe, farm item or decoration, filled from a parsed
 * JSON dictionary by InitFromJSON. Parsing sets plain fields only for keys that are present,
 * appends image infos, associated items and level limits, then derives the detail-schema flag and
 * fixed image geometry for wall-like decorations. The entity type is the ID divided by 1000. Image
 * getters pick an entry by index with a fallback and scale it by the tile scale. Time totals add
 * in associated items looked up through SCGameEntityManager, and level-limit queries rely on the
 * ascending key order of the sorted dictionary.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    public class SCGameEntity
    {
        /// <summary>
        /// These defaults stay in effect for every key InitFromJSON does not find; the multiplier
        /// and the mature, harvest and wither states start at 1, and the counters at 0.
        /// </summary>
        public SCGameEntity()
        {
            mEntityType = SCGameEntityTypes.eSCGameEntityTypeNone;
            mEntityID = 0;
            mEntitySubType = 0;
            mCanRotate = false;
            mCanRearrange = false;
            mIsStorable = false;
            mUsesDetailSchema = false;

            mAssociatedItems = new List<SCAssociatedItemInfo>();
            mAssociatedItems.Clear();

            mStations = new List<int>();

            mBuildTime = 0;
            mHarvestTime = 0;
            mMultiplier = 1;
            mCapacityFactor = 0;
            mMatureState = 1;
            mHarvestState = 1;
            mWitherState = 1;
            mMoveSpeed = 0;
            mIdleAnimPlayCount = 0;
            mApplianceProdType = System.String.Empty;
            mTypeOfItemEarned = 0;
            mQtyOfItemEarned = 0;
            mDuraToEarnItem = 0;
            mFreqToRenewItem = 0;
            mSplDecoRenewCost = 0;
            mCoins = 0;
            mGoodies = 0;
            mChefHats = 0;
            mMaxSaleCount = 0;
            mMinSalePrice = 0;
            mMaxSalePrice = 0;

            mImageInfos = new List<SCImageInfo>();
            mLevelLimits = new SortedDictionary<int, SCLevelLim>();

            mTag = 0;
        }

        /// <summary>
        /// Integer division drops the last three digits, so ID 5023 gives type value 5;
        /// InitFromJSON derives mEntityType the same way.
        /// </summary>
        public static SCGameEntityTypes GetGameEntityType(uint inEntityID)
        {
            SCGameEntityTypes EntityType = SCGameEntityTypes.eSCGameEntityTypeNone;
            EntityType = (SCGameEntityTypes)(inEntityID / 1000);
            return EntityType;
        }

        /// <summary>
        /// Adds to this entity's build time the build time of each associated item that is itself a
        /// recipe, times its count; non-recipe items and IDs the manager does not return are
        /// skipped. Only one level is added, since sub-recipes contribute GetBuildTime, not their
        /// own totals. Example: build 60 with a sub-recipe of 30 needed twice gives 120.
        /// </summary>
        public int GetTotalBuildTime()
        {
            int TotalTime = GetBuildTime();

            if (GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
            {
                List<SCAssociatedItemInfo> infos = GetAssociatedItems();
                for (int i = 0; i < infos.Count; ++i)
                {
                    // Each lookup goes through the manager singleton, so a referenced item counts
                    // only if the manager returns it.
                    SCGameEntity FoodEntity = SCGameEntityManager.Instance.GetGameEntity((uint)infos[i].mItemID);
                    if (FoodEntity != null)
                    {
                        if (FoodEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                        {
                            TotalTime += (FoodEntity.GetBuildTime() * infos[i].mCount);
                        }
                    }
                }
            }
            return TotalTime;
        }

        /// <summary>
        /// Like GetTotalBuildTime, but farm items also add their build time times the count, and
        /// trees and animals add their harvest time times the count as well. Example: build 60 plus
        /// a tree with build 10, harvest 20 and count 3 gives 60 + 30 + 60 = 150.
        /// </summary>
        public int GetTotalCookTime()
        {
            int TotalTime = GetBuildTime();

            if (GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
            {
                List<SCAssociatedItemInfo> infos = GetAssociatedItems();
                for (int i = 0; i < infos.Count; ++i)
                {
                    SCGameEntity FoodEntity = SCGameEntityManager.Instance.GetGameEntity((uint)infos[i].mItemID);
                    if (FoodEntity != null)
                    {
                        if (FoodEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                        {
                            TotalTime += (FoodEntity.GetBuildTime() * infos[i].mCount);
                        }
                        else if (FoodEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
                        {
                            TotalTime += (FoodEntity.GetBuildTime() * infos[i].mCount);
                            if (FoodEntity.GetEntitySubType() == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeTree ||
                                FoodEntity.GetEntitySubType() == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeAnimal)
                            {
                                TotalTime += (FoodEntity.GetHarvestTime() * infos[i].mCount);
                            }
                        }
                    }
                }
            }
            return TotalTime;
        }

        /// <summary>
        /// Own build time, plus the harvest time for the tree and animal sub types; e.g. a tree
        /// with build 10 and harvest 20 gives 30, while any other sub type gives 10.
        /// </summary>
        public int GetTotalGrowTime()
        {
            int TotalTime = GetBuildTime();

            switch (GetEntitySubType())
            {
                case (int)SCGameEntitySubTypes.eSCGameEntitySubTypeTree:
                    {
                        TotalTime += GetHarvestTime();
                    }
                    break;
                case (int)SCGameEntitySubTypes.eSCGameEntitySubTypeAnimal:
                    {
                        TotalTime += GetHarvestTime();
                    }
                    break;
                default:
                    {

                    }
                    break;
            }

            return TotalTime;
        }

        /// <summary>
        /// An in-range index picks that image. Past the end, it falls back to the first image only
        /// when there is exactly one, and otherwise returns empty. A negative index with images
        /// present reaches the list indexer, which throws. Example: with one image, GetImageName(3)
        /// returns that image's name.
        /// </summary>
        public string GetImageName(int inIndex = 0)
        {
            string ImageName = (mImageInfos.Count > 0) && (inIndex < mImageInfos.Count) ? mImageInfos[inIndex].mImageName
                : ((mImageInfos.Count == 1) && (inIndex >= mImageInfos.Count) ? mImageInfos[0].mImageName
                : System.String.Empty);
            return ImageName;
        }

        /// <summary>
        /// Uses the same index fallback as GetImageName, with 0 by 0 when nothing matches; the
        /// stored size is unscaled and is multiplied by kTileMapTileScale here.
        /// </summary>
        public CSize GetImageSize(int inIndex = 0)
        {
            CSize ImageSize = (mImageInfos.Count > 0) && (inIndex < mImageInfos.Count) ? mImageInfos[inIndex].mImageSize
                : ((mImageInfos.Count == 1) && (inIndex >= mImageInfos.Count) ? mImageInfos[0].mImageSize
                : CGeometry.CSizeMake(0, 0));
            ImageSize.width *= SCDefaults.kTileMapTileScale;
            ImageSize.height *= SCDefaults.kTileMapTileScale;
            return ImageSize;
        }

        /// <summary>
        /// Unlike the other image getters, an index past the end falls back to the first offset
        /// whenever at least one image exists, not only when there is exactly one; the result is
        /// then scaled by kTileMapTileScale.
        /// </summary>
        public CPoint GetDrawOffset(int inIndex = 0)
        {
            CPoint DrawOffset = (mImageInfos.Count > 0) && (inIndex < mImageInfos.Count) ? mImageInfos[inIndex].mDrawOffset
                : ((mImageInfos.Count >= 1) && (inIndex >= mImageInfos.Count) ? mImageInfos[0].mDrawOffset
                : CGeometry.CPointMake(0, 0));
            DrawOffset.x *= SCDefaults.kTileMapTileScale;
            DrawOffset.y *= SCDefaults.kTileMapTileScale;

            return DrawOffset;
        }

        /// <summary>
        /// Returns the mirrored offset computed at load, which is image width minus draw offset x
        /// with the same y, scaled here like the draw offset; the fallback follows GetImageName.
        /// </summary>
        public CPoint GetFlippedDrawOffset(int inIndex = 0)
        {
            CPoint FlippedDrawOffset = (mImageInfos.Count > 0) && (inIndex < mImageInfos.Count) ? mImageInfos[inIndex].mFlippedDrawOffset
                : ((mImageInfos.Count == 1) && (inIndex >= mImageInfos.Count) ? mImageInfos[0].mFlippedDrawOffset
                : CGeometry.CPointMake(0, 0));
            FlippedDrawOffset.x *= SCDefaults.kTileMapTileScale;
            FlippedDrawOffset.y *= SCDefaults.kTileMapTileScale;

            return FlippedDrawOffset;
        }

        public int GetBaseHeight(int inIndex = 0)
        {
            int Height = (mImageInfos.Count > 0) && (inIndex < mImageInfos.Count) ? mImageInfos[inIndex].mBaseHeight
                : ((mImageInfos.Count == 1) && (inIndex >= mImageInfos.Count) ? mImageInfos[0].mBaseHeight
                : 0);
            // The scale is cast to int before multiplying, so any fraction is dropped; e.g. a
            // scale of 2.5 would multiply by 2.
            Height *= (int)SCDefaults.kTileMapTileScale;
            return Height;
        }

        /// <summary>
        /// Uses the same index fallback as GetImageName; the alpha level is not scaled and is 0
        /// when no image matches.
        /// </summary>
        public int GetAlphaLevel(int inIndex = 0)
        {
            int AlphaLevel = (mImageInfos.Count > 0) && (inIndex < mImageInfos.Count) ? mImageInfos[inIndex].mImageAlphaLevel
                : ((mImageInfos.Count == 1) && (inIndex >= mImageInfos.Count) ? mImageInfos[0].mImageAlphaLevel
                : 0);
            return AlphaLevel;
        }

        /// <summary>
        /// A null dictionary leaves the entity untouched. Scalar keys overwrite a field only when
        /// present, so absent keys keep the constructor defaults. The list keys append, so a second
        /// call adds duplicate images and items, and a repeated level number throws. Values pass
        /// through Convert, which throws on text that is not a number or boolean.
        /// </summary>
        public virtual void InitFromJSON(System.Collections.Generic.Dictionary<string, object> inJsonValue)
        {
            if (inJsonValue != null)
            {
                if (inJsonValue.ContainsKey("id"))
                {
                    mEntityID = System.Convert.ToUInt32(inJsonValue["id"]);
                    mEntityType = (SCGameEntityTypes)(mEntityID / 1000);
                }
                if (inJsonValue.ContainsKey("name"))
                {
                    mEntityName = inJsonValue["name"] as string;
                }
                if (inJsonValue.ContainsKey("sub_type"))
                {
                    mEntitySubType = System.Convert.ToUInt32(inJsonValue["sub_type"]);
                }
                if (inJsonValue.ContainsKey("description"))
                {
                    mDescription = inJsonValue["description"] as string;
                }
                if (inJsonValue.ContainsKey("can_rotate"))
                {
                    mCanRotate = System.Convert.ToBoolean(inJsonValue["can_rotate"]);
                }
                if (inJsonValue.ContainsKey("can_rearrange"))
                {
                    mCanRearrange = System.Convert.ToBoolean(inJsonValue["can_rearrange"]);
                }
                if (inJsonValue.ContainsKey("storable"))
                {
                    mIsStorable = System.Convert.ToBoolean(inJsonValue["storable"]);
                }
                if (inJsonValue.ContainsKey("build_time"))
                {
                    mBuildTime = System.Convert.ToInt32(inJsonValue["build_time"]);
                }
                if (inJsonValue.ContainsKey("harvest_time"))
                {
                    mHarvestTime = System.Convert.ToInt32(inJsonValue["harvest_time"]);
                }
                if (inJsonValue.ContainsKey("multiplier"))
                {
                    mMultiplier = System.Convert.ToInt32(inJsonValue["multiplier"]);
                }
                if (inJsonValue.ContainsKey("capacity_factor"))
                {
                    mCapacityFactor = System.Convert.ToInt32(inJsonValue["capacity_factor"]);
                }

                if (inJsonValue.ContainsKey("ern_itm_typ"))
                {
                    mTypeOfItemEarned = System.Convert.ToInt32(inJsonValue["ern_itm_typ"]);
                }
                if (inJsonValue.ContainsKey("itm_qty"))
                {
                    mQtyOfItemEarned = System.Convert.ToInt32(inJsonValue["itm_qty"]);
                }
                if (inJsonValue.ContainsKey("dura_to_ern"))
                {
                    mDuraToEarnItem = System.Convert.ToInt32(inJsonValue["dura_to_ern"]);
                }
                if (inJsonValue.ContainsKey("renew_freq"))
                {
                    mFreqToRenewItem = System.Convert.ToInt32(inJsonValue["renew_freq"]);
                }
                if (inJsonValue.ContainsKey("renew_cost"))
                {
                    mSplDecoRenewCost = System.Convert.ToInt32(inJsonValue["renew_cost"]);
                }

                if (inJsonValue.ContainsKey("value_coins"))
                {
                    mCoins = System.Convert.ToInt32(inJsonValue["value_coins"]);
                }
                if (inJsonValue.ContainsKey("value_cash"))
                {
                    mCash = System.Convert.ToInt32(inJsonValue["value_cash"]);
                }
                if (inJsonValue.ContainsKey("value_goodies"))
                {
                    mGoodies = System.Convert.ToInt32(inJsonValue["value_goodies"]);
                }
                if (inJsonValue.ContainsKey("chef_hats"))
                {
                    mChefHats = System.Convert.ToInt32(inJsonValue["chef_hats"]);
                }
                if (inJsonValue.ContainsKey("xp_gained"))
                {
                    mXPGain = System.Convert.ToInt32(inJsonValue["xp_gained"]);
                }
                if (inJsonValue.ContainsKey("unlock_at_level"))
                {
                    mUnlockLevel = System.Convert.ToInt32(inJsonValue["unlock_at_level"]);
                }
                // The default threshold adds 3 levels per started block of 10 to the unlock level;
                // e.g. unlock 25 gives 25 + 3 * (2 + 1) = 34, and unlock 0 gives 3. It must follow
                // the unlock_at_level read to use the parsed level, and threshold_limit then
                // replaces it.
                mUnlockThresholdLevel = mUnlockLevel + 3 * ((mUnlockLevel / 10) + 1);
                if (inJsonValue.ContainsKey("threshold_limit"))
                {
                    mUnlockThresholdLevel = System.Convert.ToInt32(inJsonValue["threshold_limit"]);
                }
				if (inJsonValue.ContainsKey("max_sale_count"))
				{
					mMaxSaleCount = System.Convert.ToInt32(inJsonValue["max_sale_count"]);
				}
                if (inJsonValue.ContainsKey("min_sale_price"))
                {
                    mMinSalePrice = System.Convert.ToInt32(inJsonValue["min_sale_price"]);
                }
                if (inJsonValue.ContainsKey("max_sale_price"))
                {
                    mMaxSalePrice = System.Convert.ToInt32(inJsonValue["max_sale_price"]);
                }

                if (inJsonValue.ContainsKey("image_infos"))
                {
                    // image_infos must be a list of objects; one SCImageInfo is appended per
                    // entry, and any missing key is left at its default.
                    List<System.Object> jsonImageInfoList = inJsonValue["image_infos"] as List<System.Object>;
                    for (int InfoIndex = 0; InfoIndex < jsonImageInfoList.Count; ++InfoIndex)
                    {
                        SCImageInfo newImageInfo = new SCImageInfo();
                        System.Collections.Generic.Dictionary<string, object> jsonImageInfoDictionary = jsonImageInfoList[InfoIndex] as System.Collections.Generic.Dictionary<string, object>;
                        if (jsonImageInfoDictionary.ContainsKey("image_name"))
                        {
                            newImageInfo.mImageName = jsonImageInfoDictionary["image_name"] as string;
                        }
                        if (jsonImageInfoDictionary.ContainsKey("image_size"))
                        {
                            // image_size and draw_offset arrive as strings and are parsed by the
                            // CGeometry string readers.
                            string jsonImageSize = jsonImageInfoDictionary["image_size"] as string;
                            newImageInfo.mImageSize = CGeometry.CSizeFromString(jsonImageSize);
                        }
                        if (jsonImageInfoDictionary.ContainsKey("draw_offset"))
                        {
                            string jsonDrawOffset = jsonImageInfoDictionary["draw_offset"] as string;
                            newImageInfo.mDrawOffset = CGeometry.CPointFromString(jsonDrawOffset);
                        }
                        // The mirrored offset is derived from the unscaled values, e.g. width 100
                        // and offset x 30 give 70; it is set even when the size or offset keys are
                        // absent.
                        newImageInfo.mFlippedDrawOffset.x = newImageInfo.mImageSize.width - newImageInfo.mDrawOffset.x;
                        newImageInfo.mFlippedDrawOffset.y = newImageInfo.mDrawOffset.y;
                        if (jsonImageInfoDictionary.ContainsKey("base_height"))
                        {
                            newImageInfo.mBaseHeight = System.Convert.ToInt32(jsonImageInfoDictionary["base_height"]);
                        }
                        if (jsonImageInfoDictionary.ContainsKey("alpha_level"))
                        {
                            newImageInfo.mImageAlphaLevel = System.Convert.ToInt32(jsonImageInfoDictionary["alpha_level"]);
                        }
                        mImageInfos.Add(newImageInfo);
                    }
                }

				if (inJsonValue.ContainsKey("associated_items"))
				{
					List<System.Object> jsonAssociatedItemsList = inJsonValue["associated_items"] as List<System.Object>;
					for (int ItemIndex = 0; ItemIndex < jsonAssociatedItemsList.Count; ++ItemIndex)
					{
						SCAssociatedItemInfo AssociatedItem = new SCAssociatedItemInfo();
						System.Collections.Generic.Dictionary<string, object> jsonAssociatedItemDictionary = jsonAssociatedItemsList[ItemIndex] as System.Collections.Generic.Dictionary<string, object>;

						// An entry without id or count keeps 0 for that value.
						if (jsonAssociatedItemDictionary.ContainsKey("id"))
						{
							AssociatedItem.mItemID = System.Convert.ToInt32(jsonAssociatedItemDictionary["id"]);
						}
						if (jsonAssociatedItemDictionary.ContainsKey("count"))
						{
							AssociatedItem.mCount = System.Convert.ToInt32(jsonAssociatedItemDictionary["count"]);
						}

						mAssociatedItems.Add(AssociatedItem);
					}
				}

                if (inJsonValue.ContainsKey("states"))
                {
                    // states must be an object when present; keys missing inside it keep the
                    // constructor defaults.
                    Dictionary<string, object> jsonStatesDictionary = inJsonValue["states"] as Dictionary<string, object>;

                    if (jsonStatesDictionary.ContainsKey("mature_state"))
                    {
                        mMatureState = System.Convert.ToInt32(jsonStatesDictionary["mature_state"]);
                    }
                    if (jsonStatesDictionary.ContainsKey("harvest_state"))
                    {
                        mHarvestState = System.Convert.ToInt32(jsonStatesDictionary["harvest_state"]);
                    }
                    if (jsonStatesDictionary.ContainsKey("wither_state"))
                    {
                        mWitherState = System.Convert.ToInt32(jsonStatesDictionary["wither_state"]);
                    }
                    if (jsonStatesDictionary.ContainsKey("move_speed"))
                    {
                        mMoveSpeed = System.Convert.ToInt32(jsonStatesDictionary["move_speed"]);
                    }
                    if (jsonStatesDictionary.ContainsKey("idle_anim_play_count"))
                    {
                        mIdleAnimPlayCount = System.Convert.ToInt32(jsonStatesDictionary["idle_anim_play_count"]);
                    }
                    if (jsonStatesDictionary.ContainsKey("cook_prod_type"))
                    {
                        mApplianceProdType = jsonStatesDictionary["cook_prod_type"] as string;
                    }
                    if (jsonStatesDictionary.ContainsKey("cook_base_anim"))
                    {
                        mApplianceBaseCookAnim = jsonStatesDictionary["cook_base_anim"] as string;
                    }
                    if (jsonStatesDictionary.ContainsKey("cook_base_anim_path"))
                    {
                        mApplianceBaseCookAnimImagePath = jsonStatesDictionary["cook_base_anim_path"] as string;
                    }
                    // The hide flag is reset only when states is present, and then set from
                    // hide_vessels if that key exists.
                    mHideRecipeBase = false;
                    if (jsonStatesDictionary.ContainsKey("hide_vessels"))
                    {
                        mHideRecipeBase = System.Convert.ToBoolean(jsonStatesDictionary["hide_vessels"]);
                    }
                }

                if (inJsonValue.ContainsKey("level_limits"))
                {
                    List<System.Object> jsonLevelLimList = inJsonValue["level_limits"] as List<System.Object>;
                    for (int InfoIndex = 0; InfoIndex < jsonLevelLimList.Count; ++InfoIndex)
                    {
                        SCLevelLim newLevelLim = new SCLevelLim();
                        System.Collections.Generic.Dictionary<string, object> jsonLevelLimDictionary = jsonLevelLimList[InfoIndex] as System.Collections.Generic.Dictionary<string, object>;

                        if (jsonLevelLimDictionary.ContainsKey("ln"))
                        {
                            newLevelLim.mLevelNum = System.Convert.ToInt32(jsonLevelLimDictionary["ln"]);
                        }
                        if (jsonLevelLimDictionary.ContainsKey("ll"))
                        {
                            newLevelLim.mLimitCount = System.Convert.ToInt32(jsonLevelLimDictionary["ll"]);
                        }
                        if (jsonLevelLimDictionary.ContainsKey("tln"))
                        {
                            newLevelLim.mThresholdLevelNum = System.Convert.ToInt32(jsonLevelLimDictionary["tln"]);
                        }
                        // Entries are keyed by level number, so a missing ln gives key 0 and a
                        // repeated level number makes Add throw. The sorted dictionary keeps keys
                        // ascending, which the level-limit queries depend on.
                        mLevelLimits.Add(newLevelLim.mLevelNum,newLevelLim);
                    }
                }

                // A first image name that contains .png anywhere clears the detail-schema flag,
                // and one without it sets the flag; e.g. a name with no extension gives true. When
                // there is no first image name, the flag stays false.
                if (GetImageName(0).Length > 0)
                {
                    mUsesDetailSchema = GetImageName(0).LastIndexOf(".png") == -1 ? (true) : false;
                }

                // For wall, door, wallpaper, window, wall mount, inside wall mount and flag
                // decorations with at least two images, the first two images get fixed unscaled
                // geometry. Windows get 104 by 208 with offset y 208. Flags 128 wide are narrowed
                // to 88 with offset y 138. All the others get 88 by 280 with offset y 280.
                if (mEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                {
                    if (mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeWall ||
                        mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeDoor ||
                        mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeWallpaper ||
                        mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeWindow ||
                        mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeWallMount ||
                        mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeWallMountInside ||
                        mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeFlag)
                    {
                        // With fewer than two images, the loaded geometry is left as it is.
                        if (mImageInfos.Count >= 2)
                        {
                            if (mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeWindow)
                            {
                                mImageInfos[0].mImageSize.width = 104;
                                mImageInfos[0].mImageSize.height = 208;
                                mImageInfos[0].mDrawOffset.y = 208;

                                mImageInfos[1].mImageSize.width = 104;
                                mImageInfos[1].mImageSize.height = 208;
                                mImageInfos[1].mDrawOffset.y = 208;
                            }
                            else if (mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeFlag)
                            {
                                if (mImageInfos[0].mImageSize.width == 128)
                                {
                                    mImageInfos[0].mImageSize.width = 88;
                                    mImageInfos[0].mDrawOffset.y = 138;
                                }

                                if (mImageInfos[1].mImageSize.width == 128)
                                {
                                    mImageInfos[1].mImageSize.width = 88;
                                    mImageInfos[1].mDrawOffset.y = 138;
                                }
                            }
                            else
                            {
                                mImageInfos[0].mImageSize.width = 88;
                                mImageInfos[0].mImageSize.height = 280;
                                mImageInfos[0].mDrawOffset.y = 280;

                                mImageInfos[1].mImageSize.width = 88;
                                mImageInfos[1].mImageSize.height = 280;
                                mImageInfos[1].mDrawOffset.y = 280;
                            }
                            // The mirrored offsets are recomputed because the widths and offsets
                            // above changed; e.g. width 88 and offset x 20 give 68.
                            mImageInfos[0].mFlippedDrawOffset.x = mImageInfos[0].mImageSize.width - mImageInfos[0].mDrawOffset.x;
                            mImageInfos[0].mFlippedDrawOffset.y = mImageInfos[0].mDrawOffset.y;

                            mImageInfos[1].mFlippedDrawOffset.x = mImageInfos[1].mImageSize.width - mImageInfos[1].mDrawOffset.x;
                            mImageInfos[1].mFlippedDrawOffset.y = mImageInfos[1].mDrawOffset.y;
                            // The second image takes the first image's name, so both entries name
                            // the same image.
                            mImageInfos[1].mImageName = mImageInfos[0].mImageName;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Appends without checking for duplicates; the ID is cast to int for storage.
        /// </summary>
        public void AddProductionStation(uint inStationID)
        {
            mStations.Add((int)inStationID);
        }
        /// <summary>
        /// Only an exact level match counts; levels of 0 or below and levels without an entry give
        /// 0.
        /// </summary>
        public int GetLevelLimitFor(int inLevelNum)
        {
            int LimitCount = 0;
            SCLevelLim LevelLim;

            // TryGetValue runs only for positive levels, and a stored null entry also gives 0.
            if (inLevelNum > 0 && mLevelLimits.TryGetValue(inLevelNum, out LevelLim) && LevelLim != null)
            {
                LimitCount = LevelLim.mLimitCount;
            }
            return LimitCount;
        }
        /// <summary>
        /// Sums the limits of all entries at or below the level; e.g. with limits 2 at level 5, 3
        /// at level 10 and 4 at level 20, level 12 gives 5.
        /// </summary>
        public int GetTotalLimitForLevel(int inLevelNum)
        {
            int LimitCount = 0;
            if (inLevelNum > 0)
            {
                foreach (KeyValuePair<int, SCLevelLim> pair in mLevelLimits)
                {
                    if (pair.Key <= inLevelNum && pair.Value != null)
                    {
                        LimitCount += pair.Value.mLimitCount;
                    }
                }
            }
            return LimitCount;
        }
        /// <summary>
        /// Returns the first listed level at or above the given one, or the highest listed level
        /// when there is none; e.g. with levels 5, 10 and 20, level 12 gives 20, level 10 gives 10
        /// and level 25 gives 20. With no entries, or a level of 0 or below, the result is 0.
        /// </summary>
        public int GetNextLimitLevelForLevel(int inLevelNum)
        {
            int LimitLevel = 0;
            int PreviousLimitLevel = 0;
            if (inLevelNum > 0)
            {
                foreach (KeyValuePair<int, SCLevelLim> pair in mLevelLimits)
                {
                    PreviousLimitLevel = pair.Key;
                    if (pair.Key >= inLevelNum)
                    {
                        LimitLevel = pair.Key;
                        break;
                    }
                }
                // This is reached when every listed level is below the given one, so the loop
                // ended on the highest.
                if (LimitLevel == 0)
                {
                    LimitLevel = PreviousLimitLevel;
                }
            }
            return LimitLevel;
        }
        /// <summary>
        /// Because keys are ascending, the last match is the highest listed level at or below the
        /// given one, so its limit wins; with the example above, level 12 gives 3 and level 3 gives
        /// 0.
        /// </summary>
        public int GetRecentLimitForLevel(int inLevelNum)
        {
            int LimitCount = 0;
            if (inLevelNum > 0)
            {
                foreach (KeyValuePair<int, SCLevelLim> pair in mLevelLimits)
                {
                    if (pair.Key <= inLevelNum && pair.Value != null)
                    {
                        LimitCount = pair.Value.mLimitCount;
                    }
                }
            }
            return LimitCount;
        }

        /// <summary>
        /// Finds the highest listed level at or below the given one and returns its threshold level
        /// number; e.g. level 12 picks the entry for level 10. Entries at level 0 or below never
        /// qualify, which gives 0.
        /// </summary>
        public int GetThresholdForLevel(int inLevelNum)
        {
            int ThresholdCount = 0;
            int LargestLevelNum = 0;
            if (inLevelNum > 0)
            {
                foreach (KeyValuePair<int, SCLevelLim> pair in mLevelLimits)
                {
                    if (pair.Key <= inLevelNum && pair.Value != null && (pair.Key >= LargestLevelNum))
                    {
                        LargestLevelNum = pair.Key;
                    }
                }
                if (LargestLevelNum > 0)
                {
                    ThresholdCount = mLevelLimits[LargestLevelNum].mThresholdLevelNum;
                }
            }
            return ThresholdCount;
        }

        /// <summary>
        /// Decorations reuse the XP gain value as decor points; every other type gives 0.
        /// </summary>
        public int GetDecorPoint()
        {
            int DecorPoint = 0;
            if (mEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
            {
                DecorPoint = mXPGain;
            }
            return DecorPoint;
        }


        //Gets
        public uint GetEntityID()
        {
            return mEntityID;
        }
        public SCGameEntityTypes GetEntityType()
        {
            return mEntityType;
        }

        public uint GetEntitySubType()
        {
            return mEntitySubType;
        }

        public string GetEntityName()
        {
            return mEntityName;
        }
        public bool GetCanRotate()
        {
            return mCanRotate;
        }
        public bool GetCanRearrange()
        {
            return mCanRearrange;
        }
        public bool GetIsStorable()
        {
            return mIsStorable;
        }
        public string GetDescription()
        {
            return mDescription;
        }

        /// <summary>
        /// Set at load from the first image name; see the .png check in InitFromJSON.
        /// </summary>
        public bool UsesDetailSchema()
        {
            return mUsesDetailSchema;
        }

        public int GetBuildTime()
        {
            return mBuildTime;
        }
        public int GetHarvestTime()
        {
            return mHarvestTime;
        }

        public List<SCAssociatedItemInfo> GetAssociatedItems()
        {
            return mAssociatedItems;
        }

        public int GetMatureState()
        {
            return mMatureState;
        }
        public int GetHarvestState()
        {
            return mHarvestState;
        }
        public int GetWitherState()
        {
            return mWitherState;
        }
        public int GetMoveSpeed()
        {
            return mMoveSpeed;
        }
        public int GetIdleAnimPlayCount()
        {
            return mIdleAnimPlayCount;
        }
        public string GetApplianceProdType()
        {
            return mApplianceProdType;
        }
        public string GetApplianceBaseCookAnim()
        {
            return mApplianceBaseCookAnim;
        }
        public string GetApplianceBaseCookAnimImagePath()
        {
            return mApplianceBaseCookAnimImagePath;
        }
        public bool ShouldHideRecipeBase()
        {
            return mHideRecipeBase;
        }

        /// <summary>
        /// One more than the multiplier, so the default multiplier of 1 gives 2.
        /// </summary>
        public int GetHarvestCount()
        {
            return (mMultiplier + 1);
        }
        public int GetMultiplier()
        {
            return mMultiplier;
        }
        public int GetCapacityFactor()
        {
            return mCapacityFactor;
        }
        public int GetMaxSaleCount()
        {
            return mMaxSaleCount;
        }
        public int GetMinimiumSalePrice()
        {
            return mMinSalePrice;
        }
        public int GetMaximumSalePrice()
        {
            return mMaxSalePrice;
        }

        public List<SCImageInfo> GetImageInfos()
        {
            return mImageInfos;
        }

        /// <summary>
        /// Plants, animals, trees and fishers among farm items, and recipes, use the last image;
        /// every other case uses the first. With no images the index is -1, and GetImageName
        /// returns empty.
        /// </summary>
        public string GetIngredientImageName()
        {
            string IngImageName = System.String.Empty;

            if (mEntityType == SCGameEntityTypes.eSCGameEntityTypeIngredients)
            {
                IngImageName = GetImageName(0);
            }
            else if (mEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                if ((mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypePlants) ||
                    (mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeAnimal) ||
                    (mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeTree) ||
                    (mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeFisher))
                {
                    IngImageName = GetImageName(mImageInfos.Count - 1);
                }
                else
                {
                    IngImageName = GetImageName(0);
                }
            }
            else if (mEntityType == SCGameEntityTypes.eSCGameEntityTypeRecipe)
            {
                IngImageName = GetImageName(mImageInfos.Count - 1);
            }
            else
            {
                IngImageName = GetImageName(0);
            }
            return IngImageName;
        }

        /// <summary>
        /// Follows GetIngredientImageName's choice of image for ingredients, the four farm sub
        /// types and recipes, but farm items of other sub types and every other entity type give 0
        /// by 0 instead of the first image.
        /// </summary>
        public CSize GetIngredientImageSize()
        {
            CSize ImageSize = CGeometry.CSizeMake(0f, 0f);

            if (mEntityType == SCGameEntityTypes.eSCGameEntityTypeIngredients)
            {
                ImageSize = GetImageSize(0);
            }
            else if (mEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                if ((mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypePlants) ||
                    (mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeAnimal) ||
                    (mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeTree) ||
                    (mEntitySubType == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeFisher))
                {
                    ImageSize = GetImageSize(mImageInfos.Count - 1);
                }
            }
            else if (mEntityType == SCGameEntityTypes.eSCGameEntityTypeRecipe)
            {
                ImageSize = GetImageSize(mImageInfos.Count - 1);
            }

            return ImageSize;
        }

        public int GetPriceCoins()
        {
            return mCoins;
        }
        public int GetPriceCash()
        {
            return mCash;
        }
        public int GetGoodiesRequired()
        {
            return mGoodies;
        }
        public int GetXPGain()
        {
            return mXPGain;
        }

        public int GetUnlockLevel()
        {
            return mUnlockLevel;
        }

        public int GetUnlockThresholdLevel()
        {
            return mUnlockThresholdLevel;
        }

        public bool HasLevelLimits()
        {
            return mLevelLimits.Count > 0;
        }

        public List<int> GetStations()
        {
            return mStations;
        }

        public void SetTag(uint inTag)
        {
            mTag = inTag;
        }
        public int GetTag()
        {
            return (int)mTag;
        }

        public int GetTypeOfItemEarned()
        {
            return mTypeOfItemEarned;
        }
        public int GetQtyOfItemEarned()
        {
            return mQtyOfItemEarned;
        }
        public int GetDuraToEarnItem()
        {
            return mDuraToEarnItem;
        }
        public int GetFreqToRenewItem()
        {
            return mFreqToRenewItem;
        }
        public int GetSplDecoRenewCost()
        {
            return mSplDecoRenewCost;
        }
        public int GetChefHatsRequired()
        {
            return mChefHats;
        }        
        /// <summary>
        /// True for a recipe whose harvest state equals the garden restaurant recipe sub type
        /// value; the harvest state comes from states.harvest_state and defaults to 1.
        /// </summary>
        public bool IsGardenRestaurantRecipe()
        {
            return (GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) && (GetHarvestState() == (int)SCGameEntitySubTypes.eSCGameEntitySubTypeRecipesGardenRestaurant);
        }

        private SCGameEntityTypes mEntityType;
        /// <summary>
        /// Raw sub_type value, compared against SCGameEntitySubTypes values cast to int.
        /// </summary>
        private uint mEntitySubType;
        private uint mEntityID;
        /// <summary>
        /// Stays null unless name is read; a non-string value also gives null through as.
        /// </summary>
        private string mEntityName;
        private string mDescription;
        private bool mCanRotate;
        private bool mCanRearrange;
        private bool mIsStorable;
        private bool mUsesDetailSchema;

        // Money
        private int mCoins;
        /// <summary>
        /// No constructor default is set, so it is 0 until value_cash is read.
        /// </summary>
        private int mCash;
        private int mGoodies;
        private int mChefHats;
        /// <summary>
        /// Also returned as decor points for decorations.
        /// </summary>
        private int mXPGain;

        // Unlock
        private int mUnlockLevel;
        /// <summary>
        /// Derived from the unlock level unless threshold_limit is given.
        /// </summary>
        private int mUnlockThresholdLevel;

        // Time
        private int mBuildTime;
        private int mHarvestTime;
        // State
        private List<SCAssociatedItemInfo> mAssociatedItems;
        /// <summary>
        /// Defaults to 1; GetHarvestCount adds 1 to it.
        /// </summary>
        private int mMultiplier;
        private int mCapacityFactor;
        private int mMatureState;
        /// <summary>
        /// Defaults to 1; also checked by IsGardenRestaurantRecipe.
        /// </summary>
        private int mHarvestState;
        private int mWitherState;
        private int mMoveSpeed;
        private int mIdleAnimPlayCount;
        /// <summary>
        /// Defaults to the empty string; the two cook animation strings below have no default and
        /// stay null unless read.
        /// </summary>
        private string mApplianceProdType;
        private string mApplianceBaseCookAnim;
        private string mApplianceBaseCookAnimImagePath;
        private bool mHideRecipeBase;
        
		// Sell info
		private int mMaxSaleCount;
        private int mMinSalePrice;
        private int mMaxSalePrice;

        /// <summary>
        /// Filled from ern_itm_typ, itm_qty, dura_to_ern, renew_freq and renew_cost; all are 0 by
        /// default.
        /// </summary>
        private int mTypeOfItemEarned;
        private int mQtyOfItemEarned;
        private int mDuraToEarnItem;
        private int mFreqToRenewItem;
        private int mSplDecoRenewCost;

        /// <summary>
        /// Unscaled image data in JSON order; the getters apply kTileMapTileScale.
        /// </summary>
        private List<SCImageInfo> mImageInfos;
        /// <summary>
        /// Production station IDs added through AddProductionStation, with duplicates kept.
        /// </summary>
        private List<int> mStations;
        /// <summary>
        /// Keyed by level number in ascending order.
        /// </summary>
        private SortedDictionary<int, SCLevelLim> mLevelLimits;
        /// <summary>
        /// Set only through SetTag, and 0 until then.
        /// </summary>
        private uint mTag;
    }
}
