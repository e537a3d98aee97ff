using System.Collections.Generic;
using System.Reflection;
using StarChef;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	[Collection("Game")]
	public class ServerTests
	{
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
}
