/*
 * Enumerations for a hint system: the character who gives a hint, the kind of hint, and a priority
 * order.
 */
using UnityEngine;

namespace StarChef
{
	internal enum SCHintSystemCharacter
	{
		eSCHintSystemCharacterNone = 0,
		eSCHintSystemCharacterMatt = 1,
		eSCHintSystemCharacterNicole = 2,
		eSCHintSystemCharacterGardener = 3,
	}

	public enum SCHintSystemHintType
	{
		eSCHintSystemHintTypeNone = 0,
		eSCHintSystemHintTypeVIP = 1,
		eSCHintSystemHintTypeGrowCrop = 2,
		eSCHintSystemHintTypeCooking = 3,
		eSCHintSystemHintTypeDeliverOrder = 4,
		eSCHintSystemHintTypePlaceAppliance = 5,
		eSCHintSystemHintTypePlaceTable = 6,
		eSCHintSystemHintTypeUnlockPlot = 7,
		eSCHintSystemHintTypeAcademyTraining = 8,
		eSCHintSystemHintTypeWorkshop = 9,
	}

	/// <summary>
	/// This numbering is separate from the hint type, so a type value cannot be cast straight into
	/// a priority. For example, GrowCrop is 2 as a type but 1 as a priority, and PlaceTable has no
	/// priority at all. eSCHintSystemPriorityEnd equals the count of members before it.
	/// </summary>
	internal enum SCHintSystemPriority
	{
		eSCHintSystemPriorityVIPLounge = 0,
		eSCHintSystemPriorityGrowCrop = 1,
		eSCHintSystemPriorityStartCooking = 2,
		eSCHintSystemPriorityDeliverOrder = 3,
		eSCHintSystemPriorityPlaceAppliance = 4,
		eSCHintSystemPriorityUnlockPlot = 5,
		eSCHintSystemPriorityAcademyTraining = 6,
		eSCHintSystemPriorityWorkshop = 7,
		eSCHintSystemPriorityEnd = 8,
	}
}
