using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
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
		/// <summary>A returning player's restaurant (RestaurantTests) with the score given, no dialog over it.</summary>
		static PlayerRun Start(out string outScreen, JsonObject inScore)
		{
			return RestaurantTests.StartRestaurant(out outScreen, profile =>
			{
				foreach (var pair in inScore)
				{
					profile["u_score"][pair.Key] = pair.Value.DeepClone();
				}
			});
		}

		/// <summary>
		/// Store (#5010), staff (#5015): the chef at its price; hire (#5185) pays it from the coins
		/// and the chef stands at the soup station; a second hire, short of the price, gets the
		/// out-of-currency dialog and pays nothing.
		/// </summary>
		[Fact]
		public void HiredChefIsPaidForAndWorksAtTheStationOneShortOfCoinsIsRefused()
		{
			using (PlayerRun run = Start(out string screen, new JsonObject { ["level"] = 2, ["xp"] = 0, ["coins"] = 250 }))
			{
				Assert.Equal("250", PlayerRun.TextOf(screen, 6003));

				run.Tap(5010, 60);
				screen = run.Tap(5015, 60);
				Assert.Equal("CHEF", PlayerRun.TextOf(screen, 6180));
				Assert.Equal("200", PlayerRun.TextOf(screen, 6183));

				screen = run.Tap(5185, 60);
				Assert.Equal("50", PlayerRun.TextOf(screen, 6003));
				Assert.Contains("chefElement", screen);
				Assert.DoesNotContain("SCStaffsScene", screen);

				run.Tap(5015, 60);
				screen = run.Tap(5185, 60);
				Assert.Equal("NOT_ENOUGH_COINS", PlayerRun.TextOf(screen, 6541));
				Assert.Equal("50", PlayerRun.TextOf(screen, 6003));
			}
		}

		/// <summary>
		/// The staff tab (#12168) lists the waiters (actors of the waiter role): the third waiter at
		/// its price; hire (#5185) pays it from the coins and the third waiter joins the default one.
		/// </summary>
		[Fact]
		public void HiredThirdWaiterIsPaidForAndJoinsTheDefaultWaiter()
		{
			using (PlayerRun run = Start(out string screen, new JsonObject { ["level"] = 2, ["xp"] = 0, ["coins"] = 350 }))
			{
				int staff = Regex.Matches(screen, " #11202 ").Count;
				run.Tap(5010, 60);
				run.Tap(5015, 60);
				screen = run.Tap(12168, 60);
				Assert.Equal("THIRD_WAITER", PlayerRun.TextOf(screen, 6180));
				Assert.Equal("300", PlayerRun.TextOf(screen, 6183));

				screen = run.Tap(5185, 60);
				Assert.Equal("50", PlayerRun.TextOf(screen, 6003));
				Assert.Equal(staff + 1, Regex.Matches(screen, " #11202 ").Count);
			}
		}

		/// <summary>
		/// At star 1 the star-up goal (star_ratings_data: a hired chef) is met by the hire (#5010,
		/// #5015, #5185): the rating rises to 2 and the star-up scene shows it with what it unlocks;
		/// a tap closes it and the top bar shows the new rating (#6002) and its own goal, none met.
		/// </summary>
		[Fact]
		public void MetStarUpGoalRaisesTheStarRatingWithItsUnlock()
		{
			using (PlayerRun run = Start(out string screen, new JsonObject { ["level"] = 2, ["xp"] = 0, ["coins"] = 250, ["star"] = 1 }))
			{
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
				Assert.Equal("0/1", PlayerRun.TextOf(screen, 6582));
			}
		}

		/// <summary>
		/// The level given, 10 XP short of its mark, with the star-born achievement earned and its
		/// reward not yet claimed (gc_achievement_info: 1 cash, 30 XP).
		/// </summary>
		static JsonObject NearNextLevel(int inLevel, int inXP)
		{
			return new JsonObject
			{
				["level"] = inLevel, ["xp"] = inXP, ["coins"] = 250, ["cash"] = 20, ["star"] = 1,
				["achievements"] = new JsonObject { ["star_born"] = new JsonObject { ["value"] = 1, ["rewarded"] = false } }
			};
		}

		/// <summary>The chef statue on the map (its first object, 1001) opens the achievements list; the list then.</summary>
		static string OpenAchievements(PlayerRun inRun, string inScreen)
		{
			string screen = RestaurantTests.TapObject(inRun, inScreen, 1001);
			Assert.True(screen.Contains("SCAchievementDialog #28009"), "the statue opened no achievements\n" + screen);
			return screen;
		}

		/// <summary>A tap on the claim button (#10225) of the list row with this title.</summary>
		static string Claim(PlayerRun inRun, string inScreen, string inTitle)
		{
			string row = inScreen.Substring(inScreen.IndexOf("#11228 ", inScreen.IndexOf("SCAchievementDialog")));
			row = row.Substring(row.IndexOf("Text \"" + inTitle + "\""));
			(float x, float y) = PlayerRun.PointOf(row, 10225);
			return inRun.Tap(x, y, 60);
		}

		/// <summary>
		/// XP past the level's mark: the star-born reward claimed in the achievements (the statue,
		/// #10225) takes level 7's 2790 XP past 2800; once the list is closed the level-up scene
		/// shows level 8 (#6200), its title (#6202) and its reward (level_data: 800 coins, 1 cash),
		/// which OK (#5199) adds to the balance; the top bar shows the XP left against level 8's mark.
		/// </summary>
		[Fact]
		public void XPPastTheMarkRaisesTheLevelAndTheLevelUpRewardReachesTheBalance()
		{
			using (PlayerRun run = Start(out string screen, NearNextLevel(7, 2790)))
			{
				Assert.Equal("2790/2800", PlayerRun.TextOf(screen, 6006));
				screen = Claim(run, OpenAchievements(run, screen), "GC_STAR_BORN");
				Assert.Equal("8", PlayerRun.TextOf(screen, 6001));
				Assert.Equal("21", PlayerRun.TextOf(screen, 6004));

				run.Back(60);
				screen = run.WaitFor("SCLevelUpScene");
				Assert.Equal("8", PlayerRun.TextOf(screen, 6200));
				Assert.Equal("CHEF_LEVEL_8", PlayerRun.TextOf(screen, 6202));
				Assert.Matches("#8031[^\n]*Text \"800\"[\\s\\S]*#8031[^\n]*Text \"1\"", screen);

				screen = run.Tap(5199, 60);
				Assert.Equal("1050", PlayerRun.TextOf(screen, 6003));
				Assert.Equal("22", PlayerRun.TextOf(screen, 6004));
				Assert.Equal("20/3600", PlayerRun.TextOf(screen, 6006));
			}
		}

		/// <summary>
		/// An achievement earned in play: reaching level 6 (the star-born reward's XP, as above)
		/// earns chef initiate, whose pop-up shows its title; it then sits in the achievements list
		/// (the statue) as achieved, and its claim (#10225) pays its 2 cash.
		/// </summary>
		[Fact]
		public void AchievementEarnedInPlayPopsUpAndItsRewardIsClaimedFromTheList()
		{
			using (PlayerRun run = Start(out string screen, NearNextLevel(5, 1490)))
			{
				screen = Claim(run, OpenAchievements(run, screen), "GC_STAR_BORN");
				run.Back(60);
				run.WaitFor("SCLevelUpScene");
				run.Tap(5199, 10);
				screen = run.WaitFor("SCGCAcheivementPopupScene", 300);
				Assert.Equal("GC_CHEF_INITIATE", PlayerRun.TextOf(screen, 8040));

				// The pop-up slides back out; what else the new level brings (the rate-us dialog) is closed.
				run.WaitUntil(s => !s.Contains("SCGCAcheivementPopupScene"), 600, "the pop-up stayed");
				screen = SettingsSaveTests.CloseDialogs(run);
				Assert.Equal("22", PlayerRun.TextOf(screen, 6004));
				screen = OpenAchievements(run, screen);
				string row = screen.Substring(screen.IndexOf("Text \"GC_CHEF_INITIATE\""));
				Assert.Equal("GC_CHEF_INITIATE_ACHIEVED", PlayerRun.TextOf(row, 11229));
				screen = Claim(run, screen, "GC_CHEF_INITIATE");
				Assert.Equal("24", PlayerRun.TextOf(screen, 6004));
			}
		}

		/// <summary>At star 5, the last rating, the star (#5002) opens the five-star status dialog, which #12025 closes.</summary>
		[Fact]
		public void StarOfTheLastRatingOpensTheFiveStarStatus()
		{
			using (PlayerRun run = Start(out string screen, new JsonObject { ["level"] = 2, ["star"] = 5 }))
			{
				screen = run.Tap(5002, 60);
				Assert.Equal("STR_FIV_STAT_DESC_1", PlayerRun.TextOf(screen, 13025));
				screen = run.Tap(12025, 60);
				Assert.DoesNotContain("SCStarFiveStatusDialog", screen);
			}
		}
	}
}
