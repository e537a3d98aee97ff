namespace StarChef
{
	/// <summary>
	/// Tags of the recipe cook view; the ingredient item containers follow kSCIngredientItemContainer one per ingredient.
	/// </summary>
	public class SCConfigBindingManager
	{
		public const int kSCAddIngredientControl = 93001;
		public const int kSCCloseDialogButtonTag = 93002;
		public const int kSCCollectButtonTag = 93003;
		public const int kSCCookButtonTag = 93004;
		public const int kSCCookSpeedupButtonTag = 93005;
		public const int kSCCountMinusButton = 93006;
		public const int kSCCountPlusButton = 93007;
		public const int kSCCountUpgradeButton = 93008;
		public const int kSCCurrentIngredientValue = 93009;
		public const int kSCHelpReqContainer = 93010;
		public const int kSCHelpReqDisabledButtonTag = 93011;
		public const int kSCHelpReqFBLogin = 93012;
		public const int kSCHelpReqIcon = 93013;
		public const int kSCHelpReqMessage = 93014;
		public const int kSCHelpReqSend = 93015;
		public const int kSCHelpReqSendButtonTag = 93016;
		public const int kSCIngredientContainer = 93017;
		public const int kSCIngredientItemContainer = 93018;
		public const int kSCRecipeDetailsContainer = 93028;
		public const int kSCRecipeMenuButton = 93029;
		public const int kSCRecipeMenuItem = 93030;
		public const int kSCRecipeServingsValue = 93031;
		public const int kSCRecipeSlotANewButton = 93032;
		public const int kSCRecipeSlotBNewButton = 93033;
		public const int kSCRecipeSlotCNewButton = 93034;
		public const int kSCRecipeSlotDNewButton = 93035;
		public const int kSCRequiredIngredientValue = 93036;
		public const int kSCUnlockIngredientButton = 93037;
	}
}
