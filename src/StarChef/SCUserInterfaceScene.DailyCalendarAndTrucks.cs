/*
 * Gives the main UI scene its handlers for the truck and share buttons on the HUD, the social and
 * redesign controls, and a set of dialogs and child scenes such as the daily calendar, catering,
 * in-app purchase and gift dialogs. Almost every method finds its target as a child of
 * renderElement by an SCUISceneTags tag, so that tag is the only link between a show call, later
 * lookups and close calls. Dialogs are created through SCDialogManager in a fixed order:
 * LoadDialogFor, then SetupAndShowDialog with the scene's tag, then Release of the local
 * reference. A second show call usually re-shows the tagged child instead of loading another.
 * Forwarding methods act only when the tagged child exists and, in most cases, is visible, so
 * calls made while a scene is closed do nothing. The truck button methods and their animation-end
 * callbacks share flags kept in SCUserDetailsManager, which record whether each button may show
 * and whether the share button must come back after a truck button leaves.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    public partial class SCUserInterfaceScene : MonoBehaviour
    {
        /// <summary>
        /// Does nothing unless SCUserDetailsManager says the community truck button should show. It
        /// then tries three cases in order, and just one of them runs: the element tagged
        /// kFBShareBtnTag if visible, else the cater truck if visible, else the replay button if it
        /// exists and is hidden. For example, with the share element hidden and the cater truck
        /// visible, only the cater truck gets MoveAnimBtn(false, true, ...).
        /// </summary>
        public void CheckAndShowCommunityEventTruckButton()
        {
            // Neither of these two lookups is null-checked before it is used below, so both tagged
            // children must exist whenever the show flag is set.
            Neuron.CControlElement communityTruckButton = renderElement.ChildWithTag <Neuron.CControlElement>((uint)SCUISceneTags.kFBShareBtnTag);
            Neuron.CControlElement caterTruckButton = renderElement.ChildWithTag<Neuron.CControlElement>((uint)SCUISceneTags.kCaterTruckTag);

            if (SCUserDetailsManager.Instance.GetShouldShowCommunityTruckBtn())
            {
                if (communityTruckButton.renderElement.IsVisible())
                {
                    // This flag is read and then cleared by CommunityEventTruckHideBtnAnimDidEnd
                    // and CaterTruckHideBtnAnimDidEnd, which bring the share button back once a
                    // truck button has left.
                    SCUserDetailsManager.Instance.SetWasFBShareBtnActive(true);
                    MoveAnimBtn(false, true, (uint)SCUISceneTags.kFBShareBtnTag);
                }
                else if (caterTruckButton.renderElement.IsVisible())
                {
                    MoveAnimBtn(false, true, (uint)SCUISceneTags.kCaterTruckTag);
                }
                else
                {
                    Neuron.CControlElement replayBtn = renderElement.ChildWithTag<Neuron.CControlElement>((uint)SCUISceneTags.kReplayBtnTag);
                    // A replay button that is already visible is left as it is, so calling this
                    // again does not restart its animation.
                    if (replayBtn != null && replayBtn.renderElement.IsVisible() == false)
                    {
                        // The element is made visible between two MoveAnimBtn calls that use
                        // different flag pairs. Keep this order when editing, because the second
                        // call runs against an element that is already visible.
                        MoveAnimBtn(false, false, (uint)SCUISceneTags.kReplayBtnTag);
                        replayBtn.renderElement.SetIsVisible(true);
                        MoveAnimBtn(true, true, (uint)SCUISceneTags.kReplayBtnTag);
                    }
                }
            }
        }
        /// <summary>
        /// Animation-end callback. inObject must be the finished CAnimation, or the cast throws;
        /// null does nothing. It hides the element that was animated and clears the community truck
        /// flag, so CheckAndShowCommunityEventTruckButton stops acting. It then restores the share
        /// button if it was active, and brings in the cater truck if that is allowed. Both
        /// restorations can happen in the same call.
        /// </summary>
        public void CommunityEventTruckHideBtnAnimDidEnd(object inObject)
        {
            if (inObject != null)
            {
                Neuron.CRenderElement renderer = ((Neuron.CAnimation)inObject).GetAnimationReceiver();
                renderer.SetIsVisible(false);
                SCUserDetailsManager.Instance.SetShouldShowCommunityTruckBtn(false);
                if (SCUserDetailsManager.Instance.GetWasFBShareBtnActive())
                {
                    Neuron.CControlElement anElem = renderElement.ChildWithTag<Neuron.CControlElement>((uint)SCUISceneTags.kFBShareBtnTag, true);
                    anElem.renderElement.SetIsVisible(true);
                    MoveAnimBtn(true, true, (uint)SCUISceneTags.kFBShareBtnTag);
                    // The flag is cleared after the restore so a later hide callback does not
                    // bring the share button in a second time.
                    SCUserDetailsManager.Instance.SetWasFBShareBtnActive(false);
                }

                // The cater truck is put through the same hidden-move, show, move sequence as the
                // replay button in CheckAndShowCommunityEventTruckButton.
                if (SCUserDetailsManager.Instance.GetCanShowCaterTruckBtn())
                {
                    MoveAnimBtn(false, false, (uint)SCUISceneTags.kCaterTruckTag);
                    Neuron.CControlElement anElem = renderElement.ChildWithTag<Neuron.CControlElement>((uint)SCUISceneTags.kCaterTruckTag, true);
                    anElem.renderElement.SetIsVisible(true);
                    MoveAnimBtn(true, true, (uint)SCUISceneTags.kCaterTruckTag);
                }
            }            
        }
        /// <summary>
        /// Runs when the cater truck's arrival animation ends. It removes the receiver's
        /// animations, including the move that just finished, and only then loads the bounce guide
        /// animation, so the two never act on the element at once.
        /// </summary>
        public void CaterTruckButtonDidArrive(object inObject)
        {
            if (inObject != null)
            {
                Neuron.CRenderElement renderer = ((Neuron.CAnimation)inObject).GetAnimationReceiver();
                renderer.RemoveAllAnimations();
                SCSchemaManager.Instance.LoadGuideAnimationForElement(renderer, "guide/attribute_pack_bounce_delay", true);
            }
        }
        /// <summary>
        /// Mirrors CommunityEventTruckHideBtnAnimDidEnd for the cater truck, but only restores the
        /// share button. Clearing CanShowCaterTruckBtn here keeps the community truck callback from
        /// bringing the cater truck back later.
        /// </summary>
        public void CaterTruckHideBtnAnimDidEnd(object inObject)
        {
            if (inObject != null)
            {
                Neuron.CRenderElement renderer = ((Neuron.CAnimation)inObject).GetAnimationReceiver();
                renderer.SetIsVisible(false);
                SCUserDetailsManager.Instance.SetCanShowCaterTruckBtn(false);
                if (SCUserDetailsManager.Instance.GetWasFBShareBtnActive())
                {
                    Neuron.CControlElement anElem = renderElement.ChildWithTag<Neuron.CControlElement>((uint)SCUISceneTags.kFBShareBtnTag, true);
                    anElem.renderElement.SetIsVisible(true);
                    MoveAnimBtn(true, true, (uint)SCUISceneTags.kFBShareBtnTag);
                    SCUserDetailsManager.Instance.SetWasFBShareBtnActive(false);
                }
            }            
        }
        public void CheckAndShowFBShareButton(bool inAnimate)
        {
        }
        /// <summary>
        /// Hides the receiver of the finished animation. Unlike the truck callbacks, it changes no
        /// SCUserDetailsManager flag.
        /// </summary>
        public void FBShareButtonHideAnimDidEnd(object inObject)
        {
            if (inObject != null)
            {
                ((Neuron.CAnimation)inObject).GetAnimationReceiver().SetIsVisible(false);
            }
        }
        /// <summary>
        /// true brings the social control to the front, and false resets its z order. In both
        /// branches the child tagged 4717 is brought to the front afterwards, so it stays above the
        /// social control either way.
        /// </summary>
        public void BringSocialButtonToFront(bool inState)
        {
            if (inState == true)
            {
                renderElement.ChildWithTag((uint)SCUISceneTags.kSocialControlButtonTag).BringToFront();
                renderElement.ChildWithTag(4717).BringToFront();
            }
            else
            {
                renderElement.ChildWithTag((uint)SCUISceneTags.kSocialControlButtonTag).ResetZOrder();
                renderElement.ChildWithTag(4717).BringToFront();
            }
        }
        /// <summary>
        /// Same switch as BringSocialButtonToFront, applied to the redesign button alone.
        /// </summary>
        public void BringRedesignButtonToFront(bool inState)
        {
            if (inState == true)
            {
                renderElement.ChildWithTag((uint)SCUISceneTags.kRedesignBtnTag).BringToFront();
            }
            else
            {
                renderElement.ChildWithTag((uint)SCUISceneTags.kRedesignBtnTag).ResetZOrder();
            }
        }
        /// <summary>
        /// Slides the social control, talk-to-us button, redesign button and rotate object back to
        /// their original positions. It runs when the social control is hidden, or when it has no
        /// animations and its origin differs from its original origin. A visible control that is
        /// already moving, or already in place, is left alone, so repeated calls don't stack moves.
        /// All four lookups are used without null checks.
        /// </summary>
        public void ShowSocialControlWithUIAnimation()
        {
            Neuron.CRenderElement rotateElement = renderElement.ChildWithTag((uint)SCUISceneTags.kRotateObjectTag);
            Neuron.CRenderElement socialControlElement = renderElement.ChildWithTag((uint)SCUISceneTags.kSocialControlButtonTag);
            Neuron.CRenderElement notificationNewUnlockElement = renderElement.ChildWithTag((uint)SCUISceneTags.kTalkToUsControlBtnTag);
            Neuron.CRenderElement redesignButtonElement = renderElement.ChildWithTag((uint)SCUISceneTags.kRedesignBtnTag);
            Neuron.CRect aFrame = socialControlElement.GetFrame();
            if (socialControlElement.IsVisible() == false || (socialControlElement.Animations().Count == 0 && Neuron.CGeometry.CPointEqualToPoint(aFrame.origin, socialControlElement.GetOriginalFrame().origin) == false))
            {
                // rotateObjPoint holds the redesign button's original origin. The rotate element's
                // own origin is in rotateObjectOriginalPoint.
                Neuron.CPoint rotateObjPoint = redesignButtonElement.GetOriginalFrame().origin;
                Neuron.CPoint socialCtrlBtnPoint = socialControlElement.GetOriginalFrame().origin;
                Neuron.CPoint notificationNewUnlockPoint = notificationNewUnlockElement.GetOriginalFrame().origin;
                Neuron.CPoint rotateObjectOriginalPoint = rotateElement.GetOriginalFrame().origin;
                // All four elements are made visible before their animations are added, so they
                // can be seen for the whole move.
                socialControlElement.SetIsVisible(true);
                redesignButtonElement.SetIsVisible(true);
                rotateElement.SetIsVisible(true);
                notificationNewUnlockElement.SetIsVisible(true);

                // Each element gets its own new 1.0 second CMoveAnimation toward its own original
                // origin. The anim variable is only reused as a holder, and each instance goes to
                // one element.
                Neuron.CMoveAnimation anim = new Neuron.CMoveAnimation();
                anim.Init(1.0f, rotateObjPoint);
                redesignButtonElement.AddAnimation(anim);
                anim = null;

                anim = new Neuron.CMoveAnimation();
                anim.Init(1.0f, socialCtrlBtnPoint);
                socialControlElement.AddAnimation(anim);
                anim = null;

                anim = new Neuron.CMoveAnimation();
                anim.Init(1.0f, notificationNewUnlockPoint);
                notificationNewUnlockElement.AddAnimation(anim);
                anim = null;

                anim = new Neuron.CMoveAnimation();
                anim.Init(1.0f, rotateObjectOriginalPoint);
                rotateElement.AddAnimation(anim);
                anim = null;
            }
        }
        /// <summary>
        /// Refreshes seller images only when the food truck scene exists and is visible. A hidden
        /// or closed scene is not updated.
        /// </summary>
        public void UpdateFoodTruckSceneFBImages()
        {
            SCFoodTruckScene foodTruckScene = renderElement.ChildWithTag <SCFoodTruckScene>((uint)SCUISceneTags.kFoodTruckSceneTag, false);
            if(foodTruckScene != null && foodTruckScene.renderElement.IsVisible())
            {
                foodTruckScene.UpdateSellerImages();
            }
        }
        /// <summary>
        /// Same rule as UpdateFoodTruckSceneFBImages, for purchaser images in the chef store scene.
        /// </summary>
        public void UpdateChefStoreSceneFBImages()
        {
            SCChefStoreScene chefStoreScene = renderElement.ChildWithTag<SCChefStoreScene>((uint)SCUISceneTags.kChefStoreSceneTag, false);
            if (chefStoreScene != null && chefStoreScene.renderElement.IsVisible())
            {
                chefStoreScene.UpdatePurchaserImages();
            }
        }
        public void UpdateOrderDeliveredSceneFBImages()
        {
            SCOrderDeliveredScene orderDeliveredScene = renderElement.ChildWithTag<SCOrderDeliveredScene>((uint)SCUISceneTags.kOrderDeliveredSceneTag, false);
            if (orderDeliveredScene != null && orderDeliveredScene.renderElement.IsVisible())
            {
            }
        }
        /// <summary>
        /// Passes the same flag for both arguments, so the buttons are shown or hidden together.
        /// </summary>
        public void ShowBottomRightButtonsForTutorials(bool inState)
        {
            ShowBottomRightButtons(inState, inState);
        }
        /// <summary>
        /// Returns true if the level-up share dialog or the cuisine intro dialog exists and is
        /// visible. No other dialog in this file counts. Both checks always run; for example,
        /// level-up hidden and cuisine intro visible gives true.
        /// </summary>
        public bool IsShowingAnyDialog()
        {
            bool doOnce = false;
            SCFBLevelUpShareDialog levelUpShareDialog = renderElement.ChildWithTag<SCFBLevelUpShareDialog>((uint)SCUISceneTags.kShowFacebookLevelUpDialogTag,false);
            if (levelUpShareDialog != null && levelUpShareDialog.renderElement.IsVisible()){
                doOnce = true;
            }

            SCCuisineIntroDialog cuisineIntroDialog = renderElement.ChildWithTag<SCCuisineIntroDialog>((uint)SCUISceneTags.kCuisineIntroDialogTag, false);
            if (cuisineIntroDialog != null && cuisineIntroDialog.renderElement.IsVisible())
            {
                doOnce = true;
            }

            return doOnce; 
        }
        /// <summary>
        /// Forwarded only when the catering order scene exists and is visible; otherwise the call
        /// is dropped. ExtendCateringEventTime and CancelCateringOrderEvent follow the same rule.
        /// </summary>
        public void CloseCateringUISceneForEventCompletion()
        {
            SCCateringOrderScene anElem = renderElement.ChildWithTag<SCCateringOrderScene>((uint)SCUISceneTags.kCateringOrderSceneTag, false);
            if (anElem != null && anElem.renderElement.IsVisible())
            {
                anElem.CateringEventCompletedSuccessfully();
            }
        }
        /// <summary>
        /// Dropped, like the completion call, when the catering scene is closed or hidden.
        /// </summary>
        public void ExtendCateringEventTime()
        {
            SCCateringOrderScene anElem = renderElement.ChildWithTag<SCCateringOrderScene>((uint)SCUISceneTags.kCateringOrderSceneTag, false);
            if (anElem != null && anElem.renderElement.IsVisible())
            {
                anElem.ExtendCateringEventDuration();
            }
        }
        /// <summary>
        /// A cancel request made with the catering scene hidden has no effect here.
        /// </summary>
        public void CancelCateringOrderEvent()
        {
            SCCateringOrderScene anElem = renderElement.ChildWithTag<SCCateringOrderScene>((uint)SCUISceneTags.kCateringOrderSceneTag, false);
            if (anElem != null && anElem.renderElement.IsVisible())
            {
                anElem.CancelCateringEvent();
            }
        }
        /// <summary>
        /// The purchase is started only while the in-app purchase scene exists and is visible. The
        /// three methods after this one apply the same check before forwarding.
        /// </summary>
        public void PurchaseGoodyPack()
        {
            SCInAppPurchaseScene inAppPurchaseScene = renderElement.ChildWithTag<SCInAppPurchaseScene>((uint)SCUISceneTags.kInAppPurchaseSceneTag, false);
            if (inAppPurchaseScene != null && inAppPurchaseScene.renderElement.IsVisible())
            {
                inAppPurchaseScene.BuyGoodyPack();
            }
        }
        /// <summary>
        /// Same visibility check as PurchaseGoodyPack, for the chef hats pack.
        /// </summary>
        public void PurchaseChefHatsPack()
        {
            SCInAppPurchaseScene inAppPurchaseScene = renderElement.ChildWithTag<SCInAppPurchaseScene>((uint)SCUISceneTags.kInAppPurchaseSceneTag, false);
            if (inAppPurchaseScene != null && inAppPurchaseScene.renderElement.IsVisible())
            {
                inAppPurchaseScene.BuyChefHatsPack();
            }
        }
        /// <summary>
        /// The animation is skipped when the purchase scene is hidden.
        /// </summary>
        public void ShowGoodyPackPurchaseAnimation()
        {
            SCInAppPurchaseScene inAppPurchaseScene = renderElement.ChildWithTag<SCInAppPurchaseScene>((uint)SCUISceneTags.kInAppPurchaseSceneTag, false);
            if (inAppPurchaseScene != null && inAppPurchaseScene.renderElement.IsVisible())
            {
                inAppPurchaseScene.ShowGoodyPurchaseAnimation();
            }
        }
        /// <summary>
        /// Same rule as ShowGoodyPackPurchaseAnimation, for chef hats.
        /// </summary>
        public void ShowChefHatsPurchaseAnimation()
        {
            SCInAppPurchaseScene inAppPurchaseScene = renderElement.ChildWithTag<SCInAppPurchaseScene>((uint)SCUISceneTags.kInAppPurchaseSceneTag, false);
            if (inAppPurchaseScene != null && inAppPurchaseScene.renderElement.IsVisible())
            {
                inAppPurchaseScene.ShowChefHatsPurchaseAnimation();
            }
        }
        /// <summary>
        /// Shows the login dialog only if Facebook is enabled, the user is not logged in, and the
        /// first-help-request alert flag is not yet set. Both inner branches set that flag, so once
        /// Facebook is enabled it is set on the first call whether or not the dialog appeared. A
        /// user who is logged in at that moment will never see this dialog afterwards. With
        /// Facebook disabled, nothing changes and the dialog can still appear later.
        /// </summary>
        public void CheckAndShowFacebookLoginDialogForFirstHelpReq()
        {
            if (SCGameStateManager.Instance.IsFacebookEnabled())
            {
                if (!SCUserDetailsManager.Instance.GetIsLoggedInToFB() && !SCUserDetailsManager.Instance.GetHasShownFBLoginAlertForFstHelpReq())
                {
                    ShowFacebookLoginDialogForFirstHelpReq();
                    // The flag is set after the show call, so a repeat call cannot show the dialog
                    // a second time.
                    SCUserDetailsManager.Instance.SetHasShownFBLoginAlertForFstHelpReq(true);
                }
                else if (!SCUserDetailsManager.Instance.GetHasShownFBLoginAlertForFstHelpReq())
                {
                    SCUserDetailsManager.Instance.SetHasShownFBLoginAlertForFstHelpReq(true);
                }
            }
            
        }
        /// <summary>
        /// Removes the truck info only when the completion dialog exists and is visible.
        /// </summary>
        public void CloseCateringCompletionDialog()
        {
            //Find the dialog
            SCCateringOrderCompletionDialog anElem = renderElement.ChildWithTag<SCCateringOrderCompletionDialog>((uint)SCUISceneTags.kCateringOrderCompletedDialog, false);
            if (anElem != null && anElem.renderElement.IsVisible())
            {
                anElem.RemoveTruckInfo();
            }
        }
        /// <summary>
        /// The bottom panel animation starts only if the staffs scene is present and visible.
        /// </summary>
        public void ShowStaffsSceneBottomPanel()
        {
            //Find the staffs scene
            SCStaffsScene anElem = renderElement.ChildWithTag<SCStaffsScene>((uint)SCUISceneTags.kStaffsSceneTag, false);
            if (anElem != null && anElem.renderElement.IsVisible())
            {
                anElem.ShowBottomPanelWithAnimation();
            }
        }
        /// <summary>
        /// The video ad check is skipped unless the ingredients scene exists and is visible.
        /// </summary>
        public void CheckAndShowIngredientSceneVideoAd()
        {
            //Find ingredient scene
            SCIngredientsScene anElem = renderElement.ChildWithTag<SCIngredientsScene>((uint)SCUISceneTags.kIngredientsSceneTag, false);
            if (anElem != null && anElem.renderElement.IsVisible())
            {
                anElem.CheckForVideoAd();
            }
		}
        /// <summary>
        /// Shows the unread count on the talk-to-us button, creating the count plate the first time
        /// and finding it by tag afterwards. Nothing happens if the button is missing. A count
        /// above zero makes the plate visible with the number, and zero or a negative count hides
        /// it; for example, 3 shows "3" and 0 hides the plate.
        /// </summary>
        public void ShowTalkTousUnreadCountOverIcon(int unReadCount)
        {
            //Find the talk to us button
            Neuron.CControlElement talkToUsBtn = renderElement.ChildWithTag<Neuron.CControlElement>((uint)SCUISceneTags.kTalkToUsControlBtnTag, false);
            if (talkToUsBtn != null)
            {
                //Find the count plate underneath the button
                Neuron.CRenderElement countPlate = talkToUsBtn.renderElement.ChildWithTag((uint)SCUISceneTags.kTalkToUsAttendedMsgCountTag, false);
                if (countPlate == null)
                {
                    // Touches would otherwise only be valid inside the parent rect
                    talkToUsBtn.renderElement.SetTouchRectCanBeOffset();

                    //Create the plate since there is none yet
                    countPlate = SCSchemaManager.Instance.LoadScenePrefab("main_ui/notification_new_unlock", "StoreScenes", null, HandleTouchEndEvent);
                    // The prefab's graphics are cleared and its colour set to clear, so only its
                    // text child is seen. The plate is 24 by 24, with its origin offset -30 on y
                    // from the button.
                    countPlate.ClearGraphics();
                    countPlate.SetFrame(Neuron.CGeometry.CRectMake(0f, -30f, 24f, 24f), false);
                    // The tag is set before AddChild so the next call finds this plate instead of
                    // creating another.
                    countPlate.SetTag((uint)SCUISceneTags.kTalkToUsAttendedMsgCountTag);
                    talkToUsBtn.renderElement.AddChild(countPlate, false);
                    countPlate.SetColor(SCDefaults.SC_CLEAR_COLOR);

                    // The text starts at "0" and gets the "unlck_noitif_count" text config, so it
                    // is styled before the real count is written below.
                    Neuron.CTextImageElement initialCountText = countPlate.ChildWithTag<Neuron.CTextImageElement>((uint)SCUISceneTags.kUnlockItemsCountTag, true);
                    initialCountText.SetText("0");
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(initialCountText, "unlck_noitif_count");

                    countPlate.Release();
                }

                //Show the count only when there are unread messages
                if (countPlate != null)
                {
                    if (unReadCount > 0)
                    {
                        countPlate.SetIsVisible(true);
                        Neuron.CTextImageElement countText = countPlate.ChildWithTag<Neuron.CTextImageElement>((uint)SCUISceneTags.kUnlockItemsCountTag, true);
                        // "%d" writes the count as a plain decimal integer, as in "12".
                        countText.SetText(Neuron.CUtilities.CStringWithFormat("%d", unReadCount));
                    }
                    else
                    {
                        countPlate.SetIsVisible(false);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns true and schedules the gift dialog 0.5 seconds later when the configured gift
        /// amount is above zero, the PlayerPrefs key "ShowAndroidGiftDialog" is absent, and
        /// tutorial step 1000 is not completed. This method does not write that key, so it keeps
        /// returning true on each call until the key is set. The return value tells the caller a
        /// dialog is on its way.
        /// </summary>
        public bool ShowAndroidGiftDialog()
        {
            bool doOnce = false;
            int amt = SCGameVariablesConfigManager.Instance().GetAndroidUserGift();
            if(amt > 0 && !PlayerPrefs.HasKey("ShowAndroidGiftDialog") && !SCTutorialManager.Instance().IsTutorialStepCompleted(1000))
            {
                doOnce = true;
                Neuron.CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(displayAndroidGiftDialog, this, 0.5f);
            }
            return doOnce;
        }
        /// <summary>
        /// Runs after the delay and checks the tag again, so two calls scheduled close together
        /// still load only one dialog.
        /// </summary>
        private void displayAndroidGiftDialog()
        {
            
            SCAndroidGiftDialog aElem = renderElement.ChildWithTag<SCAndroidGiftDialog>((uint)SCUISceneTags.kAndroidGiftDialogTag, false);
            if (aElem == null)
            {
                //load the dialog
                SCAndroidGiftDialog alert = SCDialogManager.Instance.LoadDialogFor<SCAndroidGiftDialog>("main_ui/a_gift_for_you_droid", 30, null, HandleTouchEndEvent);
                // The same value, 30, is passed to LoadDialogFor and, as an unsigned value, to
                // SetupAndShowDialog. Every dialog in this file passes a matching pair like this.
                SCDialogManager.Instance.SetupAndShowDialog(alert.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kAndroidGiftDialogTag,
                    30u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                // The dialog is now a tagged child of renderElement, so the local reference is
                // released, and later access goes through ChildWithTag.
                alert.renderElement.Release();
            }
        }

        /// <summary>
        /// When an overlay is already showing, the new message is dropped rather than replacing the
        /// old one. A new overlay is set up and shown first, and only then given its text.
        /// </summary>
        public void ShowOverlayMessage(string inMessage)
        {
            SCOverlayMessage aElem = renderElement.ChildWithTag<SCOverlayMessage>((uint)SCUISceneTags.kOverlayMessageTag, false);
            if (aElem == null)
            {
                //load the dialog
                aElem = SCDialogManager.Instance.LoadDialogFor<SCOverlayMessage>("main_ui/collectable", 100, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kOverlayMessageTag,
                    100u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                aElem.InitWithOverlayMessage(inMessage, false, 3.0f);
                aElem.renderElement.Release();
            }
        }
        /// <summary>
        /// Closes the overlay through its dialogScene whenever it exists, whether visible or not.
        /// </summary>
        public void HideOverlayMessage()
        {
            SCOverlayMessage aElem = renderElement.ChildWithTag<SCOverlayMessage>((uint)SCUISceneTags.kOverlayMessageTag, false);
            if(aElem != null)
            {
                aElem.dialogScene.CloseDialog();
            }
        }
        /// <summary>
        /// Opens the collect dialog when any one of coins, cash or goodies bought in-app is
        /// positive. For example, 0 coins, 5 cash and 0 goodies opens it, and all zeros does
        /// nothing.
        /// </summary>
        public void CheckAndShowInAppCollectDialog()
        {
            int coins = SCUserDetailsManager.Instance.GetInAppPurchasedCoins();
            int cash = SCUserDetailsManager.Instance.GetInAppPurchasedCash();
            int goodies = SCUserDetailsManager.Instance.GetInAppPurchasedGoodies();
            if(coins > 0 || cash > 0 || goodies > 0)
            {
                ShowInAppCollectDialog();
            }
        }
        /// <summary>
        /// Loads the collect dialog only if none is present. There is no re-show branch, so an
        /// existing but hidden instance stays hidden.
        /// </summary>
        public void ShowInAppCollectDialog()
        {
            //Check if exists
            SCInAppCollectDialog aElem = renderElement.ChildWithTag<SCInAppCollectDialog>((uint)SCUISceneTags.kInAppCollectDialog, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCInAppCollectDialog>("main_ui/collect_reward", 100, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kInAppCollectDialog, 100u,
                    SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

                aElem.renderElement.Release();
            }
        }

        /// <summary>
        /// Only after terrain group 35 is unlocked. It generates the event first, then schedules
        /// the reward collection tutorial check on the community event manager 10 seconds later.
        /// </summary>
        public void CheckAndShowCommunityTruckEvent()
        {
			if (SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(35))
			{
				SCCommunityEventManager.Instance().CheckAndGenerateEvent();
				Neuron.CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(SCCommunityEventManager.Instance().CheckAndShowRewardCollectionTutorial, SCCommunityEventManager.Instance(), 10.0f);
			}
            
        }

        /// <summary>
        /// Loads the calendar once; later calls make the existing instance visible again. The timer
        /// tap event is sent only on the load path, so re-showing a hidden calendar sends nothing.
        /// </summary>
        public void ShowDailyCalendarScene()
        {
            SCDailyCalendarScene aElem = renderElement.ChildWithTag<SCDailyCalendarScene>((uint)SCUISceneTags.kDailyCalendarSceneTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalendarScene>("main_ui/daily_calendar_scene", 75, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarSceneTag, 75u,
                    SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                SCEventManager.Instance.SendDailyCalendarEventTimerTapEvent();
                aElem.renderElement.Release();
            }else
            {
                aElem.renderElement.SetIsVisible(true);
            }
        }

        /// <summary>
        /// Same load-or-re-show pattern as ShowDailyCalendarScene, with no event sent.
        /// </summary>
        public void ShowDailyCalendarCmngSoonScene()
        {
            SCDailyCalendarComingSoonDialog aElem = renderElement.ChildWithTag<SCDailyCalendarComingSoonDialog>((uint)SCUISceneTags.kDailyCalendarCmngSoonSceneTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalendarComingSoonDialog>("main_ui/chef_challenge_coming_soon_dialog", 40, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarCmngSoonSceneTag,
                    40u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                aElem.renderElement.Release();
            }else
            {
                aElem.renderElement.SetIsVisible(true);
            }
        }

        /// <summary>
        /// Closes the calendar only if it is visible. A hidden instance stays a child and will be
        /// re-shown by ShowDailyCalendarScene.
        /// </summary>
        public void CloseDailyCalendarScene()
        {
            SCDailyCalendarScene aElem = renderElement.ChildWithTag<SCDailyCalendarScene>((uint)SCUISceneTags.kDailyCalendarSceneTag, false);
            if (aElem != null && aElem.renderElement.IsVisible())
            {
                aElem.dialogScene.CloseDialog();
            }
        }

        /// <summary>
        /// This dialog is closed through its own CloseDialog, not through a dialogScene member.
        /// </summary>
        public void CloseDailyCalendarCmngSoonScene()
        {
            SCDailyCalendarComingSoonDialog aElem = renderElement.ChildWithTag<SCDailyCalendarComingSoonDialog>((uint)SCUISceneTags.kDailyCalendarCmngSoonSceneTag, false);
            if (aElem != null && aElem.renderElement.IsVisible())
            {
                aElem.CloseDialog();
            }
        }

        /// <summary>
        /// Refreshes whenever the scene exists, even while it is hidden, so it is current when
        /// re-shown.
        /// </summary>
        public void RefreshDailyCalendarScene()
        {
            SCDailyCalendarScene aElem = renderElement.ChildWithTag<SCDailyCalendarScene>((uint)SCUISceneTags.kDailyCalendarSceneTag, false);
            if (aElem != null)
            {
                aElem.RefreshDailyCalendarScene();
            }
        }

        /// <summary>
        /// Loads or re-shows the dialog, then sets its show animation to 0.2 seconds on both paths.
        /// The custom dimension is set to true here and to false by the failure dialog, so it holds
        /// the result of whichever dialog was shown last.
        /// </summary>
        public void ShowDailyCalendarEventCompletedDialog()
        {
            SCDailyCalendarEventCompletedDialog aElem = renderElement.ChildWithTag<SCDailyCalendarEventCompletedDialog>((uint)SCUISceneTags.kDailyCalendarEventCompletedDialogTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalendarEventCompletedDialog>("main_ui/daily_calendar_event_complete", 40, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarEventCompletedDialogTag,
                    40u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                aElem.renderElement.Release();
            }else
            {
                aElem.renderElement.SetIsVisible(true);
            }
            aElem.dialogScene.SetShowAnimDuration(0.2f);
            SCEventManager.Instance.SetDailyCalendarEventCompletedCustomDimension(true);
        }

        /// <summary>
        /// Failure counterpart of ShowDailyCalendarEventCompletedDialog, with the same 0.2 second
        /// show duration and the dimension set to false.
        /// </summary>
        public void ShowSCDailyCalendarEventFailureDialog()
        {
            SCDailyCalendarEventFailureDialog aElem = renderElement.ChildWithTag<SCDailyCalendarEventFailureDialog>((uint)SCUISceneTags.kDailyCalendarEventFailureDialogTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalendarEventFailureDialog>("main_ui/daily_calendar_better_luck_next_time", 
                    75, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarEventFailureDialogTag,
                    75u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                aElem.renderElement.Release();
            }else
            {
                aElem.renderElement.SetIsVisible(true);
            }
            aElem.dialogScene.SetShowAnimDuration(0.2f);
            SCEventManager.Instance.SetDailyCalendarEventCompletedCustomDimension(false);
        }

        /// <summary>
        /// Loads the redeem scene on the first call and re-shows the existing one otherwise.
        /// shouldAnimate is read only on the load path, so it has no effect on a re-show.
        /// </summary>
        public void ShowDlyCalRewardRedeemScene(bool shouldAnimate = true)
        {
            SCDailyCalendarRedeemRewardScene aElem = renderElement.ChildWithTag<SCDailyCalendarRedeemRewardScene>((uint)SCUISceneTags.kDailyCalendarRedeemRewardSceneTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalendarRedeemRewardScene>("main_ui/daily_calendar_redeem_reward", 77, null, HandleTouchEndEvent);
                if (shouldAnimate)
                {
                    SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarRedeemRewardSceneTag,
                    77u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                }else
                {
                    SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarRedeemRewardSceneTag,
                    77u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                }
                
                aElem.renderElement.Release();
            }else
            {
                aElem.renderElement.SetIsVisible(true);
            }
        }

        /// <summary>
        /// True only when the brief scene exists and is visible; a hidden instance counts as not
        /// showing.
        /// </summary>
        public bool IsShowingDailyCalendarBriefScene()
        {
            bool doOnce = false;
            SCDailyCalendarBriefScene aElem = renderElement.ChildWithTag<SCDailyCalendarBriefScene>((uint)SCUISceneTags.kDailyCalendarBriefSceneTag, false);
            if (aElem != null && aElem.renderElement.IsVisible())
            {
                doOnce = true;
            }

            return doOnce;
        }

        /// <summary>
        /// Load-or-re-show, then a 0.2 second show duration on both paths, as in the goal completed
        /// scene below.
        /// </summary>
        public void ShowDailyCalendarBriefScene()
        {
            SCDailyCalendarBriefScene aElem = renderElement.ChildWithTag<SCDailyCalendarBriefScene>((uint)SCUISceneTags.kDailyCalendarBriefSceneTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalendarBriefScene>("main_ui/daily_calendar_brief", 75, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarBriefSceneTag,
                    75u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                aElem.renderElement.Release();
            }else
            {
                aElem.renderElement.SetIsVisible(true);
            }
            aElem.dialogScene.SetShowAnimDuration(0.2f);
        }

        /// <summary>
        /// The 0.2 second duration is applied after either path, so a re-shown scene also gets it.
        /// </summary>
        public void ShowDailyCalendarGoalCompletedScene()
        {
            SCDailyCalendarGoalCompletedScene aElem = renderElement.ChildWithTag<SCDailyCalendarGoalCompletedScene>((uint)SCUISceneTags.kDailyCalendarGoalCompletedSceneTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalendarGoalCompletedScene>("main_ui/daily_calendar_congrats", 40, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarGoalCompletedSceneTag,
                    40u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                aElem.renderElement.Release();
            }else
            {
                aElem.renderElement.SetIsVisible(true);
            }
            aElem.dialogScene.SetShowAnimDuration(0.2f);
        }
        /// <summary>
        /// Loads the goal scene only if none exists, with no re-show branch. With inShouldAnimate
        /// true it passes 1 instead of 0 as the eighth SetupAndShowDialog argument and sets a 0.2
        /// second show duration. With false it passes 0 and leaves the duration unchanged.
        /// </summary>
        public void ShowDailyCalendarGoalScene(bool inShouldAnimate = true)
        {
            SCDailyCalenderGoalScene aElem = renderElement.ChildWithTag<SCDailyCalenderGoalScene>((uint)SCUISceneTags.kDailyCalendarGoalSceneTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalenderGoalScene>("main_ui/daily_calendar_goal_scene", 77, null, HandleTouchEndEvent);
                if (inShouldAnimate)
                {
                    SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarGoalSceneTag,
                    77u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0);
                    aElem.dialogScene.SetShowAnimDuration(0.2f);
                }else
                {
                    SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarGoalSceneTag,
                    77u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                }
                aElem.renderElement.Release();
            }
        }

        /// <summary>
        /// Standard load-or-re-show for the crop reward dialog.
        /// </summary>
        public void ShowDailyCalendarRedeemCropRewardDialog()
        {
            SCDailyCalendarRedeemCropRewardDialog aElem = renderElement.ChildWithTag<SCDailyCalendarRedeemCropRewardDialog>((uint)SCUISceneTags.kDailyCalendarRedeemCropRewardDialogTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalendarRedeemCropRewardDialog>("main_ui/daily_calendar_redeem_crop_complete", 75, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarRedeemCropRewardDialogTag,
                    75u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                aElem.renderElement.Release();
            }else
            {
                aElem.renderElement.SetIsVisible(true);
            }
        }

        /// <summary>
        /// Load-or-re-show; DailyCalendarEventRewardCollectionEnded also reaches this method.
        /// </summary>
        public void ShowDailyCalendarShareYourSuccessDialog()
        {
            SCDailyCalendarShareYourSuccessDialog aElem = renderElement.ChildWithTag<SCDailyCalendarShareYourSuccessDialog>((uint)SCUISceneTags.kDailyCalendarShareYourSuccessDialogTag, false);
            if (aElem == null)
            {
                aElem = SCDialogManager.Instance.LoadDialogFor<SCDailyCalendarShareYourSuccessDialog>("main_ui/daily_calendar_share_your_success", 40, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(aElem.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kDailyCalendarShareYourSuccessDialogTag,
                    40u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                aElem.renderElement.Release();
            }else
            {
                aElem.renderElement.SetIsVisible(true);
            }
        }
        /// <summary>
        /// Has no existing-dialog check, so each call loads and shows a new gift dialog. The reward
        /// info is set before SetupAndShowDialog, so it is in place when the dialog appears.
        /// </summary>
        public void ShowChristmasGiftDialog(SCRewardInfo inRewardInfo)
        {
            //load the dialog
            SCSpecialRewardClaimDialog alert = SCDialogManager.Instance.LoadDialogFor<SCSpecialRewardClaimDialog>("main_ui/a_gift_for_you_christmas", 30, null, HandleTouchEndEvent);
            alert.SetRewardInfo(inRewardInfo);
            SCDialogManager.Instance.SetupAndShowDialog(alert.dialogScene, renderScene, renderElement, (uint)SCUISceneTags.kChristmasGiftTag,
                30u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, SCSceneController.SC_SCENE_TAG_2);
            alert.renderElement.Release();

        }

        /// <summary>
        /// Callback whose argument is ignored; it only opens the share-your-success dialog.
        /// </summary>
        public void DailyCalendarEventRewardCollectionEnded(object inObject)
        {
            ShowDailyCalendarShareYourSuccessDialog();
        }

        /// <summary>
        /// Hides the calendar's dialog background whenever the calendar exists, visible or not.
        /// </summary>
        public void HideDailyCalendarSceneFadeBg()
        {
            SCDailyCalendarScene aElem = renderElement.ChildWithTag<SCDailyCalendarScene>((uint)SCUISceneTags.kDailyCalendarSceneTag, false);
            if(aElem != null)
            {
                aElem.ShowDialogBg(false);
            }
        }

        /// <summary>
        /// Closes the calendar, goal and redeem scenes, each one independently and only if it is
        /// visible. A missing or hidden scene does not stop the others from closing. The redeem
        /// scene is closed through its own CloseDialog.
        /// </summary>
        public void CloseAllDailyCalendarMainScenes()
        {
            SCDailyCalendarScene aElem = renderElement.ChildWithTag<SCDailyCalendarScene>((uint)SCUISceneTags.kDailyCalendarSceneTag, false);
            if (aElem != null && aElem.renderElement.IsVisible())
            {
                aElem.dialogScene.CloseDialog();
            }
            SCDailyCalenderGoalScene aElem1 = renderElement.ChildWithTag<SCDailyCalenderGoalScene>((uint)SCUISceneTags.kDailyCalendarGoalSceneTag, false);
            if (aElem1 != null && aElem1.renderElement.IsVisible())
            {
                aElem1.dialogScene.CloseDialog();
            }
            SCDailyCalendarRedeemRewardScene aElem2 = renderElement.ChildWithTag<SCDailyCalendarRedeemRewardScene>((uint)SCUISceneTags.kDailyCalendarRedeemRewardSceneTag, false);
            if (aElem2 != null && aElem2.renderElement.IsVisible())
            {
                aElem2.CloseDialog();
            }
        }

        /// <summary>
        /// Uses CloseDialogForcefully, and only when the goal completed scene exists and is
        /// visible.
        /// </summary>
        public void CloseAllDailyCalendarGoalCompletedScene()
        {
            SCDailyCalendarGoalCompletedScene aElem = renderElement.ChildWithTag<SCDailyCalendarGoalCompletedScene>((uint)SCUISceneTags.kDailyCalendarGoalCompletedSceneTag, false);
            if (aElem != null && aElem.renderElement.IsVisible())
            {
                aElem.CloseDialogForcefully();
            }
        }
    }
}
