/*
 * Extends a tiled game entity with character data read from JSON: a map from animation key to
 * animation name and a list of outfit sets, each a percent plus six outfit part numbers.
 * InitFromJSON runs the base parse first and then appends to the collections the constructor
 * creates. The getters hand out those same collections.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    public class SCCharacterEntity : SCTiledGameEntity
    {
        /// <summary>
        /// Actor sub types whose picture is a chef's: the chef and the sommelier take the numbers
        /// of their SCCharacterRole.
        /// </summary>
        public enum ActorTypes
        {
            ActorTypeChefSC = (int)SCCharacterRole.Chef,
            ActorTypeSommelierSC = (int)SCCharacterRole.BarTender,
            ActorTypeChefNS = 13
        }

        public SCCharacterEntity() : base()
        {
            mAnimationInfo = new Dictionary<string, string>();
            mOutfitSets = new List<SCOutfitSetInfo>();
        }

        public override void InitFromJSON(Dictionary<string, object> inJsonValue)
        {
            if(inJsonValue != null)
            {
                base.InitFromJSON(inJsonValue);
                if(inJsonValue.ContainsKey("animation_info"))
                {
                    // animation_info must be a JSON object. Each value goes in through as string,
                    // so a non-string value is stored as null. Add throws if a key is already in
                    // the map, as on a second call.
                    Dictionary<string, object> AnimationDict = inJsonValue["animation_info"] as Dictionary<string, object>;
                    foreach(KeyValuePair<string, object> Pair in AnimationDict)
                    {
                        string AnimationKey = Pair.Key;
                        string AnimationValue = Pair.Value as string;
                        mAnimationInfo.Add(AnimationKey, AnimationValue);
                    }
                }
                if(inJsonValue.ContainsKey("outfits"))
                {
                    // Each outfits entry must be an object; sets are appended in list order, one
                    // per entry, even when an entry lacks a combination.
                    List<object> OutfitSetList = inJsonValue["outfits"] as List<object>;
                    for(int i = 0; i < OutfitSetList.Count; i++)
                    {
                        Dictionary<string, object> OutfitSetDictionary = OutfitSetList[i] as Dictionary<string, object>;
                        SCOutfitSetInfo NewSetInfo = new SCOutfitSetInfo();
                        if(OutfitSetDictionary.ContainsKey("percent"))
                        {
                            NewSetInfo.mPercent = Convert.ToUInt32(OutfitSetDictionary["percent"]);
                        }
                        // Zeroing here overrides the SCCharOutfit constructor default of 1, so a
                        // set without a valid combination keeps all six parts at 0.
                        NewSetInfo.mOutfits.mBag = NewSetInfo.mOutfits.mBody = NewSetInfo.mOutfits.mHair = 0;
                        NewSetInfo.mOutfits.mHat = NewSetInfo.mOutfits.mHead = NewSetInfo.mOutfits.mShoe = 0;
                        if(OutfitSetDictionary.ContainsKey("combination"))
                        {
                            List<object> OutfitList = OutfitSetDictionary["combination"] as List<object>;
                            // Only a list of exactly six is read, in the order bag, body, hair,
                            // hat, head, shoe; e.g. [3,1,2,0,5,4] gives bag 3 and shoe 4, and any
                            // other length leaves every part 0.
                            if(OutfitList.Count == 6)
                            {
                                int OutfitOffset = 0;
                                NewSetInfo.mOutfits.mBag = Convert.ToUInt32(OutfitList[OutfitOffset++]);
                                NewSetInfo.mOutfits.mBody = Convert.ToUInt32(OutfitList[OutfitOffset++]);
                                NewSetInfo.mOutfits.mHair = Convert.ToUInt32(OutfitList[OutfitOffset++]);
                                NewSetInfo.mOutfits.mHat = Convert.ToUInt32(OutfitList[OutfitOffset++]);
                                NewSetInfo.mOutfits.mHead = Convert.ToUInt32(OutfitList[OutfitOffset++]);
                                NewSetInfo.mOutfits.mShoe = Convert.ToUInt32(OutfitList[OutfitOffset++]);
                            }
                        }
                        mOutfitSets.Add(NewSetInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored list itself, so changes made by the caller show in this entity.
        /// </summary>
        public List<SCOutfitSetInfo> GetOutfitSets()
        {
            return mOutfitSets;
        }

        public Dictionary<string, string> GetAnimationInfo()
        {
            return mAnimationInfo;
        }

        private Dictionary<string, string> mAnimationInfo;
        private List<SCOutfitSetInfo> mOutfitSets;
    }

    /// <summary>
    /// Six outfit part numbers; a fresh instance sets each to 1.
    /// </summary>
    public class SCCharOutfit
    {
        public SCCharOutfit()
        {
            mBag = mBody = mHair = mHat = mHead = mShoe = 1;
        }

        public uint mBag;
        public uint mBody;
        public uint mHair;
        public uint mHat;
        public uint mHead;
        public uint mShoe;
    }

    /// <summary>
    /// Percent is 0 until set from JSON.
    /// </summary>
    public class SCOutfitSetInfo
    {
        public SCOutfitSetInfo()
        {
            mOutfits = new SCCharOutfit();
        }

        public uint mPercent;
        public SCCharOutfit mOutfits;
    }
}
