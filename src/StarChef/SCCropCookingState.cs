namespace StarChef
{
	/// <summary>
	/// Object states of a crop plot past its growing states.
	/// </summary>
	public enum SCCropCookingState
	{
		eReadyToBeHarvested = 2,
		eReadyForNextRecipe = 3,
	}
}
