using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Notifications, settings and the dialogs behind them, saving and loading, the back key: each
	/// played from the game start (PlayerRun), from the main screen.
	/// </summary>
	public class SettingsSaveTests
	{
		/// <summary>The soup station of the starter profile, off the map's tiles.</summary>
		const string kSoupStation = "{\"o_id\":1,\"entity_id\":1003,\"o_position\":[10,10]}";

		/// <summary>A restaurant the game saves: the soup station, a grill, a table and its chair.</summary>
		const string kRestaurant = "{\"o_id\":1,\"entity_id\":1003,\"o_position\":[108,122],\"o_state\":2},{\"o_id\":4,\"entity_id\":1010,\"o_position\":[106,126]},"
			+ "{\"o_id\":2,\"entity_id\":3001,\"o_position\":[104,118]},{\"o_id\":3,\"entity_id\":3002,\"o_position\":[104,117]}";

		/// <summary>The game id the server keeps the device's game under: its Android id.</summary>
		const string kGameId = "5c1d0e7a93b24f68";

		/// <summary>
		/// A data folder of a device with a game saved on it (in a new folder, or again in the one
		/// given), past the first-play intro and the first tutorials (up to the help button's):
		/// the objects given, 1234 coins, at the level given.
		/// </summary>
		static string SavedGameFolder(string inData = null, string inObjects = kSoupStation, int inLevel = 1)
		{
			string data = inData ?? Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(data, "files", "assets", "game"));
			if (inData == null)
			{
				File.WriteAllText(Path.Combine(data, "playerprefs.json"), "{\"is_played_ftue\":\"i:1\"}");
			}
			string game = "{\"profile_data\":{\"u_score\":{\"coins\":1234,\"cash\":20,\"goodies\":10,\"max_limit_of_goodies\":10,\"xp\":40,\"level\":" + inLevel + "},"
				+ "\"objects\":[" + inObjects + "],\"tutorial\":{\"completed\":[10,1,2,3,35]}}}";
			File.WriteAllBytes(Path.Combine(data, "files", "assets", "game", "mygame_1.json"), StarChef.D3Encoding.Encrypt(Encoding.UTF8.GetBytes(game)));
			return data;
		}

		/// <summary>
		/// Closes the dialogs on the screen, top first, and those the game shows after them (the
		/// gift by its button, as back does not close it; the others by the back key: the starter
		/// pack offer, the booster pack offer, the placement note, the sign-in reminder); the main
		/// screen then.
		/// </summary>
		internal static string CloseDialogs(PlayerRun inRun)
		{
			for (int i = 0; i < 10; i++)
			{
				inRun.Frames(150);
				string screen = inRun.Dump();
				if (!screen.Contains("SCDialogScene"))
				{
					return screen;
				}
				if (!screen.Contains("SCAndroidGiftDialog") || inRun.Tap(10532).Contains("SCAndroidGiftDialog"))
				{
					inRun.Back();
				}
			}
			throw new InvalidOperationException("dialogs keep coming\n" + inRun.Dump());
		}

		/// <summary>The main screen, once the start's dialogs are closed.</summary>
		static string MainScreen(PlayerRun inRun)
		{
			inRun.WaitUntil(screen => screen.Contains("GIFT_FOR_YOU") && !screen.Contains("LOADING ("), 6000, "the gift dialog never showed");
			return CloseDialogs(inRun);
		}

		/// <summary>Leaves the game: back on the main screen, whose quit alert the device answers OK.</summary>
		static string Leave(PlayerRun inRun)
		{
			CloseDialogs(inRun);
			inRun.Back();
			return inRun.WaitForEnd();
		}

		/// <summary>What the run printed after the last time the device cancelled all notifications.</summary>
		static string HeldSinceLastCancel(string inLog)
		{
			int at = inLog.LastIndexOf("notifications cancelled", StringComparison.Ordinal);
			Assert.True(at >= 0, "the notifications were never rescheduled\n" + inLog);
			return inLog.Substring(at);
		}

		/// <summary>A point inside the list row that shows the text.</summary>
		static (float x, float y) RowOf(string inScreen, string inText)
		{
			// The row's element is the line above its view's copy (PivotGO(Clone)), whose lines hold the text.
			Match m = Regex.Match(inScreen, @"CRenderElement @\((-?\d+), (-?\d+)\)[^\n]*\n[^\n]*PivotGO\(Clone\)[^\n]*\n(?:(?![^\n]*PivotGO\(Clone\))[^\n]*\n)*?[^\n]*Text """ + inText + @"""");
			Assert.True(m.Success, "no row " + inText + "\n" + inScreen);
			return (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) + 10, float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) - 10);
		}

		/// <summary>
		/// Leaving the game (back on the main screen, OK on the quit alert) holds the come-back
		/// notification of notif_infos on the device; once its switch (the last row of the
		/// notifications dialog, from settings) is turned off, leaving holds none.
		/// </summary>
		[Fact]
		public void ComeBackNotificationIsHeldOnLeavingUnlessTurnedOffInItsDialog()
		{
			using (PlayerRun run = new PlayerRun(SavedGameFolder()))
			{
				MainScreen(run);
				string log = Leave(run);
				Assert.Contains("Alert: EXIT_GAME: EXIT_GAME_DESCRIPTION [OK | Cancel]", log);
				Assert.Contains("held: in 86400 s, Star Chef: LOC_NOTI_COME_BACK", HeldSinceLastCancel(log));
			}
			using (PlayerRun run = new PlayerRun(SavedGameFolder()))
			{
				MainScreen(run);
				run.Tap(2004);
				string screen = run.Tap(10375);
				(float x, float y) = RowOf(screen, "LOC_NOTIF_COM_BAK");
				screen = run.Tap(x, y);
				Assert.Matches("Text \"LOC_NOTIF_COM_BAK\"\n[^\n]*\n[^\n]*#9337[^\n]* COnOffControl\\(disabled\\) off ", screen);
				Assert.DoesNotContain("LOC_NOTI_COME_BACK", HeldSinceLastCancel(Leave(run)));
			}
		}

		/// <summary>
		/// Settings (#2004): music off stops the restaurant's music; the language list (#10333)
		/// switches the texts to French; both are kept over a restart. About (#5906) opens from
		/// settings and its privacy button opens the policy page; the help button (#10174) opens
		/// the first help dialog; a tap on the mailbox (map object #1012) opens the news, with none
		/// from the server.
		/// </summary>
		[Fact]
		public void SettingsSwitchMusicAndLanguageKeptOverARestartAboutHelpAndTheNewsOpen()
		{
			string data = SavedGameFolder();
			using (PlayerRun run = new PlayerRun(data))
			{
				Assert.Contains("AudioSource playing main-street", MainScreen(run));
				run.Tap(2004);
				string screen = run.Tap(5901);
				Assert.Equal("OFF", PlayerRun.TextOf(screen, 6901));
				Assert.DoesNotContain("AudioSource playing", screen);
				screen = run.Tap(10333);
				(float x, float y) = RowOf(screen, "Français");
				screen = run.Tap(x, y);
				Assert.Equal("Réglages", PlayerRun.TextOf(screen, 6900));
				Assert.Equal("Langue", PlayerRun.TextOf(screen, 11333));

				screen = run.Tap(5906);
				Assert.Contains("SCAboutScene", screen);
				run.Tap(7011);
				Assert.Contains("OpenURL: " + StarChef.SCDefaults.SC_POLICY_URL, run.Log);
				CloseDialogs(run);
				screen = run.Tap(10174);
				Assert.Contains("SCHelpDialog", screen);
				Assert.Equal("HELP_DESCRIPTION_1", PlayerRun.TextOf(screen, 11176));
				(x, y) = PlayerRun.PointOf(EventsTests.Map(CloseDialogs(run)), 1012);
				screen = run.Tap(x, y, 60);
				Assert.Contains("SCNewsDisplayScene", screen);
				Assert.Equal("NS_NO_NEWS", PlayerRun.TextOf(screen, 11819));
				Leave(run);
			}
			using (PlayerRun run = new PlayerRun(SavedGameFolder(data)))
			{
				Assert.DoesNotContain("AudioSource playing", MainScreen(run));
				string screen = run.Tap(2004);
				Assert.Equal("Réglages", PlayerRun.TextOf(screen, 6900));
				Assert.Equal("OFF", PlayerRun.TextOf(screen, 6901));
			}
		}

		/// <summary>
		/// The news of a level 7 chef whose server stand-in has two notes (one to a link, one
		/// without, which omits its icon): the mailbox (map object #1012) opens them listed, their
		/// descriptions in their rows, "NS_NO_NEWS" hidden; Go (#10804) on the link's row opens its
		/// link, the Facebook like (#10802) the game's page; closed (#10801), the newest note is
		/// saved as read.
		/// </summary>
		[Fact]
		public void TheNewsListsTheServersNotesAndGoOpensTheLink()
		{
			string notes = Path.Combine(Path.GetTempPath(), "notes-" + Guid.NewGuid().ToString("N") + ".json");
			File.WriteAllText(notes, "[{\"n_id\":1,\"n_hdr\":\"Open Sunday\",\"n_desc\":\"Open on Sunday\",\"n_act\":\"none\",\"n_act_vals\":[]},"
				+ "{\"n_id\":2,\"n_hdr\":\"New recipes\",\"n_desc\":\"See the new recipes\",\"n_act\":\"link\",\"n_icon\":\"\",\"n_act_vals\":[\"https://links.example/recipes\"]}]");
			using (PlayerRun run = new PlayerRun(SavedGameFolder(null, kRestaurant, 7)))
			{
				run.Server.NotesFile = notes;
				(float x, float y) = PlayerRun.PointOf(EventsTests.Map(MainScreen(run)), 1012);
				string news = run.Tap(x, y, 60);
				Assert.Contains("Text \"Open on Sunday\"", news);
				Assert.Contains("Text \"See the new recipes\"", news);
				Assert.DoesNotContain("NS_NO_NEWS", news);
				run.Tap(10804);
				Assert.Contains("OpenURL: https://links.example/recipes", run.Log);
				run.Tap(10802);
				Assert.Contains("OpenURL: " + StarChef.SCDefaults.SC_FB_LIKE_LINK, run.Log);
				run.Tap(10801);
				run.WaitUntil(screen => run.Server.GetSavedGame(kGameId) != null && (int?)RestaurantTests.SavedProfile(run)["ns_v_info"]?["ns_last_v_id"] == 2, 3000, "the note was never saved as read");
				Assert.DoesNotContain("Exception:", run.Log);
			}
		}

		/// <summary>
		/// Renaming the restaurant (#2004, #5905): a tap on the name field leaves the dialog open;
		/// the name typed into the keyboard is the restaurant's once Done (#5919) is tapped, and the
		/// dialog shows it when opened again; an empty name keeps the one it had.
		/// </summary>
		[Fact]
		public void RestaurantTakesTheTypedNameAndKeepsItForAnEmptyOne()
		{
			using (PlayerRun run = new PlayerRun(SavedGameFolder()))
			{
				MainScreen(run);
				run.Tap(2004);
				(float x, float y) = PlayerRun.PointOnScreen(run.Tap(5905, 60), 6917);
				Assert.Contains("SCChangeRestaurantNameDialog", run.Tap(x, y));
				run.Type("Chez Test");
				Assert.DoesNotContain("SCChangeRestaurantNameDialog", run.Tap(5919, 60));
				run.Tap(2004);
				Assert.Equal("Chez Test", PlayerRun.TextOf(run.Tap(5905, 60), 6917));
				run.Type("");
				run.Tap(5919, 60);
				run.Tap(2004);
				Assert.Equal("Chez Test", PlayerRun.TextOf(run.Tap(5905, 60), 6917));
			}
		}

		/// <summary>
		/// Android's back closes the dialog on top (notifications over settings), then the one
		/// under it, and on the main screen brings the quit alert; cancelled, the game goes on.
		/// </summary>
		[Fact]
		public void BackClosesTheDialogOnTopThenBringsTheQuitAlert()
		{
			using (PlayerRun run = new PlayerRun(SavedGameFolder(), true, "STANDIN_ALERT_BUTTON=cancel"))
			{
				MainScreen(run);
				run.Tap(2004);
				run.Tap(10375, 60);
				run.Back();
				string screen = run.Dump();
				Assert.DoesNotContain("SCLocalNotificationSelectionDialog", screen);
				Assert.Contains("SCSettingsScene", screen);
				run.Back();
				Assert.DoesNotContain("SCSettingsScene", run.Dump());
				Assert.DoesNotContain("Alert: EXIT_GAME", run.Log);
				run.Back();
				screen = run.Dump();
				Assert.Contains("Alert: EXIT_GAME: EXIT_GAME_DESCRIPTION [OK | Cancel]", run.Log);
				Assert.Contains("SCMainScene", screen);
			}
		}

		/// <summary>
		/// Saving and loading: a chef hired (#5010, #5015, #5185) and the game renamed (#2004, #5905,
		/// type, #5919), the game saves itself to the server stand-in in its own form (gzipped,
		/// base64, URL-encoded JSON: its name, balances and objects); a next launch with the same
		/// data folder loads the game saved on the device with them (the soup station, #1, and its
		/// chef), and so does one without the server.
		/// </summary>
		[Fact]
		public void RenamedGameIsSavedToTheServerAndLoadsOnTheNextLaunches()
		{
			string data = SavedGameFolder(null, kRestaurant);
			using (PlayerRun run = new PlayerRun(data))
			{
				MainScreen(run);
				run.Tap(5010, 60);
				run.Tap(5015, 60);
				run.Tap(5185, 60);
				run.Tap(2004);
				run.Tap(5905, 60);
				run.Type("Chez Test");
				run.Tap(5919, 60);
				run.WaitUntil(screen => run.Server.GetSavedGame(kGameId) != null, 3000, "the game was never saved to the server");
				string saved;
				StarChef.SCUtilities.GzipInflate(Convert.FromBase64String(StarChef.SCUtilities.GetURLDecode((string)run.Server.GetSavedGame(kGameId)["game_data"])), out saved);
				JsonNode profile = JsonNode.Parse(saved)["profile_data"];
				Assert.Equal("Chez Test", (string)profile["u_score"]["rest_name"]);
				Assert.Equal(1034, (int)profile["u_score"]["coins"]);
				Assert.Contains(profile["objects"].AsArray(), o => (int)o["entity_id"] == 1003 && (int?)o["associated_chef_e_id"] == 6018);
				Leave(run);
			}
			foreach (bool withServer in new[] { true, false })
			{
				using (PlayerRun run = new PlayerRun(data, withServer))
				{
					string screen = MainScreen(run);
					Assert.Equal("1034", PlayerRun.TextOf(screen, 6003));
					Assert.Contains(" #1 @", screen);
					Assert.Contains("chefElement", screen);
					run.Tap(2004);
					Assert.Equal("Chez Test", PlayerRun.TextOf(run.Tap(5905, 60), 6917));
				}
			}
		}

		/// <summary>
		/// A dish cooking when the player leaves (the soup station, #1, Cook #5151) is held as a
		/// notification due when the dish is ready, with the recipe's name.
		/// </summary>
		[Fact]
		public void DishCookingIsHeldOnLeavingUntilItIsReady()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, profile => profile["game_state"]["cooked_once"] = new JsonArray(7001)))
			{
				RestaurantTests.TapObject(run, screen, 1);
				// The soup cooks for 10 s of the device's clock: the game is left at once.
				run.Tap(5151, 5);
				run.Back(1);
				run.Back();
				Assert.Matches("notification \\d+ held: in \\d+ s, Star Chef: Your ROASTED_TOMATO_SOUP is ready!", HeldSinceLastCancel(run.WaitForEnd()));
			}
		}
	}
}
