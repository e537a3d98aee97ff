/*
 * Runs the dialog shown when the player lacks coins or goodies, offering to pay the cash
 * equivalent instead. One of the Initialize methods styles the texts first. ShowDialogFor then
 * records the currency, amount and callbacks, computes the cash price, and starts an empty-wallet
 * animation that chains into a housefly animation, which hides itself at the end. BuyButtonTapped
 * either spends the cash and credits the missing amount, or, when cash is short too, routes the
 * player to the shop or to an alert. CloseDialog runs the optional close callback before closing.
 */
using UnityEngine;
using System;
using Neuron;

namespace StarChef
{
[RequireComponent(typeof(SCDialogScene))]
public class SCOutOfCurrencyDialog : MonoBehaviour
{
	/// <summary>
	/// Currency the player lacks; Awake sets it to cash until ShowDialogFor replaces it.
	/// </summary>
	private SCCurrencyType mCurrencyToShow;
	private uint mCashRequired;
	/// <summary>
	/// Amount the player lacks, of whichever currency mCurrencyToShow names, coins or goodies,
	/// despite the field's name.
	/// </summary>
	private uint mCoinsRequired;
	/// <summary>
	/// Called with this dialog after a successful cash purchase; may be null.
	/// </summary>
	private CSelectorWithParam mSelector;
	/// <summary>
	/// Called on close unless it was cleared in the insufficient-cash path of BuyButtonTapped; may
	/// be null.
	/// </summary>
	private CSelector mCloseSelector;

	internal CRenderElement renderElement = null;
	internal SCDialogScene dialogScene = null;
	
	#region Initializing
	public SCCurrencyType GetCurrencyTypeNeeded()
	{
		return mCurrencyToShow;
	}
	
	public uint GetCoinsRequired()
	{
		return mCoinsRequired;
	}
	
	public uint GetCashRequired()
	{
		return mCashRequired;
	}
	
    void Awake()
    {
        renderElement = GetComponent<CRenderElement>();
        dialogScene = GetComponent<SCDialogScene>();
        mCashRequired = 0;
        mCoinsRequired = 0;
		mCurrencyToShow = SCCurrencyType.eSCCurrencyCash;
		mSelector = null;
		mCloseSelector = null;
        // Only the close delegate is registered; callers must run one of the Initialize methods
        // before ShowDialogFor.
        dialogScene.m_CloseDialog = this.CloseDialog;
    }
    #endregion

    #region Setup
    public void InitializeOutOfCurrencyScene()
    {
        CControlElement control1 = renderElement.ChildWithTag<CControlElement>(5540);
        control1.SetIsActive(true);
        
        CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>(6541);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "out_curr_header");
        
        textElement = renderElement.ChildWithTag<CTextImageElement>(6542);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "out_curr_desc");
        
