/*
 * A dialog scene that holds one reward info object through its setter and getter, with an
 * overridable UpdateUI hook that does nothing here.
 */
using UnityEngine;

namespace StarChef
{
	public class SCRewardDialog : SCDialogScene 
	{
		private SCRewardInfo	mRewardInfo;
		public 	SCRewardDialog()
		{
			mRewardInfo = null;
		}
		
		public virtual void UpdateUI()
		{
			
		}
		
		public void SetRewardInfo(SCRewardInfo inRewardInfo)
		{
			mRewardInfo = inRewardInfo;
		}
		
		public SCRewardInfo GetRewardInfo()
		{
			return mRewardInfo;
		}
	}
}
