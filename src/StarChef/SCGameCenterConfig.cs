using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The gc_achievement_info bundle: whether the server has Game Center achievements on
	/// ("enabled"), and the achievements ("achievements"), each found by its id and grouped by
	/// its group id in the order the groups first appear.
	/// </summary>
	public class SCGameCenterConfig
	{
		private static SCGameCenterConfig _instance;
		protected bool mIsEnabled;
		protected Dictionary<string, SCAchievementInfo> mAchievementInfos = new Dictionary<string, SCAchievementInfo>();
		protected Dictionary<int, List<SCAchievementInfo>> mAchievementGroupInfos = new Dictionary<int, List<SCAchievementInfo>>();
		protected List<int> mGroupIds = new List<int>();

		public static SCGameCenterConfig Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCGameCenterConfig();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mIsEnabled = SCEconomyJSON.GetInt(inJsonValue, "enabled") != 0;
			mAchievementInfos.Clear();
			mAchievementGroupInfos.Clear();
			mGroupIds.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "achievements"))
			{
				SCAchievementInfo info = new SCAchievementInfo();
				info.LoadFromJson(entry);
				mAchievementInfos[SCEconomyJSON.GetString(entry, "id")] = info;
				int groupId = info.GetGroupId();
				if (!mAchievementGroupInfos.ContainsKey(groupId))
				{
					mAchievementGroupInfos.Add(groupId, new List<SCAchievementInfo>());
					mGroupIds.Add(groupId);
				}
				mAchievementGroupInfos[groupId].Add(info);
			}
		}

		public bool IsGameCenterEnabledInOurServer()
		{
			return mIsEnabled;
		}

		/// <summary>
		/// Null for an id the bundle does not have.
		/// </summary>
		public SCAchievementInfo GetAchievementInfoWithId(string inId)
		{
			SCAchievementInfo info = null;
			if (inId != null)
			{
				mAchievementInfos.TryGetValue(inId, out info);
			}
			return info;
		}

		public Dictionary<int, List<SCAchievementInfo>> GetAchievementGroupInfos()
		{
			return mAchievementGroupInfos;
		}

		public int GetGroupIdAtIndex(int inIndex)
		{
			return inIndex >= 0 && inIndex < mGroupIds.Count ? mGroupIds[inIndex] : -1;
		}
	}
}