        textElement = renderElement.ChildWithTag<CTextImageElement>(6540);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "out_curr_instant");
        
        textElement = renderElement.ChildWithTag<CTextImageElement>(6573);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "out_curr_cash_req");
        
        textElement = renderElement.ChildWithTag<CTextImageElement>(6576);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "out_curr_coin_req");
        
        // Wallet graphics are cleared so the wallet animation in ShowDialogFor starts from an
        // empty element; the fly element is also hidden until its animation runs.
        CRenderElement element = renderElement.ChildWithTag(4541);
        element.ClearGraphics();
        
        element = renderElement.ChildWithTag(4542);
        element.ClearGraphics();
        element.SetIsVisible(false);
    }

    /// <summary>
    /// Same setup as the currency version, plus a label that points to the goodies store.
    /// </summary>
    public void InitializeOutOfGoodiesScene()
    {
        InitializeOutOfCurrencyScene();
        CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>(6574);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "out_curr_ask_friend");
        textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_STORE"));
    }

    /// <summary>
    /// Records the lacking currency, amount and callbacks, starts the wallet animation, and writes
    /// the header, description and both amounts. For coins or goodies, mCashRequired is the
    /// configured cash equivalent of inCount. For any other currency type, the texts and
    /// mCashRequired keep their earlier values.
    /// </summary>
    public void ShowDialogFor(SCCurrencyType inCurrencyType, uint inCount, CSelectorWithParam inSelector = null, CSelector inCloseSelector = null)
    {
        mCurrencyToShow = inCurrencyType;
		mCoinsRequired = inCount;
		mSelector = inSelector;
		mCloseSelector = inCloseSelector;
		
		CRenderElement element = renderElement.ChildWithTag(4541, false);
		CAnimatorHelper animator1 = SCSchemaManager.Instance.LoadAnimationForElement(element, 
																				this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), 
                                                                                "ui/in_app_empty_wallet_anim",
                                                                                "",
                                                                                "assets/images/ui_graphics/in_app_scene",
                                                                                 false,
                                                                                 1,
                                                                                 this.WalletAnimationEnded);
        animator1.AlwaysPlay = true;
		
		CTextImageElement headerElement = renderElement.ChildWithTag<CTextImageElement>(6541);
		CTextImageElement descElement = renderElement.ChildWithTag<CTextImageElement>(6542);
		CTextImageElement cashRequiredElement = renderElement.ChildWithTag<CTextImageElement>(6573);
        CTextImageElement conisrequired = renderElement.ChildWithTag<CTextImageElement>(6576);

		if (mCurrencyToShow == SCCurrencyType.eSCCurrencyCoins)
		{
            headerElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COINS"));
			descElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("USE_CASH_INSTEAD_COINS"));
            conisrequired.SetText(inCount.ToString());
			mCashRequired = SCGameVariablesConfigManager.Instance().GetEquivalentCashForCoins(inCount);
			cashRequiredElement.SetText(mCashRequired.ToString());
		}
		else if (mCurrencyToShow == SCCurrencyType.eSCCurrencyGoodies)
		{
            headerElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_GOODIES"));
			descElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("USE_CASH_INSTEAD_GOODIES"));
            conisrequired.SetText(inCount.ToString());
			mCashRequired = SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies(inCount);
			cashRequiredElement.SetText(mCashRequired.ToString());
		}
    }
    #endregion

    #region Callbacks
    /// <summary>
    /// Second step of the animation chain: plays the housefly animation once, then calls
    /// HideFliesAnimation.
    /// </summary>
    public void WalletAnimationEnded(System.Object inObject)
    {
		CRenderElement element = renderElement.ChildWithTag(4542, false);
        CAnimatorHelper animator2 = SCSchemaManager.Instance.LoadAnimationForElement(element, 
                                                                                this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), 
                                                                                "ui/in_app_empty_wallet_housefly_anim",
                                                                                "",
                                                                                "assets/images/ui_graphics/in_app_scene",
                                                                                false,
                                                                                1,
                                                                                this.HideFliesAnimation);
        animator2.AlwaysPlay = true;
    }
	
	/// <summary>
	/// Last step of the chain: hides the fly element after its single play.
	/// </summary>
	public void HideFliesAnimation(System.Object inObject)
	{
		CRenderElement element = renderElement.ChildWithTag(4542, false);
		element.SetIsVisible(false);
	}
	
	/// <summary>
	/// Compares the cash balance with mCashRequired. If it is enough, it sends the bypass event,
	/// spends the cash, credits the lacking amount to coins or goodies, and calls mSelector. If
	/// not, it plays a tap, resets the bypass variables and closes the special object scene if one
	/// is open. It then opens the cash shop when the player is in their own scene, or shows an
	/// alert otherwise.
	/// </summary>
	public void BuyButtonTapped()
	{
		if (SCUserDetailsManager.Instance.GetCashCount() >= mCashRequired)
		{
			SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
            SCEventManager.Instance.SendBypassWithCashEvents((int)mCashRequired);
			SCUserDetailsManager.Instance.SpendCash((int)mCashRequired, true);

            if (mCurrencyToShow == SCCurrencyType.eSCCurrencyGoodies)
            {
                // The current count is saved before the add, so the saved value is the balance
                // before the credit.
                SCUserDetailsManager.Instance.SaveGoodiesCountForAnimation();
                SCUserDetailsManager.Instance.AddToGoodiesCount((int)mCoinsRequired, false);
            }
            else
            {
                SCUserDetailsManager.Instance.SaveCoinsCountForAnimation();
                SCUserDetailsManager.Instance.AddToCoinsCount((int)mCoinsRequired, false);
            }
			
			if (mSelector != null)
			{
				mSelector(this);
			}
		}
		else
		{
            SCAudioManager.SC_PLAY_SFX("tap");
            SCEventManager.Instance.SetBypassGlobalVariables("", 0);
            SCSpecialObjectUIScene sceneControl = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCSpecialObjectUIScene>(17003, false);
            if (sceneControl != null)
            {
                // Clearing the close callback first means a later CloseDialog on this dialog will
                // not invoke it.
                mCloseSelector = null;
                sceneControl.CloseDialog();
            }

            if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
            {
                // The shortfall is positive here, because cash is below the price; with 30 cash
                // and a price of 50, the event reports 20.
                SCEventManager.Instance.SendOutofCurrencyEvent((int)SCInsufficientCurrencyReasons.eSCInsufficientCurrencyReasonInAppShopItem, (int)mCashRequired - SCUserDetailsManager.Instance.GetCashCount());
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
            }
            else
            {
                SCUtilities.ShowAlertDialogForKey("SC_FRIEND_OUTOF_CASH_HDR", "SC_FRIEND_OUTOF_CASH_DESC");
            }
		}
	}
	
	/// <summary>
	/// The close callback, if still set, runs before the dialog scene closes.
	/// </summary>
	public void CloseDialog()
	{
        if (mCloseSelector != null)
        {
            mCloseSelector();
        }
        dialogScene.CloseDialog();
	}
    #endregion
}
}
