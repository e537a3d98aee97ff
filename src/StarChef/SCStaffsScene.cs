using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The staff store: chefs on the purchase tab, the other staff (waiters, cleaners, gardeners)
	/// on the boosters tab. The plus and minus buttons set how many speed-ups to buy.
	/// </summary>
	public class SCStaffsScene : SCEntityStoreScene
	{
		private SCStaffsTabNames mSelectedTab = SCStaffsTabNames.eSCStaffsTabPurchase;
		private int mSpeedyCount;

		protected override List<SCGameEntity> GetItems()
		{
			if (mSelectedTab == SCStaffsTabNames.eSCStaffsTabPurchase)
			{
				return GetUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (int)SCCharacterRole.Chef);
			}
			// A waiter works once (SCWaiterManager.SpawnNewWaiter): those at work are not offered.
			List<SCGameEntity> items = GetUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (int)SCCharacterRole.Waiter);
			items.RemoveAll(waiter => SCGameObjectManager.Instance.GetGameObjectsOfEntityId(waiter.GetEntityID()).Count > 0);
			items.AddRange(GetUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (int)SCCharacterRole.Cleaner));
			items.AddRange(GetUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (int)SCCharacterRole.Gardener));
			return items;
		}

		protected override int GetNameTextTag() { return (int)SCStaffsSceneTags.eSCStaffsSceneNameText; }
		protected override int GetDescriptionTextTag() { return (int)SCStaffsSceneTags.eSCStaffsSceneDescriptionText; }
		protected override int GetCoinTextTag() { return (int)SCStaffsSceneTags.eSCStaffsSceneCoinText; }
		protected override int GetBottomPanelTag() { return (int)SCStaffsSceneTags.eSCStaffsSceneBottom; }

		public void SetSelectedTab(SCStaffsTabNames inTab)
		{
			mSelectedTab = inTab;
			if (dialogScene != null)
			{
				SetupScene();
			}
		}

		private void SetSpeedyCount(int inCount)
		{
			mSpeedyCount = System.Math.Max(0, inCount);
			Neuron.CTextImageElement text = renderElement.ChildWithTag<Neuron.CTextImageElement>((int)SCStaffsSceneTags.eSCStaffsSceneSpeedyCountText, true);
			if (text != null)
			{
				text.SetText(mSpeedyCount.ToString());
			}
		}

		/// <summary>
		/// The selected staff member is paid for in coins (in cash when it has no coin price) and
		/// set to work where the map puts it (a chef at a cooking station of its appliance without
		/// one, the third waiter at its place); short of the price, the out-of-currency dialog answers and nothing is paid.
		/// </summary>
		private void HireSelectedItem()
		{
			SCGameEntity item = GetSelectedItem();
			if (item == null)
			{
				return;
			}
			bool inCash = item.GetPriceCoins() == 0;
			int price = inCash ? item.GetPriceCash() : item.GetPriceCoins();
			int balance = inCash ? SCUserDetailsManager.Instance.GetCashCount() : SCUserDetailsManager.Instance.GetCoinsCount();
			if (balance < price)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(inCash ? SCCurrencyType.eSCCurrencyCash : SCCurrencyType.eSCCurrencyCoins, (uint)price, null);
				return;
			}
			if (inCash)
			{
				SCUserDetailsManager.Instance.SpendCash(price);
			}
			else
			{
				SCUserDetailsManager.Instance.SpendCoins(price);
			}
			SCAudioManager.SC_PLAY_SFX("tap");
			if (item.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdThirdWaiter)
			{
				SCUserDetailsManager.Instance.SetHasHiredThirdWaiter(true);
				SCGameObjectManager.Instance.CheckAndSpownWaiters();
			}
			else
			{
				SCUserInterfaceManager.Instance().GetGameScene().AddObjectToTileMap(item.GetEntityType(), item.GetEntityID(), true);
			}
			CloseDialog();
			SCUserDetailsManager.Instance.UpdatedStarUpGoals();
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
				case (int)SCStaffsSceneTags.eSCStaffsSceneBuyButton:
					HireSelectedItem();
					break;
				case (int)SCStaffsSceneTags.eSCStaffsSceneCloseButton:
					CloseDialog();
					break;
				case (int)SCStaffsSceneTags.eSCStaffsSceneTabCheffsButton:
					SetSelectedTab(SCStaffsTabNames.eSCStaffsTabPurchase);
					break;
				case (int)SCStaffsSceneTags.eSCStaffsSceneTabStaffButton:
					SetSelectedTab(SCStaffsTabNames.eSCStaffsTabBoosters);
					break;
				case (int)SCStaffsSceneTags.eSCStaffsSceneMinusButton:
					SetSpeedyCount(mSpeedyCount - 1);
					break;
				case (int)SCStaffsSceneTags.eSCStaffsScenePlusButton:
					SetSpeedyCount(mSpeedyCount + 1);
					break;
				case (int)SCStaffsSceneTags.eSCStaffsSceneInfoTab:
					ShowBottomPanelWithAnimation();
					break;
			}
		}
	}
}
