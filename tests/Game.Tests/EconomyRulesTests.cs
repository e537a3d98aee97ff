/*
 * Unit tests of the in-app economy: cash store counts by level, exchange rates, offers and booster
 * packs, appliance sales, purchases with no paid report, and bot gift info across a save and
 * reload. Every test except the bot one starts with LoadInApp, which resets the data directory and
 * user details and feeds one small inline bundle to five config managers. Each rule is therefore
 * checked against the same known values. Booster pack tests build the player's pack through
 * OfferBoosterPack with a chosen display start, measured against the game clock that Now reads.
 */
using System.Collections.Generic;
using Prime31;
using StarChef;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// This shares its collection with CoreRulesTests, so xUnit never runs the two classes in
	/// parallel over the same singletons.
	/// </summary>
	[Collection("Game")]
	public class EconomyRulesTests
	{
		// The inapp_details bundle's parts these rules read, as SCGameConfigManager hands it on.
		const string kInApp = @"{
			""cash_store"": [ { ""product_id"": ""cash_pack_1"", ""counts"": [ { ""lvl"": 20, ""count"": 12 }, { ""lvl"": 1, ""count"": 10 }, { ""lvl"": 10, ""count"": 11 } ] } ],
			""offer_store"": [
				{ ""id"": 1, ""product_id"": ""starter_pack_1"", ""unlocks_at"": 5, ""type"": 0, ""keys"": [ ""en"" ] },
				{ ""id"": 2, ""product_id"": ""offer_pack_1"", ""unlocks_at"": 8, ""type"": 1 } ],
			""booster_packs"": [ { ""id"": 1, ""product_id"": ""booster_pack_1"", ""mul"": 25, ""act_dur"": 600, ""disp_dur"": 3600, ""cur_type"": 1 } ],
			""exch_rates"": { ""USD"": 1, ""INR"": 0.012 },
			""appl_sales"": [ { ""seg"": 0, ""freq"": 3600, ""dur"": 7200, ""min"": 10, ""max"": 30 } ],
			""appl_sale_ids"": [ 101, 102 ],
			""pil"": { ""product_id"": ""pil_subscription"", ""benefits"": [ { ""type"": 1, ""value"": 10 } ] }
		}";

		/// <summary>
		/// Every call resets onto the same fixed directory name, unlike the per-test GUID
		/// directories in CoreRulesTests.
		/// </summary>
		static Dictionary<string, object> LoadInApp()
		{
			UnityEngine.LowLevel.PlayerLoop.Reset(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "economy-rules-tests"));
			// Dropping the user details gives each test a new booster pack info object.
			SCUserDetailsManager.Instance.DeleteInstance();
			Dictionary<string, object> inApp = (Dictionary<string, object>)SCUtilities.Deserialize(kInApp);
			// The same dictionary goes to every manager, and each one reads its own keys from it.
			SCCashStoreConfigManager.Instance.InitFromJSON(inApp);
			SCInAppOfferConfigManager.Instance.InitFromJSON(inApp);
			SCInAppConfigManager.Instance.LoadFromJson(inApp);
			SCSaleInfoConfigManager.Instance.LoadFromJson(inApp);
			SCPlayInLuxuryManager.Instance().LoadFromJson(inApp);
			return inApp;
		}

		static double Now()
		{
			return SCGameTimeManager.Instance().GetCurrentTime();
		}

		/// <summary>
		/// The user's pack is filled from the first configured pack (multiplier 25, active 600 s,
		/// displayed 3600 s), and then its display window starts at inDisplayStart.
		/// </summary>
		static SCUserBoosterPackInfo OfferBoosterPack(double inDisplayStart)
		{
			SCUserBoosterPackInfo pack = SCUserDetailsManager.Instance.GetBoosterPackInfo();
			pack.LoadFromInfo(SCInAppOfferConfigManager.Instance.GetBoosterPackInfos()[0]);
			pack.SetDisplayStartTime(inDisplayStart);
			return pack;
		}

		[Fact]
		public void WithoutAPaidBillingReportNoBoosterPackIsActiveAndPlayInLuxuryIsOff()
		{
			LoadInApp();
			SCUserBoosterPackInfo pack = OfferBoosterPack(Now());
			bool reportedPaid = false;
			SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts();
			SCInappPurchaseManager.Instance.BuyProductWithId(pack.GetPackId(), 7);
			// The flag is combined with OR, so any paid report made through the callback would
			// turn it true.
			IAPInterface.SharedInstance().PurchaseProduct("pil_subscription", 1, (inPaid, inId) => reportedPaid |= inPaid);

			Assert.False(reportedPaid);
			Assert.True(pack.CanDisplay());
			Assert.False(pack.IsActive());
			Assert.False(SCPlayInLuxuryManager.Instance().IsSubscriptionActive());
		}

		[Fact]
		public void BoosterPackShowsInsideItsDisplayWindowAndBoostsInsideItsActiveWindow()
		{
			LoadInApp();
			// A display start 3700 s ago is past the 3600 s display duration, so the offer is
			// hidden.
			SCUserBoosterPackInfo pack = OfferBoosterPack(Now() - 3700);
			Assert.False(pack.CanDisplay());
			pack = OfferBoosterPack(Now() - 10);
			Assert.True(pack.CanDisplay());

			// A completed purchase makes the pack active and takes it off display.
			SCOfferManager.Instance.BoosterPackPurchaseDidComplete();
			Assert.True(pack.IsActive());
			Assert.False(pack.CanDisplay());
			// 600 becomes 450, which is 600 less 25 percent, matching the pack's multiplier of 25.
			Assert.Equal(450, pack.GetReducedValue(600));

			// A purchase 601 s ago is past the 600 s active duration.
			pack.SetPurchasedTime(Now() - 601);
			Assert.False(pack.IsActive());
			SCUserDetailsManager.Instance.UpdateShownBoosterPacks();
			Assert.False(SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo().IsActive());
			Assert.NotNull(SCUserDetailsManager.Instance.GetBoosterPackInfo());
		}

		[Fact]
		public void StorePackCountIsTheHighestLevelEntryAtOrBelowThePlayersLevel()
		{
			LoadInApp();
			SCCashStore pack = SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID("cash_pack_1");
			// The entries are listed out of level order. Level 0 is below every entry and gives 0;
			// level 9 takes the level 1 entry (10), level 10 takes its own entry (11), and level
			// 99 takes the level 20 entry (12).
			Assert.Equal(0, pack.GetCashCount(0));
			Assert.Equal(10, pack.GetCashCount(9));
			Assert.Equal(11, pack.GetCashCount(10));
			Assert.Equal(12, pack.GetCashCount(99));
			Assert.Null(SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID("cash_pack_9"));
		}

		[Fact]
		public void ExchangeRateIsOneForTheSameCurrencyZeroWhenUnknownElseTheRatio()
		{
			LoadInApp();
			SCInAppConfigManager rates = SCInAppConfigManager.Instance;
			// A currency pair that is the same gives 1, even though EUR is not in the table.
			Assert.Equal(1, rates.GetExchangeRate("EUR", "EUR"));
			// An unknown currency on either side gives 0.
			Assert.Equal(0, rates.GetExchangeRate("EUR", "USD"));
			Assert.Equal(0, rates.GetExchangeRate("USD", "EUR"));
			// The rate is rates[from] / rates[to]: 0.012 / 1 for INR to USD, and 1 / 0.012 (about
			// 83.3) for the reverse.
			Assert.Equal(0.012, rates.GetExchangeRate("INR", "USD"), 9);
			Assert.Equal(1 / 0.012, rates.GetExchangeRate("USD", "INR"), 9);
		}

		[Fact]
		public void OffersFindTheStarterPackFilterByLanguageAndTakeSegmentReplacements()
		{
			LoadInApp();
			SCInAppOfferConfigManager offers = SCInAppOfferConfigManager.Instance;
			Assert.Equal("starter_pack_1", offers.GetStarterPackIdForLevel(5));
			// Level 8 gives an empty string, not the level 5 starter pack.
			Assert.Equal(string.Empty, offers.GetStarterPackIdForLevel(8));
			Assert.Single(offers.GetOfferStoresWithLanguageKey("en"));
			// No match gives null rather than an empty list.
			Assert.Null(offers.GetOfferStoresWithLanguageKey("fr"));

			// A segment-targeted entry for pack id 1 replaces that pack's multiplier.
			SCOfferManager.Instance.LoadSegmentTargetGoodyBoosterPack((Dictionary<string, object>)SCUtilities.Deserialize(
				@"{ ""booster_p_info"": { ""booster_packs"": [ { ""id"": 1, ""mul"": 75 } ] } }"));
			// There is still exactly one pack, now with multiplier 75 and marked as coming from
			// the segment source.
			SCBoosterPackInfo pack = Assert.Single(offers.GetBoosterPackInfos());
			Assert.Equal(75, pack.GetMultiplier());
			Assert.Equal((int)SCOfferSourceType.eSCOfferSourceSEGTAR, pack.GetOfferSource());
		}

		[Fact]
		public void SaleStartsOnlyWhenNoneRunsAndItsFrequencyHasPassed()
		{
			LoadInApp();
			SCSalesManager sales = SCSalesManager.Instance;
			sales.InitializeAllOffers();
			int percent = sales.GetOfferPercentForApplianceWithId(101);
			// The sale's percent lies within the configured 10 to 30.
			Assert.InRange(percent, 10, 30);
			Assert.True(sales.HasAnyOffersForApplianceWithId(102));
			// A sale is already running, so this call keeps the same percent.
			sales.InitializeSplOccationOffers();
			Assert.Equal(percent, sales.GetOfferPercentForApplianceWithId(101));

			sales.RemoveAllApplianceOffers();
			// After the removal, no new sale starts, because the 3600 s frequency has not yet
			// passed.
			sales.InitializeSplOccationOffers();
			Assert.False(sales.HasAnyOffersForAppliances());
			// Once the frequency is reset, the next call starts a sale, which the test expects at
			// 30 percent.
			sales.ResetApplianceOfferFreq();
			sales.InitializeSplOccationOffers();
			Assert.Equal(30, sales.GetOfferPercentForApplianceWithId(102));
		}

		[Fact]
		public void BotInfoSurvivesSaveAndReloadAndOnlyTheMatchingTokenClearsTheSentFlag()
		{
			SCBotInfoManager bots = SCBotInfoManager.Instance;
			bots.DeleteInstance();
			bots.SetGiftSentByBotTime("bot_1", 1000);
			bots.GiftSentByBotAccepted("bot_1");
			bots.SetGiftSentToBotTime("bot_2", 2000);
			bots.GiftSentByBotAccepted("bot_2");
			Dictionary<string, object> profile = new Dictionary<string, object>();
			bots.SaveBotInfoToJSONWriter(profile, false, 5000.4);
			string saved = SCUtilities.Serialize(new Dictionary<string, object> { { "profile_data", profile } });

			bots.LoadSavedBotInfo(((Dictionary<string, object>)SCUtilities.Deserialize(saved))["profile_data"] as Dictionary<string, object>);
			// After the reload, the list of gifts sent by bots holds only bot_1.
			Assert.Equal(new List<string> { "bot_1" }, bots.GetGiftSentByBot());
			bots.UpdateBotInfo();
			Assert.True(bots.GetIsGiftSentByBotAccepted("bot_1"));
			Assert.False(bots.GetIsGiftSentByBotAccepted("bot_2"));
			Assert.Contains("bot_2", bots.GetGiftSentByBot());

			bots.SaveBotInfoToJSONWriter(new Dictionary<string, object>(), false, 6000);
			// 5000 does not match the time of the last save (6000), so the pending flag stays set
			// and the next delta save still writes bot_info.
			bots.UpdatedToServer(5000);
			Dictionary<string, object> next = new Dictionary<string, object>();
			bots.SaveBotInfoToJSONWriter(next, true, 7000);
			Assert.True(next.ContainsKey("bot_info"));
			// 7000 matches the last save, which clears the flag, so the following delta save
			// leaves out bot_info.
			bots.UpdatedToServer(7000);
			next.Clear();
			bots.SaveBotInfoToJSONWriter(next, true, 8000);
			Assert.False(next.ContainsKey("bot_info"));
		}
	}
}
