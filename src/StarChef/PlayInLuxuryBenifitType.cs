/*
 * Numbers thirteen benefit types from 0 to 12. eTotalBenifitTypeCount is 13 to match that count,
 * so adding a type means raising it to keep the two equal.
 */
namespace StarChef 
{
	public enum PlayInLuxuryBenifitType
	{
		eIncreasedMaxGoodieLimit    = 0,			
		eFasterPlotConstruction		= 1,			
		eFasterBuildingPlotConstruction	= 2,	
		eFasterApplianceDelivery = 3,				
		eXPBoostForOrders			= 4,			
		eFreeSkipOnCookingTime		= 5,			
		eExtraDailyHelpRequests		= 6,			
		eFreeAcademySlot			= 7,			
		eFreeWorkshopSlot			= 8,			
		eFreeJoeServicesForDay		= 9,			
		eEnhancedDailyBonus			= 10,			
        eIncreasedFreqOfRoadSideGift = 11,
        eFreeSkatingWaiters         = 12,
        eTotalBenifitTypeCount      = 13,
    };
}
