using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// An analytics event of the evnt_infs bundle: its id and name, whether it is logged, the
	/// names of its attributes, and how often it may be sent (at most "limit" times every
	/// "interval" days; 0 for no limit). Read from {"id", "name", "log", "interval", "limit",
	/// "attrs": {attribute id: name}}.
	/// </summary>
	public class SCEventInfo
	{
		protected Dictionary<string, object> mJson;

		public SCEventInfo(Dictionary<string, object> inJson)
		{
			mJson = inJson;
		}

		int GetInt(string inKey)
		{
			return mJson.ContainsKey(inKey) ? Convert.ToInt32(mJson[inKey]) : 0;
		}

		public int GetID()
		{
			return GetInt("id");
		}

		public string GetName()
		{
			return mJson.ContainsKey("name") ? Convert.ToString(mJson["name"]) : string.Empty;
		}

		public bool CanLog()
		{
			return mJson.ContainsKey("log") && Convert.ToBoolean(mJson["log"]);
		}

		public int GetInterval()
		{
			return GetInt("interval");
		}

		public int GetLimit()
		{
			return GetInt("limit");
		}

		/// <summary>
		/// Empty for an attribute without a name.
		/// </summary>
		public string GetAttributeName(int inAttributeId)
		{
			Dictionary<string, object> aNames = mJson.ContainsKey("attrs") ? mJson["attrs"] as Dictionary<string, object> : null;
			string aKey = inAttributeId.ToString();
			return (aNames != null && aNames.ContainsKey(aKey)) ? Convert.ToString(aNames[aKey]) : string.Empty;
		}
	}
}
