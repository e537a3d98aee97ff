using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A view that reports the item it shows, mItemData, to its delegate when picked.
	/// </summary>
	public class SelectableView : MonoBehaviour
	{
		public SelectableViewDelegate mDelegate;
		public object mItemData;
	}
}
