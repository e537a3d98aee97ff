using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A character that can come to a pool party. Read from {"e_id"}.
	/// </summary>
	public class SCPoolPartyGuestInfo
	{
		protected int mEntityId;

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			if (inJson != null && inJson.ContainsKey("e_id"))
			{
				mEntityId = Convert.ToInt32(inJson["e_id"]);
			}
		}

		public int GetEntityId()
		{
			return mEntityId;
		}
	}
}
