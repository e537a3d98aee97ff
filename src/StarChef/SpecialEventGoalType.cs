/*
 * Kind of special event goal: none, recipe-based or farm-based.
 */
namespace StarChef
{
	public enum SpecialEventGoalType
	{
		eSpecialEventGoalTypeNone,
		eSpecialEventGoalTypeRecipe,
		eSpecialEventGoalTypeFarm
	}
}
