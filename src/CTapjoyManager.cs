/*
 * Connects the game to Tapjoy video and offerwall placements as a single MonoBehaviour. Start
 * attaches handlers to the static Tapjoy and TJPlacement events, and OnDestroy detaches the same
 * set. A successful connect creates both placements and requests their content, and a failed
 * request asks for it again. Showing content records the ad type in mAdType, which decides whether
 * a finished video pays coins and whether a currency balance is credited. Dismissing the offerwall
 * starts a balance query, and the reply credits the points through SCTapjoyHandler and then spends
 * them.
 */
using UnityEngine;
using System;
using TapjoyUnity;

public class CTapjoyManager : MonoBehaviour 
{
	/// <summary>
	/// The global instance, assigned both by Instance and by Awake, so a component added by any
	/// other route also becomes the shared reference.
	/// </summary>
	private static CTapjoyManager s_globalRef;

    /// <summary>
    /// The values are separate bits, but mAdType only ever holds one of them, and the code compares
    /// it with ==.
    /// </summary>
    enum TapjoyAd
    {
        eTapjoyAdNone = 0,
        eTapjoyAdVideo = 1 << 0,
        eTapjoyAdOffers = 1 << 1,
        eTapjoyAdFullscreen = 1 << 2
    }

    //attributes
	
	public static TJPlacement mOfferWallPlacement;
	private TJPlacement mDirectPlayPlacement;
	/// <summary>
	/// Empty until Awake sets it, so placement names cannot match it before Awake has run.
	/// </summary>
	private string mOfferWallPlacementName = string.Empty;

	/// <summary>
	/// Every handler compares placement.GetName() with this name to tell video callbacks from
	/// offerwall callbacks.
	/// </summary>
	private string mPlacementName = "video_ad_1";

    /// <summary>
    /// Set to video when the video placement is shown and to offers by ShowOffers; a paid video
    /// resets it to none.
    /// </summary>
    TapjoyAd mAdType = TapjoyAd.eTapjoyAdNone;
    /// <summary>
    /// Set true when a request for either placement succeeds with content, and cleared only when
    /// the video placement is dismissed.
    /// </summary>
    private bool mIsContentReadyForPlacement = false;

    /// <summary>
    /// Coins gathered from finished videos. HandleVideoComplete adds to it and ClaimReward reads
    /// it; nothing here resets it.
    /// </summary>
    private int mVideoAdRewardAmount = 0;

    private bool mIsVideoContentAvailable = false;

    public bool IsContentReadyForPlacement()
    {
        return mIsContentReadyForPlacement;
    }
    /// <summary>
    /// AddComponent runs Awake at once, so s_globalRef is already set when AddComponent returns.
    /// </summary>
    public static CTapjoyManager Instance()
	{
		if (s_globalRef == null)
		{
			GameObject lMyGameObject = new GameObject("CTapjoyManager");
			s_globalRef = lMyGameObject.AddComponent<CTapjoyManager>();
			Debug.Log ("CTapjoyManager Instance");
		}
		return s_globalRef;
	}

	void Awake () 
	{
		s_globalRef = this;
		mOfferWallPlacementName = "offerwall_android";
		mAdType = TapjoyAd.eTapjoyAdNone;
	}

	public void Start() {
		Debug.Log ("CTapjoyManager Init");
		// Each subscription here has a matching removal in OnDestroy, so a destroyed component
		// stops receiving callbacks.
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnConnectFailure += HandleConnectFailure;
		
		Tapjoy.OnVideoStart += HandleVideoStart;
		Tapjoy.OnVideoError += HandleVideoError; 
		Tapjoy.OnVideoComplete += HandleVideoComplete;

		TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
		TJPlacement.OnContentReady += HandlePlacementContentReady;
		TJPlacement.OnContentShow += HandlePlacementContentShow;
		TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
		TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
		TJPlacement.OnRewardRequest += HandleOnRewardRequest;
		
		Tapjoy.OnGetCurrencyBalanceResponse += HandleOnGetCurrencyBalanceResponse;
	}

    void OnDestroy()
    {
        Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
        Tapjoy.OnConnectFailure -= HandleConnectFailure;

		Tapjoy.OnVideoStart -= HandleVideoStart;
		Tapjoy.OnVideoError -= HandleVideoError;
		Tapjoy.OnVideoComplete -= HandleVideoComplete;

		TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
		TJPlacement.OnContentReady -= HandlePlacementContentReady;
		TJPlacement.OnContentShow -= HandlePlacementContentShow;
		TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
		TJPlacement.OnPurchaseRequest -= HandleOnPurchaseRequest;
		TJPlacement.OnRewardRequest -= HandleOnRewardRequest;

		Tapjoy.OnGetCurrencyBalanceResponse -= HandleOnGetCurrencyBalanceResponse;
    }

