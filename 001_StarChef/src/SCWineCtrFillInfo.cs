using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// How the wine counter fills at one level: the fruit and recipe ids it may take, and the
	/// percentages by which capacity, use and coin gain rise.
	/// </summary>
	public class SCWineCtrFillInfo
	{
		public List<int> mFruitList = new List<int>();
		public List<int> mRecipeList = new List<int>();
		public float mFruitCountIncRete;
		public float mRecipeCountIncRete;
		public float mFruitUseIncRete;
		public float mRecipeUseIncRete;
		public float mCoinGainIncRate;

		/// <summary>
		/// Reads "fruits" and "recipes" (id lists) and the percentages "fruit_count_inc",
		/// "recipe_count_inc", "fruit_use_inc", "recipe_use_inc" and "coin_gain_inc"; what is
		/// missing stays empty or 0.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			mFruitList = GetIds(inJson, "fruits");
			mRecipeList = GetIds(inJson, "recipes");
			mFruitCountIncRete = GetFloat(inJson, "fruit_count_inc");
			mRecipeCountIncRete = GetFloat(inJson, "recipe_count_inc");
			mFruitUseIncRete = GetFloat(inJson, "fruit_use_inc");
			mRecipeUseIncRete = GetFloat(inJson, "recipe_use_inc");
			mCoinGainIncRate = GetFloat(inJson, "coin_gain_inc");
		}

		static float GetFloat(Dictionary<string, object> inJson, string inKey)
		{
			return (inJson != null && inJson.ContainsKey(inKey)) ? Convert.ToSingle(inJson[inKey]) : 0f;
		}

		static List<int> GetIds(Dictionary<string, object> inJson, string inKey)
		{
			List<int> ids = new List<int>();
			List<object> values = (inJson != null && inJson.ContainsKey(inKey)) ? (inJson[inKey] as List<object>) : null;
			if (values != null)
			{
				foreach (object value in values)
				{
					ids.Add(Convert.ToInt32(value));
				}
			}
			return ids;
		}
	}
}
