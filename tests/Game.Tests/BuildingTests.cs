using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Building as a player plays it from the `game` start (a returning player's restaurant, the
	/// starter profile): the store's appliances and decoratives bought and placed, the plots beside
	/// the restaurant, the backyard farm.
	/// </summary>
	public class BuildingTests
	{
		/// <summary>The screen point the dump prints for the first element whose name holds the text.</summary>
		internal static (float x, float y) PointOfName(string inScreen, string inName)
		{
			Match m = Regex.Match(inScreen, inName + @"[^\n]*? @\((-?\d+), (-?\d+)\)");
			Assert.True(m.Success, "no " + inName + " on the screen\n" + inScreen);
			return (float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value));
		}

		/// <summary>The map object (its id) that shows a child element with this tag.</summary>
		static int ObjectWithChild(string inScreen, int inChildTag)
		{
			MatchCollection objects = Regex.Matches(inScreen, @"CControlElement #(\d+) @[^\n]*\n((?: {18,}[^\n]*\n)*)");
			foreach (Match m in objects)
			{
				if (m.Groups[2].Value.Contains(" #" + inChildTag + " @"))
				{
					return int.Parse(m.Groups[1].Value);
				}
			}
			Assert.Fail("no map object with #" + inChildTag + " on the screen\n" + inScreen);
			return 0;
		}

		/// <summary>
		/// The store's appliance, a grill: bought and placed in the kitchen, its price taken from the
		/// coins; it arrives in a delivery box whose panel counts down its time, and once delivered
		/// and unboxed a tap on it opens its recipes.
		/// </summary>
		[Fact]
		public void AnApplianceBoughtInTheStoreIsPlacedPaidAndDelivered()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				int coins = int.Parse(PlayerRun.TextOf(screen, 6003));
				run.Tap(5010, 90);
				screen = run.Tap(5012, 90);
				Assert.Equal("BBQ_GRILL", PlayerRun.TextOf(screen, 6020));
				run.Tap(5025, 90);
				screen = run.Tap(13011, 90);
				Assert.Equal((coins - 400).ToString(), PlayerRun.TextOf(screen, 6003));

				int grill = ObjectWithChild(screen, 11204);
				(float x, float y) = RestaurantTests.CentreOf(screen, grill);
				screen = run.Tap(x, y, 30);
				Assert.Equal("BBQ_GRILL", PlayerRun.TextOf(screen, 5000400));
				Assert.Matches(@"^\d+s$", PlayerRun.TextOf(screen, 5000300));
				screen = run.WaitUntil(s => !s.Contains("SCApplianceDeliveryStatusScene"), 60000, "the delivery never ended");
				// Delivered, a tap unboxes it; unboxed, a tap opens its recipes.
				for (int taps = 0; !screen.Contains("SCRecipeCookScene #15018") && taps < 20; taps++)
				{
					(x, y) = RestaurantTests.CentreOf(screen, grill);
					screen = run.Tap(x, y, 60);
				}
				Assert.Contains("SCRecipeCookScene #15018", screen);
			}
		}

		/// <summary>
		/// The decorative store: its floor tab, a potted plant picked beside the floor tile on the cover
		/// flow, bought and placed in the dining room for its price.
		/// </summary>
		[Fact]
		public void ADecorativePickedOnTheCoverFlowIsBoughtAndPlaced()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				int coins = int.Parse(PlayerRun.TextOf(screen, 6003));
				run.Tap(5010, 90);
				run.Tap(5016, 90);
				screen = run.Tap(5202, 60);
				(float x, float y) = PointOfName(screen, "potted_plant");
				screen = run.Tap(x, y, 60);
				Assert.Equal("POTTED_PLANT", PlayerRun.TextOf(screen, 6080));
				screen = run.Tap(5085, 90);
				screen = run.Tap(13011, 90);
				Assert.Equal((coins - 60).ToString(), PlayerRun.TextOf(screen, 6003));
			}
		}
	}
}
