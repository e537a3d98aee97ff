using Xunit;

namespace Game.Tests
{
	/// <summary>The game's start as a player meets it: the first launch's intro, then the restaurant.</summary>
	public class GameStartTests
	{
		/// <summary>
		/// A first launch (a new data folder) plays the intro in its temp scene (#112) until its
		/// animation's clip ends it (CRenderElement.AnimationDidEnd, SCFTUEPlayScene.MoviePlayDidEnd);
		/// the loading view then goes through the config and the fresh game opens in the restaurant.
		/// </summary>
		[Fact]
		public void FirstLaunchPlaysTheIntroToItsEndThenOpensTheRestaurant()
		{
			using (PlayerRun run = new PlayerRun())
			{
				string screen = run.WaitFor(" #112 ");
				Assert.Contains("Animator  CAnimatorHelper", screen);
				run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains(" #112 ") && !s.Contains("LOADING ("), 6000, "the intro and the loading view never ended");
			}
		}
	}
}
