/*
 * Pairs an item ID with a count; SCGameEntity fills these from JSON.
 */
using Neuron;

namespace StarChef
{
    public class SCAssociatedItemInfo
    {
        public int mItemID;
        public int mCount;
    }
}
