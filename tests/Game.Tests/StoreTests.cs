using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Neuron;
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

			// cash_pack_1 gives 10 at level 1, held for the collect dialog, which shows it; its claim
			// credits it.
			Assert.True(GameLoop.RunUntil(() => Program.Dump().Contains("\"+10\"")), "no collect dialog\n" + Program.Dump());
			Assert.Equal(cash, SCUserDetailsManager.Instance.GetCashCount());
			ui.HandleTouchEndEvent(ui.GetComponent<CRenderElement>().ChildWithTag<CControlElement>(12233));
			Assert.Equal(cash + 10, SCUserDetailsManager.Instance.GetCashCount());
			Assert.Equal(0, SCUserDetailsManager.Instance.GetInAppPurchasedCash());
		}
	}

	/// <summary>The store and its offers as a player meets them from the `game` start.</summary>
	public class StoreTests
	{
		/// <summary>
		/// The top bar's cash (#5004) opens the store on its cash packs, from inapp_data; a pack
		/// tapped ends unpaid at the billing stand-in (the game's failure alert, the cash unchanged);
		/// the coins tab (#5532) lists the coin packs.
		/// </summary>
		[Fact]
		public void StoreListsItsPacksAndAPackTappedEndsUnpaid()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.NextLaunchFolder()))
			{
				run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains("LOADING ("), 6000, "the main screen never showed");
				run.Frames(60);
				string screen = run.Tap(5004, 60);
				Assert.Equal("CASH_PACKS", PlayerRun.TextOf(screen, 4210700));
				Assert.Contains("\"10 INAPP_CASH\"", screen);
				Assert.Contains("\"$0.99\"", screen);
				Assert.Contains("\"66 INAPP_CASH\"", screen);
				Assert.Contains("\"$4.99\"", screen);

				int before = run.Log.Length;
				screen = run.Tap(5534, 60);
				Assert.Contains("Alert: IN_APP_FAIL_TITLE_ANDROID", run.Log.Substring(before));
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));

				screen = run.Tap(5532);
				Assert.Equal("COIN_PACKS", PlayerRun.TextOf(screen, 4210700));
				Assert.Contains("\"1000 INAPP_COINS\"", screen);
			}
		}

		/// <summary>
		/// A player at level 2 who has bought nothing gets the starter offer (20 s) shortly after the
		/// restaurant opens; its buy button ends unpaid at the billing stand-in (the game's failure
		/// alert, the cash unchanged, the offer still there); at its end the offer goes.
		/// </summary>
		[Fact]
		public void StarterOfferEndsUnpaidAndGoesWhenItsTimeEnds()
		{
			using (PlayerRun run = RestaurantTests.ReturningPlayer(inProfile => inProfile["u_score"]["level"] = 2))
			{
				string screen = run.WaitFor(" #15027 ");
				Assert.Contains("\"30 CASH\"", screen);
				Assert.Contains("\"1.99\"", screen);
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));

				int before = run.Log.Length;
				screen = run.Tap(7086);
				Assert.Contains("Alert: IN_APP_FAIL_TITLE_ANDROID", run.Log.Substring(before));
				Assert.Contains(" #15027 ", screen);
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));

				run.WaitUntil(s => !s.Contains(" #15027 "), 20000, "the offer never ended");
			}
		}

		/// <summary>
		/// A returning player is offered the booster pack (cook time, 20 cash for 1 h) and can close
		/// the offer: the soup station's recipe takes its 10 s. Reopened from its panel (#7200) and
		/// bought with the cash, it runs: the panel counts its hour down, the panel opens its status
		/// (the time left), and the recipe takes half its time.
		/// </summary>
		[Fact]
		public void BoosterPackBoughtWithCashHalvesTheCookTimeWhileItRuns()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				Assert.Equal("10s", RecipeTime(run, screen));

				screen = run.Tap(7200, 60);
				Assert.Equal("BOOSTER_COOK_TIME_DESC", PlayerRun.TextOf(screen, 11578));
				Assert.Matches("SCBoosterPackDialog #15054[\\s\\S]* #11580 [^\\n]*\"1h 0m\"", screen);
				Assert.Equal("20", PlayerRun.TextOf(screen, 11579));
				int before = run.Log.Length;
				screen = run.Tap(10571, 60);
				Assert.Contains("Alert: PURCHASE_SUCCESSFUL: BOOSTER_COOK_TIME_BOUGHT", run.Log.Substring(before));
				Assert.Equal("0", PlayerRun.TextOf(screen, 6004));
				Assert.StartsWith("00:59:", PlayerRun.TextOf(screen, 11580));

				screen = run.Tap(7200, 60);
				Assert.Equal("BOOSTER_COOK_TIME_HDR", PlayerRun.TextOf(screen, 11752));
				Assert.Matches("^(1h 0m|59m \\d+s)$", PlayerRun.TextOf(screen, 11553));
				screen = run.Tap(10752);
				Assert.Equal("5s", RecipeTime(run, screen));
			}
		}

		/// <summary>The cook time the soup station's recipe scene shows (closed again after).</summary>
		static string RecipeTime(PlayerRun inRun, string inScreen)
		{
			(float x, float y) = RestaurantTests.CentreOf(inScreen, 1);
			string time = PlayerRun.TextOf(inRun.Tap(x, y, 60), 11311);
			inRun.Tap(5140);
			return time;
		}

		/// <summary>
		/// A returning player at level 5 (the chef hats' level) opens the chef hats panel (#12053,
		/// no hats) and from it (#11105) the store's chef hats tab. The goodies tab (#5533) sells
		/// 50 goodies for 5 cash (confirmed in the game's alert); the chef hats tab (#12087) 5 hats
		/// for 10 cash; with 5 cash left, a second pack of hats turns the store to its cash packs.
		/// The panel then shows the 5 hats.
		/// </summary>
		[Fact]
		public void ChefHatsAndGoodiesAreBoughtWithCashAndTooLittleCashTurnsToTheCashPacks()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile => inProfile["u_score"]["level"] = 5))
			{
				screen = run.Tap(12053, 60);
				Assert.Equal("0", PlayerRun.TextOf(screen, 13105));
				screen = run.Tap(11105, 60);
				Assert.Equal("CHF_HATS_PACKS", PlayerRun.TextOf(screen, 4210700));
				Assert.Equal("5 INAPP_CHF_HATS", PlayerRun.TextOf(screen, 4211600));
				Assert.Equal("10", PlayerRun.TextOf(screen, 6541));

				run.Tap(5533);
				int before = run.Log.Length;
				screen = run.Tap(5535, 60);
				Assert.Contains("Alert: GODY_PUR_HDR", run.Log.Substring(before));
				Assert.Equal("15", PlayerRun.TextOf(screen, 6004));
				Assert.Equal("50", PlayerRun.TextOf(screen, 6005));

				run.Tap(12087);
				screen = run.Tap(5534, 60);
				Assert.Equal("5", PlayerRun.TextOf(screen, 6004));
				screen = run.Tap(5534, 60);
				Assert.Equal("CASH_PACKS", PlayerRun.TextOf(screen, 4210700));
				Assert.Equal("5", PlayerRun.TextOf(screen, 6004));

				run.Tap(5530);
				screen = run.Tap(12053, 60);
				Assert.Equal("5", PlayerRun.TextOf(screen, 13105));
			}
		}

		/// <summary>
		/// A player at level 5 with 3 chef hats buys the decorative store's hat-priced trophy (2 hats,
		/// the floor tab's last item on the cover flow): placed, it takes 2 hats, and the next trophy
		/// comes up to be placed; with 1 hat left it is not placed, and the store opens on its chef
		/// hats packs.
		/// </summary>
		[Fact]
		public void AHatPricedDecorativeSpendsTheHatsAndTooFewHatsOpenTheHatPacks()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				inProfile["u_score"]["level"] = 5;
				inProfile["u_score"]["chef_hats"] = new JsonObject { ["1"] = 3 };
			}))
			{
				run.Tap(5010, 90);
				run.Tap(5016, 90);
				screen = run.Tap(5202, 60);
				(float x, float y) = BuildingTests.PointOfName(screen, "potted_plant");
				screen = run.Tap(x, y, 60);
				(x, y) = BuildingTests.PointOfName(screen, "jukebox");
				screen = run.Tap(x, y, 60);
				(x, y) = BuildingTests.PointOfName(screen, "chef_hat_trophy");
				screen = run.Tap(x, y, 60);
				Assert.Equal("CHEF_HAT_TROPHY", PlayerRun.TextOf(screen, 6080));
				Assert.Equal("2", PlayerRun.TextOf(screen, 15800300));
				run.Tap(5085, 90);
				screen = run.Tap(13011, 90);
				// The next trophy stands on the first: moved beside it, it is placed again.
				int next = Regex.Matches(EventsTests.Map(screen), @"CControlElement #(2\d{4}) @").Max(m => int.Parse(m.Groups[1].Value));
				(x, y) = RestaurantTests.CentreOf(screen, next);
				run.Drag(x, y, x + 128, y, 30);
				screen = run.Tap(13011, 90);
				Assert.Equal("CHF_HATS_PACKS", PlayerRun.TextOf(screen, 4210700));
				run.Tap(5530, 60);
				run.Tap(13012, 90);
				screen = run.Tap(12053, 60);
				Assert.Equal("1", PlayerRun.TextOf(screen, 13105));
			}
		}

		/// <summary>The offer wall: the map's third object (after the chef statue and the supermarket), so the third the game numbers.</summary>
		const int kOfferWall = 1003;

		/// <summary>
		/// A player at the offer wall's level (5) finds it on the map; with no offers at the
		/// offer-wall stand-in, a tap on it brings the game's "no ads" alert, and no reward.
		/// </summary>
		[Fact]
		public void OfferWallWithNoOffersAnswersNoAdsAndGivesNoReward()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile => inProfile["u_score"]["level"] = 5))
			{
				(float x, float y) = PlayerRun.PointOf(EventsTests.Map(screen), kOfferWall);
				int before = run.Log.Length;
				screen = run.Tap(x + 20, y - 20, 90);
				Assert.Contains("Alert: NO_ADS: NO_ADS_DESC", run.Log.Substring(before));
				Assert.Equal("1000", PlayerRun.TextOf(screen, 6003));
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));
			}
		}

		/// <summary>
		/// Video ads, none loaded at the ad stand-ins: the ingredient store hides its TV button
		/// (#12252), and its check every 5 s, finding no ad, keeps it hidden; no reward comes.
		/// </summary>
		[Fact]
		public void WithNoVideoAdTheIngredientStoreKeepsItsTVButtonHidden()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				screen = RestaurantTests.OpenIngredientStore(run, screen);
				Assert.DoesNotContain(" #12252 @", screen);
				run.Frames(200);
				screen = run.Dump();
				Assert.Contains("SCIngredientsScene #15017", screen);
				Assert.DoesNotContain(" #12252 @", screen);
				Assert.Equal("1000", PlayerRun.TextOf(screen, 6003));
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));
			}
		}

		/// <summary>
		/// Native ads on (from level 5, `is_native_ad_enabled`), none loaded at the Facebook stand-in:
		/// the store closed with no pack tapped asks for its interstitial (native ad 13) and, with no
		/// ad, shows none (no native ad dialog, #15069); no reward comes.
		/// </summary>
		[Fact]
		public void StoreClosedWithNoNativeAdLoadedShowsNoInterstitial()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile => inProfile["u_score"]["level"] = 5))
			{
				Assert.Contains("SCInAppPurchaseScene", run.Tap(5004, 60));
				run.Tap(5530, 30);
				screen = run.WaitUntil(s => !s.Contains("SCInAppPurchaseScene"), 600, "the store stayed");
				run.Frames(60);
				screen = run.Dump();
				Assert.DoesNotContain("#15069", screen);
				Assert.Equal("1000", PlayerRun.TextOf(screen, 6003));
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));
			}
		}

		/// <summary>Below the offer wall's unlock level the map's offer wall is not shown.</summary>
		[Fact]
		public void OfferWallIsHiddenBelowItsUnlockLevel()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile => inProfile["u_score"]["level"] = 4))
			{
				Assert.DoesNotContain(" #" + kOfferWall + " @", EventsTests.Map(screen));
			}
		}
	}
}
