using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>The recipe menu as a player reaches it from the `game` start: the first dish of a recipe brings the new-recipe dialog, whose OK opens the menu.</summary>
	public class RecipeMenuTests
	{
		const int kStation = 1;

		/// <summary>
		/// The soup, cooked the first time and collected, brings the new-recipe dialog with its name;
		/// its OK opens the menu, which turns to the appetizers and lists the soup with its
		/// ingredients; close shuts the book.
		/// </summary>
		[Fact]
		public void TheFirstSoupCookedBringsTheNewRecipeDialogWhoseOkShowsItOnTheMenu()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen))
			{
				RestaurantTests.TapObject(run, screen, kStation);
				run.Tap(5151);
				RestaurantTests.WaitInRealTime(run, "Text \"READY\"", 20);
				System.Threading.Thread.Sleep(1500);
				screen = run.Tap(5140);
				screen = RestaurantTests.TapObject(run, screen, kStation);
				screen = run.WaitFor("SCNewRecipeCookedScene");
				Assert.Equal("ROASTED_TOMATO_SOUP", PlayerRun.TextOf(screen, 6389));

				run.Tap(10991);
				screen = run.WaitUntil(s => Regex.IsMatch(s, "#6272[^\n]*Text \"ROASTED_TOMATO_SOUP\""), 600, "the menu never listed the soup");
				Assert.Contains("SCMenuViewScene", screen);
				Assert.Equal("APPETIZERS", PlayerRun.TextOf(screen, 6380));
				Assert.Matches(@"^\( TOMATO", PlayerRun.TextOf(screen, 6381));
				screen = run.Tap(5255);
				Assert.DoesNotContain("SCMenuViewScene", screen);
			}
		}

		/// <summary>A tap on the menu stand (saved with the restaurant, #9) opens the menu on the appetizers that the counter holds.</summary>
		[Fact]
		public void ATapOnTheMenuStandShowsTheCookedRecipes()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, profile =>
			{
				profile["game_state"]["recipes"] = new JsonObject { ["7001"] = 2 };
				profile["objects"].AsArray().Add(new JsonObject { ["o_id"] = 9, ["entity_id"] = 11001, ["o_position"] = new JsonArray(115, 130) });
			}))
			{
				run.Tap(9, 60);
				screen = run.WaitUntil(s => Regex.IsMatch(s, "#6272[^\n]*Text \"ROASTED_TOMATO_SOUP\""), 600, "the menu never listed the soup");
				Assert.Equal("APPETIZERS", PlayerRun.TextOf(screen, 6380));
			}
		}
	}
}
