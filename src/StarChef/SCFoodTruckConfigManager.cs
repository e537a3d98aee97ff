using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The food truck's part of the chef_store_info bundle: "ft_disp_time", how many seconds the
	/// truck's stock stays on display before fresh stock comes.
	/// </summary>
	public class SCFoodTruckConfigManager
	{
		protected int mFoodTruckDisplayTime;

		private static SCFoodTruckConfigManager _instance;

		public static SCFoodTruckConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCFoodTruckConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			if (inJson != null && inJson.ContainsKey("ft_disp_time"))
			{
				mFoodTruckDisplayTime = Convert.ToInt32(inJson["ft_disp_time"]);
			}
		}

		public int GetFoodTruckDisplayTime()
		{
			return mFoodTruckDisplayTime;
		}
	}
}
