/*
 * Holds one chef-store sale slot: item, count, price, time and status, whether it has been sent to
 * the server, the seller, credited coins, and the buyer's IDs, name and image. A new slot starts
 * empty.
 */
using System;
using UnityEngine;
using Neuron;

namespace StarChef
{
	public class SCChefStoreSlotInfo
	{
		public String						mMongoId;
		public int							mSlotID;
		public int							mItermID;
		public int							mSaleCount;
		public int							mSalePrice;
		public int							mSaleTime;
		public SCChefStoreSlotStates		mSaleStatus;
		public bool							mIsSentToServer;
		public String						mUserId;
		public int							mCreditedCoins;
		public String						mPurchasedUserId;
		public String						mPurchasedUserName;
		public String						mPurchasedFBId;
		public Texture2D					mPurchasedFBImageRef;

		
		//-------------------------------------------------------------------------------------------------------
		public SCChefStoreSlotInfo()
		{
			mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
		}
	}
}
