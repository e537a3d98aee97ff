using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// A native ad slot of the misc_infs bundle: its ad network placement, whether it is on, how
	/// many ads it may show a day and an hour (a negative limit: never by the interstitial path),
	/// which ad networks fill it, and for an ad board in the world, its tile.
	/// </summary>
	public class SCNativeAdInfo
	{
		protected int mId;
		protected string mPlacementId = string.Empty;
		protected bool mIsEnabled;
		protected int mCountPerDayLmt;
		protected int mCountPerHourLmt;
		protected List<SCNativeAdType> mAdTypes = new List<SCNativeAdType>();
		protected bool mHasTilePosition;
		protected float mTileX;
		protected float mTileY;

		public int GetId() { return mId; }
		public string GetPlacementId() { return mPlacementId; }
		public bool IsEnabled() { return mIsEnabled; }
		public int GetCountPerDayLmt() { return mCountPerDayLmt; }
		public int GetCountPerHourLmt() { return mCountPerHourLmt; }
		public List<SCNativeAdType> GetAdTypes() { return mAdTypes; }

		public bool IsAtTilePosition(CPoint inTilePosition)
		{
			return mHasTilePosition && inTilePosition.x == mTileX && inTilePosition.y == mTileY;
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mId = SCEconomyJSON.GetInt(inJson, "id");
			mPlacementId = SCEconomyJSON.GetString(inJson, "plc_id");
			mIsEnabled = SCEconomyJSON.GetInt(inJson, "enabled") != 0;
			mCountPerDayLmt = SCEconomyJSON.GetInt(inJson, "day_lmt");
			mCountPerHourLmt = SCEconomyJSON.GetInt(inJson, "hr_lmt");
			mAdTypes.Clear();
			foreach (int adType in SCEconomyJSON.GetIntList(inJson, "ad_types"))
			{
				mAdTypes.Add((SCNativeAdType)adType);
			}
			mHasTilePosition = inJson.ContainsKey("tile_x") && inJson.ContainsKey("tile_y");
			mTileX = (float)SCEconomyJSON.GetDouble(inJson, "tile_x");
			mTileY = (float)SCEconomyJSON.GetDouble(inJson, "tile_y");
		}
	}
}
