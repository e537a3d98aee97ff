using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The events of a grown restaurant: catering, the food truck, the daily bonus, the daily
	/// calendar and the daily challenges, each played from the game start (PlayerRun) on a game
	/// saved on the device.
	/// </summary>
	public class EventsTests
	{
		/// <summary>
		/// A level 10 player whose catering area (terrain group 33) is open, with three soups cooked,
		/// past the first level's tutorial and the offer packs of its level.
		/// </summary>
		const string kCateringGame = "{\"profile_data\":{\"u_score\":{\"coins\":1000,\"cash\":20,\"goodies\":10,\"max_limit_of_goodies\":10,\"xp\":40,\"level\":10,"
			+ "\"shown_offers\":[\"starter_pack_1\",\"offer_pack_1\",\"combo_pack_1\"]},\"terrain_unlock\":{\"unlocked_terrain\":[0,33]},"
			+ "\"game_state\":{\"recipes\":{\"7001\":3}},\"objects\":[{\"o_id\":1,\"entity_id\":1003,\"o_position\":[10,10]}],\"tutorial\":{\"completed\":[10,1,2,3]}}}";

		/// <summary>The catering game with one soup cooked, short of the order's three.</summary>
		static readonly string kCateringGameShortOfSoup = kCateringGame.Replace("\"7001\":3", "\"7001\":1");

		/// <summary>A level 5 player past the first level's tutorial who collected the first day's bonus yesterday (its local time a day back).</summary>
		static readonly string kLevel5Game = "{\"profile_data\":{\"u_score\":{\"coins\":1000,\"cash\":20,\"goodies\":10,\"max_limit_of_goodies\":10,\"xp\":40,\"level\":5,"
			+ "\"shown_offers\":[\"starter_pack_1\"],\"daily_bonus_credited\":true,\"login_count\":1,\"daily_bonus_time\":"
			+ (DateTimeOffset.Now.ToUnixTimeSeconds() + DateTimeOffset.Now.Offset.TotalSeconds - 86400) + "},\"objects\":[{\"o_id\":1,\"entity_id\":1003,\"o_position\":[10,10]}],\"tutorial\":{\"completed\":[10,1,2,3,35]}}}";

		/// <summary>A level 9 player past the food truck's tutorial (step 133), its day's bonus collected, with 100 coins, a serving counter and a wooden cabinet.</summary>
		static readonly string kFoodTruckGame = "{\"profile_data\":{\"u_score\":{\"coins\":100,\"cash\":20,\"goodies\":10,\"max_limit_of_goodies\":10,\"xp\":40,\"level\":9,"
			+ "\"shown_offers\":[\"starter_pack_1\",\"offer_pack_1\",\"combo_pack_1\"],\"daily_bonus_credited\":true,\"daily_bonus_time\":"
			+ (DateTimeOffset.Now.ToUnixTimeSeconds() + DateTimeOffset.Now.Offset.TotalSeconds) + "},\"objects\":[{\"o_id\":1,\"entity_id\":1003,\"o_position\":[108,122]},"
			+ "{\"o_id\":4,\"entity_id\":2004,\"o_position\":[112,124]},{\"o_id\":5,\"entity_id\":2005,\"o_position\":[103,118]}],\"tutorial\":{\"completed\":[10,1,2,3,35,132,133]}}}";

		/// <summary>The start of the daily challenge of daily_challenge_goal_infos (a day long).</summary>
		const double kChallengeStart = 1796083200;

		/// <summary>
		/// A level 5 player (a bonus collected at no time it recorded: the day check gives it the
		/// day's box) with two soups cooked and two tomatoes, the daily challenge's goals, its
		/// challenges as given ("added": the counts of those taken part in).
		/// </summary>
		static string ChallengeGame(string inChallenges)
		{
			return "{\"profile_data\":{\"u_score\":{\"coins\":1000,\"cash\":20,\"goodies\":10,\"max_limit_of_goodies\":10,\"xp\":40,\"level\":5,"
				+ "\"shown_offers\":[\"starter_pack_1\"],\"daily_bonus_credited\":true},\"game_state\":{\"recipes\":{\"7001\":2},\"ingredients\":{\"4003\":2}},"
				+ "\"daily_challenge_goal\":" + inChallenges + ",\"objects\":[{\"o_id\":1,\"entity_id\":1003,\"o_position\":[10,10]}],\"tutorial\":{\"completed\":[10,1,2,3,35]}}}";
		}

		/// <summary>A game started on the device's saved game at a time of the test's choosing (the server's clock set to it).</summary>
		static PlayerRun StartAt(string inGame, double inTime)
		{
			PlayerRun run = new PlayerRun(PlayerRun.SavedGameFolder(inGame));
			run.Server.ClockOffsetForTest = inTime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
			return run;
		}

		/// <summary>Closes the dialogs over the one awaited with back (the game queues it behind them); the screen then.</summary>
		static string DialogBehindOthers(PlayerRun inRun, string inDialog)
		{
			return inRun.WaitUntil(screen =>
			{
				if (!screen.Contains(inDialog) && screen.Contains("SCDialogScene"))
				{
					inRun.Back(150);
				}
				return screen.Contains(inDialog);
			}, 3000, "the dialog never came: " + inDialog);
		}

		/// <summary>
		/// The restaurant once the dialogs of the start are answered: the gift closed, the goodies
		/// limit that a catering area raises taken (its OK), the rest closed with back once the
		/// last of them (the sign-in reminder, 20 s in) has come.
		/// </summary>
		static string Restaurant(PlayerRun inRun)
		{
			inRun.WaitUntil(screen => screen.Contains("GIFT_FOR_YOU") && !screen.Contains("LOADING ("), 6000, "the gift dialog never showed");
			if (inRun.Tap(10532).Contains("SCIncreasedGoodiesMaxCount"))
			{
				inRun.Tap(10415);
			}
			inRun.Frames(600);
			return SettingsSaveTests.CloseDialogs(inRun);
		}

		/// <summary>The screen points of every shown element with this tag, in the dump's order.</summary>
		static List<(float x, float y)> PointsOf(string inScreen, int inTag)
		{
			return Regex.Matches(inScreen, " #" + inTag + @"\b[^\n]*? @\((-?\d+), (-?\d+)\)").Select(m =>
				(float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))).ToList();
		}

		/// <summary>
		/// The objects on the map that the game made itself (its static ids, below the
		/// collectibles' 20000, after those of the map's Objects layer), oldest first: the daily
		/// bonus box at the start, the catering van two seconds later.
		/// </summary>
		internal static List<int> GameMadeObjects(string inScreen)
		{
			return Regex.Matches(Map(inScreen), @"CControlElement #(\d+) @").Select(m => int.Parse(m.Groups[1].Value)).Where(id => id > 1000 + kMapObjects && id < 20000).OrderBy(id => id).ToList();
		}

		/// <summary>How many objects the map's Objects layer places (they take the first static ids, shown or not).</summary>
		static readonly int kMapObjects = JsonNode.Parse(File.ReadAllText(Path.Combine(RestaurantTests.AssetsFolder(), "maps", "final_terrain_level.json")))["layers"].AsArray()
			.First(layer => (string)layer["name"] == "Objects")["data"].AsArray().Count(tile => (int)tile != 0);

		/// <summary>The map's objects in the dump (the UI's tags may repeat theirs).</summary>
		internal static string Map(string inScreen)
		{
			return inScreen.Substring(inScreen.IndexOf(" Objects @"));
		}

		/// <summary>
		/// In the restaurant, taps on the object the game made that inPick picks (GameMadeObjects)
		/// until the screen shows the text (a vehicle takes taps once parked); the screen then.
		/// </summary>
		internal static string TapGameMadeObject(PlayerRun inRun, Func<List<int>, int> inPick, string inText, out int outObject)
		{
			int id = inPick(GameMadeObjects(Restaurant(inRun)));
			string shown = inRun.WaitUntil(screen =>
			{
				if (!screen.Contains(inText))
				{
					// Picked again each time: under load a vehicle may join the map's objects later.
					id = inPick(GameMadeObjects(screen));
					(float x, float y) = PlayerRun.PointOf(Map(PanTo(inRun, id)), id);
					inRun.Tap(x, y, 60);
				}
				return screen.Contains(inText);
			}, 1200, "the screen never showed " + inText);
			outObject = id;
			return shown;
		}

		/// <summary>The catering van's screen point.</summary>
		static (float x, float y) Van(string inScreen)
		{
			return PlayerRun.PointOf(Map(inScreen), GameMadeObjects(inScreen).Last());
		}

		/// <summary>Drags the map until the object's point is well inside the screen; the screen then.</summary>
		internal static string PanTo(PlayerRun inRun, int inObjectId)
		{
			string screen = inRun.Dump();
			for (int i = 0; i < 10; i++)
			{
				(float x, float y) = PlayerRun.PointOf(Map(screen), inObjectId);
				if (x > 100 && x < 924 && y > 200 && y < 600)
				{
					return screen;
				}
				screen = inRun.Drag(400, 400, 400 + Math.Clamp((512 - x) / 4, -150, 150), 400 + Math.Clamp((400 - y) / 4, -150, 150), 60);
			}
			throw new InvalidOperationException("the map never showed #" + inObjectId + "\n" + screen);
		}

		/// <summary>Taps the van until it has parked at its shop position and its order opens.</summary>
		static string OpenCatering(PlayerRun inRun)
		{
			inRun.WaitUntil(screen => inRun.Tap(Van(screen).x, Van(screen).y, 60).Contains("SCCateringOrderScene"), 3000, "the catering order never opened");
			return inRun.Dump();
		}

		/// <summary>
		/// The van of the catering area parks at its shop; a tap opens its order (one soup for each
		/// of three packages). Each package is filled from the soups cooked, the collect dialog of
		/// each pays its coins; once all are full, finish shows the order's reward (its coins, its
		/// time bonus, a chef hat), which a tap collects into the top bar; the van then leaves to
		/// deliver it.
		/// </summary>
		[Fact]
		public void CateringOrderIsFilledFromCookedDishesDeliveredByTheVanAndItsRewardCollected()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.SavedGameFolder(kCateringGame)))
			{
				string screen = Restaurant(run);
				Assert.Equal("1000", PlayerRun.TextOf(screen, 6003));
				screen = OpenCatering(run);
				Assert.Equal("PICNIC", PlayerRun.TextOf(screen, 11750));
				Assert.Equal("0/3", PlayerRun.TextOf(screen, 11756));

				for (int package = 0; package < 3; package++)
				{
					(float x, float y) = PointsOf(run.Dump(), 10786)[package];
					run.Tap(x, y);
					screen = run.WaitFor("SCCatContainerCollectScene");
					Assert.Equal("2", PlayerRun.TextOf(screen, 11928));
					run.Frames(300);
					run.Tap(100, 700, 200);
				}
				screen = run.Dump();
				Assert.Equal("3/3", PlayerRun.TextOf(screen, 11756));
				Assert.Equal("1006", PlayerRun.TextOf(screen, 6003));

				run.Tap(10754);
				screen = run.WaitFor(" #11892 ");
				Assert.Equal("54", PlayerRun.TextOf(screen, 11868));
				Assert.Equal("24", PlayerRun.TextOf(screen, 11893));
				Assert.Equal("1", PlayerRun.TextOf(screen, 13087));
				run.Frames(300);
				run.Tap(100, 700, 300);
				screen = run.WaitFor("SCCateringOrderCompletionDialog");
				Assert.Equal("1084", PlayerRun.TextOf(screen, 6003));

				(float x, float y) van = Van(run.Tap(10821));
				run.WaitUntil(s => Van(s) != van, 3000, "the van never left");
			}
		}

		/// <summary>
		/// The next day, the day's bonus box stands on the map of a player who collected yesterday's;
		/// a tap on it shows the day's bonus (day 2 of the run: XP, coins, goodies, each raised by its
		/// step, and a mystery gift), and the coins taken reach the top bar; the box then leaves the map.
		/// </summary>
		[Fact]
		public void DailyBonusBoxShowsTheDaysBonusWhoseCoinsAreCollectedOnce()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.SavedGameFolder(kLevel5Game)))
			{
				string screen = TapGameMadeObject(run, objects => objects.First(), " #11511 ", out int box);
				Assert.Equal("DLY_LGN_DAY 2", PlayerRun.TextOf(screen, 11511));
				List<(float x, float y)> claims = PointsOf(screen, 9514);
				Assert.Equal(new[] { "10", "75", "3" }, Regex.Matches(screen, @" #11512 [^\n]*Text ""(\d+)""").Select(m => m.Groups[1].Value));

				screen = run.Tap(claims[1].x, claims[1].y, 200);
				Assert.DoesNotContain("SCDailyLoginBonusScene", screen);
				Assert.Equal("1075", PlayerRun.TextOf(screen, 6003));
				Assert.DoesNotContain("#" + box + " @", Map(screen));
			}
		}

		/// <summary>
		/// The day a login falls on, against the last: the same day keeps the bonus as it was (1),
		/// the next day adds to the run of days (2), a later one starts it again (3).
		/// </summary>
		[Fact]
		public void LoginDayStatusTellsTheSameDayTheNextAndALaterOne()
		{
			double day = 86400 * 20000.0 + 3600;
			Assert.Equal(1, StarChef.SCLoginBonusManager.Instance.CheckLoginDayStatus(day, day + 3600));
			Assert.Equal(2, StarChef.SCLoginBonusManager.Instance.CheckLoginDayStatus(day, day + 86400));
			Assert.Equal(3, StarChef.SCLoginBonusManager.Instance.CheckLoginDayStatus(day, day + 3 * 86400));
		}

		/// <summary>
		/// The food truck drives in (at a device's pace) with the goods the player's orders need and those of
		/// the level (the stand-in's stock: five of each soup for 200, five tomatoes for 50) and parks; a tap
		/// on it opens its scene. The soup, dearer than the player's 100 coins, gets the out-of-coins dialog;
		/// the tomatoes are bought: paid from the coins and shown sold.
		/// </summary>
		[Fact]
		public void FoodTruckSellsItsGoodsForTheCoinsTheyCost()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.SavedGameFolder(kFoodTruckGame)))
			{
				// The stock loads and the truck drives in within the first seconds of frames; it stays only
				// if its drive took a whole second of the device's clock (at the machine's pace it drives off).
				run.Wait(10);
				string screen = TapGameMadeObject(run, objects => objects.Last(), " #9289 ", out _);
				screen = screen.Substring(screen.IndexOf("SCFoodTruckScene"));
				// Each item's price (#11287) and touch area (#10291, at its centre: the pivot printed above it), in the list's order.
				List<string> prices = Regex.Matches(screen, @" #11287 [^\n]*Text ""(\d+)""").Select(m => m.Groups[1].Value).ToList();
				List<(float x, float y)> items = Regex.Matches(screen, @"PivotGO @\((\d+), (\d+)\)\n *CControlElement #10291 ").Select(m => (float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value))).ToList();
				Assert.Equal(new[] { "200", "200", "50" }, prices.OrderByDescending(int.Parse));

				(float x, float y) soup = items[prices.IndexOf("200")], tomatoes = items[prices.IndexOf("50")];
				Assert.Contains("NOT_ENOUGH_COINS", run.Tap(soup.x, soup.y, 90));
				run.Back(90);
				screen = run.Tap(tomatoes.x, tomatoes.y, 90);
				Assert.Equal("SOLD", PlayerRun.TextOf(screen, 11281));
				Assert.Equal("50", PlayerRun.TextOf(run.Tap(10290, 90), 6003));
			}
		}

		/// <summary>
		/// The food truck with both storages full: each soup brings the storage-full dialog of the
		/// recipes' storage, the tomatoes that of the wooden cabinet; nothing is bought.
		/// </summary>
		[Fact]
		public void FoodTruckPastFullStoragesNamesEachStorageInItsFullDialog()
		{
			string game = kFoodTruckGame.Replace("\"objects\"", "\"game_state\":{\"recipes\":{\"7001\":10},\"ingredients\":{\"4003\":20}},\"objects\"");
			using (PlayerRun run = new PlayerRun(PlayerRun.SavedGameFolder(game)))
			{
				run.Wait(10);
				string screen = TapGameMadeObject(run, objects => objects.Last(), " #9289 ", out _);
				List<string> headers = new List<string>();
				foreach (Match item in Regex.Matches(screen.Substring(screen.IndexOf("SCFoodTruckScene")), @"PivotGO @\((\d+), (\d+)\)\n *CControlElement #10291 "))
				{
					headers.Add(PlayerRun.TextOf(run.Tap(float.Parse(item.Groups[1].Value), float.Parse(item.Groups[2].Value), 90), 91025));
					run.Back(90);
				}
				Assert.Equal(new[] { "STORAGE_DIALOG_HEADER_RECIPE", "STORAGE_DIALOG_HEADER_RECIPE", "STORAGE_DIALOG_HEADER_WOODEN" }, headers.OrderBy(h => h));
				Assert.Equal("100", PlayerRun.TextOf(run.Tap(10290, 90), 6003));
			}
		}

		/// <summary>
		/// A day's challenge, joined from its intro (#13919) and its participate dialog (#13900),
		/// asks for two soups and two tomatoes; each goal's add (#13912) meets it from storage, and
		/// the challenge met gets its credit dialog, whose collect (#13906) pays the goals' coins and
		/// XP into the top bar; the dialog then closes, also when its gift of coins is none (level 5).
		/// </summary>
		[Fact]
		public void DailyChallengeJoinedAndMetInPlayPaysItsRewardOnCollect()
		{
			using (PlayerRun run = StartAt(ChallengeGame("{\"added\":{},\"completed\":[]}"), kChallengeStart + 3600))
			{
				run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains("LOADING ("), 6000, "the gift dialog never showed");
				run.Tap(10532);
				run.WaitFor(" #13919 ");
				run.Tap(13919);
				DialogBehindOthers(run, "SCDailyChallengeGoalParticipateDialog");
				string screen = run.Tap(13900, 150);
				Assert.Equal(new[] { "0/2", "0/2" }, Regex.Matches(screen, @" #14916 [^\n]*Text ""([^""]*)""").Select(m => m.Groups[1].Value));

				foreach ((float x, float y) in PointsOf(screen, 13912))
				{
					run.Tap(x, y, 300);
				}
				screen = DialogBehindOthers(run, "SCDailyChallengeCompletionCreditDialog");
				Assert.Equal("30", PlayerRun.TextOf(screen, 14911));
				Assert.Equal("6", PlayerRun.TextOf(screen, 14910));
				screen = run.Tap(13906, 300);
				Assert.Equal("1030", PlayerRun.TextOf(screen, 6003));
				Assert.Equal("46/1500", PlayerRun.TextOf(screen, 6006));
				run.WaitUntil(s => !s.Contains("SCDailyChallengeCompletionCreditDialog"), 600, "the credit dialog stayed open after its gift");
			}
		}

		/// <summary>A challenge taken part in and not met by its end gets the failure dialog at the next start, whose OK (#13926) ends it.</summary>
		[Fact]
		public void DailyChallengeMissedEndsWithItsFailureDialog()
		{
			using (PlayerRun run = StartAt(ChallengeGame("{\"added\":{\"1\":[1,0]},\"completed\":[]}"), kChallengeStart + 86400 + 3600))
			{
				run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains("LOADING ("), 6000, "the gift dialog never showed");
				run.Tap(10532);
				DialogBehindOthers(run, "SCDailyChallengeFailureDialog");
				Assert.DoesNotContain("SCDailyChallengeFailureDialog", run.Tap(13926, 150));
			}
		}

		/// <summary>
		/// A package whose dishes are not all cooked gets the instant dialog, which fills it for
		/// the cash it shows; a cancel (its dialog's OK, for the cash it shows) ends the order as
		/// its time running out would: the order closes and the van drives off.
		/// </summary>
		[Fact]
		public void CateringPackageShortOfDishesIsFilledForCashAndACancelledOrderSendsTheVanOff()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.SavedGameFolder(kCateringGameShortOfSoup)))
			{
				Restaurant(run);
				List<(float x, float y)> packages = PointsOf(OpenCatering(run), 10786);
				run.Tap(packages[0].x, packages[0].y);
				run.WaitFor("SCCatContainerCollectScene");
				run.Frames(300);
				run.Tap(100, 700, 200);

				run.Tap(packages[1].x, packages[1].y);
				string screen = run.WaitFor("NOT_ENOUGH_RECIPES");
				Assert.Equal("14", PlayerRun.TextOf(screen, 4573));
				run.Tap(5540);
				screen = run.WaitFor("SCCatContainerCollectScene");
				Assert.Equal("6", PlayerRun.TextOf(screen, 6004));
				run.Frames(300);
				screen = run.Tap(100, 700, 200);
				Assert.Equal("2/3", PlayerRun.TextOf(screen, 11756));

				run.Tap(10894);
				screen = run.WaitFor("SCCateringCancelEventDialog");
				Assert.Equal("5", PlayerRun.TextOf(screen, 11903));
				(float x, float y) van = Van(run.Tap(10902));
				screen = run.WaitUntil(s => Van(s) != van, 3000, "the van never left");
				Assert.DoesNotContain("SCCateringOrderScene", screen);
				Assert.Equal("1", PlayerRun.TextOf(screen, 6004));
			}
		}
	}
}
