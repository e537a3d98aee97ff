/*
 * A single lazily created instance holds one SCCommunityEventConfig per entry of the bundle's
 * events list, in list order. LoadFromJson replaces the whole set, and SCCommunityEventInfo finds
 * its event's config by id through GetCommunityEventConfigWithId.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads the cte_is bundle: {"events": [community event configs]}.
	/// </summary>
	public class SCCommunityEventConfigManager
	{
		protected List<SCCommunityEventConfig> mConfigs = new List<SCCommunityEventConfig>();

		private static SCCommunityEventConfigManager _instance;

		public static SCCommunityEventConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCCommunityEventConfigManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			// Clearing first means a null input or one without an "events" list leaves no configs
			// at all, rather than the previous ones.
			mConfigs.Clear();
			List<object> aEvents = (inJson != null && inJson.ContainsKey("events")) ? inJson["events"] as List<object> : null;
			if (aEvents != null)
			{
				foreach (object aEntry in aEvents)
				{
					mConfigs.Add(new SCCommunityEventConfig((Dictionary<string, object>)aEntry));
				}
			}
		}

		public List<SCCommunityEventConfig> GetCommunityEventConfigs()
		{
			return mConfigs;
		}

		public SCCommunityEventConfig GetCommunityEventConfigWithId(int inId)
		{
			// The first match in list order wins, so a duplicate id resolves to the earlier entry;
			// null when no config has the id.
			return mConfigs.Find(aConfig => aConfig.GetEventId() == inId);
		}
	}
}
