using UnityEngine;

namespace StarChef
{	
	/// <summary>
	/// A class containing the Deco types.
	/// </summary>
	public enum SCDecoTypes
	{	
		/// <summary>
		/// The type of the restaurent.
		/// </summary>
		eSCDecoTypeRestaurent = 0,
		/// <summary>
		/// The type of the kitchen.
		/// </summary>
		eSCDecoTypeKitchen = 1,
		/// <summary>
		/// The type of the farm.
		/// </summary>
		eSCDecoTypeFarm = 2,
		/// <summary>
		/// The type of the garden.
		/// </summary>
		eSCDecoTypeGarden = 3,
		/// <summary>
		/// Types of the max.
		/// </summary>
		eSCDecoTypeMax = 4
	}	
}
