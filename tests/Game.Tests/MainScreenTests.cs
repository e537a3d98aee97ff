using System;
using System.IO;
using System.Text.RegularExpressions;
using Neuron;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The main screen from the game start: a next launch (the first-play intro marked played)
	/// against the server stand-in, whose fresh game is the starter profile (assets/game/mygame_1.json:
	/// 1000 coins, 20 cash, 40 XP, level 1).
	/// </summary>
	public class MainScreenTests
	{
		[Fact]
		public void MainScreenTopBarShowsTheProfilesFiguresOnceTheUIIsSetUp()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.NextLaunchFolder()))
			{
				string screen = run.WaitFor("GIFT_FOR_YOU");

				Assert.Equal("1000", PlayerRun.TextOf(screen, 6003));
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));
				Assert.Equal("40/100", PlayerRun.TextOf(screen, 6006));
				Assert.Equal("1", PlayerRun.TextOf(screen, 6001));
				Assert.DoesNotContain("Exception:", run.Log);
			}
		}

		/// <summary>The top bar writes its XP and goodies in the composite form.</summary>
		[Fact]
		public void CStringWithFormatFillsACompositeFormat()
		{
			Assert.Equal("40/100", CUtilities.CStringWithFormat("{0}/{1}", 40, 100u));
		}
	}
}
