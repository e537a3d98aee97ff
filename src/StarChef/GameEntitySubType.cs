namespace StarChef
{
	/// <summary>
	/// Collectible sub types: the currencies under their numbers in SCCollectibleSubTypes (cash 7,
	/// coin 8, goodies 9, XP 10, chef hats 11); the recipe kinds take the unnamed 1 to 6.
	/// </summary>
	public enum GameEntitySubType
	{
		eGameEntitySubTypeExotic = 1,
		eGameEntitySubTypePartialRecipe = 2,
		eGameEntitySubTypeRecipe = 3,
		eGameEntitySubTypeStarRecipe = 4,
		eGameEntitySubTypeStarVideoRecipe = 5,
		eGameEntitySubTypeVideoRecipe = 6,
		eGameEntitySubTypeCash = (int)SCCollectibleSubTypes.eSCCollectibleTypeCash,
		eGameEntitySubTypeCoin = (int)SCCollectibleSubTypes.eSCCollectibleTypeCoin,
		eGameEntitySubGoodies = (int)SCCollectibleSubTypes.eSCCollectibleTypeGoodies,
		eGameEntitySubXPToken = (int)SCCollectibleSubTypes.eSCCollectibleTypeXp,
		eGameEntitySubTypeChefHat = (int)SCCollectibleSubTypes.eSCCollectibleTypeChefHats
	}
}
