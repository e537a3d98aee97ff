/*
 * Runs the heads-up panel for the restaurant whose user details are loaded. It fills in the
 * owner's name, level, star icon and profile picture, sets up the friend and like buttons, and
 * reacts to taps on them. InitializeNeighbourMenuHud loads the panel schema into the child tagged
 * eSocialMenuHudTag, and it must run before UpdateWithValues, which looks up those children
 * without null checks. HandleButtonAction changes friend or like state through the shared manager
 * singletons, then calls UpdateWithValues to recompute visibility. The like button's bounce and
 * loop animations, the alert labels and the friend-limit tip pass control to one another through
 * animation end callbacks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(CRenderElement))]
	public class SCNeighbourMenuHud : MonoBehaviour
	{
		/// <summary>
		/// Cached in Awake. Every child lookup in this class starts from this element.
		/// </summary>
		internal CRenderElement renderElement;
		#region Unity_Methods
		private void Awake()
		{
			renderElement		= GetComponent<CRenderElement>();
		}
		#endregion		// Unity_Methods
		public void InitializeNeighbourMenuHud()
		{			
			SCUserInterfaceScene userInterfaceScene			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            // The panel schema is loaded into this child. Its own graphics and colour are then
            // cleared, so only the loaded children draw.
            CRenderElement hudBgImgElement = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eSocialMenuHudTag); //POPUP ELEMENT
            SCSchemaManager.Instance.LoadSceneSchemaForElement(hudBgImgElement, userInterfaceScene.renderScene, "main_ui/friend_status_panel", true);
            // Hooks the UI scene's touch-end handler onto the newly loaded children.
            hudBgImgElement.UpdateChildList(null, userInterfaceScene.HandleTouchEndEvent);
            hudBgImgElement.ClearGraphics();        // Clear Popup Graphics
            hudBgImgElement.SetColor(SCDefaults.SC_CLEAR_COLOR);        // Clear Popup Sprite Color
			// The add-friend button starts hidden. UpdateWithValues decides whether to show it.
			renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eTagFriendAddBtn).SetIsVisible(false);

            var labelElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, (int)SCNeighbourMenuHudTags.eNeighbourMenuRestaurantNameLbl,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(labelElement, "neighbour_menu_profile_name");
            labelElement.SetShouldDisplayAsTexImage(true);
			labelElement.SetText(SCUserDetailsManager.Instance.GetRestaurantNameOfUser());
		
            var levelLabelElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, (int)SCNeighbourMenuHudTags.eNeighbourMenuLevelLbl,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(levelLabelElement, "neighbour_menu_level");
            levelLabelElement.SetText(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber().ToString());

            var starRatingLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, (int)SCNeighbourMenuHudTags.eNeighbourMenuStarLbl,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(starRatingLabel, "neighbour_menu_star");
            // This label gets the localized LEVEL text. The star image next to it is set in
            // UpdateWithValues from the star rating.
            starRatingLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL"));

            var changeFriendBtnElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement,(int)SCNeighbourMenuHudTags.eTagFriendBtnLbl,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(changeFriendBtnElement, "neighbour_menu_friend_add_txt");
            changeFriendBtnElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ADD_FRIEND"));
            changeFriendBtnElement.renderElement.SetIsVisible(false);

            var unFriendBtnElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement,(int)SCNeighbourMenuHudTags.eTagUnFriendBtnLbl,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(unFriendBtnElement, "neighbour_menu_friend_msg_txt");
            unFriendBtnElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FRIEND"));
            unFriendBtnElement.renderElement.SetIsVisible(false);

            var restaurantLikeButtonElement = CRenderElement_Ext.ChildWithTag<CCompositeControlElement>(renderElement, (int)SCNeighbourMenuHudTags.eTagRestaurantLikeBtn);
            // Loads the one-shot bounce animation, with BounceAnimationDidEnd chained to start the
            // looping one. The animation is paused at once and later resumed by
            // GameLoadingCompleted.
            LoadLikeButtonAnimation("ui/like_bounce_anim", false, new AniamtionSelector(BounceAnimationDidEnd));
            restaurantLikeButtonElement.renderElement.PauseAnimations();

            var likeButtonText = restaurantLikeButtonElement.renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eTagRestaurantLikeBtnText);
            if (null != likeButtonText)
            {
                // Registers the text child's tag as a sub-control of the composite like button.
                restaurantLikeButtonElement.AddSubControlElementTag(likeButtonText.GetTag());
            }

            var likeButtonElement = restaurantLikeButtonElement.renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eSocialHudRestaurantLikeBtnLike);
            if (null != likeButtonElement)
            {
                likeButtonElement.SetIsVisible(false);
            }
            // At or below SC_LEVEL_TO_UNLOCK_SOCIAL the ribbon button is hidden. Nothing here
            // shows it again.
            if (SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() <= SCDefaults.SC_LEVEL_TO_UNLOCK_SOCIAL)
            {
                var ribbonBtnElement            = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eSocialMenuHudRibbonBtn);
                if (ribbonBtnElement != null)
                    ribbonBtnElement.SetIsVisible(false);
            }

            var tipBackboard = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eTagTipBackgroundImg);
            if (null != tipBackboard)
            {
                tipBackboard.SetIsVisible(false);
            }
        }

        public void OnDestroy()
        {
            // Hands StopMyCoroutine an image request built with the same profileImageDownloaded
            // callback that UpdateWithValues uses for the photo download.
            CCoroutineCreator.Instance().StopMyCoroutine(CImageManager.Instance().GetImageRefForUrlPath(string.Empty, new CSelectorWithParam(profileImageDownloaded)));
        }
        #region		Update_Mathods
        /// <summary>
        /// Recomputes the panel from the manager singletons. It first hides every friend button and
        /// backdrop, then shows only the set that matches the current friend state, so repeated
        /// calls after any state change stay consistent. Every child it looks up is dereferenced
        /// directly, so the loaded schema must contain each tag.
        /// </summary>
        public void UpdateWithValues()
        {
            CRenderElement hudBgImgElement                  = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eSocialMenuHudTag);
            CTextImageElement restaurantNameTextElement     = CRenderElement_Ext.ChildWithTag<CTextImageElement>(hudBgImgElement, (int)SCNeighbourMenuHudTags.eNeighbourMenuRestaurantNameLbl);

            restaurantNameTextElement.SetText(SCUserDetailsManager.Instance.GetRestaurantNameOfUser());
            // Level Number
            CTextImageElement userLevelTextElement          = CRenderElement_Ext.ChildWithTag<CTextImageElement>(hudBgImgElement, (int)SCNeighbourMenuHudTags.eNeighbourMenuLevelLbl);
            userLevelTextElement.SetText(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber().ToString());

            CControlElement addFriendElement                = CRenderElement_Ext.ChildWithTag<CControlElement>(hudBgImgElement, (int)SCNeighbourMenuHudTags.eTagFriendAddBtn);
            CTextImageElement changeFriendBtnElement        = CRenderElement_Ext.ChildWithTag<CTextImageElement>(hudBgImgElement, (int)SCNeighbourMenuHudTags.eTagFriendBtnLbl);
            CTextImageElement unFriendBtnElement            = CRenderElement_Ext.ChildWithTag<CTextImageElement>(hudBgImgElement, (int)SCNeighbourMenuHudTags.eTagUnFriendBtnLbl);
            CControlElement unFriendElement                 = CRenderElement_Ext.ChildWithTag<CControlElement>(hudBgImgElement,(int)SCNeighbourMenuHudTags.eTagUnFriendBtn);
            CRenderElement unFriendImgElement               = hudBgImgElement.ChildWithTag((int)SCNeighbourMenuHudTags.eTagUnFriendBtnBg);
            CRenderElement friendImgElement                 = hudBgImgElement.ChildWithTag((int)SCNeighbourMenuHudTags.eTagFriendBtnBg);

            string str                                      = "assets/images/ui_graphics/social_scene/" + SCDefaults.kSCGCFriendsIconImage;

            // The unfriend backdrop always gets the friends icon. Whether it is visible is decided
            // further down.
            unFriendImgElement.SetGraphics(SCUtilities.GetStringArray(new string[] { str, null }));

            #region	Update_Friend_Button_State
            // Resets all friend controls to hidden, so the branches below only need to reveal the
            // right ones.
            addFriendElement.renderElement.SetIsVisible(false);
            unFriendBtnElement.renderElement.SetIsVisible(false);
            changeFriendBtnElement.renderElement.SetIsVisible(false);
            unFriendElement.renderElement.SetIsVisible(false);

            unFriendImgElement.SetIsVisible(false);
            friendImgElement.SetIsVisible(false);

            #endregion

            #region		Update_Star_Rating
            // The star sprite shows the rank icon that GetStarImage picks from the star rating.
            string str2                                     =   GetStarImage();
            List<string> starImage                          =   new List<string>();
            starImage.Add(str2);

            var starRatingElement                           = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eNeighbourMenuStarSprite);
            starRatingElement.SetGraphics(starImage);
            starRatingElement.UseLocalizedTexture(true);
            #endregion

            SCUserFaceBookInfo userFBInfo                   = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();
            // Users whose id is not a bot id get their profile photo downloaded. Bot ids get a
            // fixed local picture instead.
            if (SCBotConfigManager.Instance().CheckIsBotId(userFBInfo.mFaceBookID) == false) 
            {
                SCUserFaceBookInfo userInfo                 = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();
                string profilePhotoUrl                      = userInfo.mFaceBookImage;
                var profileImageElement                     = hudBgImgElement.ChildWithTag((int)SCNeighbourMenuHudTags.eNeighbourMenuProfileImg, false);
                // The download starts only when the element has no texture, or when its texture's
                // name differs from the photo URL. A texture named after the same URL counts as
                // already loaded.
                if (!profileImageElement.CurrentTexture()
                    || (profileImageElement.CurrentTexture() && profileImageElement.CurrentTexture().name != profilePhotoUrl))
                {
                    // Change Address For Profile Photo
                    CCoroutineCreator.Instance().MakeCoroutine(CImageManager.Instance().GetImageRefForUrlPath(profilePhotoUrl, new CSelectorWithParam(profileImageDownloaded)));
                }
            }
            else
            {
                List<string> texturePath                    = new List<string>();
                texturePath.Add("assets/images/ui_graphics/social_scene/gusteau.png");
                CRenderElement profileImageElement          = hudBgImgElement.ChildWithTag((int)SCNeighbourMenuHudTags.eNeighbourMenuProfileImg, false);
                profileImageElement.SetGraphics(texturePath);
            }
            #region	Update_Add_Friend_Btn
            // A value above zero turns on the friend button logic. Otherwise the star sprite is
            // moved 20 units along y.
            if (SCGameVariablesConfigManager.Instance().GetShouldShowAddFriend() > 0)
            {
                // When the chef is neither follower nor friend, and not already a random-chef
                // friend, the Add Friend label and button are shown. The label text is replaced
                // only if it differs.
                if (SCUserStateManager.Instance.CheckFollowerOrFriendExistForId(SCUserStateManager.Instance.GetChefId()) == false && SCUserStateManager.Instance.IsRandomChefFriend() == false)
                {
                    addFriendElement.renderElement.SetIsVisible(true);
                    string addFriendText                    = CLocalizationManager.Instance().GetLocalizedStringForKey("ADD_FRIEND");
                    if (changeFriendBtnElement.GetText() != addFriendText)
                    {
                        changeFriendBtnElement.SetText(addFriendText);
                    }
                    changeFriendBtnElement.renderElement.SetIsVisible(true);
                    unFriendBtnElement.renderElement.SetIsVisible(false);
                    unFriendElement.renderElement.SetIsVisible(false);                    
                }
                else
                {
                    // Friend type is a bit mask, and eAccepted is tested first. A chef with both
                    // the accepted and follower bits therefore gets the friend backdrop, not the
                    // follower one.
                    if ((SCUserStateManager.Instance.GetFriendType() & (int)SCSocialHubSceneChefType.eAccepted) != 0)
                    {
                        friendImgElement.SetIsVisible(true);
                        unFriendBtnElement.renderElement.SetIsVisible(true);
                    }
                    else if ((SCUserStateManager.Instance.GetFriendType() & (int)SCSocialHubSceneChefType.eFollower) != 0)
                    {
                        unFriendImgElement.SetIsVisible(true);
                        unFriendBtnElement.renderElement.SetIsVisible(true);
                    }
                    else if (SCBotConfigManager.Instance().CheckIsBotId(userFBInfo.mFaceBookID))
                    {
                        unFriendBtnElement.renderElement.SetIsVisible(true);
                    }
                    else
                    {
                        // Any other existing relation relabels the change button UNFRND and shows
                        // the unfriend control.
                        string unFriendText                 = CLocalizationManager.Instance().GetLocalizedStringForKey("UNFRND");
                        if (changeFriendBtnElement.GetText() != unFriendText)
                        {
                            changeFriendBtnElement.SetText (unFriendText);
                        }
                        changeFriendBtnElement.renderElement.SetIsVisible(true);
                        unFriendElement.renderElement.SetIsVisible(true);
                    }
                    
                }
            }
            else
            {
                // push star rating upwards
                CRect starRect                              = starRatingElement.GetFrame();
                starRatingElement.SetFrame(CGeometry.CRectMake(starRect.origin.x, starRect.origin.y + 20, starRect.size.width, starRect.size.height));
            }
            #endregion
            var restaurantLikeButtonElement                 = CRenderElement_Ext.ChildWithTag<CCompositeControlElement>(renderElement, (int)SCNeighbourMenuHudTags.eTagRestaurantLikeBtn);
            var likeImage                                   = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eTagThumbsUpBtn);
            // The like button appears only outside the player's own scene, and only at or above
            // the restaurant vote level. For example, with a vote level of 10, a level 9
            // restaurant hides it.
            if (SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf &&
                SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= SCGameVariablesConfigManager.Instance().GetRestaurantVoteLevel() &&
                SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= SCGameVariablesConfigManager.Instance().GetRestaurantVoteLevel())
            {
                restaurantLikeButtonElement.renderElement.SetIsVisible(true);

                // Once liked, the button stays visible but fully transparent with its animation
                // paused, and the thumbs-up image shows instead. GameLoadingCompleted checks for
                // alpha 1, so it skips a liked button.
                if (SCRestaurantLikeManager.Instance.HasLikedRestaurant(SCUserStateManager.Instance.GetGameId()) == true)
                {
                    restaurantLikeButtonElement.renderElement.PauseAnimations();
                    restaurantLikeButtonElement.renderElement.SetAlpha(0.0f);
                    likeImage.SetIsVisible(true);
                }
                else
                {
                    restaurantLikeButtonElement.renderElement.SetAlpha(1.0f);
                    likeImage.SetIsVisible(false);
                }

                // Re-Position Neighbour Menu HUD
                var hudElement              = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eSocialMenuHudTag);
                // With the like button shown, the panel goes back to its schema frame.
                hudElement.SetFrame(hudElement.GetOriginalFrame());
            }
            else
            {
                restaurantLikeButtonElement.renderElement.SetIsVisible(false);
                restaurantLikeButtonElement.renderElement.PauseAnimations();
                likeImage.SetIsVisible(false);

                // Centre Align Neighbour Menu HUD
                var hudElement              = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eSocialMenuHudTag);
                CSize screenSize            = SCUserInterfaceManager.Instance().GetUIScreenSize();
                CRect frame                 = hudElement.GetFrame();
                // Centres the panel horizontally. A 1024-wide screen and a 400-wide panel give x =
                // 312.
                frame.origin.x              = (screenSize.width - frame.size.width) / 2;
                hudElement.SetFrame(frame);
            }

        }
        /// <summary>
        /// Download callback for the profile photo. It prefers the profile child under the panel
        /// element and falls back to a lookup from the root when the panel is missing. A null
        /// texture, a texture that is not a Texture2D (the as-cast yields null), or a missing
        /// element leaves the element unchanged.
        /// </summary>
        public void profileImageDownloaded(object inTexture)
        {
            var hudBGImgElement                     = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eSocialMenuHudTag);
            CRenderElement profileImageElement      = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eNeighbourMenuProfileImg, false);
            if (hudBGImgElement != null)
                profileImageElement                 = hudBGImgElement.ChildWithTag((int)SCNeighbourMenuHudTags.eNeighbourMenuProfileImg, false);
            
            if(inTexture != null && profileImageElement != null)
            {
                profileImageElement.ClearGraphics();
                profileImageElement.UseTexture(inTexture as Texture2D);
            }
        }

        /// <summary>
        /// Ratings 1 to 5 map to five rank icons. A rating of 0, or anything above 5, falls to the
        /// default chef icon, so the first assignment is always overwritten.
        /// </summary>
        public string GetStarImage()
        {
            string imageName                        = string.Empty;
            imageName                               = "assets/images/ui_graphics/common/chef_icon.png";
            uint currentRating                      = SCUserDetailsManager.Instance.GetStarRating();
            switch (currentRating)
            {
                case 1:
                    imageName = "assets/images/ui_graphics/common/station_chef_icon.png";
                    break;
                case 2:
                    imageName = "assets/images/ui_graphics/common/sous_chef_icon.png";
                    break;
                case 3:
                    imageName = "assets/images/ui_graphics/common/head_chef_icon.png";
                    break;
                case 4:
                    imageName = "assets/images/ui_graphics/common/executive_chef_icon.png";
                    break;
                case 5:
                    imageName = "assets/images/ui_graphics/common/star_chef_icon.png";
                    break;
                default:
                    imageName = "assets/images/ui_graphics/common/chef_icon.png";
                    break;
            }

            return imageName;

        }
        #endregion
	
		#region enter_Foreground
		
		/// <summary>
		/// Restarts the bounce only when the panel is visible, the like button is visible, and its
		/// alpha is exactly 1. According to UpdateWithValues, that means the restaurant has not
		/// been liked.
		/// </summary>
		public void GameLoadingCompleted()
		{
			// check the visiblity of the boardmenu
			if( renderElement.IsVisible() )
			{			
				CCompositeControlElement restaurantLikeButtonElement = CRenderElement_Ext.ChildWithTag<CCompositeControlElement>(renderElement, (int)SCNeighbourMenuHudTags.eTagRestaurantLikeBtn, false);
				
				if(restaurantLikeButtonElement != null && restaurantLikeButtonElement.renderElement.IsVisible() && restaurantLikeButtonElement.renderElement.GetAlpha() == 1.0f)
				{
					// Existing animations are removed first, so the new bounce is not stacked on
					// the looping animation.
					restaurantLikeButtonElement.renderElement.RemoveAllAnimations();
					LoadLikeButtonAnimation("ui/like_bounce_anim", false, new AniamtionSelector(BounceAnimationDidEnd));
					restaurantLikeButtonElement.renderElement.ResumeAnimations();
				}
			}	
		}		
		#endregion	
		/// <summary>
		/// Loads the named animation onto the like button, taking images from the social scene
		/// folder. It then advances the animation by exactly one frame, for example 1/30 s at 30
		/// fps, so its first pose shows at once. If the helper comes back null, nothing further
		/// happens.
		/// </summary>
		public void LoadLikeButtonAnimation(string inAnim, bool shouldLoop, AniamtionSelector inSelector)
		{
			CCompositeControlElement restaurantLikeButtonElement = CRenderElement_Ext.ChildWithTag<CCompositeControlElement>(renderElement, (int)SCNeighbourMenuHudTags.eTagRestaurantLikeBtn);
			SCUserInterfaceScene userInterfaceScene	= SCUserInterfaceManager.Instance().GetUserInterfaceScene();	
			CAnimatorHelper animationHelper			= SCSchemaManager.Instance.LoadAnimationForElement(restaurantLikeButtonElement.renderElement ,userInterfaceScene.renderScene, inAnim, string.Empty, "assets/images/ui_graphics/social_scene", shouldLoop, 1, inSelector);
			if(animationHelper != null)
			{
				animationHelper.AlwaysPlay 			= true;
				int frames 							= 1;
				animationHelper.UpdateAnimation(((1.0f / animationHelper.GetFrameRate())) * frames);
			}
		}
		
		public void BounceAnimationDidEnd(object inObject)
		{
			// The bounce leads into like_anim, which loops and has no end callback, so the chain
			// stops there.
			LoadLikeButtonAnimation("ui/like_anim", true, null);		
		}		
		
		/// <summary>
		/// End callback for the ribbon blast started by a like tap. After telling the UI scene the
		/// animation ended, it adds one like to the bot counter when a bot's restaurant is viewed
		/// from a scene other than self. Otherwise it adds one to the friend counter. Either way it
		/// then calls ShowRestaurantLikeTrophy(false).
		/// </summary>
		public void RibbonBlastAnimDidEnd(object inObject)
		{
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().SpecialAnimDidEnd(inObject);

            if (SCUserSceneTag.eSCUserSceneSelf != SCUserSceneManager.Instance().GetCurrentUserScene() && SCBotConfigManager.Instance().CheckIsBotId(SCUserDetailsManager.Instance.GetFaceBookInfoOfUser().mFaceBookID))
            {
                SCUserDetailsManager.Instance.SetBotRestaurantLikes(SCUserDetailsManager.Instance.GetBotRestaurantLikes() + 1);
            }
            else
            {
                SCUserDetailsManager.Instance.SetFriendRestaurantLikes(SCUserDetailsManager.Instance.GetFriendRestaurantLikes() + 1);
            }
            SCGameObjectManager.Instance.ShowRestaurantLikeTrophy(false);
		}	
		
		/// <summary>
		/// Replaces any earlier alert label under inElement with a new one, so repeated taps leave
		/// a single label. The label is centred on the parent's x origin and placed at 60% of the
		/// parent's height; a parent 200 high gives y = 120. It gets a fade toward alpha 1 and a
		/// delayed fade toward 0, and AlertTextFadeAnimDidEnd removes it when that second fade
		/// ends.
		/// </summary>
		public void ShowAlertText(CRenderElement inElement, string inTextKey)
		{
			if(inElement != null)
			{				
				CTextImageElement likeTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(inElement ,Convert.ToInt32(SCNeighbourMenuHudTags.eSocialHudAlertTextLbl), true);
				if(likeTextElement != null)
				{
					likeTextElement.renderElement.RemoveFromParent();
				}			
				likeTextElement				= new GameObject ().AddComponent<CTextImageElement>();
				
				likeTextElement.renderElement.SetFrame(CGeometry.CRectMake(0, 0, 100, 100) );
				SCTextConfigManager.Instance().ApplyConfigToTextElement(likeTextElement, "neighbour_menu_liked");		
				
				likeTextElement.renderElement.SetIsVisible(true);
				likeTextElement.renderElement.SetZOrder(100f);
				likeTextElement.renderElement.SetColor( CGeometry.CRectMake(1, 1, 1, 1));
				likeTextElement.renderElement.SetTag((int)SCNeighbourMenuHudTags.eSocialHudAlertTextLbl);	
				inElement.AddChild(likeTextElement.renderElement, false);
				likeTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(inTextKey));
				// The frame is sized from the rendered text in the element's own font, so the
				// centring offset matches the actual text width.
				CSize stringSize = SCUtilities.GetPixelSizeOfStringWithFont(likeTextElement.GetText(), likeTextElement.GetFontName(), (int)likeTextElement.GetFontSize());				
				CRect frame = new CRect(0,0,stringSize.width, stringSize.height);
				
				frame.origin.x = -frame.size.width/2;
				
				CRect parentFrame = inElement.GetFrame();
				
				frame.origin.y = 	parentFrame.size.height *0.6f;
				
				likeTextElement.renderElement.SetFrame(frame );
				
				// Starting at alpha 0 lets the first fade reveal the label from invisible.
				likeTextElement.renderElement.SetAlpha(0);
				likeTextElement.renderElement.RemoveAllAnimations();
				
				CFadeAnimation currentFadeInAnim = new CFadeAnimation().Init(0.3f,1.0f);
				currentFadeInAnim.SetEase(new CEaseCubicIn());
				
				likeTextElement.renderElement.AddAnimation(currentFadeInAnim);
				
				CFadeAnimation currentFadeAwayAnim = new CFadeAnimation().Init(0.3f, 0.0f);
				currentFadeAwayAnim.SetEase(new CEaseCubicIn());
				currentFadeAwayAnim.SetDelay(3f);
				currentFadeAwayAnim.SetHandlerTarget(this);
				currentFadeAwayAnim.SetAnimationDidEndSelector(new AniamtionHandler(AlertTextFadeAnimDidEnd));
				
				likeTextElement.renderElement.AddAnimation(currentFadeAwayAnim);
				
				likeTextElement.renderElement.Release();
			}
		}
		
		/// <summary>
		/// Removes the element that received the fade animation, not this panel. The local
		/// renderElement hides the field of the same name.
		/// </summary>
		public void AlertTextFadeAnimDidEnd(object inObject)
		{
			CAnimation animation = (CAnimation)inObject;
	
			CRenderElement renderElement = animation.GetAnimationReceiver();
			
			renderElement.RemoveFromParent();
		}
		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
				case (int)SCNeighbourMenuHudTags.eTagFriendAddBtn:
				{
					// Random friends are capped by GetMaxRandomFrndCnt. With a cap of 5, a tap at
					// a count of 5 shows the limit tip and changes nothing. The count is
					// incremented only after UpdateWithValues has refreshed the panel.
					int  randomEntryCnt     = SCGameVariablesConfigManager.Instance().GetMaxRandomFrndCnt();
					int randomEntryInc      = SCUserDetailsManager.Instance.GetRandomFrdTempCount();
					if(randomEntryInc < randomEntryCnt)
					{
						// Add Friend To Social State
						SCUserStateManager.Instance.FollowRandomChef();

						UpdateWithValues();
						SCUserDetailsManager.Instance.IncreaseRandomFrdTempCount();
						
						SCEventManager eventManager             = SCEventManager.Instance;	
						eventManager.SendRandomChefFriendAddedEvent();
					}
					else
					{
						ShowRanFrdMaxLimitTextAnimation();
					}
				}
				break;
				
				case (int)SCNeighbourMenuHudTags.eTagRestaurantLikeBtn:
				{
					// This alert container holds both the like alert labels and the ribbon blast
					// host.
					CRenderElement likeAlertText	= renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eSocialMenuHudAlertText, false);
					if(SCRestaurantLikeManager.Instance.HasLikedRestaurant(SCUserStateManager.Instance.GetGameId()) == true)
					{
						ShowAlertText(likeAlertText, "ALRDY_LKD");
					}
					else
					{
						// The blast host is half the container's size and centred in it. A 200x100
						// container gives a 100x50 host at (50, 25).
						CRenderElement element 				= new GameObject().AddComponent<CRenderElement>();
						element.SetFrame(CGeometry.CRectMake(0,0, likeAlertText.GetFrame().size.width/2, likeAlertText.GetFrame().size.height/2), false);
						element.ClearGraphics();
						element.SetColor(SCDefaults.SC_CLEAR_COLOR);
						likeAlertText.AddChild(element, false);
						
						CRect frame							= element.GetFrame();
						frame.origin.x						= (likeAlertText.GetFrame().size.width - element.GetFrame().size.width)/2;
						frame.origin.y						= (likeAlertText.GetFrame().size.height - element.GetFrame().size.height)/2;
						element.SetFrame(frame);
						
						SCUserInterfaceScene userInterfaceScene	= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						
						CAnimatorHelper animationHelper			= SCSchemaManager.Instance.LoadAnimationForElement(element, userInterfaceScene.renderScene, "terrain/ribbon_blast_anim", string.Empty, string.Empty,false, 1, new AniamtionSelector(RibbonBlastAnimDidEnd));
						animationHelper.AlwaysPlay 				= true;
						ShowAlertText(likeAlertText, "LKD");
						// The like is recorded before UpdateWithValues, so the refresh sees the
						// liked state and makes the button transparent.
						SCRestaurantLikeManager.Instance.LikeRestaurant();
						
						UpdateWithValues();
						SCEventManager.Instance.SendLikeRestaurantEvent((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
					}
					
				}
				break;
				case (int)SCNeighbourMenuHudTags.eTagUnFriendBtn:
				{
					// Analytical Data
					SCEventManager.Instance.SendUnfriendEvent((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
					
					// The analytics event is sent first, then the random chef is unfollowed and
					// the panel refreshed.
					SCUserStateManager.Instance.UnFollowRandomChef();
					UpdateWithValues();
				}
				break;
				case (int)SCNeighbourMenuHudTags.eTagChefCircleHomeBtn:
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleScene(1, (int)SCNeighbourType.eRandomNeighbor);
				}
				break;
				default: break;
			}	
		}
		public void UpdateChefCircleIcon()
		{
		}
 /// <summary>
 /// Adds a tip label below the add button, twice the button's width and shifted left by half its
 /// width. A button at UI origin (100, 50) sized 80x40 gives a tip frame at (60, 90) sized 160x30.
 /// A sine-eased move animation runs on the label, and its end handler RanFrdMaxLimitTexAnimEnd
 /// fades the label and removes it.
 /// </summary>
 public void ShowRanFrdMaxLimitTextAnimation()
 {
            CRenderElement element                              = renderElement.ChildWithTag((int)SCNeighbourMenuHudTags.eSocialMenuHudAddBtn);
            if (null != element)
            {
            CRect fromFrame                                     = element.GetFrame();
            // The origin comes from the touch rect converted to UI coordinates, while the size
            // stays that of the element's frame.
            fromFrame.origin                                    = SCUserInterfaceManager.Instance().GetUIRect(element.GetTouchRect()).origin;
            CRect frame                                         = CGeometry.CRectMake(fromFrame.origin.x - fromFrame.size.width / 2, fromFrame.origin.y + fromFrame.size.height, fromFrame.size.width * 2, 30);
            CPoint origin                                       = frame.origin;

            CTextImageElement tipTextElement                    = new GameObject().AddComponent<CTextImageElement>();
            tipTextElement.renderElement.SetFrame(frame);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(tipTextElement, "ran_frd_max_lmt");

            int  tempCnt                                        = SCGameVariablesConfigManager.Instance().GetMaxRandomFrndCnt();
            string alertText                                    = CLocalizationManager.Instance().GetLocalizedStringForKey("RAN_FRD_MAX_LMT");
            // The cap value is inserted into the localized limit message.
            string formattedAlertText                           = CUtilities.CStringWithFormat(alertText, tempCnt);

            tipTextElement.SetText(formattedAlertText);

            CMoveAnimation moveAnim                             = new CMoveAnimation();
            moveAnim.Init(2f, origin);
            CEaseBase ease                                      = new CEaseSineOut();
            moveAnim.SetEase(ease);

            moveAnim.SetHandlerTarget(this);

            renderElement.AddChild(tipTextElement.renderElement, false);

            tipTextElement.renderElement.AddAnimation(moveAnim);
            moveAnim.SetAnimationDidEndSelector(new AniamtionHandler(RanFrdMaxLimitTexAnimEnd));
            moveAnim.Release();
            tipTextElement.renderElement.Release();
            }
        }
/// <summary>
/// Fades the tip label toward alpha 0.01 and removes it from its parent after a delay of 1. If no
/// receiver is returned, it does nothing.
/// </summary>
public void RanFrdMaxLimitTexAnimEnd(object inAnimation)
 {
            CAnimation animation                                    = (CAnimation)inAnimation;
            CRenderElement element                                  = animation.GetAnimationReceiver();
            CRenderElement renderElement                            = element;
            if (renderElement != null)
            {
                CFadeAnimation fadeAnim                             = new CFadeAnimation().Init(0.9f, 0.01f);
                renderElement.AddAnimation(fadeAnim);
                renderElement.PerformSelectorAfterDelay(new CSelector(renderElement.RemoveFromParent), 1f);
            }
        }
	}
}
