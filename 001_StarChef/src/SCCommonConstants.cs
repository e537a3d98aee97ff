namespace StarChef
{
	/// <summary>
	/// Tags shared by scenes.
	/// </summary>
	public class SCCommonConstants
	{
		public const int kSCOrderWheelDialogTagConstant = 95001;
	}
}
