using UnityEngine;

#region USED_CLASSES

namespace StarChef
{
	/// <summary>
	/// Star chef daily calendar scene types.
	/// </summary>
	public enum SCDailyCalendarSceneType
	{	
		/// <summary>
		/// Values start at zero and run in order, so zero is the default value of a field of this
		/// type.
		/// </summary>
		eSCSceneTypeRedeemRewardScene = 0,
		
		eSCSceneTypeGoalScene = 1,
		
		eSCSceneTypeGoalSceneTutorial = 2,
		
		eSCSceneTypeCalendarScene = 3
	}	
}

#endregion
