using UnityEngine;

/// <summary>
/// The one game object that the plugin interfaces (ads, purchases, notifications, sounds) hang
/// their objects under; it is made on first use and kept across scene loads.
/// </summary>
public class InterfaceUtility
{
	private static GameObject _parent;

	public static GameObject GetInterfaceUtilityParent()
	{
		if (_parent == null)
		{
			_parent = new GameObject("InterfaceUtility");
			Object.DontDestroyOnLoad(_parent);
		}
		return _parent;
	}
}
