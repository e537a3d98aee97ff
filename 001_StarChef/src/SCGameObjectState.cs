namespace StarChef
{
	/// <summary>
	/// Flags of a placed object; together (Alive | New) they name the ground region of the object
	/// layer, as SCGameObjectEntryLevel.eObjectEntryGround does.
	/// </summary>
	public enum SCGameObjectState
	{
		eGameObjectStateNew = 0,
		eGameObjectStateAlive = 1
	}
}
