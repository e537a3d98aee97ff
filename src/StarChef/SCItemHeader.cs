namespace StarChef
{
	/// <summary>
	/// Entity ids of cooking stations (appliances, the 1000 block).
	/// </summary>
	public class SCItemHeader
	{
		public const uint kSCBlenderEntityId = 1201;
		public const uint kSCDimsumSteamerEntityId = 1202;
		public const uint kSCFryerEntityId = 1203;
		public const uint kSCPastaBarEntityId = 1204;
		public const uint kSCPizzaOvenEntityId = 1205;
		public const uint kSCSauteEntityId = 1206;
		public const uint kSCSmokerEntityId = 1207;
		public const uint kSCSpiceCabinetEntityId = 1208;
	}
}
