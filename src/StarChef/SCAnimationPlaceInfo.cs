/*
 * Plain record of one animation placement; the constructor creates the tag list empty, so it is
 * never null.
 */
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    public class SCAnimationPlaceInfo
    {
        public SCAnimationPlaceInfo()
        {
            mTags = new List<int>();
        }

        public bool mIsPreloaded;
        public string mAnimName;
        public List<int> mTags;
        public int mIndex;
    }
}
