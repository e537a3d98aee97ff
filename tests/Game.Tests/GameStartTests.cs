using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
	/// <summary>The game's start as a player meets it: the first launch's intro, then the restaurant; the start without the server.</summary>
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

		/// <summary>
		/// Without the server the device still has a network, so the failed server time takes
		/// SCGameTimeManager's local-save branch: a device with an id and no game saved on it gets no
		/// local game and waits on the loading view; one with a saved game plays it in the restaurant.
		/// </summary>
		[Fact]
		public void WithoutTheServerOnlyAGameSavedOnTheDeviceOpensTheRestaurant()
		{
			using (PlayerRun run = new PlayerRun(inWithServer: false))
			{
				run.WaitUntil(s => s.Contains("\"CONNECTING...\"") && !s.Contains(" #112 "), 3000, "the intro never gave way to the loading view");
				run.Frames(600);
				string screen = run.Dump();
				Assert.Contains("\"CONNECTING...\"", screen);
				Assert.DoesNotContain("GIFT_FOR_YOU", screen);
				Assert.DoesNotContain("Exception:", run.Log);
			}

			string data = Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(data, "files", "assets", "game"));
			File.Copy(Path.Combine(UnityEngine.Application.streamingAssetsPath, "assets", "assets", "game", "mygame_1.json"), Path.Combine(data, "files", "assets", "game", "mygame_1.json"));
			using (PlayerRun run = new PlayerRun(data, false))
			{
				run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains("LOADING ("), 3000, "the saved game never opened");
			}
		}
	}
}
