using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads the wine_counter_fill_info bundle: a list of fill infos, each from a player level on:
	/// {"lvl", "fruits": [ids], "recipes": [ids], "fruit_cnt_inc", "recipe_cnt_inc",
	/// "fruit_use_inc", "recipe_use_inc", "coin_gain_inc"} (rates in percent).
	/// </summary>
	public class SCWineCounterFillInfoManager
	{
		protected List<KeyValuePair<int, SCWineCtrFillInfo>> mFillInfos = new List<KeyValuePair<int, SCWineCtrFillInfo>>();

		private static SCWineCounterFillInfoManager _instance;

		public static SCWineCounterFillInfoManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCWineCounterFillInfoManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(List<object> inJson)
		{
			mFillInfos.Clear();
			foreach (object aEntry in inJson)
			{
				Dictionary<string, object> aJson = (Dictionary<string, object>)aEntry;
				SCWineCtrFillInfo aInfo = new SCWineCtrFillInfo();
				aInfo.mFruitList = ReadIds(aJson, "fruits");
				aInfo.mRecipeList = ReadIds(aJson, "recipes");
				aInfo.mFruitCountIncRete = ReadRate(aJson, "fruit_cnt_inc");
				aInfo.mRecipeCountIncRete = ReadRate(aJson, "recipe_cnt_inc");
				aInfo.mFruitUseIncRete = ReadRate(aJson, "fruit_use_inc");
				aInfo.mRecipeUseIncRete = ReadRate(aJson, "recipe_use_inc");
				aInfo.mCoinGainIncRate = ReadRate(aJson, "coin_gain_inc");
				mFillInfos.Add(new KeyValuePair<int, SCWineCtrFillInfo>(Convert.ToInt32(aJson["lvl"]), aInfo));
			}
		}

		static List<int> ReadIds(Dictionary<string, object> inJson, string inKey)
		{
			List<int> aIds = new List<int>();
			List<object> aList = inJson.ContainsKey(inKey) ? inJson[inKey] as List<object> : null;
			if (aList != null)
			{
				foreach (object aId in aList)
				{
					aIds.Add(Convert.ToInt32(aId));
				}
			}
			return aIds;
		}

		static float ReadRate(Dictionary<string, object> inJson, string inKey)
		{
			return inJson.ContainsKey(inKey) ? Convert.ToSingle(inJson[inKey]) : 0;
		}

		/// <summary>
		/// The fill info of the highest level not above the given one, or null.
		/// </summary>
		public SCWineCtrFillInfo GetWineCouterFillInfo(int inLevel)
		{
			SCWineCtrFillInfo aBest = null;
			int aBestLevel = int.MinValue;
			foreach (KeyValuePair<int, SCWineCtrFillInfo> aEntry in mFillInfos)
			{
				if (aEntry.Key <= inLevel && aEntry.Key > aBestLevel)
				{
					aBest = aEntry.Value;
					aBestLevel = aEntry.Key;
				}
			}
			return aBest;
		}
	}
}
