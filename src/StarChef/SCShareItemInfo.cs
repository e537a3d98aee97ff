using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The picture a share of a new recipe shows.
	/// </summary>
	public class SCShareItemInfo
	{
		protected string mImagePath = string.Empty;

		public string GetImagePath() { return mImagePath; }

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mImagePath = SCEconomyJSON.GetString(inJson, "img");
		}
	}
}
