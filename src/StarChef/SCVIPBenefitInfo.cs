using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The benefits of a VIP level: the value of each SCVIPBenefit it gives (a percentage, or 1
	/// for a yes/no benefit); a benefit it does not list is worth 0.
	/// </summary>
	public class SCVIPBenefitInfo
	{
		protected Dictionary<int, int> mValues = new Dictionary<int, int>();

		public int GetValue(SCVIPBenefit inBenefit)
		{
			int value;
			return mValues.TryGetValue((int)inBenefit, out value) ? value : 0;
		}

		public bool IsBenefitUnlimitedVIPTimeAvailable()
		{
			return GetValue(SCVIPBenefit.mUnlimitedVIPTime) > 0;
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mValues.Clear();
			if (inJson != null)
			{
				foreach (KeyValuePair<string, object> pair in inJson)
				{
					mValues[Convert.ToInt32(pair.Key)] = Convert.ToInt32(pair.Value);
				}
			}
		}
	}
}
