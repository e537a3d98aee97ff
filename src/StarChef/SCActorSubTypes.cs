namespace StarChef
{
	/// <summary>
	/// Sub types of actor entities (8 and 9 are the singer and the bar tender, see SCSpecialObject).
	/// The male line cook works at the chopping board, the female one at the blender. The chef
	/// store (hat store) and oven entries are sub types of other entity types read through this
	/// enum.
	/// </summary>
	public enum SCActorSubTypes
	{
		eSCApplianceTypeOven = 1,
		eSCActorSubTypeEmployee = 2,
		eSCActorGardner = 3,
		eSCActorAchilles = 4,
		eSCActorSubTypeSickCustomer = 5,
		eSCActorTypeMaleLineCook = 6,
		eSCActorTypeFemaleLineCook = 7
	}
}
