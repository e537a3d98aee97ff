using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Singleton that starts Supersonic rewarded video, tracks whether a video can be shown and turns
/// SDK callbacks into reward dialogs and terrain TV updates.
/// </summary>
public class CSuperSonicManager : MonoBehaviour {

	private static CSuperSonicManager s_globalRef;
	private bool mHasSuperSonicVideoAds;
	private bool mCanShowSuperSonicVideoAd;
	public bool mDidVideoAdEnd;

	/// <summary>
	/// Lazily creates the manager under the interface parent, adding SupersonicEvents first so the
	/// SDK has a callback receiver on the same object before this component exists.
	/// </summary>
	public static CSuperSonicManager Instance()
	{
		if (s_globalRef == null)
		{
			GameObject lInterfaceParent = InterfaceUtility.GetInterfaceUtilityParent();
			GameObject lMyGameObject = new GameObject("CSuperSonicManager");
			lMyGameObject.transform.parent = lInterfaceParent.transform;
			lMyGameObject.AddComponent<SupersonicEvents>();
			s_globalRef = lMyGameObject.AddComponent<CSuperSonicManager>();
			Debug.Log("CTapjoyManager Instance");
		}
		return s_globalRef;
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
		// Init runs from Start, so the SDK starts one frame after Instance() first creates the
		// object, not inside Instance().
		Init ();
	}

	/// <summary>
	/// This method needs to be called to Initialise the Supersonic plugin.
	/// This method should call the required Supersonic API's.
	/// </summary>
	public void Init ()
	{
		// Both flags begin false; the terrain TV stays hidden until the SDK reports availability.
		mHasSuperSonicVideoAds = false;
		mCanShowSuperSonicVideoAd = false;
		Supersonic.Agent.start();
		Supersonic.Agent.reportAppStarted ();
		SupersonicConfig.Instance.setClientSideCallbacks (true);
		string lPlayerUID = StarChef.SCUIDManager.Instance.GetUIDFromStore();
		// A missing UID or the value "0" both count as no player, and the SDK is given "NewUser"
		// as the user id instead.
		if(!string.IsNullOrEmpty(lPlayerUID) && lPlayerUID != "0")
		{
			Supersonic.Agent.initRewardedVideo(StarChef.SCDefaults.kSuperSonicAppKey, lPlayerUID);
		}else{
			Supersonic.Agent.initRewardedVideo(StarChef.SCDefaults.kSuperSonicAppKey, "NewUser");
		}
		
		// init events
		SupersonicEvents.onRewardedVideoInitSuccessEvent += RewardedVideoInitSuccessEvent;
		// Handlers are added on every Init call and never removed, so calling Init again makes
		// each callback run once more per call.
		SupersonicEvents.onRewardedVideoInitFailEvent += RewardedVideoInitFailEvent;
		SupersonicEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;	
		SupersonicEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
		SupersonicEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
		SupersonicEvents.onRewardedVideoShowFailEvent += RewardedVideoShowFailEvent;
		SupersonicEvents.onVideoAvailabilityChangedEvent += VideoAvailabilityChangedEvent;
		SupersonicEvents.onVideoStartEvent += VideoStartEvent;
		SupersonicEvents.onVideoEndEvent += VideoEndEvent;
	}
	
	/// <summary>
	/// Check the ad availability and playback valid videos ads.
	/// All the operations should be done over the main thread.
	/// </summary>
	public void CheckAndShowVideoAd()
	{
		// Does nothing until the game scene exists and has finished loading; availability reported
		// earlier is kept in mCanShowSuperSonicVideoAd and applied on a later call.
		if (StarChef.SCUserInterfaceManager.Instance ().GetGameScene () != null &&
		    StarChef.SCUserInterfaceManager.Instance ().GetGameScene ().IsGameLoadingCompleted ()) {
			if (mCanShowSuperSonicVideoAd) {
				mHasSuperSonicVideoAds = true;
				StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().CheckandShowSuperSonicAdsTVinTerrain ();
			} else {
				mHasSuperSonicVideoAds = false;
				StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().HideVideoAdTVinTerrain ();
			}
		}
	}

	/// <summary>
	/// Rewardeds the video init success event.
	/// </summary> 
	void RewardedVideoInitSuccessEvent() {
	}
	
	/// <summary>
	/// Videos the availability changed event.
	/// </summary>
	/// <param name="canShowAd">If set to <c>true</c> can show ad.</param>
	void VideoAvailabilityChangedEvent(bool canShowAd) {
		if(canShowAd)
		{
			mCanShowSuperSonicVideoAd = true;
		}else{
			mCanShowSuperSonicVideoAd = false;
		}

		// Same loading guard as CheckAndShowVideoAd, so the TV is refreshed only once the scene is
		// ready.
		if (StarChef.SCUserInterfaceManager.Instance ().GetGameScene () != null && 
		    StarChef.SCUserInterfaceManager.Instance ().GetGameScene ().IsGameLoadingCompleted ()) {
			CheckAndShowVideoAd();
		}
	}
	
	/// <summary>
	/// Rewardeds the video init fail event.
	/// </summary>
	/// <param name="error">Error.</param>
	void RewardedVideoInitFailEvent(SupersonicError error) {
		StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().HideVideoAdTVinTerrain ();
	}

