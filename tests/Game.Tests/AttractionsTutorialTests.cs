using System.Collections.Generic;
using System.Text.Json.Nodes;
using Xunit;

namespace Game.Tests
{
	/// <summary>Attractions and tutorials, as a player meets them from the `game` start.</summary>
	public class AttractionsTutorialTests
	{
		/// <summary>
		/// Taps the control that ends the tutorial step on the screen until the next step's text
		/// shows. The offers that the start opens as the clock runs (the starter offer, the booster
		/// pack, the sign-in reminder) may stand over the step or under it: the controls on the
		/// screen, the offers' closes and the step's, take the taps in turn, as a player tries
		/// them. Each tap is at a point of the screen just read.
		/// </summary>
		static string EndStep(PlayerRun inRun, int inControl, string inNextText)
		{
			string screen = inRun.Dump();
			for (int tries = 0; !screen.Contains(inNextText); tries++)
			{
				Assert.True(tries < 60, "the screen never showed " + inNextText + "\n" + screen);
				List<int> controls = new List<int>();
				foreach ((string dialog, int close) in new[] { (" #15027 ", 7084), (" #15054 ", 10570), (" #15189 ", 13152), (" #" + inControl + " ", inControl) })
				{
					if (screen.Contains(dialog) && screen.Contains(" #" + close + " "))
					{
						controls.Add(close);
					}
				}
				if (controls.Count > 0)
				{
					(float x, float y) = PlayerRun.PointOf(screen, controls[tries % controls.Count]);
					screen = inRun.Tap(x, y, 50);
				}
				else
				{
					inRun.Frames(50);
					screen = inRun.Dump();
				}
			}
			return screen;
		}

