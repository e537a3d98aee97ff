using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// One cell of a scrolling list: its picture, its name, the highlight shown while it is
	/// selected, and the object it stands for.
	/// </summary>
	public class ScrollViewCell : MonoBehaviour
	{
		public Image mCellImage;
		public Text mNameText;
		public GameObject mSelectionGO;
		public object mCellObject;

		public virtual void Start()
		{
			OnCellSelected(false);
		}

		public virtual void OnCellSelected(bool highlightCell)
		{
			if (mSelectionGO != null)
			{
				mSelectionGO.SetActive(highlightCell);
			}
		}
	}
}
