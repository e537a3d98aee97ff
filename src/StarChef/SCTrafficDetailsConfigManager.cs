/*
 * Turns the traffic_details bundle into SCTrafficRegion objects keyed by region id and hands them
 * out through a lazily created single instance. InitFromJSON must run before
 * GetTrafficRegionDetails can find anything, and each call rebuilds the table from scratch.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Reads the traffic_details bundle: {"regions": [{"region_id": n, "paths": [[[x, y], ...], ...]}]}
	/// and answers the paths of a region.
	/// </summary>
	public class SCTrafficDetailsConfigManager
	{
		private static SCTrafficDetailsConfigManager _instance;

		private Dictionary<uint, SCTrafficRegion> mRegions = new Dictionary<uint, SCTrafficRegion>();

		public static SCTrafficDetailsConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCTrafficDetailsConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mRegions.Clear();
			object regions;
			// A null bundle, or one lacking a regions list, leaves the table empty.
			if (inJson == null || !inJson.TryGetValue("regions", out regions) || !(regions is List<object>))
			{
				return;
			}
			foreach (object regionObj in (List<object>)regions)
			{
				Dictionary<string, object> regionJson = (Dictionary<string, object>)regionObj;
				SCTrafficRegion region = new SCTrafficRegion();
				region.mRegionID = Convert.ToUInt32(regionJson["region_id"]);
				foreach (object pathObj in (List<object>)regionJson["paths"])
				{
					List<CPoint> path = new List<CPoint>();
					foreach (object pointObj in (List<object>)pathObj)
					{
						List<object> point = (List<object>)pointObj;
						// Only the first two numbers of a point are read; a region, path or point
						// of another shape throws a cast exception, and the regions stored before
						// it remain.
						path.Add(CGeometry.CPointMake(Convert.ToSingle(point[0]), Convert.ToSingle(point[1])));
					}
					region.mRegionPaths.Add(path);
				}
				// A repeated region_id replaces the earlier region.
				mRegions[region.mRegionID] = region;
			}
		}

		/// <summary>The region with that id, or null.</summary>
		public SCTrafficRegion GetTrafficRegionDetails(uint inRegionID)
		{
			SCTrafficRegion region;
			return mRegions.TryGetValue(inRegionID, out region) ? region : null;
		}
	}
}
