/*
 * Seasonal special events a goal can belong to, with None as zero.
 */
namespace StarChef
{
	public enum SpecialEventGoal
	{
		eSpecialEventGoalNone,
		eSpecialEventGoalThanksGiving,
		eSpecialEventGoalChristmas,
		eSpecialEventGoalValentine
	}
}
