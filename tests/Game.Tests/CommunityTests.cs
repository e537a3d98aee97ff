using System;
using System.Text.Json.Nodes;
using Xunit;

namespace Game.Tests
{
	/// <summary>The community event (com_evt_infos, id 1) played from the game start on a game saved on the device.</summary>
	public class CommunityTests
	{
		/// <summary>A level 5 player (whose XP goal, 1500, the top bar shows) whose community area (terrain group 35) is open, with twenty soups (the event's sink item) cooked.</summary>
		const string kGame = "{\"profile_data\":{\"u_score\":{\"coins\":1000,\"cash\":20,\"goodies\":10,\"max_limit_of_goodies\":10,\"xp\":40,\"level\":5,"
			+ "\"shown_offers\":[\"starter_pack_1\",\"offer_pack_1\",\"combo_pack_1\"],\"daily_bonus_credited\":true},\"terrain_unlock\":{\"unlocked_terrain\":[0,35]},"
			+ "\"game_state\":{\"recipes\":{\"7001\":20}},\"objects\":[{\"o_id\":1,\"entity_id\":1003,\"o_position\":[10,10]}],\"tutorial\":{\"completed\":[10,1,2,3,35]}}}";

		/// <summary>The start of the community event of com_evt_infos (id 1).</summary>
		const double kEventStart = 1796083200;

		/// <summary>
		/// A day into the event the community truck drives in and parks; a tap on it opens the event
		/// (charity_scene) on the personal tab. Contribute (#15043) gives five soups from storage
		/// (the most at once): the player's count shows (#16037 "5"), and the eligibility they give
		/// brings the goal tutorial (step 325, OK #5265). The global tab (#15027) sends the count to
		/// the server, whose total with another player's 30 the counter then shows ("35").
		/// </summary>
		[Fact]
		public void ContributionFromStorageReachesTheServerWhoseTotalTheEventShows()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.SavedGameFolder(kGame)))
			{
				run.Server.Answer(JsonNode.Parse("{\"message_type\":175,\"game_id\":\"another\",\"message_data\":{\"e_id\":1,\"s_c\":30}}").AsObject());
				string screen = OpenEvent(run);
				Assert.Equal("5", PlayerRun.TextOf(screen, 16050));

				run.Tap(15043, 30);
				run.WaitUntil(s => s.Contains(" #16037 ") && PlayerRun.TextOf(s, 16037) == "5", 300, "the player's count never showed the soups given");
				CloseGoalTutorial(run);

				run.Tap(15027, 30);
				screen = run.WaitUntil(s => PlayerRun.TextOf(s, 16098) == "3" && PlayerRun.TextOf(s, 16099) == "5", 1500, "the counter never showed the server's total");
				Assert.Equal("0", PlayerRun.TextOf(screen, 16097));
			}
		}

		/// <summary>
		/// The first goal's reward: past the goal tutorial, contributions reach the first goal (10
		/// soups; contribute is tapped until it shows, as the server's status may reset a count not
		/// yet sent), whose reward dialog opens ("+20"); collect (#101909) pays its 20 XP into the
		/// top bar.
		/// </summary>
		[Fact]
		public void AGoalReachedBringsItsRewardWhichIsCollected()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.SavedGameFolder(kGame)))
			{
				OpenEvent(run);
				run.Tap(15043, 30);
				CloseGoalTutorial(run);
				string screen = run.WaitUntil(s =>
				{
					if (!s.Contains("SCEntityCollectionDialog"))
					{
						run.Tap(15043, 90);
					}
					return s.Contains("SCEntityCollectionDialog");
				}, 1500, "the goal's reward never showed");
				Assert.Equal("+20", PlayerRun.TextOf(screen, 13125));
				Assert.Equal("40/1500", PlayerRun.TextOf(screen, 6006));
				(float x, float y) = PlayerRun.PointOf(screen.Substring(screen.IndexOf("SCEntityCollectionDialog")), 101909);
				run.Tap(x, y, 60);
				run.WaitUntil(s => PlayerRun.TextOf(s, 6006) == "60/1500", 600, "the reward's XP never reached the top bar");
			}
		}

		/// <summary>A day into the event, taps the parked community truck until the event opens; the screen then.</summary>
		static string OpenEvent(PlayerRun inRun)
		{
			inRun.Server.ClockOffsetForTest = kEventStart + 86400 - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
			return EventsTests.TapGameMadeObject(inRun, objects => objects[objects.Count - 1], "SCCommunityEventDialog", out _);
		}

		/// <summary>Waits for the goal tutorial that eligibility brings (step 325) and closes it with its OK.</summary>
		static void CloseGoalTutorial(PlayerRun inRun)
		{
			inRun.WaitFor("TUT_COMMUNITY_GOAL_TXT");
			inRun.Tap(5265, 60);
			inRun.WaitUntil(s => !s.Contains("TUT_COMMUNITY_GOAL_TXT"), 300, "the goal tutorial never closed");
		}
	}
}
