using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
	/// <summary>The main screen's UI over the map, as a player taps it from the `game` start.</summary>
	public class MainScreenTapTests
	{
		/// <summary>
		/// A next launch (the intro played) shows the gift dialog over the main scene once the camera
		/// has moved to the map: the UI's printed points stay on the screen, and a tap at the close
		/// button's printed point reaches its handler, which closes the dialog.
		/// </summary>
		[Fact]
		public void GiftDialogOverTheMapTakesATapAtItsPrintedPoint()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.NextLaunchFolder()))
			{
				string screen = run.WaitUntil(s => s.Contains("GIFT_FOR_YOU") && !s.Contains("LOADING ("), 6000, "the gift dialog never showed");
				// The map's origin has left the screen's top left corner: the camera is over the map.
				Assert.DoesNotContain("TileMap [TileMap] @(0, 768)", screen);
				foreach (int tag in new[] { 10531, 10532, 2004 })
				{
					(float x, float y) = PlayerRun.PointOf(screen, tag);
					Assert.InRange(x, 0, 1024);
					Assert.InRange(y, 0, 768);
				}

				int before = run.Log.Length;
				string after = run.Tap(10532);

				Assert.DoesNotContain("GIFT_FOR_YOU", after);
				// No exception on the touch's way to the handler (what the game shows next is not this test's).
				string log = run.Log.Substring(before);
				Assert.False(log.Contains("at Neuron.CEventManager.touches"), log);
			}
		}
	}
}
