using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The player's `game` start in a process of its own (the game's singletons are static: one game a
	/// process), against a server stand-in in this process, as a player plays it: frames, taps at the
	/// points that the dump prints, dumps. A test of a job starts one, plays to its result and reads
	/// it off the screen.
	/// </summary>
	public sealed class PlayerRun : IDisposable
	{
		readonly Process mProcess;
		readonly StringBuilder mLog = new StringBuilder();

		/// <summary>The server stand-in this run's game talks to (null when started without one).</summary>
		public readonly GameServer.Program Server;

		/// <summary>The run's data folder (PlayerPrefs, persistentDataPath).</summary>
		public readonly string DataFolder;

		/// <summary>
		/// Starts the game in a new data folder (or in the one given, for a next launch). Without the
		/// server, GAME_SERVER_URL names a closed port on 127.0.0.1.
		/// </summary>
		public PlayerRun(string inDataFolder = null, bool inWithServer = true, params string[] inEnvironment)
		{
			DataFolder = inDataFolder ?? Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			string url = inWithServer ? GameLoop.StartServer(out Server) : "http://127.0.0.1:" + GameLoop.FreePort() + "/";
			ProcessStartInfo info = new ProcessStartInfo("dotnet")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
				WorkingDirectory = AppContext.BaseDirectory,
			};
			info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "UnityPlayer.dll"));
			info.ArgumentList.Add("game");
			info.ArgumentList.Add("0");
			info.ArgumentList.Add("--data");
			info.ArgumentList.Add(DataFolder);
			info.Environment["GAME_SERVER_URL"] = url;
			foreach (string setting in inEnvironment)
			{
				string[] pair = setting.Split('=', 2);
				info.Environment[pair[0]] = pair[1];
			}
			mProcess = Process.Start(info);
			mProcess.ErrorDataReceived += (sender, e) => { lock (mLog) { mLog.Append(e.Data).Append('\n'); } };
			mProcess.BeginErrorReadLine();
		}

		/// <summary>Everything the run printed so far: its log lines (exceptions among them) and dumps.</summary>
		public string Log
		{
			get { lock (mLog) { return mLog.ToString(); } }
		}

		void Send(string inCommand)
		{
			mProcess.StandardInput.WriteLine(inCommand);
			mProcess.StandardInput.Flush();
		}

		/// <summary>What the screen shows now (the player's dump).</summary>
		public string Dump()
		{
			Send("dump");
			StringBuilder screen = new StringBuilder();
			bool inScreen = false;
			string line;
			while ((line = mProcess.StandardOutput.ReadLine()) != null)
			{
				lock (mLog) { mLog.Append(line).Append('\n'); }
				if (line.StartsWith("-- screen at frame"))
				{
					inScreen = true;
				}
				if (inScreen)
				{
					if (line == "-- end of screen --")
					{
						return screen.ToString();
					}
					screen.Append(line).Append('\n');
				}
			}
			throw new InvalidOperationException("the player ended:\n" + Log);
		}

		public void Frames(int inCount)
		{
			Send("frames " + inCount);
		}

		/// <summary>Seconds of frames at a device's pace (the player's `wait`), for what the game times by the device's clock.</summary>
		public void Wait(float inSeconds)
		{
			Send(string.Format(CultureInfo.InvariantCulture, "wait {0}", inSeconds));
		}

		/// <summary>Runs frames until the screen shows the text; the screen then, or a failed assert.</summary>
		public string WaitFor(string inText, int inMaxFrames = 6000)
		{
			return WaitUntil(screen => screen.Contains(inText), inMaxFrames, "the screen never showed " + inText);
		}

		public string WaitUntil(Func<string, bool> inCondition, int inMaxFrames, string inWhat)
		{
			const int kStep = 50;
			string screen = Dump();
			for (int frames = 0; !inCondition(screen); frames += kStep)
			{
				Assert.True(frames < inMaxFrames, inWhat + "\n" + screen);
				Frames(kStep);
				screen = Dump();
			}
			return screen;
		}

		/// <summary>A new data folder whose PlayerPrefs say the first-play intro has been played (a next launch).</summary>
		public static string NextLaunchFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "playerprefs.json"), "{\"is_played_ftue\":\"i:1\"}");
			return folder;
		}

		/// <summary>A next launch's data folder with a game saved on the device (in the game's own encrypted form), which the start loads.</summary>
		public static string SavedGameFolder(string inGame)
		{
			string folder = NextLaunchFolder();
			Directory.CreateDirectory(Path.Combine(folder, "files", "assets", "game"));
			File.WriteAllBytes(Path.Combine(folder, "files", "assets", "game", "mygame_1.json"), StarChef.D3Encoding.Encrypt(Encoding.UTF8.GetBytes(inGame)));
			return folder;
		}

		/// <summary>The text the dump shows for the first shown element with this tag.</summary>
		public static string TextOf(string inScreen, int inTag)
		{
			Match m = Regex.Match(inScreen, " #" + inTag + @"\b[^\n]*? Text ""([^""]*)""");
			Assert.True(m.Success, "no text #" + inTag + " on the screen\n" + inScreen);
			return m.Groups[1].Value;
		}

		/// <summary>The screen point the dump prints for the first shown element with this tag.</summary>
		public static (float x, float y) PointOf(string inScreen, int inTag)
		{
			Match m = Regex.Match(inScreen, " #" + inTag + @"\b[^\n]*? @\((-?\d+), (-?\d+)\)");
			Assert.True(m.Success, "no element #" + inTag + " on the screen\n" + inScreen);
			return (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
		}

		/// <summary>The point of the first shown element with this tag, asserted on the 1024x768 screen.</summary>
		public static (float x, float y) PointOnScreen(string inScreen, int inTag)
		{
			(float x, float y) = PointOf(inScreen, inTag);
			Assert.True(x >= 0 && x <= 1024 && y >= 0 && y <= 768, "#" + inTag + " stands off the screen at (" + x + ", " + y + ")\n" + inScreen);
			return (x, y);
		}

		/// <summary>A tap at the point the screen shows the element with this tag; the screen after it.</summary>
		public string Tap(int inTag, int inFramesAfter = 30)
		{
			(float x, float y) = PointOf(Dump(), inTag);
			return Tap(x, y, inFramesAfter);
		}

		public string Tap(float inX, float inY, int inFramesAfter = 30)
		{
			Send(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", inX, inY));
			Frames(inFramesAfter);
			return Dump();
		}

		/// <summary>Android's back key, then frames.</summary>
		public void Back(int inFramesAfter = 30)
		{
			Send("back");
			Frames(inFramesAfter);
		}

		/// <summary>Types the text into the on-screen keyboard of the text field that has the focus, then Done.</summary>
		public void Type(string inText)
		{
			Send("type " + inText);
		}

		/// <summary>Waits for the game to quit; everything the run printed.</summary>
		public string WaitForEnd()
		{
			System.Threading.Tasks.Task<string> rest = mProcess.StandardOutput.ReadToEndAsync();
			bool ended = rest.Wait(60000);
			if (!ended)
			{
				mProcess.Kill(true);
				rest.Wait();
			}
			lock (mLog) { mLog.Append(rest.Result); }
			Assert.True(ended, "the game did not quit\n" + Log);
			return Log;
		}

		/// <summary>A drag from one screen point to the other (the player's `drag`); the screen after it.</summary>
		public string Drag(float inX1, float inY1, float inX2, float inY2, int inFramesAfter = 30)
		{
			Send(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3}", inX1, inY1, inX2, inY2));
			Frames(inFramesAfter);
			return Dump();
		}

		/// <summary>A pinch about a screen point by a factor (the player's `pinch`); the screen after it.</summary>
		public string Pinch(float inX, float inY, float inScale, int inFramesAfter = 30)
		{
			Send(string.Format(CultureInfo.InvariantCulture, "pinch {0} {1} {2}", inX, inY, inScale));
			Frames(inFramesAfter);
			return Dump();
		}

		/// <summary>Ends the run; its data folder stays for a next launch.</summary>
		public void Dispose()
		{
			try
			{
				mProcess.StandardInput.Close();
				System.Threading.Tasks.Task<string> rest = mProcess.StandardOutput.ReadToEndAsync();
				if (!rest.Wait(10000) || !mProcess.WaitForExit(10000))
				{
					mProcess.Kill(true);
				}
			}
			finally
			{
				mProcess.Dispose();
			}
		}
	}
}
