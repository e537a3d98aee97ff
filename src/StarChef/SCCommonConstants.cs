namespace StarChef
{
	/// <summary>
	/// Tags shared by scenes.
	/// </summary>
	public class SCCommonConstants
	{
		/// <summary>The order wheel's tag, as the interface scene gives it (SCUITagConstants).</summary>
		public const int kSCOrderWheelDialogTagConstant = (int)SCUITagConstants.kSCOrderWheelDialogTagConstant;
	}
}
