/// <summary>
/// SCCustomerType.cs
/// This file defines various constants used for restaurant customers
/// </summary>

namespace StarChef
{
    #region CONSTANTS
    /// <summary>
    /// Defines various states of restaurant customer
    /// </summary>
    public enum SCCustomerStateTypes
    {
        /// <summary>
        /// Only the first member has an explicit value; the later states follow declaration order
        /// from 1 to 6.
        /// </summary>
        eSCNone = 0,
        eSCMovingToChair,
        eSCPlacingOrder,
        eSCWaitingForFood,
        eSCEatingFood,
        eSCHappyAfterEating,
        eSCExitting,
    }

    /// <summary>
    /// Sub types of restaurant customer
    /// </summary>
    public enum SCCustomerSubTypes
    {
        /// <summary>
        /// None is explicitly 0, and the ten customer types that follow take values 1 to 10.
        /// </summary>
        eSCCustomerTypeNone = 0,            // None           - None

        eSCCustomerTypeFemaleWhite,         // Female white        
        eSCCustomerTypeMaleWhite,           // Male white        
        eSCCustomerTypeGirlWhite,           // Girl white        
        eSCCustomerTypeBoyWhite,            // Boy white

        eSCCustomerTypeFemaleBlack,         // Female black        
        eSCCustomerTypeMaleBlack,           // Male black        
        eSCCustomerTypeGirlBlack,           // Girl black        
        eSCCustomerTypeBoyBlack,            // Boy black

        eSCCustomerTypeMaleChinees,         // Chinees Male
        eSCCustomerTypeFemaleChinees,       // Chinees Female

        /// <summary>
        /// Count is 11, which is one more than the last real type and includes None, so the number
        /// of real types is Count minus 1.
        /// </summary>
        eSCCustomerTypeCount,               // Count       - Total number of customer types available    
    }
    #endregion
}
