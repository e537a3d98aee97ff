/*
 * Plain data holder of a level, a base minute, cash per minute, hour, day and week, and a type.
 */
using UnityEngine;

namespace StarChef
{
	public class SCTimeLinearInfo 
	{
		public int                          	mLevelNumber;
		public int 					 			mBaseMinute;
		public int						    	mCashForMinute;
		public int								mCashForHour;
		public int						    	mCashForDay;
		public int								mCashForWeek;	
		public SCTimeLinearType					mPType;
	}
}
