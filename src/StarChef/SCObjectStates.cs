namespace StarChef
{
	/// <summary>
	/// Object states of appliances: an appliance shown in a visited restaurant.
	/// </summary>
	public static class SCObjectStates
	{
		public const SCGameObjectStates SC_OBJECT_VISITING = SCGameObjectStates.eSCGameObjectStateOne;
	}
}
