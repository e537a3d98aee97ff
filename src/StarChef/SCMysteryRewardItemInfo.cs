/*
 * Holds one mystery reward's id, level, amount and type as integers and copies them to and from a
 * JSON-style dictionary or another instance. LoadFromJson reads the short keys "id", "lvl", "amt"
 * and "typ", and SaveToJSONWriter writes those same keys, so a saved dictionary loads back to the
 * same four values. The Start and End writer methods are empty virtual members that a subclass can
 * override.
 */
using UnityEngine;

using System.Collections.Generic;

namespace StarChef
{
    public class SCMysteryRewardItemInfo
    {
        public SCMysteryRewardItemInfo()
        {
            // All four fields start at 0, and a key missing from the loaded JSON leaves its field
            // at that value.
            mID = 0;
            mLevel = 0;
            mAmount = 0;
            mType = 0;
        }

        ~SCMysteryRewardItemInfo()
        {
        }

        public void SetID(int inID) { mID = inID; }

        public int GetID() { return mID; }

        public void SetLevel(int inLevel) { mLevel = inLevel; }

        public int GetLevel() { return mLevel; }

        public void SetAmount(int inAmount) { mAmount = inAmount; }

        public int GetAmount() { return mAmount; }

        public void SetType(int inType) { mType = inType; }

        /// <summary>
        /// Returns the value set by SetType.
        /// </summary>
        public int GetRewardType() { return mType; }

        public virtual void LoadFromJson(Dictionary<string, object> inJsonValue)
        {
            // A null dictionary changes nothing, and each absent key leaves its field as it was.
            // Convert.ToInt32 rounds fractional numbers to the nearest even integer (2.5 becomes
            // 2, 3.5 becomes 4) and throws on text that is not an integer or on values outside the
            // int range.
            if (null != inJsonValue)
            {
                if (inJsonValue.ContainsKey("id"))
                {
                    mID = System.Convert.ToInt32(inJsonValue["id"]);
                }
                
                if (inJsonValue.ContainsKey("lvl"))
                {
                    mLevel = System.Convert.ToInt32(inJsonValue["lvl"]);
                }
                
                if (inJsonValue.ContainsKey("amt"))
                {
                    mAmount = System.Convert.ToInt32(inJsonValue["amt"]);
                }

                if (inJsonValue.ContainsKey("typ"))
                {
                    mType = System.Convert.ToInt32(inJsonValue["typ"]);
                }
            }
        }

        public virtual void LoadFromInfo(SCMysteryRewardItemInfo inInfo)
        {
            if (null != inInfo)
            {
                mID = inInfo.GetID();
                mLevel = inInfo.GetLevel();
                mAmount = inInfo.GetAmount();
                mType = inInfo.GetRewardType();
            }
        }

        public virtual void StartSaveToJSONWriter(Dictionary<string, object> inWriter)
        {
        }

        public virtual void SaveToJSONWriter(Dictionary<string, object> inWriter)
        {
            // Dictionary.Add throws if a key already exists, so the writer must not already hold
            // any of these four keys.
            inWriter.Add("id", mID);
            inWriter.Add("lvl", mLevel);
            inWriter.Add("amt", mAmount);
            inWriter.Add("typ", mType);
        }

        public virtual void EndSaveToJSONWriter(Dictionary<string, object> inWriter)
        {
        }

        protected int mID;
        protected int mLevel;
        protected int mAmount;
        protected int mType;
    }
}
