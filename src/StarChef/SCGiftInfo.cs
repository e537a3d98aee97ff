/*
 * Plain data holder for a gift's type, amount and maximum count per day.
 */
using UnityEngine;

namespace StarChef
{
	public class SCGiftInfo
	{
		public int                          	mGiftType;
		public int 					 			mGiftAmount;
		public int						    	mGiftMaxCountPerDay;
	}
}
