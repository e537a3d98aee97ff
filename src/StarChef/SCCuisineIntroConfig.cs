using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The dialog that introduces a cuisine the first time one of its recipes comes up: its
	/// texts, chef and food images and the recipes it shows. Read from {"id", "hdr", "desc1",
	/// "desc2", "chef", "food", "recipes": [recipe ids]}.
	/// </summary>
	public class SCCuisineIntroConfig
	{
		protected Dictionary<string, object> mJson;

		public SCCuisineIntroConfig(Dictionary<string, object> inJson)
		{
			mJson = inJson;
		}

		string GetString(string inKey)
		{
			return mJson.ContainsKey(inKey) ? Convert.ToString(mJson[inKey]) : string.Empty;
		}

		public int GetCuisineIntroId()
		{
			return Convert.ToInt32(mJson["id"]);
		}

		public string GetCuisineIntroDialogHeader()
		{
			return GetString("hdr");
		}

		public string GetCuisineIntroDialogDesc1()
		{
			return GetString("desc1");
		}

		public string GetCuisineIntroDialogDesc2()
		{
			return GetString("desc2");
		}

		public string GetCuisineIntroDialogChef()
		{
			return GetString("chef");
		}

		public string GetCuisineIntroDialogFoodImage()
		{
			return GetString("food");
		}

		public List<int> GetCuisineIntroDialogRecipes()
		{
			List<int> aRecipes = new List<int>();
			List<object> aList = mJson.ContainsKey("recipes") ? mJson["recipes"] as List<object> : null;
			if (aList != null)
			{
				foreach (object aId in aList)
				{
					aRecipes.Add(Convert.ToInt32(aId));
				}
			}
			return aRecipes;
		}
	}
}
