/*
 * A scroll-view cell for one backyard item that holds references to its buttons, images and
 * labels, and reports a buy click to the selection delegate it inherits along with the index it
 * was given through SetItemIndex.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace StarChef
{
    public class BackyardItemScrollViewCell : SelectableView
    {
        public Button mItemBgButton;
        public Button mItemBgSpecialButton;
        public GameObject mItemElements;
        public GameObject mItemGoodiesImage;
        public Image mItemImage;
        public GameObject mItemCoinImage;
        public Button mItemBuy;

        public Text mItemName;
        public Text mItemSoilLimit;
        public Text mItemSoilMaxLimit;
        public Text mItemGoodiesCount;
        public Text mItemBuyText;
        public Text mItemCoinsCount;
        public GameObject mItemNewIcon;
        public Text mItemUnlock;
        public Text mItemCount;
        public GameObject mCountHolder;
        public GameObject mItemSteamTable;
        public Text mItemCountCenter;
        public GameObject mItemSteamTableCenter;
        public GameObject mCountHolderCenter;
        public GameObject mMaxLimitRecahed;
        public bool mIsShowingMaxLimitText = false;

        /// <summary>
        /// Defaults to 0 until SetItemIndex is called, so a recycled or unset cell reports index 0
        /// on a buy click.
        /// </summary>
        private int mItemIndex;

        public void Awake()
        {
            // The max-limit indicator starts hidden.
            mMaxLimitRecahed.SetActive(false);

            // The new-item marker's Text is filled with the localized "NEW" string.
            mItemNewIcon.GetComponent<Text>().SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NEW", string.Empty));
        }

        public int GetItemIndex()
        {
            return mItemIndex;
        }

        public void SetItemIndex(int inIndex)
        {
            mItemIndex = inIndex;
        }

        public void OnBuyButtonClick()
        {
            // The cell and its stored index go to the inherited delegate, which decides what a buy
            // of that item does.
            mDelegate.SelectedObject(this, mItemIndex);
        }
    }
}
