using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reminds the player to install more tables, more soil plots, or to build on terrain plots:
	/// each once a session, in that order, a table or soil reminder only once such items are
	/// unlocked at the player's level. A reminder waits until the reminder dialog has shown it.
	/// </summary>
	public class SCGameReminderManager
	{
		private static SCGameReminderManager _instance;
		protected SCGameReminderStates mStates = new SCGameReminderStates();
		protected SCGameReminderTypes mReminderToShow = SCGameReminderTypes.eSCGameReminderNone;

		public static SCGameReminderManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCGameReminderManager();
				}
				return _instance;
			}
		}

		public bool IsThereAnyReminderToShow()
		{
			return mReminderToShow != SCGameReminderTypes.eSCGameReminderNone;
		}

		public SCGameReminderTypes GetReminderTypeToShow()
		{
			return mReminderToShow;
		}

		/// <summary>
		/// Picks the next reminder not yet shown this session, when none is waiting.
		/// </summary>
		public void CheckForReminder()
		{
			if (IsThereAnyReminderToShow())
			{
				return;
			}
			int level = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			if (!mStates.mIsTableReminderShown && IsUnlocked(SCGameEntityTypes.eSCGameEntityTypeDecorative, level))
			{
				mReminderToShow = SCGameReminderTypes.eSCGameReminderInstallMoreTables;
			}
			else if (!mStates.mIsSoilReminderShown && IsUnlocked(SCGameEntityTypes.eSCGameEntityTypeFarmItems, level))
			{
				mReminderToShow = SCGameReminderTypes.eSCGameReminderInstallMoreSoilPlots;
			}
			else if (!mStates.mIsPlotReminderShown)
			{
				mReminderToShow = SCGameReminderTypes.eSCGameReminderForceContructTerrainPlots;
			}
		}

		protected bool IsUnlocked(SCGameEntityTypes inType, int inLevel)
		{
			return SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(inType, 1, inLevel).Count > 0;
		}

		/// <summary>
		/// The waiting reminder has been shown.
		/// </summary>
		public void ReminderShowComplete()
		{
			switch (mReminderToShow)
			{
				case SCGameReminderTypes.eSCGameReminderInstallMoreTables:
					mStates.mIsTableReminderShown = true;
					break;
				case SCGameReminderTypes.eSCGameReminderInstallMoreSoilPlots:
					mStates.mIsSoilReminderShown = true;
					break;
				case SCGameReminderTypes.eSCGameReminderForceContructTerrainPlots:
					mStates.mIsPlotReminderShown = true;
					break;
			}
			mReminderToShow = SCGameReminderTypes.eSCGameReminderNone;
		}
	}
}
