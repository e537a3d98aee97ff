namespace StarChef
{
	/// <summary>
	/// Flags of a placed object; together (Alive | New) they give the decorative entity type under
	/// which walls are looked up on the object layer, as SCGameObjectEntryLevel.eObjectEntryGround.
	/// </summary>
	public enum SCGameObjectState
	{
		eGameObjectStateAlive = 1,
		eGameObjectStateNew = 2
	}
}
