namespace StarChef
{
	/// <summary>
	/// Entity ids of single items; the thousands give the entity type (7 recipe, 3 decorative).
	/// </summary>
	public enum SCGameEntities
	{
		eSCEdwardBorschEntityID = 7001,
		eSCNewsArtwork = 3400
	}
}
