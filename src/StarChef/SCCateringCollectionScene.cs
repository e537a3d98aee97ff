/*
 * Shows the reward screen for a finished catering event, then pays the rewards out.
 * SetCoinAndXpValue stores the base coin, XP and chef-hat amounts and the truck id. SetupScene
 * fills in the texts, works out a time bonus from how much of the event's duration was left, and
 * hides every element. After the dialog has shown, a chain of animation end callbacks reveals the
 * base rewards, then the time bonus, and only then allows closing. Closing sends copies of the
 * coin, XP and chef-hat icons flying to the top menu; each landing credits its reward, and the
 * third landing closes the dialog.
 */
namespace StarChef 
{
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

	/// <summary>
	/// The attribute makes Unity add an SCDialogScene if it is missing, so Awake's GetComponent for
	/// it finds one; the CRenderElement is not covered by the attribute and must already be on the
	/// object.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCateringCollectionScene : MonoBehaviour
	{
		// the render element
		internal CRenderElement renderElement = null;

		// the dialog scene
		internal SCDialogScene dialogScene = null;

		/// <summary>
		/// Base coin reward from SetCoinAndXpValue; it is shown in SetupScene and added to the
		/// bonus when the coin icon lands.
		/// </summary>
		private int mCoinVal;
		private int mXpVal;
		/// <summary>
		/// Chef-hat type: SetupScene uses it to look up the icon, and the landing handler uses it
		/// to award and report the hats.
		/// </summary>
		private int mChefHatsId;
		private int mChefHatsVal;
        /// <summary>
        /// Time-bonus coins and XP are set by SetupScene from the remaining event time, not by the
        /// caller, so they stay 0 until setup has run.
        /// </summary>
        private int mBonusCoinVal;
        private int mBonusXpVal;
        /// <summary>
        /// Selects which catering event's start time and duration the bonus calculation reads.
        /// </summary>
        private int mTruckId;
        /// <summary>
        /// Gates CloseDialog, including background taps. SetupScene sets it false and
        /// ShowTimeBonusXpAndCoins sets it true, so the rewards cannot be collected until the whole
        /// reveal has played.
        /// </summary>
        private bool mCanClose;

		/// <summary>
		/// Counts flying reward icons that have landed; the dialog closes when it reaches 3.
		/// </summary>
		private int mAnimIndex;
		
		private void Awake ()
		{
			renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene> ();
            // The show-complete hook is added with += while setup and close are assigned, so this
            // scene replaces any earlier setup and close handlers but not earlier show-complete
            // handlers.
            dialogScene.m_DialogShowComplete += DialogShowComplete;
            dialogScene.m_SetupScene = SetupScene;
            dialogScene.m_CloseDialog = CloseDialog;

			mCoinVal = 0;
			mXpVal = 0;
			mChefHatsId = 0;
			mChefHatsVal = 0;
            mBonusCoinVal = 0;
            mBonusXpVal = 0;
            mTruckId = 0;
            mCanClose = true;
            mAnimIndex = 0;
            
            // This flag is the guard CollectXpAndCoin checks, and CloseDialog clears it after the
            // first collection, so a set of rewards is collected only once per flag being true.
            dialogScene.CanCloseDialogForOutsideTap = true;
            
            dialogScene.SetBGColor(SCDefaults.SC_TRANS_FADED_COLOR);
            // Tapping the faded background goes through the same mCanClose gate as the close
            // button.
            dialogScene.m_BGTapHandle = CloseDialog;
        }
        
        /// <summary>
        /// The stored values are read later by SetupScene and the landing handler, so they must be
        /// set before setup runs for the screen and the payout to match.
        /// </summary>
        public void SetCoinAndXpValue (int inCoinVal , int inXpVal, int inChefHatsId, int inChefHatsVal, int inTruckId)
        {
            mCoinVal = inCoinVal;
            mXpVal = inXpVal;
            mChefHatsId = inChefHatsId;
            mChefHatsVal = inChefHatsVal;
            mTruckId = inTruckId;
        }

		public void SetupScene()
		{
            // The base dialog setup runs first, then this scene's elements are filled in.
            dialogScene.SetupScene();
			// set the chef hats icon
			CRenderElement chefHatsIcon = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_ICON);
			SCChefHatsInfo info = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(mChefHatsId);
			// If no info exists for the id, the icon keeps whatever graphics it already had.
			if (info != null)
			{
				chefHatsIcon.SetGraphics (SCUtilities.GetStringArray(new string[]{info.GetIconPath(),null}));
			}
			
			CTextImageElement textImageElement = null;
			
			// Each text element is styled from a named text config before its value is set, so the
			// config's font and layout apply to the number.
			textImageElement = renderElement.ChildWithTag<CTextImageElement> (CConstant.TAG_CATERING_COLLECTION_COIN_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"cat_collec_coin");
            string coinValue = mCoinVal.ToString();
            textImageElement.SetText (coinValue);
            
            textImageElement = renderElement.ChildWithTag<CTextImageElement> (CConstant.TAG_CATERING_COLLECTION_XP_TEXT, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"cat_collec_xp");
            string xpValue = mXpVal.ToString();
            textImageElement.SetText (xpValue);
            
            textImageElement = renderElement.ChildWithTag<CTextImageElement> (CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_TEXT, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"cat_collec_chf_hats");
            textImageElement.SetText (mChefHatsVal.ToString());

            textImageElement = renderElement.ChildWithTag<CTextImageElement> (CConstant.TAG_CATERING_COLLECTION_BONUS_TEXT, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"cat_collec_bons");
            // The heading comes from a localization key rather than fixed text.
            string bonusText = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_COLL_BONS");
            textImageElement.SetText (bonusText);
            
            // stars
            
            CRenderElement starIcon = renderElement.ChildWithTag (CConstant.TAG_CATE_COLLEC_STAR_ONE_ICON);
            // The star's graphics are cleared so that only the glow animation draws it.
            starIcon.ClearGraphics ();
            // The glow is attached only when the star has no animations, so running setup again
            // does not stack a second glow on the same star.
            if (starIcon.Animations().Count <= 0)
            {
                CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(starIcon, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1);
                anim.AlwaysPlay = true;
            }
            
            starIcon = renderElement.ChildWithTag (CConstant.TAG_CATE_COLLEC_STAR_TWO_ICON);
            starIcon.ClearGraphics ();
            if (starIcon.Animations().Count <= 0)
            {
                CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(starIcon, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1);
                anim.AlwaysPlay = true;
            }
            
            starIcon = renderElement.ChildWithTag (CConstant.TAG_CATE_COLLEC_STAR_THREE_ICON);
            starIcon.ClearGraphics ();
            if (starIcon.Animations().Count <= 0)
            {
                CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(starIcon, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1);
                anim.AlwaysPlay = true;
            }
            
            // Elapsed time is now minus the event start. Example: a 3600 s event that started 1000
            // s ago leaves 2600 s.
            double cTime = SCGameTimeManager.Instance().GetCurrentTime();
            double eventStartTime = SCCateringOrderManager.Instance.GetEventStartTimeForTruckId(mTruckId);
            double eventDuration = SCCateringOrderManager.Instance.GetCateringEventDurationForTruckId(mTruckId);
            
            // Each factor is the number of seconds of remaining time that earns one bonus unit.
            int bonusXpFator = SCGameVariablesConfigManager.Instance().GetCatBonusXpFactor();
            int bonusCoinFator = SCGameVariablesConfigManager.Instance().GetCatBonusCoinFactor();
            
            double remTime = Math.Max(0.0, eventDuration - (cTime - eventStartTime));
            // Math.Ceiling rounds toward positive infinity. If the event has run past its
            // duration, remTime is held at 0, so the bonus is 0 however long the overrun. The
            // factor must be nonzero: dividing by zero yields an infinite double, and the decimal
            // cast then throws OverflowException.
            mBonusXpVal = (int)Math.Ceiling((decimal)(remTime / bonusXpFator));
            // Example: 2600 s remaining with a coin factor of 300 gives 2600 / 300 = 8.67, rounded
            // up to 9 bonus coins; an exact 2600 / 100 gives 26.
            mBonusCoinVal = (int)Math.Ceiling((decimal)(remTime / bonusCoinFator));
            
			// The two time-bonus stars get the same glow treatment as the three header stars.
			CRenderElement timeBonusIcon1 = renderElement.ChildWithTag (CConstant.TAG_CATE_COLLEC_TIME_BONUS_STAR_ONE_ICON);
            timeBonusIcon1.ClearGraphics ();
            if (timeBonusIcon1.Animations().Count <= 0)
            {
                CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(timeBonusIcon1, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1);
                anim.AlwaysPlay = true;
            }
            
            CRenderElement timeBonusIcon2 = renderElement.ChildWithTag (CConstant.TAG_CATE_COLLEC_TIME_BONUS_STAR_TWO_ICON);
            timeBonusIcon2.ClearGraphics ();
            if (timeBonusIcon2.Animations().Count <= 0)
            {
                CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(timeBonusIcon2, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1);
                anim.AlwaysPlay = true;
            }
            
			// The time-bonus amounts reuse the base reward text styles so both rows look the same.
			textImageElement = renderElement.ChildWithTag<CTextImageElement> (CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_COIN_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"cat_collec_coin");
            string bonusCoinValue = mBonusCoinVal.ToString();
			textImageElement.SetText (bonusCoinValue);
			
			textImageElement = renderElement.ChildWithTag<CTextImageElement> (CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_XP_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"cat_collec_xp");
            string bonusXpValue = mBonusXpVal.ToString();
			textImageElement.SetText (bonusXpValue);
			
			textImageElement = renderElement.ChildWithTag<CTextImageElement> (CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"cat_collec_bons");
			string timeBonusText = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_COLL_TIM_BONS");
			textImageElement.SetText (timeBonusText);

            // set all object as visible false
            renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_STAR_ONE_ICON).SetIsVisible(false);
            renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_STAR_TWO_ICON).SetIsVisible(false);
            renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_STAR_THREE_ICON).SetIsVisible(false);

            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_COIN_ICON).SetIsVisible(false);
            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_XP_ICON).SetIsVisible(false);
            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_ICON).SetIsVisible(false);

            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_COIN_TEXT).SetIsVisible(false);
            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_XP_TEXT).SetIsVisible(false);
            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_TEXT).SetIsVisible(false);

            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_BONUS_TEXT).SetIsVisible(false);

            renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_TIME_BONUS_STAR_ONE_ICON).SetIsVisible(false);
            renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_TIME_BONUS_STAR_TWO_ICON).SetIsVisible(false);


            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_COIN_ICON).SetIsVisible(false);
            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_COIN_TEXT).SetIsVisible(false);
            
            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_XP_ICON).SetIsVisible(false);
            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_XP_TEXT).SetIsVisible(false);
            

            renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_TEXT).SetIsVisible(false);
            
            // Closing stays blocked from here until ShowTimeBonusXpAndCoins finishes the reveal.
            mCanClose = false;
		}

		public void CloseDialog()
		{
			// remove the dialog
			// show all the gained coins and xp
			// close the dialog
            if(mCanClose)
            {
                // Collection runs before the outside-tap flag is cleared, because CollectXpAndCoin
                // does nothing once that flag is false. Clearing it afterwards makes any later
                // close call skip collecting.
                CollectXpAndCoin();
                dialogScene.CanCloseDialogForOutsideTap = false;
            }
		}

        public void DialogShowComplete (object inObject)
        {
			// bring the bonus text from left
            BringBonusTextFromLeft();
        }

		// bring the text and icon from the left with 0.2s delay and then display coins xp and chef hats

		public void BringBonusTextFromLeft()
		{
			// The heading is placed just off the left edge and slides back to its laid-out
			// position. The end callback then starts the base-reward reveal.
			CRenderElement bonusText = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_BONUS_TEXT);
            bonusText.SetIsVisible(true);
			CRect frame = bonusText.GetFrame ();
			// With x set to minus the width, the right edge sits at 0. Example: a 300-wide heading
			// starts at x = -300, keeping its y and size.
			bonusText.SetFrame (CGeometry.CRectMake (-frame.size.width,frame.origin.y,frame.size.width,frame.size.height),false);
			CMoveAnimation moveAnimation = new CMoveAnimation ();
			// The move goes back to the original origin captured before the frame was changed,
			// over 1 s after a 0.2 s delay, easing out.
			moveAnimation.Init (1.0f, frame.origin);
			moveAnimation.SetEase (new CEaseQuadOut ());
			moveAnimation.SetDelay (0.2f);
            moveAnimation.SetHandlerTarget(this);
            moveAnimation.SetAnimationDidEndSelector(ShowXpAndCoins);
			bonusText.AddAnimation (moveAnimation);
		}

		// show xp coins and chef hats

		public void ShowXpAndCoins(object obj)
		{
			CRenderElement coinIcon = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_COIN_ICON);
			coinIcon.SetIsVisible(true);
			
			// Only the coin icon's bounce carries an end callback, so the time-bonus stage starts
			// when that bounce finishes. The guard skips loading a bounce, and with it the
			// callback, if the icon already has an animation attached.
			if (coinIcon.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement (coinIcon, "guide/attribute_bounce", false, BringTimeBonusTextFromRight);
			}
			
			CRenderElement xpIcon = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_XP_ICON);
			xpIcon.SetIsVisible(true);
			
			if (xpIcon.Animations().Count == 0)
			{
				// The XP and chef-hat bounces have no end callback; they only play alongside the
				// coin bounce.
				SCSchemaManager.Instance.LoadGuideAnimationForElement (xpIcon, "guide/attribute_bounce");
			}
			
			CRenderElement chefHatsIcon = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_ICON);
			chefHatsIcon.SetIsVisible(true);
			
			if (chefHatsIcon.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement (chefHatsIcon, "guide/attribute_bounce");
			}
			
			CRenderElement coinText = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_COIN_TEXT);
			coinText.SetIsVisible(true);
			
			if (coinText.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement (coinText, "guide/attribute_bounce");
			}
			
			CRenderElement xpText = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_XP_TEXT);
			xpText.SetIsVisible(true);
			
			if (xpText.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement (xpText, "guide/attribute_bounce");
			}
			
			CRenderElement chefHatsText = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_TEXT);
			chefHatsText.SetIsVisible(true);
			
			if (chefHatsText.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement (chefHatsText, "guide/attribute_bounce");
			}
		}

		// bring the text and icon from the right with a delay of 0.5s
		public void BringTimeBonusTextFromRight(object obj)
		{
            // The three header stars appear here, after the base rewards, not during the first
            // reveal.
            renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_STAR_ONE_ICON).SetIsVisible(true);
            renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_STAR_TWO_ICON).SetIsVisible(true);
            renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_STAR_THREE_ICON).SetIsVisible(true);

            CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();

			CRenderElement timeBonusText = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_TEXT);
            timeBonusText.SetIsVisible(true);
			CRect frame = timeBonusText.GetFrame ();
			// Setting x to the screen width puts the heading just past the right edge. It slides
			// back to its saved origin over 1 s after a 0.5 s delay.
			timeBonusText.SetFrame (CGeometry.CRectMake (screenSize.width, frame.origin.y, frame.size.width,frame.size.height),false);
			CMoveAnimation moveAnimation = new CMoveAnimation ();
			moveAnimation.Init (1.0f, frame.origin);
			moveAnimation.SetEase (new CEaseQuadOut ());
			moveAnimation.SetDelay (0.5f);
            moveAnimation.SetHandlerTarget(this);
            moveAnimation.SetAnimationDidEndSelector(ShowTimeBonusXpAndCoins);
			timeBonusText.AddAnimation (moveAnimation);
		}

		// show time bonus xp and coins

		public void ShowTimeBonusXpAndCoins(object obj)
		{
			// The time-bonus icons and texts bounce in without callbacks, and the reveal ends at
			// the bottom of this method.
			CRenderElement timeBonusXpIcon = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_XP_ICON);
			timeBonusXpIcon.SetIsVisible (true);
			
			if (timeBonusXpIcon.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement (timeBonusXpIcon, "guide/attribute_bounce");
			}
			
			CRenderElement timeBonusCoinIcon = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_COIN_ICON);
			timeBonusCoinIcon.SetIsVisible (true);
			
			if (timeBonusCoinIcon.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement (timeBonusCoinIcon, "guide/attribute_bounce");
			}
			
            CRenderElement timeBonusCoinText = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_COIN_TEXT);
			timeBonusCoinText.SetIsVisible (true);
			
			if (timeBonusCoinText.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement (timeBonusCoinText, "guide/attribute_bounce");
			}
			
			CRenderElement timeBonusXpText = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_XP_TEXT);
			timeBonusXpText.SetIsVisible (true);
			
			if (timeBonusXpText.Animations().Count == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement (timeBonusXpText, "guide/attribute_bounce");
			}
            
            CRenderElement timeBonusIcon1 = renderElement.ChildWithTag (CConstant.TAG_CATE_COLLEC_TIME_BONUS_STAR_ONE_ICON);
            timeBonusIcon1.SetIsVisible (true);

            CRenderElement timeBonusIcon2 = renderElement.ChildWithTag (CConstant.TAG_CATE_COLLEC_TIME_BONUS_STAR_TWO_ICON);
            timeBonusIcon2.SetIsVisible (true);
            
            // Only now can a close or background tap collect the rewards.
            mCanClose = true;
		}

        public void CollectXpAndCoin()
        {
            // This flag is true until the first CloseDialog clears it, so a repeat close does not
            // spawn a second set of flying icons.
            if(dialogScene.CanCloseDialogForOutsideTap)
            {
                CRenderElement xpIcon = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_XP_ICON);
                CRenderElement coinIcon = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_COIN_ICON);
                CRenderElement chefHatsIcon = renderElement.ChildWithTag (CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_ICON);
                
                if(coinIcon != null)
                {
                    // The icon's touch rect is converted to UI coordinates, then the dialog's own
                    // origin is subtracted because the flying copy is added as a child of this
                    // dialog. Example: UI x 420 with the dialog at x 100 gives 320.
                    CRect rect = SCUserInterfaceManager.Instance().GetUIRect (coinIcon.GetTouchRect());
                    rect.origin.x = rect.origin.x - renderElement.GetFrame().origin.x;
                    rect.origin.y = rect.origin.y - renderElement.GetFrame().origin.y;
                    // The rect becomes a square using the larger side. Example: 40x56 becomes
                    // 56x56.
                    float tempSize = rect.size.width > rect.size.height ? rect.size.width:rect.size.height;
                    rect.size = CGeometry.CSizeMake(tempSize,tempSize);
                    // Each flying copy carries its icon's tag, and that tag later tells the
                    // landing handler which reward to credit.
                    ShowCollectionAnimation(coinIcon.GetGraphics(),mCoinVal,rect,coinIcon.GetZorder() + 5,coinIcon.GetTag());
                }
                if(xpIcon != null)
                {
                    CRect rect  = SCUserInterfaceManager.Instance().GetUIRect (xpIcon.GetTouchRect());
                    rect.origin.x = rect.origin.x - renderElement.GetFrame().origin.x;
                    rect.origin.y = rect.origin.y - renderElement.GetFrame().origin.y;
                    float tempSize = rect.size.width > rect.size.height ? rect.size.width:rect.size.height;
                    rect.size = CGeometry.CSizeMake(tempSize,tempSize);
                    ShowCollectionAnimation(xpIcon.GetGraphics(),mXpVal,rect,xpIcon.GetZorder() + 5,xpIcon.GetTag());
                }
                if(chefHatsIcon != null)
                {
                    CRect rect  = SCUserInterfaceManager.Instance().GetUIRect (chefHatsIcon.GetTouchRect());
                    rect.origin.x = rect.origin.x - renderElement.GetFrame().origin.x;
                    rect.origin.y = rect.origin.y - renderElement.GetFrame().origin.y;
                    float tempSize = rect.size.width > rect.size.height ? rect.size.width:rect.size.height;
                    rect.size = CGeometry.CSizeMake(tempSize,tempSize);
                    ShowCollectionAnimation(chefHatsIcon.GetGraphics(),mChefHatsVal,rect,chefHatsIcon.GetZorder() + 5,chefHatsIcon.GetTag());
                }  
                // The originals are hidden so that only the flying copies are seen heading to the
                // top menu.
                xpIcon.SetIsVisible(false);
                coinIcon.SetIsVisible(false);
                chefHatsIcon.SetIsVisible(false);
                
                renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_STAR_ONE_ICON).SetIsVisible(false);
                renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_STAR_TWO_ICON).SetIsVisible(false);
                renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_STAR_THREE_ICON).SetIsVisible(false);

                renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_COIN_TEXT).SetIsVisible(false);
                renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_XP_TEXT).SetIsVisible(false);
                renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_TEXT).SetIsVisible(false);
                
                renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_BONUS_TEXT).SetIsVisible(false);
                

                // The time-bonus row is hidden but gets no flying copy of its own; its amounts are
                // added when the base coin and XP icons land.
                renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_TIME_BONUS_STAR_ONE_ICON).SetIsVisible(false);
                renderElement.ChildWithTag(CConstant.TAG_CATE_COLLEC_TIME_BONUS_STAR_TWO_ICON).SetIsVisible(false);


                renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_COIN_ICON).SetIsVisible(false);
                renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_COIN_TEXT).SetIsVisible(false);
                
                renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_XP_ICON).SetIsVisible(false);
                renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_XP_TEXT).SetIsVisible(false);
                

                renderElement.ChildWithTag(CConstant.TAG_CATERING_COLLECTION_TIME_BONUS_TEXT).SetIsVisible(false);
                               
            }
        }

        public void CheckForLevelUp()
        {
            // The level-up check runs only while the player is in their own scene.
            int uisceneIndex = (int)(SCUserSceneManager.Instance().GetCurrentUserScene());
            if(uisceneIndex == (int)(SCUserSceneTag.eSCUserSceneSelf))
            {
                int level = (int)(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
                SCGameLevel levelDetails = SCGameLevelConfigManager.Instance().GetDetailsOfLevel((uint)level);
                if (levelDetails == null)
                {
                    return;
                }
                // XP and the goal are read before the manager's CheckForLevelUp runs, so the
                // comparison uses the values from before that call.
                int xpValue = SCUserDetailsManager.Instance.GetXpCount();
                uint goalXp = levelDetails.GetGoalXP();
                
                SCUserDetailsManager.Instance.CheckForLevelUp();
                if(xpValue >= goalXp) // level up
                {
                    // When this is called from the XP landing, CloseDialog has already cleared the
                    // outside-tap flag, so its CollectXpAndCoin call skips and no new icons are
                    // spawned.
                    CloseDialog();
                }
            }
        }
        
        public void ShowCollectionAnimation(List<string> inIconPath, int inCount, CRect inRect, float inZOrder,int inTag)
        {
            // A new GameObject with its own render element is created for each flying icon and
            // added as a child of this dialog.
            CRenderElement collectionEle = new GameObject().AddComponent<CRenderElement>();
            collectionEle.ClearGraphics();
            // A fixed z-order of 120 is used, so the copy draws at that depth rather than at the
            // value passed in.
            collectionEle.SetZOrder(120);
            collectionEle.SetFrame(inRect,false);
            renderElement.AddChild(collectionEle,false);
            collectionEle.Release();
            // The info object carries the tag and amount to CollectionFadeAnimationEnded, which
            // reads it back from the element the animation ran on.
            SCCateringCollectionInfo info;
            info = new SCCateringCollectionInfo();
            info.mTag = inTag;
            info.mValue = inCount;
            collectionEle.SetInfo(info);
            collectionEle.SetGraphics(inIconPath);
            
            CScaleAnimation sclAnimOne = new CScaleAnimation().Init(0.22f,CGeometry.CPointMake(1.0f,1.0f),CGeometry.CPointMake(1.33f,1.33f));
            sclAnimOne.SetEase(new CEaseCubicIn());
            
            // 0.7518797 is 1/1.33, the reciprocal of the first scale's target.
            CScaleAnimation sclAnimTwo = new CScaleAnimation().Init(0.23f,CGeometry.CPointMake(1.0f,1.0f),CGeometry.CPointMake(0.7518797f,0.7518797f));
            sclAnimTwo.SetEase(new CEaseQuadOut());
            
            CRect tempRect = CGeometry.CRectZero;
            // Each reward type flies to its own counter in the top menu. Any other tag keeps
            // CRectZero, so its target becomes the origin.
            switch(inTag)
            {
                case CConstant.TAG_CATERING_COLLECTION_XP_ICON:
                    tempRect = SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetTopMenuXpIconTouchRect();
                    break;
                case CConstant.TAG_CATERING_COLLECTION_COIN_ICON:
                    tempRect = SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetTopMenuCoinIconTouchRect();
                    break;
                case CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_ICON:
                    tempRect = SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetChefHatsButtonTouchRect();
                    break;
                default:
                    break;
            }
            
            // The target is the counter's origin, lowered by a quarter of its height. Example: a
            // rect at (20, 10) with height 40 gives (20, 20).
            CPoint cpoint = CGeometry.CPointMake(tempRect.origin.x,tempRect.origin.y + tempRect.size.height/4);
            // The path length is divided by the returned value, which therefore works as a speed.
            // Example: 600 points at 1200 gives a 0.5 s flight, so longer paths take longer.
            float duration = (CGeometry.CDistanceBetweenPoints(cpoint,inRect.origin))/SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetCollectAnimDuration();
            
            CBezierCurveMoveAnimation bezierCurveAnim = new CBezierCurveMoveAnimation();
            bezierCurveAnim.Init(duration,cpoint);
            CEaseBase bezCurveEase = new CEaseQuadIn();
            bezierCurveAnim.SetEase(bezCurveEase);
            
            List<CAnimation> animsArr = new List<CAnimation>();
            animsArr.Add(sclAnimOne);
            animsArr.Add(sclAnimTwo);
            animsArr.Add(bezierCurveAnim);
            
            // The three steps run in order (swell, shrink, curved flight), and the end callback
            // fires after the flight.
            CAnimationSequence seq = new CAnimationSequence();
            seq.Init(animsArr);
            seq.SetHandlerTarget(this);
            seq.SetAnimationDidEndSelector(CollectionFadeAnimationEnded);
            collectionEle.AddAnimation(seq);            
        }
        
        public void CollectionFadeAnimationEnded(object inEle)
        {
            // The handler receives the finished sequence and gets the flying element from it as
            // the animation receiver.
            CAnimation seq = (CAnimation)inEle;
            CRenderElement ele = seq.GetAnimationReceiver ();
            int resourceTag = 0;
            int resourceValue = 0;
            if(ele != null)
            {
                SCCateringCollectionInfo info = (SCCateringCollectionInfo)ele.GetInfo();
                resourceTag = info.mTag;
                resourceValue = info.mValue;
                // The info is cleared and the element removed so that the copy is gone once its
                // reward is credited. With no receiver the tag stays 0 and the switch falls
                // through to the default case.
                ele.SetInfo(null);
                ele.RemoveFromParent();
            }
            switch(resourceTag)
            {
                case CConstant.TAG_CATERING_COLLECTION_XP_ICON:
                    mAnimIndex ++;
                    // CheckForLevelUp runs before AddXP, so its XP reading does not include the XP
                    // from this collection.
                    CheckForLevelUp();
                    // Base and time-bonus XP are added together. Example: 40 base plus 26 bonus
                    // adds 66.
                    SCUserDetailsManager.Instance.AddXP(mXpVal + mBonusXpVal);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateTopMenuXPValue();
                    break;
                case CConstant.TAG_CATERING_COLLECTION_COIN_ICON:
                    mAnimIndex ++;

                    SCAudioManager.SC_PLAY_SFX("sfx_coins_gain");

                    // Coins are credited as base plus bonus, e.g. 50 + 9 = 59, and the top-menu
                    // coin display is updated with the same total.
                    SCUserDetailsManager.Instance.AddToCoinsCount(mCoinVal + mBonusCoinVal,false);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateTopMenuCoin(1,(mCoinVal + mBonusCoinVal),true);
                    // report store event for coin collection
                    SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCEventCoinSourcesByLevel.eSCEventCoinSourcesByLevelAttributeSourceCateringBonus,mBonusCoinVal);
                    // The completion coins are reported as a separate event from the bonus, so the
                    // two sources can be counted apart.
                    SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCEventCoinSourcesByLevel.eSCEventCoinSourcesByLevelAttributeSourceCateringCompleted,mCoinVal);
                    break;
                case CConstant.TAG_CATERING_COLLECTION_CHEF_HATS_ICON:
                    mAnimIndex ++;
                    // Chef hats get no time bonus; only the amount set by the caller is awarded,
                    // under its type id.
                    SCUserDetailsManager.Instance.AddChefHats(mChefHatsId,mChefHatsVal);
                    SCEventManager.Instance.SendChefHatSourceEvent((int)SCGamePlayEvents.ChefHatSourceCatering,mChefHatsVal,mChefHatsId);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefHatsUpdateAnimation(1,mChefHatsId,mChefHatsVal);
                    break;
                default:
                    break;               
            }
            // reset the catering to default status here
            if(mAnimIndex == 3)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().CloseCateringUISceneForEventCompletion();
                dialogScene.CloseDialog();
            }
        }
	}
}
