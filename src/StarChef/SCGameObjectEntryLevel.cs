namespace StarChef
{
	/// <summary>
	/// Objects standing on the ground of the object layer (walls): looked up as the decorative
	/// entity type they are.
	/// </summary>
	public enum SCGameObjectEntryLevel
	{
		eObjectEntryGround = (int)SCGameEntityTypes.eSCGameEntityTypeDecorative
	}
}
