namespace StarChef
{
	/// <summary>
	/// The player's progress in one achievement: the count reached and whether its reward was
	/// given. It is completed once the count reaches the achievement's max count.
	/// </summary>
	public class SCUserAchievementInfo
	{
		protected string mId;
		protected int mValue;
		protected bool mHasRewarded;

		public SCUserAchievementInfo(string inId)
		{
			mId = inId;
		}

		public string GetId()
		{
			return mId;
		}

		public int GetValue()
		{
			return mValue;
		}

		public void SetValue(int inValue)
		{
			mValue = inValue;
		}

		public bool HasRewarded()
		{
			return mHasRewarded;
		}

		public void SetRewarded(bool inHasRewarded)
		{
			mHasRewarded = inHasRewarded;
		}

		/// <summary>
		/// False for an achievement the bundle does not hold.
		/// </summary>
		public bool IsCompleted()
		{
			SCAchievementInfo aInfo = SCGameCenterConfig.Instance.GetAchievementInfoWithId(mId);
			return aInfo != null && mValue >= aInfo.GetMaxCount();
		}
	}
}
