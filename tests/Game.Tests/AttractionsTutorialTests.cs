using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
	/// <summary>Attractions and tutorials, as a player meets them from the `game` start.</summary>
	public class AttractionsTutorialTests
	{
		/// <summary>A next launch's data folder (the intro played) for a player the server does not know yet.</summary>
		static string NewPlayerFolder()
		{
			string data = Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			File.WriteAllText(Path.Combine(data, "playerprefs.json"), "{\"is_played_ftue\":\"i:1\"}");
			return data;
		}

		/// <summary>
		/// A new player's level tutorial starts once the gift dialog closes: the welcome step (10,
		/// the mascot dialog), then steps 1 and 2, each ended by its OK, then step 3, which waits for
		/// the waiter.
		/// </summary>
		[Fact]
		public void NewPlayersTutorialStepsShowInOrderEachEndedByItsAction()
		{
			using (PlayerRun run = new PlayerRun(NewPlayerFolder()))
			{
				run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains("LOADING ("), 6000, "the gift dialog never showed");
				run.Tap(10532);
				run.WaitFor("TUT_WELCOME_TXT", 300);

				string screen = run.Tap(7002);
				Assert.DoesNotContain("TUT_WELCOME_TXT", screen);
				Assert.Contains("TUT_SOUP_STATION_TXT", screen);

				screen = run.Tap(5265);
				Assert.DoesNotContain("TUT_SOUP_STATION_TXT", screen);
				Assert.Contains("TUT_TAKE_ORDER_TXT", screen);

				screen = run.Tap(2005);
				Assert.DoesNotContain("TUT_TAKE_ORDER_TXT", screen);
				Assert.Contains("TUT_WAITER_TXT", screen);
				// No exception on the tutorial's way (the restaurant's customers are not this test's).
				Assert.DoesNotMatch(@"at StarChef\.SC(Tutorial|StarChefTutorials|CharacterDialogAnimator)", run.Log);
			}
		}
	}
}
