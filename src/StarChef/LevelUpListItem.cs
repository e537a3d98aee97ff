/*
 * A list entry showing an image, a bonus badge, a divider and a localized "NEW" label. It reports
 * presses to its delegate: pointer down sends the item's data, and pointer up sends -1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class LevelUpListItem : SelectableView, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler
	{
		public Image 			m_ItemImage 	= null;
		public GameObject	m_BonusIcon	 	= null;
		public Text			m_BonusText		= null;
		public GameObject	m_Devider		= null;
        public Text m_NewText = null;

		/// <summary>
		/// m_ItemImage and m_NewText must be assigned before Awake runs, because both are
		/// dereferenced here.
		/// </summary>
		void Awake ()
		{
			m_ItemImage.preserveAspect = true;
            m_NewText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NEW", string.Empty));
		}

        public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (this.mDelegate != null)
            {
                this.mDelegate.SelectedObject(this.gameObject, mItemData);
            }
		}

        public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (this.mDelegate != null)
			{
				// Sends -1 in place of the item data, so the delegate can tell a release from a
				// press.
				this.mDelegate.SelectedObject(this.gameObject, -1);
			}
		}
	}
}
