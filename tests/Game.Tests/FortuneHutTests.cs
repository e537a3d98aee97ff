using Xunit;

namespace Game.Tests
{
	/// <summary>The fortune hut played from the game start (PlayerRun) by a returning player.</summary>
	public class FortuneHutTests
	{
		/// <summary>
		/// The fortune hut on the map (entity 10118, #1005) opens at a tap with its intro; its play
		/// button (#12129) shows the day's gifts and the price of a try in coins (#13088), and the
		/// price button (#12088) pays it from the top bar's coins.
		/// </summary>
		[Fact]
		public void FortuneHutOpenedAndATryPaidInCoins()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				(float x, float y) = PlayerRun.PointOf(EventsTests.Map(EventsTests.PanTo(run, 1005)), 1005);
				run.Tap(x, y, 60);
				run.WaitFor(" #12129 @");
				screen = run.Tap(12129, 200);
				Assert.Equal("10", PlayerRun.TextOf(screen, 13088));
				screen = run.Tap(12088, 100);
				Assert.Equal("990", PlayerRun.TextOf(screen, 6003));
			}
		}
	}
}
