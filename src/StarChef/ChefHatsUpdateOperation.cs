namespace StarChef
{
	/// <summary>
	/// Direction of a chef hats count change shown by the user interface.
	/// </summary>
	public enum ChefHatsUpdateOperation
	{
		eOperationAdd = 1,
		eOperationReduce = 2,
	}
}
