/*
 * Decides when in-game native ads are requested, refreshed and shown, and keeps the ad-bearing
 * world objects in step with what has loaded. One shared instance registers itself as the Facebook
 * handler's native ad delegate, so load and click callbacks come back to it. CacheNativeAds is the
 * main pass: it walks the ad placement configs in random order and sends each one to in-world
 * caching or to interstitial caching. It then calls CheckAndShowNativeAds, which puts loaded
 * textures onto billboards, buildings and small boards. Per-user records hold the last request
 * time, the last view time and the day and hour show counts. Caching reads and writes the request
 * time, and showing an interstitial writes the view time and the counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Neuron;


namespace StarChef
{
	public class SCAdManager : CFacebookNativeAdDelegate, CIMNativeAdDelegate
	{
		/// <summary>
		/// Registration happens here, in the constructor, and the static field below builds the
		/// instance no later than the first read of Instance, so callbacks are wired from that
		/// point on.
		/// </summary>
		public SCAdManager() {
			CFacebookHandler.SharedManager().SetNativeAdDelegate(this);
		}
		
		private static readonly SCAdManager instance = new SCAdManager();

		public static SCAdManager Instance {
			get {
				return instance;
			}
		}
	
        /// <summary>
        /// Finalization undoes the constructor's registration by clearing the handler's delegate.
        /// </summary>
        ~SCAdManager()
		{
			CFacebookHandler.SharedManager().SetNativeAdDelegate(null);
		}

        #region Caching & showing native ads.
        /// <summary>
        /// Native ad work needs both the global config switch and a minimum player level. For
        /// example, with the level set to 5, a level 4 player gets false even when the switch is
        /// on.
        /// </summary>
        public bool IsNativeAdsEnabled()
        {
            return SCGameVariablesConfigManager.Instance().IsNativeAdEnabled() && SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= SCGameVariablesConfigManager.Instance().GetNativeAdLevel();
        }

		/// <summary>
		/// Starts from the configured request limit and takes one off for each user record whose
		/// last request falls within the request interval of now, stopping at zero. Example: limit
		/// 3, interval 600, records requested 100 and 900 units ago give 3 - 1 = 2. A result above
		/// zero lets the caching methods send another request.
		/// </summary>
		public int GetFBNativeAdRequestCount()
		{
			List<SCUserNativeAdInfo> userNativeAdInfos = SCUserDetailsManager.Instance.GetUserNativeAdInfos();
			int reqCount = SCGameVariablesConfigManager.Instance().GetFBNativeAdRequestLimit();
			double timeNow = SCGameTimeManager.Instance().GetCurrentTime();
			for (int i = 0; i < userNativeAdInfos.Count && (reqCount > 0); i++)
			{
				// Abs makes the gap count the same whether the stored time is before or after now.
				double elapsedTime = Mathf.Abs((float)timeNow - (float)userNativeAdInfos[i].GetFBADRequestTime());
				if (elapsedTime <= SCGameVariablesConfigManager.Instance().GetFBNativeAdRequestInterval())
				{
					reqCount--;
				}
			}
			return reqCount;
		}

		public int GetIMNativeAdRequestCount()
		{
			return 0;
		}

		public int GetMPNativeAdRequestCount()
		{
			return 0;
		}

		/// <summary>
		/// Compares the calendar day of now with the stored request time. CanShowFbInterstitial
		/// uses this to decide when the daily show counter starts over.
		/// </summary>
		public bool IsSameDayOfAdShow(SCUserNativeAdInfo inNativeAdInfo)
		{
			double timeNow = SCGameTimeManager.Instance().GetCurrentTime();
			return SCUtilities.IsSameDay(timeNow, inNativeAdInfo.GetFBADRequestTime());
		}

		/// <summary>
		/// This is a rolling window on the last view time, not a clock hour. Views 3599 units apart
		/// count as the same hour; views 3600 units apart do not.
		/// </summary>
		public bool IsSameHourOfAdShow(SCUserNativeAdInfo inNativeAdInfo)
		{
			bool isSame = false;
			double timeNow = SCGameTimeManager.Instance().GetCurrentTime();
			double elapsedTime = Mathf.Abs((float)timeNow - (float)inNativeAdInfo.GetFBADViewTime());
			if (elapsedTime < 3600)
			{
				isSame = true;
			}
			return isSame;
		}

		/// <summary>
		/// Returns false for a null config. Once the day or hour window has passed, that counter is
		/// zeroed in the user record, so the next show counts from one. The result is true only
		/// while both counts are below the config limits. For example, limits of 3 per day and 1
		/// per hour with counts 2 and 0 give true; counts 2 and 1 give false.
		/// </summary>
		public bool CanShowFbInterstitial(SCNativeAdInfo inNativeAdInfo)
		{
			bool canShowInterstitial = false;
			if (inNativeAdInfo != null)
			{
				int maxCountPerDay = inNativeAdInfo.GetCountPerDayLmt();
				int maxCountPerHour = inNativeAdInfo.GetCountPerHourLmt();
				SCUserNativeAdInfo userNativeAdInfo = SCUserDetailsManager.Instance.GetUserNativeAdInfoWithId(inNativeAdInfo.GetId());
				int adCountPerDay = userNativeAdInfo.GetCmpltdCntPerDay();
				int adCountPerHour = userNativeAdInfo.GetCmpltdCntPerHr();
				if (!IsSameDayOfAdShow(userNativeAdInfo))
				{
					userNativeAdInfo.SetCmpltdCntPerDay(0);
				}
				if (!IsSameHourOfAdShow(userNativeAdInfo))
				{
					userNativeAdInfo.SetCmpltdCntPerHr(0);
				}
				if (adCountPerDay < maxCountPerDay && adCountPerHour < maxCountPerHour)
				{
					canShowInterstitial = true;
				}
			}
			return canShowInterstitial;
		}

		/// <summary>
		/// The daily cap is checked first. After that, the global switch, the config's own enable
		/// flag, the day and hour caps and a loaded ad for the placement must all hold.
		/// </summary>
		public bool CanShowFbAdAsInterstitial(SCNativeAdInfo inNativeAdInfo) {
			bool isEnabled = false;
			SCUserNativeAdInfo userNativeAdInfo = SCUserDetailsManager.Instance.GetUserNativeAdInfoWithId(inNativeAdInfo.GetId());
			if (userNativeAdInfo.GetCmpltdCntPerDay() < inNativeAdInfo.GetCountPerDayLmt())
			{
				bool isInterstitialGenerallyEnabled = IsNativeAdsEnabled();
				bool isSpecificInterstitialEnabled = inNativeAdInfo != null && inNativeAdInfo.IsEnabled();
				bool isInterstitialCountValid = CanShowFbInterstitial(inNativeAdInfo);
				bool isAdLoaded = CFacebookHandler.SharedManager().IsNativeAdLoaded(inNativeAdInfo.GetPlacementId());
				
				isEnabled = isInterstitialGenerallyEnabled && isSpecificInterstitialEnabled && isInterstitialCountValid && isAdLoaded;
			}
			return isEnabled;
		}
		
		/// <summary>
		/// inId is a native ad config id. It is used to find the config and the matching user
		/// record, and nothing is shown unless CanShowFbAdAsInterstitial agrees.
		/// </summary>
		public void ShowFBInterstitialWithPlacement(int inId) {
			SCNativeAdInfo nativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithId(inId);
			if (nativeAdInfo != null) {
				if (Instance.CanShowFbAdAsInterstitial(nativeAdInfo)) {
                    SCUserNativeAdInfo userNativeAdInfo = SCUserDetailsManager.Instance.GetUserNativeAdInfoWithId(inId);
                    Instance.ShowFacebookNativeAdView(nativeAdInfo);
				}
			}
		}
		
		/// <summary>
		/// Keeps one fresh ad loaded for an interstitial placement. It drops a loaded ad once it is
		/// older than the refresh interval, then requests a new one if the caps, the request budget
		/// and the request interval allow it.
		/// </summary>
		public void CacheFBInterstitial(SCNativeAdInfo inNativeAdInfo)
		{
			if (inNativeAdInfo != null && inNativeAdInfo.IsEnabled()) {
				double timeNow = SCGameTimeManager.Instance().GetCurrentTime();
				SCUserNativeAdInfo userNativeAdInfo = SCUserDetailsManager.Instance.GetUserNativeAdInfoWithId(inNativeAdInfo.GetId());
				if (userNativeAdInfo == null) {
					return;
				}
				// Time since the last request, worked out once before any unload, so the same call
				// can unload and then request again. Example: refresh interval 3600, request
				// interval 60, last request 4000 ago. The ad is unloaded, and since nothing is now
				// loaded and 4000 >= 60, a new load starts.
				double elapsedTime = Mathf.Abs((float)timeNow - (float)userNativeAdInfo.GetFBADRequestTime());
				CFBNativeAd nativeAd = CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId());
				if (nativeAd != null && elapsedTime >= SCGameVariablesConfigManager.Instance().GetFBNativeAdRefreshInterval()) {
					CFacebookHandler.SharedManager().UnloadNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId());
				}
				// A request goes out only when no load is in flight and no ad is held for the
				// placement. This avoids duplicate requests for one placement.
				if (!CFacebookHandler.SharedManager().IsLoadingNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId()) && CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId()) == null && CanShowFbInterstitial(inNativeAdInfo) && GetFBNativeAdRequestCount() > 0 && elapsedTime >= SCGameVariablesConfigManager.Instance().GetFBNativeAdRequestInterval()) {
					CFacebookHandler.SharedManager().LoadNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId());
					// The request time is stamped when the request is sent, not when the load
					// finishes. The request interval and the request budget therefore count from
					// this moment even if the load fails.
					userNativeAdInfo.SetFBADRequestTime(timeNow);
				}
			}
	    } // CacheFBInterstitial()
        
        /// <summary>
        /// Does nothing unless an ad is loaded for the placement. After opening the dialog, it
        /// stamps the view time and raises the day and hour counters that CanShowFbInterstitial
        /// checks against the limits.
        /// </summary>
        public void ShowFacebookNativeAdView(SCNativeAdInfo inNativeAdInfo)
		{
			if (CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId()) != null)
			{
				ShowFBNativeAdView(inNativeAdInfo.GetPlacementId());
                SCUserNativeAdInfo userNativeAdInfo = SCUserDetailsManager.Instance.GetUserNativeAdInfoWithId(inNativeAdInfo.GetId());
                userNativeAdInfo.SetFBADViewTime(SCGameTimeManager.Instance().GetCurrentTime());
                userNativeAdInfo.SetCmpltdCntPerDay(userNativeAdInfo.GetCmpltdCntPerDay() + 1);
                userNativeAdInfo.SetCmpltdCntPerHr(userNativeAdInfo.GetCmpltdCntPerHr() + 1);
			}
		}

		/// <summary>
		/// True only when native ads are on globally, the config exists and is enabled, and its
		/// placement has a loaded ad.
		/// </summary>
		public bool CanShowNativeAd(SCNativeAdInfo inNativeAdInfo) {
			bool isInterstitialReady = false;
			bool isNativeAdsEnabled = IsNativeAdsEnabled();
			if (isNativeAdsEnabled) {
				if (inNativeAdInfo != null)
				{
					isInterstitialReady = CFacebookHandler.SharedManager().IsNativeAdLoaded(inNativeAdInfo.GetPlacementId());
				}
			}
			return isNativeAdsEnabled && inNativeAdInfo != null && inNativeAdInfo.IsEnabled() && isInterstitialReady;
		}

		/// <summary>
		/// Ads are not swapped while the store or recipe inventory dialog is open, or while any
		/// native ad is on screen.
		/// </summary>
		public bool CanUnloadNativeAds() {
			return !SCDialogManager.Instance.DoesDialogExists(SCDialogIdKey.store_dialog) &&
				   !SCDialogManager.Instance.DoesDialogExists(SCDialogIdKey.recipe_inventory_dialog) &&
				   !CFacebookHandler.SharedManager().IsAnyNativeAdVisible();
		}
		
		/// <summary>
		/// Caches an in-world placement. Unlike CacheFBInterstitial, it has no show caps, and
		/// unloading a stale ad also waits for CanUnloadNativeAds.
		/// </summary>
		public void CacheNativeAd(SCNativeAdInfo inNativeAdInfo)
		{
			if (inNativeAdInfo != null && inNativeAdInfo.IsEnabled())
			{
				double timeNow = SCGameTimeManager.Instance().GetCurrentTime();
				SCUserNativeAdInfo userNativeAdInfo = SCUserDetailsManager.Instance.GetUserNativeAdInfoWithId(inNativeAdInfo.GetId());
				if (userNativeAdInfo == null) {
					return;
				}
				double elapsedTime = Mathf.Abs((float)timeNow - (float)userNativeAdInfo.GetFBADRequestTime());
				if (CanUnloadNativeAds()) {
					CFBNativeAd nativeAd = CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId());
					if (nativeAd != null && elapsedTime >= SCGameVariablesConfigManager.Instance().GetFBNativeAdRefreshInterval()) {
						CFacebookHandler.SharedManager().UnloadNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId());
					} // if (nativeAd != null ...
				} // if (CanUnloadNativeAds()) 
				// Providers are tried in the config's order until one request is sent. Only the
				// Facebook type acts; any other type falls to default, so a config listing only
				// other types never requests.
				if (!CFacebookHandler.SharedManager().IsLoadingNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId()) && CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId()) == null) {
					bool isNativeAdCached = false;
					int adTypesCount = inNativeAdInfo.GetAdTypes().Count;
					for (int adTypesIdx = 0; adTypesIdx < adTypesCount && !isNativeAdCached; adTypesIdx++) {
						SCNativeAdType adProvider = inNativeAdInfo.GetAdTypes()[adTypesIdx];
						switch (adProvider)
						{
							case SCNativeAdType.eSCNativeAdTypeFacebook:
							{
                                if (GetFBNativeAdRequestCount() > 0 && elapsedTime >= SCGameVariablesConfigManager.Instance().GetFBNativeAdRequestInterval()) {
									CFacebookHandler.SharedManager().LoadNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId());
									userNativeAdInfo.SetFBADRequestTime(timeNow);
									isNativeAdCached = true;
								}
								break;
							}
							default:
							break;
						} // switch (adProvider)
					} // for (int adTypesIdx = ...
				}
			}
		} // CacheNativeAd()

		/// <summary>
		/// Runs only while native ads are enabled. After the configs are dispatched, the world
		/// objects are refreshed even if no new request went out.
		/// </summary>
		public void CacheNativeAds() {
			if (IsNativeAdsEnabled()) {
				List<SCNativeAdInfo> nativeAdInfoList = SCAdConfigManager.Instance.GetNativeAdInfos();
				// Shuffles the list returned by the config manager in place, so the order in which
				// placements are tried changes from pass to pass.
				random_shuffle<SCNativeAdInfo>(nativeAdInfoList);
				for (int i = 0; i < nativeAdInfoList.Count; i++)
				{
					SCNativeAdInfo nativeAdInfo = nativeAdInfoList[i];
					if (nativeAdInfo != null)
					{
						// Both limits negative marks an uncapped in-world placement, for example
						// -1 and -1. Any non-negative limit, for example 3 and -1, is treated as
						// an interstitial, and it is cached only if the user may see interstitial
						// ads.
						if (nativeAdInfo.GetCountPerDayLmt() < 0 && nativeAdInfo.GetCountPerHourLmt() < 0)
						{
							CacheNativeAd(nativeAdInfo);
						}
						else
						if (SCUserDetailsManager.Instance.CanShowFbInterstitialAds())
						{
							CacheFBInterstitial(nativeAdInfo);
						}
					}
				}
				CheckAndShowNativeAds();
			} // if (IsNativeAdsEnabled())
		}
		
		/// <summary>
		/// Prepares every billboard, building and small-board ad object before any ad is shown. For
		/// each one it sets the sponsored text style, hides the ad parts, tags the icon with its
		/// entity kind, clears the icon and mirrors or skews the text to match the object's facing.
		/// </summary>
		public void SetupNativeAds() {
			List<SCGameObject> fbNativeAdBillboardList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdFBNAdBillboard);
			List<SCGameObject> fbNativeAdBuildingList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdFBNAdBuilding);
			List<SCGameObject> fbNativeAdSmallBoardList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdFBNAdSmallBoard);
			List<SCGameObject> totalAdObjectsList = new List<SCGameObject>();
			totalAdObjectsList.AddRange(fbNativeAdBillboardList);
			totalAdObjectsList.AddRange(fbNativeAdBuildingList);
			totalAdObjectsList.AddRange(fbNativeAdSmallBoardList);
			foreach (SCGameObject gameObj in totalAdObjectsList)
			{
				SCGameObject gameObject = gameObj;
				SCGameEntity gameEntity = gameObj.GetGameEntityRef();
				CRenderElement renderElement = gameObj.GetRenderElementRef();
				if (renderElement != null)
				{
					CRenderElement iconSlot = null;
					CTextImageElement txtSlot = null;
					List<CRenderElement> sponsoredTxtSlots = new List<CRenderElement>();
					switch (gameEntity.GetEntityID())
					{
					case (uint)SCGameEntityId.eSCGameEntityIdFBNAdBillboard:
						txtSlot = renderElement.ChildWithTag<CTextImageElement>(SCRenderTag.ad_title_description, true);
						SCTextConfigManager.Instance().ApplyConfigToTextElement(txtSlot, "fnad_bll_brd_spnsd");
						txtSlot.SetShouldDisplayAsTexImage(false);
						iconSlot = renderElement.ChildWithTag(SCRenderTag.native_ad_icon);
						// The billboard and small board hide their whole element until an ad is
						// available. The building stays visible with the plain house sprite and
						// hides only its text and icon; CheckAndShowNativeAds later swaps the
						// sprite.
						renderElement.SetIsVisible(false);
						SCNativeAdIcon scCoverImage = renderElement.ChildWithTag<SCNativeAdIcon>(SCRenderTag.native_ad_icon, true);
						scCoverImage.SetGameEntityId(SCGameEntityId.eSCGameEntityIdFBNAdBillboard);
						sponsoredTxtSlots.Add(txtSlot.renderElement);
						sponsoredTxtSlots.Add(iconSlot);
					break;
					case (uint)SCGameEntityId.eSCGameEntityIdFBNAdBuilding:
						CRenderElement skewSlot = renderElement.ChildWithTag(SCRenderTag.indicator_4);
						skewSlot.SetGraphics(SCUtilities.GetStringArray("assets/images/terrain/house_0001.png", null));
						txtSlot = renderElement.ChildWithTag<CTextImageElement>(SCRenderTag.ad_title_sponsored, true);
						SCTextConfigManager.Instance().ApplyConfigToTextElement(txtSlot, "fnad_bldn_spnsd");
						txtSlot.renderElement.SetIsVisible(false);
						txtSlot.SetShouldDisplayAsTexImage(false);
						iconSlot = renderElement.ChildWithTag(SCRenderTag.native_ad_building_icon);
						iconSlot.SetIsVisible(false);
						SCNativeAdIcon scBuildingIcon = renderElement.ChildWithTag<SCNativeAdIcon>(SCRenderTag.native_ad_building_icon, true);
						scBuildingIcon.SetGameEntityId(SCGameEntityId.eSCGameEntityIdFBNAdBuilding);
						sponsoredTxtSlots.Add(txtSlot.renderElement);
						sponsoredTxtSlots.Add(iconSlot);
					break;
					case (uint)SCGameEntityId.eSCGameEntityIdFBNAdSmallBoard:
						txtSlot = renderElement.ChildWithTag<CTextImageElement>(SCRenderTag.ad_title_description2, true).gameObject.GetComponent<CTextImageElement>();
						SCTextConfigManager.Instance().ApplyConfigToTextElement(txtSlot, "fnad_sml_brd_spnsd");
						txtSlot.SetShouldDisplayAsTexImage(false);
						iconSlot = renderElement.ChildWithTag(SCRenderTag.native_ad_icon1);
						renderElement.SetIsVisible(false);
						SCNativeAdIcon scSmallBoardIcon = renderElement.ChildWithTag<SCNativeAdIcon>(SCRenderTag.native_ad_icon1, true);
						scSmallBoardIcon.SetGameEntityId(SCGameEntityId.eSCGameEntityIdFBNAdSmallBoard);
						sponsoredTxtSlots.Add(txtSlot.renderElement);
						sponsoredTxtSlots.Add(iconSlot);
					break;
					default:
					break;
					} // switch (gameEntity.GetEntityID())
					// Clearing graphics and rotation leaves no earlier ad image on the icon before
					// a new texture arrives.
					if (iconSlot != null) {
						iconSlot.ClearGraphics();
						iconSlot.SetRotationAngle(0);
					}

					for (int txtSlotIndex = 0; txtSlotIndex < sponsoredTxtSlots.Count; txtSlotIndex++) {
						CRenderElement txtSlot2 = sponsoredTxtSlots[txtSlotIndex];
						// Each call negates the x scale of a flipped object again. Running setup
						// twice on the same flipped object therefore restores the unmirrored
						// scale.
						if (gameObject.GetIsObjectFlipped()) {
							CPoint scale = txtSlot2.GetScaleValue();
							scale.x = -scale.x;
							txtSlot2.SetScaleValue(scale);
							// The building's animation choice runs the opposite way from the other
							// two kinds. A flipped building gets skewed_text, and an unflipped one
							// gets skewed_text_flip.
							if (gameEntity.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdFBNAdBuilding)
							{
								SCSchemaManager.Instance.LoadGuideAnimationForElement(txtSlot2, @"guide/skewed_text");
							}
							else
							if (gameEntity.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdFBNAdSmallBoard)
							{
								SCSchemaManager.Instance.LoadGuideAnimationForElement(txtSlot2, @"guide/skewed_text_flip_small_board");
							}
							else {
								SCSchemaManager.Instance.LoadGuideAnimationForElement(txtSlot2, @"guide/skewed_text_flip");
							}
						}
						else {
							if (gameEntity.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdFBNAdBuilding)
							{
								SCSchemaManager.Instance.LoadGuideAnimationForElement(txtSlot2, @"guide/skewed_text_flip");
							}
							else
							if (gameEntity.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdFBNAdSmallBoard)
							{
								SCSchemaManager.Instance.LoadGuideAnimationForElement(txtSlot2, @"guide/skewed_text_small_board");
							}
							else {
								SCSchemaManager.Instance.LoadGuideAnimationForElement(txtSlot2, @"guide/skewed_text");
							}
						}
						// Slots that carry an SCNativeAdIcon get an explicit sign, which overrides
						// the mirroring above. The billboard always ends negative, and an
						// unflipped building ends positive. For a flipped building, a scale of 1
						// was mirrored to -1 above and is set back to 1 here.
						SCNativeAdIcon scNativeAdIcon = txtSlot2.gameObject.GetComponent<SCNativeAdIcon>();
						if (scNativeAdIcon != null)
						{
							if (gameEntity.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdFBNAdBuilding || gameEntity.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdFBNAdBillboard)
							{
								CPoint scale = txtSlot2.GetScaleValue();
								if (gameObject.GetIsObjectFlipped())
								{
									if (gameEntity.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdFBNAdBuilding && scale.x < 0) {
										scale.x = Mathf.Abs(scale.x);
									} else {
										scale.x = -Mathf.Abs(scale.x);
									}
								}
								else
								{
									if (gameEntity.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdFBNAdBuilding) {
										scale.x = Mathf.Abs(scale.x);
									} else {
										scale.x = -Mathf.Abs(scale.x);
									}
								}
								txtSlot2.SetScaleValue(scale);
							}
						}
					} // for (int txtSlotIndex = ...
				} // if (renderElement != null) 
			} // foreach (SCGameObject gameObj in totalAdObjectsList) 
		} // SetupNativeAds()
		
		/// <summary>
		/// Refreshes every ad object in the player's own scene only. Each object shows its ad only
		/// if the placement mapped to its tile can show one.
		/// </summary>
		public void CheckAndShowNativeAds() {
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf) {
				List<SCGameObject> fbNativeBillboardList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdFBNAdBillboard);
				List<SCGameObject> fbNativeBuildingList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdFBNAdBuilding);
				List<SCGameObject> fbNativeSmallBoardList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdFBNAdSmallBoard);
				List<SCGameObject> totalAdObjectsList = new List<SCGameObject>();
				totalAdObjectsList.AddRange(fbNativeBillboardList);
				totalAdObjectsList.AddRange(fbNativeBuildingList);
				totalAdObjectsList.AddRange(fbNativeSmallBoardList);
				foreach (SCGameObject adObject in totalAdObjectsList)
				{
					CRenderElement renderElement = adObject.GetRenderElementRef();
					if (renderElement != null)
					{
						bool canShowNativeAd = false;
						CFBNativeAd nativeAd = null;
						// The config is found by the object's tile position. With no config,
						// canShowNativeAd stays false and the texture loaders do nothing, so the
						// object ends hidden or plain and its icon carries no placement.
						SCNativeAdInfo nativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithTilePosition(adObject.GetTilePosition());
						if (nativeAdInfo != null)
						{
							nativeAd = CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(nativeAdInfo.GetPlacementId());
							canShowNativeAd = CanShowNativeAd(nativeAdInfo);
						}
						SCGameEntityId gameEntityId = (SCGameEntityId)adObject.GetGameEntityRef().GetEntityID();
						switch (gameEntityId)
						{
						case SCGameEntityId.eSCGameEntityIdFBNAdBillboard:
							{
								SCNativeAdIcon scAdCoverImage = renderElement.ChildWithTag<SCNativeAdIcon>(SCRenderTag.native_ad_icon, true);
								// The texture is compared before and after loading to spot a new
								// ad image. Only a change starts the 0.3 fade from alpha 0 to 1.
								Texture prevTexture = scAdCoverImage.renderElement.CurrentTexture();
								LoadNativeAdCoverImageTexture(nativeAdInfo, scAdCoverImage);
								if (prevTexture != scAdCoverImage.renderElement.CurrentTexture())
								{
									// Any running fade with this tag is removed first, so a quick
									// second change restarts the fade rather than running two at
									// once.
									CFadeAnimation fadeAnim = (CFadeAnimation)SCUtilities.AnimationWithTag(scAdCoverImage.renderElement.Animations(), SCAnimTag.eAnim_FbCouponIndicatorFadeIn);
									if (fadeAnim != null)
									{
										scAdCoverImage.renderElement.RemoveAnimation(fadeAnim);
									}
									scAdCoverImage.renderElement.SetAlpha(0.0f);
									fadeAnim = SCUtilities.Fade(scAdCoverImage.renderElement, 0.3f, 0.0f, 1.0f);
									fadeAnim.SetTag(SCAnimTag.eAnim_FbCouponIndicatorFadeIn);
								}
								// Clearing the ad type and placement id leaves the icon carrying
								// no ad when nothing may be shown, even if an old texture is still
								// attached.
								if (!canShowNativeAd) {
									scAdCoverImage.SetNativeAdType((int)SCNativeAdType.eSCNativeAdTypeNone);
									scAdCoverImage.SetPlacementId(string.Empty);
								}
								renderElement.SetIsVisible(canShowNativeAd);
								CTextImageElement txtBlbSpnsdSlot = renderElement.ChildWithTag<CTextImageElement>(SCRenderTag.ad_title_description, true);
								if (txtBlbSpnsdSlot != null && !txtBlbSpnsdSlot.ShouldDisplayAsTexImage()) {
									// The text is rotated only when it is drawn as a live text
									// element, which SetupNativeAds arranges by turning off
									// tex-image display.
									txtBlbSpnsdSlot.gameObject.transform.rotation = Quaternion.Euler(0, 180, 160);
								}
								break;
							}
						case SCGameEntityId.eSCGameEntityIdFBNAdBuilding:
							{
								SCNativeAdIcon scBuildingIcon = renderElement.ChildWithTag<SCNativeAdIcon>(SCRenderTag.native_ad_building_icon, true);
								CRenderElement houseSlot = renderElement.ChildWithTag(SCRenderTag.indicator_4);
								CTextImageElement txtBldnSpnsdSlot = renderElement.ChildWithTag<CTextImageElement>(SCRenderTag.ad_title_sponsored, true);
								Texture prevTexture = scBuildingIcon.renderElement.CurrentTexture();
								LoadNativeAdCoverImageTexture(nativeAdInfo, scBuildingIcon);
								if (prevTexture != scBuildingIcon.renderElement.CurrentTexture())
								{
									CFadeAnimation fadeAnim = (CFadeAnimation)SCUtilities.AnimationWithTag(scBuildingIcon.renderElement.Animations(), SCAnimTag.eAnim_FbCouponIndicatorFadeIn);
									if (fadeAnim != null)
									{
										scBuildingIcon.renderElement.RemoveAnimation(fadeAnim);
									}
									scBuildingIcon.renderElement.SetAlpha(0.0f);
									fadeAnim = SCUtilities.Fade(scBuildingIcon.renderElement, 0.3f, 0.0f, 1.0f);
									fadeAnim.SetTag(SCAnimTag.eAnim_FbCouponIndicatorFadeIn);
								}
								if (!canShowNativeAd) {
									scBuildingIcon.SetNativeAdType((int)SCNativeAdType.eSCNativeAdTypeNone);
									scBuildingIcon.SetPlacementId(string.Empty);
								}
								if (txtBldnSpnsdSlot != null && !txtBldnSpnsdSlot.ShouldDisplayAsTexImage()) {
									txtBldnSpnsdSlot.gameObject.transform.rotation = Quaternion.Euler(0, 180, -160);
								}
								scBuildingIcon.renderElement.SetIsVisible(canShowNativeAd);
								txtBldnSpnsdSlot.renderElement.SetIsVisible(canShowNativeAd);
								// The building shows house_0007 while an ad is shown and
								// house_0001 otherwise, matching the sprite set in SetupNativeAds.
								string newHouseSprite = canShowNativeAd ? @"assets/images/terrain/house_0007.png" : @"assets/images/terrain/house_0001.png";
								// Graphics are set only when the sprite differs, or when none is
								// set, so an unchanged house is not reassigned on every pass.
								if (houseSlot.GetGraphics().Count == 0 || houseSlot.GetGraphics()[0] != newHouseSprite) {
									houseSlot.SetGraphics(SCUtilities.GetStringArray(newHouseSprite, null));
								}
								break;
							}
						case SCGameEntityId.eSCGameEntityIdFBNAdSmallBoard:
							{
								SCNativeAdIcon scSmallBoardIcon = renderElement.ChildWithTag<SCNativeAdIcon>(SCRenderTag.native_ad_icon1, true);
								Texture prevTexture = scSmallBoardIcon.renderElement.CurrentTexture();
								// The small board uses the ad's icon texture, while the billboard
								// and building use its cover image.
								LoadNativeAdIconTexture(nativeAdInfo, scSmallBoardIcon);
								if (prevTexture != scSmallBoardIcon.renderElement.CurrentTexture())
								{
									CFadeAnimation fadeAnim = (CFadeAnimation)SCUtilities.AnimationWithTag(scSmallBoardIcon.renderElement.Animations(), SCAnimTag.eAnim_FbCouponIndicatorFadeIn);
									if (fadeAnim != null)
									{
										scSmallBoardIcon.renderElement.RemoveAnimation(fadeAnim);
									}
									scSmallBoardIcon.renderElement.SetAlpha(0.0f);
									fadeAnim = SCUtilities.Fade(scSmallBoardIcon.renderElement, 0.3f, 0.0f, 1.0f);
									fadeAnim.SetTag(SCAnimTag.eAnim_FbCouponIndicatorFadeIn);
								}
								if (!canShowNativeAd) {
									scSmallBoardIcon.SetNativeAdType((int)SCNativeAdType.eSCNativeAdTypeNone);
									scSmallBoardIcon.SetPlacementId(string.Empty);
								}
								renderElement.SetIsVisible(canShowNativeAd);
								CTextImageElement txtSmlBrdSpnsdSlot = renderElement.ChildWithTag<CTextImageElement>(SCRenderTag.ad_title_description2, true);
								if (txtSmlBrdSpnsdSlot != null && !txtSmlBrdSpnsdSlot.ShouldDisplayAsTexImage()) {
									txtSmlBrdSpnsdSlot.gameObject.transform.rotation = Quaternion.Euler(0, 180, 160);
								}
								break;
							}
						default:
						break;
						} // switch (gameEntityId)
					} // if (renderElement != null)
				} // foreach (SCGameObject adObject in totalAdObjectsList)
			}
		} // CheckAndShowNativeAds()

		public void SetupFBNativeAdView(string inPlacementId)
		{
			CFBNativeAd nativeAd = CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inPlacementId);
			if (nativeAd != null)
			{
			}
		}

		/// <summary>
		/// Opens the native ad dialog through the user interface scene, and only when the placement
		/// has a loaded ad.
		/// </summary>
		public void ShowFBNativeAdView(string inPlacementId)
		{
			CFBNativeAd nativeAd = CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inPlacementId);
			if (nativeAd != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowFBNativeAdDialog(nativeAd);
			}
		}

		public void SetupIMNativeAdView(string inPlacementId) {
			
		}

		public void ShowIMNativeAdView(string inPlacementId) {
			
		}

		public void SetupMPNativeAdView(string inPlacementId) {
			
		}

		public void ShowMPNativeAdView(string inPlacementId) {
			
		}

		/// <summary>
		/// Shows the dialog only when some native ad is already visible and this placement has a
		/// loaded ad.
		/// </summary>
		public void ShowNativeAdView(SCNativeAdInfo inNativeAdInfo)
		{
			if (CFacebookHandler.SharedManager().IsAnyNativeAdVisible() && CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId()) != null)
			{
				ShowFBNativeAdView(inNativeAdInfo.GetPlacementId());
			}
		}

		public void HideNativeAds() {
			
		}

		/// <summary>
		/// Does nothing if the config, the element, the loaded ad or its icon texture is missing,
		/// which leaves any earlier texture in place. On success it binds the texture and stamps
		/// the element with the placement and the Facebook type.
		/// </summary>
		public void LoadNativeAdIconTexture(SCNativeAdInfo inNativeAdInfo, SCNativeAdIcon inElement)
		{
			if (inNativeAdInfo != null && inElement != null)
			{
				CFBNativeAd nativeAd = CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId());
				if (nativeAd != null)
				{
					Texture iconTexture = nativeAd.GetIconTexture();
					if (iconTexture != null)
					{
						inElement.renderElement.UseTexture(iconTexture);
						inElement.SetPlacementId(inNativeAdInfo.GetPlacementId());
						inElement.SetNativeAdType((int)SCNativeAdType.eSCNativeAdTypeFacebook);
					}
				}
			}
		}

		/// <summary>
		/// Same as LoadNativeAdIconTexture, but uses the ad's cover image.
		/// </summary>
		public void LoadNativeAdCoverImageTexture(SCNativeAdInfo inNativeAdInfo, SCNativeAdIcon inElement)
		{
			if (inNativeAdInfo != null && inElement != null)
			{
					CFBNativeAd nativeAd = CFacebookHandler.SharedManager().GetNativeAdWithPlacementID(inNativeAdInfo.GetPlacementId());
					if (nativeAd != null)
					{
						Texture coverTexture = nativeAd.GetCoverTexture();
						if (coverTexture != null)
						{
							inElement.renderElement.UseTexture(coverTexture);
							inElement.SetPlacementId(inNativeAdInfo.GetPlacementId());
							inElement.SetNativeAdType((int)SCNativeAdType.eSCNativeAdTypeFacebook);
						}
					}
			}
		}
        #endregion

		public void IMNativeDidFinishLoading(object inNativeAd) {
		}
		
		public void IMNativeAdDidFailWithError(object inNativeAd, object inError) {
		}
		
		/// <summary>
		/// Finished image loads rerun the display pass so new textures reach the world objects.
		/// </summary>
		public void IMNativeAdDidFinishLoadingImages(object inNativeAd) {
			CheckAndShowNativeAds();
		}
		
		public void IMNativeAdDidFailLoadingImages(object inNativeAd) {
		}

		/// <summary>
		/// A finished load triggers the same display pass, so a newly cached ad appears on its
		/// object without waiting for the next CacheNativeAds.
		/// </summary>
		public void FBNativeAdDidLoad(CFBNativeAd inNativeAd)
		{
			CheckAndShowNativeAds();
		}
		
		public void FBNativeAdWillLogImpression(CFBNativeAd inNativeAd)
		{
			
		}

		public void FBNativeAdDidFailWithError(CFBNativeAd inNativeAd, object inError)
		{
		}
		
		/// <summary>
		/// A click on a native ad sends two analytics events: an ad interaction tagged with the
		/// Facebook native type, and a click event.
		/// </summary>
		public void FBNativeAdDidClick(CFBNativeAd inNativeAd) {
			SCEventManager.Instance.SendAdInteractionsEvent((int)SCNativeAdType.eSCNativeAdTypeFacebook, SCFacebookAdTypes.eSCFacebookAdNativeType);
			SCEventManager.Instance.SendFANClick_ApsalarEvent();
		}
		
		public void FBNativeAdDidFinishHandlingClick(CFBNativeAd inNativeAd) {
		}

		/// <summary>
		/// Shuffles in place by swapping each slot i with a random slot from i to the end;
		/// Random.Range excludes its upper bound for ints. For example, with 3 items, slot 0 swaps
		/// with one of 0 to 2, slot 1 with 1 or 2, and slot 2 with itself.
		/// </summary>
		public void random_shuffle<T>(List<T> elementList)
		{
			for (int i = 0; i < elementList.Count; i++)
			{
				T temp = elementList[i];
				int randomIndex = UnityEngine.Random.Range(i, elementList.Count);
				elementList[i] = elementList[randomIndex];
				elementList[randomIndex] = temp;
			}
		}
		
		/// <summary>
		/// The per-day limit comes from the config and depends on whether the user has made an
		/// in-app purchase.
		/// </summary>
		public int GetTapjoyAdCountPerDay() {
			bool hasMadeInAppPurchase = SCUserDetailsManager.Instance.HasMadeInApp();
			if (hasMadeInAppPurchase)
			{
				return SCGameVariablesConfigManager.Instance().GetTapjoyAdLimitPerDayForPayers();
			}
			else {
				return SCGameVariablesConfigManager.Instance().GetTapjoyAdLimitPerDayForNonPayers();
			}
		}
	}
}
