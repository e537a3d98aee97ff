/*
 * Numbers the sub types of decorative objects by hand from 1 to 38, so a value stays tied to its
 * name. The table sub type alone borrows its number from SCDecorativeSubTypes instead of taking 36
 * in the run.
 */
namespace StarChef
{
	/// <summary>
	/// Sub types of decorative objects, from 1.
	/// </summary>
	public enum SCDecorativeObjectSubTypes
	{
		SCDecorativFeatureSliderWindow = 1,
		SCDecorativeSubTypeFireTongs = 2,
		SCDecorativeSubTypeFreezerCounterTop = 3,
		/// <summary>
		/// Distinct from eSCDecorativeSubTypeService (32), which differs only by its leading e; the
		/// two compare unequal.
		/// </summary>
		SCDecorativeSubTypeService = 4,
		SCDecorativeSubTypeToggle = 5,
		eSCDecorativLadderSkySabretooth = 6,
		eSCDecorativeFeatureJelloDisplay = 7,
		eSCDecorativeSubTypeAwning = 8,
		eSCDecorativeSubTypeBeveragePickup = 9,
		eSCDecorativeSubTypeCollect = 10,
		eSCDecorativeSubTypeComputer = 11,
		eSCDecorativeSubTypeDJMixer = 12,
		eSCDecorativeSubTypeDecal = 13,
		eSCDecorativeSubTypeDirectionalSign = 14,
		eSCDecorativeSubTypeFirePit = 15,
		eSCDecorativeSubTypeFloorPattern = 16,
		eSCDecorativeSubTypeGasPump = 17,
		eSCDecorativeSubTypeJelloDisplay = 18,
		eSCDecorativeSubTypeMicrowaveOven = 19,
		eSCDecorativeSubTypeMiltonProton = 20,
		eSCDecorativeSubTypeMusicPlayer = 21,
		eSCDecorativeSubTypePatternCounterTop = 22,
		eSCDecorativeSubTypePatternWindow = 23,
		eSCDecorativeSubTypePlaceMat = 24,
		eSCDecorativeSubTypePurseDisplay = 25,
		eSCDecorativeSubTypeRegister = 26,
		eSCDecorativeSubTypeRetailSign = 27,
		eSCDecorativeSubTypeRug = 28,
		eSCDecorativeSubTypeRug2x1 = 29,
		eSCDecorativeSubTypeRug3x1 = 30,
		eSCDecorativeSubTypeSalesSign = 31,
		eSCDecorativeSubTypeService = 32,
		eSCDecorativeSubTypeSheavesheHair = 33,
		eSCDecorativeSubTypeStandingMenu = 34,
		eSCDecorativeSubTypeSuperSupinaJr = 35,
		/// <summary>
		/// The only member whose number isn't written here; if the table sub type's value equals
		/// another member's number, the two members compare equal.
		/// </summary>
		eSCDecorativeSubTypeTable1 = SCDecorativeSubTypes.eSCDecorativeTypeTable,
		eSCDecorativeSubTypeWallPattern = 37,
		eSCDecorativeSubTypeWorkTable = 38
	}
}
