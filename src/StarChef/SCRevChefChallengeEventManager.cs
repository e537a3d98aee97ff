namespace StarChef
{
	/// <summary>
	/// The chef challenge event's free skip or speed-up reward: how many the player was given
	/// and how many are used. Nothing is free unless the challenge has given some.
	/// </summary>
	public class SCRevChefChallengeEventManager
	{
		protected int mFreeSkipOrSpeedupRewardCount;
		protected int mFreeSkipOrSpeedupCount;

		private static SCRevChefChallengeEventManager _instance;

		public static SCRevChefChallengeEventManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCRevChefChallengeEventManager();
			}
			return _instance;
		}

		public bool IsEnabledRewardFreeSkipOrSpeedup()
		{
			return mFreeSkipOrSpeedupCount < mFreeSkipOrSpeedupRewardCount;
		}

		public void AddToFreeSkipOrSpeedupCount()
		{
			mFreeSkipOrSpeedupCount++;
		}
	}
}
