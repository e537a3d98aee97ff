/*
 * Struct of five int sale settings, all zero when default-constructed.
 */
namespace StarChef
{
	public struct SCOfferSaleInfo
	{
		public int mSaleSeg;

		public int mSaleFreq;

		public int mSaleDur;

		public int mSaleMinPerc;

		public int mSaleMaxPerc;
	}
}
