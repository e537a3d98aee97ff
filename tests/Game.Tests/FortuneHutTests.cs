using Xunit;

namespace Game.Tests
{
	/// <summary>The fortune hut played from the game start (PlayerRun) by a returning player.</summary>
	public class FortuneHutTests
	{
		/// <summary>
		/// The fortune hut on the map (entity 10118, #1006: the map's sixth object) opens at a tap with its intro; its play
		/// button (#12129) shows the day's gifts and the price of a try in coins (#13088), and the
		/// price button (#12088) pays it from the top bar's coins. The fortune guy draws the gift
		/// (ftn_infos: a bundle of 100 coins), whose credit (collectable_2, "+100" in #13125) its button (#101909)
		/// collects into the coins; the day's one try spent, the hut shows its wait scene (#13122).
		/// </summary>
		[Fact]
		public void FortuneHutTryPaidInCoinsItsGiftCollectedThenTheWait()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				(float x, float y) = PlayerRun.PointOf(EventsTests.Map(EventsTests.PanTo(run, 1006)), 1006);
				run.Tap(x, y, 60);
				run.WaitFor(" #12129 @");
				screen = run.Tap(12129, 200);
				Assert.Equal("10", PlayerRun.TextOf(screen, 13088));
				screen = run.Tap(12088, 100);
				Assert.Equal("990", PlayerRun.TextOf(screen, 6003));

				screen = run.WaitFor("SCEntityCollectionDialog");
				Assert.Equal("+100", PlayerRun.TextOf(screen, 13125));
				(x, y) = PlayerRun.PointOf(screen.Substring(screen.IndexOf("SCEntityCollectionDialog")), 101909);
				run.Tap(x, y, 60);
				screen = run.WaitFor(" #13122 @");
				Assert.Equal("1090", PlayerRun.TextOf(screen, 6003));
			}
		}
	}
}
