using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The event a truck runs next, shown during its cool down: its name and recipes.
	/// </summary>
	public class SCCateringOrderNextEventInfo
	{
		public string mEventName = string.Empty;
		public List<int> mRecipeList = new List<int>();
	}
}
