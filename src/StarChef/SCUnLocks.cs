namespace StarChef
{
	/// <summary>
	/// Player levels at which tutorials unlock.
	/// </summary>
	public enum SCUnLocks
	{
		eSCUnLockLevelFive = 5,
		eSCUnLockLevelTen = 10,
		eSCUnLockLevelEleven = 11
	}
}
