/*
 * Plain data holder for one star goal: target and achieved counts, completion and decor flags,
 * display strings, icon path and index.
 */
namespace StarChef

{
	public class SCStarGoalInfo

	{

		public bool mIsGoalComplete;

		public int  mGoalTarget;

        public int  mGoalAchieved;

        public bool mGoalIsDecor;

        public string mGoalString;

        public string mGoalSpecialString;

		public string mGoalIconPath;

        public int mGoalIndex;

		public SCStarGoalInfo()

		{

			

		}

	}

}
