//-------------------------------------
// SCCollectionEvent.cs     
// Game all collectible event data 
//-------------------------------------

namespace StarChef
{

    #region DATA STRUCTURE
    /// <summary>
    /// A tag and value pair; as a struct it is copied on assignment, and its default holds 0 in
    /// both fields.
    /// </summary>
    public struct SCCollectionInfo
    {
        public int mTag;
        public int mValue;
    }
    #endregion

    #region CONSTANT
    /// <summary>
    /// Internal, with implicit values running from None 0 to CashCoinGoody 4.
    /// </summary>
    internal enum SCCollectionType
    {
        eSCCollectionTypeNone = 0,
        eSCCollectionTypeCash,
        eSCCollectionTypeCoin,
        eSCCollectionTypeGoody,
        eSCCollectionTypeCashCoinGoody
    };
    #endregion
}
