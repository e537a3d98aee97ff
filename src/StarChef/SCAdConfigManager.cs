/*
 * Keeps one shared list of native ad slots, rebuilt from the "native_ads" list each time
 * LoadFromJson runs. The three lookups scan that list in load order and return the first slot
 * whose id, placement id or tile position matches, or null when none does.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The native ad slots: the "native_ads" list of the misc_infs bundle.
	/// </summary>
	public class SCAdConfigManager
	{
		private static SCAdConfigManager _instance;
		protected List<SCNativeAdInfo> mNativeAdInfos = new List<SCNativeAdInfo>();

		public static SCAdConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCAdConfigManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			// Clearing first makes a reload replace the slots instead of adding duplicates after
			// the old ones.
			mNativeAdInfos.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "native_ads"))
			{
				SCNativeAdInfo info = new SCNativeAdInfo();
				info.InitFromJSON(entry);
				mNativeAdInfos.Add(info);
			}
		}

		/// <summary>
		/// A new list of all slots (callers shuffle it).
		/// </summary>
		public List<SCNativeAdInfo> GetNativeAdInfos()
		{
			// Reordering this copy leaves mNativeAdInfos in load order, but the slot objects in it
			// are the same ones the manager holds.
			return new List<SCNativeAdInfo>(mNativeAdInfos);
		}

		public SCNativeAdInfo GetNativeAdInfoWithId(int inId)
		{
			// List.Find stops at the first match, so if two slots share an id, the one loaded
			// first wins.
			return mNativeAdInfos.Find(inInfo => inInfo.GetId() == inId);
		}

		public SCNativeAdInfo GetNativeAdInfoWithPlacementId(string inPlacementId)
		{
			return mNativeAdInfos.Find(inInfo => inInfo.GetPlacementId() == inPlacementId);
		}

		public SCNativeAdInfo GetNativeAdInfoWithTilePosition(CPoint inTilePosition)
		{
			return mNativeAdInfos.Find(inInfo => inInfo.IsAtTilePosition(inTilePosition));
		}
	}
}