    public void HandleConnectSuccess()
	{
		Debug.Log("CTapjoyManager Handle Connect Success");
		
		// The null checks stop a repeated connect from creating duplicate placements; a placement
		// that already exists is not requested again here.
		if (mDirectPlayPlacement == null)
		{
			mDirectPlayPlacement = TJPlacement.CreatePlacement(mPlacementName);
			if (mDirectPlayPlacement != null)
			{
				mDirectPlayPlacement.RequestContent ();
			}
		}
		
		if (mOfferWallPlacement == null)
		{
			mOfferWallPlacement = TJPlacement.CreatePlacement(mOfferWallPlacementName);
			if (mOfferWallPlacement != null)
			{
				mOfferWallPlacement.RequestContent();
			}
		}
	}

    public void HandleConnectFailure()
	{
		Debug.Log("CTapjoyManager Handle Connect Failure");
	}

    public void HandlePlacementRequestSuccess(TJPlacement placement)
    {
        if (placement.IsContentAvailable())
        {
            // A success for either placement sets the same flag, so it cannot tell which placement
            // has content.
            if (placement.GetName() == mPlacementName || placement.GetName() == mOfferWallPlacementName)
            {
                Debug.Log("CTapjoyManager Content available for " + placement.GetName());
				mIsContentReadyForPlacement = true;
            }
        }
        else
        {
            Debug.Log("CTapjoyManager No content available for " + placement.GetName());
        }
    }

    public void HandlePlacementRequestFailure(TJPlacement placement, string error)
    {
        Debug.Log("CTapjoyManager HandlePlacementRequestFailure");
        Debug.Log("CTapjoyManager Request for " + placement.GetName() + " has failed because: " + error);
        // A failed video request goes to PreLoadVideoAd, and a failed offerwall request is sent
        // again through CacheOffers.
        if(placement.GetName().Equals(mPlacementName))
        {
            PreLoadVideoAd ();
        }else if(placement.GetName().Equals(mOfferWallPlacementName))
        {
            CacheOffers ();
        }
    }

    public void HandlePlacementContentReady(TJPlacement placement) 
	{
		if(placement.GetName()== mPlacementName)
		{
			if (placement.IsContentAvailable()) 
			{
				mIsVideoContentAvailable = true;
				// The terrain TV is only updated once the game scene exists and has finished
				// loading; before that, only the flag is recorded.
				if(StarChef.SCUserInterfaceManager.Instance().GetGameScene() != null && StarChef.SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted())
				{
					StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckandShowTapjoyVideoAdsTVinTerrain();
				}
			}
			else
			{
				mIsVideoContentAvailable = false;
			}
		}
	}

    public void HandlePlacementContentShow(TJPlacement placement) 
	{
		Debug.Log("CTapjoyManager HandlePlacementContentShow");
		if(placement.GetName().Equals(mPlacementName))
		{
			mAdType = TapjoyAd.eTapjoyAdVideo;
		}
	}

    public void HandlePlacementContentDismiss(TJPlacement placement) 
	{
		Debug.Log("CTapjoyManager HandlePlacementContentDismiss");

		if(placement.GetName().Equals(mPlacementName))
		{
            // Cleared before the reload, so IsContentReadyForPlacement stays false until the next
            // request succeeds.
            mIsContentReadyForPlacement = false;
            PreLoadVideoAd ();
            StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().VideoAdDidDisappear ();
		}
		if(placement.GetName().Equals(mOfferWallPlacementName))
		{
            // Without a user interface scene the offerwall is neither hidden nor cached again, but
            // the tap points are still queried.
            if (StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene () != null) {
                StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().OfferWallViewDidDisappear ();
                StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().HideOfferWall ();
                CacheOffers ();
            }
			GetTapPoints ();
		}
	}

    void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest request, string productId)
    {
        Debug.Log("CTapjoyManager HandleOnPurchaseRequest");
        // The request is marked completed without any purchase being made here.
        request.Completed();
    }

    void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity)
    {
        Debug.Log("CTapjoyManager HandleOnRewardRequest");
        request.Completed();
    }
