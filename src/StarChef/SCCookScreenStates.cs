namespace StarChef
{
	/// <summary>
	/// Cook screen panel moves (ShowSubBgAnimation): 1 shows the recipe details panel, -1 hides it.
	/// </summary>
	public enum SCCookScreenStates
	{
		eSCCookScreenStateRecipeDetails = 1,
	}
}
