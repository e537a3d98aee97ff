/*
 * Schedules and clears Android local notifications through the Prime31 Etcetera plugin, keeping
 * the IDs it scheduled in mNotifyID as one space-separated string. That string is loaded from
 * PlayerPrefs when the singleton is first created, saved when the app pauses, and emptied and
 * saved by clearAllNotification. Pausing in the player's own scene asks the notification manager
 * to schedule notifications; resuming cancels them all.
 */
using UnityEngine;


class LocalNotifications : MonoBehaviour
{
	private static UnityEngine.AndroidJavaObject mNativeLocalNotificationObject = null;

	private static LocalNotifications s_globalRef = null;

	/// <summary>
	/// Space-separated scheduled IDs, starting with a space because each append adds one first,
	/// e.g. " 12 15".
	/// </summary>
	public static string mNotifyID = string.Empty;

	#region Initilization

	public static LocalNotifications SharedInstance(){
		if (s_globalRef == null) {
			
			GameObject utilityParent = InterfaceUtility.GetInterfaceUtilityParent ();
			
			s_globalRef = new GameObject ("LocalNotifications") { transform = { 
					parent = utilityParent.transform 
				} }.AddComponent<LocalNotifications> ();

			mNotifyID = PlayerPrefs.GetString("mNotifyID", string.Empty);
		}
		
		return s_globalRef;
	}

	#endregion

	#region Notifications
	
	public static void SendNotification(int id, int secondsFromNow, string title, string message){
		var notification = new Prime31.AndroidNotificationConfiguration( secondsFromNow, title, message, "Star Chef" );
		notification.extraData = title;
		notification.groupKey = title;
		notification.isGroupSummary = true;
		notification.smallIcon = "small_icon";
		notification.largeIcon = "large_icon";
		notification.color = -1;

		int notificationID = Prime31.EtceteraAndroid.scheduleNotification( notification );

		mNotifyID = mNotifyID + " " + notificationID.ToString();
	}



	public static void CancelNotification(int id){
		Prime31.EtceteraAndroid.cancelNotification(id);
	}

	/// <summary>
	/// Resuming (pauseStatus false) cancels every notification; pausing schedules them only in the
	/// player's own scene.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if(!pauseStatus){
			clearAllNotification();
		}else{
			if(StarChef.SCUserSceneManager.Instance().GetCurrentUserScene()	== StarChef.SCUserSceneTag.eSCUserSceneSelf)
			{
				StarChef.SCLocalNotificationManager.Instance.CreateAllLocalNotifications();
			}
			// Saved here so IDs scheduled before the process ends can still be cancelled after the
			// next launch reloads them.
			PlayerPrefs.SetString("mNotifyID", mNotifyID);
		}
	}

	public static void clearAllNotification()
	{
		// Splitting " 12 15" gives an empty first entry, which the trim check skips, then 12 and
		// 15; cancelAllNotifications then covers anything missing from the list.
		string[] notifyIds = mNotifyID.Split(' ');
		for(int i = 0; i < notifyIds.Length; i++)
		{
			if(notifyIds[i].Trim() != string.Empty)
			{
				Prime31.EtceteraAndroid.cancelNotification(System.Convert.ToInt32(notifyIds[i]));
			}
		}
		Prime31.EtceteraAndroid.cancelAllNotifications();
		mNotifyID = string.Empty;
		PlayerPrefs.SetString("mNotifyID", mNotifyID);
	}

	#endregion

}
