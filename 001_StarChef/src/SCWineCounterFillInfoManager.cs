using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads the wine_counter_fill_info bundle: a list of fill infos, each from a player level
	/// ("lvl") on.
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
				aInfo.LoadFromJson(aJson);
				mFillInfos.Add(new KeyValuePair<int, SCWineCtrFillInfo>(Convert.ToInt32(aJson["lvl"]), aInfo));
			}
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
