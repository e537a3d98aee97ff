using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A recipe the player wants to cook and the store ingredients it still needs.
	/// </summary>
	public class SCRecipeIngredentReq
	{
		public int mRecipeID;
		public List<SCIngredientRequestInfo> mIngredientReqs = new List<SCIngredientRequestInfo>();
	}
}
