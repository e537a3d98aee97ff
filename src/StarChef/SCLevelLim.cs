/*
 * One per-level limit entry, keyed by level number in SCGameEntity.
 */
using Neuron;

namespace StarChef
{
    public class SCLevelLim
    {
        public int mLevelNum;
        public int mLimitCount;
        public int mThresholdLevelNum;
    }
}
