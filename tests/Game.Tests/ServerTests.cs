using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System;
using Neuron;
using StarChef;
using UnityEngine.LowLevel;
using UnityEngine;
using Xunit.Abstractions;
using Xunit.Sdk;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The game's start runs first: the game object manager is made once per process, and a
	/// saved game loaded before the main scene exists leaves it unmade. The tests named StartedGame...
	/// go on with the game it started, before the others reset the scene.
	/// </summary>
	[Collection("Game")]
	[TestCaseOrderer("Game.Tests.GameStartFirst", "Game.Tests")]
	public partial class ServerTests
	{
		/// <summary>The server stand-in of the game the start test started.</summary>
		static GameServer.Program mServer;

		/// <summary>
		/// The player's `game` start against the server stand-in (in this process, on a free port, named by
		/// GAME_SERVER_URL): Initializer's device check, the server time and the config bundles bring the
		/// game to its first screen, the main scene with its loading view past the config stage (50%);
		/// the fresh game's starter profile then builds the world, the loading view fades and the
		/// main scene shows the Android gift dialog.
		/// </summary>
		[Fact]
		public void GameStartBringsUpItsLoadingScreenThroughDeviceCheckServerTimeAndConfig()
		{
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", GameLoop.StartServer(out mServer));
			string data = Path.Combine(Path.GetTempPath(), "game-start-tests");
			if (Directory.Exists(data))
			{
				Directory.Delete(data, true);
			}
			PlayerLoop.Reset(data);
			// A device that has shown the first-play intro (GameStartTests plays it), so the start goes
			// straight to the loading view.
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

				// The starter profile builds the world; the loading view fades and the main scene shows
				// the first dialog of a fresh Android game, the gift.
				while ((!Program.Dump().Contains("GIFT_FOR_YOU") || Program.Dump().Contains("LOADING (")) && clock.Elapsed.TotalSeconds < 60)
				{
					PlayerLoop.RunFrame();
					Thread.Sleep(1);
				}
				Assert.True(SCUserStateManager.Instance.IsUserStateLoaded());
				Assert.Contains("GIFT_FOR_YOU", Program.Dump());
				Assert.DoesNotContain("LOADING (", Program.Dump());
			}
			finally
			{
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
			}
		}
		/// <summary>
		/// Sends a saved game as SaveUserStateForPlayer sends it (gzipped, base64, URL-encoded, with
		/// SCUserStateManager's handlers) and waits for the server to confirm it. SaveUserStateForPlayer
		/// itself saves only a loaded restaurant scene.
		/// </summary>
		static void SaveToServer(string inUserData)
		{
			SCUserStateManager manager = SCUserStateManager.Instance;
			string compressed;
			SCUtilities.GzipCompress_For_Server(inUserData, out compressed, 9);
			Dictionary<string, object> userDetails = new Dictionary<string, object>();
			userDetails.Add("game_data", SCUtilities.GetURLEncode(compressed));
			userDetails.Add("aux_data", new Dictionary<string, object>());
			userDetails.Add("token", 1234.5);
			GameLoop.SetField(manager, "mIsUserStateSaved", false);
			SCNetworkInterface.Instance().PostRequest(userDetails, SC_MESSAGE_TYPE.SCM_COMPRESSED_SAVE_GAME, manager,
			                                          manager.UserStateRequestDidStart, manager.UserStateRequestDidComplete, manager.UserStateSaveDidFail, true);
			Assert.True(GameLoop.RunUntil(() => manager.IsUserStateSaved()), "the save was not confirmed");
		}

		[Fact]
		public void SavedGameLoadsBackFromTheServer()
		{
			GameLoop.Reset();
			SCNetworkInterface.Instance().InitNetworkInteface(GameLoop.StartServer());
			SCUserStateManager manager = SCUserStateManager.Instance;
			string saved = SCUtilities.Serialize(new Dictionary<string, object>
			{
				{ "profile_data", new Dictionary<string, object> { { "objects", new Dictionary<string, object> { { "7", "oven" } } }, { "token", 1234.5 } } }
			});
			SaveToServer(saved);

			manager.RequestForUserState(2);

			Assert.True(GameLoop.RunUntil(() => (bool)GameLoop.GetField(manager, "mIsUserStateFetched")), "the saved game was not loaded");
			Assert.Equal(saved, GameLoop.GetField(manager, "mUserGameState"));
		}

		[Fact]
		public void DeviceCheckStoresTheGameIdFromTheServerReply()
		{
			GameLoop.Reset();
			SCNetworkInterface.Instance().InitNetworkInteface(GameLoop.StartServer());
			// The server knows a game under the stored id, so it answers is_synched and the game id
			// becomes the device's own.
			PlayerPrefs.SetString("game_id", "game-of-an-older-install");
			SaveToServer("{\"profile_data\":{}}");
			SCUIDManager.Instance.IsIDSynced = false;
			GameObject holder = new GameObject("Initializer");
			holder.SetActive(false);
			Initializer initializer = holder.AddComponent<Initializer>();

			typeof(Initializer).GetMethod("CommunicateForServerWithData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(initializer, null);

			Assert.True(GameLoop.RunUntil(() => SCUIDManager.Instance.IsIDSynced), "the device check did not end");
			Assert.Equal(SCUtilities.GetAndroidID(), PlayerPrefs.GetString("game_id"));
		}

		[Fact]
		public void RequestToServerThatDoesNotAnswerReachesDidFail()
		{
			GameLoop.Reset();
			SCNetworkInterface.Instance().InitNetworkInteface("http://127.0.0.1:" + GameLoop.FreePort() + "/");
			bool failed = false;
			bool completed = false;

			SCNetworkInterface.Instance().PostRequest(new Dictionary<string, object>(), SC_MESSAGE_TYPE.SCM_GET_SERVER_TIME, this,
			                                          null, inReply => completed = true, inError => failed = true, true);

			Assert.True(GameLoop.RunUntil(() => failed || completed), "the request never ended");
			Assert.True(failed);
			Assert.False(completed);
		}
	}

	public class GameStartFirst : ITestCaseOrderer
	{
		public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> inTestCases) where TTestCase : ITestCase
		{
			return inTestCases.OrderBy(testCase => testCase.TestMethod.Method.Name != nameof(ServerTests.GameStartBringsUpItsLoadingScreenThroughDeviceCheckServerTimeAndConfig))
				.ThenBy(testCase => !testCase.TestMethod.Method.Name.StartsWith("StartedGame"));
		}
	}
}
