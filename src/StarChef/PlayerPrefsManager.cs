using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Player settings kept in the engine's preferences.
	/// </summary>
	public class PlayerPrefsManager
	{
		const string kDoubleTapRequirementKey = "double_tap_requirement";

		private static PlayerPrefsManager _instance;

		public static PlayerPrefsManager Instance()
		{
			if (_instance == null)
			{
				_instance = new PlayerPrefsManager();
			}
			return _instance;
		}

		/// <summary>
		/// Whether spending cash asks for a second tap to confirm; on until the player turns it
		/// off.
		/// </summary>
		public bool GetDoubleTapRequirementForPlayer()
		{
			return PlayerPrefs.GetInt(kDoubleTapRequirementKey, 1) != 0;
		}
	}
}
