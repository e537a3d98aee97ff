using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Neuron;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The restaurant as a player plays it from the `game` start: a returning player whose saved
	/// game (the starter profile, its first steps of the tutorial done) the server stand-in holds
	/// under the device's id.
	/// </summary>
	public class RestaurantTests
	{
		// The id the engine stand-in's device reports; the device check keeps it as the game id.
		internal const string kDeviceId = "5c1d0e7a93b24f68";
		const int kStation = 1, kFridge = 2, kTable = 3, kCounter = 4, kCabinet = 5, kOrderWheel = 8, kStore = 1002;

		/// <summary>
		/// Starts the game of a returning player (the level tutorial's first steps done, the profile
		/// changed as given), saved on the server stand-in with what else inServerChange gives it.
		/// </summary>
		internal static PlayerRun ReturningPlayer(Action<JsonNode> inProfileChange = null, Action<GameServer.Program> inServerChange = null)
		{
			string folder = Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "playerprefs.json"), "{\"is_played_ftue\":\"i:1\",\"game_id\":\"s:" + kDeviceId + "\"}");
			PlayerRun run = new PlayerRun(folder);
			SaveGame(run.Server, kDeviceId, inProfileChange);
			inServerChange?.Invoke(run.Server);
			return run;
		}

		/// <summary>Starts the game of a returning player and waits for the restaurant with no dialog over it.</summary>
		internal static PlayerRun StartRestaurant(out string outScreen, Action<JsonNode> inProfileChange = null, Action<GameServer.Program> inServerChange = null)
		{
			PlayerRun run = ReturningPlayer(inProfileChange, inServerChange);
			string screen = run.WaitUntil(s => s.Contains(" #" + kStation + " @") && !s.Contains("LOADING ("), 6000, "the restaurant never showed");
			// The offers the main screen opens at a start: each is closed as a player closes it.
			for (int frames = 0, steps = 0; frames < 600; frames += 50, steps++)
			{
				Assert.True(steps < 100, "the dialogs over the restaurant stayed\n" + screen);
				foreach ((string dialog, int close) in new[] { ("SCInAppOfferScene #15027", 7084), ("SCBoosterPackDialog #15054", 10570), ("SCGPGSorFacebookReminderDialog #15189", 13152) })
				{
					if (screen.Contains(dialog))
					{
						screen = run.Tap(close);
						frames = 0;
					}
				}
				run.Frames(50);
				screen = run.Dump();
			}
			outScreen = screen;
			return run;
		}

		/// <summary>Stores a game on the server stand-in: the starter profile, its first tutorials done, changed as given.</summary>
		internal static void SaveGame(GameServer.Program inServer, string inGameId, Action<JsonNode> inProfileChange)
		{
			JsonNode profile = JsonNode.Parse(File.ReadAllText(Path.Combine(AssetsFolder(), "game", "mygame_1.json")));
			profile["profile_data"]["tutorial"] = new JsonObject { ["completed"] = new JsonArray(10, 1, 2, 3, 1000) };
			inProfileChange?.Invoke(profile["profile_data"]);
			inServer.Answer(new JsonObject
			{
				["message_type"] = 119,
				["game_id"] = inGameId,
				["message_data"] = new JsonObject { ["game_data"] = Uri.EscapeDataString(Convert.ToBase64String(Gzip(profile.ToJsonString()))) }
			});
		}

		/// <summary>A table and its two chairs in the dining room and the order wheel in the kitchen.</summary>
		static void AddDiningRoom(JsonNode inProfile)
		{
			foreach (string item in new[] {
				"{\"o_id\":3,\"entity_id\":3001,\"o_position\":[112,140],\"sub_objects\":[6,7]}",
				"{\"o_id\":6,\"entity_id\":3002,\"o_position\":[111,140],\"index_of_so\":0}",
				"{\"o_id\":7,\"entity_id\":3002,\"o_position\":[113,140],\"index_of_so\":1}",
				"{\"o_id\":8,\"entity_id\":1040,\"o_position\":[106,126]}" })
			{
				inProfile["objects"].AsArray().Add(JsonNode.Parse(item));
			}
		}

		internal static string AssetsFolder()
		{
			DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
			while (!Directory.Exists(Path.Combine(dir.FullName, "assets", "game")))
			{
				dir = dir.Parent;
			}
			return Path.Combine(dir.FullName, "assets");
		}

		static byte[] Gzip(string inText)
		{
			using (MemoryStream output = new MemoryStream())
			{
				using (GZipStream gzip = new GZipStream(output, CompressionLevel.Optimal))
				{
					byte[] bytes = Encoding.UTF8.GetBytes(inText);
					gzip.Write(bytes, 0, bytes.Length);
				}
				return output.ToArray();
			}
		}

		/// <summary>The profile the server stand-in holds for the device now.</summary>
		internal static JsonNode SavedProfile(PlayerRun inRun)
		{
			JsonObject reply = inRun.Server.Answer(new JsonObject { ["message_type"] = 118, ["game_id"] = kDeviceId, ["message_data"] = new JsonObject() });
			string data = Uri.UnescapeDataString((string)reply["message_data"]["game_data"]);
			using (GZipStream gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(data.PadRight(data.Length + (4 - data.Length % 4) % 4, '='))), CompressionMode.Decompress))
			using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8))
			{
				return JsonNode.Parse(reader.ReadToEnd())["profile_data"];
			}
		}

		/// <summary>The centre of a map object (the pivot the dump prints above its element).</summary>
		internal static (float x, float y) CentreOf(string inScreen, int inObjectId)
		{
			Match m = Regex.Match(inScreen, @"PivotGO\(Clone\) @\((-?\d+), (-?\d+)\)\n *CControlElement #" + inObjectId + " @");
			Assert.True(m.Success, "no map object #" + inObjectId + " on the screen\n" + inScreen);
			return (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
		}

		/// <summary>A tap at a map object's centre; the screen after it.</summary>
		internal static string TapObject(PlayerRun inRun, string inScreen, int inObjectId)
		{
			(float x, float y) = CentreOf(inScreen, inObjectId);
			return inRun.Tap(x, y, 60);
		}

		/// <summary>Runs the game until the screen shows the text, letting real time pass (the game's timers read the clock).</summary>
		internal static string WaitInRealTime(PlayerRun inRun, string inText, int inSeconds)
		{
			return WaitInRealTime(inRun, screen => screen.Contains(inText), inText, inSeconds);
		}

		/// <summary>Runs the game until the screen meets the condition (inWhat says it), letting real time pass.</summary>
		internal static string WaitInRealTime(PlayerRun inRun, Func<string, bool> inCondition, string inWhat, int inSeconds)
		{
			string screen = inRun.Dump();
			for (int i = 0; i < inSeconds * 4 && !inCondition(screen); i++)
			{
				System.Threading.Thread.Sleep(250);
				inRun.Frames(10);
				screen = inRun.Dump();
			}
			Assert.True(inCondition(screen), "the screen never showed " + inWhat + "\n" + screen);
			return screen;
		}

		/// <summary>
		/// The map: a tap on the soup station opens its recipe scene; a drag pans the restaurant
		/// with the finger and stops at the map's bounds; a pinch zooms out.
		/// </summary>
		[Fact]
		public void ATapOpensTheStationADragPansWithinTheBoundsAPinchZooms()
		{
			using (PlayerRun run = StartRestaurant(out string screen))
			{
				screen = TapObject(run, screen, kStation);
				Assert.True(screen.Contains("SCRecipeCookScene #15018"), screen);
				Assert.Equal("ROASTED_TOMATO_SOUP", PlayerRun.TextOf(screen, 6150));
				screen = run.Tap(5140);

				(float x0, float y0) = CentreOf(screen, kStation);
				screen = run.Drag(700, 400, 500, 300);
				(float x1, float y1) = CentreOf(screen, kStation);
				Assert.True(x1 <= x0 - 150 && y1 <= y0 - 50, $"the drag moved the station from ({x0}, {y0}) to ({x1}, {y1})");

				// Far to the left the map reaches its edge: a further drag leaves it where it was.
				for (int i = 0; i < 4; i++)
				{
					screen = run.Drag(1000, 400, 100, 400);
				}
				(float xEdge, float yEdge) = CentreOf(screen, kStation);
				screen = run.Drag(1000, 400, 100, 400);
				Assert.Equal((xEdge, yEdge), CentreOf(screen, kStation));

				// Fingers that close in zoom out: the station and the fridge come closer on the screen.
				float before = Math.Abs(CentreOf(screen, kStation).x - CentreOf(screen, kFridge).x);
				screen = run.Pinch(512, 384, 0.5f);
				float after = Math.Abs(CentreOf(screen, kStation).x - CentreOf(screen, kFridge).x);
				Assert.True(after < before * 0.9f, $"the pinch took the station and fridge from {before} to {after} apart");
			}
		}

		/// <summary>
		/// Cooking, for a player who has cooked the soup before: the station's recipe scene shows how
		/// much of each ingredient storage holds for the recipe; Cook takes them and the slot cooks
		/// for the recipe's time; a tap on the station then collects the dish to the serving counter,
		/// whose banner rises. The scene shows the storage emptied, and a second Cook, without the
		/// ingredients, is refused with the instant-cook offer.
		/// </summary>
		[Fact]
		public void TheStationCooksFromStorageATapCollectsTheDishAndCookWithoutIngredientsIsRefused()
		{
			using (PlayerRun run = StartRestaurant(out string screen, profile => profile["game_state"]["cooked_once"] = new JsonArray(7001)))
			{
				screen = TapObject(run, screen, kStation);
				Assert.Matches("#93009[^\n]*Text \"2\"[\\s\\S]*#93036[^\n]*Text \"/2\"[\\s\\S]*#93009[^\n]*Text \"1\"", screen);
				screen = run.Tap(5151);
				Assert.Matches("^[0-9]+s$", PlayerRun.TextOf(screen, 6163));
				// The selected slot's countdown stands on the screen, beside the recipe's name, and counts down:
				// a later look finds it lower, still in whole seconds (however far apart a busy machine's looks are).
				PlayerRun.PointOnScreen(screen, 6150);
				PlayerRun.PointOnScreen(screen, 6452);
				Assert.Matches("^[0-9]+s$", PlayerRun.TextOf(screen, 6452));
				int first = int.Parse(PlayerRun.TextOf(screen, 6452).TrimEnd('s'));
				WaitInRealTime(run, s => Regex.Match(PlayerRun.TextOf(s, 6452), "^([0-9]+)s$") is { Success: true } m && int.Parse(m.Groups[1].Value) < first,
					"the countdown #6452 below " + first + "s", 10);

				// The slot shows READY once its time is up; the station holds the dish a second later
				// (its whole seconds left below zero).
				WaitInRealTime(run, "Text \"READY\"", 20);
				System.Threading.Thread.Sleep(1500);
				screen = run.Tap(5140);
				screen = TapObject(run, screen, kStation);
				Assert.Equal("SERVING_COUNTER", PlayerRun.TextOf(screen, 6700));

				screen = TapObject(run, screen, kStation);
				Assert.Matches("#93009[^\n]*Text \"0\"[\\s\\S]*#93036[^\n]*Text \"/2\"[\\s\\S]*#93009[^\n]*Text \"0\"", screen);
				screen = run.Tap(5151);
				Assert.Contains("SCInstantDialog", screen);
				Assert.DoesNotMatch("#6163[^\n]*Text", screen);
			}
		}

		/// <summary>The order wheel's view, once the waiter has taken an order of the recipe (a tap on the wheel opens it while orders wait).</summary>
		static string OpenOrderWheel(PlayerRun inRun, string inScreen, string inRecipe = "ROASTED_TOMATO_SOUP")
		{
			for (int i = 0; i < 40 && !inScreen.Contains("SCOrderViewScene"); i++)
			{
				inRun.Frames(50);
				inScreen = TapObject(inRun, inRun.Dump(), kOrderWheel);
			}
			Assert.Equal(inRecipe, PlayerRun.TextOf(inScreen, 6049));
			return inScreen;
		}

		/// <summary>
		/// A player who has cooked nothing (the starter profile): the customers at the table order the
		/// soup the starter holds cooked, which the order wheel shows ready.
		/// </summary>
		[Fact]
		public void TheCustomersOfAPlayerWhoHasCookedNothingOrderTheStartersSoup()
		{
			using (PlayerRun run = StartRestaurant(out string screen, AddDiningRoom))
			{
				screen = OpenOrderWheel(run, screen, "TOMATO_SOUP");
				Assert.Equal("1", PlayerRun.TextOf(screen, 6054));
			}
		}

		/// <summary>
		/// Serving: customers come to the table, sit and order; the waiter takes the order, which
		/// the order wheel shows with its XP and coins. Serve does nothing while the counter lacks
		/// the dish; once the soup is cooked and collected to the counter it sends the waiter with
		/// it, the customers eat and leave, and a tap on the table pays the order's coins and XP,
		/// which the top bar shows.
		/// </summary>
		[Fact]
		public void TheWaiterServesTheCustomersOrderAndTheTablePaysItsCoinsAndXP()
		{
			using (PlayerRun run = StartRestaurant(out string screen, profile =>
			{
				AddDiningRoom(profile);
				profile["game_state"]["cooked_once"] = new JsonArray(7001);
			}))
			{
				screen = OpenOrderWheel(run, screen);
				Assert.Equal("0", PlayerRun.TextOf(screen, 6054));
				screen = run.Tap(5059, 100);
				Assert.Equal("0", PlayerRun.TextOf(screen, 6054));
				screen = run.Tap(5058);

				screen = TapObject(run, screen, kStation);
				run.Tap(5151);
				WaitInRealTime(run, "Text \"READY\"", 20);
				System.Threading.Thread.Sleep(1500);
				screen = run.Tap(5140);
				screen = TapObject(run, screen, kStation);

				screen = OpenOrderWheel(run, screen);
				Assert.Equal("1", PlayerRun.TextOf(screen, 6054));
				int xp = int.Parse(PlayerRun.TextOf(screen, 6050)), coins = int.Parse(PlayerRun.TextOf(screen, 6055));
				screen = run.Tap(5059);
				for (int i = 0; i < 40 && PlayerRun.TextOf(screen, 6003) == "1000"; i++)
				{
					run.Frames(100);
					screen = TapObject(run, run.Dump(), kTable);
				}
				Assert.Equal((1000 + coins).ToString(), PlayerRun.TextOf(screen, 6003));
				// 100 XP end the first level; the second spans 300.
				Assert.Equal(40 + xp < 100 ? (40 + xp) + "/100" : (40 + xp - 100) + "/300", PlayerRun.TextOf(screen, 6006));
			}
		}

		/// <summary>
		/// Storage: the wooden cabinet's scene lists what it holds and how full it is; with the
		/// collectibles of its next stage, the upgrade raises its room and uses them; the stage
		/// after, without them, is offered for cash (the instant dialog). The serving counter's
		/// scene lists the dishes it holds, the starter's soup, and how full it is.
		/// </summary>
		[Fact]
		public void TheCabinetShowsWhatItHoldsAndItsUpgradeUsesTheCollectibles()
		{
			using (PlayerRun run = StartRestaurant(out string screen, profile => profile["u_score"]["collectibles"] = new JsonObject { ["1"] = 2, ["2"] = 2 }))
			{
				// The cabinet stands at the top of the screen: the map is dragged down first.
				screen = TapObject(run, run.Drag(500, 500, 500, 300), kCabinet);
				Assert.Equal("2 / 20", PlayerRun.TextOf(screen, 6301));
				Assert.Matches("#6302.*Text \"TOMATO\"\n(.*\n){0,2}.*#6303.*Text \"2x\"", screen);

				run.Tap(10246, 60);
				screen = run.Tap(5312);
				Assert.Equal("2 / 30", PlayerRun.TextOf(screen, 6301));
				Assert.Equal("0", PlayerRun.TextOf(screen, 6304));
				Assert.Equal(" /4", PlayerRun.TextOf(screen, 6305));
				Assert.Contains("SCInstantDialog", run.Tap(5312));

				run.Back();
				screen = TapObject(run, run.Tap(5300), kCounter);
				Assert.Equal("1 / 10", PlayerRun.TextOf(screen, 6301));
				Assert.Matches("#6302.*Text \"TOMATO_SOUP\"\n(.*\n){0,2}.*#6303.*Text \"1x\"", screen);
			}
		}

		/// <summary>
		/// The cabinet's instant upgrade, with more hinges than its stage needs and no handles, buys
		/// the handles for cash and uses of the hinges only the stage's two: the other three stay.
		/// </summary>
		[Fact]
		public void TheCabinetsInstantUpgradeUsesOnlyTheCollectiblesItsStageNeeds()
		{
			using (PlayerRun run = StartRestaurant(out string screen, profile => profile["u_score"]["collectibles"] = new JsonObject { ["1"] = 5, ["2"] = 0 }))
			{
				screen = TapObject(run, run.Drag(500, 500, 500, 300), kCabinet);
				run.Tap(10246, 60);
				Assert.Contains("SCInstantDialog", run.Tap(5312));
				screen = run.Tap(5540, 60);
				Assert.Equal("2 / 30", PlayerRun.TextOf(screen, 6301));
				Assert.Equal("3", PlayerRun.TextOf(screen, 6304));
			}
		}

		/// <summary>The ingredient store on the map (its element's corner: the store stands above its tile) opened by a tap.</summary>
		internal static string OpenIngredientStore(PlayerRun inRun, string inScreen)
		{
			Match m = Regex.Match(inScreen, @"CControlElement #" + kStore + @" @\((-?\d+), (-?\d+)\)");
			Assert.True(m.Success, "no ingredient store on the screen\n" + inScreen);
			string screen = inRun.Tap(float.Parse(m.Groups[1].Value) + 10, float.Parse(m.Groups[2].Value) - 10, 60);
			Assert.Contains("SCIngredientsScene #15017", screen);
			return screen;
		}

		/// <summary>
		/// Ingredients: a tap on the store opens the ingredient scene on its first item (cream, 2
		/// of it for 2 goodies); a press on the counter's minus lowers it to 1 (for 1 goodie); Buy
		/// takes the goodie and puts the cream in the fridge, whose scene then lists it.
		/// </summary>
		[Fact]
		public void TheIngredientStoreBuysCreamWithGoodiesIntoTheFridge()
		{
			using (PlayerRun run = StartRestaurant(out string screen))
			{
				screen = OpenIngredientStore(run, screen);
				Assert.Equal("CREAM", PlayerRun.TextOf(screen, 6101));
				Assert.Equal("2", PlayerRun.TextOf(screen, 6106));
				(float x, float y) = PlayerRun.PointOnScreen(screen, 5105);
				screen = run.Drag(x, y, x, y);
				Assert.Equal("1", PlayerRun.TextOf(screen, 6105));
				Assert.Equal("1", PlayerRun.TextOf(screen, 6106));
				screen = run.Tap(5102, 60);
				Assert.Equal("9/10", PlayerRun.TextOf(screen, 6005));

				screen = TapObject(run, run.Tap(5101, 60), kFridge);
				Assert.Equal("2 / 20", PlayerRun.TextOf(screen, 6301));
				Assert.Matches("#6302.*Text \"CREAM\"\n(.*\n){0,2}.*#6303.*Text \"2x\"", screen);
			}
		}

		/// <summary>
		/// A purchase past the fridge's room buys nothing: the storage-full dialog names the fridge
		/// and the goodies stay; its OK opens the fridge.
		/// </summary>
		[Fact]
		public void APurchasePastTheFridgesRoomBringsTheStorageFullDialog()
		{
			using (PlayerRun run = StartRestaurant(out string screen, profile => profile["game_state"]["ingredients"]["5014"] = 19))
			{
				screen = OpenIngredientStore(run, screen);
				screen = run.Tap(5102, 60);
				Assert.Equal("STORAGE_DIALOG_HEADER_REFRIG", PlayerRun.TextOf(screen, 91025));
				Assert.Equal("10/10", PlayerRun.TextOf(screen, 6005));
				// The dialog stands beneath the ingredient scene (its order, 75, below the scene's 80): OK once the scene is closed.
				run.Tap(5101, 60);
				Assert.Contains("SCStoreRefrigeratorScene", run.Tap(91027, 60));
			}
		}

		/// <summary>
		/// A placed object stands at the bottom corner of its tile; that point, like the tile's
		/// centre, maps back to the object's own tile, odd coordinates too.
		/// </summary>
		[Fact]
		public void AnObjectsStandingPointMapsBackToItsOwnTile()
		{
			CTileMap map = CTileMap.FromJson("{\"width\": 200, \"height\": 200, \"tilewidth\": 64, \"tileheight\": 32, \"layers\": []}");
			foreach (CPoint tile in new[] { CGeometry.CPointMake(111, 140), CGeometry.CPointMake(103, 122), CGeometry.CPointMake(112, 124) })
			{
				CPoint centre = map.PositionForTileCoord(tile);
				Assert.True(CGeometry.CPointEqualToPoint(tile, map.TileCoordForPosition(centre)));
				Assert.True(CGeometry.CPointEqualToPoint(tile, map.TileCoordForPosition(CGeometry.CPointMake(centre.x, centre.y + 16))));
			}
		}
	}
}
