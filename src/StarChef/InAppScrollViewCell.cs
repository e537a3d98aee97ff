/*
 * Fills one row of the in-app store list from a store-pack object and the tab it belongs to.
 * SetInAppDetail casts the object to the store type for the tab and derives the amount, price
 * string and images from it. A shared block at its end then shows or hides buttons, icons and VIP
 * labels for that tab. The first cell of the trade tab is handed to RefreshGoodiesCount, which
 * shows either the next goodie-limit upgrade with its cash cost or the limit-reached state.
 * UpdateGoodiesMaxCount reruns that refresh without refilling the cell.
 */
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The public widget fields below are dereferenced in Start, SetInAppDetail or
	/// RefreshGoodiesCount without null checks, so a cell prefab needs all of them assigned.
	/// </summary>
	public class InAppScrollViewCell : ScrollViewCell 
	{
		// Specific List Item layout stuff goes here
		public GameObject mGoodyTabIncBgGO 		= null;
        /// <summary>
        /// Shown only on the chef-hat tab.
        /// </summary>
        public GameObject mChefHatTabBgGO 		= null;
		public GameObject mPurchaseButtonGO 	= null;
		/// <summary>
		/// Real-money price label, used on the cash, coin and offer tabs.
		/// </summary>
		public UnityEngine.UI.Text mBuyButtonPriceText 		= null;
		/// <summary>
		/// In-game price label, used on the trade and chef-hat tabs; on the goodie upgrade cell it
		/// shows the cash cost of the next limit instead.
		/// </summary>
		public UnityEngine.UI.Text mBuyButtonCashReqText 	= null;
		/// <summary>
		/// Cash icon beside the in-game price; its material is cleared in OnDestroy.
		/// </summary>
		public UnityEngine.UI.Image mBuyButtonCashIconGO		= null;
		public UnityEngine.UI.Text mSpeedUpCashText 			= null;
		/// <summary>
		/// Pack amount, or "+N" for the limit increase on the goodie upgrade cell.
		/// </summary>
		public UnityEngine.UI.Text mPackCountText				= null;

		
		/// <summary>
		/// RefreshGoodiesCount keeps only one of these two labels active: the next-limit text or
		/// the limit-reached text.
		/// </summary>
		public UnityEngine.UI.Text 	mMaxLimitText				= null;
		public UnityEngine.UI.Text 	mMaxLimitReachedText		= null;
		
		/// <summary>
		/// mItemIcon and mChefHatIcon replace each other: the chef-hat tab shows only the hat icon,
		/// and the other tabs show only the item icon.
		/// </summary>
		public UnityEngine.UI.Image 	mItemIcon 				= null;
        public GameObject   mChefHatIcon            = null;

		public UnityEngine.UI.Image mVIPPointsIcon		 		= null;
		public UnityEngine.UI.Text mVIPPointsText		 		= null;
		public UnityEngine.UI.Image mVIPDurationIcon		 		= null;
		public UnityEngine.UI.Text mVIPDurationText		 		= null;
        public UnityEngine.UI.Text  mVIPCurrentBenefit      = null;
        /// <summary>
        /// Given the grey stencil material once the goodie limit is reached.
        /// </summary>
        public UnityEngine.UI.Image mIAPBackgroundImage     = null;

        
        public UnityEngine.UI.Image mGoodieUpgradeIcon          = null;


		void OnEnable() 
		{
		}
		
		/// <summary>
		/// Calls the base Start first, then applies text styles, choosing iPad keys or "_ipn" keys
		/// by device. preserveAspect keeps the proportions of whatever sprite is filled in later.
		/// mChefHatIcon is a GameObject, so its Image is fetched with GetComponent and must exist.
		/// </summary>
		public override void Start()
		{
			base.Start ();
			if(SCUtilities.IsDeviceIPad())
			{
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonPriceText,"inapp_scene_pack_price", true, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonCashReqText,"inapp_scene_pack_cash", true, false, false);
			}else
			{
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonPriceText,"inapp_scene_pack_price_ipn", true, false, false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBuyButtonCashReqText,"inapp_scene_pack_cash_ipn", true, false, false);
			}
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mPackCountText,"inapp_scene_pack_reward", true, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mMaxLimitText,"inapp_scene_ask_friend", true, false, false);
			
			mItemIcon.preserveAspect = true;			
			mChefHatIcon.GetComponent<UnityEngine.UI.Image>().preserveAspect = true;

		}

		/// <summary>
		/// Drops the material references held by the cell image and the cash icon when the cell is
		/// destroyed.
		/// </summary>
		public void OnDestroy()
		{
			mCellImage.material 		= null;
			mBuyButtonCashIconGO.material 	= null;
		}
		
		/// <summary>
		/// Always passes false to the base, whatever the caller asks, so selecting this cell never
		/// requests a highlight.
		/// </summary>
		public override void OnCellSelected (bool highlightCell)
		{
			base.OnCellSelected (false);
		}

		/// <summary>
		/// Lets callers refresh the goodie-limit text and cost after the limit changes, without
		/// calling SetInAppDetail again.
		/// </summary>
		public void UpdateGoodiesMaxCount()
		{
			RefreshGoodiesCount();	
		}
		
		/// <summary>
		/// inOfferdetail must be the store type matching tabName (for example SCCashStore for the
		/// cash tab), or the cast throws InvalidCastException. A null detail skips the branch and
		/// leaves the empty defaults. On the trade tab, cellIndex 0 is the goodie-limit upgrade
		/// cell. inShouldTakeTap only affects the cash, coin and offer tabs.
		/// </summary>
		public void SetInAppDetail(object inOfferdetail, SCInAppTabNames tabName,int cellIndex,bool inShouldTakeTap)
		{
			mCellObject = inOfferdetail;
			
			
			// These defaults survive into the shared tail when the detail is null or the tab has
			// no case, so the name and count labels are blanked.
			string imageFilename		= string.Empty;
			string cashCount 			= string.Empty;
			string displayPriceString 	= string.Empty;
			
			string localizedCash 		= string.Empty;
			uint discountPercent 		= 0;
		
			string localizedPackName	= string.Empty;
            int chefhatID = 0;
			
			SCInappPurchaseManager manager 	= SCInappPurchaseManager.Instance;
			
			// Widgets that only some tabs use are hidden or reset here, and the per-tab code below
			// re-shows them as needed.
			mSelectionGO.SetActive(false);

			mGoodyTabIncBgGO.SetActive(false);
            mChefHatTabBgGO.SetActive(false);
			mPurchaseButtonGO.SetActive(true);

			// May be null, so every unlimited-VIP-time check below tests it first.
			SCVIPLevelConfig vipLevelConfig = SCVIPConfigManager.Instance().GetVIPLevelConfigWithLevel(SCUserDetailsManager.Instance.GetVIPLevel());

			
			switch(tabName)
			{
				case SCInAppTabNames.eSCInAppTabCash:
				{
					SCCashStore SCInAppPurchase = null;
					if(inOfferdetail != null)
					{
						SCInAppPurchase = (SCCashStore)inOfferdetail;
					}
					if(SCInAppPurchase != null)
					{
						// call the Menu manager to get info about this index in marketInfoArray.
						
						string SCIAPInfoId 			= SCInAppPurchase.GetCashStoreID();
						
						// The manager's store price string is preferred. When it comes back empty,
						// the configured cost is used with a "$" prefix, e.g. 4.99 gives "$4.99".
						displayPriceString	= manager.GetProductCostString(SCIAPInfoId);
						if (displayPriceString.Length == 0)
						{
							displayPriceString = "$" + SCInAppPurchase.GetCashCost().ToString ().Trim ();
						}
						
						localizedPackName	= manager.GetProductPackName(SCIAPInfoId);
						imageFilename 		= SCInAppPurchase.GetCashPackImage();
						// The discount is applied as a bonus on the amount, not a price cut.
						discountPercent 	= (uint)SCInAppPurchase.GetCashPackDiscount();
                        
                        uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
						// Dividing by 100.0 keeps the factor fractional, e.g. 1000 cash at 20
						// gives 1000 * 1.2 = 1200, shown as "1,200" by n0. Integer division would
						// drop any discount under 100.
						cashCount 			= string.Format("{0:n0}",SCInAppPurchase.GetCashCount(levelNumber) * (1 + discountPercent/100.0));
						localizedCash 		= string.Format("% {0:n2}", SCInAppPurchase.GetCashCost ());
                        UIUtilities.FillImage(mItemIcon, "assets/images/ui_graphics/gameplay_scene/cash_icon.png");
						
						// The shared tail later replaces this with the pack name.
						mNameText.SetText(cashCount);
						mBuyButtonPriceText.SetText(displayPriceString);
						UIUtilities.FillImage(mCellImage, imageFilename);


						// When the VIP level grants unlimited VIP time, the points icon and
						// duration text are hidden; otherwise all four VIP widgets are shown.
						if (vipLevelConfig != null && vipLevelConfig.GetBenefit().IsBenefitUnlimitedVIPTimeAvailable())
						{
							mVIPPointsIcon.gameObject.SetActive(false);
							mVIPDurationText.gameObject.SetActive(false);
						}
						else 
						{
							mVIPPointsIcon.gameObject.SetActive(true);
							mVIPPointsText.gameObject.SetActive(true);
							mVIPDurationIcon.gameObject.SetActive(true);
							mVIPDurationText.gameObject.SetActive(true);
						}
						
						// VIP points and duration are looked up by the price rounded to a whole
						// number, e.g. 4.99 gives 5. Math.Round rounds halves to even, so 2.5
						// gives 2.
						int rupeesCost = (int)System.Math.Round(SCInAppPurchase.GetCashCost());
						mVIPPointsText.SetText(string.Format("{0:n0}", SCVIPConfigManager.Instance().GetVIPPointsForIAPPrice(rupeesCost)));
						
						string text = SCUtilities.GetShortStringForTime(SCVIPConfigManager.Instance().GetVIPDurationForIAPPrice(rupeesCost), false);
						mVIPDurationText.SetText(text);


                        // The extra-IAP percentage badge appears only while that VIP benefit is
                        // active, e.g. "+10%".
                        if (SCVIPManager.Instance.IsBenefitAvailable(SCVIPBenefit.eIAPExtra))
                        {
                            mVIPCurrentBenefit.gameObject.SetActive(true);
                            mVIPCurrentBenefit.SetText(string.Format("+{0}%", SCVIPManager.Instance.GetCurrentVIPBenefit(SCVIPBenefit.eIAPExtra).ToString()));
                        }
                        else
                        {
                            mVIPCurrentBenefit.gameObject.SetActive(false);
                        }
					}
				}
				break;
				// Same flow as the cash tab, using coin-store getters and the coin icon.
				case SCInAppTabNames.eSCInAppTabCoins:
				{
					SCCoinStore SCInAppPurchase = null;
					if(inOfferdetail != null)
					{
						SCInAppPurchase = (SCCoinStore)inOfferdetail;
					}
					if(SCInAppPurchase != null)
					{
						// call the Menu manager to get info about this index in marketInfoArray.
						
						string SCIAPInfoId 			= SCInAppPurchase.GetCoinStoreID();
						
						displayPriceString = manager.GetProductCostString(SCIAPInfoId);
						if (displayPriceString.Length == 0)
						{
							displayPriceString = "$" + SCInAppPurchase.GetCoinCost().ToString ().Trim ();
						}
						
						localizedPackName	= manager.GetProductPackName(SCIAPInfoId);
						imageFilename 		= SCInAppPurchase.GetCoinPackImage();
						discountPercent 	= SCInAppPurchase.GetDiscountPercent();
                        
                        uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                        cashCount 			= string.Format("{0:n0}",SCInAppPurchase.GetCoinCount(levelNumber) * (1 + (discountPercent/100.0))); 
						localizedCash 		= string.Format("$ {0:02}", SCInAppPurchase.GetCoinCost ());
						
						mNameText.SetText(cashCount);
						mBuyButtonPriceText.SetText(displayPriceString);
                        UIUtilities.FillImage(mItemIcon, "assets/images/ui_graphics/gameplay_scene/coin_icon.png");
						UIUtilities.FillImage(mCellImage, imageFilename);

						if (vipLevelConfig != null && vipLevelConfig.GetBenefit().IsBenefitUnlimitedVIPTimeAvailable())
						{
							mVIPPointsIcon.gameObject.SetActive(false);
							mVIPDurationText.gameObject.SetActive(false);
						}
						else 
						{
							mVIPPointsIcon.gameObject.SetActive(true);
							mVIPPointsText.gameObject.SetActive(true);
							mVIPDurationIcon.gameObject.SetActive(true);
							mVIPDurationText.gameObject.SetActive(true);
						}
						
						int rupeesCost = (int)System.Math.Round(SCInAppPurchase.GetCoinCost());
						mVIPPointsText.SetText(string.Format("{0:n0}", SCVIPConfigManager.Instance().GetVIPPointsForIAPPrice(rupeesCost)));
						
						string text = SCUtilities.GetShortStringForTime(SCVIPConfigManager.Instance().GetVIPDurationForIAPPrice(rupeesCost), false);
						mVIPDurationText.SetText(text);
						
						// Check for extra value from VIP
						if (SCVIPManager.Instance.IsBenefitAvailable(SCVIPBenefit.eIAPExtra))
						{
							mVIPCurrentBenefit.gameObject.SetActive(true);
							mVIPCurrentBenefit.SetText(string.Format("+{0}%", SCVIPManager.Instance.GetCurrentVIPBenefit(SCVIPBenefit.eIAPExtra).ToString()));
						}
						else
						{
							mVIPCurrentBenefit.gameObject.SetActive(false);
						}
					}
				}
				break;
				// Goodie packs are priced in game currency rather than through the store manager.
				case SCInAppTabNames.eSCInAppTabTrade:
				{
					SCGoodieStore SCGoodiePack = null;
					if(inOfferdetail != null)
					{
						SCGoodiePack = (SCGoodieStore)inOfferdetail;
					}
					if(SCGoodiePack != null)
					{
						if(cellIndex ==0)
							localizedPackName	= CLocalizationManager.Instance().GetLocalizedStringForKey(SCGoodiePack.GetGoodieBoxName(), string.Empty);
						else
						localizedPackName	= CLocalizationManager.Instance().GetLocalizedStringForKey(SCGoodiePack.GetGoodieBoxName(), string.Empty);
		
						imageFilename 		= SCGoodiePack.GetGoodiePackImage();
						discountPercent 	= (uint)SCGoodiePack.GetGoodieDiscount();
						
						
                        uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
						// Stays "Ask friends" when the pack has a count of 0.
						cashCount 			= "Ask friends";
						uint count = (uint)SCGoodiePack.GetGoodieCount(levelNumber);
						if(count > 0)
						{
							cashCount = string.Format("{0:n0}",count * (1 + (discountPercent/100.0)));
						}
						float  goodieCost = SCGoodiePack.GetGoodieCost();
						// Cell 0 keeps "Ask". Other cells show the cost truncated to a whole
						// number, e.g. 12.7 gives "12".
						displayPriceString 	= "Ask";
						if(cellIndex != 0)
						{
						localizedCash 		= string.Format("{0}", (uint)goodieCost);
						displayPriceString = localizedCash;	
						}
						
						mNameText.SetText(cashCount);
						mSpeedUpCashText.SetText(displayPriceString);			

						UIUtilities.FillImage(mItemIcon, "assets/images/ui_graphics/gameplay_scene/goodies_icon.png");

						UIUtilities.FillImage(mCellImage, imageFilename);
					}
				}
				break;
				// Chef-hat packs are priced in game currency. The count does not depend on the
				// player level, and a count of 0 leaves the amount blank.
				case SCInAppTabNames.eSCInAppTabChefHats:
				{
					SCChefHatsStore SCChefHatPack = null;
					if(inOfferdetail != null)
					{
						SCChefHatPack = (SCChefHatsStore)inOfferdetail;
					}
					if(SCChefHatPack != null)
					{

						localizedPackName	= CLocalizationManager.Instance().GetLocalizedStringForKey(SCChefHatPack.GetChefHatsBoxName(), string.Empty);

						
						imageFilename 		= SCChefHatPack.GetChefHatsPackImage();
						discountPercent 	= SCChefHatPack.GetChefHatsDiscount();
						

						uint count = SCChefHatPack.GetChefHatsCount();
						if(count > 0)
						{
							cashCount 			= string.Format("{0:n0}",count * (1 + (discountPercent/100.0))); 
						}

						float chefHatCost 	= SCChefHatPack.GetChefHatsCost();
						// The cost is truncated, not rounded, e.g. 9.9 gives "9".
						localizedCash 		= string.Format("{0}",(uint)chefHatCost);
						displayPriceString 	= localizedCash;
						chefhatID			= SCChefHatPack.GetChefHatsID();						
						
						mNameText.SetText(cashCount);
						mSpeedUpCashText.SetText(displayPriceString);			

						UIUtilities.FillImage(mCellImage, imageFilename);
					}
				}
				break;
				// Offer packs set no amount, so the pack count label ends up empty. The pack image
				// fills both the cell background and the item icon.
				case SCInAppTabNames.eSCInAppTabOfferPacks:
				{
					SCOfferStore SCOfferPack 		= null;
					if(inOfferdetail != null)
					{
						SCOfferPack = (SCOfferStore)inOfferdetail;
					}
					if(SCOfferPack != null)
					{
						// call the Menu manager to get info about this index in marketInfoArray.
						string SCIAPInfoId			= SCOfferPack.GetOfferStoreID();
						
						displayPriceString = manager.GetProductCostString(SCIAPInfoId);
						if (displayPriceString.Length == 0)
						{
							displayPriceString = "$" + SCOfferPack.GetOfferCost().ToString ().Trim ();
						}
						
						localizedPackName	= manager.GetProductPackName(SCIAPInfoId);
						imageFilename 		= SCOfferPack.GetOfferPackImage();
						discountPercent 	= SCOfferPack.GetOfferPackDiscount();

						UIUtilities.FillImage(mCellImage, SCOfferPack.GetOfferPackImage());
						
						UIUtilities.FillImage(mItemIcon, SCOfferPack.GetOfferPackImage());
						mBuyButtonPriceText.SetText(displayPriceString);


						if (vipLevelConfig != null && vipLevelConfig.GetBenefit().IsBenefitUnlimitedVIPTimeAvailable())
						{
							mVIPPointsIcon.gameObject.SetActive(false);
							mVIPDurationText.gameObject.SetActive(false);
						}
						else 
						{
							mVIPPointsIcon.gameObject.SetActive(true);
							mVIPPointsText.gameObject.SetActive(true);
							mVIPDurationIcon.gameObject.SetActive(true);
							mVIPDurationText.gameObject.SetActive(true);
						}

						//calculating vip points for offer packs
						int rupeesCost = (int)System.Math.Round(SCOfferPack.GetOfferCost());
						// Unlike the cash and coin tabs, points are not n0-formatted here, so 1500
						// shows as "1500".
						mVIPPointsText.SetText(SCVIPConfigManager.Instance().GetVIPPointsForIAPPrice (rupeesCost).ToString());
						string text = SCUtilities.GetShortStringForTime(SCVIPConfigManager.Instance().GetVIPDurationForIAPPrice(rupeesCost), false);
						mVIPDurationText.SetText(text);
					}
				}
					break;
			default:
				{
					break;
				}
			}
			
			// This shared tail runs for every tab. It overwrites whatever the branch wrote into
			// mNameText with the pack name, then sets widget visibility per tab.
			mNameText.SetText(localizedPackName);
			mPackCountText.SetText(cashCount);

			// change the text display for the goodie tab to special buying montions
			if(tabName == SCInAppTabNames.eSCInAppTabTrade)
			{
				mVIPDurationIcon.gameObject.SetActive(false);
				mVIPDurationText.gameObject.SetActive(false);
				mVIPPointsIcon.gameObject.SetActive(false);
				mVIPPointsText.gameObject.SetActive(false);
				mVIPCurrentBenefit.gameObject.SetActive(false);
				
				mSelectionGO.SetActive(true);
				mBuyButtonCashReqText.gameObject.SetActive(true);
				mBuyButtonCashReqText.SetText(displayPriceString);
				mBuyButtonPriceText.gameObject.SetActive(false);
				
				// Regular goodie packs show the item icon and a selectable cash price.
				if(cellIndex != 0)
				{
					mSelectionGO.SetActive(true);
					mBuyButtonCashIconGO.gameObject.SetActive(true);
					mMaxLimitText.gameObject.SetActive(false);
					mMaxLimitReachedText.gameObject.SetActive(false);

                    mGoodyTabIncBgGO.SetActive(false);
					mChefHatTabBgGO.SetActive(false);
					mItemIcon.gameObject.SetActive(true);
                    mChefHatIcon.gameObject.SetActive(false);
				}
				else
				{
					// The upgrade cell hides the pack visuals. RefreshGoodiesCount must run last,
					// because it re-shows or hides the count, cost and selection widgets set just
					// above, and overwrites the cost text.
					mGoodyTabIncBgGO.SetActive(true);
					mBuyButtonCashIconGO.gameObject.SetActive(true);
					mBuyButtonCashReqText.gameObject.SetActive(true);
					mPackCountText.gameObject.SetActive(false);
					mItemIcon.gameObject.SetActive(false);
                    mChefHatIcon.gameObject.SetActive(false);
					mSelectionGO.SetActive(false);
                    mGoodyTabIncBgGO.SetActive(true);
					mChefHatTabBgGO.SetActive(false);
					RefreshGoodiesCount();
				}
			}
			else if(tabName == SCInAppTabNames.eSCInAppTabChefHats)
			{
				
				// The chef-hat tab hides the VIP widgets and shows the hat icon with an in-game
				// price.
				mVIPDurationIcon.gameObject.SetActive(false);
				mVIPDurationText.gameObject.SetActive(false);
				mVIPPointsIcon.gameObject.SetActive(false);
				mVIPPointsText.gameObject.SetActive(false);
				mVIPCurrentBenefit.gameObject.SetActive(false);
				
				// code for chef hat buying
				mChefHatTabBgGO.SetActive(true);
				
				mChefHatTabBgGO.SetActive(true);
				mBuyButtonCashReqText.gameObject.SetActive(true);
				mBuyButtonCashReqText.SetText(displayPriceString);
				mBuyButtonPriceText.gameObject.SetActive(false);
				mBuyButtonCashIconGO.gameObject.SetActive(true);
				mMaxLimitText.gameObject.SetActive(false);
				mMaxLimitReachedText.gameObject.SetActive(false);
				mPackCountText.gameObject.SetActive(true);
				mItemIcon.gameObject.SetActive(false);
                mChefHatIcon.gameObject.SetActive(true);
                mGoodieUpgradeIcon.gameObject.SetActive(false);
            }
			else
			{
				// Real-money tabs: the selection button is interactable only when inShouldTakeTap
				// is true, and the in-game price widgets are hidden.
				mSelectionGO.SetActive(true);
				mSelectionGO.GetComponent<UnityEngine.UI.Button>().interactable = inShouldTakeTap;
				mBuyButtonPriceText.gameObject.SetActive(true);
				mBuyButtonPriceText.SetText(displayPriceString);
				mBuyButtonCashReqText.gameObject.SetActive(false);
				mBuyButtonCashIconGO.gameObject.SetActive(false);
				mMaxLimitReachedText.gameObject.SetActive(false);
				mMaxLimitText.gameObject.SetActive(false);
				mPackCountText.gameObject.SetActive(true);
				mItemIcon.gameObject.SetActive(true);
                mChefHatIcon.gameObject.SetActive(false);
				mGoodieUpgradeIcon.gameObject.SetActive(false);

                
            }
        }

		/// <summary>
		/// GetNextGoodiesMaxLimit returning 0 is read as "no further upgrade", which switches the
		/// cell to its limit-reached state.
		/// </summary>
		void RefreshGoodiesCount()
		{
            uint maxGoodiesLimit = SCGameVariablesConfigManager.Instance().GetNextGoodiesMaxLimit();
			string maxGoodiesLimitText	= string.Empty;

			if (maxGoodiesLimit > 0)
			{
				mMaxLimitText.gameObject.SetActive(true);
				mMaxLimitReachedText.gameObject.SetActive(false);

				// The upgrade cost replaces the "Ask" text written earlier by SetInAppDetail.
				uint cashValueToIncreaseMaxLimit = SCGameVariablesConfigManager.Instance().GetCashValueToIncreaseMaxLimit();
				mBuyButtonCashReqText.SetText(string.Format("{0:n0}", cashValueToIncreaseMaxLimit));

				mGoodieUpgradeIcon.gameObject.SetActive(true);

				mPackCountText.gameObject.SetActive(true);

				// While the subscription is active, the next limit is raised by its percentage,
				// e.g. 200 at 25% gives 200 + 50 = 250. The label shows 250 minus the current max,
				// such as "+70" when the current max is 180.
				if (SCPlayInLuxuryManager.Instance().IsSubscriptionActive())
				{
					string maxGoodies = CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIE_PIL_ACTIVE_MAX_DESC", string.Empty);
					maxGoodiesLimitText = Neuron.CUtilities.CStringWithFormat(maxGoodies, new object[] { SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true) });
					int pilPercentage = SCPlayInLuxuryManager.Instance().GetBenifitValueForBenifitType(PlayInLuxuryBenifitType.eIncreasedMaxGoodieLimit);
					// The float division keeps fractional percentages, and RoundToInt then settles
					// the bonus to a whole number.
					int pilMax = (int)maxGoodiesLimit + Mathf.RoundToInt(maxGoodiesLimit * pilPercentage / 100f);
					mPackCountText.SetText("+" + (pilMax - SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true)));
				}
				else
				{
					string maxGoodies = CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIE_PIL_INACTIVE_MAX_DESC", string.Empty);
                    // The format receives the next limit and the level that unlocks it.
                    maxGoodiesLimitText = Neuron.CUtilities.CStringWithFormat(maxGoodies, new object[] { maxGoodiesLimit, SCGameVariablesConfigManager.Instance().GetNextGoodiesMaxLimitLevel() });
                    // Shows the raw gap without any subscription bonus, e.g. 200 - 150 gives
                    // "+50".
                    mPackCountText.SetText("+" + (maxGoodiesLimit - SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true)));
                }

                mMaxLimitText.SetText(maxGoodiesLimitText);
			}
			else
			{
				
				// Limit-reached state: the cost and selection are hidden and the limit-reached
				// text is shown.
				mBuyButtonCashIconGO.gameObject.SetActive(false);
				mBuyButtonCashReqText.gameObject.SetActive(false);
				mSelectionGO.SetActive(false);
				mMaxLimitText.gameObject.SetActive(false);
				mMaxLimitReachedText.gameObject.SetActive(true);
				// Resources.Load returns null when nothing loads from that path; the check then
				// leaves the background's material unchanged.
				Material mat = Resources.Load<Material>("Materials/StencilGrey");
				
				if(mat != null)
				{
					mIAPBackgroundImage.material = mat;
				}
				
				mGoodieUpgradeIcon.gameObject.SetActive(false);
				mPackCountText.gameObject.SetActive(false);
				int maxLimit = SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);
				if (SCPlayInLuxuryManager.Instance().IsSubscriptionActive())
				{
					string maxGoodieLimit = CLocalizationManager.Instance().GetLocalizedStringForKey("MAX_GOODIE_LIMIT_PIL_ACTIVE", string.Empty);
					maxGoodiesLimitText = Neuron.CUtilities.CStringWithFormat(maxGoodieLimit, new object[] { maxLimit });
				}
				else
				{
					string maxGoodieLimit = CLocalizationManager.Instance().GetLocalizedStringForKey("MAX_GOODIE_LIMIT_PIL_INACTIVE", string.Empty);
					maxGoodiesLimitText = Neuron.CUtilities.CStringWithFormat(maxGoodieLimit, new object[] { maxLimit });
				}
				
				// Both the upgrade button and the purchase button are disabled here.
				// SetInAppDetail re-shows mPurchaseButtonGO at its start.
				mGoodyTabIncBgGO.GetComponent<UnityEngine.UI.Button>().interactable = false;
				mPurchaseButtonGO.SetActive(false);
				mMaxLimitReachedText.SetText(maxGoodiesLimitText);
			}
		}
	}
}
