namespace StarChef
{
	/// <summary>
	/// Store entity sub type that opens the ingredient store (the market store, as in SCStoreSubTypes).
	/// </summary>
	public enum SCStoreTypes
	{
		eSCStoreTypeIngredientStore = 4,
	}
}
