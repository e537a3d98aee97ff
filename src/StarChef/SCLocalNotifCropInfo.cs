/*
 * Struct holding double mRemTime and int mCount; assignment copies both fields.
 */
namespace StarChef
{
	public struct SCLocalNotifCropInfo
	{
		public double mRemTime;

		public int mCount;
	}
}
