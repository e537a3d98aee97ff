using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The player's VIP benefits, from the config of their VIP level, and the money back some
	/// benefits give: a share of what was spent, shown as a collectible a moment later.
	/// </summary>
	public class SCVIPManager
	{
		protected const float kRewardDelay = 1.0f;

		private static SCVIPManager _instance;
		protected uint mRewardEntityId;
		protected int mRewardAmount;

		public static SCVIPManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCVIPManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// The value of the benefit at the player's VIP level; 0 without one.
		/// </summary>
		public int GetCurrentVIPBenefit(SCVIPBenefit inBenefit)
		{
			SCVIPLevelConfig config = SCVIPConfigManager.Instance().GetVIPLevelConfigWithLevel(SCUserDetailsManager.Instance.GetVIPLevel());
			return config != null ? config.GetBenefit().GetValue(inBenefit) : 0;
		}

		public bool IsBenefitAvailable(SCVIPBenefit inBenefit)
		{
			return GetCurrentVIPBenefit(inBenefit) > 0;
		}

		/// <summary>
		/// inPercent of inSpent, rounded down: 20 of 150 gives 30.
		/// </summary>
		public int GetMoneyBackValue(int inPercent, int inSpent)
		{
			return inSpent * inPercent / 100;
		}

		/// <summary>
		/// After a moment, shows inAmount of the collectible inEntityId as collected.
		/// </summary>
		public void SetAndShowVIPRewardAfterDelay(uint inEntityId, int inAmount)
		{
			if (inAmount > 0)
			{
				mRewardEntityId = inEntityId;
				mRewardAmount = inAmount;
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(ShowVIPReward), this, kRewardDelay);
			}
		}

		public void ShowVIPReward()
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCollectibleCollectedDialog(mRewardEntityId, mRewardAmount, false, false, 3);
			mRewardAmount = 0;
		}
	}
}
