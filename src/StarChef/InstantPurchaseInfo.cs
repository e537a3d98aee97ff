/*
 * Carries an entity id together with two counts, have and need.
 */
namespace StarChef
{
    public struct InstantPurchaseInfo
    {
        public int mEntityId;
        public int mHaveCount;
        public int mNeedCount;
    }
}
