/*
 * Offers the unlocked decorative tables of one sub type, chosen by a tab flag, and answers the
 * store's buttons. Pressing either tab sets the flag and calls SetupScene again.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The table set store: the restaurant's tables, or the garden's on the garden tab.
	/// </summary>
	public class SCTableSetScene : SCEntityStoreScene
	{
		/// <summary>
		/// False by default, so the store opens on the restaurant tables until the garden tab is
		/// pressed.
		/// </summary>
		private bool mIsGardenTab;

		protected override List<SCGameEntity> GetItems()
		{
			return GetUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative,
				(int)(mIsGardenTab ? SCDecorativeSubTypes.eSCDecorativeTypeGardenTable : SCDecorativeSubTypes.eSCDecorativeTypeTable));
		}

		protected override int GetNameTextTag() { return (int)SCTableSetSceneTags.eSCTableSetSceneNameText; }
		protected override int GetDescriptionTextTag() { return (int)SCTableSetSceneTags.eSCTableSetSceneDescriptionText; }
		protected override int GetCoinTextTag() { return (int)SCTableSetSceneTags.eSCTableSetSceneCoinText; }
		protected override int GetBottomPanelTag() { return (int)TableSetSceneTags.eSCTableSetSceneBottom; }

		public void RefreshTableSetScene()
		{
			SetupScene();
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
				case (int)TableSetSceneTags.eSCTableSetSceneBuyButton:
					BuySelectedItem();
					break;
				case (int)TableSetSceneTags.eSCTableSetSceneCloseButton:
					CloseDialog();
					break;
				case (int)TableSetSceneTags.eSCTableSetSceneNormalTableTab:
				case (int)TableSetSceneTags.eSCTableSetSceneGardenTableTab:
					// Both tab tags share this case. The flag is true only for the garden tag: the
					// normal tab gives false and so eSCDecorativeTypeTable.
					mIsGardenTab = (inButtonTag == (int)TableSetSceneTags.eSCTableSetSceneGardenTableTab);
					SetupScene();
					break;
				case (int)TableSetSceneTags.eSCTableSetSceneInfoTab:
					ShowBottomPanelWithAnimation();
					break;
			}
		}
	}
}
