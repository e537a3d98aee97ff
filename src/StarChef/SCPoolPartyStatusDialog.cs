/*
 * Fills and refreshes the pool party status dialog from the user's pool party info. SetupScene
 * sets the labels, the served-recipe count, the remaining time and the happiness and rating icons.
 * UpdateScene refreshes the time on each update and closes the dialog once the party is no longer
 * active. Showing the dialog also shows its tutorial while the handler reports it has not been
 * shown, and the OK button closes it.
 */
namespace StarChef {
    using UnityEngine;
    using System;
    using Neuron;


    [RequireComponent( typeof( SCDialogScene))]
    public class SCPoolPartyStatusDialog : MonoBehaviour {
        internal CRenderElement	renderElement;
        internal SCDialogScene	dialogScene = null;

        public SCPoolPartyStatusDialog() {
        }

        /// <summary>
        /// Caches the two components, subscribes to the show-complete event with += and replaces
        /// the setup delegate with SetupScene.
        /// </summary>
        void Awake() {
            renderElement = GetComponent< CRenderElement>();
            dialogScene = GetComponent< SCDialogScene>();
            dialogScene.m_DialogShowComplete += DialogShowComplete;
            dialogScene.m_SetupScene = SetupScene;
        }
	
        public void SetupScene() {
            dialogScene.SetupScene();
		    SCUserPoolPartyInfo	tUserPoolParty						= SCUserDetailsManager.Instance.GetPoolPartyInfo();
            int					tHappiness							= tUserPoolParty.GetGuestHappinessLevel();
            SCPoolPartyRatingInfo		tRatingInfo					= tUserPoolParty.GetRatingInfo();
            CRenderElement		tElement							= null;
            CTextImageElement	tTextElement						= null;

            tTextElement = renderElement.ChildWithTag< CTextImageElement>( (int)PoolPartyStatusDialogTags.TXT_OK_BTN, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tTextElement, "pp_sts_ok_btn");

            tTextElement = renderElement.ChildWithTag< CTextImageElement>( (int)PoolPartyStatusDialogTags.TXT_RITNG, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tTextElement, "pp_sts_rating");

            tTextElement = renderElement.ChildWithTag< CTextImageElement>( (int)PoolPartyStatusDialogTags.TXT_HPPNS, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tTextElement, "pp_sts_hpns");

            tTextElement = renderElement.ChildWithTag< CTextImageElement>( (int)PoolPartyStatusDialogTags.TXT_RCPE_SRVD, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tTextElement, "pp_sts_rcp_srvd");

            tTextElement = renderElement.ChildWithTag< CTextImageElement>( (int)PoolPartyStatusDialogTags.TXT_RCPE_SRVD_CNT, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tTextElement, "pp_sts_rcp_srvd_cnt");
            tTextElement.SetText( CUtilities.CStringWithFormat( "x%d", tUserPoolParty.GetServedSpecialRecipesCount()));

            tTextElement = renderElement.ChildWithTag< CTextImageElement>( (int)PoolPartyStatusDialogTags.TXT_TIME_RMNG, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tTextElement, "pp_sts_tme_rem");
		    tTextElement = renderElement.ChildWithTag< CTextImageElement>( (int)PoolPartyStatusDialogTags.TXT_TIME, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tTextElement, "pp_sts_tme");
		    // The remaining time is formatted by GetShortStringForTime; UpdateScene later rewrites
		    // this same label.
		    tTextElement.SetText( SCUtilities.GetShortStringForTime( tUserPoolParty.GetRemainingPartyTime()));

            // Happiness icon tags are consecutive from STS_HPPY_ICN_1, so the first tHappiness
            // icons switch to graphics index 1. For example, happiness 2 switches icons one and
            // two, and a level of 0 switches none.
            for ( int tIndex = 0; tIndex < tHappiness; tIndex++) {
                tElement = renderElement.ChildWithTag( (int)PoolPartyStatusDialogTags.STS_HPPY_ICN_1 + tIndex);
                if ( tElement != null && tElement.GetGraphics().Count > 1) {
                    tElement.SetCurrentGraphicsIndex( 1);
                }
            }

            // Rating icons with an offset below the rating get graphics index 0 and the rest get
            // index 1. For example, with rating 1 only the first icon shows index 0. Without
            // rating info, all three stay as loaded.
            if ( tRatingInfo != null) {
                for ( int tIndex = (int)PoolPartyStatusDialogTags.STS_RITNG_ICN_1; tIndex <= (int)PoolPartyStatusDialogTags.STS_RITNG_ICN_3; tIndex++) {
                    tElement = renderElement.ChildWithTag( tIndex );
                    if ( (tIndex - (int)PoolPartyStatusDialogTags.STS_RITNG_ICN_1) < tRatingInfo.GetRating() && tElement.GetGraphics().Count > 0) {
                        tElement.SetCurrentGraphicsIndex( 0);
                    }
                    else
                        if ( tElement.GetGraphics().Count > 1) {
                        tElement.SetCurrentGraphicsIndex( 1);
                    }
                }
            }
        }

        public void DialogShowComplete(System.Object inObject) {
            if ( SCTutorialManager.Instance().GetTutorialHandler().HasShownPoolPartyStatusDialogTutorial() == false) {
                SCTutorialManager.Instance().GetTutorialHandler().ShowPoolPartyStatusDialogTutorial();
            }
        }
        public void HandleTouchEndEvent(CControlElement target) {
            CControlElement		tTriggerControl = target;
		    int				tTag = tTriggerControl.renderElement.GetTag();
		    switch( tTag) {
                case (int)PoolPartyStatusDialogTags.OK_BTN:
                    dialogScene.CloseDialog();
                    break;
                default:
                    break;
            }
        }
	
        /// <summary>
        /// Runs the scene's own update first, then acts only while the time label exists and is
        /// visible. Once the party ends, the label is hidden, so later updates skip the block and
        /// CloseDialog runs once.
        /// </summary>
        public void UpdateScene(System.Object inVal) {
            dialogScene.UpdateScene( inVal);
		    SCUserPoolPartyInfo tUserPoolParty = SCUserDetailsManager.Instance.GetPoolPartyInfo();
		    CTextImageElement tElement = renderElement.ChildWithTag< CTextImageElement>( (int)PoolPartyStatusDialogTags.TXT_TIME, true);
		    if ( tElement != null && tElement.renderElement.IsVisible()) {
                if ( tUserPoolParty.IsActive()) {
                    tElement.SetText( SCUtilities.GetShortStringForTime( tUserPoolParty.GetRemainingPartyTime()));
                }
                else {
                    tElement.renderElement.SetIsVisible( false);
                    dialogScene.CloseDialog();
                }
            }
        }
    }
}
