namespace StarChef
{
	/// <summary>
	/// Farm item sub types, compared with SCGameEntity.GetEntitySubType.
	/// </summary>
	public class SCFarmItemTypes
	{
		public const uint eSCFarmItemTypeSoil = 1;
		public const uint eSCFarmItemTypeSmallCrop = 2;
		public const uint eSCFarmItemTypeBigCrop = 3;
		public const uint eSCFarmItemTypeSmallTree = 4;
		public const uint eSCFarmItemTypeBigTree = 5;
		public const uint eSCPremiumCrop = 6;
		public const uint eSCRareCrop = 7;
	}
}
