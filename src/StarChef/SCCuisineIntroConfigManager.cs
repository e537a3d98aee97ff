using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads the cuisine_dialogs bundle: a list of cuisine intro dialogs.
	/// </summary>
	public class SCCuisineIntroConfigManager
	{
		protected List<SCCuisineIntroConfig> mConfigs = new List<SCCuisineIntroConfig>();

		private static SCCuisineIntroConfigManager _instance;

		public static SCCuisineIntroConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCCuisineIntroConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(List<object> inJson)
		{
			mConfigs.Clear();
			foreach (object aEntry in inJson)
			{
				mConfigs.Add(new SCCuisineIntroConfig((Dictionary<string, object>)aEntry));
			}
		}

		/// <summary>
		/// The intro whose recipes include the recipe, or null.
		/// </summary>
		public SCCuisineIntroConfig GetCuisineIntroForRecipeId(uint inRecipeId)
		{
			return mConfigs.Find(aConfig => aConfig.GetCuisineIntroDialogRecipes().Contains((int)inRecipeId));
		}
	}
}
