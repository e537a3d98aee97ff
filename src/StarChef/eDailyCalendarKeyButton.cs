/*
 * Numbers four daily calendar key buttons from 0 to 3, so each value can serve directly as a
 * zero-based index.
 */
using UnityEngine;

namespace StarChef
{
	public enum eDailyCalendarKeyButton
	{
		eDailyCalendarSceneKeyButtonButton1 =0, 
		eDailyCalendarSceneKeyButtonButton2 =1,
		eDailyCalendarSceneKeyButtonButton3 =2,
		eDailyCalendarSceneKeyButtonButton4 =3,
	}
}
