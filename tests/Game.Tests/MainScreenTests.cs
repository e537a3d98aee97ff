using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Neuron;
using StarChef;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The main screen from the game start: a next launch (the first-play intro marked played)
	/// against the server stand-in, whose fresh game is the starter profile (assets/game/mygame_1.json).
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

		/// <summary>The starter profile's figures ("u_score": coins, cash, xp, level).</summary>
		static Dictionary<string, object> StarterScore()
		{
			Dictionary<string, object> game = SCUtilities.Deserialize(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "assets/game/mygame_1.json"))) as Dictionary<string, object>;
			return (Dictionary<string, object>)((Dictionary<string, object>)game["profile_data"])["u_score"];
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
				Dictionary<string, object> score = StarterScore();
				string screen = run.WaitFor("GIFT_FOR_YOU");

				Assert.Equal(score["coins"].ToString(), TextOf(screen, 6003));
				Assert.Equal(score["cash"].ToString(), TextOf(screen, 6004));
				Assert.StartsWith(score["xp"] + "/", TextOf(screen, 6006));
				Assert.Equal(score["level"].ToString(), TextOf(screen, 6001));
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
			using (PlayerRun run = new PlayerRun(NextLaunchFolder()))
			{
				string screen = run.WaitFor("GIFT_FOR_YOU");
				int cash = int.Parse(TextOf(screen, 6004));
				int gift = int.Parse(TextOf(screen, 11533).TrimStart('+'));

				run.Tap(10531);
				screen = run.WaitUntil(s => TextOf(s, 6004) != cash.ToString(), 600, "the cash stayed at " + cash);

				Assert.Equal((cash + gift).ToString(), TextOf(screen, 6004));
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
