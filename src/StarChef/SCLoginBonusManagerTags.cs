/*
 * Four daily-bonus outcomes, 0 to 3; eSCDailyBonusNone is the default value.
 */
namespace StarChef
{
	public enum SCLoginBonusManagerTags
	{
		eSCDailyBonusNone,
		eSCDailyBonusSameDay,
		eSCDailyBonusConsecutiveDay,
		eSCDailyBonusNonConsecutiveDay
	}
}
