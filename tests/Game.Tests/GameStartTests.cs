using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Neuron;
using StarChef;
using UnityEngine;
using UnityEngine.LowLevel;
using Xunit;

namespace Game.Tests
{
	[Collection("Game")]
	public class GameStartTests
	{
		/// <summary>
		/// The player's `game` start against the server stand-in (in this process, on a free port, named by
		/// GAME_SERVER_URL): Initializer's device check, the server time and the config bundles bring the
		/// game to its first screen, the main scene with its loading view past the config stage (50%).
		/// Note: further it does not get yet; a fresh game then reads its starter profile from the bundle
		/// (assets/game/mygame_1.json), which the repo does not have.
		/// </summary>
		[Fact]
		public void GameStartBringsUpItsLoadingScreenThroughDeviceCheckServerTimeAndConfig()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			new Thread(() => GameServer.Program.Main(new[] { port.ToString() })) { IsBackground = true }.Start();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port + "/");
			string data = Path.Combine(Path.GetTempPath(), "game-start-tests");
			if (Directory.Exists(data))
			{
				Directory.Delete(data, true);
			}
			PlayerLoop.Reset(data);
			// A device that has shown the first-play intro: the intro ends on an animation clip event,
			// which the engine stand-in does not play.
			PlayerPrefs.SetInt("is_played_ftue", 1);
			try
			{
				Assert.True(Program.BuildScene("game"));
				Stopwatch clock = Stopwatch.StartNew();
				while (!Program.Dump().Contains("LOADING ( 50% ) ...") && clock.Elapsed.TotalSeconds < 30)
				{
					PlayerLoop.RunFrame();
					Thread.Sleep(1);
				}

				Assert.True(SCUIDManager.Instance.IsIDSynced);
				Assert.True(SCGameTimeManager.Instance().IsServerTimeFetchComplete());
				Assert.True(SCGameConfigManager.Instance().IsGameConfigLoaded());
				Assert.NotNull(CSceneManager.Instance().CurrentScene().GetComponent<SCMainScene>());
				Assert.Contains("LOADING ( 50% ) ...", Program.Dump());
			}
			finally
			{
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
			}
		}
	}
}
