/*
 * Holds one food-truck listing as public fields with no behaviour, so the code that fills and
 * reads these fields sets every value.
 */
using UnityEngine;

namespace StarChef
{
	public class SCFoodTruckItemInfo
	{
		public string mMongoId;
		public string mSellerId;
		public string mSellerName;
		public string mSellerFBId;
		/// <summary>
		/// Only holds a Unity texture reference; nothing in this class loads or assigns it.
		/// </summary>
		public Texture2D mSellerFBImageRef;

		public int mItermID;
		public int mItermSlotId;
		public int mSaleCount;
		public int mSalePrice;

		public int mSaleTime;
		public SCFoodTruckItemStatus mItemStatus;
		public bool mIsSentToServer;
		public int mCreditedCoins;

		public string mPurchasedUserId;
		public string mPurchasedUserName;
	}
}
