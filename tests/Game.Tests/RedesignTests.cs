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
	}
}
