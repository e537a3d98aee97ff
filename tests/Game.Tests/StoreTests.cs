using System;
using System.IO;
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

	/// <summary>The store and its offers as a player meets them from the `game` start.</summary>
	public class StoreTests
	{
		/// <summary>A next launch (the intro played) of a new player's game.</summary>
		static PlayerRun NextLaunch()
		{
			string data = Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			File.WriteAllText(Path.Combine(data, "playerprefs.json"), "{\"is_played_ftue\":\"i:1\"}");
			return new PlayerRun(data);
		}

		/// <summary>
		/// A new player who has bought nothing gets the starter offer (level 1, 20 s) shortly after
		/// the restaurant opens; its buy button ends unpaid at the billing stand-in (the game's
		/// failure alert, the cash unchanged, the offer still there); at its end the offer goes.
		/// </summary>
		[Fact]
		public void StarterOfferEndsUnpaidAndGoesWhenItsTimeEnds()
		{
			using (PlayerRun run = NextLaunch())
			{
				string screen = run.WaitFor(" #15027 ");
				Assert.Contains("\"30 CASH\"", screen);
				Assert.Contains("\"1.99\"", screen);
				Assert.Matches("#6004 [^\n]*\"20\"", screen);

				int before = run.Log.Length;
				screen = run.Tap(7086);
				Assert.Contains("Alert: IN_APP_FAIL_TITLE_ANDROID", run.Log.Substring(before));
				Assert.Contains(" #15027 ", screen);
				Assert.Matches("#6004 [^\n]*\"20\"", screen);

				run.WaitUntil(s => !s.Contains(" #15027 "), 20000, "the offer never ended");
			}
		}
	}
}
