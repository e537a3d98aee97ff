namespace StarChef
{
	/// <summary>
	/// Fixed ids. The bottom panel id lies outside the 122xx range of the others.
	/// </summary>
	public enum PoolPartyRecipePickDialogTags
	{
		eSCPoolPartyRecipePickCloseButton						= 12240,
		eSCPoolPartyRecipePickBottomSelectTabAppetiser			= 12245,
		eSCPoolPartyRecipePickBottomSelectTabMainCourse			= 12246,
		eSCPoolPartyRecipePickBottomSelectTabDessert			= 12247,
		eSCPoolPartyRecipePickBottomSelectTabBeverage			= 12248,
		eSCPoolPartyRecipePickBottomStartButton					= 12346,
		eSCPoolPartyRecipeBottomPanel							= 11203,
	};
}
