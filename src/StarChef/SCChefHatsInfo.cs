using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A kind of chef hat of the chf_hat_infs bundle: its game entity, the collectible entity
	/// that shows it being collected, its icon and its name key.
	/// </summary>
	public class SCChefHatsInfo
	{
		protected int mId;
		protected int mEntityId;
		protected int mCollectibleEntityId;
		protected string mIconPath = string.Empty;
		protected string mNameKey = string.Empty;

		public int GetId() { return mId; }
		public int GetEntityId() { return mEntityId; }
		public int GetCollectibleEntityId() { return mCollectibleEntityId; }
		public string GetIconPath() { return mIconPath; }
		public string GetNameKey() { return mNameKey; }

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mId = SCEconomyJSON.GetInt(inJson, "id");
			mEntityId = SCEconomyJSON.GetInt(inJson, "ent_id");
			mCollectibleEntityId = SCEconomyJSON.GetInt(inJson, "col_ent_id");
			mIconPath = SCEconomyJSON.GetString(inJson, "icon");
			mNameKey = SCEconomyJSON.GetString(inJson, "name");
		}
	}
}
