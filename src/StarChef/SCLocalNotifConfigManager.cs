/*
 * Holds one lazily created set of local notification entries: LoadFromJson rebuilds it from the
 * "notifs" list, and the lookups filter it by kind and level through each entry's IsFor check.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The local notifications of the notif_infs bundle ("notifs"), by kind and level; a
	/// max level of 0 means no upper bound.
	/// </summary>
	public class SCLocalNotifConfigManager
	{
		private static SCLocalNotifConfigManager _instance;
		protected List<SCLocalNotifInfo> mLocalNotifInfos = new List<SCLocalNotifInfo>();

		public static SCLocalNotifConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCLocalNotifConfigManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			// Clearing first makes a reload replace the entries rather than add to them.
			mLocalNotifInfos.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "notifs"))
			{
				SCLocalNotifInfo info = new SCLocalNotifInfo();
				info.InitFromJSON(entry);
				mLocalNotifInfos.Add(info);
			}
		}

		public List<SCLocalNotifInfo> GetLocalNotifInfos(int inType, int inLevel)
		{
			// FindAll returns a new list, empty when nothing matches; for example, an entry with
			// min level 5 and max level 0 matches level 5 and every level above it.
			return mLocalNotifInfos.FindAll(inInfo => inInfo.IsFor(inType, inLevel));
		}

		public List<SCLocalNotifInfo> GetComebackLocalNotifInfos(int inLevel)
		{
			return GetLocalNotifInfos((int)SC_LOCAL_NOTIF_INFO_TYPES.NOTIF_COMEBACK, inLevel);
		}
	}
}
