/*
 * Numbers daily login reward kinds from RecipeOrFarm at 0 to None at 4.
 */
using UnityEngine;

namespace StarChef 
{
	public enum DailyLoginRewardType
	{
		eDailyLoginRewardRecipeOrFarm	= 0,
        eDailyLoginRewardCash,
        eDailyLoginRewardGoodies,
        eDailyLoginRewardCoins,
        eDailyLoginRewardNone,
	}
}
