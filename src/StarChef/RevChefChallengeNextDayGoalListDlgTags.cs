/*
 * Serializable struct with the same two fields as the coming-soon tag struct, declared as a
 * separate type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	[System.Serializable]
	public struct RevChefChallengeNextDayGoalListDlgTags
	{
		public Image 				mGoalItemImage;
		public StorageItemInfoPanel	mInfoPanel;
	}

}
