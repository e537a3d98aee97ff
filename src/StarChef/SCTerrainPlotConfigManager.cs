using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The land plots of the terrain_plots bundle, a list of
	/// {"id", "area" ([x, y, width, height] in tiles), "unlock_level", "unlock_star", "cost",
	/// "construction_time", "actual_construction_time"}; the actual time (what the progress bar
	/// measures) defaults to the construction time.
	/// </summary>
	public class SCTerrainPlotConfigManager
	{
		private static SCTerrainPlotConfigManager _instance;

		private class SCTerrainPlot
		{
			public int mId;
			public CRect mArea;
			public int mUnlockLevel;
			public int mUnlockStar;
			public int mCost;
			public int mConstructionTime;
			public int mActualConstructionTime;
		}

		private List<SCTerrainPlot> mPlots;

		public SCTerrainPlotConfigManager()
		{
			mPlots = new List<SCTerrainPlot>();
		}

		public static SCTerrainPlotConfigManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCTerrainPlotConfigManager();
			}
			return _instance;
		}

		public void InitFromJSON(List<object> inJson)
		{
			mPlots.Clear();
			if (inJson == null)
			{
				return;
			}
			foreach (object item in inJson)
			{
				Dictionary<string, object> entry = item as Dictionary<string, object>;
				if (entry == null || !entry.ContainsKey("id"))
				{
					continue;
				}
				SCTerrainPlot plot = new SCTerrainPlot();
				plot.mId = Convert.ToInt32(entry["id"]);
				List<object> area = entry.ContainsKey("area") ? (entry["area"] as List<object>) : null;
				plot.mArea = (area != null && area.Count == 4)
					? CGeometry.CRectMake(Convert.ToSingle(area[0]), Convert.ToSingle(area[1]), Convert.ToSingle(area[2]), Convert.ToSingle(area[3]))
					: CGeometry.CRectMake(0, 0, 0, 0);
				plot.mUnlockLevel = GetInt(entry, "unlock_level");
				plot.mUnlockStar = GetInt(entry, "unlock_star");
				plot.mCost = GetInt(entry, "cost");
				plot.mConstructionTime = GetInt(entry, "construction_time");
				plot.mActualConstructionTime = entry.ContainsKey("actual_construction_time") ? GetInt(entry, "actual_construction_time") : plot.mConstructionTime;
				mPlots.Add(plot);
			}
		}

		static int GetInt(Dictionary<string, object> inJson, string inKey)
		{
			return inJson.ContainsKey(inKey) ? Convert.ToInt32(inJson[inKey]) : 0;
		}

		SCTerrainPlot GetPlot(int inPlotId)
		{
			return mPlots.Find(plot => plot.mId == inPlotId);
		}

		public int GetUnlockLevelNumberForTerrainPlot(int inPlotId)
		{
			SCTerrainPlot plot = GetPlot(inPlotId);
			return (plot != null) ? plot.mUnlockLevel : 0;
		}

		public int GetUnlockStarValueForTerrainPlot(int inPlotId)
		{
			SCTerrainPlot plot = GetPlot(inPlotId);
			return (plot != null) ? plot.mUnlockStar : 0;
		}

		public int GetUnlockConstructionCostForTerrainPlot(int inPlotId)
		{
			SCTerrainPlot plot = GetPlot(inPlotId);
			return (plot != null) ? plot.mCost : 0;
		}

		public int GetUnlockConstructionTimeForTerrainPlot(int inPlotId)
		{
			SCTerrainPlot plot = GetPlot(inPlotId);
			return (plot != null) ? plot.mConstructionTime : 0;
		}

		public int GetActualConstructionTimeForPlot(int inPlotId)
		{
			SCTerrainPlot plot = GetPlot(inPlotId);
			return (plot != null) ? plot.mActualConstructionTime : 0;
		}

		/// <summary>
		/// The plot's tiles, an empty rect for an unknown plot.
		/// </summary>
		public CRect GetTerrainAreaForTerrainPlot(int inPlotId)
		{
			SCTerrainPlot plot = GetPlot(inPlotId);
			return (plot != null) ? plot.mArea : CGeometry.CRectMake(0, 0, 0, 0);
		}

		/// <summary>
		/// The first plot whose area holds the tile position, -1 when none does.
		/// </summary>
		public int GetTerrainPlotIdForTerrainPosition(CPoint inPosition)
		{
			SCTerrainPlot plot = mPlots.Find(candidate => CGeometry.CRectContainsPoint(candidate.mArea, inPosition));
			return (plot != null) ? plot.mId : -1;
		}

		/// <summary>
		/// Plots the level and star rating allow, where one of the two was the last thing
		/// missing: the plots that become unlockable in this state.
		/// </summary>
		public List<int> GetTerrainPlotToUnlockForCurrentState(long inLevel, long inStarRating)
		{
			List<int> plotIds = new List<int>();
			foreach (SCTerrainPlot plot in mPlots)
			{
				if (plot.mUnlockLevel <= inLevel && plot.mUnlockStar <= inStarRating
					&& (plot.mUnlockLevel == inLevel || plot.mUnlockStar == inStarRating))
				{
					plotIds.Add(plot.mId);
				}
			}
			return plotIds;
		}

		/// <summary>
		/// Every plot the level and star rating allow.
		/// </summary>
		public List<int> GetTerrainPlotToUnlockTillNow(long inLevel, long inStarRating)
		{
			List<int> plotIds = new List<int>();
			foreach (SCTerrainPlot plot in mPlots)
			{
				if (plot.mUnlockLevel <= inLevel && plot.mUnlockStar <= inStarRating)
				{
					plotIds.Add(plot.mId);
				}
			}
			return plotIds;
		}
	}
}
