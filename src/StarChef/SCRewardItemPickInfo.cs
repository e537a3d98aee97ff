using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One way to fill the fortune hut's chests: groups of chest kinds, each with how many chests
	/// come from it. Read from {"id", "groups": [items count infos]}.
	/// </summary>
	public class SCRewardItemPickInfo
	{
		protected int mId;
		protected List<SCItemsCountInfo> mItemsCountInfos = new List<SCItemsCountInfo>();

		public SCRewardItemPickInfo(Dictionary<string, object> inJson)
		{
			mId = Convert.ToInt32(inJson["id"]);
			List<object> aGroups = inJson.ContainsKey("groups") ? inJson["groups"] as List<object> : null;
			if (aGroups != null)
			{
				foreach (object aEntry in aGroups)
				{
					SCItemsCountInfo aInfo = new SCItemsCountInfo();
					aInfo.LoadFromJson((Dictionary<string, object>)aEntry);
					mItemsCountInfos.Add(aInfo);
				}
			}
		}

		public int GetId()
		{
			return mId;
		}

		public List<SCItemsCountInfo> GetItemsCountInfos()
		{
			return mItemsCountInfos;
		}
	}
}
