namespace StarChef
{
	/// <summary>
	/// One line of an order: a recipe and how many servings of it. A count of 0 marks a new
	/// recipe the player has not cooked yet.
	/// </summary>
	public class SCDeliverableItem
	{
		public uint mRecipeID;
		public uint mCount;
	}
}
