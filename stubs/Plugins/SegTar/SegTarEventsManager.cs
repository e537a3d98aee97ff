using System;
using System.Collections.Generic;

// Stand-in for the SegTar SDK's SegTarEventsManager (segmentation and targeting). Initialisation
// completes and is reported through OnSDKInitalizationComplete; no segment data ever arrives, and
// events, user data and tokens are taken and dropped.
namespace SegTar
{
	public class SegTarEventsManager : STEAutoSingletonManager<SegTarEventsManager>
	{
		public static event Action<Dictionary<string, object>> OnDidRecieveSegTarData;
		public static event Action<bool> OnSDKInitalizationComplete;
		public static event Action<bool> DeviceRegisteredForPushNotification;

		public void Init(string inAppId, string inAppSecret)
		{
			if (OnSDKInitalizationComplete != null)
				OnSDKInitalizationComplete(true);
		}

		public void AppDidFinishLaunch()
		{
		}

		public void GameLaunchComplete()
		{
		}

		public void SetCustomUserID(string inUserId)
		{
		}

		public void SetGameLanguage(string inLanguage)
		{
		}

		public void SendEvent(STEvent inEvent)
		{
		}

		public void SendInAppEvent(STEInAppEvent inEvent)
		{
		}

		public void SendUserEvent(STEUserEvent inEvent)
		{
		}

		public void RegisterRemoteNotificationsWithDeviceToken(string inToken)
		{
		}

		public void SegtarViewed(int inSegtarId)
		{
		}

		public void SegtarConverted(int inSegtarId)
		{
		}

		public void SegtarReached(int inMessageId)
		{
		}

		public void segtarPushReceived(int inCampaignId)
		{
		}

		public void GameSyncCompleted(string inOldGameId)
		{
		}
	}
}
