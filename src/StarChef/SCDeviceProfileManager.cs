/*
 * Keeps device-wide switches in cached bool fields mirrored to Unity PlayerPrefs under the key
 * strings declared at the top: push notification permission, Game Center registration, music,
 * sound and a Robinhood push registration flag. The lazily created singleton's constructor sets
 * defaults and then calls UpdateInfo, which reloads all five flags from PlayerPrefs, so stored
 * values override the defaults. Getters return the cached fields, and setters write the field and
 * PlayerPrefs together so the two stay in step.
 */
using System;
using Neuron;
using UnityEngine;

namespace StarChef
{
	public class SCDeviceProfileManager
	{

		/// <summary>
		/// These strings are the PlayerPrefs keys. Renaming one leaves its stored value
		/// unreachable, and reads then fall back to the defaults in UpdateInfo.
		/// </summary>
		public readonly String gCanRegisterPushNotification = 	"can_register_push_notification";
		public readonly String gIsRegisteredToGameCenter = "is_registered_to_gamecenter";
		public readonly String gCanPlayMusic = "can_play_music";
		public readonly String gCanPlaySound = "can_play_sound";
		public readonly String gIsRegisteredToRobinhood = "is_registered_to_robinhood";

		private bool mCanRegisterPushNotification;
		private bool mIsRegisteredToGameCenter;
		private bool mCanPlaySound;
		private bool mCanPlayMusic;

		private bool mIsRegisteredForRobinhoodPushNotifications;
		static SCDeviceProfileManager instance = null;

		public SCDeviceProfileManager ()
		{
			mCanRegisterPushNotification = true;
			mIsRegisteredToGameCenter = false;
			mCanPlaySound = true;
			mCanPlayMusic = true;

			mIsRegisteredForRobinhoodPushNotifications = false;
			UpdateInfo ();
		}

		public static SCDeviceProfileManager Instance { 
			get { 
				// The instance is created on first access, and every later access returns the same
				// object.
				if (instance == null) {
					instance = new SCDeviceProfileManager ();
				}
				return instance;
			}
		}

		public bool GetCanRegisterPushNotification ()
		{
			return mCanRegisterPushNotification;
		}
		
		public bool GetIsRegisteredToGameCenter ()
		{
			return mIsRegisteredToGameCenter;
		}
		
		public bool GetCanPlaySound ()
		{
			return mCanPlaySound;
		}
		
		public bool GetCanPlayMusic ()
		{
			return mCanPlayMusic;
		}

		~SCDeviceProfileManager ()
		{
		}

		public void UpdateInfo ()
		{
			// Any stored int above 0 reads as true. A missing key gives the default: 1 for push,
			// music and sound, and 0 for the two registration flags.
			mCanRegisterPushNotification = PlayerPrefs.GetInt (gCanRegisterPushNotification, 1) > 0 ? true : false;
			
			mCanPlayMusic = PlayerPrefs.GetInt (gCanPlayMusic, 1) > 0 ? true : false;
			mCanPlaySound = PlayerPrefs.GetInt (gCanPlaySound, 1) > 0 ? true : false;

			mIsRegisteredToGameCenter = PlayerPrefs.GetInt (gIsRegisteredToGameCenter, 0) > 0 ? true : false;

			mIsRegisteredForRobinhoodPushNotifications = PlayerPrefs.GetInt (gIsRegisteredToRobinhood, 0) > 0 ? true : false;
		}

		public void SetCanRegisterPushNotification (bool inState)
		{
			bool wasEnabled = GetCanRegisterPushNotification ();
			mCanRegisterPushNotification = inState;
			PlayerPrefs.SetInt (gCanRegisterPushNotification, inState == true ? 1 : 0);

			// The notification calls run only when push is turned on from off; setting true twice
			// in a row, or setting false, skips them.
			if (inState && !wasEnabled) {
				NotificationInterface.SharedInstance ();
				LocalNotifications.SharedInstance ();
				LocalNotifications.clearAllNotification ();
			}
		}

		public void SetRegisterToGameCenter ()
		{
			mIsRegisteredToGameCenter = true;
			PlayerPrefs.SetInt (gIsRegisteredToGameCenter, 1);
		}

		public void SetCanPlayMusic (bool inState)
		{
			mCanPlayMusic = inState;
			PlayerPrefs.SetInt (gCanPlayMusic, inState == true ? 1 : 0);
		}

		public void SetCanPlaySound (bool inState)
		{
			mCanPlaySound = inState;
			PlayerPrefs.SetInt (gCanPlaySound, inState == true ? 1 : 0);
		}


		public bool IsiOSVersionGreaterThanTen ()
		{
			return false;
		}

		public bool GetIsRegisteredForRobinhoodPushNotifications ()
		{

			return mIsRegisteredForRobinhoodPushNotifications;
		}

		public void SetIsRegisteredForRobinhoodPushNotifications (bool inState)
		{
			mIsRegisteredForRobinhoodPushNotifications = inState;
			PlayerPrefs.SetInt (gIsRegisteredToRobinhood, inState == true ? 1 : 0);
		}
	}

}
