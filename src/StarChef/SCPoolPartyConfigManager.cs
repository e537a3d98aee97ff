/*
 * Keeps the pool party definitions and guest definitions from config in two lists and looks
 * entries up by id, by level or by entity id. Until LoadFromJson has run with non-null input both
 * lists are null, and the lookups iterate them directly.
 */
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	public class SCPoolPartyConfigManager
	{		
		private static readonly SCPoolPartyConfigManager instance = new SCPoolPartyConfigManager();
		public static SCPoolPartyConfigManager Instance
		{
			get
			{
				return instance;
			}
		}
		public SCPoolPartyConfigManager() : base()
		{		
		}
		~SCPoolPartyConfigManager() {}
		
		public virtual void LoadFromJson( Dictionary<string, object> inJsonValue )
		{
			if (inJsonValue != null)
			{
				// Each load builds new lists rather than clearing the old ones, so lists returned
				// earlier by GetPoolPartyInfos or GetGuestInfos keep the old entries.
				mPartyInfos = new List<SCPoolPartyInfo>();
				if (inJsonValue.ContainsKey("pty_infs"))
				{
					List<object> infos = inJsonValue["pty_infs"] as List<object>;
					for(int i=0;i<infos.Count;i++)
					{
						SCPoolPartyInfo info = new SCPoolPartyInfo();
						info.LoadFromJson(infos[i] as Dictionary<string, object>);
						mPartyInfos.Add(info);
					}
				}
				mGuestInfos = new List<SCPoolPartyGuestInfo>();
				if (inJsonValue.ContainsKey("c_infs"))
				{
					List<object> infos = inJsonValue["c_infs"] as List<object>;
					for(int i=0;i<infos.Count;i++)
					{
						SCPoolPartyGuestInfo info = new SCPoolPartyGuestInfo();
						info.LoadFromJson(infos[i] as Dictionary<string, object>);
						mGuestInfos.Add(info);
					}
				}
			}
		}
		
		/// <summary>
		/// There is no early exit, so when ids repeat, the last matching entry is returned; if none
		/// matches, the result is null.
		/// </summary>
		public SCPoolPartyInfo GetPoolPartyInfoWithId(int inId)
		{
			SCPoolPartyInfo info = null;
			foreach(SCPoolPartyInfo pinfo in mPartyInfos)
			{
				if (pinfo.GetId() == inId)
					info = pinfo;
			}
			
			return info;
		}
		
		/// <summary>
		/// Scans from the end and returns the last entry whose level is at or below inLevel, which
		/// assumes ascending levels. For example, levels [5,15,30] at level 20 give the 15 entry,
		/// and at level 3 give null.
		/// </summary>
		public SCPoolPartyInfo GetPoolPartyInfoForLevel(int inLevel)
		{
			SCPoolPartyInfo info = null;
			
			for (int i = mPartyInfos.Count - 1; i >= 0; --i)
			{
				if (mPartyInfos[i].GetLevel() <= inLevel)
				{
					info = mPartyInfos[i];
					break;
				}
			}
			return info;
			
		}
		
		public SCPoolPartyInfo GetPoolPartyInfo()
		{
			int userLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			return GetPoolPartyInfoForLevel(userLevel);
		}
		
		/// <summary>
		/// Returns the first matching guest, or null if none matches.
		/// </summary>
		public SCPoolPartyGuestInfo GetGuestInfoWithEntityId(int inEntityId)
		{
			SCPoolPartyGuestInfo info = null;
			foreach(SCPoolPartyGuestInfo ginfo in mGuestInfos)
			{
				if (ginfo.GetEntityId() == inEntityId)
				{
					info = ginfo;
					break;
				}
			}
			
			return info;
		}
		
		public List<SCPoolPartyInfo> GetPoolPartyInfos() { return mPartyInfos;}
		public List<SCPoolPartyGuestInfo> GetGuestInfos() { return mGuestInfos;}
		
		protected List<SCPoolPartyInfo> mPartyInfos;
		protected List<SCPoolPartyGuestInfo> mGuestInfos;
	}
}
