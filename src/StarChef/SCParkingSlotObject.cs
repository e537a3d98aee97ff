/*
 * Holds a parking slot's id and parked vehicle id, round-trips them through a JSON-style
 * dictionary, and decides whether the slot can take a vehicle by asking the parking lot in terrain
 * group 18.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
    public class SCParkingSlotObject {

        private int mID;
        private int mVehicleID;

        public SCParkingSlotObject()
        {
            mID = 0;
            mVehicleID = 0;
        }

        ~SCParkingSlotObject() {
        }

        /// <summary>
        /// Missing keys leave the current values; Convert.ToInt32 accepts the boxed number types a
        /// JSON parser may produce.
        /// </summary>
        public virtual void LoadFromJson(Dictionary<string, object> inJsonValue)
        {
            if(inJsonValue != null)
            {
                if (inJsonValue.ContainsKey("id"))
                {
                    mID = Convert.ToInt32(inJsonValue["id"]);
                }

                if (inJsonValue.ContainsKey("vehicle_id"))
                {
                    mVehicleID = Convert.ToInt32(inJsonValue["vehicle_id"]);
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws if either key is already present, so pass a dictionary without
        /// them.
        /// </summary>
        public virtual void SaveToJson(Dictionary<string, object> inJsonValue) {
            inJsonValue.Add("id", GetID());
            inJsonValue.Add("vehicle_id", GetVehicleID());
        }
        public int GetID() { return mID; }
        public void SetID(int inID) { mID = inID; }
        public int GetVehicleID() { return mVehicleID; }
        public void SetVehicleID(int inID) { mVehicleID = inID; }
        public bool IsFree()
        {
            bool ret = false;

        	SCParkingLotObject parkingLotObject = null;
            List<SCGameObject> specialObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityTypeWithTerrainGroupId(SCGameEntityTypes.eSCGameEntityTypeSpecial, 18);
            if(specialObjectList.Count > 0)
            {
            	parkingLotObject = (SCParkingLotObject)specialObjectList[0];
            }

            if(parkingLotObject != null)
            {
                // Free means no vehicle (id 0) and the lot reports the slot unlocked; with no lot
                // found the result stays false.
                ret = (GetVehicleID() == 0) && parkingLotObject.IsSlotUnlocked(GetID());
            }

        	return ret;
        }
    }
}
