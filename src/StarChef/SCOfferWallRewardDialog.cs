/*
 * Sets up and handles the reward dialog shown for the offer wall. Awake registers SetupScene with
 * the sibling SCDialogScene. SetupScene styles and localizes the texts, starts a looping star
 * glow, shows a fixed coin pack image, and writes the reward amount reported by the offers
 * handler. A claim button credits that reward through the user interface scene and closes the
 * dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
[RequireComponent(typeof(SCDialogScene))]
public class SCOfferWallRewardDialog : MonoBehaviour
{
	internal CRenderElement renderElement = null;
    internal SCDialogScene dialogScene = null;
	
	#region Initializing
    void Awake()
    {
        renderElement = GetComponent<CRenderElement>();
        dialogScene = GetComponent<SCDialogScene>();
        // Only the setup delegate is registered here; closing happens directly through
        // dialogScene.CloseDialog in HandleButtonAction.
        dialogScene.m_SetupScene = this.SetupScene;
    }
    #endregion

    #region Setup
    public void SetupScene()
    {
        dialogScene.SetupScene();
		
		CRenderElement element = null;
		
		CTextImageElement headerTextElement = renderElement.ChildWithTag<CTextImageElement>(11545);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(headerTextElement, "vid_ad_end_hdr");
		headerTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OFR_WAL_HEAD"));

        // The one local variable is reused for several text elements, so each lookup replaces the
        // element styled just before it.
        CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>(11547);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "vid_ad_end_dec");
        textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("VID_AD_END_DESC"));

        textElement = renderElement.ChildWithTag<CTextImageElement>(11546);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "vid_ad_end_ply");

        // Element 11548 is styled here and then given the reward amount further down.
        textElement = renderElement.ChildWithTag<CTextImageElement>(11548);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "vid_ad_end_csh");
		
		// This lookup passes false and the result is used without a null check, so the element
		// must be present for the animation to load.
		CRenderElement starFlareElement = renderElement.ChildWithTag(9546, false);
		CAnimatorHelper starFlareAnimator = SCSchemaManager.Instance.LoadAnimationForElement(starFlareElement, 
																							this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), 
                                                                                            "ui/star_glow_anim",
                                                                                            "",
                                                                                            "assets/images/ui_graphics/level_up",
                                                                                            true,
                                                                                            1,
                                                                                            null);
		starFlareAnimator.AlwaysPlay = true;
		
		CRenderElement coinIconElement = renderElement.ChildWithTag(9547);
		coinIconElement.ClearGraphics();
		List<string> graphics1 = new List<string>();
        graphics1.Add("assets/images/ui_graphics/in_app_scene/coin_pack_0003.png");
		coinIconElement.SetGraphics(graphics1);
		
		textElement = renderElement.ChildWithTag<CTextImageElement>(11548);
		// The displayed amount comes from the offers handler at setup time.
		textElement.SetText(SCTapjoyHandler.Instance.GetOffersRewardAmount().ToString());
		
		element = renderElement.ChildWithTag(9549);
		element.SetIsVisible(false);
		
		// Only this lookup is null-checked, so the dialog works with or without element 9920.
		element = renderElement.ChildWithTag(9920, false);
		if (element != null)
		{
			element.SetIsVisible(false);
		}
		
		element = renderElement.ChildWithTag(10545);
		element.SetIsVisible(false);
    }
    #endregion

    #region Callbacks
    public void HandleButtonAction(int inButtonTag)
    {
        switch (inButtonTag)
        {
            // Both tags credit the offer wall reward through the user interface scene and then
            // close the dialog; any other tag does nothing.
            case 10545:	// Claim
			case 10546:
                // get the amount of gold and call credit method to add this gold as reward
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().CreditOfferWallReward();
                dialogScene.CloseDialog();
                break;

            default:
                break;
        }
    }
    #endregion
}
}
