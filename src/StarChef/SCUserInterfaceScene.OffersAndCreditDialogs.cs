/*
 * Manages the main UI's promotional and credit surfaces: the booster pack panel and its dialogs,
 * the personal offer bounce animation, one-off dialogs such as rate, friends, login reminder, gift
 * and notices, and grants of support credit. UpdateBoosterPackPanel is meant to be called
 * repeatedly. It reads the current booster pack info, shows or hides the panel, refreshes the
 * countdown text, and calls UpdateOfferPanels to reposition the panel whenever its visibility
 * changes. Most Show*Dialog methods follow one pattern: look for a child with the dialog's tag,
 * and only if none exists load it through SCDialogManager, show it under the same tag, then
 * release the local element. Credit methods read amounts from SCUserStateManager or their
 * parameters, add every positive amount to SCUserDetailsManager with a collect animation, save,
 * and mark the values as credited.
 */
namespace StarChef
{
    using UnityEngine;

    using Neuron;

    using TapJoyPlugin;

    public partial class SCUserInterfaceScene : MonoBehaviour
    {
        #region BOOSTERPACK_METHODS

        /// <summary>
        /// Meant to be called repeatedly; it is idempotent apart from the countdown text. One-time
        /// setup runs only on the hidden-to-visible transition, and teardown only on the
        /// visible-to-hidden transition. Every other call just refreshes the timer and the icon
        /// states.
        /// </summary>
        public void UpdateBoosterPackPanel()
        {
            // The info is read afresh on each call, so changes to active or purchasable state show
            // up on the next update.
            SCUserBoosterPackInfo BoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
			
            
            // If the panel element is absent from this scene, the whole update is skipped.
            CRenderElement boosterPackControl = renderElement.ChildWithTag<CRenderElement>((int)SC_TAG_Enums.BOOSTERPACK_CONTROL);
            if (boosterPackControl != null)
            {
                CRenderElement iconElement = null;
                CTextImageElement timer = null;

                // The panel is shown while the pack is active, or while it may be displayed and
                // can still be bought. A pack that is displayable but not purchasable, and not
                // active, goes to the hide branch.
                if (BoosterPackInfo.IsActive() == true || (BoosterPackInfo.CanDisplay() && BoosterPackInfo.IsPurchasable() == true))
                {
                    // Everything inside this block runs once per appearance, because it sets the
                    // panel visible at its first step.
                    if (boosterPackControl.IsVisible() != true)
                    {
						boosterPackControl.SetIsVisible(true);
                        // Passing null starts the sparkle chain without hiding any previous
                        // sparkle; see UpdateBoosterPackPanelSparkleAnimation.
                        UpdateBoosterPackPanelSparkleAnimation(null);

						// Text config and alignment are applied to the countdown label only on
						// appearance, not on every update.
						timer = boosterPackControl.ChildWithTag<CTextImageElement>((int)SC_TAG_Enums.BOOSTERPACK_DESC_LABEL);
						SCTextConfigManager.Instance().ApplyConfigToTextElement(timer, "boost_pnl_tme");
						timer.SetTextAlignment(TextAlignment.Center);
						timer.mAdjustWidth = 15;
						
						// The fade is added only when alpha is already above zero. Alpha is reset
						// to 0 first so the fade animation starts from transparent, and earlier
						// animations are removed so they cannot fight it.
						if(boosterPackControl.GetAlpha() > 0.0f)
						{
							boosterPackControl.RemoveAllAnimations();
							boosterPackControl.SetAlpha(0.0f);
							CFadeAnimation anim = new CFadeAnimation().Init(0.3f, 1.0f);
							anim.SetEase(new CEaseQuadIn());
							boosterPackControl.AddAnimation(anim);
						}
						
                        // The coalesce icon's animation is loaded once here, then paused and
                        // hidden. The per-update branch below resumes or pauses it depending on
                        // whether the pack is active.
                        iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_COALESCE_ICON, false );
                        SCAnimationManager.Instance.LoadBoosterAnimation(iconElement, BoosterPackInfo.GetIconPath());
                        iconElement.PauseAnimations();
                        iconElement.SetIsVisible(false);
                        
                        iconElement = boosterPackControl.ChildWithTag((int)SC_TAG_Enums.BOOSTERPACK_METER, false);
                        // The meter shows the pack's thumbnail; it is visible only while the pack
                        // is not yet active.
                        iconElement.SetGraphics(SCUtilities.GetStringArray(BoosterPackInfo.GetThumbnailPath()));
                        
                        // Visibility just changed, so the booster panel's frame is recomputed
                        // against the offer control.
                        UpdateOfferPanels();
                    }

                    // The countdown target depends on state. While active it is purchase time plus
                    // active duration; otherwise it is display start plus display duration. The
                    // remaining value is current time subtracted from that target.
                    double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                    double showTime;
                    
                    // Active state swaps the two icons: the coalesce animation plays and the meter
                    // hides. The else branch does the reverse.
                    if (BoosterPackInfo.IsActive())
                    {
                        showTime = BoosterPackInfo.GetPurchasedTime() + BoosterPackInfo.GetActiveDuration();
                        
                        iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_COALESCE_ICON, false );
                        iconElement.ResumeAnimations();
                        iconElement.SetIsVisible(true);

                        iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_METER, false );
                        iconElement.SetIsVisible(false);
                    }
                    else
                    {
                        showTime = BoosterPackInfo.GetDisplayStartTime() + BoosterPackInfo.GetDisplayDuration();
                        
                        iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_COALESCE_ICON, false );
                        iconElement.PauseAnimations();
                        iconElement.SetIsVisible(false);

