namespace StarChef
{
	/// <summary>
	/// Layout schema of the device class: tablet, phone, wide phone.
	/// </summary>
	public enum SCSchemaType
	{
		eSCSchemaTypeIPad = 0,
		eSCSchemaTypeIPhon5 = 1,
		eSCSchemaTypeIPhone = 2
	}
}
