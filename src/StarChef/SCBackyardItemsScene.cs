/*
 * A store scene that lists farm items from two sub types at a time. The crops tab shows dwarf then
 * medium crops, and the tree tab shows tree then big crops. The choice is held in mIsTreeTab, and
 * a tab button rebuilds the scene through SetupScene. The tag getters name the scene elements the
 * base store fills in.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The backyard store: crops, or trees on the tree tab.
	/// </summary>
	public class SCBackyardItemsScene : SCEntityStoreScene
	{
		/// <summary>
		/// Starts false, so GetItems returns the crops tab's items until the tree tab button is
		/// pressed.
		/// </summary>
		private bool mIsTreeTab;

		protected override List<SCGameEntity> GetItems()
		{
			// Order matters: the first sub type's entities come first and the second's are
			// appended after them; on the crops tab, for example, every dwarf crop comes before
			// any medium crop.
			List<SCGameEntity> items = GetUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeFarmItems,
				(int)(mIsTreeTab ? SCFarmItemSubTypes.eSCFarmItemTypeCropTree : SCFarmItemSubTypes.eSCFarmItemTypeCropDwarf));
			items.AddRange(GetUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeFarmItems,
				(int)(mIsTreeTab ? SCFarmItemSubTypes.eSCFarmItemTypeCropBig : SCFarmItemSubTypes.eSCFarmItemTypeCropMedium)));
			return items;
		}

		protected override int GetNameTextTag() { return (int)BackYardSceneTags.eSCBackYardSceneItemName; }
		protected override int GetDescriptionTextTag() { return 0; }
		protected override int GetCoinTextTag() { return (int)BackYardSceneTags.eSCBackYardSceneItemCoinsCount; }
		protected override int GetBottomPanelTag() { return (int)BackYardSceneTags.eSCBackYardSceneContainer; }

		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
				case (int)BackYardSceneTags.eSCBackYardSceneItemBuy:
					BuySelectedItem();
					break;
				case (int)BackYardSceneTags.eSCBackYardSceneCloseButton:
					CloseDialog();
					break;
				case (int)BackYardSceneTags.eSCBackYardSceneTabCropsButton:
				case (int)BackYardSceneTags.eSCBackYardSceneTabTreeButton:
					// Both tab buttons share this case, and the comparison sets the flag to true
					// only for the tree button, so pressing the crops button always turns it back
					// to false. Button tags not listed fall through the switch and do nothing.
					mIsTreeTab = (inButtonTag == (int)BackYardSceneTags.eSCBackYardSceneTabTreeButton);
					SetupScene();
					break;
			}
		}
	}
}
