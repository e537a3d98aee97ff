using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A class containing the Dreco tab names.
	/// </summary>
	public enum SCDecorativeTabNames
	{
		
		/// <summary>
		/// Values 0 to 3 run in the same order as the first four SCDecoTypes.
		/// </summary>
		eSCDecorativeTabRestaurant = 0,
		
		eSCDecorativeTabKitchen = 1,
		
		eSCDecorativeTabBackyard = 2,
		
		eSCDecorativeTabGarden = 3
	}
}
