using Prime31;
using StarChef;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The store's purchase that the store itself reports paid. Only a test's own call reports one
	/// (GoogleIABManager.ReportPurchaseForTest), in its own process: so it runs here, on the game that
	/// ServerTests' start brought up in this process, right after the start.
	/// </summary>
	public partial class ServerTests
	{
		[Fact]
		public void StartedGameCreditsACashPackThatTheStoreReportsPaid()
		{
			SCUserInterfaceScene ui = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			Assert.NotNull(ui);
			int cash = SCUserDetailsManager.Instance.GetCashCount();
			string productId = SCInappPurchaseManager.Instance.GetCompletePackId("cash_pack_1");
			ui.ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			SCInappPurchaseManager.Instance.BuyProductWithId("cash_pack_1", 1);
			Assert.True(GameLoop.RunUntil(() => !SCInappPurchaseManager.Instance.IsPurchasing()), "the purchase never ended");

			// The store reports it paid; the server stand-in takes the receipt of this test's report.
			mServer.ReceiptsForTest.Add("receipt of " + productId);
			GoogleIABManager.ReportPurchaseForTest(new GooglePurchase { productId = productId, originalJson = "receipt of " + productId, signature = "test" });

			// cash_pack_1 gives 10 at level 1, held for the collect dialog, which shows it.
			Assert.True(GameLoop.RunUntil(() => Program.Dump().Contains("\"+10\"")), "no collect dialog\n" + Program.Dump());
			Assert.Equal(10, SCUserDetailsManager.Instance.GetInAppPurchasedCash());
			Assert.Equal(cash, SCUserDetailsManager.Instance.GetCashCount());
		}
	}
}
