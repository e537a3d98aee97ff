/*
 * Shows a one-time coin credit dialog whose amount depends on the player's level. SetupScene
 * computes that amount into mCreditableCoins and shows it. Both buttons then credit those coins,
 * play the coin-collect animation from the coin element's frame, set the redesign-coins-credited
 * flag and close the dialog.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
[RequireComponent(typeof(SCDialogScene))]
public class SCPlacementDefectDialog : MonoBehaviour
{
	/// <summary>
	/// Coins granted by this dialog; set in SetupScene and read by both button cases.
	/// </summary>
	private int mCreditableCoins;

	internal CRenderElement renderElement = null;
    internal SCDialogScene dialogScene = null;
	
	#region Initializing
    void Awake()
    {
        renderElement = GetComponent<CRenderElement>();
        dialogScene = GetComponent<SCDialogScene>();
        dialogScene.m_SetupScene = this.SetupScene;
    }
    #endregion

    #region Setup
    public void SetupScene()
    {
        dialogScene.SetupScene();
		
		// The tiers are: levels 2 to 13 give 2000, 14 to 17 give 5000, and 18 to 24 give 15000.
		// Level 1, level 0 and any level above 24 fall to the else branch and give 10000, so the
		// 1000 set first is always replaced.
		mCreditableCoins = 1000;
        int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
        if ((currentLevel > 1) && (currentLevel <= 13))
        {
            mCreditableCoins = 2000;
        }
        else if ((currentLevel > 13) && (currentLevel <= 17))
        {
            mCreditableCoins = 5000;
        }
        else if ((currentLevel > 17) && (currentLevel <= 24))
        {
            mCreditableCoins = 15000;
        }
        else
        {
            mCreditableCoins = 10000;
        }
		
        CTextImageElement buttonText = renderElement.ChildWithTag<CTextImageElement>(6631);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(buttonText, "please_note_button");
		
		CTextImageElement creditableCoins = renderElement.ChildWithTag<CTextImageElement>(6632);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(creditableCoins, "please_note_coin");
		// Shows the computed amount, for example 15000 for a player at level 20.
		creditableCoins.SetText(CUtilities.CStringWithFormat("%d", mCreditableCoins));

        CTextImageElement descLine1Element = renderElement.ChildWithTag<CTextImageElement>(6633);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(descLine1Element, "please_note_desc1");

        CTextImageElement descLine2Element = renderElement.ChildWithTag<CTextImageElement>(6634);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(descLine2Element, "please_note_desc2");

        CTextImageElement headerElement = renderElement.ChildWithTag<CTextImageElement>(6635);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(headerElement, "please_note_hdr");
    }
    #endregion

    #region Callbacks
    public void HandleButtonAction(int inButtonTag)
    {
        switch (inButtonTag)
        {
			// Plays a tap, then passes a touch-end for control 2003 to the user interface scene
			// before crediting the coins, animating and closing.
			case 5632:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				userInterfaceScene.HandleTouchEndEvent(userInterfaceScene.renderElement.ChildWithTag<CControlElement>(2003));
				
				CRenderElement coinsRenderElement = renderElement.ChildWithTag(4632);
				SCUserDetailsManager.Instance.AddToCoinsCount(mCreditableCoins, false);
				userInterfaceScene.ShowCoinsCollectingAnimation(coinsRenderElement.GetFrame(), mCreditableCoins);
                SCUserDetailsManager.Instance.SetIsRedesignCoinsCredited(true);
				
				dialogScene.CloseDialog();

			}	break;
			// Cancel credits the same coins and sets the same flag as the other button; it only
			// skips the tap sound and the touch-end on control 2003.
			case 5631: // Cancel
			{
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				CRenderElement coinsRenderElement = renderElement.ChildWithTag(4632);
				SCUserDetailsManager.Instance.AddToCoinsCount(mCreditableCoins, false);
				userInterfaceScene.ShowCoinsCollectingAnimation(coinsRenderElement.GetFrame(), mCreditableCoins);
                SCUserDetailsManager.Instance.SetIsRedesignCoinsCredited(true);
				
				dialogScene.CloseDialog();
			}	break;
            default:
                break;
        }
    }
    #endregion
}
}
