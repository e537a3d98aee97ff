namespace StarChef
{
	/// <summary>
	/// Kinds of posts between friends, from 1.
	/// </summary>
	public enum SCUserPostTypes
	{
		eSCPostTypeCurrency = 1
	}
}