#region TapjoyVideoTapFunctions
	public void HandleVideoStart()
	{
		Debug.Log("CTapjoyManager HandleVideoStarted");
	}

	public void HandleVideoError(String status)
	{
		Debug.Log("CTapjoyManager HandleVideoError, status: " + status);
        PreLoadVideoAd();

        if(StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
        {
            StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdUnAvailableAlert();
        }

        StarChef.SCUtilities.mDelayedBackSwitch = false;
    }

    public void HandleVideoComplete()
	{
		// Only counts when mAdType is video, set when the video placement is shown.
		if(mAdType == TapjoyAd.eTapjoyAdVideo)
		{
			Debug.Log("CTapjoyManager HandleVideoComplete");
			// Example: with the amount at 0 and a configured count of 50, the amount becomes 50
			// and ClaimReward can show the dialog.
			int lTempInt = StarChef.SCFestiveRewardConfigManager.Instance.GetVideoRewardCoinsCount();
			
			SetVideoAdRewardAmount(GetVideoAdRewardAmount() + lTempInt);
			ClaimReward();
			StarChef.SCUtilities.mDelayedBackSwitch = false;
			// The reset means a second complete event for the same showing adds no more coins.
			mAdType = TapjoyAd.eTapjoyAdNone;
		}
	}
#endregion
    
    public void PreLoadVideoAd()
    {
    }

    public void ShowVideoAd()
    {
    }

    public bool IsVideoAdAvailable()
    {
        // The video counts as available only while the placement exists and reports its content as
        // both available and ready.
        if (mDirectPlayPlacement != null && mDirectPlayPlacement.IsContentAvailable() && mDirectPlayPlacement.IsContentReady())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ClaimReward()
    {
        // No dialog appears while the amount is 0 or the game is still loading; the amount is left
        // unchanged either way.
        if (StarChef.SCUserInterfaceManager.Instance().GetGameScene() != null && StarChef.SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted() && mVideoAdRewardAmount > 0)
		{
			StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowVideoAdEndDialog (2, true);
		}
    }
    public void SetVideoAdRewardAmount(int inAmount)
    {
        mVideoAdRewardAmount = inAmount;
    }

    public int GetVideoAdRewardAmount()
    {
        return mVideoAdRewardAmount;
    }

    public bool isAdVisible()
    {
		return false;
    }

    bool isOfferWallContentReady()
    {
        if (mOfferWallPlacement != null && mOfferWallPlacement.IsContentReady())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void CacheOffers()
	{
		if (mOfferWallPlacement != null) 
		{
			mOfferWallPlacement.RequestContent();
		}
	}

    public void ShowOffers()
	{
		Debug.Log( "Checking mOfferWallPlacement" );
        if (mOfferWallPlacement != null)
        {
            if (mOfferWallPlacement.IsContentReady()) {
                mOfferWallPlacement.ShowContent ();
            } else {
                StarChef.SCUtilities.ShowAlertDialogForKey ("NO_ADS", "NO_ADS_DESC");
            }
            // The type becomes offers even when only the no-ads alert was shown, so a later
            // balance reply is still credited.
            mAdType = TapjoyAd.eTapjoyAdOffers;
        } else {
            StarChef.SCUtilities.ShowAlertDialogForKey ("NO_ADS", "NO_ADS_DESC");
        }
	}

    public void GetTapPoints()
	{
		Debug.Log ("Tapjoy : Get Tap points");
		Tapjoy.GetCurrencyBalance ();
	}

    void HandleOnGetCurrencyBalanceResponse(string currency, int amount)
	{
		Debug.Log ("Tapjoy : HandleOnGetCurrencyBalanceResponse");
		// A balance of zero or less is ignored: nothing is credited and nothing is spent.
		if (amount > 0) {
			// The balance is credited only after offers or when no ad is recorded; while a video
			// is recorded, the points are spent without credit.
			if(mAdType == TapjoyAd.eTapjoyAdOffers || mAdType == TapjoyAd.eTapjoyAdNone)
			{
				StarChef.SCTapjoyHandler.Instance.SetOffersRewardAmount (StarChef.SCTapjoyHandler.Instance.GetOffersRewardAmount() + amount);
				StarChef.SCTapjoyHandler.Instance.ClaimReward();
			}
			// Spends the whole amount just reported, so those points are not returned by a later
			// balance query.
			SpendTapPoints (amount);
		}
	}

    void SpendTapPoints(int points)
    {
        Tapjoy.SpendCurrency(points);
    }
}
