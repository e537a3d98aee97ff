/*
 * Sells a booster pack, either as an in-app store purchase (currency type 1) or for in-game cash
 * (currency type 2), on top of an SCDialogScene. Awake hides the top menu and UI buttons on
 * non-iPad devices, and OnDestroy restores them and unregisters from the in-app purchase manager.
 * SetupScene needs SetBoosterPackInfo to have been called after Awake. It fills in the pack
 * details and shows only the buy-button parts for the pack's currency type. For store packs it
 * starts a product fetch, and it registers this dialog to receive billing callbacks. While a store
 * purchase is pending, mCanHandleTap blocks taps and closing until a transaction callback clears
 * it. UpdateScene keeps the offer-expiry countdown current and closes the dialog when the offer
 * can no longer be displayed.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent (typeof (SCDialogScene))]
	public class SCBoosterPackDialog : MonoBehaviour, SCInappPurchaseManagerDelegate
	{
		private const int									BOOST_ICON_LAYER = 9572;
		private const int									BOOST_DLG_CASH_BUY_BTN = 9573;
		private const int									BOST_ICON_SPARKLE_LT = 9574;
		private const int									BOST_ICON_SPARKLE_RT = 9575;
		private const int									BOST_ICON_SPARKLE_RB = 9576;
		private const int									BOST_ICON_SPARKLE_LB = 9577;
		private const int									BOOST_DLG_MULTIPLIER_LAYER = 9598;
		private const int									BOOST_DLG_UNLIMITED_ACTIVATION = 9749;
		private const int									CLOSE_BTN = 10570;
		private const int									BUY_BTN = 10571;
		private const int									BOOST_BTN_TEXT = 11571;
		private const int									BOOST_EXPR_TIMER = 11572;
		private const int									BOOST_DLG_CASH_BUY_BTN_TEXT = 11574;
		private const int									BOOST_DLG_IAP_BUY_BTN = 11575;
		private const int									BOST_DLG_IAP_BUY_BTN_AMOUNT = 11576;
		private const int									BOOST_DLG_ACTIVITY_MULTIPLIER = 11577;
		private const int									BOOST_DLG_INFO_TITLE = 11578;
		private const int									BOST_DLG_CASH_BUY_BTN_AMOUNT = 11579;
		private const int									BOOST_DLG_DURATION = 11580;
		private const int									BOOST_DLG_HEADER = 11581;
		private const int									BOOST_DLG_DURATION_TEXT = 11599;
		private const int									BOOST_DLG_UNLIMITED_MESSAGE = 11749;

		/// <summary>
		/// This is false from the moment a store purchase starts until TransactionSuccessful,
		/// TransactionFailed or TransactionRemoved. While it is false, HandleButtonAction ignores
		/// every tap and CloseDialog does nothing.
		/// </summary>
		private bool 										mCanHandleTap;
		private SCUserBoosterPackInfo 						mBoosterPackInfo;

		//Required Monobehavior Properties
		internal 				CRenderElement				renderElement;
		internal 				SCDialogScene				dialogScene;

		public void SetBoosterPackInfo (SCUserBoosterPackInfo inPackInfo)
		{
			mBoosterPackInfo = inPackInfo;
		}

		void Awake ()
		{
			renderElement = GetComponent<CRenderElement> ();
			
			dialogScene = GetComponent<SCDialogScene> ();
			// The pack info is cleared here, so it must be set after Awake and before SetupScene.
			mBoosterPackInfo = null;
			mCanHandleTap = true;

			dialogScene.m_SetupScene = SetupScene;
			dialogScene.m_CloseDialog = CloseDialog;

			// OnDestroy uses the same condition to show these elements again, so hiding and
			// restoring always come in pairs.
			if ((SCUserInterfaceManager.Instance ().GetUserInterfaceScene () != null) &&
				(SCUtilities.IsDeviceIPad () == false)) {
				SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetUITopMenuVisibility (false, true);
				SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetUIButtonsVisibility (false, true);
			}
		}
		
		public void OnDestroy ()
		{
			// This removes the billing delegate that SetupScene registered.
			SCInappPurchaseManager.Instance.RemoveSceneDelegate (this);

			if ((SCUserInterfaceManager.Instance ().GetUserInterfaceScene () != null) &&
				(SCUtilities.IsDeviceIPad () == false)) {
				SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetUITopMenuVisibility (true, true);
				SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().SetUIButtonsVisibility (true, true);
			}
		}

		public void SetupScene ()
		{
			dialogScene.SetupScene ();
			
			CRenderElement tempContainer = null;
			CTextImageElement tempText = null;

			// All four icon sparkles start hidden, and nothing in this class shows them again.
			tempContainer = renderElement.ChildWithTag (BOST_ICON_SPARKLE_LT);
			tempContainer.SetIsVisible (false);

			tempContainer = renderElement.ChildWithTag (BOST_ICON_SPARKLE_RT);
			tempContainer.SetIsVisible (false);

			tempContainer = renderElement.ChildWithTag (BOST_ICON_SPARKLE_RB);
			tempContainer.SetIsVisible (false);

			tempContainer = renderElement.ChildWithTag (BOST_ICON_SPARKLE_LB);
			tempContainer.SetIsVisible (false);

			if (mBoosterPackInfo != null) {
				tempContainer = renderElement.ChildWithTag (BOOST_ICON_LAYER);
				// The icon's single path is wrapped in a string array for SetGraphics, and a
				// localized texture is used.
				tempContainer.SetGraphics (SCUtilities.GetStringArray (mBoosterPackInfo.GetIconPath ()));
				tempContainer.UseLocalizedTexture (true);

				tempText = renderElement.ChildWithTag <CTextImageElement>(BOOST_EXPR_TIMER, true);
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_expr_tme");

				// Offer time left is display start plus display duration minus now. For example,
				// 500 + 1000 − 900 = 600, which is formatted and inserted into the localized
				// BOOST_EXPR template.
				string tempTime = SCUtilities.GetShortStringForTime (mBoosterPackInfo.GetDisplayStartTime () + mBoosterPackInfo.GetDisplayDuration () - SCGameTimeManager.Instance ().GetCurrentTime ());

				string format = CLocalizationManager.Instance ().GetLocalizedStringForKey ("BOOST_EXPR");
				string expiryText = CUtilities.CStringWithFormat (format, tempTime);

				tempText.SetText (expiryText);

				tempContainer = renderElement.ChildWithTag (BOOST_DLG_MULTIPLIER_LAYER);
				// The multiplier layer and text appear for any type from 2x to 6x. The 1x type
				// shows the unlimited-activation layer and message instead.
				tempContainer.SetIsVisible (mBoosterPackInfo.IsOfType ((int)eBoosterPackType.BoosterPackType_Mulitplier_2x) || mBoosterPackInfo.IsOfType ((int)eBoosterPackType.BoosterPackType_Mulitplier_3x) || mBoosterPackInfo.IsOfType((int)eBoosterPackType.BoosterPackType_Mulitplier_4x) || mBoosterPackInfo.IsOfType((int)eBoosterPackType.BoosterPackType_Mulitplier_5x) || mBoosterPackInfo.IsOfType((int)eBoosterPackType.BoosterPackType_Mulitplier_6x));

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_ACTIVITY_MULTIPLIER, true);
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_prcnt");
				tempText.SetText (mBoosterPackInfo.GetMultiplierDescription ());
				tempText.renderElement.SetIsVisible (mBoosterPackInfo.IsOfType ((int)eBoosterPackType.BoosterPackType_Mulitplier_2x)||mBoosterPackInfo.IsOfType ((int)eBoosterPackType.BoosterPackType_Mulitplier_3x) || mBoosterPackInfo.IsOfType((int)eBoosterPackType.BoosterPackType_Mulitplier_4x) || mBoosterPackInfo.IsOfType((int)eBoosterPackType.BoosterPackType_Mulitplier_5x) || mBoosterPackInfo.IsOfType((int)eBoosterPackType.BoosterPackType_Mulitplier_6x));
				
				tempContainer = renderElement.ChildWithTag (BOOST_DLG_UNLIMITED_ACTIVATION);
				tempContainer.SetIsVisible (mBoosterPackInfo.IsOfType ((int)eBoosterPackType.BoosterPackType_Mulitplier_1x));

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_UNLIMITED_MESSAGE, true);
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_unlmtd");
				tempText.renderElement.SetIsVisible (mBoosterPackInfo.IsOfType ((int)eBoosterPackType.BoosterPackType_Mulitplier_1x));

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_IAP_BUY_BTN, true);
				tempText.SetText (string.Empty);
				// The store label is shown only once the product has been fetched. The amount
				// label is shown for any type-1 pack, but it stays empty until UpdateAmountText
				// fills it.
				tempText.renderElement.SetIsVisible (mBoosterPackInfo.GetCurrencyType () == 1 && SCInappPurchaseManager.Instance.IsProductFetchedWithId (mBoosterPackInfo.GetPackId ()));
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_iap_buy");

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOST_DLG_IAP_BUY_BTN_AMOUNT, true);
				tempText.SetText (string.Empty);
				tempText.renderElement.SetIsVisible (mBoosterPackInfo.GetCurrencyType () == 1);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_iap_amt");

				tempContainer = renderElement.ChildWithTag (BOOST_DLG_CASH_BUY_BTN);
				// The cash button, its label and its amount are shown only for currency type 2.
				tempContainer.SetIsVisible (mBoosterPackInfo.GetCurrencyType () == 2);

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_CASH_BUY_BTN_TEXT, true);
				tempText.SetText (string.Empty);
				tempText.renderElement.SetIsVisible (mBoosterPackInfo.GetCurrencyType () == 2);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_csh_buy");

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOST_DLG_CASH_BUY_BTN_AMOUNT, true);
				tempText.renderElement.SetIsVisible (mBoosterPackInfo.GetCurrencyType () == 2);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_csh_amt");
				// The amount goes through the printf-style "%d" format, so for example 250 becomes
				// "250".
				tempText.SetText (CUtilities.CStringWithFormat ("%d", mBoosterPackInfo.GetCurrencyAmount ()));

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_INFO_TITLE, true);
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_desc");
				tempText.SetText (mBoosterPackInfo.GetDescription ());

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_DURATION, true);
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_act_tme");
				tempText.SetText (SCUtilities.GetShortStringForTime (mBoosterPackInfo.GetActiveDuration ()));	

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_DURATION_TEXT, true);	
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_active");

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_HEADER, true);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_dlg_hdr");

				// The fetch starts during setup so the store price can appear without waiting for
				// a tap.
				if (mBoosterPackInfo.GetCurrencyType () == 1) {
					FetchPack ();
				}
			}

			tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_BTN_TEXT, true);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_buy");

			//Add this scene as receiver for billing callbacks	
			SCInappPurchaseManager.Instance.SetSceneDelegate (this);
		}

		public void HandleButtonAction (int inButtonTag)
		{
			// Every button is ignored while a store purchase is pending.
			if (mCanHandleTap == false) {
				return;
			}

			switch (inButtonTag) {
			case CLOSE_BTN:
				CloseDialog ();
				break;
			case BUY_BTN:
				if (mBoosterPackInfo != null) {
					if (mBoosterPackInfo.GetCurrencyType () == 1) {
						// A store product that has not been fetched is fetched again instead of
						// bought. That fetch also hides the store label until UpdateAmountText
						// shows it.
						if (SCInappPurchaseManager.Instance.IsProductFetchedWithId (mBoosterPackInfo.GetPackId ())) {
							SCInappPurchaseManager.Instance.BuyProductWithId (mBoosterPackInfo.GetPackId (), (int)SCIAPPackType.eSCIAPPackTypeBooster);
							// Taps and the buy button stay disabled until a transaction callback
							// re-enables them.
							mCanHandleTap = false;

							CControlElement buyBtn = renderElement.ChildWithTag<CControlElement> (BUY_BTN, true);
							if (buyBtn != null) {
								buyBtn.SetIsActive (mCanHandleTap);
							}
						} else {
							FetchPack ();
						}
					} else if (mBoosterPackInfo.GetCurrencyType () == 2) {
						// For cash packs the balance is checked before spending. For example, 300
						// cash and a price of 250 leaves 50. When the balance is short, the cash
						// in-app scene opens and this dialog stays open.
						if (SCUserDetailsManager.Instance.GetCashCount () >= mBoosterPackInfo.GetCurrencyAmount ()) {
							SCUserDetailsManager.Instance.SpendCash (mBoosterPackInfo.GetCurrencyAmount (), true);
							SCOfferManager.Instance.BoosterPackPurchaseDidComplete ();

							//Show Purchase Sucessful Dialog
							SCUtilities.ShowAlertDialogForString ("PURCHASE_SUCCESSFUL", mBoosterPackInfo.GetPurchasedDescription (), 0, "OK", string.Empty);

							CloseDialog ();
						} else {
							SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowInAppScene (SCCurrencyType.eSCCurrencyCash);
						}
					}
				}
				break;
			default:
				dialogScene.HandleButtonAction (inButtonTag);
				break;
			}
		}
		
		public void CloseDialog ()
		{	
			// Closing does nothing while a purchase is pending. Otherwise both buttons are
			// disabled to block a second close, the booster pack panel is refreshed, and the
			// dialog closes.
			if (mCanHandleTap) {
				CControlElement btn = null;
				btn = renderElement.ChildWithTag<CControlElement> (BUY_BTN, true);
				if (btn != null) {
					btn.SetIsActive(false);
				}
				
				btn = renderElement.ChildWithTag<CControlElement> (CLOSE_BTN, true);
				if (btn != null) {
					btn.SetIsActive(false);
				}

				SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().UpdateBoosterPackPanel ();
				dialogScene.CloseDialog();
			}
		}
		
		public void UpdateScene (object inVal)
		{
			dialogScene.UpdateScene (inVal);
			
			CTextImageElement timer = null;

			if (mBoosterPackInfo != null) {
				// When the offer can no longer be displayed, the update loop closes the dialog.
				if (mBoosterPackInfo.CanDisplay ()) {
					timer = renderElement.ChildWithTag<CTextImageElement> (BOOST_EXPR_TIMER, true);

					string tempTime = SCUtilities.GetShortStringForTime (mBoosterPackInfo.GetDisplayStartTime () + mBoosterPackInfo.GetDisplayDuration () - SCGameTimeManager.Instance ().GetCurrentTime ());

					string format = CLocalizationManager.Instance ().GetLocalizedStringForKey ("BOOST_EXPR");
					string expiryText = CUtilities.CStringWithFormat (format, tempTime);

					// The text is only replaced when it differs, so an unchanged countdown does
					// not set the same string again.
					if (timer.GetText () != expiryText) {
						timer.SetText (expiryText);
					}
				} else {
					CloseDialog();
				}
			}
		}

		public void UpdateAmountText ()
		{
			CTextImageElement buyAmountText = renderElement.ChildWithTag<CTextImageElement> (BOST_DLG_IAP_BUY_BTN_AMOUNT, true);
			// The amount is filled in only while the text is empty, so after the first fill later
			// calls change neither the price nor the store label's visibility.
			if (buyAmountText.GetText ().Length == 0) {
				buyAmountText.SetText (SCInappPurchaseManager.Instance.GetProductCostString (mBoosterPackInfo.GetPackId ()));

				buyAmountText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_IAP_BUY_BTN, true);
				buyAmountText.renderElement.SetIsVisible (SCInappPurchaseManager.Instance.IsProductFetchedWithId (mBoosterPackInfo.GetPackId ()));
			}
		}

		public void FetchPack ()
		{
			string pId = mBoosterPackInfo.GetPackId ();

			// A pack with an empty id starts no fetch and leaves the labels as they are.
			if (pId.Length > 0) {
				// When the product is missing, every product is fetched again and the store label
				// is hidden. ProductsFetchCompleted then calls UpdateAmountText to fill in the
				// price.
				if (SCInappPurchaseManager.Instance.IsProductFetchedWithId (pId) == false) {	
					SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts ();

					CTextImageElement buyBtnText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_IAP_BUY_BTN, true);
					buyBtnText.renderElement.SetIsVisible (false);
				} else {
					UpdateAmountText ();
				}
			}
		}
		
		public void ProductsFetchStarted ()
		{
			// A fetch that starts or fails only shows an alert when there is no network
			// connection; otherwise it stays silent.
			if (SCNetworkInterface.Instance ().IsConnectedToNetwork () == false) {
				SCUtilities.ShowAlertDialogForKey ("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}	
		}
		
		public void ProductsFetchCompleted ()
		{
			UpdateAmountText ();
		}
		
		public void ProductsFetchFailed ()
		{
			if (SCNetworkInterface.Instance ().IsConnectedToNetwork () == false) {
				SCUtilities.ShowAlertDialogForKey ("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
		}
		
		public void TransactionSuccessful ()
		{
			// The flag has to be set back before CloseDialog, which returns early while it is
			// false.
			mCanHandleTap = true;
			CloseDialog ();
		}
		
		public void TransactionFailed ()
		{
			// After a failed purchase, taps and the buy button come back on so the player can try
			// again.
			mCanHandleTap = true;

			CControlElement buyBtn = renderElement.ChildWithTag<CControlElement> (BUY_BTN, true);
			if (buyBtn != null) {
				buyBtn.SetIsActive (mCanHandleTap);
			}
		}
		
		public void TransactionRemoved ()
		{
			// A removed transaction re-enables taps and the buy button in the same way as a
			// failure.
			mCanHandleTap = true;

			CControlElement buyBtn = renderElement.ChildWithTag<CControlElement> (BUY_BTN, true);
			if (buyBtn != null) {
				buyBtn.SetIsActive (mCanHandleTap);
			}
		}
	}
}
