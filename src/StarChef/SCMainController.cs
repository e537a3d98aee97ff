using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The game's controller object, made once at start-up under the interface parent so that it
	/// lives as long as the game.
	/// </summary>
	public class SCMainController : MonoBehaviour
	{
		private static SCMainController _instance;

		public static SCMainController Instance()
		{
			if (_instance == null)
			{
				GameObject controllerObject = new GameObject("SCMainController");
				controllerObject.transform.parent = InterfaceUtility.GetInterfaceUtilityParent().transform;
				_instance = controllerObject.AddComponent<SCMainController>();
			}
			return _instance;
		}
	}
}
