using System;
using System.Globalization;
using System.IO;
using System.Text;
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
		/// <summary>
		/// A data folder of a device with a game saved on it, past the first-play intro and the
		/// first level's tutorial: the starter profile's restaurant.
		/// </summary>
		static string SavedGameFolder()
		{
			return PlayerRun.SavedGameFolder("{\"profile_data\":{\"u_score\":{\"coins\":1000,\"cash\":20,\"goodies\":10,\"max_limit_of_goodies\":10,\"xp\":40,\"level\":1},"
				+ "\"objects\":[{\"o_id\":1,\"entity_id\":1003,\"o_position\":[10,10]}],\"tutorial\":{\"completed\":[10,1,2,3]}}}");
		}

		/// <summary>
		/// Closes the dialogs on the screen with the back key, top first, and those the game shows
		/// after them (after the gift: the booster pack offer, the placement note, the sign-in
		/// reminder); the main screen then.
		/// </summary>
		internal static string CloseDialogs(PlayerRun inRun)
		{
			for (int i = 0; i < 8; i++)
			{
				inRun.Frames(150);
				string screen = inRun.Dump();
				if (!screen.Contains("SCDialogScene"))
				{
					return screen;
				}
				inRun.Back();
			}
			throw new InvalidOperationException("dialogs keep coming\n" + inRun.Dump());
		}

		/// <summary>The main screen once the gift dialog is closed by its button and the rest by back.</summary>
		static string MainScreen(PlayerRun inRun)
		{
			inRun.WaitUntil(screen => screen.Contains("GIFT_FOR_YOU") && !screen.Contains("LOADING ("), 6000, "the gift dialog never showed");
			inRun.Tap(10532);
			return CloseDialogs(inRun);
		}

		/// <summary>Leaves the game: back on the main screen, whose quit alert the device answers OK.</summary>
		static string Leave(PlayerRun inRun)
		{
			CloseDialogs(inRun);
			inRun.Back();
			return inRun.WaitForEnd();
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
			using (PlayerRun run = new PlayerRun(SavedGameFolder()))
			{
				MainScreen(run);
				string log = Leave(run);
				Assert.Contains("Alert: EXIT_GAME: EXIT_GAME_DESCRIPTION [OK | Cancel]", log);
				Assert.Contains("held: in 86400 s, Star Chef: LOC_NOTI_COME_BACK", HeldSinceLastCancel(log));
			}
			using (PlayerRun run = new PlayerRun(SavedGameFolder()))
			{
				MainScreen(run);
				run.Tap(2004);
				string screen = run.Tap(10375);
				(float x, float y) = RowOf(screen, "LOC_NOTIF_COM_BAK");
				screen = run.Tap(x, y);
				Assert.Matches("Text \"LOC_NOTIF_COM_BAK\"\n[^\n]*\n[^\n]*#9337[^\n]* COnOffControl\\(disabled\\) off ", screen);
				Assert.DoesNotContain("LOC_NOTI_COME_BACK", HeldSinceLastCancel(Leave(run)));
			}
		}
	}
}
