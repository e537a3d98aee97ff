using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>The daily calendar of cal_evnt_infos (event 1) played from the game start by a returning player.</summary>
	public class CalendarTests
	{
		/// <summary>
		/// On day 2 of the event a level 5 player with three soups opens the calendar (#13421): a tap
		/// on day 3 shows it locked (#13101100) and opens nothing; a tap on day 2 opens its goal
		/// ("0/3" soups, "+5" chef hats), whose contribute (#13205) gives the soups and pays 10 coins
		/// and 2 XP a soup (#101909 collects); the goal met, the congrats' collect (#13297) adds the
		/// day's 5 chef hats, which the chef hats panel (#12053) shows.
		/// </summary>
		[Fact]
		public void DayGoalMetWithSoupsPaysItsChefHatsAndALaterDayStaysLocked()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				inProfile["u_score"]["level"] = 5;
				inProfile["game_state"]["recipes"] = JsonNode.Parse("{\"7001\":3}");
				// The calendar's first-visit tutorials (the mystery box, the keys, the goal scene) seen.
				foreach (int step in new[] { 2083, 2084, 314 })
				{
					inProfile["tutorial"]["completed"].AsArray().Add(step);
				}
			}, server => server.ClockOffsetForTest = 1796083200 + 86400 + 3600 - DateTimeOffset.UtcNow.ToUnixTimeSeconds()))
			{
				run.Tap(13421);
				screen = run.WaitUntil(s => s.Contains("Text \"7\""), 600, "the calendar's days never showed");
				var days = Regex.Matches(screen, @" #13200 @\((\d+), (\d+)\)").Select(m => (x: float.Parse(m.Groups[1].Value), y: float.Parse(m.Groups[2].Value))).ToList();

				screen = run.Tap(days[2].x, days[2].y, 60);
				Assert.Equal("DL_CAL_LOCKED_TEXT", PlayerRun.TextOf(screen, 13101100));
				Assert.DoesNotContain("SCDailyCalenderGoalScene", screen);

				run.Tap(days[1].x, days[1].y);
				screen = run.WaitFor("SCDailyCalenderGoalScene", 600);
				Assert.Equal("0/3", PlayerRun.TextOf(screen, 14209));
				Assert.Equal("+5", PlayerRun.TextOf(screen, 14214));

				run.Tap(13205);
				screen = run.WaitFor("SCEntityCollectionDialog", 1200);
				Assert.Equal("+30", PlayerRun.TextOf(screen, 13125));
				Match collect = Regex.Match(screen, @"SCEntityCollectionDialog[\s\S]*? #101909 @\((\d+), (\d+)\)");
				run.Tap(float.Parse(collect.Groups[1].Value), float.Parse(collect.Groups[2].Value), 300);
				screen = run.WaitUntil(s => s.Contains("SCDailyCalendarGoalCompletedScene") && PlayerRun.TextOf(s, 6006) == "46/1500", 1200, "the goal's XP and the congrats never came");
				Assert.Equal("1030", PlayerRun.TextOf(screen, 6003));
				Assert.Equal("+5", PlayerRun.TextOf(screen, 12300100));

				// The collect is tapped until the congrats, growing in, takes it and closes.
				run.WaitUntil(s =>
				{
					if (s.Contains("SCDailyCalendarGoalCompletedScene"))
					{
						run.Tap(13297, 60);
					}
					return !s.Contains("SCDailyCalendarGoalCompletedScene");
				}, 1200, "the congrats never closed");
				screen = run.Tap(12053, 60);
				Assert.Equal("5", PlayerRun.TextOf(screen, 13105));
			}
		}
	}
}
