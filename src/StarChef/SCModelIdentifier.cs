namespace StarChef
{
	/// <summary>
	/// Actor sub types of special characters, from 1.
	/// </summary>
	public enum SCModelIdentifier
	{
		eSCModelIdentifierCater = 1
	}
}
