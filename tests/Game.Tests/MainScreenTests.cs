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

		/// <summary>
		/// The gift dialog of a fresh Android game: its button credits the amount it shows to the
		/// cash, which the top bar shows once the collect animation lands, and closes the dialog.
		/// </summary>
		[Fact]
		public void GiftButtonCollectsTheAmountShownIntoTheCashAndClosesTheDialog()
		{
			using (PlayerRun run = new PlayerRun(PlayerRun.NextLaunchFolder()))
			{
				string screen = run.WaitFor("GIFT_FOR_YOU");
				int cash = int.Parse(PlayerRun.TextOf(screen, 6004));
				int gift = int.Parse(PlayerRun.TextOf(screen, 11533).TrimStart('+'));

				run.Tap(10531);
				screen = run.WaitUntil(s => PlayerRun.TextOf(s, 6004) != cash.ToString(), 600, "the cash stayed at " + cash);

				Assert.Equal((cash + gift).ToString(), PlayerRun.TextOf(screen, 6004));
				Assert.DoesNotContain("GIFT_FOR_YOU", screen);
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
