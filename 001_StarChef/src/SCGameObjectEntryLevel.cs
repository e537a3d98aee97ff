namespace StarChef
{
	/// <summary>
	/// The placement region of objects that stand on the ground of the object layer (walls).
	/// </summary>
	public enum SCGameObjectEntryLevel
	{
		eObjectEntryGround = 1
	}
}
