/*
 * Loads analytics event infos from a bundle into a map keyed by each info's id and returns them by
 * id through one lazily created shared instance.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads the evnt_infs bundle: {"evts": [analytics events]}.
	/// </summary>
	public class SCEventConfigManager
	{
		protected Dictionary<int, SCEventInfo> mEventInfos = new Dictionary<int, SCEventInfo>();

		private static SCEventConfigManager _instance;

		public static SCEventConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCEventConfigManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			// Clearing first makes each load replace the previous set. A null bundle, or a missing
			// or non-list "evts", leaves the map empty. A later entry with a repeated id
			// overwrites the earlier one.
			mEventInfos.Clear();
			List<object> aEvents = (inJson != null && inJson.ContainsKey("evts")) ? inJson["evts"] as List<object> : null;
			if (aEvents != null)
			{
				foreach (object aEntry in aEvents)
				{
					SCEventInfo aInfo = new SCEventInfo((Dictionary<string, object>)aEntry);
					mEventInfos[aInfo.GetID()] = aInfo;
				}
			}
		}

		/// <summary>
		/// Null for an event the bundle does not hold.
		/// </summary>
		public SCEventInfo GetLocalyticsEventInfo(int inEventId)
		{
			SCEventInfo aInfo;
			mEventInfos.TryGetValue(inEventId, out aInfo);
			return aInfo;
		}
	}
}
