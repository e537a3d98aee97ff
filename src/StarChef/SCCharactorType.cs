namespace StarChef
{
	/// <summary>
	/// The customer sub type of special characters, after the SCCustomerSubTypes.
	/// </summary>
	public enum SCCharactorType
	{
		eSCCharactorTypeSpecial = 12
	}
}