	/// <summary>
	/// Videos the ad opened event.
	/// </summary>
	void RewardedVideoAdOpenedEvent() {
		// Marks a video in progress; every close, reward and failure path clears it again.
		StarChef.SCUtilities.mDelayedBackSwitch = true;
		StarChef.SCUserDetailsManager.Instance.SetClaimVideoRewardType(StarChef.eSCVideo.eSCVideoAdSuperSonic);
	}

	/// <summary>
	/// Rewardeds the ad rewarded event.
	/// </summary>
	/// <param name="ssp">Ssp.</param>
	void RewardedVideoAdRewardedEvent(SupersonicPlacement ssp) {
		StarChef.SCUtilities.mDelayedBackSwitch = false;
		// Only these two placement names grant a reward; any other placement just resets the claim
		// type below.
		if (ssp.getPlacementName ().Equals ("DefaultRewardedVideo")) {
			// The already-claimed flag, reset in showSuperSonicVideoAd, keeps a repeated reward
			// callback from showing the dialog or sending the conversion event twice.
			if (!StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().IsSuperSonicVideAdRewardAlreadyClaimed ()) {
			StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetSuperSonicVideAdRewardAlreadyClaimed (true);
			StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowVideoAdEndDialog (4, true);
			StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().DoVideoAdReleatedCleanupOperations ();
				StarChef.SCEventManager.Instance.SendSuperSonicVideoConversionEvent();
			}
		} else if (ssp.getPlacementName ().Equals ("Store_UI_Goodies")) {
			if (!StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().IsSuperSonicVideAdRewardAlreadyClaimed ()) {
				StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetSuperSonicVideAdRewardAlreadyClaimed (true);
				StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowVideoAdEndDialog (4, true);
				StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().DoVideoAdReleatedCleanupOperations ();
				StarChef.SCEventManager.Instance.SendSuperSonicVideoConversionEvent();
			}
		}
		// Runs on every reward callback, matched or not, so the claim type never stays set to
		// Supersonic.
		StarChef.SCUserDetailsManager.Instance.SetClaimVideoRewardType(StarChef.eSCVideo.eSCVideoAdNone);
	}
	
	/// <summary>
	/// Rewardeds the video show fail event.
	/// </summary>
	/// <param name="error">Error.</param>
	void RewardedVideoShowFailEvent(SupersonicError error) {
		Debug.Log("RewardedVideoShowFailEvent");
		StarChef.SCUtilities.mDelayedBackSwitch = false;
		// Shares the claimed flag with the reward path, so a failure after a reward shows no
		// second dialog; the false argument selects the no-reward form.
		if (!StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().IsSuperSonicVideAdRewardAlreadyClaimed ()) {
			StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetSuperSonicVideAdRewardAlreadyClaimed(true);
			StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowVideoAdEndDialog (4, false);
			StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().DoVideoAdReleatedCleanupOperations ();
		}
		StarChef.SCUserDetailsManager.Instance.SetClaimVideoRewardType(StarChef.eSCVideo.eSCVideoAdNone);
		
		// A failed show also marks videos unavailable until the SDK reports availability again.
		mCanShowSuperSonicVideoAd = false;
		StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().HideVideoAdTVinTerrain ();
	}
	
	/// <summary>
	/// Rewardeds the video ad closed event.
	/// </summary>
	void RewardedVideoAdClosedEvent() {
		StarChef.SCUtilities.mDelayedBackSwitch = false;
		StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().DoVideoAdReleatedCleanupOperations ();
	}
	
	/// <summary>
	/// Videos the start event.
	/// </summary>
	void VideoStartEvent() {
	}
	
	/// <summary>
	/// Videos the end event.
	/// </summary>
	void VideoEndEvent() {
		// Public flag set here and never cleared in this class; any reset must happen in the code
		// that reads it.
		mDidVideoAdEnd = true;
		StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().DoVideoAdReleatedCleanupOperations ();
	}

	/// <summary>
	/// Determines whether this instance is super sonic video avaialbity changed.
	/// </summary>
	/// <returns><c>true</c> if this instance is super sonic video avaialbity changed; otherwise, <c>false</c>.</returns>
	public bool isSuperSonicVideoAvaialbityChanged()
	{
		// Returns the last availability reported by the SDK callback, not whether it changed.
		return mCanShowSuperSonicVideoAd;
	}
	
	/// <summary>
	/// Determines whether this instance is super sonic video ad available.
	/// </summary>
	/// <returns><c>true</c> if this instance is super sonic video ad available; otherwise, <c>false</c>.</returns>
	public bool isSuperSonicVideoAdAvailable()
	{
		// Queries the SDK directly, so it can differ from the cached callback value.
		return Supersonic.Agent.isRewardedVideoAvailable ();
	}
	
	/// <summary>
	/// Shows the super sonic video ad.
	/// </summary>
	public void showSuperSonicVideoAd(string placementName){
		// The claimed flag must be cleared before the show call so this viewing's reward callback
		// is accepted.
		StarChef.SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetSuperSonicVideAdRewardAlreadyClaimed (false);
		Supersonic.Agent.showRewardedVideo (placementName);
	}
	
	/// <summary>
	/// Coroutine; shows after a 0.1 second wait without clearing the claimed flag, so a prior claim
	/// still blocks this reward.
	/// </summary>
	public IEnumerator ShowSuperSonicAdDelayed(string placementName)
	{
		yield return new WaitForSeconds(0.1f);
		Supersonic.Agent.showRewardedVideo (placementName);
	}
}
