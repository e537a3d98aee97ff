namespace StarChef
{
	/// <summary>
	/// Which neighbour the chef circle opens for.
	/// </summary>
	public enum SCNeighbourType
	{
		eRandomNeighbor = 1,
	}
}
