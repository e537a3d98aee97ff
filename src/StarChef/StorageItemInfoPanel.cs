using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The info panel of a storage item, placed by its view.
	/// </summary>
	public class StorageItemInfoPanel : MonoBehaviour
	{
	}
}
