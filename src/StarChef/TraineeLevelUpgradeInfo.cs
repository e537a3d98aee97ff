/*
 * Holds the scene references for one trainee upgrade panel: level and benefit texts, bonus and
 * required time, upgrade and hire buttons, busy state, and offer strike-through elements. Unity
 * serializes it for Inspector wiring.
 */
namespace StarChef
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;

    [System.Serializable]
    public struct TraineeLevelUpgradeInfo
    {
        public Text mTraineeNameTxt;
        public Text mTrainToLevelTxt;
        public Text mUpgradeBenifitTxt;
        /// <summary>
        /// One benefit block is kept for the first level and a second for levels above it, so code
        /// picks one by level.
        /// </summary>
        public TraineeBenifitInfo m1stLevelBenifitInfo;
        public TraineeBenifitInfo mAbove1stLevelBenifitInfo;
        public Text mBonusTxt;
        public Text mRequiredUpgradeTimeTxt;
        public GameObject mUpgradeBtn;
        public Image mUpgradeCurrencyImg;
        public Image mChefHatImg;
        public Text mAmtToUpgradeBtnTxt;
        public Text mUpgradeEligiblityTxt;
        public Image mTraineeImg;
        public GameObject mHireBtn;
        public Text mHireBtnTxt;
        public Text mIsBusyTxt;
        public Text mOfferOriginalTimeTxt;
        public Image mOfferCurrencyImg;
        public RectTransform mOfferStrikeImgTrans;
        public GameObject mOfferRequiredUpgradeTimePosHolder;

        /// <summary>
        /// Hidden from the Inspector, so its value comes from code; a struct copy must be written
        /// back for the value to persist.
        /// </summary>
        [HideInInspector]
        public Vector3 mRequiredUpgradeTimeOriginalPos;
    }
}
