using System;
using System.Text.Json.Nodes;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The events of Events II played from the game start (PlayerRun) by a returning player: the
	/// special goal event, the community event, the collectibles, the fortune hut and the chef
	/// challenge.
	/// </summary>
	public class EventsIITests
	{
		/// <summary>The start of the running special event of spl_evnt_goal_infos (id 4).</summary>
		const double kSpecialEventStart = 1893456000;

		/// <summary>The server stand-in's clock a day into the running special event.</summary>
		static void InSpecialEvent(GameServer.Program inServer)
		{
			inServer.ClockOffsetForTest = kSpecialEventStart + 86400 - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>
		/// A special event runs: its intro (#15080) leads to the participate dialog, whose #12440
		/// joins it and opens its two goals, one under the other in the list; a contribution of
		/// the soups cooked (#12432) meets each goal (two of the second soup, then three of the
		/// first), the scene closes and the credit dialog pays the goals' coins and XP (10 and 2 a
		/// soup of the first, 5 and 1 of the second) into the top bar.
		/// </summary>
		[Fact]
		public void SpecialEventJoinedItsGoalMetWithCookedSoupsAndItsRewardClaimed()
		{
			using (PlayerRun run = RestaurantTests.ReturningPlayer(profile => profile["game_state"] = JsonNode.Parse("{\"recipes\":{\"7001\":20,\"7002\":5}}"), InSpecialEvent))
			{
				run.WaitFor("SCSpecialGoalEventIntroDialog");
				run.Tap(12403, 100);
				run.Tap(12440, 200);
				string screen = run.Tap(12410, 200);
				Assert.StartsWith("28d", PlayerRun.TextOf(screen, 13450));
				// The booster pack offer that a returning player gets, once no dialog is open.
				run.WaitFor(" #15054 ");
				run.Frames(60);
				run.Tap(10570);
				screen = run.Tap(12450, 200);
				Assert.Equal("0/3", PlayerRun.TextOf(screen, 14801800));
				Assert.Equal("3", PlayerRun.TextOf(screen, 13431));
				// The second goal's row: its count and contribute, the last shown, on the screen.
				string second = screen.Substring(screen.LastIndexOf(" #14801800 "));
				Assert.Equal("0/2", PlayerRun.TextOf(second, 14801800));
				(float x, float y) = PlayerRun.PointOnScreen(second, 12432);
				screen = run.Tap(x, y, 150);
				Assert.Equal("2/2", PlayerRun.TextOf(screen.Substring(screen.LastIndexOf(" #14801800 ")), 14801800));
				Assert.Equal("0/3", PlayerRun.TextOf(screen, 14801800));

				run.Tap(12432, 100);
				screen = run.WaitFor("SCSpecialEventCompletionCreditDialog", 3000);
				Assert.DoesNotContain("SCSpecialGoalEventScene", screen);
				Assert.Equal("40", PlayerRun.TextOf(screen, 96332));
				Assert.Equal("8", PlayerRun.TextOf(screen, 96333));
				Assert.Equal("1000", PlayerRun.TextOf(screen, 6003));

				screen = run.Tap(12436, 300);
				Assert.Equal("1040", PlayerRun.TextOf(screen, 6003));
				Assert.Equal("48/100", PlayerRun.TextOf(screen, 6006));
			}
		}

		/// <summary>
		/// A special event the player took part in (two of its three soups given) has ended: the next
		/// start shows its failure with reward, which pays the first stage's share of the event's
		/// coins and XP (a third of 30 and 6, rounded up).
		/// </summary>
		[Fact]
		public void SpecialEventThatRanOutPaysTheStageItsGoalsReached()
		{
			using (PlayerRun run = RestaurantTests.ReturningPlayer(profile => profile["spl_evnt_goal"] = JsonNode.Parse("{\"added\":{\"1\":[2]},\"completed\":[]}")))
			{
				string screen = run.WaitFor("SCSpecialEventFailureWithRewardDialog");
				Assert.Equal("11", PlayerRun.TextOf(screen, 13524));
				Assert.Equal("3", PlayerRun.TextOf(screen, 13523));

				screen = run.Tap(12520, 300);
				Assert.DoesNotContain("SCSpecialEventFailureWithRewardDialog", screen);
				Assert.Equal("1011", PlayerRun.TextOf(screen, 6003));
				run.WaitUntil(s => PlayerRun.TextOf(s, 6006) == "43/100", 3000, "the XP never rose by the reward");
			}
		}

		/// <summary>
		/// The chef challenge's coming soon: two hours before the calendar event of cal_evnt_infos
		/// (id 1) the main menu shows its coming-soon control (#15197); a tap opens the coming-soon
		/// dialog with the time left to the event's start (#16175), its OK (#15178) closes it.
		/// </summary>
		[Fact]
		public void ChefChallengeComingSoonShowsTheTimeLeftToTheNextEvent()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, null, server => server.ClockOffsetForTest = 1796083200 - 7200 - DateTimeOffset.UtcNow.ToUnixTimeSeconds()))
			{
				screen = run.Tap(15197, 100);
				Assert.Contains("SCDailyCalendarComingSoonDialog", screen);
				Assert.StartsWith("01:5", PlayerRun.TextOf(screen, 16175));

				screen = run.Tap(15178, 100);
				Assert.DoesNotContain("SCDailyCalendarComingSoonDialog", screen);
			}
		}

		/// <summary>
		/// Collectibles: a level 7 player's start finds the day's collectible (daily_login_infos) in the
		/// gift box on the map (the dynamic objects' eighth); its
		/// fridge stage asks for two hinges and two handles, and with 15 hinges (ahead of the player's
		/// progress) the box holds a handle. A tap on the box shows it (+1), a tap collects it, and the
		/// fridge's upgrade then uses the full set.
		/// </summary>
		[Fact]
		public void CollectibleFoundInTheGiftBoxCompletesTheFridgesSetAndItsUpgradeUsesIt()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, profile =>
			{
				profile["u_score"]["level"] = 7;
				profile["u_score"]["daily_bonus_credited"] = true;
				profile["u_score"]["collectibles"] = new JsonObject { ["1"] = 15, ["2"] = 1 };
			}))
			{
				const int kGiftBox = 20008;
				screen = EventsTests.PanTo(run, kGiftBox);
				for (int i = 0; i < 6; i++)
				{
					(float x, float y) = PlayerRun.PointOf(EventsTests.Map(screen), kGiftBox);
					if (Math.Abs(x - 512) < 200 && Math.Abs(y - 400) < 150)
					{
						break;
					}
					screen = run.Drag(400, 400, 400 + (512 - x) / 4, 400 + (400 - y) / 4, 200);
				}
				// The box's element point is its corner: a tap a little inside it, until it opens.
				screen = run.WaitUntil(s =>
				{
					if (!s.Contains("SCCollectibleCollectedScene"))
					{
						(float x, float y) = PlayerRun.PointOf(EventsTests.Map(s), kGiftBox);
						run.Tap(x + 15, y - 15, 60);
					}
					return s.Contains("SCCollectibleCollectedScene");
				}, 600, "the gift box never opened");
				Assert.Equal("+1", PlayerRun.TextOf(screen, 92009));

				Assert.DoesNotContain("SCCollectibleCollectedScene", run.Tap(100, 700, 200));
				RestaurantTests.TapObject(run, run.Dump(), 2);
				screen = run.Tap(10246, 60);
				Assert.Equal("2", PlayerRun.TextOf(screen, 6307));
				Assert.Equal(" /2", PlayerRun.TextOf(screen, 6308));
				screen = run.Tap(5312);
				Assert.Equal("1 / 30", PlayerRun.TextOf(screen, 6301));
				Assert.Equal("0", PlayerRun.TextOf(screen, 6307));
			}
		}
	}
}
