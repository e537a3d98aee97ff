/*
 * Holds the scene references for one trainee card, covering name, target level, badges, training
 * cost, remaining time, speed-up and offer display, and Unity serializes it for Inspector wiring.
 * It is a struct, so a copy taken from an array element or property stands apart from the stored
 * value. A position written into such a copy is lost unless the copy is stored back.
 */
namespace StarChef
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;

    [System.Serializable]
    public struct TraineeLevelInfo
    {
        public Text mTraineeNameTxt;
        public Text mTrainToLevelTxt;
        public GameObject mBadgesHolderGO;
        public GameObject[] mBadgeMedals;
        public Image mTraineeImg;
        public GameObject mReadyToTrainHolder;
        public Text mCoinsTxt;
        public Image mCurrencyImg;
        public Text mTutFreeTxt;
        public GameObject mSpeedUpToTrainHolder;
        public Text mRemTimeTxt;
        public Button mSpeedUpBtn;
        public Text mSpeedUpCashTxt;
        public Text mFreeSpeedUpTxt;
        public Text mTrainingCompletedTxt;
        public GameObject mOfferDetailHolder;
        public Text mOfferOriginalCoinsTxt;
        public Image mOfferCurrencyImg;
        public RectTransform mOfferStrikeImgTrans;
        public GameObject mOfferDetailCoinsPosHolder;
        public GameObject mProfilePicAnimGO;

        /// <summary>
        /// Unity serializes this field but does not show it in the Inspector, so its value comes
        /// from code or the serialized default.
        /// </summary>
        [HideInInspector]
        public Vector3 mReadyToTrainHolderOriginalPos;
        [HideInInspector]
        public Vector3 mTraineeImgOriginalPos;
    }
}
