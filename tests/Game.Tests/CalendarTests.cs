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

		/// <summary>
		/// On day 7, the last reward day, with day 3's key bought: the day's goal met (#13205,
		/// #101909, the congrats' #13297) unlocks its key, whose price (the 5 chef hats of days 4 to
		/// 7 and 25%) a tap on it (#20002, the alert's OK) pays; both keys in the mystery box, the
		/// completion dialog's open (#13304) credits three of the box's coins, XP, hats and goodies.
		/// </summary>
		[Fact]
		public void LastKeyBoughtWithChefHatsOpensTheMysteryBoxAndCreditsItsRewards()
		{
			const int kStart = 1796083200, kDay = 86400;
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				inProfile["u_score"]["level"] = 5;
				inProfile["u_score"]["chef_hats"] = new JsonObject { ["1"] = 3 };
				inProfile["game_state"]["recipes"] = JsonNode.Parse("{\"7001\":3}");
				foreach (int step in new[] { 2083, 2084, 314 })
				{
					inProfile["tutorial"]["completed"].AsArray().Add(step);
				}
				// Days 1 to 3 met (day 3's key bought), 4 and 5 missed, day 6 open when the player left.
				JsonArray days = new JsonArray();
				int[] statuses = { 3, 3, 4, 2, 2, 1, 0 };
				for (int day = 1; day <= 7; day++)
				{
					days.Add(new JsonArray(day, statuses[day - 1], kStart + (day - 1) * kDay, kStart + (day - 1) * kDay, day <= 3 ? 5 : 0, true, true, true));
				}
				inProfile["daily_calendar"] = new JsonObject { ["id"] = 1, ["day"] = 6, ["start"] = kStart, ["to_collect"] = 2, ["collected"] = 1,
					["completed"] = false, ["goals"] = new JsonArray(), ["days"] = days, ["rewards"] = JsonNode.Parse("[[3,2,2],[7,1,0]]") };
			}, server => server.ClockOffsetForTest = kStart + 6 * kDay + 3600 - DateTimeOffset.UtcNow.ToUnixTimeSeconds()))
			{
				run.Tap(13421);
				screen = run.WaitUntil(s => s.Contains("Text \"7\""), 600, "the calendar's days never showed");
				var days = Regex.Matches(screen, @" #13200 @\((\d+), (\d+)\)").Select(m => (x: float.Parse(m.Groups[1].Value), y: float.Parse(m.Groups[2].Value))).ToList();
				run.Tap(days[6].x, days[6].y);
				run.WaitFor("SCDailyCalenderGoalScene", 600);
				run.Tap(13205);
				screen = run.WaitFor("SCEntityCollectionDialog", 1200);
				Match collect = Regex.Match(screen, @"SCEntityCollectionDialog[\s\S]*? #101909 @\((\d+), (\d+)\)");
				run.Tap(float.Parse(collect.Groups[1].Value), float.Parse(collect.Groups[2].Value), 300);
				run.WaitUntil(s =>
				{
					if (s.Contains("SCDailyCalendarGoalCompletedScene"))
					{
						run.Tap(13297, 60);
					}
					return !s.Contains("SCDailyCalendarGoalCompletedScene");
				}, 1200, "the congrats never closed");
				run.Tap(13421);
				screen = run.WaitUntil(s => s.Contains("Text \"7\""), 600, "the calendar's days never showed");
				Assert.Equal("6", PlayerRun.TextOf(screen, 13100800));
				Match key = Regex.Match(screen, @"SCDailyCalendarScene[\s\S]*? #20002 @\((\d+), (\d+)\)");
				run.Tap(float.Parse(key.Groups[1].Value), float.Parse(key.Groups[2].Value));
				run.WaitFor("SCDailyCalendarEventCompletedDialog", 1200);
				run.Tap(13304, 300);
				screen = run.WaitFor("SCEntityCollectionDialog", 1200);
				var rewards = new[] { 13125, 13126, 13127 }.Select(tag => PlayerRun.TextOf(screen, tag)).ToList();
				Assert.Equal(3, rewards.Intersect(new[] { "+500", "+50", "+2", "+5" }).Count());
				// The goal scene kept, the first collect credits the box and empties the dialog; the next closes it.
				collect = Regex.Match(screen, @"SCEntityCollectionDialog[\s\S]*? #101909 @\((\d+), (\d+)\)");
				run.WaitUntil(s =>
				{
					if (s.Contains("SCEntityCollectionDialog"))
					{
						run.Tap(float.Parse(collect.Groups[1].Value), float.Parse(collect.Groups[2].Value), 60);
					}
					return !s.Contains("SCEntityCollectionDialog");
				}, 1200, "the box's collection dialog never closed");
				string coins = (1030 + (rewards.Contains("+500") ? 500 : 0)).ToString(), xp = (46 + (rewards.Contains("+50") ? 50 : 0)) + "/1500";
				run.WaitUntil(s => s.Contains("SCDailyCalendarShareYourSuccessDialog") && PlayerRun.TextOf(s, 6003) == coins && PlayerRun.TextOf(s, 6006) == xp,
					1200, "the box's coins and XP never showed");
				run.Tap(13326, 60);
				screen = run.Tap(12053, 60);
				Assert.Equal((2 + (rewards.Contains("+2") ? 2 : 0)).ToString(), PlayerRun.TextOf(screen, 13105));
			}
		}
	}
}
