namespace StarChef
{
	/// <summary>
	/// An ingredient a requested recipe needs from a store: how many it needs, how many the
	/// player bought toward it, and whether the need is fully bought.
	/// </summary>
	public class SCIngredientRequestInfo
	{
		public uint mIngredientID;
		public uint mIngredientRequestCount;
		public uint mIngredientPurchaseCount;
		public bool mIsPurchased;
	}
}
