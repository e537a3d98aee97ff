/*
 * Tag numbers for the active speedy service dialog; the description has no initializer, so it is
 * 13261, one past the header.
 */
namespace StarChef
{
	internal enum eSCSpeedyService
	{
		eSCSpeedyServiceActiveBg = 11260,
		eSCSpeedyServiceActiveOk = 12262,
		eSCSpeedyServiceActiveOkText = 13262,
		eSCSpeedyServiceActiveGlow = 11262,
		eSCSpeedyServiceActiveBoostIcon = 11261,
		eSCSpeedyServiceActiveHeader = 13260,
		eSCSpeedyServiceActiveDescription
	}
}
