/*
 * Builds and plays the pool party reward dialog. SetupScene calculates the rewards, fills the
 * labels and icons from the player's pool party info, and hides most of the elements.
 * DialogShowComplete then starts four independent animations. AnimationWillStart shows each
 * animation's receiver, so elements appear one by one. AnimationDidEnd reads the tag of the
 * element whose animation finished and starts the next step: sub-heading one, happiness icons and
 * bars, recipe panel, sub-heading two, reward panel, collect button and particles. Touching the
 * collect button hands the rewards to an entity collection dialog and closes this one.
 */
namespace StarChef {
    using UnityEngine;
    using System.Collections.Generic;
    using Neuron;

    [RequireComponent( typeof( SCDialogScene))]
    public class SCPoolPartyRewardDialog : MonoBehaviour {
        /// <summary>
        /// Root render element of the dialog, cached in Awake. Most ChildWithTag lookups below
        /// search under it. The reward-panel children are the exception: they are looked up under
        /// the HLDR_REWRD holder.
        /// </summary>
        internal CRenderElement			renderElement;
        /// <summary>
        /// Dialog scene component, guaranteed by RequireComponent. It supplies the base setup and
        /// update, the touch handlers and CloseDialog.
        /// </summary>
        internal	SCDialogScene			dialogScene	= null;
	
        public SCPoolPartyRewardDialog() {
        }

        /// <summary>
        /// Both components are fetched here, so they exist before SetupScene or any animation
        /// method runs. The dialog scene is then wired to call back into this class.
        /// </summary>
        void Awake() {
            renderElement = GetComponent< CRenderElement>();
            dialogScene = GetComponent< SCDialogScene>();
            // Subscribed with +=, so other listeners of the show-complete event are kept. This
            // event is what starts the animation sequence once the dialog has finished appearing.
            dialogScene.m_DialogShowComplete += DialogShowComplete;
            // Assigned with =, so it replaces any earlier setup delegate. The scene's setup step
            // then runs this class's SetupScene, which calls the scene's own SetupScene first.
            dialogScene.m_SetupScene = SetupScene;
        }

        /// <summary>
        /// Puts every element into its start state: graphics chosen, texts filled and most elements
        /// hidden so the chained animations can reveal them. Reward data are read from the user's
        /// pool party info only after CalculateRewards has run.
        /// </summary>
        public void SetupScene() {
            dialogScene.SetupScene();

            // Runs before any reward amount is read below, so the chef hat and XP figures shown
            // come from this calculation.
            SCPoolPartyManager.Instance.CalculateRewards();

            SCUserPoolPartyInfo		tUserPoolParty	= SCUserDetailsManager.Instance.GetPoolPartyInfo();
            int						tHappiness			= tUserPoolParty.GetGuestHappinessLevel();
            // The config entry is found by the party id, and the rating entry inside it by the
            // user's rating id. If either lookup fails, tRatingInfo stays null. That suppresses
            // the status event, leaves sub-heading one as configured and sets every two-graphic
            // rating icon to index 1.
            SCPoolPartyInfo				tPoolPartyInfo	= SCPoolPartyConfigManager.Instance.GetPoolPartyInfoWithId( tUserPoolParty.GetId());
            SCPoolPartyRatingInfo		tRatingInfo		= null;
            if ( tPoolPartyInfo != null) {
                tRatingInfo		= tPoolPartyInfo.GetRatingInfoWithId( tUserPoolParty.GetRatingId());
            }

            // The status event carries the happiness level, the rating value and the number of
            // special recipes served. It is sent only when a rating was found.
            if ( tRatingInfo != null && tUserPoolParty != null) {
                SCEventManager.Instance.SendPoolPartyStausEvent( tHappiness, tRatingInfo.GetRating(), tUserPoolParty.GetServedSpecialRecipesCount());
            }

            SCUserInterfaceScene	tSCUserInterfaceScene	= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
	
            // The collect button and both happiness bars start hidden. The will-start callbacks of
            // their animations show them later.
            CRenderElement	tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.CLLCT_BTN);
            tElement.SetIsVisible( false);
	
            tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_BAR_1);
            tElement.SetIsVisible( false);

            tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_BAR_2);
            tElement.SetIsVisible( false);

            // Balloons 1 and 2 are reset to no rotation and their x scale is negated, which
            // mirrors them horizontally. For example, a scale of (1, 1) becomes (-1, 1).
            tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.BALLN_1);	// ballon 1
            tElement.SetRotationAngle( 0);
            CPoint	tVal = tElement.GetScaleValue();
            tElement.SetScaleValue( CGeometry.CPointMake( -tVal.x, tVal.y));

            tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.BALLN_2);	// ballon 2
            tElement.SetRotationAngle( 0);
            tVal = tElement.GetScaleValue();
            tElement.SetScaleValue( CGeometry.CPointMake( -tVal.x, tVal.y));

            // ribbon
            CRenderElement	tRibbonParticles = renderElement.ChildWithTag( (int)eSCPoolPartyTag.RIBBON_BLAST, false);
            // The ribbon emitter is emptied of graphics, given the clear color and hidden.
            // ShowRibbonAnimation shows it again and loads its animation.
            tRibbonParticles.ClearGraphics();
            tRibbonParticles.SetColor( SCDefaults.SC_CLEAR_COLOR);
            tRibbonParticles.SetIsVisible( false);

            // particles
            CRenderElement	tPartyParticles = renderElement.ChildWithTag( (int)eSCPoolPartyTag.PARTY_PARTICLES, false);
            tPartyParticles.ClearGraphics();
            tPartyParticles.SetColor( SCDefaults.SC_CLEAR_COLOR);
            tPartyParticles.SetIsVisible( false);

            // Happiness icons use the consecutive tags HPPY_ICN_1 to HPPY_ICN_3, and each icon's
            // offset from the first tag is compared with the happiness level. With happiness 2,
            // icons one and two switch to graphics index 1 while icon three keeps its current
            // graphic. An icon with only one graphic is never switched, and all three end up
            // hidden.
            for ( int tIndex = (int)eSCPoolPartyTag.HPPY_ICN_1; tIndex <= (int)eSCPoolPartyTag.HPPY_ICN_3; tIndex++) {
                tElement = renderElement.ChildWithTag( tIndex);
                if ( tElement != null) {
                    if ( (tIndex - (int)eSCPoolPartyTag.HPPY_ICN_1) < tHappiness && tElement.GetGraphics().Count > 1) {
                        tElement.SetCurrentGraphicsIndex( 1);
                    }
                    tElement.SetIsVisible( false);
                }
            }

            // Rating icons use the opposite mapping: offsets below the rating get graphics index 0
            // and the rest get index 1. With rating 2, icons one and two show index 0 and icon
            // three shows index 1.
            for ( int tIndex = (int)eSCPoolPartyTag.RITNG_ICN_1; tIndex <= (int)eSCPoolPartyTag.RITNG_ICN_3; tIndex++) {
                tElement = renderElement.ChildWithTag( tIndex );
                if ( tElement != null) {
                    if ( tRatingInfo != null && (tIndex - (int)eSCPoolPartyTag.RITNG_ICN_1) < tRatingInfo.GetRating() && tElement.GetGraphics().Count > 0) {
                        tElement.SetCurrentGraphicsIndex( 0);
                    }
                    else
                        if ( tElement.GetGraphics().Count > 1) {
                        tElement.SetCurrentGraphicsIndex( 1);
                    }
                    tElement.SetIsVisible( false);
                }
            }

            // Each child tagged 11515 through 11520 that exists is emptied of graphics, given the
            // clear color and made visible.
            for ( int tIndex = 11515; tIndex <= 11520; tIndex++) {
                tElement = renderElement.ChildWithTag( tIndex, false);	// get balloons renderElement
                if (tElement != null) {
                    tElement.ClearGraphics();
                    tElement.SetColor( SCDefaults.SC_CLEAR_COLOR);
                    tElement.SetIsVisible( true);
                }
            }

            // The recipe reward panel starts hidden; ShowRecipePanelAnimation fades it in later.
            tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.RECIPE_REWARD);
            tElement.SetIsVisible( false);

            // The holder's children come from the "main_ui/party_gift" schema loaded into it here.
            // The REWRD_OBJ, glow, bar, XP and text lookups below depend on this load, so they
            // must come after it.
            CRenderElement	tRewardElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HLDR_REWRD);
            SCSchemaManager.Instance.LoadSceneSchemaForElement( tRewardElement,
                                                                SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
                                                                "main_ui/party_gift",
                                                                true);
            
            // The dialog scene's touch begin and end handlers are passed to UpdateChildList for
            // the freshly loaded children. The holder itself is then cleared of graphics and given
            // the clear color.
            tRewardElement.UpdateChildList( dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            tRewardElement.ClearGraphics();
            tRewardElement.SetColor( SCDefaults.SC_CLEAR_COLOR);
            
            // The chef hat reward entry is looked up by the id stored on the user's pool party
            // info. When no entry is found, the reward object keeps the graphics from the schema.
            SCChefHatsInfo			tChefHatsInfo	= SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId( tUserPoolParty.GetRewardChefHatsId());
            
            tElement = tRewardElement.ChildWithTag( (int)eSCPoolPartyTag.REWRD_OBJ);
            if ( tChefHatsInfo != null)
            {
                tElement.SetGraphics( new List<string>() { tChefHatsInfo.GetIconPath()});
            }
            tElement.SetIsVisible( false);
            
            // Both glows load the same star glow animation with AlwaysPlay set. They stay hidden
            // until ShowRewardPanelAnimation fades them in.
            tElement = tRewardElement.ChildWithTag( (int)eSCPoolPartyTag.RWRD_OBJ_GLOW_L);
            CAnimatorHelper	tStarGlowAnimatorL = SCSchemaManager.Instance.LoadAnimationForElement( tElement,
                                                                                                      tSCUserInterfaceScene.renderScene,
                                                                                                      "ui/star_glow_anim",
                                                                                                      string.Empty,
                                                                                                      "assets/images/ui_graphics/level_up",
                                                                                                      true);
            tStarGlowAnimatorL.AlwaysPlay = true;
            tElement.SetIsVisible( false);
            
            tElement = tRewardElement.ChildWithTag( (int)eSCPoolPartyTag.RWRD_OBJ_GLOW_R);
            CAnimatorHelper	tStarGlowAnimatorR = SCSchemaManager.Instance.LoadAnimationForElement( tElement,
                                                                                                      tSCUserInterfaceScene.renderScene,
                                                                                                      "ui/star_glow_anim",
                                                                                                      string.Empty,
                                                                                                      "assets/images/ui_graphics/level_up",
                                                                                                      true);
            tStarGlowAnimatorR.AlwaysPlay = true;
            tElement.SetIsVisible( false);
            
            tElement = tRewardElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_BAR);
            // The bonus bar's alpha is 1 only when the bonus XP is above 0. With no bonus, nothing
            // in this class raises the alpha again after the bar is made visible.
            tElement.SetAlpha( tUserPoolParty.GetRewardBonusXP() > 0 ? 1 : 0);
            tElement.SetIsVisible( false);
            
            tElement = tRewardElement.ChildWithTag( (int)eSCPoolPartyTag.ICN_XP);
            tElement.SetIsVisible( false);
            
            CTextImageElement	tText = tRewardElement.ChildWithTag< CTextImageElement>( (int)eSCPoolPartyTag.TXT_CHF,
                                                                                               true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tText, "pp_rwd_ch");
            // The chef hat amount is shown with a plus sign; for example, an amount of 3 gives
            // "+3".
            tText.SetText( CUtilities.CStringWithFormat( "+%d", tUserPoolParty.GetRewardChefHatsAmount()));
            tText.renderElement.SetIsVisible( false);
            
            tText = tRewardElement.ChildWithTag< CTextImageElement>( (int)eSCPoolPartyTag.TXT_XP, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tText, "pp_rwd_xp");
            // The XP label shows base and bonus XP summed; for example, 40 XP plus a 10 bonus
            // gives "+50". HandleTouchEndEvent grants the same sum.
            tText.SetText( CUtilities.CStringWithFormat( "+%d", tUserPoolParty.GetRewardXP() + tUserPoolParty.GetRewardBonusXP()));
            tText.renderElement.SetIsVisible( false);
            
            tText = renderElement.ChildWithTag< CTextImageElement>( (int)eSCPoolPartyTag.TXT_HEAD, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tText, "pp_rwd_hd");
            tText.renderElement.SetIsVisible( false);
            
            tText = renderElement.ChildWithTag< CTextImageElement>( (int)eSCPoolPartyTag.TXT_SUB_HEAD_1, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tText, "pp_rwd_shd1");
            tText.renderElement.SetIsVisible( false);

            // Ratings 1, 2 and 3 each pick one of three localized sub-headings. Any other rating,
            // or no rating info, leaves the text set by the text config.
            if ( tRatingInfo != null) {
                if ( tRatingInfo.GetRating() == 1) {
                    tText.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "PP_SUB_HEAD_1"));
                }
                else
                    if ( tRatingInfo.GetRating() == 2) {
                    tText.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "PP_SUB_HEAD_2"));
                }
                else
                    if ( tRatingInfo.GetRating() == 3) {
                    tText.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "PP_SUB_HEAD"));
                }
            }

            tText = renderElement.ChildWithTag< CTextImageElement>( (int)eSCPoolPartyTag.TXT_SUB_HEAD_2, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tText, "pp_rwd_shd2");
            tText.renderElement.SetIsVisible( false);
            
            tText = renderElement.ChildWithTag< CTextImageElement>( (int)eSCPoolPartyTag.TXT_SPECIAL_RCPE, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tText, "pp_rwd_sc");
            // Shows the number of special recipes served after an "x"; for example, a count of 4
            // gives "x4".
            tText.SetText( CUtilities.CStringWithFormat( "x%d", tUserPoolParty.GetServedSpecialRecipesCount()));
            tText.renderElement.SetIsVisible( false);

            tText = renderElement.ChildWithTag< CTextImageElement>( (int)eSCPoolPartyTag.TXT_CLLET_BTN, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement( tText, "pp_rwd_clct");
            tText.renderElement.SetIsVisible( false);
        }

        /// <summary>
        /// Starts four sequences at once: the header fade, the staggered rating icon pops, the
        /// ribbon blast and the balloons. Every other reveal starts later from AnimationDidEnd,
        /// beginning when the second rating icon finishes.
        /// </summary>
        public void DialogShowComplete(System.Object inObject) {
            ShowHeaderAnimation();
            ShowRatingIconsAnimation();
            ShowRibbonAnimation();
            ShowBalloonAnimation();
        }

        /// <summary>
        /// Only the collect button is handled. When the chef hat reward entry exists, the chef hat
        /// amount and the total XP go as id and amount pairs to an entity collection dialog, with
        /// RewardCollectionDidEndCallBack as its finish callback. This dialog closes in both cases;
        /// without the entry, no collection dialog opens and the callback never runs.
        /// </summary>
        public void HandleTouchEndEvent(CControlElement target) {
            CControlElement tTriggerControl = target;
            int				tTag = tTriggerControl.renderElement.GetTag();
            switch ( tTag) {
                case (int)eSCPoolPartyTag.CLLCT_BTN:
                    SCUserPoolPartyInfo		tUserPoolParty	= SCUserDetailsManager.Instance.GetPoolPartyInfo();
                    SCChefHatsInfo			tChefHatsInfo	= SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId( tUserPoolParty.GetRewardChefHatsId());
                    if ( tChefHatsInfo != null) {
                        List<KeyValuePair<int, int> > tList = new List<KeyValuePair<int, int> >();
                        tList.Add( new KeyValuePair<int, int>( tChefHatsInfo.GetCollectibleEntityId(), tUserPoolParty.GetRewardChefHatsAmount()));
                        // The second pair uses the fixed id 12010 with base plus bonus XP, the
                        // same total shown on the XP label.
                        tList.Add( new KeyValuePair<int, int>( 12010, tUserPoolParty.GetRewardXP() + tUserPoolParty.GetRewardBonusXP()));
                        
                        // The collection dialog is opened with the pair list, a null second
                        // argument and the fixed values 30008 and 90.
                        SCEntityCollectionDialog	tDialog = SCDialogManager.Instance.ShowEntityCollectionDialog( tList, null, 30008, 90);
                        tDialog.SetCollectionDidFinishSelector( RewardCollectionDidEndCallBack);
                    }
                    dialogScene.CloseDialog();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Ignores its argument and tells SCPoolPartyManager that reward collection has ended,
        /// passing null.
        /// </summary>
        public void RewardCollectionDidEndCallBack(object inObject) {
            SCPoolPartyManager.Instance.RewardCollectionDidEnd( null);
        }
        /// <summary>
        /// Shows the ribbon emitter and plays the ribbon blast in the parent's CRenderScene with
        /// AnimationDidEnd as its end callback. The RIBBON_BLAST case there hides the emitter
        /// again.
        /// </summary>
        public void ShowRibbonAnimation() {
            CRenderElement	tRibbonParticles = renderElement.ChildWithTag( (int)eSCPoolPartyTag.RIBBON_BLAST, false);
            tRibbonParticles.SetIsVisible( true);
            CAnimatorHelper	tAnimatorHelper = SCSchemaManager.Instance.LoadAnimationForElement( tRibbonParticles,
                                                                                                   renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
                                                                                                   "terrain/ribbon_blast_anim",
                                                                                                   string.Empty,
                                                                                                   string.Empty,
                                                                                                   false,
                                                                                                   1,
                                                                                                   AnimationDidEnd);
            tAnimatorHelper.AlwaysPlay = true;

            // The info label's fade has no callbacks, so it never reaches AnimationDidEnd and
            // starts nothing.
            CRenderElement	tInfoLable = renderElement.ChildWithTag( (int)eSCPoolPartyTag.INFO_LBL, false);
            SCUtilities.Fade( tInfoLable, 0.5f, 0.5f, 0, null, null);
        }
        /// <summary>
        /// The header starts at alpha 0 and fades in over 0.3 seconds, and its will-start callback
        /// makes it visible. TXT_HEAD has no case in AnimationDidEnd, so its end starts nothing.
        /// </summary>
        public void ShowHeaderAnimation() {
		    CRenderElement	tHead = renderElement.ChildWithTag( (int)eSCPoolPartyTag.TXT_HEAD);
            tHead.SetAlpha( 0);
            SCUtilities.Fade( tHead, 0.3f, 0, 1, AnimationWillStart, AnimationDidEnd);
        }
        /// <summary>
        /// Each rating icon that exists gets the "guide/attribute_pop" animation. A missing icon or
        /// animation is skipped.
        /// </summary>
        public void ShowRatingIconsAnimation() {
            for ( int tIndex  = (int)eSCPoolPartyTag.RITNG_ICN_1; tIndex <= (int)eSCPoolPartyTag.RITNG_ICN_3; tIndex++) {
                CRenderElement	tElement = renderElement.ChildWithTag( tIndex);
                if ( tElement != null) {
                    CSegmentedAnimation	tSegmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement( tElement,
                                                                                                                         "guide/attribute_pop",
                                                                                                                         false,
                                                                                                                         null);
                    if ( tSegmentedAnimation != null) {
                        // The delay is (offset + 1) * 0.2 seconds, giving 0.2, 0.4 and 0.6 for
                        // icons one to three. The end of icon two triggers sub-heading one, so the
                        // sequence moves on while icon three is still popping.
                        tSegmentedAnimation.SetDelay( (float)(((tIndex - (int)eSCPoolPartyTag.RITNG_ICN_1) + 1) * 0.2));
                        tSegmentedAnimation.SetAnimationWillStartSelector( AnimationWillStart);
                        tSegmentedAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
                    }
                }
            }
        }
        /// <summary>
        /// Slides sub-heading one in from the right while fading it in.
        /// </summary>
        public void ShowSubHeader1Animation() {
            CRenderElement	tSubHead1 = renderElement.ChildWithTag( (int)eSCPoolPartyTag.TXT_SUB_HEAD_1);
            CRect	tFrame = tSubHead1.GetOriginalFrame();
            // The start position is moved right by 40% of the width; for example, a width of 200
            // starts it 80 units right. The move then returns it to its original origin over 0.24
            // seconds with a cubic-out ease.
            tFrame.origin.x += (tFrame.size.width * 0.4f);
            tSubHead1.SetFrame( tFrame);
            CMoveAnimation	tMoveAnimation = new CMoveAnimation().Init( 0.24f, tSubHead1.GetOriginalFrame().origin);
            tMoveAnimation.SetEase( new CEaseCubicOut());
            tMoveAnimation.SetAnimationWillStartSelector( AnimationWillStart);
            tMoveAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
            tSubHead1.AddAnimation( tMoveAnimation);
            tMoveAnimation.Release();
            // This fade has no callbacks. The move's end, with TXT_SUB_HEAD_1 as receiver, is what
            // starts the happiness icons.
            tSubHead1.SetAlpha( 0);
            SCUtilities.Fade( tSubHead1, 0.2f, 0, 1);
        }

        /// <summary>
        /// Pops happiness icon one and then starts the first bar growth without waiting for the pop
        /// to end.
        /// </summary>
        public void ShowHappinessIcon1Animation() {
            CRenderElement	tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_ICN_1);
            if ( tElement != null)
            {
                CSegmentedAnimation	tSegmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement( tElement,
                                                                                                                     "guide/attribute_pop",
                                                                                                                     false,
                                                                                                                     null);
                if ( tSegmentedAnimation != null)
                {
                    tSegmentedAnimation.SetAnimationWillStartSelector( AnimationWillStart);
                    tSegmentedAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
                }
            }

            ShowHappinessBar1Animation();
        }
        /// <summary>
        /// Does the same as the icon-one step, for icon two, followed by the second bar growth.
        /// </summary>
        public void ShowHappinessIcon2Animation() {
            CRenderElement	tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_ICN_2);
            if ( tElement != null)
            {
                CSegmentedAnimation	tSegmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement( tElement,
                                                                                                                     "guide/attribute_pop",
                                                                                                                     false,
                                                                                                                     null);
                if ( tSegmentedAnimation != null)
                {
                    tSegmentedAnimation.SetAnimationWillStartSelector( AnimationWillStart);
                    tSegmentedAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
                }
            }

            ShowHappinessBar2Animation();
        }
        /// <summary>
        /// Pops icon three. The HPPY_ICN_3 case in AnimationDidEnd does nothing, so the sequence
        /// continues only from the bar animation.
        /// </summary>
        public void ShowHappinessIcon3Animation() {
		    CRenderElement	tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_ICN_3);
            if ( tElement != null) {
                CSegmentedAnimation	tSegmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement( tElement,
                                                                                                                     "guide/attribute_pop",
                                                                                                                     false,
                                                                                                                     null);
                if ( tSegmentedAnimation != null) {
                    tSegmentedAnimation.SetAnimationWillStartSelector( AnimationWillStart);
                    tSegmentedAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
                }
            }
        }

        /// <summary>
        /// First half of the bar fill. HPPY_BAR_1 is collapsed to zero width at its original
        /// origin, then zoomed to half its original width over 0.2 seconds after a 0.1 second
        /// delay. For example, a bar 120 wide grows from 0 to 60.
        /// </summary>
        public void ShowHappinessBar1Animation() {
            CRenderElement	tBar1 = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_BAR_1);
            CRect	tFrame = tBar1.GetOriginalFrame();
            tBar1.SetFrame( CGeometry.CRectMake( tFrame.origin.x, tFrame.origin.y, 0, tFrame.size.height));
            tFrame.size.width /= 2.0f;
            CZoomAnimation	tZoomAnimation = new CZoomAnimation().Init( 0.2f, tFrame);
            // AnimationDidEnd uses this tag of 1 to tell the first bar step from the second. The
            // second step animates the same HPPY_BAR_1 receiver with tag 2.
            tZoomAnimation.SetTag( 1);
            tZoomAnimation.SetDelay( 0.1f);
            tZoomAnimation.SetHandlerTarget( this);
            tZoomAnimation.SetAnimationWillStartSelector( AnimationWillStart);
            tZoomAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
            tBar1.AddAnimation( tZoomAnimation);
            tZoomAnimation.Release();

            SCUserPoolPartyInfo	tUserPoolParty = SCUserDetailsManager.Instance.GetPoolPartyInfo();
            // Bar two grows the same way, but only when happiness is above 1. Its animation has no
            // tag and HPPY_BAR_2 has no case in AnimationDidEnd, so it drives no further step.
            if ( tUserPoolParty.GetGuestHappinessLevel() > 1) {
                tBar1 = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_BAR_2);
                CRect	tFrame1 = tBar1.GetOriginalFrame();
                tBar1.SetFrame( CGeometry.CRectMake( tFrame1.origin.x, tFrame1.origin.y, 0, tFrame1.size.height));
                tFrame1.size.width /= 2.0f;
                CZoomAnimation	tZoomAnimation1 = new CZoomAnimation().Init( 0.2f, tFrame1);
                tZoomAnimation1.SetDelay( 0.1f);
                tZoomAnimation1.SetAnimationWillStartSelector( AnimationWillStart);
                tZoomAnimation1.SetAnimationDidEndSelector( AnimationDidEnd);
                tBar1.AddAnimation( tZoomAnimation1);
                tZoomAnimation1.Release();
            }
        }
        /// <summary>
        /// Second half of the fill: HPPY_BAR_1 zooms from its current frame to its full original
        /// frame, for example from 60 to 120. The end of this tag-2 animation starts icon three and
        /// the recipe panel. Bar two follows to full width only when happiness is above 2.
        /// </summary>
        public void ShowHappinessBar2Animation() {
		    CRenderElement	tBar1 = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_BAR_1);
            CRect	tFrame = tBar1.GetOriginalFrame();
            CZoomAnimation	tZoomAnimation = new CZoomAnimation().Init( 0.2f, tFrame);
            tZoomAnimation.SetTag( 2);
            tZoomAnimation.SetDelay( 0.1f);
            tZoomAnimation.SetHandlerTarget( this);
            tZoomAnimation.SetAnimationWillStartSelector( AnimationWillStart);
            tZoomAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
            tBar1.AddAnimation( tZoomAnimation);
            tZoomAnimation.Release();

            SCUserPoolPartyInfo	tUserPoolParty = SCUserDetailsManager.Instance.GetPoolPartyInfo();
            if ( tUserPoolParty.GetGuestHappinessLevel() > 2) {
                tBar1 = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HPPY_BAR_2);
                CRect	tFrame1 = tBar1.GetOriginalFrame();
                CZoomAnimation	tZoomAnimation1 = new CZoomAnimation().Init( 0.2f, tFrame1);
                tZoomAnimation1.SetDelay( 0.1f);
                tZoomAnimation1.SetHandlerTarget( this);
                tZoomAnimation1.SetAnimationWillStartSelector( AnimationWillStart);
                tZoomAnimation1.SetAnimationDidEndSelector( AnimationDidEnd);
                tBar1.AddAnimation( tZoomAnimation1);
                tZoomAnimation1.Release();
            }
        }
        /// <summary>
        /// Mirrors ShowSubHeader1Animation: sub-heading two starts 40% of its width to the left,
        /// slides back and fades in. The end of its move starts the reward panel.
        /// </summary>
        public void ShowSubHeader2Animation() {
            CRenderElement	tSubHead2 = renderElement.ChildWithTag( (int)eSCPoolPartyTag.TXT_SUB_HEAD_2);
            CRect	tFrame = tSubHead2.GetOriginalFrame();
            tFrame.origin.x -= (tFrame.size.width * 0.4f);
            tSubHead2.SetFrame( tFrame);
            CMoveAnimation	tMoveAnimation = new CMoveAnimation().Init( 0.24f, tSubHead2.GetOriginalFrame().origin);
            tMoveAnimation.SetEase( new CEaseCubicOut());
            tMoveAnimation.SetAnimationWillStartSelector( AnimationWillStart);
            tMoveAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
            tSubHead2.AddAnimation( tMoveAnimation);
            tMoveAnimation.Release();
            tSubHead2.SetAlpha( 0);
            SCUtilities.Fade( tSubHead2, 0.2f, 0, 1);
        }
        /// <summary>
        /// Fades in the recipe panel and the special recipe count from alpha 0. Only the
        /// RECIPE_REWARD end leads on, to sub-heading two.
        /// </summary>
        public void ShowRecipePanelAnimation() {
            CRenderElement	tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.RECIPE_REWARD);
            tElement.SetAlpha( 0);
            SCUtilities.Fade( tElement, 0.2f, 0, 1, AnimationWillStart, AnimationDidEnd);

            tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.TXT_SPECIAL_RCPE);
            tElement.SetAlpha( 0);
            SCUtilities.Fade( tElement, 0.2f, 0, 1,  AnimationWillStart, AnimationDidEnd);
        }
        /// <summary>
        /// Reveals the holder's children. The glows and both texts fade in, while the XP icon,
        /// reward object and bonus bar pop. Only the TXT_XP end has a case in AnimationDidEnd, and
        /// it starts the collect button.
        /// </summary>
        public void ShowRewardPanelAnimation() {
		    CRenderElement	tRewardHolder = renderElement.ChildWithTag( (int)eSCPoolPartyTag.HLDR_REWRD);
            CRenderElement	tElement = tRewardHolder.ChildWithTag( (int)eSCPoolPartyTag.RWRD_OBJ_GLOW_L);
            tElement.SetAlpha( 0);
            SCUtilities.Fade( tElement, 0.2f, 0, 1, AnimationWillStart, AnimationDidEnd);

            tElement = tRewardHolder.ChildWithTag( (int)eSCPoolPartyTag.RWRD_OBJ_GLOW_R);
            tElement.SetAlpha( 0);
            SCUtilities.Fade( tElement, 0.2f, 0, 1, AnimationWillStart, AnimationDidEnd);

            tElement = tRewardHolder.ChildWithTag( (int)eSCPoolPartyTag.ICN_XP);
            CSegmentedAnimation	tSegmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement( tElement,
                                                                                                                 "guide/attribute_pop",
                                                                                                                 false,
                                                                                                                 null);
            if ( tSegmentedAnimation != null) {
                tSegmentedAnimation.SetAnimationWillStartSelector( AnimationWillStart);
                tSegmentedAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
            }
		
            tElement = tRewardHolder.ChildWithTag( (int)eSCPoolPartyTag.REWRD_OBJ);
            tSegmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement( tElement,
                                                                                         "guide/attribute_pop",
                                                                                         false,
                                                                                         null);
            if ( tSegmentedAnimation != null) {
                tSegmentedAnimation.SetAnimationWillStartSelector( AnimationWillStart);
                tSegmentedAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
            }

            tElement = tRewardHolder.ChildWithTag( (int)eSCPoolPartyTag.HPPY_BAR);
            tSegmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement( tElement,
                                                                                         "guide/attribute_pop",
                                                                                         false,
                                                                                         null);
            if ( tSegmentedAnimation != null) {
                // The bonus bar's pop starts 0.1 seconds after the other pops.
                tSegmentedAnimation.SetDelay( 0.1f);
                tSegmentedAnimation.SetAnimationWillStartSelector( AnimationWillStart);
                tSegmentedAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
            }

            tElement = tRewardHolder.ChildWithTag( (int)eSCPoolPartyTag.TXT_CHF);
            tElement.SetAlpha( 0);
            SCUtilities.Fade( tElement, 0.2f, 0, 1, AnimationWillStart, AnimationDidEnd);

            tElement = tRewardHolder.ChildWithTag( (int)eSCPoolPartyTag.TXT_XP);
            tElement.SetAlpha( 0);
            SCUtilities.Fade( tElement, 0.2f, 0, 1, AnimationWillStart, AnimationDidEnd);
        }
        /// <summary>
        /// Pops the collect button and fades in its label. The button's CLLCT_BTN end starts the
        /// particles.
        /// </summary>
        public void ShowCollectButtonAnimation() {
		    CRenderElement	tCollect = renderElement.ChildWithTag( (int)eSCPoolPartyTag.CLLCT_BTN);
            CSegmentedAnimation	tSegmentedAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement( tCollect,
                                                                                                                 "guide/attribute_pop",
                                                                                                                 false,
                                                                                                                 null);
            if (tSegmentedAnimation != null) {
                tSegmentedAnimation.SetAnimationWillStartSelector( AnimationWillStart);
                tSegmentedAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
            }

            CRenderElement	tElement = renderElement.ChildWithTag( (int)eSCPoolPartyTag.TXT_CLLET_BTN);
            tElement.SetAlpha( 0);
            SCUtilities.Fade( tElement, 0.2f, 0, 1, AnimationWillStart, AnimationDidEnd);
        }
        /// <summary>
        /// Last step of the sequence. Shows the party particles, plays their animation with
        /// AlwaysPlay in the parent's CRenderScene, and fades them from 0 to 0.5 over 1.4 seconds
        /// with no callbacks.
        /// </summary>
        public void ShowParticleAnimation() {
            CRenderElement	tPartyParticles = renderElement.ChildWithTag( (int)eSCPoolPartyTag.PARTY_PARTICLES, false);
            tPartyParticles.SetIsVisible( true);
            CAnimatorHelper	tAnimatorHelper = SCSchemaManager.Instance.LoadAnimationForElement( tPartyParticles,
                                                                                                   renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
                                                                                                   "terrain/party_reward_particals",
                                                                                                   string.Empty,
                                                                                                   "assets/images/backyard",
                                                                                                   true);
            tAnimatorHelper.AlwaysPlay = true;
            tPartyParticles.SetAlpha( 0);
            SCUtilities.Fade( tPartyParticles, 1.4f, 0, 0.5f, null, null);
		
        }
        /// <summary>
        /// Each existing balloon tagged BALLN_1 to BALLN_6 is shown, gets the fly animation and is
        /// moved. The end of the move, handled in AnimationDidEnd, decides what happens next.
        /// </summary>
        public void ShowBalloonAnimation() {
            for ( int tIndex = (int)eSCPoolPartyTag.BALLN_1; tIndex <= (int)eSCPoolPartyTag.BALLN_6; tIndex++) {
                CRenderElement	tElement = renderElement.ChildWithTag( tIndex, false);	// get balloons renderElement
                if (tElement != null) {
                    tElement.SetIsVisible( true);
                    CAnimatorHelper	tAnimatorHelper = SCSchemaManager.Instance.LoadAnimationForElement( tElement,
                                                                                                           renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
                                                                                                           "terrain/ballon_fly_anim",
                                                                                                           string.Empty,
                                                                                                           "assets/images/terrain",
                                                                                                           true);
                    tAnimatorHelper.AlwaysPlay = true;
			
                    if (tIndex == (int)eSCPoolPartyTag.BALLN_1 || tIndex == (int)eSCPoolPartyTag.BALLN_2) {
                        CRect	tFrame = tElement.GetOriginalFrame();
                        CRect	tFrame1 = renderElement.GetFrame();
                        // Balloons 1 and 2 fly in: they are placed at a y of half the dialog's
                        // height and moved back to their original origin. For example, a dialog
                        // 600 high starts them at y 300.
                        tFrame.origin.y = tFrame1.size.height / 2.0f;
                        tElement.SetFrame( tFrame);
                        // The move takes 3 seconds on iPad and 2 seconds elsewhere.
                        CMoveAnimation	tMoveAnimation = new CMoveAnimation().Init( SCUtilities.IsDeviceIPad() ? 3.0f : 2.0f, tElement.GetOriginalFrame().origin);
                        tMoveAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
                        tElement.AddAnimation( tMoveAnimation);
                        tMoveAnimation.Release();
                        tElement.SetAlpha( 0);
                        SCUtilities.Fade( tElement, 0.5f, 0, 1);
                    }
                    else {
                        // Balloons 3 to 6 fly out from their current position to a y of minus
                        // their height minus 10; for example, a height of 80 gives -90.
                        CMoveAnimation	tMoveAnimation = new CMoveAnimation().Init( SCUtilities.IsDeviceIPad() ? 3.0f : 2.0f,
                                                                                   CGeometry.CPointMake( tElement.GetOriginalFrame().origin.x, -tElement.GetOriginalFrame().size.height - 10));
                        tMoveAnimation.SetAnimationDidEndSelector( AnimationDidEnd);
                        tElement.AddAnimation( tMoveAnimation);
                        tMoveAnimation.Release();
                        tElement.SetAlpha( 0);
                        SCUtilities.Fade( tElement, 0.5f, 0, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Will-start callback for the reveals. It casts the argument to CAnimation and makes the
        /// receiver visible, which is how the elements hidden in SetupScene appear.
        /// </summary>
        public void AnimationWillStart(System.Object inObject) {
            if ( inObject != null) {
                CRenderElement	tRenderElement = ((CAnimation)inObject).GetAnimationReceiver();
                tRenderElement.SetIsVisible( true);
            }
        }
        /// <summary>
        /// Finds the element whose animation finished. A CAnimation argument gives its receiver;
        /// any other argument is cast to CRenderElement, and a tag of 0 falls back to its parent.
        /// That element's tag picks the next step.
        /// </summary>
        public void AnimationDidEnd(System.Object inObject) {
            if ( inObject != null)
            {
                CAnimation		tAnimationSender = inObject as CAnimation;
                CRenderElement	tRenderElement = null;
                if ( tAnimationSender != null) {
                    tRenderElement = tAnimationSender.GetAnimationReceiver();
                }
                else {
                    tRenderElement = (CRenderElement)inObject;
                    if ( tRenderElement.GetTag() == 0) {
                        tRenderElement = tRenderElement.GetParentElement();
                    }
                }
                switch ( tRenderElement.GetTag()) {
                    case (int)eSCPoolPartyTag.RITNG_ICN_2:
                        ShowSubHeader1Animation();
                        break;
                    case (int)eSCPoolPartyTag.TXT_SUB_HEAD_1:
                        ShowHappinessIcon1Animation();
                        break;
                    // HPPY_BAR_1 is animated twice, so the animation's own tag tells the steps
                    // apart. Tag 1 ends the half fill and starts icon two. Tag 2 ends the full
                    // fill and starts icon three and the recipe panel.
                    case (int)eSCPoolPartyTag.HPPY_BAR_1:		
                        switch ( tAnimationSender.GetTag()) {
                            case 1:
                                ShowHappinessIcon2Animation();
                                break;
                            case 2:
                                ShowHappinessIcon3Animation();
                                ShowRecipePanelAnimation();
                                break;
                            default:
                                break;
                        }
                        break;
                    case (int)eSCPoolPartyTag.HPPY_ICN_3:
                        break;
                    case (int)eSCPoolPartyTag.RECIPE_REWARD:
                        ShowSubHeader2Animation();
                        break;
                    case (int)eSCPoolPartyTag.TXT_SUB_HEAD_2:
                        ShowRewardPanelAnimation();
                        break;
                    case (int)eSCPoolPartyTag.TXT_XP:
                        ShowCollectButtonAnimation();
                        break;
                    case (int)eSCPoolPartyTag.RIBBON_BLAST:
                        tRenderElement.SetIsVisible( false);
                        break;
                    case (int)eSCPoolPartyTag.CLLCT_BTN:
                        ShowParticleAnimation();
                        break;
                    // Balloons that flew in stay and switch to the looping idle animation.
                    case (int)eSCPoolPartyTag.BALLN_1:
                    case (int)eSCPoolPartyTag.BALLN_2:
                        CAnimatorHelper tAnimatorHelper = SCSchemaManager.Instance.LoadAnimationForElement( tRenderElement,
                                                                                                            renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
                                                                                                            "terrain/ballon_idol_anim",
                                                                                                            string.Empty,
                                                                                                            "assets/images/terrain",
                                                                                                            true);
                        tAnimatorHelper.AlwaysPlay = true;
                        break;
                    // Balloons that flew out are removed from their parent.
                    case (int)eSCPoolPartyTag.BALLN_3:
                    case (int)eSCPoolPartyTag.BALLN_4:
                    case (int)eSCPoolPartyTag.BALLN_5:
                    case (int)eSCPoolPartyTag.BALLN_6:
                        tRenderElement.RemoveFromParent();
                        break;
                    default:
                        break;
                }
            }
        }
    }

}
