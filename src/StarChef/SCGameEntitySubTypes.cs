/*
 * Names the entity sub types the game reads, as plain integer constants.
 */
namespace StarChef
{
	/// <summary>
	/// Sub types of entities across categories (recipes, farm items, decoratives), from 1.
	/// </summary>
	public enum SCGameEntitySubTypes
	{
		/// <summary>
		/// The values run without gaps from 1 to 20, so a sub type number outside that range names
		/// no member here. A cast from such a number still succeeds but matches none of the names.
		/// </summary>
		eSCGameEntityFlippableObstacle = 1,
		eSCGameEntitySubTypeAnimal = 2,
		eSCGameEntitySubTypeAppertizer = 3,
		eSCGameEntitySubTypeApple = 4,
		eSCGameEntitySubTypeBeverage = 5,
		eSCGameEntitySubTypeDessert = 6,
		eSCGameEntitySubTypeDoor = 7,
		eSCGameEntitySubTypeFisher = 8,
		eSCGameEntitySubTypeFlag = 9,
		eSCGameEntitySubTypeHerb = 10,
		eSCGameEntitySubTypeMaincourse = 11,
		eSCGameEntitySubTypePartialproduct = 12,
		eSCGameEntitySubTypePlants = 13,
		eSCGameEntitySubTypeRecipesGardenRestaurant = 14,
		eSCGameEntitySubTypeTree = 15,
		eSCGameEntitySubTypeWall = 16,
		eSCGameEntitySubTypeWallMount = 17,
		eSCGameEntitySubTypeWallMountInside = 18,
		eSCGameEntitySubTypeWallpaper = 19,
		eSCGameEntitySubTypeWindow = 20
	}
}
