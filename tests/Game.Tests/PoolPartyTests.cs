using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>The pool party, as a returning player with a pool plays it from the `game` start.</summary>
	public class PoolPartyTests
	{
		// The map's objects after the fortune hut (#1006) and the pool (10171): the party board
		// (10177) and the status board (10162).
		const int kPool = 1007, kBoard = 1008, kStatusBoard = 1009;

		/// <summary>
		/// A returning player (level 2, the party's tutorial steps done) with two soups and one
		/// sushi cooked.
		/// </summary>
		static PlayerRun StartPool(out string outScreen)
		{
			return RestaurantTests.StartRestaurant(out outScreen, inProfile =>
			{
				inProfile["u_score"]["level"] = 2;
				inProfile["game_state"]["recipes"] = new JsonObject { ["7001"] = 2, ["7013"] = 1 };
				foreach (int step in new[] { 271, 273, 274, 276, 277, 278 })
				{
					inProfile["tutorial"]["completed"].AsArray().Add(step);
				}
			});
		}

		/// <summary>A tap at a map object (the map panned to it; the point the dump prints for it under the map's Objects layer); the screen after it.</summary>
		static string TapMapObject(PlayerRun inRun, int inObjectId)
		{
			(float x, float y) = PlayerRun.PointOf(EventsTests.Map(EventsTests.PanTo(inRun, inObjectId)), inObjectId);
			return inRun.Tap(x, y, 60);
		}

		/// <summary>A tap at the centre of an element of a view loaded into another (the pivot the dump prints above it); the screen after it.</summary>
		static string TapCentre(PlayerRun inRun, int inTag, int inFramesAfter = 60)
		{
			Match m = Regex.Match(inRun.Dump(), @"PivotGO @\((-?\d+), (-?\d+)\)\n *\w+ #" + inTag + " @");
			Assert.True(m.Success, "no element #" + inTag + " on the screen");
			return inRun.Tap(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), inFramesAfter);
		}

		/// <summary>
		/// The recipes supplied, the party runs its time (PlayPartyToItsEnd).
		/// The party over, the reward callout the game places beside the pool opens the reward
		/// dialog (one star, the party's and the early bonus XP); its collect, then the collection
		/// dialog's, adds the XP to the top bar.
		/// </summary>
		[Fact]
		public void PartyRewardIsCollectedFromItsCallout()
		{
			using (PlayerRun run = StartPool(out _))
			{
				PlayPartyToItsEnd(run);
				int xp = Xp(run.Dump());
				CollectReward(run);
				run.WaitUntil(s => Xp(s) == xp + 120, 600, "the party's XP never reached the top bar");
			}
		}

		/// <summary>
		/// The reward collected, the pool goes under maintenance: the maintenance board the game
		/// places beside the pool shows its time left (its full 30 minutes, "30m 0s", when read within
		/// its first second, else "29m ...") and its cash price ("6"), which ends it for cash; the pool
		/// is then ready for the next party, which the party board opens.
		/// </summary>
		[Fact]
		public void PoolMaintenanceIsEndedForCash()
		{
			using (PlayerRun run = StartPool(out _))
			{
				PlayPartyToItsEnd(run);
				CollectReward(run);
				string screen = TapMapObject(run, EventsTests.GameMadeObjects(run.Dump()).Last());
				Assert.Matches(@"^(30m 0s|29m \d+s)$", PlayerRun.TextOf(screen, 13386));
				Assert.Equal("6", PlayerRun.TextOf(screen, 13387));
				screen = run.Tap(12387, 60);
				Assert.Equal("1", PlayerRun.TextOf(screen, 6004));
				Assert.DoesNotContain("SCPoolPartyMaintenanceDialog", screen);
				TapMapObject(run, kBoard);
				run.WaitFor("\"ROASTED_TOMATO_SOUP\"", 600);
			}
		}

		/// <summary>The reward callout opens the reward dialog; its collect, once shown, then the collection dialog's.</summary>
		static void CollectReward(PlayerRun inRun)
		{
			TapMapObject(inRun, EventsTests.GameMadeObjects(inRun.Dump()).Last());
			inRun.WaitFor(" #12340 ", 1200);
			inRun.Tap(12340, 60);
			string screen = inRun.WaitFor("SCEntityCollectionDialog", 1200);
			(float x, float y) = PlayerRun.PointOf(screen.Substring(screen.IndexOf("SCEntityCollectionDialog")), 101909);
			inRun.Tap(x, y, 60);
			inRun.WaitUntil(s => !s.Contains("SCEntityCollectionDialog"), 1200, "the collection dialog never closed");
		}

		static int Xp(string inScreen)
		{
			return int.Parse(PlayerRun.TextOf(inScreen, 6006).Split('/')[0]);
		}

		/// <summary>
		/// The party board opens the recipe pick: a recipe picked for each course (its tab then its
		/// recipe in the list), confirmed, each course is supplied from storage (its add); the
		/// beverage, with the one sushi used by the main course, gets the code's answer, the offer
		/// to supply it for cash, which supplies it and closes the party's dialogs. The board then
		/// shows the recipes supplied, the early bonus counting down, and the party starts: its
		/// guest comes to the pool, and the status board shows its time left until it ends.
		/// </summary>
		static void PlayPartyToItsEnd(PlayerRun run)
		{
			string screen = TapMapObject(run, kBoard);
			run.WaitFor("\"ROASTED_TOMATO_SOUP\"", 600);
			foreach (int tab in new[] { 12245, 12246, 12247, 12248 })
			{
				TapCentre(run, tab, 30);
				screen = run.Tap(15703000, 60);
			}
			Assert.Equal(new[] { "x1", "x1", "x1", "x1" }, Texts(screen, 15701500));

			screen = run.Tap(11242, 120);
			Assert.Equal(new[] { "2", "1", "2", "1" }, Texts(screen, 15701600));
			foreach (Match add in Regex.Matches(screen, @"#12265 @\((\d+), (\d+)\)"))
			{
				screen = run.Tap(int.Parse(add.Groups[1].Value), int.Parse(add.Groups[2].Value), 90);
			}
			Assert.Contains("\"NOT_ENOUGH_COUNTER_ITEMS\"", screen);
			Assert.Equal(new[] { "0" }, Texts(screen, 15701600));

			screen = run.Tap(5540, 120);
			Assert.Equal("7", PlayerRun.TextOf(screen, 6004));
			Assert.DoesNotContain("SCPoolPartyRecipePickDialog", screen);

			screen = TapMapObject(run, kBoard);
			Assert.Matches(@"^2\dm \d+s$", PlayerRun.TextOf(screen, 15700800));
			Assert.Empty(Texts(screen, 15701600));
			Assert.DoesNotContain(" #94002 ", screen);
			screen = run.Tap(12346, 120);
			Assert.DoesNotContain("SCPoolPartyRecipePickDialog", screen);

			// The party's guest (pp_infos' c_infs) comes to the pool: its character (#94002) stands on the pool's tile.
			Assert.Equal(PlayerRun.PointOf(EventsTests.Map(screen), kPool).x, PlayerRun.PointOf(EventsTests.Map(screen), 94002).x);

			// While the party runs (its 30 s), the status board shows its time left; once over,
			// the board opens nothing: the party waits for its reward.
			screen = TapMapObject(run, kStatusBoard);
			Assert.Matches(@"^\d+s$", PlayerRun.TextOf(screen, 15000800));
			for (int tries = 0; screen.Contains("SCPoolPartyStatusDialog"); tries++)
			{
				Assert.True(tries < 300, "the party never ended");
				run.Tap(12310, 30);
				screen = TapMapObject(run, kStatusBoard);
			}
		}

		static string[] Texts(string inScreen, int inTag)
		{
			return Regex.Matches(inScreen, " #" + inTag + @" [^\n]*Text ""([^""]*)""").Select(m => m.Groups[1].Value).ToArray();
		}
	}
}
