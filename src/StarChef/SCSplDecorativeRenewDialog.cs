/*
 * Shows the coin cost to renew one special decorative object and charges it. SetupScene must run
 * first: it stores the object id, shows the cost and wires the renew control. RenewDecorative
 * spends the coins, switches the object state and removes the dialog. If coins are short, it opens
 * the out-of-currency dialog with itself as the retry selector.
 */
#region Using Directives


using UnityEngine;
using Neuron;


#endregion

namespace StarChef
{
[RequireComponent(typeof(CRenderElement))]
public class SCSplDecorativeRenewDialog : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Id of the object being renewed; 0 until SetupScene sets it, and each renew looks the object
    /// up again by this id.
    /// </summary>
    private         int            mObjectId;

    internal        CRenderElement renderElement;

    #endregion


    #region Methods

    private void Awake()
    {
        renderElement = GetComponent<CRenderElement>();
        mObjectId = 0;
    }

    public void SetupScene(int inObjectId)
    {
        mObjectId = inObjectId;

        SCGameObject objGrillType = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mObjectId);
        SCGameEntity ge = objGrillType.GetGameEntityRef();

        CTextImageElement textLabel = null;
        textLabel = renderElement.ChildWithTag<CTextImageElement>(13236);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "spl_deco_renw_desc");

        textLabel = renderElement.ChildWithTag<CTextImageElement>(13237);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "spl_deco_renw_val");
        int powerPrice = ge.GetSplDecoRenewCost();
        // Concatenating with the empty string turns the integer cost into text, so 250 becomes
        // "250".
        textLabel.SetText(string.Empty + powerPrice);

        CControlElement shelfRenewControl = renderElement.ChildWithTag<CControlElement>(12237);
        shelfRenewControl.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
    }

    /// <summary>
    /// This tag switch and the touch-end handler both send tag 12237 to RenewDecorative; other tags
    /// are ignored.
    /// </summary>
    public void HandleButtonAction(int inButtonTag)
    {
        switch (inButtonTag)
        {
        case 12237:
            RenewDecorative();
            break;
        }
    }

    public void HandleTouchEndEvent(object target)
    {
        CControlElement eventTarget = (CControlElement)target;
        int inButtonTag = eventTarget.renderElement.GetTag();

        switch (inButtonTag)
        {
        case 12237:
            RenewDecorative();
            break;
        }
    }


    public void CloseDialog()
    {
        renderElement.RemoveFromParent();                
    }

    /// <summary>
    /// The cost is read again from the entity, not from the label. Example: with 300 coins and a
    /// cost of 250, it spends 250, switches state and closes; with 200 coins, it opens the
    /// out-of-currency dialog for 250 and passes this method back as a selector, hence the object
    /// parameter.
    /// </summary>
    public void RenewDecorative(object inObj = null)
    {
        SCGameObject objGrillType = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mObjectId);
        SCGameEntity ge = objGrillType.GetGameEntityRef();

        int powerPrice = ge.GetSplDecoRenewCost();
        uint coinsCount = (uint)SCUserDetailsManager.Instance.GetCoinsCount();

        if (coinsCount >= powerPrice)
        {
            SCUserDetailsManager.Instance.SpendCoins(powerPrice);
            UpdateSplDecorativeState();
            CloseDialog();    
        }
        else
        {
            SCAudioManager.SC_PLAY_SFX("tap");
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)powerPrice, new CSelectorWithParam(RenewDecorative), null);   
        }
    }

    /// <summary>
    /// Uses an as-cast, so nothing changes when the id does not resolve to an
    /// SCSpecialDecorativeObject.
    /// </summary>
    private void UpdateSplDecorativeState()
    {
        SCSpecialDecorativeObject objSpecialDecoObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mObjectId) as SCSpecialDecorativeObject;
        if (objSpecialDecoObj != null)
        {
            objSpecialDecoObj.SetCurrencyStateToGenerate();
        }
    }

    #endregion

}

}
