using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Notifications, settings and the dialogs behind them, saving and loading, the back key: each
	/// played from the game start (PlayerRun), from the main screen.
	/// </summary>
	public class SettingsSaveTests
	{
		/// <summary>A data folder of a device that has shown the first-play intro.</summary>
		static string IntroPlayedFolder()
		{
			string data = Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			File.WriteAllText(Path.Combine(data, "playerprefs.json"), "{\"is_played_ftue\":\"i:1\"}");
			return data;
		}

		static string MainScreen(PlayerRun inRun)
		{
			return inRun.WaitUntil(screen => screen.Contains("GIFT_FOR_YOU") && !screen.Contains("LOADING ("), 6000, "the main screen never showed");
		}

		/// <summary>What the run printed after the last time the device cancelled all notifications.</summary>
		static string HeldSinceLastCancel(string inLog)
		{
			int at = inLog.LastIndexOf("notifications cancelled", StringComparison.Ordinal);
			Assert.True(at >= 0, "the notifications were never rescheduled\n" + inLog);
			return inLog.Substring(at);
		}

		/// <summary>A point inside the notification dialog's row that shows the text.</summary>
		static (float x, float y) RowOf(string inScreen, string inText)
		{
			Match m = Regex.Match(inScreen, @"CRenderElement @\((-?\d+), (-?\d+)\)[^\n]*\n(?:[^\n]*\n){3}[^\n]*Text """ + inText + @"""");
			Assert.True(m.Success, "no row " + inText + "\n" + inScreen);
			return (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) + 10, float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) - 10);
		}

		/// <summary>
		/// Leaving the game (back on the main screen, OK on the quit alert) holds the come-back
		/// notification of notif_infos on the device; once its switch (the last row of the
		/// notifications dialog, from settings) is turned off, leaving holds none.
		/// </summary>
		[Fact]
		public void ComeBackNotificationIsHeldOnLeavingUnlessTurnedOffInItsDialog()
		{
			using (PlayerRun run = new PlayerRun(IntroPlayedFolder()))
			{
				MainScreen(run);
				run.Back();
				string log = run.WaitForEnd();
				Assert.Contains("Alert: EXIT_GAME: EXIT_GAME_DESCRIPTION [OK | Cancel]", log);
				Assert.Contains("held: in 86400 s, Star Chef: LOC_NOTI_COME_BACK", HeldSinceLastCancel(log));
			}
			using (PlayerRun run = new PlayerRun(IntroPlayedFolder()))
			{
				MainScreen(run);
				run.Tap(2004);
				string screen = run.Tap(10375);
				(float x, float y) = RowOf(screen, "LOC_NOTIF_COM_BAK");
				screen = run.Tap(x, y);
				Assert.Matches("Text \"LOC_NOTIF_COM_BAK\"\n[^\n]*\n[^\n]*#9337[^\n]* off\n", screen);
				// Back closes the notifications dialog, then settings, then brings the quit alert.
				run.Back();
				run.Back();
				run.Back();
				Assert.DoesNotContain("LOC_NOTI_COME_BACK", HeldSinceLastCancel(run.WaitForEnd()));
			}
		}
	}
}
