using System.Text.Json.Nodes;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The order-now delivery as a player plays it from the `game` start: a level 10 player (order now opens at 5, the lettuce at 10) past the
	/// order-now tutorial (steps 141-146); the call booth is the map's fifth object (#1005).
	/// </summary>
	public class DeliveryTests
	{
		const int kBooth = 1005, kCabinet = 5;

		static void Level10(JsonNode inProfile)
		{
			inProfile["u_score"]["level"] = 10;
			inProfile["u_score"]["shown_offers"] = new JsonArray("starter_pack_1", "offer_pack_1", "combo_pack_1");
			inProfile["tutorial"]["completed"] = new JsonArray(10, 1, 2, 3, 1000, 135, 141, 142, 143, 144, 145, 146);
		}

		/// <summary>
		/// Taps the booth until the delivery guy, back at it, takes the order (delivery_scene), orders
		/// the crops tab's lettuce with the free service and taps the booth until he is back with it;
		/// the delivered scene then.
		/// </summary>
		static string OrderLettuce(PlayerRun inRun, string inScreen)
		{
			string screen = inScreen;
			for (int taps = 0; !screen.Contains("SCOrderNowScene #15048"); taps++)
			{
				Assert.True(taps < 60, "the booth never took an order\n" + screen);
				screen = RestaurantTests.TapObject(inRun, inRun.Dump(), kBooth);
			}
			screen = inRun.Tap(63866, 60);
			Assert.Equal("LETTUCE", PlayerRun.TextOf(screen, 11432));
			(float x, float y) = PlayerRun.PointOf(screen, 11432);
			inRun.Tap(x, y, 60);
			screen = inRun.Tap(10494, 60);
			for (int taps = 0; !screen.Contains("SCOrderDeliveredScene #15049"); taps++)
			{
				Assert.True(taps < 60, "the order was never delivered\n" + screen);
				inRun.Frames(100);
				screen = RestaurantTests.TapObject(inRun, inRun.Dump(), kBooth);
			}
			return screen;
		}

		[Fact]
		public void OrderedCropIsDeliveredAndCollectedIntoTheCabinet()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, Level10))
			{
				screen = OrderLettuce(run, screen);
				// The first offer: its count and its price (the count at the crop's price, 10, and 10% more from level 5 on).
				int count = int.Parse(PlayerRun.TextOf(screen, 11444)), price = int.Parse(PlayerRun.TextOf(screen, 11445));
				Assert.Equal(count * 11, price);
				(float x, float y) = PlayerRun.PointOf(screen, 11444);
				run.Tap(x, y, 60);
				run.WaitUntil(s => PlayerRun.TextOf(s, 6003) == (1000 - price).ToString(), 3000, "the coins never paid the offer");
				// The guy takes his break: the booth shows its time left.
				run.Frames(150);
				screen = RestaurantTests.TapObject(run, run.Dump(), kBooth);
				Assert.Matches(@"^\d+m \d+s$", PlayerRun.TextOf(screen, 11439));
				screen = RestaurantTests.TapObject(run, screen, kCabinet);
				Assert.Matches("#6302.*Text \"LETTUCE\"\n(.*\n){0,2}.*#6303.*Text \"" + count + "x\"", screen);
			}
		}

		/// <summary>
		/// The free service used (one a session), the guy woken from his break for its cash, the next
		/// order shows its cash price instead of the free service and pays it.
		/// </summary>
		[Fact]
		public void OnceTheFreeServiceIsUsedTheNextOrderIsPaidInCash()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, Level10))
			{
				screen = OrderLettuce(run, screen);
				(float x, float y) = PlayerRun.PointOf(screen, 11444);
				run.Tap(x, y, 60);
				run.Frames(150);
				screen = RestaurantTests.TapObject(run, run.Dump(), kBooth);
				int cash = int.Parse(PlayerRun.TextOf(screen, 6004)) - int.Parse(PlayerRun.TextOf(screen, 11440));
				run.Tap(10440, 60);
				run.WaitUntil(s => PlayerRun.TextOf(s, 6004) == cash.ToString(), 3000, "the wake-up never took its cash");
				for (int taps = 0; !screen.Contains("SCOrderNowScene #15048"); taps++)
				{
					Assert.True(taps < 60, "the booth never took a second order\n" + screen);
					screen = RestaurantTests.TapObject(run, run.Dump(), kBooth);
				}
				screen = run.Tap(63866, 60);
				(x, y) = PlayerRun.PointOf(screen, 11432);
				screen = run.Tap(x, y, 60);
				Assert.DoesNotContain(" #10494 ", screen);
				int price = int.Parse(PlayerRun.TextOf(screen, 11431));
				run.Tap(10430, 60);
				run.WaitUntil(s => PlayerRun.TextOf(s, 6004) == (cash - price).ToString(), 3000, "the order never paid its cash");
				Assert.Equal(5, price);
			}
		}

		[Fact]
		public void DeliveryPastTheCabinetsRoomBringsTheStorageFullDialog()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				Level10(inProfile);
				inProfile["game_state"]["ingredients"]["4003"] = 20;
			}))
			{
				screen = OrderLettuce(run, screen);
				(float x, float y) = PlayerRun.PointOf(screen, 11444);
				run.Tap(x, y, 60);
				screen = run.WaitFor("SCStorageFullDialog");
				Assert.Equal("1000", PlayerRun.TextOf(screen, 6003));
			}
		}
	}
}
