/*
 * Two serializable structs group the unlock and speed-up buttons and their labels so Unity can
 * assign them in the Inspector. Their fields match, but they are separate types, so neither can be
 * assigned to the other.
 */
namespace StarChef
{
	using UnityEngine;
	using UnityEngine.UI;
	using System;

	[System.Serializable]
	public struct mSubscriptionPanelTags
	{
		public Button mUnlockSlotBtn;
		public Text mUnlockBtnText;
		public Button mSpeedUpBtn;
		public Text mSpeedUpText;
	}

	[System.Serializable]
	public struct mWorkShopSubscriptionPanelTags
	{
		public Button mUnlockSlotBtn;
		public Text mUnlockBtnText;
		public Button mSpeedUpBtn;
		public Text mSpeedUpText;
	}
}
