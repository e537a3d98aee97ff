namespace StarChef
{
	/// <summary>
	/// Event source and reward kinds.
	/// </summary>
	public class SCGameDefinitions
	{
		public const int eSCGameCoinSourceType_InApp = 1;
		public const int eSCGameRewardTypeIngredient = (int)SCSocialGiftType.eSCSocialGiftTypeIngredients;
	}
}
