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
	/// 500 coins, 20 cash, 40 XP, level 1).
	/// </summary>
	public class MainScreenTests
	{
		/// <summary>A data folder whose PlayerPrefs say the intro has been played.</summary>
		static string NextLaunchFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "playerprefs.json"), "{\"is_played_ftue\":\"i:1\"}");
			return folder;
		}

		/// <summary>The text the dump shows for the first shown element with this tag.</summary>
		static string TextOf(string inScreen, int inTag)
		{
			Match m = Regex.Match(inScreen, " #" + inTag + @"\b[^\n]*? Text ""([^""]*)""");
			Assert.True(m.Success, "no text #" + inTag + " on the screen\n" + inScreen);
			return m.Groups[1].Value;
		}

		[Fact]
		public void MainScreenTopBarShowsTheProfilesFiguresOnceTheUIIsSetUp()
		{
			using (PlayerRun run = new PlayerRun(NextLaunchFolder()))
			{
				string screen = run.WaitFor("GIFT_FOR_YOU");

				Assert.Equal("500", TextOf(screen, 6003));
				Assert.Equal("20", TextOf(screen, 6004));
				Assert.Equal("40/100", TextOf(screen, 6006));
				Assert.Equal("1", TextOf(screen, 6001));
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
