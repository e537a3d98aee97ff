/*
 * Geometry for one entity image as read from JSON, stored unscaled; the flipped offset is derived
 * at load.
 */
using Neuron;

namespace StarChef
{
    public class SCImageInfo
    {
        // JSON Values
        public string mImageName;
        public CSize mImageSize;
        public CPoint mDrawOffset;
        public int mBaseHeight;
        public int mImageAlphaLevel;
        public CPoint mFlippedDrawOffset;
    }
}
