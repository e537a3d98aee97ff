/*
 * Tags for the entity collection's star glows (11125 to 11127), gift icons (11122 to 11124) and
 * count texts (13125, 13126), each written as a base plus 10000.
 */
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Star chef entity collection star glow.
	/// </summary>
	public enum SCEntityCollectionStarGlow
	{
		eSCEntityCollectionStarGlow1 = 1125 + 10000,
		
		eSCEntityCollectionStarGlow2 = 1126 + 10000,
		
		eSCEntityCollectionStarGlow3 = 1127 + 10000,
		
		eSCEntityCollectionGiftIcon1 = 1122 + 10000,
		
		eSCEntityCollectionGiftIcon2 = 1123 + 10000,
		
		eSCEntityCollectionGiftIcon3 = 1124 + 10000,
		
		eSCEntityCollectionCountText1 = 3125 + 10000,
		
		eSCEntityCollectionCountText2 = 3126 + 10000
	}
}