		/// <summary>
		/// A new player's level tutorial starts once the gift dialog closes: the welcome step (10,
		/// the mascot dialog), then steps 1 and 2, each ended by its OK, then step 3, which waits for
		/// the waiter.
		/// </summary>
		[Fact]
		public void NewPlayersTutorialStepsShowInOrderEachEndedByItsAction()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.NextLaunchFolder()))
			{
				run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains("LOADING ("), 6000, "the gift dialog never showed");
				EndStep(run, 10532, "TUT_WELCOME_TXT");

				Assert.DoesNotContain("TUT_WELCOME_TXT", EndStep(run, 7002, "TUT_SOUP_STATION_TXT"));
				Assert.DoesNotContain("TUT_SOUP_STATION_TXT", EndStep(run, 5265, "TUT_TAKE_ORDER_TXT"));
				Assert.DoesNotContain("TUT_TAKE_ORDER_TXT", EndStep(run, 2005, "TUT_WAITER_TXT"));
				// No exception on the tutorial's way (the restaurant's customers are not this test's).
				Assert.DoesNotMatch(@"at StarChef\.SC(Tutorial|StarChefTutorials|CharacterDialogAnimator)", run.Log);
			}
		}

		/// <summary>
		/// A new player whose restaurant the game saves (a grill for the soup station, a table, the
		/// order wheel) plays the tutorial's steps, each ended by its action (the OKs, the waiter
		/// reaching the order wheel, the taps on the wheel and on the order's ticket) up to the serve;
		/// the saved game records them as completed. The serve, the coins' OK and the table's tap pay
		/// the order into the top bar. At the next launch, with that saved game, the main screen opens
		/// with no tutorial step once its dialogs are closed.
		/// </summary>
		[Fact]
		public void CompletedTutorialStepsAreSavedAndNotShownAgainAtTheNextLaunch()
		{
			JsonNode tutorial;
			using (PlayerRun run = RestaurantTests.ReturningPlayer(inProfile => NewPlayersRestaurant(inProfile, new JsonArray())))
			{
				run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains("LOADING ("), 6000, "the gift dialog never showed");
				EndStep(run, 10532, "TUT_WELCOME_TXT");
				EndStep(run, 7002, "TUT_SOUP_STATION_TXT");
				EndStep(run, 5265, "TUT_TAKE_ORDER_TXT");
				EndStep(run, 2005, "TUT_WAITER_TXT");
				// The waiter takes the order to the order wheel; a tap on the wheel shows the orders,
				// a tap on the ticket the tutorial's order (XP 110% of the level's goal).
				string screen = run.WaitFor("TUT_ORDER_WHEEL_TXT", 3000);
				for (int tries = 0; !screen.Contains("TUT_ORDER_TICKET_TXT"); tries++)
				{
					Assert.True(tries < 20, "the order wheel's tap never ended its step\n" + screen);
					screen = RestaurantTests.TapObject(run, screen, 8);
				}
				screen = EndStep(run, 5040, "TUT_SERVE_TXT");
				Assert.Equal("110", PlayerRun.TextOf(screen, 6050));
				run.WaitUntil(s => RestaurantTests.SavedProfile(run)["tutorial"]?.ToJsonString() == "{\"completed\":[10,1,2,3,4,5]}", 6000, "the saved game never recorded the steps");
				tutorial = RestaurantTests.SavedProfile(run)["tutorial"]["completed"].DeepClone();
				// The serve (the dish the order asks for is the starter's cooked soup), the coins' OK and
				// the table's tap end the tutorial: its coins and XP (a level-up) reach the top bar.
				EndStep(run, 5059, "TUT_COLLECT_COINS_TXT");
				screen = EndStep(run, 5265, "TUT_TAP_TABLE_TXT");
				for (int tries = 0; screen.Contains("TUT_TAP_TABLE_TXT"); tries++)
				{
					Assert.True(tries < 20, "the table's tap never ended its step\n" + screen);
					screen = RestaurantTests.TapObject(run, screen, 3);
				}
				run.WaitUntil(s => PlayerRun.TextOf(s, 6003) == "1002" && PlayerRun.TextOf(s, 6006) == "2/300", 600, "the tutorial's reward never reached the top bar");
			}
			using (PlayerRun run = RestaurantTests.ReturningPlayer(inProfile => NewPlayersRestaurant(inProfile, tutorial)))
			{
				string screen = run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains("LOADING ("), 6000, "the gift dialog never showed");
				// The dialogs the start opens are closed as they show, until none has shown for 600 frames.
				for (int frames = 0; frames < 600; frames += 50)
				{
					foreach ((string dialog, int close) in new[] { (" #28017 ", 10532), (" #15027 ", 7084), (" #15054 ", 10570), (" #15189 ", 13152) })
					{
						if (screen.Contains(dialog) && screen.Contains(" #" + close + " "))
						{
							(float x, float y) = PlayerRun.PointOf(screen, close);
							run.Tap(x, y, 0);
							frames = 0;
						}
					}
					run.Frames(50);
					screen = run.Dump();
				}
				Assert.DoesNotContain("TUT_", screen);
				Assert.DoesNotContain("SCTutorial", screen);
			}
		}

		/// <summary>The starter profile with a grill for the soup station, a table and the order wheel, its tutorial as given.</summary>
		static void NewPlayersRestaurant(JsonNode inProfile, JsonNode inTutorial)
		{
			inProfile["tutorial"] = new JsonObject { ["completed"] = inTutorial };
			inProfile["objects"][0]["entity_id"] = 1010;
			inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 3, ["entity_id"] = 3001, ["o_position"] = new JsonArray(106, 136) });
			inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 8, ["entity_id"] = 1040, ["o_position"] = new JsonArray(106, 126) });
		}

		/// <summary>
		/// The wine counter of a returning player (level 2, five tomatoes): a tap on it opens its
		/// slots; adding the fruit slot's supply (three tomatoes) starts the wine, which runs over
		/// its time (the slot's 3 s, half again per the level's fill info) and is then collected for
		/// its coins (3 tomatoes at 10, doubled). The two tomatoes left are too few for the next
		/// fill: the counter offers them for cash instead.
		/// </summary>
		[Fact]
		public void WineCounterMakesWineFromFruitOverItsTimeAndPaysItsCoins()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				inProfile["u_score"]["level"] = 2;
				inProfile["game_state"]["ingredients"]["4003"] = 5;
				inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 6, ["entity_id"] = 11003, ["o_position"] = new JsonArray(106, 136), ["o_state"] = 1 });
			}))
			{
				screen = run.Tap(6, 60);
				Assert.Contains("\"WINE_COUNTER\"", screen);
				Assert.Equal("/3", PlayerRun.TextOf(screen, 15604700));

				run.Tap(10845, 60);
				screen = run.WaitFor("\"WINE_REM_TM_1\"", 300);
				Assert.Equal("2", PlayerRun.TextOf(screen, 15600500));
				screen = run.WaitFor("\"WINE_COL_NOW_1\"", 20000);
				Assert.Equal("60", PlayerRun.TextOf(screen, 15600400));

				run.Tap(10939, 60);
				screen = run.WaitUntil(s => PlayerRun.TextOf(s, 6003) == "1060", 600, "the wine's coins never reached the balance");

				screen = run.Tap(10845, 60);
				Assert.Contains("\"NOT_ENOUGH_COUNTER_ITEMS\"", screen);
				Assert.Equal("1060", PlayerRun.TextOf(screen, 6003));
			}
		}

		/// <summary>
		/// The wine counter's recipe slot, locked below level 5, opens early for its unlock cash
		/// (15): with 20 cash the unlock pays it and the slot opens on its next recipe (two soups);
		/// with 10 the unlock opens the store's cash packs instead and changes nothing.
		/// </summary>
		[Fact]
		public void WineCounterLockedSlotOpensForItsCashOrOpensTheStore()
		{
			foreach (int cash in new[] { 20, 10 })
			{
				using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
				{
					inProfile["u_score"]["level"] = 2;
					inProfile["u_score"]["cash"] = cash;
					inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 6, ["entity_id"] = 11003, ["o_position"] = new JsonArray(106, 136), ["o_state"] = 1 });
				}))
				{
					screen = run.Tap(6, 60);
					Assert.Equal("15", PlayerRun.TextOf(screen, 15603500));

					screen = run.Tap(10985, 60);
					if (cash == 20)
					{
						Assert.Equal("5", PlayerRun.TextOf(screen, 6004));
						Assert.DoesNotContain(" #10985 ", screen);
						Assert.Contains("\"ROASTED_TOMATO_SOUP\"", screen);
						Assert.Contains("\"/2\"", screen);
					}
					else
					{
						Assert.Equal("CASH_PACKS", PlayerRun.TextOf(screen, 4210700));
						Assert.Equal("10", PlayerRun.TextOf(screen, 6004));
					}
				}
			}
		}

		/// <summary>
		/// A returning player's wine counter saved with an upgrade (slot level 1): opened, it fills
		/// its slots and shows the upgrade's credit (50 coins, the slot level's 50 with no coin
		/// item to price it); the credit's collect (#5631) adds the coins and closes it.
		/// </summary>
		[Fact]
		public void WineCounterSavedWithAnUpgradeCreditsItsCoins()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				inProfile["u_score"]["level"] = 2;
				inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 6, ["entity_id"] = 11003, ["o_position"] = new JsonArray(106, 136), ["o_state"] = 1, ["cur_slot_level"] = 1 });
			}))
			{
				run.Tap(6, 5);
				screen = run.WaitFor("\"WINE_CTR_CREDIT_NOTE1\"", 300);
				Assert.Equal("50", PlayerRun.TextOf(screen, 6632));

				screen = run.Tap(5631, 60);
				Assert.Equal("1050", PlayerRun.TextOf(screen, 6003));
				Assert.DoesNotContain("WINE_CTR_CREDIT_NOTE1", screen);
			}
		}

		/// <summary>
		/// The singer stage of a returning player (150 coins): a tap on it opens it; its XP runs up
		/// over its time to the cap ("10/10") and is collected into the level's XP, and the stage
		/// kept open counts up again from below its cap; a supply (a stage, 100 coins) is bought; the next
		/// one, short of coins, gets the out-of-coins dialog.
		/// </summary>
		[Fact]
		public void SingerStageRunsOverItsTimeIsCollectedAndSupplied()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				inProfile["u_score"]["level"] = 2;
				inProfile["u_score"]["coins"] = 150;
				inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 7, ["entity_id"] = 11002, ["o_position"] = new JsonArray(106, 130), ["o_state"] = 1 });
			}))
			{
				screen = run.Tap(7, 60);
				Assert.Contains("\"SINGER_STAGE\"", screen);
				run.WaitUntil(s => PlayerRun.TextOf(s, 6695) == "10/10", 20000, "the stage's XP never reached its cap");

				screen = run.Tap(5686, 60);
				Assert.Equal("50/300", PlayerRun.TextOf(screen, 6006));
				// Collected, the stage starts again below its cap and counts up (a busy machine's frames may
				// already have counted it past "0/10").
				int collected = int.Parse(PlayerRun.TextOf(screen, 6695).Split('/')[0]);
				Assert.True(collected < 10, "the collected stage kept its XP\n" + screen);
				run.WaitUntil(s => int.Parse(PlayerRun.TextOf(s, 6695).Split('/')[0]) > collected, 3000, "the open stage never counted its XP up");

				screen = run.Tap(5694, 60);
				Assert.Equal("50", PlayerRun.TextOf(screen, 6003));

				screen = run.Tap(5694, 60);
				Assert.Contains("\"NOT_ENOUGH_COINS\"", screen);
				Assert.Equal("50", PlayerRun.TextOf(screen, 6003));
			}
		}

		/// <summary>
		/// A special decorative of a returning player (a jukebox whose one round of XP is earned, 60
		/// coins, XP 40/100): a tap collects its XP (+10) into the level's XP; run out, a tap opens
		/// its renew dialog, whose renew (50 coins) starts it earning again: a tap shows its status.
		/// </summary>
		[Fact]
		public void SpecialDecorativeIsCollectedAndRenewedWhenItRunsOut()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				inProfile["u_score"]["coins"] = 60;
				inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 9, ["entity_id"] = 3006, ["o_position"] = new JsonArray(106, 136), ["spl_dec_gen_stat"] = 3 });
			}))
			{
				screen = RestaurantTests.TapObject(run, screen, 9);
				Assert.Equal("+10", PlayerRun.TextOf(screen, 92009));
				run.Tap(92010, 60);
				screen = run.WaitUntil(s => PlayerRun.TextOf(s, 6006) == "50/100", 600, "the XP never reached the level's XP");

				screen = RestaurantTests.TapObject(run, screen, 9);
				Assert.Equal("50", PlayerRun.TextOf(screen, 13237));
				screen = run.Tap(12237, 60);
				Assert.Equal("10", PlayerRun.TextOf(screen, 6003));

				screen = RestaurantTests.TapObject(run, screen, 9);
				Assert.Equal("JUKEBOX", PlayerRun.TextOf(screen, 13231));
			}
		}

		/// <summary>
		/// A returning player (a grill for the soup station, and a table: without them the game does
		/// not save) with a new recipe of a cuisine (7013): the restaurant opens with the cuisine's
		/// intro (its texts and recipe); its close (#10096) closes it, and the game's next save
		/// records the intro as shown, so it is not shown again.
		/// </summary>
		[Fact]
		public void CuisineIntroShowsForANewCuisineAndIsRecordedAsShownWhenClosed()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				inProfile["u_score"]["level"] = 2;
				inProfile["game_state"]["new_recipes"] = new JsonArray(7013);
				inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 3, ["entity_id"] = 3001, ["o_position"] = new JsonArray(106, 136) });
				inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 8, ["entity_id"] = 1040, ["o_position"] = new JsonArray(106, 126) });
				inProfile["objects"][0]["entity_id"] = 1010;
			}))
			{
				screen = run.WaitFor("\"CUIS_INTRO_001_DESC1\"", 3000);
				Assert.Equal("CUIS_INTRO_001_DESC2", PlayerRun.TextOf(screen, 11097));
				screen = run.Tap(10096, 60);
				Assert.DoesNotContain("SCCuisineIntroDialog", screen);
				run.WaitUntil(s => RestaurantTests.SavedProfile(run).ToJsonString().Contains("\"cuisine_intros\":[1]"), 6000, "the saved game never recorded the intro as shown");
			}
		}
	}
}
