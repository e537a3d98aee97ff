/*
 * Keeps the restaurant screen's two selectors, the UI mode (mUIMode with mUIModeAddNewType and
 * mUIModeRearrangeType) and the UI state (mUIState), in step with which controls are visible.
 * ShowUIMode and ShowUIState each save the old value, call the matching Hide method while the old
 * value is still set, store the new value, and then call the matching Update method, which
 * dispatches to a Show method. Placement, cancel and store handlers branch on the current mode and
 * add-new or rearrange type, and send walls and floors to the replacement calls on
 * SCUserInterfaceManager while other objects go through ObjectPlacementDone or
 * ObjectPlacementCancel. Visiting another restaurant writes the friend type, name and chef id to
 * SCUserStateManager, switches to the other-restaurant mode, and then asks the manager to load
 * that scene. Menu-bar controls read the shared mIsMenuBarVisible flag to choose which of the
 * paired show and hide buttons appear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Neuron;
using UnityEngine;
using StarChef;
using TapjoyUnity;

namespace StarChef
{
    public partial class SCUserInterfaceScene : MonoBehaviour
    {
        public void ChangeGameMusic()
        {
        }


        /// <summary>
        /// Confirms the object being placed, and the current mode picks the path. In add-new mode,
        /// base and special walls or floors go to the manager's replacement confirm, other types go
        /// through ObjectPlacementDone, and star-up goals are refreshed after every add-new path.
        /// In rearrange mode, special walls and floors bring back the redesign UI, confirm through
        /// the manager and hide the placement button, and other types use ObjectPlacementDone.
        /// Upgrade mode always uses ObjectPlacementDone. Any other mode does nothing.
        /// </summary>
        public void PlaceObject()
        {
            if (mUIMode == SCUserInterfaceMode.eUIModeAddNew)
            {
                if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseWall ||
                    mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialWall)
                {
                    SCUserInterfaceManager.Instance().ConfirmWallReplacement();
                }
                else if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseFloor ||
                         mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialFloor)
                {
                    SCUserInterfaceManager.Instance().ConfirmFloorReplacement();
                }
                else
                {
                    ObjectPlacementDone();
                }
                SCUserDetailsManager.Instance.UpdatedStarUpGoals();
            }
            else if (mUIMode == SCUserInterfaceMode.eUIModeRearrange)
            {
                if (mUIModeRearrangeType == SCUIModeRearrangeType.eUIRearrangeSpecialWall)
                {
                    // The redesign UI is shown before the confirm call, and
                    // RemoveObjectPlacementScene in rearrange mode only hides the placement
                    // button, so the screen stays in rearrange mode afterwards.
                    ShowRedesignSceneUI(true);
                    SCUserInterfaceManager.Instance().ConfirmRearrangedWall();
                    RemoveObjectPlacementScene();
                }
                else if (mUIModeRearrangeType == SCUIModeRearrangeType.eUIRearrangeSpecialFloor)
                {
                    ShowRedesignSceneUI(true);
                    SCUserInterfaceManager.Instance().ConfirmRearrangedFloor();
                    RemoveObjectPlacementScene();
                }
                else
                {
                    ObjectPlacementDone();
                }
            }
            else if (mUIMode == SCUserInterfaceMode.eUIModeUpgrade)
            {
                ObjectPlacementDone();
            }
        }
        
        //Notification from neuron -------------------
        public void BuyButtonTappedForConfirmingPlacement(object inObject)
        {
            // The tap only confirms placement while the buy or put-back button is present and
            // visible, so a notification that arrives while the button is hidden is ignored.
            var buyPutBackBtn = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagBuyPutBackButton);

            if (buyPutBackBtn != null && buyPutBackBtn.IsVisible())
                PlaceObject();
        }
        
        
        /// <summary>
        /// Mirrors PlaceObject but throws the pending change away. Wall and floor replacements hide
        /// the placement button before the manager cancels them. In rearrange mode the redesign UI
        /// is restored for every rearrange type before branching, unlike PlaceObject, where only
        /// the special wall and floor paths restore it directly.
        /// </summary>
        public void CancelObjectPlacement()
        {
            if (mUIMode == SCUserInterfaceMode.eUIModeAddNew)
            {
                if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseWall ||
                    mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialWall)
                {
                    HideGameObjectPlacementButton();
                    SCUserInterfaceManager.Instance().CancelWallReplacement();
                }
                else if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseFloor ||
                         mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialFloor)
                {
                    HideGameObjectPlacementButton();
                    SCUserInterfaceManager.Instance().CancelFloorReplacement();
                }
                else
                {
                    // Cancels through the manager and then leaves add-new mode for game play
                    // through RemoveObjectPlacementScene.
                    ObjectPlacementCancel();
                }
            }
            else if (mUIMode == SCUserInterfaceMode.eUIModeRearrange)
            {
                ShowRedesignSceneUI(true);
                if (mUIModeRearrangeType == SCUIModeRearrangeType.eUIRearrangeSpecialWall)
                {
                    SCUserInterfaceManager.Instance().CancelRearrangedWall();
                    RemoveObjectPlacementScene();
                }
                else if (mUIModeRearrangeType == SCUIModeRearrangeType.eUIRearrangeSpecialFloor)
                {
                    SCUserInterfaceManager.Instance().CancelRearrangedFloor();
                    RemoveObjectPlacementScene();
                }
                else
                {
                    // In rearrange mode this cancel only hides the placement button and keeps the
                    // mode.
                    ObjectPlacementCancel();
                }
            
            }
            else if (mUIMode == SCUserInterfaceMode.eUIModeUpgrade)
            {
                ObjectPlacementCancel();
            }
        }
        
        //Notification from neuron -------------------
        public void StoreSelectedObject(object inObject)
        {
            // The manager stores the object first, and then the UI is trimmed. In add-new mode,
            // wall decoratives, pillars and special walls or floors keep the placement button
            // (both empty branches). Every other add-new type hides it, and any mode other than
            // add-new hides the redesign control instead.
            SCUserInterfaceManager.Instance().StoreObject();
            
            if (mUIMode == SCUserInterfaceMode.eUIModeAddNew)
            {
                if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewWallDecorative ||
                    mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewPillar) {}
                else if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialWall ||
                         mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialFloor) {}
                else
                    HideGameObjectPlacementButton();
            }
            else
                HideRedesignControl();
        }

        //Notification from neuron -------------------
        public void FlipSelectedObject()
        {
            SCUserInterfaceManager.Instance().FlipObject();
        }
        

        /// <summary>
        /// The current user scene is set to self first, because ShowSettingsSceneControl ends in
        /// UpdateSocialNotifIcon, which only shows the social request icon while the current scene
        /// is self.
        /// </summary>
        public void ShowGameScene()
        {
            SCUserSceneManager.Instance().SetCurrentUserScene(SCUserSceneTag.eSCUserSceneSelf);
            ShowGameSceneUI(true);

            ShowSettingsSceneControl(true);
            
            SCUserInterfaceManager.Instance().ShowGameScene();
        }
        
        /// <summary>
        /// Hides only the game UI and settings controls and leaves the user scene as it is.
        /// </summary>
        public void HideGameScene()
        {
            ShowGameSceneUI(false);
            ShowSettingsSceneControl(false);
        }
        
        /// <summary>
        /// Shows the redesign controls before asking the manager to switch its own scene to
        /// redesign.
        /// </summary>
        public void ShowRedesignScene()
        {
            ShowRedesignSceneUI(true);
            
            switch (mUIModeRearrangeType)
            {
                case SCUIModeRearrangeType.eUIRearrangeStation:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeDecorative:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeSpecialFloor:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeWallDecorative:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeSoil:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeSeed:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeTree:
                    break;
                default:
                    break;
            }
            
            SCUserInterfaceManager.Instance().ShowRedesignScene();
        }
        
        /// <summary>
        /// Only hides the redesign controls and makes no call to the manager.
        /// </summary>
        public void HideRedesignScene()
        {
            ShowRedesignSceneUI(false);
            
            switch (mUIModeRearrangeType)
            {
                case SCUIModeRearrangeType.eUIRearrangeStation:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeDecorative:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeSpecialFloor:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeWallDecorative:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeSoil:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeSeed:
                    break;
                case SCUIModeRearrangeType.eUIRearrangeTree:
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Chooses placement controls from the add-new type, also for upgrade mode, which shares
        /// this path. Walls and floors get both the basic decorative done control and the placement
        /// button, seeds get only the done control, the other listed types get only the placement
        /// button, and an unlisted type changes nothing.
        /// </summary>
        public void ShowObjectPlacementScene()
        {
            switch (mUIModeAddNewType)
            {
                case SCUIModeAddNewType.eUIAddNewStation:
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewDecorative:
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewBaseWall:
                    // ShowBasicDecorativePlacementScene also hides the game UI and settings
                    // controls, and HideObjectPlacementScene does not show them again; they come
                    // back when ShowUIMode switches to game play and ShowGameScene runs.
                    ShowBasicDecorativePlacementScene();
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewSpecialWall:
                    ShowBasicDecorativePlacementScene();
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewBaseFloor:
                    ShowBasicDecorativePlacementScene();
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewSpecialFloor:
                    ShowBasicDecorativePlacementScene();
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewWallDecorative:
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewPillar:
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewSoil:
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewSeed:
                    ShowBasicDecorativePlacementScene();
                    break;
                case SCUIModeAddNewType.eUIAddNewTree:
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewChef:
                    ShowGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewWaiter:
                    ShowGameObjectPlacementButton();
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Reverses ShowObjectPlacementScene case by case: wherever that method showed the done
        /// control or the placement button, this one hides the same control, and seeds only hide
        /// the done control.
        /// </summary>
        public void HideObjectPlacementScene()
        {
            switch (mUIModeAddNewType)
            {
                case SCUIModeAddNewType.eUIAddNewStation:
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewDecorative:
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewBaseWall:
                    ShowBasicDecorativeDone(false);
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewSpecialWall:
                    ShowBasicDecorativeDone(false);
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewBaseFloor:
                    ShowBasicDecorativeDone(false);
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewSpecialFloor:
                    ShowBasicDecorativeDone(false);
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewWallDecorative:
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewPillar:
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewSoil:
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewSeed:
                    ShowBasicDecorativeDone(false);
                    break;
                case SCUIModeAddNewType.eUIAddNewTree:
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewChef:
                    HideGameObjectPlacementButton();
                    break;
                case SCUIModeAddNewType.eUIAddNewWaiter:
                    HideGameObjectPlacementButton();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Swaps the neighbour HUD in and the top menu out for another player's restaurant. Each
        /// element is looked up by tag and skipped if it is missing.
        /// </summary>
        public void ShowFriendRestaurantUI()
        {
            var neighbourHUD = renderElement.ChildWithTag<SCNeighbourMenuHud>((uint)SCUserInterfaceTag.eSCTagNeighbourMenuHud);

            if (neighbourHUD != null)
            {
                neighbourHUD.renderElement.SetIsVisible(true);
            }
            
            var topMenu = renderElement.ChildWithTag<SCTopMenu>((uint)SCUserInterfaceTag.eSCTagTopMenu);

            if (topMenu != null)
            {
                topMenu.renderElement.SetIsVisible(false);
            }
        }

        /// <summary>
        /// The reverse of ShowFriendRestaurantUI, with the same null checks, called from HideUIMode
        /// when the other-restaurant mode is left.
        /// </summary>
        public void HideFriendRestaurantUI()
        {
            var neighbourHUD = renderElement.ChildWithTag<SCNeighbourMenuHud>((uint)SCUserInterfaceTag.eSCTagNeighbourMenuHud);

            if (neighbourHUD != null)
            {
                neighbourHUD.renderElement.SetIsVisible(false);
            }
            
            var topMenu = renderElement.ChildWithTag<SCTopMenu>((uint)SCUserInterfaceTag.eSCTagTopMenu);

            if (topMenu != null)
            {
                topMenu.renderElement.SetIsVisible(true);
            }
        }


        /// <summary>
        /// Asks the neighbour HUD, if present, to refresh its chef circle icon, and does nothing
        /// when the HUD isn't a child.
        /// </summary>
        public void UpdateNeighbourRestaurantGiftIcon()
        {
            var neighbourHUD = renderElement.ChildWithTag<SCNeighbourMenuHud>((uint)SCUserInterfaceTag.eSCTagNeighbourMenuHud);

            if (neighbourHUD != null)
            {
                neighbourHUD.UpdateChefCircleIcon();
            }
        }

        /// <summary>
        /// Enters the other-restaurant mode before the manager loads the scene for the fixed id
        /// passed here, so the neighbour HUD is already visible when the scene loads.
        /// </summary>
        public void ShowFriendRestaurant()
        {
            ShowUIMode(SCUserInterfaceMode.eUIModeOtherRestaurent);
            
            SCUserInterfaceManager.Instance().ShowFriendScene("bot1");
        }

        // From gamecenter
        public void ShowFriendRestaurantWithID(string inPlayerID)
        {        
            // Runs the visit setup as a coroutine through CCoroutineCreator.
            CCoroutineCreator.Instance().MakeCoroutine(ShowFriendRestaurantWithID_parallel(inPlayerID));           
        }

        /// <summary>
        /// All work happens before the single yield at the end, so the whole visit is set up in the
        /// coroutine's first step. A paused restaurant has its redesign mode ended first, so a
        /// pending edit is confirmed or cancelled before the mode changes. Friend flags are
        /// combined with bitwise OR: a player who is both a Facebook and a Game Center friend gets
        /// the none value OR FB OR GC. A Facebook friend also has playerId replaced by mFriendFBID,
        /// and that id is the one stored as chef id and passed to ShowFriendScene.
        /// </summary>
        IEnumerator ShowFriendRestaurantWithID_parallel(string inPlayerID)
        {   
            SCUserStateManager.Instance.SetIsVisitingOthersRestaurent(true);

            SCUserStateManager.Instance.GetAllSocialFriendList();

            if (SCRestaurentManager.Instance.GetIsPaused())
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().EndRedesignMode();

            Int32 friendType = (int)SCFriendType.eSCFreindTypeNone;
            string playerId = inPlayerID;

            // For an id with no friend info, the friend type stays at the none value, the friend
            // name is not set here, and the given id is used as it is.
            SCFriendInfo friendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(inPlayerID);
            if(friendInfo != null)
            {
                SCUserStateManager.Instance.SetFriendName(friendInfo.mFriendName);
                if (friendInfo.mIsFBFriend)
                {
                    friendType |= (int)SCFriendType.eSCFriendTypeFB;
                    playerId = friendInfo.mFriendFBID;
                }
                if (friendInfo.mIsGCFriend)
                {
                    friendType |= (int)SCFriendType.eSCFriendTypeGC;
                }
            }

            SCUserStateManager.Instance.SetFriendType(friendType);
            ShowUIMode(SCUserInterfaceMode.eUIModeOtherRestaurent);
            SCUserStateManager.Instance.SetChefId(playerId);
            SCUserInterfaceManager.Instance().ShowFriendScene(playerId);
            yield return null;
        }

        //For ramdom chef
        public void ShowRamdomChefRestaurantWithID(string inPlayerID)
        {
            // Same setup as the Game Center visit, but it doesn't set the visiting flag, always
            // clears the friend name, and always keeps the given id even for a Facebook friend.
            if (SCRestaurentManager.Instance.GetIsPaused())
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().EndRedesignMode();
            
            Int32 friendType = (int)SCFriendType.eSCFreindTypeNone;

            SCFriendInfo friendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(inPlayerID);
            if(friendInfo != null)
            {
                if (friendInfo.mIsFBFriend)
                {
                    friendType |= (int)SCFriendType.eSCFriendTypeFB;
                }
                if (friendInfo.mIsGCFriend)
                {
                    friendType |= (int)SCFriendType.eSCFriendTypeGC;
                }
            }
            SCUserStateManager.Instance.SetFriendType(friendType);
            SCUserStateManager.Instance.SetFriendName(string.Empty);
            ShowUIMode(SCUserInterfaceMode.eUIModeOtherRestaurent);
            SCUserStateManager.Instance.SetChefId(inPlayerID);
            SCUserInterfaceManager.Instance().ShowFriendScene(inPlayerID);
        }

        /// <summary>
        /// Returns to game play mode and clears the chef id and friend name, then asks the manager
        /// to show the user scene for the given id.
        /// </summary>
        public void ShowGameCenterRestaurantWithID(string inPlayerID)
        {
            ShowUIMode(SCUserInterfaceMode.eUIModeGamePlay);
            SCUserStateManager.Instance.SetChefId(string.Empty);
            SCUserStateManager.Instance.SetFriendName(string.Empty);
            SCUserInterfaceManager.Instance().ShowUserScene(inPlayerID, null);
        }
        
        // Removes the friend restaurant view and shows the users view
        public void RemoveFriendRestaurant()
        {
            // Same sequence as ShowGameCenterRestaurantWithID but passes string.Empty as the id.
            // Switching to game play first runs HideFriendRestaurantUI through HideUIMode.
            ShowUIMode(SCUserInterfaceMode.eUIModeGamePlay);
            SCUserStateManager.Instance.SetChefId(string.Empty);
            SCUserStateManager.Instance.SetFriendName(string.Empty);
            SCUserInterfaceManager.Instance().ShowUserScene(string.Empty, null);
        }
        
        
        public void ShowRectElement(CRect inRect)
        {
        }
        
        /// <summary>
        /// Used by wall, floor and seed placement. It hides the game UI and settings controls and
        /// shows only the basic decorative done control.
        /// </summary>
        public void ShowBasicDecorativePlacementScene()
        {
            ShowGameSceneUI(false);
            ShowSettingsSceneControl(false);
            ShowBasicDecorativeDone(true);
        }

        /// <summary>
        /// Changes the social request button only when the current scene is self, the user level is
        /// at or above SC_LEVEL_TO_UNLOCK_SOCIAL and the mode isn't rearrange. Outside those
        /// conditions even a false argument leaves the button as it was. When it does run, it also
        /// checks for the collect-gift dialog, and the bounce animation starts only when showing.
        /// </summary>
        public void ShowSocialRequestIcon(bool inState)
        {
            uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf &&
                currentLevelNumber >= SCDefaults.SC_LEVEL_TO_UNLOCK_SOCIAL &&
                mUIMode != SCUserInterfaceMode.eUIModeRearrange)
            {
                renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagSocialRequestBtn, false).SetIsVisible(inState);

                CheckAndShowCollectGiftDialog();

                if (inState)
                    ShowNotifIconAnimation();
            }
        }

        /// <summary>
        /// Settings and cashier buttons always follow inState. The help button follows it only
        /// below SC_LEVEL_TO_HIDE_HELP_DIALOG and only when the tutorial handler allows it, and the
        /// social button only from SC_LEVEL_TO_UNLOCK_SOCIAL up. The notification icon is then
        /// refreshed with the same inState.
        /// </summary>
        public void ShowSettingsSceneControl(bool inState)
        {
            renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagSettingsButton, false).SetIsVisible(inState);
            renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagCashierButton, false).SetIsVisible(inState);
            uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            if (currentLevelNumber < SCDefaults.SC_LEVEL_TO_HIDE_HELP_DIALOG &&
                SCTutorialManager.Instance().GetTutorialHandler().CanShowHelpControl())
                ShowHelpButton(inState, false);
            if (currentLevelNumber >= SCDefaults.SC_LEVEL_TO_UNLOCK_SOCIAL)
                renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagSocialButton, false).SetIsVisible(inState);

            UpdateSocialNotifIcon(inState);
        }

        /// <summary>
        /// Shows the request icon with inState only in the self scene outside rearrange mode and
        /// when there is a new gift, a new help request or a new helper. In every other case it
        /// passes false. ShowSocialRequestIcon never calls back here, so there is no loop.
        /// </summary>
        public void UpdateSocialNotifIcon(bool inState = true)
        {
            bool shouldShowNewGiftIcon = SCUserDetailsManager.Instance.GetShouldShowNewGiftIcon();
            bool shouldShowNewHelpRequestIcon = SCUserDetailsManager.Instance.GetShouldShowNewHelpRequestIcon();

            if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf &&
                mUIMode != SCUserInterfaceMode.eUIModeRearrange &&
                (shouldShowNewGiftIcon || shouldShowNewHelpRequestIcon ||
                 SCUserDetailsManager.Instance.GetHasAnyNewHelper()))
                ShowSocialRequestIcon(inState);
            else
                ShowSocialRequestIcon(false);
        }

        /// <summary>
        /// The animation is loaded only when the element has no animations, so repeated calls don't
        /// stack copies of the bounce animation on the button.
        /// </summary>
        public void ShowNotifIconAnimation()
        {
            var notifElement = renderElement.ChildWithTag((uint) SCUserInterfaceTag.eSCTagSocialRequestBtn, false);

            if (notifElement != null && notifElement.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(notifElement, "guide/delay_bounce_anim", true, null);
            }
        }

        /// <summary>
        /// The menu-bar pair is chosen from inState together with mIsMenuBarVisible. With inState
        /// true and the bar visible, the hide button, its arrow and the select-name background are
        /// shown and the bottom bar is enabled. With the bar hidden, the show button, its default
        /// and tap-me icons and the small background are shown instead. With inState false all of
        /// them are hidden and the bottom bar is disabled.
        /// </summary>
        public void ShowGameSceneUI(bool inState)
        {
            var UIGameElement = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagGameUIGroup, false);
            var showMenuBtn = UIGameElement.ChildWithTag<CControlElement>((uint)SCUserInterfaceTag.eSCTagShowMenuBarButton, true);
            var showMenuDefIcon = UIGameElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagShowMenuBarButtonDefIcon);
            var showMenuTapMeIcon = UIGameElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagTapAnimationHolder);

            var hideMenuBtn = UIGameElement.ChildWithTag<CControlElement>((uint)SCUserInterfaceTag.eSCTagHideMenuBarButton, true);
            var hideMenuIcon = UIGameElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagHideMenuBarButtonBGArrow);
            
            // Only this element is null-checked; the other lookups here assume their elements
            // exist under the game UI group.
            var hideStoreMenuSelectIcon = UIGameElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagHideBottomMenuSelectNameBackground);
            
            if (hideStoreMenuSelectIcon != null)
                hideStoreMenuSelectIcon.SetIsVisible(inState && mIsMenuBarVisible);
            
            var smallMenuBg = UIGameElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagBottomMenuUserInfoBackground);
            

            showMenuBtn.renderElement.SetIsVisible(inState && !mIsMenuBarVisible);
            showMenuDefIcon.SetIsVisible(inState && !mIsMenuBarVisible);
            showMenuTapMeIcon.SetIsVisible(inState && !mIsMenuBarVisible);
            
            smallMenuBg.SetIsVisible(inState && !mIsMenuBarVisible);
            
            hideMenuBtn.renderElement.SetIsVisible(inState && mIsMenuBarVisible);
            hideMenuIcon.SetIsVisible(inState && mIsMenuBarVisible);
            
            EnableBottomBarControl(inState && mIsMenuBarVisible);    

            renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagTopMenuBarBackground, false).SetIsVisible(inState);
        }

        /// <summary>
        /// Sets the top menu's visibility, and does nothing when it isn't a child.
        /// </summary>
        public void ShowTopMenu(bool inState)
        {
            var topMenu = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagTopMenu, false);

            if (topMenu != null)
                topMenu.SetIsVisible(inState);
        }

        /// <summary>
        /// Toggles the control found by the redesign cancel glow tag, and with it a separate
        /// blinking glow element. The glow is created on the first show, drawn one z-order step
        /// below that control, and removed from the parent on hide, so the next show creates it
        /// again.
        /// </summary>
        public void ShowRedesignSceneUI(bool inState)
        {
            var buyPutBackBtn = renderElement.ChildWithTag<CControlElement>((uint)SCUserInterfaceTag.eSCTagRedesignCancelButtonGlow, false);
            buyPutBackBtn.renderElement.SetIsVisible(inState);
            
            
            if (inState)
            {
                var glowRenderElement = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagRedesignGlowAnim, false);
                if (glowRenderElement == null)
                {
                    glowRenderElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                    glowRenderElement.SetTag((uint) SCUserInterfaceTag.eSCTagRedesignGlowAnim);
                    glowRenderElement.SetZOrder(buyPutBackBtn.renderElement.GetZorder() - 1);
                    renderElement.AddChild(glowRenderElement, false);
                
                    var bounds = buyPutBackBtn.renderElement.GetFrame();
                    // The growth is one eighth of the width. A 80 by 80 frame at (100, 200) gives
                    // increaseBy 10 and a glow frame at (90, 190) sized 90 by 90.
                    var increaseBy = bounds.size.width * 10/80f;
                
                    glowRenderElement.SetFrame(CGeometry.CRectMake(bounds.origin.x - increaseBy, bounds.origin.y - increaseBy, bounds.size.width + increaseBy, bounds.size.height + increaseBy), false);
                    glowRenderElement.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/common/close_glow.png"));
                    SCSchemaManager.Instance.LoadGuideAnimationForElement(glowRenderElement, "guide/button_blink_anim", true, null);
                    // Release comes after AddChild, the same order used for the cloned cancel
                    // button in ShowUpgradeSelectioneUI.
                    glowRenderElement.Release();
                }
                else
                {
                    glowRenderElement.SetIsVisible(true);
                }
            }
            else
            {
                // Hiding and then removing keeps a second hide from finding the glow, because its
                // tag lookup returns null afterwards.
                var glowRenderElement = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagRedesignGlowAnim, false);
                if (glowRenderElement != null)
                {
                    glowRenderElement.SetIsVisible(false);
                    renderElement.RemoveChild(glowRenderElement);
                }
            }
        }
        
        /// <summary>
        /// Shows or hides the done control for basic decorative patterns. The lookup has no null
        /// check, so the control must already be a child.
        /// </summary>
        public void ShowBasicDecorativeDone(bool inState)
        {
            var basicDecorativeDone = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagBasicDecorativeDone, false);
            basicDecorativeDone.SetIsVisible(inState);
        }

        /// <summary>
        /// Shows the object placement button, which must already exist because the tag lookup
        /// result is used without a null check.
        /// </summary>
        public void ShowGameObjectPlacementButton()
        {
            var objPlacementButton = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagObjectPlacement);
            objPlacementButton.SetIsVisible(true);
        }
        
        /// <summary>
        /// Hides the object placement button, with the same requirement that the button already
        /// exists.
        /// </summary>
        public void HideGameObjectPlacementButton()
        {
            var objPlacementButton = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagObjectPlacement);
            objPlacementButton.SetIsVisible(false);
        }
        
        /// <summary>
        /// The upgrade selection cancel button is created lazily on the first call and found again
        /// by its tag afterwards. It copies the frame of the glow-tagged control and sits one
        /// z-order step above it, so that control must exist when the button is first built.
        /// Touch-end events on the button go to HandleTouchEndEvent.
        /// </summary>
        public void ShowUpgradeSelectioneUI(bool inState)
        {
            var glowButton = renderElement.ChildWithTag<CControlElement>((uint)SCUserInterfaceTag.eSCTagRedesignCancelButtonGlow, false);
            var upgradeSelectionCancelButton = renderElement.ChildWithTag<CControlElement>((uint)SCUserInterfaceTag.eSCTagUpgradeSelectionCancel, false);
            if (upgradeSelectionCancelButton == null)
            {
                var glowButtonRect = glowButton.renderElement.GetFrame();

                upgradeSelectionCancelButton = SCUnityAnimationController.Instance().GetClonedControlElement(false);
                upgradeSelectionCancelButton.renderElement.SetTag((uint)SCUserInterfaceTag.eSCTagUpgradeSelectionCancel);
                upgradeSelectionCancelButton.renderElement.SetZOrder(glowButton.renderElement.GetZorder() + 1);
                renderElement.AddChild(upgradeSelectionCancelButton.renderElement, false);
                upgradeSelectionCancelButton.renderElement.SetFrame(glowButtonRect, false);
                upgradeSelectionCancelButton.SetIsActive(true);
                
                upgradeSelectionCancelButton.renderElement.SetGraphics(SCUtilities.GetStringArray(new[]
                    {
                        "assets/images/ui_graphics/gameplay_scene/redesign_cancel_n.png",
                        "assets/images/ui_graphics/gameplay_scene/redesign_cancel_p.png"
                    }));
                upgradeSelectionCancelButton.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
                upgradeSelectionCancelButton.renderElement.Release();
            }
            
            upgradeSelectionCancelButton.renderElement.SetIsVisible(inState);

        }
        
        /// <summary>
        /// The manager decides whether the placement is valid and reports the entity type and level
        /// through the out parameters; an invalid placement changes nothing. Star-up goals are
        /// refreshed only for a valid placement.
        /// </summary>
        public void ObjectPlacementDone()
        {
            SCGameEntityTypes gameEntityType = SCGameEntityTypes.eSCGameEntityTypeNone;
            UInt32  gameEntityLevel = 0;

            bool isObjectPlacementValid = SCUserInterfaceManager.Instance().ObjectPlacementConfirmed(out gameEntityType, out gameEntityLevel);
            
            if (isObjectPlacementValid)
            {
                if (mUIMode == SCUserInterfaceMode.eUIModeAddNew)
                {
                    // When a duplicate is allowed, a new object of the same type and level is
                    // added at once, so the user can keep placing copies while staying in add-new
                    // mode. Otherwise placement ends and the screen goes back to game play.
                    if (SCUserInterfaceManager.Instance().CanCreateDuplicate(SCGameEntityManager.Instance.GetGameEntity(gameEntityType, gameEntityLevel)))
                    {
                        SCUserInterfaceManager.Instance().AddNewGameObject(gameEntityType, gameEntityLevel, false);
                    }
                    else
                    {
                        RemoveObjectPlacementScene();
                    }
                }
                else if (mUIMode == SCUserInterfaceMode.eUIModeRearrange)
                {
                    ShowRedesignSceneUI(true);
                    RemoveObjectPlacementScene();
                    
                }
                else if (mUIMode == SCUserInterfaceMode.eUIModeUpgrade)
                {
                    // The mode is switched to game play first, so ObjectPlacementCancelled runs
                    // after the upgrade placement UI is already gone.
                    RemoveObjectPlacementScene();
                    SCUserInterfaceManager.Instance().ObjectPlacementCancelled();
                    
                }

                SCUserDetailsManager.Instance.UpdatedStarUpGoals();
            }
        }
        
        /// <summary>
        /// The manager drops the pending object before the UI leaves placement, the same order as
        /// the upgrade path of ObjectPlacementDone.
        /// </summary>
        public void ObjectPlacementCancel()
        {
            SCUserInterfaceManager.Instance().ObjectPlacementCancelled();
            RemoveObjectPlacementScene();
        }
        
        /// <summary>
        /// Leaving placement depends on the mode: add-new and upgrade go back to game play through
        /// ShowUIMode, which hides the placement scene, while rearrange only hides the placement
        /// button and stays in rearrange. Any other mode is left untouched.
        /// </summary>
        public void RemoveObjectPlacementScene()
        {
            if (mUIMode == SCUserInterfaceMode.eUIModeAddNew ||
                mUIMode == SCUserInterfaceMode.eUIModeUpgrade)
            {
                ShowUIMode(SCUserInterfaceMode.eUIModeGamePlay);
            }
            else if (mUIMode == SCUserInterfaceMode.eUIModeRearrange)
            {
                HideGameObjectPlacementButton();
            }
        }
        
        /// <summary>
        /// Commits every pending wall or floor change for the current add-new type: base types go
        /// through the replace-all calls and special types through the confirm-all calls. Any other
        /// type only refreshes star-up goals.
        /// </summary>
        public void ConfirmAllReplacedObjects()
        {
            if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseWall)
            {
                SCUserInterfaceManager.Instance().ReplaceAllModifiedWalls();
            }
            else if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialWall)
            {
                SCUserInterfaceManager.Instance().ConfirmAllUpdatedSpecialWalls();
            }
            else if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseFloor)
            {
                SCUserInterfaceManager.Instance().ReplaceAllModifiedFloors();
                
            }
            else if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialFloor)
            {
                SCUserInterfaceManager.Instance().ConfirmAllUpdatedSpecialFloors();
            }

            SCUserDetailsManager.Instance.UpdatedStarUpGoals();
        }

        /// <summary>
        /// Confirms the seed placement through the manager, then refreshes star-up goals.
        /// </summary>
        public void SeedPlacementDone()
        {
            SCUserInterfaceManager.Instance().ConfirmSeedPlacement();
            SCUserDetailsManager.Instance.UpdatedStarUpGoals();
        }
        
        /// <summary>
        /// Hides the controls that belong to the current UI state, and it must run while mUIState
        /// still holds the old value. The external-player state has nothing to hide, and an
        /// unlisted state changes nothing.
        /// </summary>
        public void HideUIState()
        {
            if (mUIState == SCUserInterfaceState.eStateGameUI)
            {
                ShowGameSceneUI(false);
                ShowSettingsSceneControl(false);
            }
            else if (mUIState == SCUserInterfaceState.eStateRedesignUI)
            {
                ShowRedesignSceneUI(false);
            }
            else if (mUIState == SCUserInterfaceState.eStateObjectPlacementUI)
            {
                HideGameObjectPlacementButton();
            }
            else if (mUIState == SCUserInterfaceState.eStateExternalPlayerUI)
            {
                
            }
            else if (mUIState == SCUserInterfaceState.eStateBasicDecorativePatternPlacementUI)
            {
                ShowBasicDecorativeDone(false);
                HideGameObjectPlacementButton();
            }
            else if (mUIState == SCUserInterfaceState.eStateSeedPlacementUI)
            {
                ShowBasicDecorativeDone(false);
            }
        }

        /// <summary>
        /// Leaves any editing mode. Add-new walls and floors are committed through
        /// ConfirmAllReplacedObjects, not cancelled. Other edits are cancelled, except add-new
        /// objects while the tutorial is active at number 34. The switch back to game play and the
        /// unpausing of the restaurant are skipped in that same tutorial case. In upgrade-start
        /// mode CancelObjectPlacement matches no branch, so the only effect is the switch to game
        /// play, which hides the upgrade selection button.
        /// </summary>
        public void EndRedesignMode()
        {
            int lastTutorialNum = (int)SCTutorialManager.Instance().GetCurrentTutorialNumber();
            bool isTutorialActive = SCTutorialManager.Instance().GetIsTutorialActive();
            
            if (mUIMode == SCUserInterfaceMode.eUIModeAddNew ||
                mUIMode == SCUserInterfaceMode.eUIModeRearrange ||
                mUIMode == SCUserInterfaceMode.eUIModeUpgradeStart ||
                mUIMode == SCUserInterfaceMode.eUIModeUpgrade ||
                mUIMode == SCUserInterfaceMode.eUIModeRearrange)
            {
                if (mUIMode == SCUserInterfaceMode.eUIModeAddNew)
                {
                    if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseWall ||
                        mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialWall ||
                        mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseFloor ||
                        mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialFloor)
                    {
                        ConfirmAllReplacedObjects();
                    }
                    else if (!isTutorialActive || lastTutorialNum != 34)
                    {
                        CancelObjectPlacement();
                    }
                }
                else
                {
                    CancelObjectPlacement();
                }
                
                if (!isTutorialActive || lastTutorialNum != 34)
                {
                    ShowUIMode(SCUserInterfaceMode.eUIModeGamePlay);
                    SCRestaurentManager.Instance.SetIsPaused(false);
                }
            }
        }
        
        /// <summary>
        /// Closes the catering completion dialog, the only UI closed here.
        /// </summary>
        public void CloseRequiredUI()
        {
            CloseCateringCompletionDialog();
        }
        
        /// <summary>
        /// The previous state is saved, and HideUIState runs before the assignment because it reads
        /// mUIState to choose which controls to hide.
        /// </summary>
        public void ShowUIState(SCUserInterfaceState inState)
        {
            mPreviousUIState = mUIState;
            
            HideUIState();
            mUIState = inState;
            UpdateUIState();
        }

        /// <summary>
        /// The basic decorative pattern state shows both the basic decorative scene and the object
        /// placement scene, and the controls the latter adds depend on mUIModeAddNewType, not on
        /// the state. The external-player state and unlisted states show nothing.
        /// </summary>
        public void UpdateUIState()
        {
            switch (mUIState)
            {
                case SCUserInterfaceState.eStateGameUI:
                    ShowGameScene();
                    break;
                case SCUserInterfaceState.eStateRedesignUI:
                    ShowRedesignScene();
                    break;
                case SCUserInterfaceState.eStateObjectPlacementUI:
                    ShowObjectPlacementScene();
                    break;
                case SCUserInterfaceState.eStateExternalPlayerUI:
                    break;
                case SCUserInterfaceState.eStateSeedPlacementUI:
                    ShowBasicDecorativePlacementScene();
                    break;
                case SCUserInterfaceState.eStateBasicDecorativePatternPlacementUI:
                    ShowBasicDecorativePlacementScene();
                    ShowObjectPlacementScene();
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Hides whatever the current mode showed. Add-new and upgrade share the object placement
        /// scene, and upgrade start hides only its cancel button.
        /// </summary>
        public void HideUIMode()
        {
            switch (mUIMode)
            {
                case SCUserInterfaceMode.eUIModeGamePlay:
                   HideGameScene();
                    break;
                case SCUserInterfaceMode.eUIModeRearrange:
                    HideRedesignScene();
                    break;
                case SCUserInterfaceMode.eUIModeUpgradeStart:
                    ShowUpgradeSelectioneUI(false);
                    break;
                case SCUserInterfaceMode.eUIModeAddNew:
                case SCUserInterfaceMode.eUIModeUpgrade:
                    HideObjectPlacementScene();
                    break;
                case SCUserInterfaceMode.eUIModeOtherRestaurent:
                    HideFriendRestaurantUI();
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// The old mode is saved in mPreviousUIMode, and HideUIMode runs before mUIMode changes,
        /// because it reads the current mode to decide which UI to hide. Reversing these steps
        /// would hide the new mode's UI and leave the old mode's controls on screen.
        /// </summary>
        public void ShowUIMode(SCUserInterfaceMode inMode)
        {
            mPreviousUIMode = mUIMode;
            
            HideUIMode();
            mUIMode = inMode;
            UpdateUIMode();
        }

        /// <summary>
        /// The exact reverse of HideUIMode for each mode, and an unlisted mode shows nothing.
        /// </summary>
        public void UpdateUIMode()
        {
            switch (mUIMode)
            {
                case SCUserInterfaceMode.eUIModeGamePlay:
                    ShowGameScene();
                    break;
                case SCUserInterfaceMode.eUIModeRearrange:
                    ShowRedesignScene();
                    break;
                case SCUserInterfaceMode.eUIModeUpgradeStart:
                    ShowUpgradeSelectioneUI(true);
                    break;
                case SCUserInterfaceMode.eUIModeAddNew:
                case SCUserInterfaceMode.eUIModeUpgrade:
                    ShowObjectPlacementScene();
                    break;
                case SCUserInterfaceMode.eUIModeOtherRestaurent:
                    ShowFriendRestaurantUI();
                    break;
                default:
                    break;
            }
        }

        public bool IsUIModeUpgradeStart()
        {
            return mUIMode == SCUserInterfaceMode.eUIModeUpgradeStart;
        }

        /// <summary>
        /// The tutorial handler is told about a hide-menu tap first, and its result is kept in
        /// hideResult. The bar is moved only when the show or hide button is visible,
        /// mIsMenuBarVisible is set and the handler returned false. If either button is missing,
        /// nothing happens.
        /// </summary>
        public void HideStoreMenuBarIfVisible()
        {
            bool hideResult = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback((uint)SCUserInterfaceTag.eSCTagHideMenuBarButton);
            
            var UIGameElement = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagGameUIGroup);
            
            var showMenuBtn = UIGameElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagShowMenuBarButton);
            var hideMenuBtn = UIGameElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagHideMenuBarButton);
            
             if (showMenuBtn != null && hideMenuBtn != null)
            {
                if(showMenuBtn.IsVisible() || hideMenuBtn.IsVisible())
                {
                    if (mIsMenuBarVisible && !hideResult)
                        ShowHideStoreMenuBar();
                }
            }
        }


        /// <summary>
        /// Forwards to MoveStoreMenuBar with no check of its own; callers such as
        /// HideStoreMenuBarIfVisible do the checking.
        /// </summary>
        public void ShowHideStoreMenuBar()
        {
            MoveStoreMenuBar();
        }

        /// <summary>
        /// Adds a rotation animation to every direct child of the game UI group. The pivot uses
        /// half the width for both coordinates, so a 60-wide item rotates about (30, 30) whatever
        /// its height.
        /// </summary>
        public void AnimateStoreMenuBarItems()
        {
            var UIGameElement = renderElement.ChildWithTag((uint)SCUserInterfaceTag.eSCTagGameUIGroup);
            
            var subMenus = UIGameElement.GetSubElements();
            
            for (var i = 0; i < subMenus.Count; i++)
            { 
                var aMenuItem = subMenus[i];

                CRotateAnimationWithTime rotateAnim = new CRotateAnimationWithTime();
                rotateAnim.Init(1.5f, 30, CGeometry.CPointMake((float)(aMenuItem.GetFrame().size.width / 2), (float)(aMenuItem.GetFrame().size.width / 2)));
                    
                aMenuItem.AddAnimation(rotateAnim);
            }
        }
    }
}
