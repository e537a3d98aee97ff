using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Redesign (#2003) as a player plays it from the `game` start: an object of a returning player's
	/// restaurant rotated and stored, each kept in the saved game that done (#2006) sends.
	/// </summary>
	public class RedesignTests
	{
		/// <summary>A returning player's restaurant that the game saves: a grill for the soup station, and a table.</summary>
		internal static void SavingRestaurant(JsonNode inProfile)
		{
			inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 3, ["entity_id"] = 3001, ["o_position"] = new JsonArray(106, 136) });
			inProfile["objects"][0]["entity_id"] = 1010;
		}

		/// <summary>The object of this id in the server stand-in's saved game, or null.</summary>
		internal static JsonNode SavedObject(PlayerRun inRun, int inObjectId)
		{
			return RestaurantTests.SavedProfile(inRun)["objects"].AsArray().FirstOrDefault(o => (int)o["o_id"] == inObjectId);
		}

		/// <summary>
		/// The serving counter taken up in redesign shows rotate (#13013); a tap turns it, #13011
		/// puts it down, and done (#2006) saves it turned.
		/// </summary>
		[Fact]
		public void AnObjectIsRotatedAndSavedTurned()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, SavingRestaurant))
			{
				run.Tap(2003, 60);
				RestaurantTests.TapObject(run, screen, 4);
				run.Tap(13013, 60);
				run.Tap(13011, 60);
				run.Tap(2006, 60);
				run.WaitUntil(s => (bool?)SavedObject(run, 4)["is_object_flipped"] == true, 6000, "the saved game never turned the counter");
			}
		}
	
		/// <summary>
		/// A jukebox whose round is earned (its time over) taken up in redesign shows store (#13014);
		/// a tap stores it: it leaves the map and its earnings are collected (+10 XP, #92010), and
		/// done (#2006) saves it in stock instead of on the map.
		/// </summary>
		[Fact]
		public void AnObjectIsStoredWithItsEarningsCollected()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile =>
			{
				SavingRestaurant(inProfile);
				inProfile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 9, ["entity_id"] = 3006, ["o_position"] = new JsonArray(108, 136), ["spl_dec_gen_stat"] = 3, ["spl_dec_ern_strt_tim"] = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 3600 });
			}))
			{
				run.Tap(2003, 60);
				RestaurantTests.TapObject(run, screen, 9);
				screen = run.Tap(13014, 60);
				Assert.DoesNotContain("CControlElement #9 @", screen);
				Assert.Equal("+10", PlayerRun.TextOf(screen, 92009));
				run.Tap(92010, 60);
				run.WaitUntil(s => PlayerRun.TextOf(s, 6006) == "50/100", 600, "the earnings never reached the XP");
				run.Tap(2006, 60);
				run.WaitUntil(s => SavedObject(run, 9) == null, 6000, "the saved game kept the jukebox on the map");
				JsonNode saved = RestaurantTests.SavedProfile(run);
				Assert.Equal(1, (int)saved["game_state"]["stock"]["3006"]);
				Assert.Equal(50, (int)saved["u_score"]["xp"]);
			}
		}
	}
}
