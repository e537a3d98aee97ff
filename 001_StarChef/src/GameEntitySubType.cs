namespace StarChef
{
	/// <summary>
	/// Kinds of rewards an entity can stand for.
	/// </summary>
	public enum GameEntitySubType
	{
		eGameEntitySubGoodies = 0,
		eGameEntitySubTypeCash = 1,
		eGameEntitySubTypeChefHat = 2,
		eGameEntitySubTypeCoin = 3,
		eGameEntitySubTypeExotic = 4,
		eGameEntitySubTypePartialRecipe = 5,
		eGameEntitySubTypeRecipe = 6,
		eGameEntitySubTypeStarRecipe = 7,
		eGameEntitySubTypeStarVideoRecipe = 8,
		eGameEntitySubTypeVideoRecipe = 9,
		eGameEntitySubXPToken = 10
	}
}
