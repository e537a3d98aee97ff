using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Building as a player plays it from the `game` start (a returning player's restaurant, the
	/// starter profile): the store's appliances and decoratives bought and placed, the plots beside
	/// the restaurant, the backyard farm.
	/// </summary>
	public class BuildingTests
	{
		/// <summary>The screen point the dump prints for the first element whose name holds the text.</summary>
		internal static (float x, float y) PointOfName(string inScreen, string inName)
		{
			Match m = Regex.Match(inScreen, inName + @"[^\n]*? @\((-?\d+), (-?\d+)\)");
			Assert.True(m.Success, "no " + inName + " on the screen\n" + inScreen);
			return (float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value));
		}

		/// <summary>The map object (its id) that shows a child element with this tag.</summary>
		static int ObjectWithChild(string inScreen, int inChildTag)
		{
			MatchCollection objects = Regex.Matches(inScreen, @"CControlElement #(\d+) @[^\n]*\n((?: {18,}[^\n]*\n)*)");
			foreach (Match m in objects)
			{
				if (m.Groups[2].Value.Contains(" #" + inChildTag + " @"))
				{
					return int.Parse(m.Groups[1].Value);
				}
			}
			Assert.Fail("no map object with #" + inChildTag + " on the screen\n" + inScreen);
			return 0;
		}

		/// <summary>
		/// The store's appliance, a grill (picked on the cover flow beside the soup station, the
		/// cooking appliances' first): bought and placed in the kitchen, its price taken from the
		/// coins; it arrives in a delivery box whose panel counts down its time, and once delivered
		/// and unboxed a tap on it opens its recipe, which its first slot cooks; its second slot,
		/// above the player's level, shows locked with its level and its unlock's cash, which its
		/// unlock (on the screen) pays to open it on the recipe.
		/// </summary>
		[Fact]
		public void AnApplianceBoughtInTheStoreIsPlacedPaidAndDelivered()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				int coins = int.Parse(PlayerRun.TextOf(screen, 6003));
				run.Tap(5010, 90);
				screen = run.Tap(5012, 90);
				Assert.Equal("SOUP_STATION", PlayerRun.TextOf(screen, 6020));
				(float x, float y) = PointOfName(screen, "bbq_grill");
				screen = run.Tap(x, y, 60);
				Assert.Equal("BBQ_GRILL", PlayerRun.TextOf(screen, 6020));
				run.Tap(5025, 90);
				screen = run.Tap(13011, 90);
				Assert.Equal((coins - 400).ToString(), PlayerRun.TextOf(screen, 6003));

				int grill = ObjectWithChild(screen, 11204);
				(x, y) = RestaurantTests.CentreOf(screen, grill);
				screen = run.Tap(x, y, 30);
				Assert.Equal("BBQ_GRILL", PlayerRun.TextOf(screen, 5000400));
				Assert.Matches(@"^\d+s$", PlayerRun.TextOf(screen, 5000300));
				screen = run.WaitUntil(s => !s.Contains("SCApplianceDeliveryStatusScene"), 60000, "the delivery never ended");
				// Delivered, a tap unboxes it; unboxed, a tap opens its recipes.
				for (int taps = 0; !screen.Contains("SCRecipeCookScene #15018") && taps < 20; taps++)
				{
					(x, y) = RestaurantTests.CentreOf(screen, grill);
					screen = run.Tap(x, y, 60);
				}
				Assert.Contains("SCRecipeCookScene #15018", screen);
				Assert.Equal("TOMATO_SOUP", PlayerRun.TextOf(screen, 6150));
				Assert.Matches("^[0-9]+s$", PlayerRun.TextOf(run.Tap(5151), 6163));
				screen = run.Tap(5142);
				Assert.Equal("UNLOCKS_AT_LEVEL", PlayerRun.TextOf(screen, 6150));
				Assert.Equal("10", PlayerRun.TextOf(screen, 6401));
				int cash = int.Parse(PlayerRun.TextOf(screen, 6004));
				(x, y) = PlayerRun.PointOnScreen(screen, 5401);
				screen = run.Tap(x, y, 90);
				Assert.Equal((cash - 10).ToString(), PlayerRun.TextOf(screen, 6004));
				Assert.Equal("TOMATO_SOUP", PlayerRun.TextOf(screen, 6150));
			}
		}

		/// <summary>
		/// The decorative store: its floor tab, a potted plant picked beside the floor tile on the cover
		/// flow, bought and placed in the dining room for its price.
		/// </summary>
		[Fact]
		public void ADecorativePickedOnTheCoverFlowIsBoughtAndPlaced()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				int coins = int.Parse(PlayerRun.TextOf(screen, 6003));
				run.Tap(5010, 90);
				run.Tap(5016, 90);
				screen = run.Tap(5202, 60);
				(float x, float y) = PointOfName(screen, "potted_plant");
				screen = run.Tap(x, y, 60);
				Assert.Equal("POTTED_PLANT", PlayerRun.TextOf(screen, 6080));
				screen = run.Tap(5085, 90);
				screen = run.Tap(13011, 90);
				Assert.Equal((coins - 60).ToString(), PlayerRun.TextOf(screen, 6003));
			}
		}

		/// <summary>
		/// The table sets: the basic table bought and placed in the dining room for its price.
		/// </summary>
		[Fact]
		public void ATableSetIsBoughtAndPlaced()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				int coins = int.Parse(PlayerRun.TextOf(screen, 6003));
				run.Tap(5010, 90);
				screen = run.Tap(5014, 90);
				Assert.Equal("BASIC_TABLE", PlayerRun.TextOf(screen, 6223));
				run.Tap(5221, 90);
				// The store pans to the dining room before the table stands there with its controls.
				run.WaitUntil(s => PlayerRun.PointOf(s, 13011).x < 1024, 600, "the table never stood in the dining room");
				run.Tap(13011, 90);
				run.WaitUntil(s => PlayerRun.TextOf(s, 6003) == (coins - 100).ToString(), 600, "the table was never paid");
			}
		}

		/// <summary>A table set placed short of its price gets the out-of-currency dialog, and the coins stay.</summary>
		[Fact]
		public void ATableSetWithoutTheCoinsIsRefused()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, profile => profile["u_score"]["coins"] = 50))
			{
				run.Tap(5010, 90);
				run.Tap(5014, 90);
				run.Tap(5221, 90);
				run.WaitUntil(s => PlayerRun.PointOf(s, 13011).x < 1024, 600, "the table never stood in the dining room");
				screen = run.Tap(13011, 90);
				Assert.Contains("SCOutOfCurrencyDialog", screen);
				Assert.Equal("50", PlayerRun.TextOf(screen, 6003));
			}
		}

		/// <summary>
		/// The decorative store's floor tile and wall, each bought in its tab and placed on the map's
		/// plain floor tile (#1010) or plain wall (#1011) for its price; done ends each placement.
		/// </summary>
		[Fact]
		public void AFloorTileAndAWallAreBoughtAndPlacedOnTheMap()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				int coins = int.Parse(PlayerRun.TextOf(screen, 6003));
				run.Tap(5010, 90);
				foreach ((int tab, int tile, int price) in new[] { (5202, 1010, 10), (5201, 1011, 20) })
				{
					run.Tap(5016, 90);
					run.Tap(tab, 60);
					run.Tap(5085, 90);
					TapTile(run, tile);
					screen = run.Tap(13011, 90);
					Assert.Equal((coins -= price).ToString(), PlayerRun.TextOf(screen, 6003));
					run.Tap(13108, 60);
				}
			}
		}

		/// <summary>
		/// Drags the map until the tile is well inside the screen and, once the map rests, taps the
		/// middle of its touch area (between its printed corner and its centre).
		/// </summary>
		static void TapTile(PlayerRun inRun, int inTile)
		{
			string screen = inRun.Dump();
			(float x, float y) = RestaurantTests.CentreOf(screen, inTile);
			for (int i = 0; i < 20 && (x < 100 || x > 924 || y < 200 || y > 600); i++)
			{
				screen = inRun.Drag(400, 400, 400 + Math.Clamp((512 - x) / 4, -150, 150), 400 + Math.Clamp((400 - y) / 4, -150, 150), 60);
				(x, y) = RestaurantTests.CentreOf(screen, inTile);
			}
			for (string before = ""; before != (x, y).ToString(); )
			{
				before = (x, y).ToString();
				inRun.Frames(30);
				(x, y) = RestaurantTests.CentreOf(screen = inRun.Dump(), inTile);
			}
			(float cornerX, float cornerY) = PlayerRun.PointOf(screen, inTile);
			inRun.Tap((x + cornerX) / 2, (y + cornerY) / 2, 60);
		}

		/// <summary>
		/// The plot beside the restaurant: its for-sale sign bought for the plot's price, built over
		/// its time, and opened to the map.
		/// </summary>
		[Fact]
		public void APlotBesideTheRestaurantIsBoughtBuiltAndOpened()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				int coins = int.Parse(PlayerRun.TextOf(screen, 6003));
				int sign = ObjectWithChild(screen, 20551);
				// The plot lies right of the restaurant: the map is dragged to bring its sign out from
				// under the side buttons.
				screen = run.Drag(700, 400, 400, 400);
				screen = RestaurantTests.TapObject(run, screen, sign);
				Assert.Equal("500", PlayerRun.TextOf(screen, 6285));
				screen = run.Tap(5281, 60);
				Assert.Equal((coins - 500).ToString(), PlayerRun.TextOf(screen, 6003));

				screen = RestaurantTests.TapObject(run, screen, sign);
				Assert.Matches(@"^\d+s$", PlayerRun.TextOf(screen, 6281));
				screen = run.WaitUntil(s => !s.Contains("SCTerrainConstructingScene"), 60000, "the construction never ended");
				// Built (a moment after the panel's count ends), a tap cuts the ribbon: the plot opens
				// and its sign leaves the map.
				for (int taps = 0; screen.Contains("CControlElement #" + sign + " @") && taps < 120; taps++)
				{
					screen = RestaurantTests.TapObject(run, screen, sign);
				}
				Assert.DoesNotContain("CControlElement #" + sign + " @", screen);
			}
		}

		/// <summary>
		/// The backyard: a tap on an empty soil plot opens the backyard store; the tomato bought, a
		/// tap on the plot sows it, its seed paid in water (the goodies, 10 to 4), and the gardener
		/// walks there and plants it (its crop joins the game-made objects); a second plot, with too
		/// little water left, gets the out-of-currency dialog: nothing is sown and the water stays.
		/// </summary>
		[Fact]
		public void ASeedIsSownForItsWaterAndWithoutWaterIsRefused()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, profile =>
			{
				profile["objects"].AsArray().Add(new System.Text.Json.Nodes.JsonObject { ["o_id"] = 6, ["entity_id"] = 4001, ["o_position"] = new System.Text.Json.Nodes.JsonArray(116, 147) });
				profile["objects"].AsArray().Add(new System.Text.Json.Nodes.JsonObject { ["o_id"] = 7, ["entity_id"] = 4001, ["o_position"] = new System.Text.Json.Nodes.JsonArray(118, 147) });
			}))
			{
				Func<string, int> objectsOf = s => Regex.Matches(s, @" #20\d{3} @").Count;
				int objects = objectsOf(screen);
				screen = RestaurantTests.TapObject(run, screen, 6);
				Assert.Equal("TOMATO", PlayerRun.TextOf(screen, 6605));
				screen = run.Tap(5609, 90);
				screen = RestaurantTests.TapObject(run, screen, 6);
				screen = run.WaitUntil(s => PlayerRun.TextOf(s, 6005) == "4/10", 600, "the seed's water was never paid");
				Assert.Equal(objects, objectsOf(screen));
				screen = run.WaitUntil(s => objectsOf(s) == objects + 1, 6000, "the gardener never planted the tomato");

				screen = RestaurantTests.TapObject(run, screen, 7);
				Assert.Contains("SCOutOfCurrencyDialog", screen);
				Assert.Equal("4/10", PlayerRun.TextOf(screen, 6005));
				Assert.Equal(objects + 1, objectsOf(screen));
			}
		}

		/// <summary>
		/// A tomato sown from the backyard store (the gardener walks there to plant it): a tap on its
		/// plot shows the crop's status (its name, the time left to grow), which closes once it has
		/// grown; a tap then sends the gardener to harvest it into a basket, which goes into the
		/// wooden cabinet (2 in it, 2 harvested): the saved game's ingredients hold 4 tomatoes.
		/// </summary>
		[Fact]
		public void ASownCropGrowsOverItsTimeAndIsHarvestedIntoTheCabinet()
		{
			// A restaurant the game saves, with a plot.
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, profile =>
			{
				RedesignTests.SavingRestaurant(profile);
				profile["objects"].AsArray().Add(new System.Text.Json.Nodes.JsonObject { ["o_id"] = 6, ["entity_id"] = 4001, ["o_position"] = new System.Text.Json.Nodes.JsonArray(116, 147) });
			}))
			{
				RestaurantTests.TapObject(run, screen, 6);
				screen = RestaurantTests.TapObject(run, run.Tap(5609, 90), 6);
				// Planted once the gardener is there: the plot is tapped until it shows the crop.
				for (int taps = 0; !screen.Contains("SCCropStatusScene"); taps++)
				{
					Assert.True(taps < 60, "the tomato was never planted\n" + screen);
					screen = RestaurantTests.TapObject(run, screen, 6);
				}
				Assert.Equal("TOMATO", PlayerRun.TextOf(screen, 6191));
				Assert.Matches(@"^(\d+m )?\d+s$", PlayerRun.TextOf(screen, 6192));
				screen = run.WaitUntil(s => !s.Contains("SCCropStatusScene"), 200000, "the crop never grew");
				// Grown (a moment after the panel closes), a tap sends the gardener, who leaves the
				// harvest in a basket; it goes into the cabinet at a tap or by itself 2 s (real
				// time) later, so the plot is tapped until, emptied, it opens the backyard store.
				for (int taps = 0; !screen.Contains("SCBackyardItemsScene"); taps++)
				{
					Assert.True(taps < 60, "the harvest never left the plot\n" + screen);
					screen = RestaurantTests.TapObject(run, screen, 6);
				}
				run.Tap(5066);
				run.WaitUntil(s => (int?)RestaurantTests.SavedProfile(run)["game_state"]["ingredients"]["4003"] == 4, 6000, "the saved game never held the harvested tomatoes");
			}
		}

		/// <summary>
		/// A withered apple tree shows its watering icon; a tap on it opens the watering scene,
		/// whose first can (#10331) takes the water's price from the goodies (10 to 9), fills
		/// with its tick (#4336), and sends the gardener to water the tree.
		/// </summary>
		[Fact]
		public void AWitheredTreeIsWateredForItsWater()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, profile => profile["objects"].AsArray().Add(new System.Text.Json.Nodes.JsonObject
			{
				["o_id"] = 6, ["entity_id"] = 4011, ["o_position"] = new System.Text.Json.Nodes.JsonArray(117, 147), ["o_state"] = 3, ["o_prod_count"] = 1, ["o_state_start"] = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 1000
			})))
			{
				Assert.Contains(" #95455 @", screen);
				screen = RestaurantTests.TapObject(run, screen, 6);
				Assert.Contains("SCAddWaterScene", screen);
				screen = run.Tap(10331, 60);
				Assert.Equal("9/10", PlayerRun.TextOf(screen, 6005));
				Assert.Contains(" #4336 @", screen);
			}
		}
	
		/// <summary>
		/// Redesign (#2003): a tap on the serving counter takes it up with its placement controls; a
		/// drag onto the grill's tile (another kind's region) is refused at #13011, the controls
		/// stay; a drag moves it left on the map, #13011 puts it down there, and done (#2006) brings
		/// the restaurant back with the counter standing at its new place, which the saved game keeps
		/// (a grill and a table beside it: without them the game does not save).
		/// </summary>
		[Fact]
		public void APlacedObjectIsMovedInRedesign()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, RedesignTests.SavingRestaurant))
			{
				run.Tap(2003, 60);
				screen = RestaurantTests.TapObject(run, screen, 4);
				(float x, float y) = RestaurantTests.CentreOf(screen, 4);
				(float stationX, float stationY) = RestaurantTests.CentreOf(screen, 1);
				run.Drag(x, y, stationX, stationY, 60);
				screen = run.Tap(13011, 60);
				Assert.Contains(" #13011 @", screen);
				Assert.Equal((stationX, stationY), RestaurantTests.CentreOf(screen, 4));
				screen = run.Drag(stationX, stationY, x - 70, y, 60);
				float movedX = RestaurantTests.CentreOf(screen, 4).x;
				// The counter moves, not the map under it.
				Assert.True(movedX < x - 40, "the counter never moved\n" + screen);
				Assert.Equal(stationX, RestaurantTests.CentreOf(screen, 1).x);
				screen = run.Tap(13011, 60);
				Assert.DoesNotContain(" #13011 @", screen);
				screen = run.Tap(2006, 60);
				Assert.DoesNotContain(" #13109 @", screen);
				Assert.Equal(movedX, RestaurantTests.CentreOf(screen, 4).x);
				run.WaitUntil(s => (int)RedesignTests.SavedObject(run, 4)["o_position"][0] < 112, 6000, "the saved game never moved the counter");
			}
		}
	}
}
