using System.IO;
using System.Text.RegularExpressions;
using System.Text.Json.Nodes;
using StarChef;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Staff and progress from the game start: a next launch of a device whose game the server
	/// stand-in holds (the starter profile at a level past the first-play tutorial, with the
	/// figures a test gives), played from the main screen.
	/// </summary>
	public class StaffProgressTests
	{
		/// <summary>
		/// Puts the starter profile, its score changed as given, on the run's server stand-in as
		/// this device's saved game, as the game saves it (gzipped, base64, URL-encoded).
		/// </summary>
		static void SaveGame(PlayerRun inRun, JsonObject inScore)
		{
			JsonNode game = JsonNode.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "assets", "game", "mygame_1.json")));
			foreach (var pair in inScore)
			{
				game["profile_data"]["u_score"][pair.Key] = pair.Value.DeepClone();
			}
			SCUtilities.GzipCompress_For_Server(game.ToJsonString(), out string compressed, 9);
			inRun.Server.Answer(new JsonObject
			{
				["message_type"] = 119,
				["game_id"] = SCUtilities.GetAndroidID(),
				["message_data"] = new JsonObject { ["game_data"] = SCUtilities.GetURLEncode(compressed), ["aux_data"] = new JsonObject(), ["token"] = 1 }
			});
		}

		/// <summary>
		/// Closes with the back key each dialog the game queues (the start's offers, the sign-in
		/// reminder), one after another, until none has come for a while; the screen then.
		/// </summary>
		static string CloseQueuedDialogs(PlayerRun inRun)
		{
			string screen = inRun.Dump();
			for (int quiet = 0; quiet < 4; screen = inRun.Dump())
			{
				if (Regex.IsMatch(screen, @"#\d+ [^\n]*SCDialogScene"))
				{
					inRun.Back(60);
					quiet = 0;
				}
				else
				{
					inRun.Frames(50);
					quiet++;
				}
			}
			return screen;
		}

		/// <summary>The main screen once the gift and the dialogs queued after it are closed.</summary>
		static string MainScreen(PlayerRun inRun)
		{
			inRun.WaitUntil(screen => screen.Contains("GIFT_FOR_YOU") && !screen.Contains("LOADING ("), 6000, "the main screen never showed");
			inRun.Tap(10532);
			inRun.WaitUntil(screen => !screen.Contains("GIFT_FOR_YOU"), 600, "the gift dialog stayed");
			return CloseQueuedDialogs(inRun);
		}

		/// <summary>
		/// Store (#5010), staff (#5015): the chef at its price; hire (#5185) pays it from the coins
		/// and the chef stands at the soup station; a second hire, short of the price, gets the
		/// out-of-currency dialog and pays nothing.
		/// </summary>
		[Fact]
		public void HiredChefIsPaidForAndWorksAtTheStationOneShortOfCoinsIsRefused()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.NextLaunchFolder()))
			{
				SaveGame(run, new JsonObject { ["level"] = 2, ["xp"] = 0, ["coins"] = 250 });
				Assert.Equal("250", PlayerRun.TextOf(MainScreen(run), 6003));

				run.Tap(5010, 60);
				string screen = run.Tap(5015, 60);
				Assert.Equal("CHEF", PlayerRun.TextOf(screen, 6180));
				Assert.Equal("200", PlayerRun.TextOf(screen, 6183));

				screen = run.Tap(5185, 60);
				Assert.Equal("50", PlayerRun.TextOf(screen, 6003));
				Assert.Contains("chefElement", screen);
				Assert.DoesNotContain("SCStaffsScene", screen);

				CloseQueuedDialogs(run);
				run.Tap(5015, 60);
				screen = run.Tap(5185, 60);
				Assert.Equal("NOT_ENOUGH_COINS", PlayerRun.TextOf(screen, 6541));
				Assert.Equal("50", PlayerRun.TextOf(screen, 6003));
			}
		}

		/// <summary>
		/// At star 1 the star-up goal (star_ratings_data: a hired chef) is met by the hire (#5010,
		/// #5015, #5185): the rating rises to 2 and the star-up scene shows it with what it unlocks;
		/// a tap closes it and the top bar shows the new rating (#6002).
		/// </summary>
		[Fact]
		public void MetStarUpGoalRaisesTheStarRatingWithItsUnlock()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.NextLaunchFolder()))
			{
				SaveGame(run, new JsonObject { ["level"] = 2, ["xp"] = 0, ["coins"] = 250, ["star"] = 1 });
				string screen = MainScreen(run);
				Assert.Equal("1", PlayerRun.TextOf(screen, 6002));
				Assert.Equal("0/1", PlayerRun.TextOf(screen, 6582));

				run.Tap(5010, 60);
				run.Tap(5015, 60);
				run.Tap(5185, 60);
				screen = run.WaitUntil(s => s.Contains("REFRIGERATOR"), 300, "the star-up scene never showed its unlock");
				Assert.Equal("2", PlayerRun.TextOf(screen, 91012));

				screen = run.Tap(101909, 90);
				Assert.DoesNotContain("SCStarUpScene", screen);
				Assert.Equal("2", PlayerRun.TextOf(screen, 6002));
			}
		}

		/// <summary>At star 5, the last rating, the star (#5002) opens the five-star status dialog, which #12025 closes.</summary>
		[Fact]
		public void StarOfTheLastRatingOpensTheFiveStarStatus()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.NextLaunchFolder()))
			{
				SaveGame(run, new JsonObject { ["level"] = 2, ["star"] = 5 });
				MainScreen(run);

				string screen = run.Tap(5002, 60);
				Assert.Equal("STR_FIV_STAT_DESC_1", PlayerRun.TextOf(screen, 13025));
				screen = run.Tap(12025, 60);
				Assert.DoesNotContain("SCStarFiveStatusDialog", screen);
			}
		}
	}
}
