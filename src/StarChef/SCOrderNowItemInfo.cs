/*
 * Struct describing one listed sale item; copies share the same Texture2D reference.
 */
using UnityEngine;

namespace StarChef
{
	public struct SCOrderNowItemInfo
	{
		public string mMongoId;

		public string mSellerId;

		public string mSellerName;

		public string mSellerFBId;

		public Texture2D mSellerFBImageRef;

		public int mItemID;

		public int mItemSlotId;
		public int mSaleCount;
		public int mSalePrice;
	}
}
