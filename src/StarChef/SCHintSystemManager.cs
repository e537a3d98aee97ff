using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Counts how often each hint was shown; unlocking a plot resets the unlock-plot hint.
	/// </summary>
	public class SCHintSystemManager
	{
		private static SCHintSystemManager _instance;

		private Dictionary<SCHintSystemHintType, int> mHintCounts = new Dictionary<SCHintSystemHintType, int>();

		public static SCHintSystemManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCHintSystemManager();
			}
			return _instance;
		}

		public void ResetUnlockPlotHintCount()
		{
			mHintCounts[SCHintSystemHintType.eSCHintSystemHintTypeUnlockPlot] = 0;
		}
	}
}
