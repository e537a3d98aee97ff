namespace StarChef
{
	/// <summary>
	/// Tile map decoration pieces, from 1.
	/// </summary>
	public enum SCDecoType
	{
		eTM_Dec_Apple = 1,
		eTM_Dec_Carrot = 2,
		eTM_Dec_Fence12 = 3,
		eTM_Dec_Fence3 = 4,
		eTM_Dec_Fence4 = 5,
		eTM_Dec_Fence8 = 6,
		eTM_Dec_Fence9 = 7,
		eTM_Dec_FenceF = 8,
		eTM_Dec_FenceH = 9,
		eTM_Dec_Floor5 = 10,
		eTM_Dec_HGrass = 11,
		eTM_Dec_HRoyal = 12,
		eTM_Dec_Seed1 = 13,
		eTM_Dec_Seed5 = 14,
		eTM_Dec_Soil2 = 15,
		eTM_Dec_Tile5 = 16,
		eTM_Dec_VGrass = 17,
		eTM_Dec_VRoyal = 18,
		eTM_Dec_VWall = 19,
		eTM_Dec_Wall10 = 20,
		eTM_Dec_Wall12F2 = 21,
		eTM_Dec_Wall4 = 22,
		eTM_Dec_Wall9 = 23
	}
}
