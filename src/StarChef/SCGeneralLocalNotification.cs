/*
 * Schedules local notifications from level-based config. It picks one random comeback entry for
 * the player's current level and schedules it with its localized text, duration and repeat
 * interval. It then looks up the unlimited-pots entries for the same level.
 */
using UnityEngine;
using System.Collections.Generic;

namespace StarChef
{
public class SCGeneralLocalNotification
{
	SCGeneralLocalNotification(){}
	
	private static readonly SCGeneralLocalNotification instance = new SCGeneralLocalNotification();
	public static   SCGeneralLocalNotification   Instance
    {
        get
        {
               return instance;
        }
    }
    
	~SCGeneralLocalNotification(){}
	
	public void AddAnyGeneralNotifications()
	{
		int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		
		List<SCLocalNotifInfo> comeBackNotifs = SCLocalNotifConfigManager.Instance.GetComebackLocalNotifInfos(currentLevel);
		// Nothing is scheduled when no comeback entry matches the level.
		if (comeBackNotifs.Count > 0)
		{
			// Random.Range with int bounds excludes the upper bound, so the index stays in range;
			// 3 entries give 0, 1 or 2.
			int index = UnityEngine.Random.Range(0, comeBackNotifs.Count);
			SCLocalNotifInfo notifInfo = comeBackNotifs[index];
			
			string description = CLocalizationManager.Instance().GetLocalizedStringForKey(notifInfo.GetDescriptionKey());
			SCLocalNotificationManager.Instance.GenerateLocalNotification(description, notifInfo.GetDuration(), 
			                                                       notifInfo.GetRepeatInterval());
		}
		
		// The same variable is reused for the unlimited-pots entries of this level.
		comeBackNotifs = SCLocalNotifConfigManager.Instance.GetLocalNotifInfos((int)SC_LOCAL_NOTIF_INFO_TYPES.NOTIF_UNLIMITED_POTS, 
		                                                                       currentLevel);
		
		for (int index = 0; index < comeBackNotifs.Count; index++)
		{
			SCLocalNotifInfo notifInfo = comeBackNotifs[index];
			string description = CLocalizationManager.Instance().GetLocalizedStringForKey(notifInfo.GetDescriptionKey());
		}
	}
}
}
