/*
 * Constants only: each field is an integer tag, either a literal between 93001 and 93037 or the
 * value of a RecipeCookSceneButtonTags member. A control looked up by either name therefore
 * carries the same number.
 */
namespace StarChef
{
	/// <summary>
	/// Tags of the recipe cook view; the ingredient item containers follow kSCIngredientItemContainer one per ingredient.
	/// The buttons that the interface scene hands to the cook scene keep the numbers of RecipeCookSceneButtonTags.
	/// </summary>
	public class SCConfigBindingManager
	{
		public const int kSCAddIngredientControl = 93001;
		/// <summary>
		/// These casts tie the tags to the enum, so renumbering a RecipeCookSceneButtonTags member
		/// changes the tag here as well, and the buttons the interface scene hands to the cook
		/// scene still match.
		/// </summary>
		public const int kSCCloseDialogButtonTag = (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneCloseButton;
		public const int kSCCollectButtonTag = (int)RecipeCookSceneButtonTags.eSCRecipeCookCollectButton;
		public const int kSCCookButtonTag = (int)RecipeCookSceneButtonTags.eSCRecipeCookButton;
		public const int kSCCookSpeedupButtonTag = (int)RecipeCookSceneButtonTags.eSCRecipeCookSpeedupButton;
		public const int kSCCountMinusButton = 93006;
		public const int kSCCountPlusButton = 93007;
		public const int kSCCountUpgradeButton = 93008;
		public const int kSCCurrentIngredientValue = 93009;
		public const int kSCHelpReqContainer = (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneHelpRequest;
		public const int kSCHelpReqDisabledButtonTag = (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneHelpRequestChefBtn;
		public const int kSCHelpReqFBLogin = 93012;
		public const int kSCHelpReqIcon = 93013;
		public const int kSCHelpReqMessage = 93014;
		public const int kSCHelpReqSend = 93015;
		public const int kSCHelpReqSendButtonTag = (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneHelpRequestBtn;
		public const int kSCIngredientContainer = 93017;
		/// <summary>
		/// No literal here uses 93019 to 93027, so the per-ingredient containers that follow this
		/// tag in that gap do not clash with another literal tag. A run of containers past 93027
		/// would reach kSCRecipeDetailsContainer.
		/// </summary>
		public const int kSCIngredientItemContainer = 93018;
		public const int kSCRecipeDetailsContainer = 93028;
		public const int kSCRecipeMenuButton = (int)RecipeCookSceneButtonTags.eSCRecipeCookMenuButton;
		public const int kSCRecipeMenuItem = (int)RecipeCookSceneButtonTags.eSCRecipeCookMenuCartItemList;
		public const int kSCRecipeServingsValue = 93031;
		public const int kSCRecipeSlotANewButton = (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot1;
		public const int kSCRecipeSlotBNewButton = (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot2;
		public const int kSCRecipeSlotCNewButton = (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot3;
		public const int kSCRecipeSlotDNewButton = (int)RecipeCookSceneButtonTags.eSCRecipeCookSceneSlot4;
		public const int kSCRequiredIngredientValue = 93036;
		public const int kSCUnlockIngredientButton = 93037;
	}
}