                        iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_METER, false );
                        iconElement.SetIsVisible(true);
                    }

                    // The active backplate is visible only while active. Its graphic is reassigned
                    // only when the first graphic differs from the active panel path, which avoids
                    // reloading the same image on every update.
                    iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_BACKPLATE_ACTIVE, false );
                    iconElement.SetIsVisible(BoosterPackInfo.IsActive());
					if(!(iconElement.GetGraphics().Count > 0 && iconElement.GetGraphics()[0] == BoosterPackInfo.GetActivePanelPath()))
					{						
                    	iconElement.SetGraphics(SCUtilities.GetStringArray(BoosterPackInfo.GetActivePanelPath()));
					}
					
                    timer = boosterPackControl.ChildWithTag<CTextImageElement>((int)SC_TAG_Enums.BOOSTERPACK_DESC_LABEL);
                    timer.renderElement.SetIsVisible(true);
                    // Example: purchased at 1000 with an active duration of 3600 and a current
                    // time of 2000 gives 4600 - 2000 = 2600, passed to the HHMMSS formatter. The
                    // int cast truncates, so 2600.7 also becomes 2600.
                    timer.SetText(SCUtilities.GetTimeStringWithHHMMSSFormat((int)(showTime - currentTime), false));

                    iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_STAR_GLOW );
                    // The star glow animation is loaded only when the element has none, so
                    // repeated updates do not stack copies. AlwaysPlay is set on the returned
                    // helper.
                    if (iconElement.Animations().Count == 0)
                    {
                        CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(iconElement,
																									  this.renderScene,
																									  "ui/star_glow_anim",
                                                                                                      string.Empty,
                                                                                                      "assets/images/ui_graphics/level_up",
                                                                                                      true);
                        animHelper.AlwaysPlay = true;
                    }
                }
                else if (boosterPackControl.IsVisible() == true)
                {
                    // Reached only when the panel should hide and is currently visible, so calls
                    // made while it is already hidden do nothing.
                    boosterPackControl.SetIsVisible(false);
                    
                    // The star glow and all three sparkles are hidden and stripped of animations.
                    // The next appearance then reloads the glow, and the sparkle chain restarts
                    // from null.
                    iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_STAR_GLOW );
                    iconElement.SetIsVisible(false);
                    iconElement.RemoveAllAnimations();

                    iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_SPARKLE_01, false );
                    iconElement.SetIsVisible(false);
                    iconElement.RemoveAllAnimations();

                    iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_SPARKLE_02, false );
                    iconElement.SetIsVisible(false);
                    iconElement.RemoveAllAnimations();

                    iconElement = boosterPackControl.ChildWithTag( (int)SC_TAG_Enums.BOOSTERPACK_SPARKLE_03, false );
                    iconElement.SetIsVisible(false);
                    iconElement.RemoveAllAnimations();

                    // The offer manager is told the offer ended only if the pack was purchased.
                    // This reads the current info again rather than the local copy taken at the
                    // start.
                    if (SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo().HasPurchased())
                    {
                        SCOfferManager.Instance.BoosterPackOfferDidEnd();
                    }
                    // Visibility changed, so the booster panel may need to move back; see
                    // UpdateOfferPanels.
                    UpdateOfferPanels();
                }
            }
        }

        /// <summary>
        /// Runs as both the starter and the end callback of the sparkle animation. inObject is null
        /// when started from UpdateBoosterPackPanel; otherwise it is a render element or an
        /// animation whose receiver is the sparkle that just finished. Each call hides the finished
        /// sparkle and starts one at random, so the chain keeps going by itself.
        /// </summary>
        public void UpdateBoosterPackPanelSparkleAnimation( object inObject )
        {
            if (inObject != null)
            {
                CRenderElement element = null;

                // The end callback may pass either the element or the animation. Any object that
                // is not a CRenderElement is cast to CAnimation, and a different type would throw
                // InvalidCastException.
                if (inObject is CRenderElement)
                {
                    element = (CRenderElement)inObject;
                }
                else
                {
                    CAnimation animation = (CAnimation)inObject;
                    element = animation.GetAnimationReceiver();
                }

                element.SetIsVisible(false);
            }
            
            // Random.value * 3 is truncated to an offset added to the SPARKLE_01 tag; for values
            // below 1 it is 0, 1 or 2. Example: 0.5 gives 1.5, truncated to 1, which looks up the
            // tag one above SPARKLE_01. The search starts from renderElement, not from the booster
            // panel.
            CRenderElement sparkle = renderElement.ChildWithTag((int)SC_TAG_Enums.BOOSTERPACK_SPARKLE_01 + (int)(Random.value * 3.0f));
            if (sparkle != null)
            {
                // Old graphics are cleared before the new animation loads, so a reused sparkle
                // element starts clean.
                sparkle.ClearGraphics();
                
                // This method is passed as the end callback, which is what chains one sparkle into
                // the next.
                CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(sparkle,
                                                                                              this.renderScene,
                                                                                              "ui/sparkle_anim",
                                                                                              string.Empty,
                                                                                              "assets/images/ui_graphics/level_up",
                                                                                              false,
                                                                                              1,
                                                                                              this.UpdateBoosterPackPanelSparkleAnimation);
                animHelper.AlwaysPlay = true;
            }
        }

        /// <summary>
        /// Opens the booster pack purchase dialog unless one with the BOOSTER_PACK tag already
        /// exists. In that case nothing happens, not even an event.
        /// </summary>
        public void ShowBoosterPackDialog()
        {
            SCBoosterPackDialog control = renderElement.ChildWithTag<SCBoosterPackDialog>((int)SC_TAG_Enums.BOOSTER_PACK);
            if (control == null)
            {
                // Unlike the status and collect dialogs, this uses GetBoosterPackInfo rather than
                // GetCurrentBoosterPackInfo.
                SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetBoosterPackInfo();
                // The shown event is sent before loading, and only when a new dialog is created.
                SCEventManager.Instance.SendBoosterPackShownEvent(boosterPackInfo.GetOfferType());
                
                control = SCDialogManager.Instance.LoadDialogFor<SCBoosterPackDialog>("main_ui/booster_pack_dialog",
                                                                                      (int)SC_LAYER_ORDER_Enums.DIALOG,
                                                                                      null,
                                                                                      this.HandleTouchEndEvent);
                // The info is set before SetupAndShowDialog, so the dialog has its data when it is
                // displayed.
                control.SetBoosterPackInfo(boosterPackInfo);
                
                // The tag passed here is the one looked up above, which is what lets a later call
                // find the dialog and skip loading a second copy.
                SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SC_TAG_Enums.BOOSTER_PACK,
                                                            (uint)SC_LAYER_ORDER_Enums.DIALOG,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT,
                                                            1,
                                                            3);
                // The local element is released last, after the call that shows the dialog.
                control.renderElement.Release();
            }
        }
        
        /// <summary>
        /// Opens the status dialog for the current booster pack, once per BOOSTER_PACK_STATUS tag.
        /// Unlike the purchase dialog, it passes no trailing values to SetupAndShowDialog.
        /// </summary>
        public void ShowBoosterPackStatusDialog()
        {
            SCBoosterPackStatusDialog control = renderElement.ChildWithTag<SCBoosterPackStatusDialog>((int)SC_TAG_Enums.BOOSTER_PACK_STATUS);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCBoosterPackStatusDialog>("main_ui/booster_pack_status",
                                                                                            (int)SC_LAYER_ORDER_Enums.DIALOG,
                                                                                            null,
                                                                                            this.HandleTouchEndEvent);
                control.SetBoosterPackInfo(SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo());

                SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SC_TAG_Enums.BOOSTER_PACK_STATUS,
                                                            (uint)SC_LAYER_ORDER_Enums.DIALOG,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT);
                control.renderElement.Release();
            }
        }

        #endregion //BOOSTERPACK_METHODS

        #region BOOSTERPACK_COLLECT_METHODS

        /// <summary>
        /// Opens the booster pack collect dialog from the mystery gift layout, bound to the current
        /// booster pack info, and only if no BOOSTER_PACK_COLLECT child is present.
        /// </summary>
        public void ShowBoosterPackCollectDialog()
        {
            SCBoosterPackCollectDialog control = renderElement.ChildWithTag<SCBoosterPackCollectDialog>((int)SC_TAG_Enums.BOOSTER_PACK_COLLECT);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCBoosterPackCollectDialog>("main_ui/mystery_gift_booster_pack_dialog",
                                                                                             (int)SC_LAYER_ORDER_Enums.DIALOG,
                                                                                             null,
                                                                                             this.HandleTouchEndEvent);
                control.SetBoosterPackInfo(SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo());

                SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SC_TAG_Enums.BOOSTER_PACK_COLLECT,
                                                            (uint)SC_LAYER_ORDER_Enums.DIALOG,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT);
                control.renderElement.Release();
            }
        }

        #endregion //BOOSTERPACK_COLLECT_METHODS

        #region PERSONAL_OFFER_METHODS

        /// <summary>
        /// A self-rescheduling loop. While the personal offer can be displayed and has not been
        /// shown, it animates one currency icon in the top menu and calls itself again after 4
        /// seconds; otherwise it stops all three pack animations and ends the loop. inObject is
        /// ignored.
        /// </summary>
        public void UpdatePersonalOfferPackAnim(System.Object inObject)
        {
            bool canPlay = false;
            
            SCUserOfferStore personalOfferPack = SCUserDetailsManager.Instance.GetPersonalOfferPack();
            
            SCTopMenu topMenuControl = renderElement.ChildWithTag<SCTopMenu>((int)SC_TAG_Enums.INFO_BAR_LAYER);
            
            // Any pending scheduled call is removed first. Calling this from outside while a loop
            // is running therefore does not start a second parallel loop.
            renderElement.RemoveSelector(UpdatePersonalOfferPackAnim);
            
            if (personalOfferPack.CanDisplay() && !personalOfferPack.HasShown())
            {
                canPlay = true;
            }
            else
            {
                canPlay = false;
            }
            
            if (canPlay)
            {
                // Only one currency is animated, in priority order: cash first, then coins, then
                // goodies. Example: cash 0, coins 500, goodies 10 animates coins only.
                if (personalOfferPack.GetOfferCashCount() > 0)
                {
                    topMenuControl.StartCashPackAnimation();
                    topMenuControl.ShowCashIconBounceAnim();
                }
                else if (personalOfferPack.GetOfferCoinsCount() > 0)
                {
                    topMenuControl.StartCoinsPackAnimation();
                    topMenuControl.ShowCoinsIconBounceAnim();
                }
                else if (personalOfferPack.GetOfferGoodiesCount() > 0)
                {
                    topMenuControl.StartGoodiesPackAnimation();
                    topMenuControl.ShowGoodiesIconBounceAnim();
                }
                
                // The reschedule happens even when all three counts are zero and nothing was
                // animated, so the check repeats every 4 seconds until display stops being
                // allowed.
                renderElement.PerformSelectorAfterDelay(UpdatePersonalOfferPackAnim, 4.0f);
            }
            else
            {
                topMenuControl.StopCashPackAnimation();
                topMenuControl.StopCoinsPackAnimation();
                topMenuControl.StopGoodiesPackAnimation();
            }
        }

        #endregion //PERSONAL_OFFER_METHODS

        /// <summary>
        /// Places the booster pack panel. While the offer control is visible, the panel keeps its
        /// own original frame. When the offer control is hidden, the panel takes the offer
        /// control's original origin but keeps its own size. If either element is missing, nothing
        /// changes.
        /// </summary>
        public void UpdateOfferPanels()
        {
            CRenderElement boosterPackControl = renderElement.ChildWithTag<CRenderElement>(
                (int)SC_TAG_Enums.BOOSTERPACK_CONTROL);

            CRenderElement offerControl = renderElement.ChildWithTag(
                (int)SC_TAG_Enums.OFFER_CONTROL, false);

            if (offerControl != null && boosterPackControl != null)
            {
                // The frame starts from the original frame each time, not the current one.
                // Repeated calls therefore never accumulate an offset.
                CRect frame = boosterPackControl.GetOriginalFrame();
                if(!offerControl.IsVisible())
                {
                    frame.origin = offerControl.GetOriginalFrame().origin;
                }

                boosterPackControl.SetFrame(frame, false);
            }
        }

        #region SPECIAL_ANIM_METHODS
        
        /// <summary>
        /// Creates a cloned 82x90 element centred inside inEle and plays a one-shot animation on it
        /// at half its frame rate, rendered through the tile map scene. An empty inAnim falls back
        /// to the ribbon blast animation. With no end selector given, SpecialAnimDidEnd removes the
        /// element when the animation finishes. Returns the helper, or null if loading failed.
        /// </summary>
        public CAnimatorHelper ShowSpecialAnimForElement(CRenderElement inEle,
                                                         string inAnim = "",
                                                         string inAssetPath = "",
                                                         AniamtionSelector inDidEndSel = null)
        {
            CRenderElement special_anim_ele = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            // The size must be set before centring, because the centring below reads this frame's
            // width and height.
            special_anim_ele.SetFrame(CGeometry.CRectMake(0, 0, 82, 90), false);
            special_anim_ele.ClearGraphics();
            special_anim_ele.SetColor(SCDefaults.SC_CLEAR_COLOR);

            // The element is attached before its frame is centred, and the local reference is
            // released after the final SetFrame.
            inEle.AddChild(special_anim_ele, false); //Specified false to avoid adding on top of all elements in terrain
            
            CRect r = special_anim_ele.GetFrame();
            // Centring example: inEle 200x150 gives x = (200 - 82) / 2 = 59 and y = (150 - 90) / 2
            // = 30. A parent smaller than 82x90 gives negative origins, so the animation overhangs
            // on all sides.
            r.origin.x = ((inEle.GetFrame().size.width - special_anim_ele.GetFrame().size.width) / 2);
            r.origin.y = ((inEle.GetFrame().size.height - special_anim_ele.GetFrame().size.height) / 2);

            special_anim_ele.SetFrame(r, false);
            special_anim_ele.Release();
            
            string animationname = inAnim;
            if (animationname.Length == 0)
            {
                animationname = "terrain/ribbon_blast_anim";
            }
            // The tile map scene is reached through the current scene's SCMainScene component, so
            // this only works while that scene is current.
            SCTileMapScene tilemapscene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
            CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(special_anim_ele,
                                                                                          tilemapscene.renderScene,
                                                                                          animationname,
                                                                                          string.Empty,
                                                                                          inAssetPath,
                                                                                          false,
                                                                                          0,
                                                                                          inDidEndSel != null ? inDidEndSel : this.SpecialAnimDidEnd);
            if (animHelper != null)
            {
                uint currentFR = animHelper.GetFrameRate();
                // The frame rate is halved and truncated by the uint cast: 30 becomes 15, and 25
                // becomes 12.5, then 12.
                uint newFR = (uint)(currentFR * 0.5f);
                animHelper.SetFrameRate(newFR);
                animHelper.AlwaysPlay = true;
            }

            return animHelper;
        }

        /// <summary>
        /// The default end callback for special animations. It detaches the finished element from
        /// its parent. A non-null argument that is not a CRenderElement throws on the cast.
        /// </summary>
        public void SpecialAnimDidEnd(System.Object inObject)
        {
            CRenderElement target = (CRenderElement)inObject;
            if (target != null)
            {
                target.RemoveFromParent();
            }
        }

        #endregion //SPECIAL_ANIM_METHODS

        #region TERRAIN_TV_METHODS

        /// <summary>
        /// Requests a rewarded video ad under the "DefaultRewardedVideo" placement name. It then
        /// sets the showing flag and stores placement value 1, which distinguishes this entry point
        /// from the store, which stores 2.
        /// </summary>
        public void ShowSuperSonicVideoAdsInTerrainTV()
        {
            // Show Super Sonic video ad
            CSuperSonicManager.Instance().showSuperSonicVideoAd("DefaultRewardedVideo");
            mIsShowingSuperSonicVideoAd = true;
            SCUserDetailsManager.Instance.SetVideoAdPlacement(1);
        }
        #endregion //TERRAIN_TV_METHODS

        #region STORE_UI_METHODS

        /// <summary>
        /// Same as the terrain TV entry point, but with the "Store_UI_Goodies" placement name and
        /// stored placement value 2.
        /// </summary>
        public void ShowSuperSonicVideoAdsInStoreUI()
        {
            // Show Super Sonic video ad
            CSuperSonicManager.Instance().showSuperSonicVideoAd("Store_UI_Goodies");
            mIsShowingSuperSonicVideoAd = true;
            SCUserDetailsManager.Instance.SetVideoAdPlacement(2);
        }
        #endregion //STORE_UI_METHODS

        #region RATE_NOW_METHODS

        /// <summary>
        /// The notifier sound plays on every call, even when the rate dialog already exists and
        /// nothing else happens.
        /// </summary>
        public void ShowRateNowScene()
        {
            SCAudioManager.SC_PLAY_SFX("notifier_02_48k");

            SCRateNowScene control = renderElement.ChildWithTag<SCRateNowScene>((int)SC_TAG_Enums.RATE_NOW);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCRateNowScene>(
                    "main_ui/rate_star_chef",
                    (int)SC_LAYER_ORDER_Enums.DIALOG,
                    null,
                    this.HandleTouchEndEvent);
				
                SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SC_TAG_Enums.RATE_NOW,
                                                            (uint)SC_LAYER_ORDER_Enums.DIALOG,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT,
                                                            1,
                                                            4);
                control.renderElement.Release();
            }
        }
        #endregion //RATE_NOW_METHODS

        #region PLAY_WITH_FRIEND_METHODS

        /// <summary>
        /// Opens the play-with-friends dialog. If one already exists under PLAY_WITH_FRIEND, the
        /// existing dialog is made visible again instead of loading another.
        /// </summary>
        public void ShowPlayWithFriendScene()
        {
            SCPlayWithFriendDialog control = renderElement.ChildWithTag<SCPlayWithFriendDialog>((int)SC_TAG_Enums.PLAY_WITH_FRIEND);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCPlayWithFriendDialog>(
                    "main_ui/play_with_friends",
                    (int)SC_LAYER_ORDER_Enums.DIALOG,
                    null,
                    this.HandleTouchEndEvent);
				
                SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SC_TAG_Enums.PLAY_WITH_FRIEND,
                                                            (uint)SC_LAYER_ORDER_Enums.DIALOG,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT,
                                                            1,
                                                            8);
                control.renderElement.Release();
            }
            else
            {
				control.renderElement.SetIsVisible(true);
            }
        }
        #endregion //PLAY_WITH_FRIEND_METHODS

        #region FACEBOOK_LOGIN_METHODS
		
        /// <summary>
        /// Shows the login prompt tied to the first help request, reusing and re-showing an
        /// existing instance found by its tag.
        /// </summary>
        public void ShowFacebookLoginDialogForFirstHelpReq()
        {
            SCFacebookLoginAlertDialog control = renderElement.ChildWithTag<SCFacebookLoginAlertDialog>((int)SC_TAG_Enums.FB_FIRST_HELP_REQ_LOGIN_OR_NOT);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCFacebookLoginAlertDialog>(
				                                                                            "main_ui/fb_login_alert_dialog",
				                                                                             	(int)SC_LAYER_ORDER_Enums.DIALOG,
				                                                                             	null,
				                                                                             	this.HandleTouchEndEvent);
				
				SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
							                                renderScene,
							                                renderElement,
							                                (uint)SC_TAG_Enums.FB_FIRST_HELP_REQ_LOGIN_OR_NOT,
							                                (uint)SC_LAYER_ORDER_Enums.DIALOG,
							                                SCDialogScene.SC_DIALOG_DEFAULT_PT);
                control.renderElement.Release();
            }
            else
            {
				control.renderElement.SetIsVisible(true);
            }
        }
        
	    /// <summary>
	    /// Decides whether to show the login reminder after a level check. All of these must hold:
	    /// level at or above the begin level; the level a multiple of the interval past the begin
	    /// level, or the app just opened or was just updated; no tutorial running; and neither a
	    /// Facebook ID nor a game center ID saved. Example with begin 5 and interval 3: levels 5, 8
	    /// and 11 qualify, while level 6 qualifies only right after opening or an update.
	    /// </summary>
	    public void CheckAndShowGPGSorFacebookReminderDialog()
	    {
		    bool showReminderForGPGSorFacebook = false;
		    int uiUserLevelNumber = (int) SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		    int reminderBeginLevel = SCGameVariablesConfigManager.Instance().GetLevelForFBorGPGSloginReminderBegin();
		    int repeatInterval = SCGameVariablesConfigManager.Instance().GetRepeatIntervalForGPGSorFBloginReminder();
		    
		    if(uiUserLevelNumber >= reminderBeginLevel)
		    {
			    // Because the outer check guarantees the level is not below the begin level, the
			    // difference is never negative. An interval of 0 would throw DivideByZeroException
			    // here.
			    if(System.Math.Abs(uiUserLevelNumber - reminderBeginLevel) % repeatInterval == 0 
					    || mAppJustOpened || SCUserStateManager.Instance.IsJustUpdatedAppAPK())
			    {
				    //check whether it's on tutorial or not
				    if(!SCTutorialManager.Instance().GetIsTutorialActive())
				    {
					    // Any saved account, either Facebook or game center, suppresses the
					    // reminder.
					    if(!SCUserDetailsManager.Instance.isSavedFacebookID() && !SCGameCenterManager.Instance.IsSavedGameCenterID())
					    {
						    showReminderForGPGSorFacebook = true;
					    }
				    }
			    }
		    }
		    
		    if(showReminderForGPGSorFacebook)
		    {
			    ShowGPGSorFacebookReminderDialog();
		    }
		    // The just-opened flag is cleared on every call, whether or not a reminder showed, so
		    // the app-open exception only applies to the first check after opening.
		    mAppJustOpened = false;
	    }

		/// <summary>
		/// After a purchase, shows the reminder only while the purchase count is 2 or less,
		/// including 0. The level must also be at or above the begin level, and no Facebook or game
		/// center ID may be saved. Unlike the level-based check, there is no interval or tutorial
		/// test.
		/// </summary>
		public void CheckAndShowGPGSorFacebookReminderDialogAfterInAppPurchase()
		{
			int iapTime = SCUserDetailsManager.Instance.GetInAppPurchaseNumber();
			int uiUserLevelNumber = (int) SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			int reminderBeginLevel = SCGameVariablesConfigManager.Instance().GetLevelForFBorGPGSloginReminderBegin();
			bool showReminderForGPGSorFacebook = false;	
			
			if(iapTime <= 2)
			{
				if(uiUserLevelNumber >= reminderBeginLevel)
				{
					if(!SCUserDetailsManager.Instance.isSavedFacebookID() && !SCGameCenterManager.Instance.IsSavedGameCenterID())
					{
						showReminderForGPGSorFacebook = true;
					}
					
					if(showReminderForGPGSorFacebook)
					{
						ShowGPGSorFacebookReminderDialog();
					}
				}
			}
		}
        
        /// <summary>
        /// Shows the login reminder on the layer one below POPUP, so popups still draw above it. If
        /// the dialog already exists, it is just made visible again.
        /// </summary>
        public void ShowGPGSorFacebookReminderDialog()
        {
            SCGPGSorFacebookReminderDialog control = renderElement.ChildWithTag<SCGPGSorFacebookReminderDialog>((int)SC_TAG_Enums.FB_AND_GPGS_LOGIN_REMINDER);
	        if(control == null)
	        {
		        control = SCDialogManager.Instance.LoadDialogFor<SCGPGSorFacebookReminderDialog>(
			                                                                                    "main_ui/fb_gpgs_login_dialog",
			                                                                                     (int)SC_LAYER_ORDER_Enums.POPUP - 1,
			                                                                                     null,
			                                                                                     this.HandleTouchEndEvent);
				
		        SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
		                                                    renderScene,
			                                                renderElement,
			                                                (uint)SC_TAG_Enums.FB_AND_GPGS_LOGIN_REMINDER,
			                                                (uint)SC_LAYER_ORDER_Enums.POPUP - 1,
			                                                SCDialogScene.SC_DIALOG_DEFAULT_PT,
			                                                1,
			                                                4);
		        // Button state is refreshed after the dialog is set up and before the local
		        // element is released.
		        control.UpdateButtonStatus();
		        control.renderElement.Release();
	        }
	        else
	        {
				control.renderElement.SetIsVisible(true);
	        }
        }
        
		#endregion //FACEBOOK_LOGIN_METHODS
        
		#region YOU_HAVE_A_GIFT_METHODS

        /// <summary>
        /// Opens the collect-gift dialog, or re-shows the existing one found under the
        /// YOU_HAVE_A_GIFT tag.
        /// </summary>
        public void ShowYouHaveAGiftScene()
        {
            SCYouHaveAGiftDialog control = renderElement.ChildWithTag<SCYouHaveAGiftDialog>((int)SC_TAG_Enums.YOU_HAVE_A_GIFT);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCYouHaveAGiftDialog>(
                    "main_ui/collect_gift",
                    (int)SC_LAYER_ORDER_Enums.DIALOG,
                    null,
                    this.HandleTouchEndEvent);
				
                SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SC_TAG_Enums.YOU_HAVE_A_GIFT,
                                                            (uint)SC_LAYER_ORDER_Enums.DIALOG,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT,
                                                            1,
                                                            4);
                control.renderElement.Release();
            }
            else
            {
				control.renderElement.SetIsVisible(true);
            }
        }
        #endregion //YOU_HAVE_A_GIFT_METHODS

        #region PLACEMENT_DEFECT_METHODS

        /// <summary>
        /// Opens the note dialog layout under the PLACEMENT_DEFECT tag, or re-shows an existing
        /// dialog with that tag.
        /// </summary>
        public void ShowPlacementDefectDialog()
        {
            SCPlacementDefectDialog control = renderElement.ChildWithTag<SCPlacementDefectDialog>((int)SC_TAG_Enums.PLACEMENT_DEFECT);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCPlacementDefectDialog>(
                    "main_ui/note_dialog",
                    (int)SC_LAYER_ORDER_Enums.DIALOG,
                    null,
                    this.HandleTouchEndEvent);

                SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SC_TAG_Enums.PLACEMENT_DEFECT,
                                                            (uint)SC_LAYER_ORDER_Enums.DIALOG,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT,
                                                            1,
                                                            4);
                control.renderElement.Release();
            }
            else
            {
				control.renderElement.SetIsVisible(true);
            }
        }
        #endregion //PLACEMENT_DEFECT_METHODS

        #region WINE_COUNTER_UPGRAGE_CREDIT_METHODS

        /// <summary>
        /// Loads the same note layout with a different dialog class, then shows it under the
        /// PLACEMENT_DEFECT tag. Any existing child with that tag is re-shown instead.
        /// </summary>
        public void ShowWineCounterUpgradeCreditDialog()
        {
            SCWineCounterUpgradeCreditDialog control = renderElement.ChildWithTag<SCWineCounterUpgradeCreditDialog>((int)SC_TAG_Enums.PLACEMENT_DEFECT);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCWineCounterUpgradeCreditDialog>(
                    "main_ui/note_dialog",
                    (int)SC_LAYER_ORDER_Enums.DIALOG,
                    null,
                    this.HandleTouchEndEvent);

                SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SC_TAG_Enums.PLACEMENT_DEFECT,
                                                            (uint)SC_LAYER_ORDER_Enums.DIALOG,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT);
                control.renderElement.Release();
            }
            else
            {
				control.renderElement.SetIsVisible(true);
            }
        }
        
        #endregion //WINE_COUNTER_UPGRAGE_CREDIT_METHODS

        #region SERVER_DOWN_CREDIT_METHODS
        /// <summary>
        /// Loads the note layout as a server-down credit dialog under the XMAS_SALE_POP_UP_LAYER
        /// tag. An existing child with that tag is re-shown instead.
        /// </summary>
        public void ShowServerDownCreditDialog()
        {
            SCServerDownCreditDialog control = renderElement.ChildWithTag<SCServerDownCreditDialog>((int)SC_TAG_Enums.XMAS_SALE_POP_UP_LAYER);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCServerDownCreditDialog>(
                    "main_ui/note_dialog",
                    (int)SC_LAYER_ORDER_Enums.DIALOG,
                    null,
                    this.HandleTouchEndEvent);

                SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
                                                            renderScene,
                                                            renderElement,
                                                            (uint)SC_TAG_Enums.XMAS_SALE_POP_UP_LAYER,
                                                            (uint)SC_LAYER_ORDER_Enums.DIALOG,
                                                            SCDialogScene.SC_DIALOG_DEFAULT_PT,
                                                            1,
                                                            1);
                control.renderElement.Release();
            }
            else
            {
				control.renderElement.SetIsVisible(true);
            }

        }
        #endregion  //SERVER_DOWN_CREDIT_METHODS

        #region SUPPORT_CREDIT_METHODS

        public void ShowGMESupportCreditDialog()
        {
            // Runs only in the player's own scene. Elsewhere no dialog appears and the displayed flag is
            // left unchanged.
            if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
            {
                // The five amounts come from SCStarChefDelegate, not from the saved server credit
                // values.
                int cashValue = SCStarChefDelegate.Instance().getSTECashValue();
                int coinValue = SCStarChefDelegate.Instance().getSTECoinValue();
                int goodiesValue = SCStarChefDelegate.Instance().getSTEGoodiesValue();
                int standardChefHatValue = SCStarChefDelegate.Instance().getSTEStandardChefHatValue();
                int premiumChefHatValue = SCStarChefDelegate.Instance().getSTEPremiumChefHatValue();

                // With nothing to report, the method returns before any alert, and the displayed
                // flag stays unchanged.
                if (cashValue == 0 && coinValue == 0 && goodiesValue == 0 && standardChefHatValue == 0 && premiumChefHatValue == 0)
                    return;

                // This key is the fallback text. It is kept when no branch below matches, for
                // example goodies only, with no cash, coins or hats.
                string message = CLocalizationManager.Instance().GetLocalizedStringForKey(
                    "FB_RWD_CLAIM");

                // The first matching branch wins, and any branch that uses cash or coins ignores
                // hats. Example: cash 100, coins 50, goodies 0 gives the cash-and-coins text. Cash
                // 0, coins 0 and 2 standard hats gives the standard hat text.
                if (cashValue > 0 && coinValue > 0 && goodiesValue > 0)
                {
                    string claim_cash_coin_goodies = CLocalizationManager.Instance().GetLocalizedStringForKey(
                        SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CASH_COIN_GOODIES);
                    
                    message = CUtilities.CStringWithFormat(claim_cash_coin_goodies, new object[] { cashValue, coinValue, goodiesValue});
                }
                else if (cashValue > 0 && coinValue > 0 && goodiesValue == 0)
                {
                    string claim_cash_coin = CLocalizationManager.Instance().GetLocalizedStringForKey(
                        SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CASH_COIN);
                    
                    message = CUtilities.CStringWithFormat(claim_cash_coin, new object[] { cashValue, coinValue });
                }
                else if (cashValue > 0 && coinValue == 0)
                {
                    string claim_cash = CLocalizationManager.Instance().GetLocalizedStringForKey(
                        SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CASH);
                    
                    message = CUtilities.CStringWithFormat(claim_cash, new object[] { cashValue });
                }
                else if (cashValue == 0 && coinValue > 0)
                {
                    string claim_coin = CLocalizationManager.Instance().GetLocalizedStringForKey(
                        SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_COIN);
                    
                    message = CUtilities.CStringWithFormat(claim_coin, new object[] { coinValue});
                }
                else if (standardChefHatValue > 0 && premiumChefHatValue == 0)
                {
                    string claim_standard_chef_hat = CLocalizationManager.Instance().GetLocalizedStringForKey(
                        SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CHEF_HAT_STD);

                    message = CUtilities.CStringWithFormat(claim_standard_chef_hat, new object[] { standardChefHatValue});
                }
                else if (premiumChefHatValue > 0 && standardChefHatValue == 0)
                {
                    string claim_premium_chef_hat = CLocalizationManager.Instance().GetLocalizedStringForKey(
                        SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CHEF_HAT_PRE);

                    message = CUtilities.CStringWithFormat(claim_premium_chef_hat, new object[] { premiumChefHatValue});
                }
                else if (standardChefHatValue > 0 && premiumChefHatValue > 0)
                {
                    string claim_both_chef_hat = CLocalizationManager.Instance().GetLocalizedStringForKey(
                        SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CHEF_HAT_BOTH);

                    message = CUtilities.CStringWithFormat(claim_both_chef_hat, new object[] { standardChefHatValue, premiumChefHatValue});
                }

                // This only shows the alert; crediting the amounts happens in
                // UpdateUserProfileGMECredit.
                SCUtilities.ShowAlertDialogForString(SC_LOCALIZATION_Enums.GME_CREDIT_HDR,
                                                     message,
                                                     (int)SC_TAG_Enums.GME_SUPPORT_CREDIT_DIALOG,
                                                    SC_LOCALIZATION_Enums.SUPPORT_CREDIT_COLLECT);
            
            	// The flag is set only after an alert has been shown.
            	SCUserStateManager.Instance.SetServerCreditDialogDisplayed(true);
            }
        }


        /// <summary>
        /// Shows the server credit alert once. It runs only in the player's own scene and only
        /// while the displayed flag is false, then sets the flag. Unlike
        /// ShowGMESupportCreditDialog, there is no all-zero return, so zero amounts still show the
        /// fallback claim text.
        /// </summary>
        public void ShowSupportCreditDialog()
        {
            if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
            {
                if (SCUserStateManager.Instance.IsServerCreditDialogDisplayed() == false)
                {
                    // These are the saved server credit amounts, the same ones
                    // UpdateUserProfileWithServerCredit grants.
                    int cashValue = SCUserStateManager.Instance.GetServerCreditCash();
                    int coinValue = SCUserStateManager.Instance.GetServerCreditCoins();
                    int goodiesValue = SCUserStateManager.Instance.GetServerCreditGoodies();
                    int standardChefHatValue = SCUserStateManager.Instance.GetServerCreditStandardChefHats();
                    int premiumChefHatValue = SCUserStateManager.Instance.GetServerCreditPremiumChefHats();

                    string message = CLocalizationManager.Instance().GetLocalizedStringForKey(
                        "FB_RWD_CLAIM");

                    // Same branch order as ShowGMESupportCreditDialog: the first match wins, and
                    // cash or coins take precedence over hats.
                    if (cashValue > 0 && coinValue > 0 && goodiesValue > 0)
                    {
                        string claim_cash_coin_goodies = CLocalizationManager.Instance().GetLocalizedStringForKey(
                            SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CASH_COIN_GOODIES);
                        
                        message = CUtilities.CStringWithFormat(claim_cash_coin_goodies, new object[] { cashValue, coinValue, goodiesValue});
                    }
                    else if (cashValue > 0 && coinValue > 0 && goodiesValue == 0)
                    {
                        string claim_cash_coin = CLocalizationManager.Instance().GetLocalizedStringForKey(
                            SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CASH_COIN);
                        
                        message = CUtilities.CStringWithFormat(claim_cash_coin, new object[] { cashValue, coinValue });
                    }
                    else if (cashValue > 0 && coinValue == 0)
                    {
                        string claim_cash = CLocalizationManager.Instance().GetLocalizedStringForKey(
                            SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CASH);
                        
                        message = CUtilities.CStringWithFormat(claim_cash, new object[] { cashValue });
                    }
                    else if (cashValue == 0 && coinValue > 0)
                    {
                        string claim_coin = CLocalizationManager.Instance().GetLocalizedStringForKey(
                            SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_COIN);
                        
                        message = CUtilities.CStringWithFormat(claim_coin, new object[] { coinValue});
                    }
                    else if (standardChefHatValue > 0 && premiumChefHatValue == 0)
                    {
                        string claim_standard_chef_hat = CLocalizationManager.Instance().GetLocalizedStringForKey(
                            SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CHEF_HAT_STD);

                        message = CUtilities.CStringWithFormat(claim_standard_chef_hat, new object[] { standardChefHatValue});
                    }
                    else if (premiumChefHatValue > 0 && standardChefHatValue == 0)
                    {
                        string claim_premium_chef_hat = CLocalizationManager.Instance().GetLocalizedStringForKey(
                            SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CHEF_HAT_PRE);

                        message = CUtilities.CStringWithFormat(claim_premium_chef_hat, new object[] { premiumChefHatValue});
                    }
                    else if (standardChefHatValue > 0 && premiumChefHatValue > 0)
                    {
                        string claim_both_chef_hat = CLocalizationManager.Instance().GetLocalizedStringForKey(
                            SC_LOCALIZATION_Enums.SUPPORT_CREDIT_DESC_CHEF_HAT_BOTH);

                        message = CUtilities.CStringWithFormat(claim_both_chef_hat, new object[] { standardChefHatValue, premiumChefHatValue});
                    }

                    SCUtilities.ShowAlertDialogForString(SC_LOCALIZATION_Enums.SUPPORT_CREDIT_HDR,
                                                         message,
                                                         (int)SC_TAG_Enums.SUPPORT_CREDIT_DIALOG,
                                                         SC_LOCALIZATION_Enums.SUPPORT_CREDIT_COLLECT);
                
                    // This flag stops the alert from repeating on later calls until
                    // UpdateUserProfileWithServerCredit clears it.
                    SCUserStateManager.Instance.SetServerCreditDialogDisplayed(true);
                }
            }
        }
        
        /// <summary>
        /// Grants the saved server credit in the player's own scene. It first clears the displayed
        /// flag so ShowSupportCreditDialog can run again. It then adds each positive amount with
        /// its collect animation, saves, and marks the values as credited. In any other scene
        /// nothing changes.
        /// </summary>
        public void UpdateUserProfileWithServerCredit()
        {
            if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
            {
                SCUserStateManager.Instance.SetServerCreditDialogDisplayed(false);
                
                int cashValue = SCUserStateManager.Instance.GetServerCreditCash();
                int coinValue = SCUserStateManager.Instance.GetServerCreditCoins();
                int goodiesValue = SCUserStateManager.Instance.GetServerCreditGoodies();
                int standardChefHatValue = SCUserStateManager.Instance.GetServerCreditStandardChefHats();
                int premiumChefHatValue = SCUserStateManager.Instance.GetServerCreditPremiumChefHats();
                
                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                CSize uiScreenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
                // The animation start rect is a scaled 100x64 cell centred on the UI screen.
                // Example: on a 1024x768 screen with scale 1, the origin is (462, 352).
                CSize defaultCurrencyCellSize = SCUtilities.GetUIScaledSize(CGeometry.CSizeMake(100, 64));
                CRect rect = CGeometry.CRectMake(uiScreenSize.width / 2 - (defaultCurrencyCellSize.width / 2),
                                                 uiScreenSize.height / 2 - (defaultCurrencyCellSize.height / 2),
                                                 defaultCurrencyCellSize.width,
                                                 defaultCurrencyCellSize.height);
                
                // Each currency is added and animated independently. Zero or negative amounts are
                // skipped, so they never subtract.
                if (coinValue > 0)
                {
                    SCUserDetailsManager.Instance.AddToCoinsCount(coinValue);
                    uiScene.ShowCoinsCollectingAnimation(rect, coinValue);
                }
                
                if (cashValue > 0)
                {
                    SCUserDetailsManager.Instance.AddToCashCount(cashValue);
                    uiScene.ShowCashCollectingAnimation(rect, cashValue);
                }
                
                if (goodiesValue > 0)
                {
                    SCUserDetailsManager.Instance.AddToPurchasedGoodies(goodiesValue);
                    uiScene.ShowGoodiesCollectionAnimation(goodiesValue);
                }
                
                if (standardChefHatValue > 0)
                {
                    // Both hat types animate against the free goodies store panel type.
                    SCUserDetailsManager.Instance.AddChefHats((int)SCChefHatsType.eSCChefHatsStandardId, standardChefHatValue);
                    uiScene.ShowChefHatsUpdateAnimation((int)SC_PANELS_TYPE_Enums.STORE_FREEGOODIES, (int)SCChefHatsType.eSCChefHatsStandardId, standardChefHatValue);
                }
                
                if (premiumChefHatValue > 0)
                {
                    SCUserDetailsManager.Instance.AddChefHats((int)SCChefHatsType.eSCChefHatsPremiumId, premiumChefHatValue);
                    uiScene.ShowChefHatsUpdateAnimation((int)SC_PANELS_TYPE_Enums.STORE_FREEGOODIES, (int)SCChefHatsType.eSCChefHatsPremiumId, premiumChefHatValue);
                }
                
                // The immediate save comes before the per-player save. The credited flag is set
                // last, only after both calls return.
                SCUserStateManager.Instance.DoImmediateSave();
                SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
                SCUserStateManager.Instance.SetServerValuesCredited(true);
            }
        }
        
        /// <summary>
        /// Grants the given amounts and plays their collect animations, but only in the player's own scene.
        /// On any other scene nothing is credited.
        /// </summary>
        public void UpdateUserProfileGMECredit(int cashVal, int coinVal, int goodieVal, int standardChefHatVal, int premiumChefHatVal)
        {
            // Everything, including the saves and the credited flag, happens only inside this
            // check.
            if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
            {
                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                CSize uiScreenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
                // Uses the same centred 100x64 scaled rect as UpdateUserProfileWithServerCredit.
                CSize defaultCurrencyCellSize = SCUtilities.GetUIScaledSize(CGeometry.CSizeMake(100, 64));
                CRect rect = CGeometry.CRectMake(uiScreenSize.width / 2 - (defaultCurrencyCellSize.width / 2),
                    uiScreenSize.height / 2 - (defaultCurrencyCellSize.height / 2),
                    defaultCurrencyCellSize.width,
                    defaultCurrencyCellSize.height);
                
                // Amounts of zero or below are skipped, so each grant and its animation happen
                // only for positive values.
                if (coinVal > 0)
                {
                    SCUserDetailsManager.Instance.AddToCoinsCount(coinVal);
                    uiScene.ShowCoinsCollectingAnimation(rect, coinVal);
                }
                
                if (cashVal > 0)
                {
                    SCUserDetailsManager.Instance.AddToCashCount(cashVal);
                    uiScene.ShowCashCollectingAnimation(rect, cashVal);
                }
                
                if (goodieVal > 0)
                {
                    SCUserDetailsManager.Instance.AddToPurchasedGoodies(goodieVal);
                    uiScene.ShowGoodiesCollectionAnimation(goodieVal);
                }
                
                if (standardChefHatVal > 0)
                {
                    SCUserDetailsManager.Instance.AddChefHats((int)SCChefHatsType.eSCChefHatsStandardId, standardChefHatVal);
                    uiScene.ShowChefHatsUpdateAnimation((int)SC_PANELS_TYPE_Enums.STORE_FREEGOODIES, (int)SCChefHatsType.eSCChefHatsStandardId, standardChefHatVal);
                }
                
                if (premiumChefHatVal > 0)
                {
                    SCUserDetailsManager.Instance.AddChefHats((int)SCChefHatsType.eSCChefHatsPremiumId, premiumChefHatVal);
                    uiScene.ShowChefHatsUpdateAnimation((int)SC_PANELS_TYPE_Enums.STORE_FREEGOODIES, (int)SCChefHatsType.eSCChefHatsPremiumId, premiumChefHatVal);
                }
                
                // Saves in the same order as the server credit grant, then marks server values as
                // credited. Unlike the server path, the displayed flag is not touched here.
                SCUserStateManager.Instance.DoImmediateSave();
                SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
                SCUserStateManager.Instance.SetServerValuesCredited(true);
            }
        }
        #endregion
        
        #region PUSH_NOTIFICATION_METHODS
        /// <summary>
        /// Opens the notification permission alert under the PUSH_NOTIFICATION tag, or re-shows an
        /// existing one with that tag.
        /// </summary>
        public void ShowPushNotificationDialog()
        {
            SCPushNotificationDialog control = renderElement.ChildWithTag<SCPushNotificationDialog>((int)SC_TAG_Enums.PUSH_NOTIFICATION);
            if (control == null)
            {
                control = SCDialogManager.Instance.LoadDialogFor<SCPushNotificationDialog>(
				                                                                            "main_ui/notification_alert_dialog",
				                                                                            	(int)SC_LAYER_ORDER_Enums.DIALOG,
				                                                                            	null,
				                                                                            	this.HandleTouchEndEvent);
				
				SCDialogManager.Instance.SetupAndShowDialog(control.dialogScene,
							                                renderScene,
							                                renderElement,
							                                (uint)SC_TAG_Enums.PUSH_NOTIFICATION,
							                                (uint)SC_LAYER_ORDER_Enums.DIALOG,
							                                SCDialogScene.SC_DIALOG_DEFAULT_PT,
							                                1,
							                                4);
                // The local reference is released after setup, as in the other dialogs.
                control.renderElement.Release();
            }
            else
            {
				control.renderElement.SetIsVisible(true);
            }
        }
        #endregion
    }
}
