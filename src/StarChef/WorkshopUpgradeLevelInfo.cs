/*
 * Groups one workshop level row's holder object, progress image and text into a serializable
 * struct for Inspector wiring.
 */
namespace StarChef
{
    using UnityEngine;
	using UnityEngine.UI;
	using System;

	[System.Serializable]
	public struct WorkshopUpgradeLevelInfo 
    {
		public GameObject mLevelInfoHolder;
		public Image mProgressImg;
		public Text mUpgradeLeveInfoTxt;
	}
}
