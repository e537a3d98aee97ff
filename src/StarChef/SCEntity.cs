namespace StarChef
{
	/// <summary>
	/// Entity ids of single items; the thousands give the entity type (12 is collectible).
	/// </summary>
	public enum SCEntity
	{
		eSCEntityPartyIcon = 12100
	}
}
