/*
 * Drives a game's top status bar built from a CRenderElement tree, finding each label, icon,
 * button and animation holder by numeric child tag on every call instead of keeping references.
 * Awake wires a touch override and resets the cached values. InitializeTopMenu then sets sorting,
 * hides the animation holders and gives the buttons their pressed offsets, UpdateFonts applies
 * text configs, and UpdateWithValues pulls each figure from SCUserDetailsManager and pushes it
 * through the Set methods. The goodies display has two layouts keyed on whether purchased goodies
 * exist, and UpdateGoodiesUI, SetTotalCollectedGoodies, SetTotalPurchasedGoodies and
 * SetGoodiesRefillTime all branch on that same count so text lands in the element that is visible.
 * The remaining methods start, stop or spawn short animations on those children, and
 * ShowDeductionAnimation's spawned element removes itself when its fade ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// RequireComponent makes Unity attach a CRenderElement next to this script, which Awake relies
    /// on when it fills renderElement; ExecuteInEditMode means Awake and the touch override also
    /// run in the editor.
    /// </summary>
    [RequireComponent(typeof(CRenderElement))]
    [ExecuteInEditMode]
    public class SCTopMenu : MonoBehaviour
    {
        /// <summary>
        /// When false, CanHandleTouchesBegan refuses new touches before the render element is
        /// asked; only SetAllowTouch changes it after Awake.
        /// </summary>
        protected bool mAllowTouch;
        /// <summary>
        /// Last XP figure written by SetXPValue; it keeps its old value when the level lookup there
        /// returns null.
        /// </summary>
        protected int mLastSetXPVal;
        /// <summary>
        /// Last coin total written by SetTotalCollectedCoins and read back through GetLastCoinVal;
        /// no other setter updates it.
        /// </summary>
        protected int mLastCoinVal;
        /// <summary>
        /// The CRenderElement on the same GameObject and the root of every ChildWithTag lookup in
        /// this class.
        /// </summary>
        internal CRenderElement renderElement;

        /// Function will be invoked when the script is just about to instantiated and added to the object.
        void Awake()
        {
            // Must be set before any other method runs, since they all dereference renderElement
            // directly.
            renderElement = this.GetComponent<CRenderElement>();
            mAllowTouch = true;
            mLastSetXPVal = 0;
            mLastCoinVal = 0;

            // Routes began-touch checks for this element through CanHandleTouchesBegan so
            // SetAllowTouch can block the whole menu at once.
            renderElement.m_CanHandleTouchBegninOverride = new TouchHandlerOverride(CanHandleTouchesBegan);
        }

        public int GetLastSetXPVal()
        {
            return mLastSetXPVal;
        }

        public int GetLastCoinVal()
        {
            return mLastCoinVal;
        }

        public bool CanHandleTouchesBegan(List<CTouch> inTouches, CEvent inEvent)
        {
            // The && short-circuits: with mAllowTouch false the element's own
            // CanHandleTouchesBegan is never called and the result is false.
            bool ret = mAllowTouch &&  renderElement.CanHandleTouchesBegan(inTouches, inEvent);

            return ret;
        }

        /// <summary>
        /// Assumes the loaded schema holds every tagged child used here, since each lookup result
        /// is dereferenced without a check. The progress bar, element 6006 and all six animation
        /// holders are moved onto this element's sorting layer, with order 1 for the pack holders,
        /// 2 for the bar and collection holders and 3 for 6006, so 6006 draws above the bar.
        /// </summary>
        public void InitializeTopMenu()
        {
            renderElement.SetName("SCTopMenu");

            CRenderElement ele = null;
            CProgressElement progressBar = renderElement.ChildWithTag<CProgressElement>(4001, false);
            // Set once here so later SetValue calls from SetXPIndicatorProgressPercent use
            // animated fill at rate 0.05.
            progressBar.SetAnimatedFill(true);
            progressBar.SetAnimatedFillRate(0.05f);
            progressBar.renderElement.UpdateSortingLayer(this.renderElement.SortingLayer, true);
            progressBar.renderElement.UpdateSortingOrder(2, true);

            CRenderElement xpTitleEle = renderElement.ChildWithTag(6006, false);
            xpTitleEle.UpdateSortingLayer(this.renderElement.SortingLayer, true);
            xpTitleEle.UpdateSortingOrder(3, true);

            // Holders 2013, 2024 and 4080 start clear, without graphics and hidden; the
            // Show*CollectionAnimation methods make them visible and load an animation into them,
            // and AttributeAnimDidEnd hides them again.
            CRenderElement coinsAttrAnim = renderElement.ChildWithTag(2013, false);
            coinsAttrAnim.SetColor(SCDefaults.SC_CLEAR_COLOR);
            coinsAttrAnim.ClearGraphics();
            coinsAttrAnim.SetIsVisible(false);
            coinsAttrAnim.UpdateSortingLayer(this.renderElement.SortingLayer, true);
            coinsAttrAnim.UpdateSortingOrder(2, true);

            CRenderElement cashAttrAnim = renderElement.ChildWithTag(2024, false);
            cashAttrAnim.SetColor(SCDefaults.SC_CLEAR_COLOR);
            cashAttrAnim.ClearGraphics();
            cashAttrAnim.SetIsVisible(false);
            cashAttrAnim.UpdateSortingLayer(this.renderElement.SortingLayer, true);
            cashAttrAnim.UpdateSortingOrder(2, true);

            CRenderElement goodiesAttrAnim = renderElement.ChildWithTag(4080, false);
            goodiesAttrAnim.SetColor(SCDefaults.SC_CLEAR_COLOR);
            goodiesAttrAnim.ClearGraphics();
            goodiesAttrAnim.SetIsVisible(false);
            goodiesAttrAnim.UpdateSortingLayer(this.renderElement.SortingLayer, true);
            goodiesAttrAnim.UpdateSortingOrder(2, true);

            // Holders 11013, 11024 and 11080 get the same reset but sort order 1;
            // Start*PackAnimation reveals them and Stop*PackAnimation hides them.
            ele = renderElement.ChildWithTag(11013, false);
            ele.SetColor(SCDefaults.SC_CLEAR_COLOR);
            ele.ClearGraphics();
            ele.SetIsVisible(false);
            ele.UpdateSortingLayer(this.renderElement.SortingLayer, true);
            ele.UpdateSortingOrder(1, true);

            ele = renderElement.ChildWithTag(11024, false);
            ele.SetColor(SCDefaults.SC_CLEAR_COLOR);
            ele.ClearGraphics();
            ele.SetIsVisible(false);
            ele.UpdateSortingLayer(this.renderElement.SortingLayer, true);
            ele.UpdateSortingOrder(1, true);

            ele = renderElement.ChildWithTag(11080, false);
            ele.SetColor(SCDefaults.SC_CLEAR_COLOR);
            ele.ClearGraphics();
            ele.SetIsVisible(false);
            ele.UpdateSortingLayer(this.renderElement.SortingLayer, true);
            ele.UpdateSortingOrder(1, true);

            // Plate and text start hidden; UpdateChefDesignation shows them once the star rating
            // is above zero.
            CRenderElement chefPlateEle = renderElement.ChildWithTag(9212, false);
            chefPlateEle.SetIsVisible(false);

            CRenderElement chefTitleEle = renderElement.ChildWithTag(9213, false);
            chefTitleEle.SetIsVisible(false);

            // Each of the four push items gets its value text and icon registered as related
            // elements, then a pressed-state offset.
            CPushElement starPushItem = renderElement.ChildWithTag<CPushElement>(5582, false);
            CTextImageElement starEle = renderElement.ChildWithTag<CTextImageElement>(6002, false);
            CRenderElement starImgEle = renderElement.ChildWithTag(5002, false);
            CTextImageElement decorPointTitle = renderElement.ChildWithTag<CTextImageElement>(6582, false);
            starPushItem.AddRelatedElement(starEle.renderElement);
            starPushItem.AddRelatedElement(starImgEle);
            starPushItem.AddRelatedElement(decorPointTitle.renderElement);
            // Offset is the push item's frame size scaled per axis by
            // kTopMenuBtnPressedOffsetScale; if that scale were (0.05, 0.05), a 100 by 40 frame
            // would give an offset of (5, 2).
            starPushItem.SetPressedStateOffset(CGeometry.CPointMake(starPushItem.renderElement.GetFrame().size.width * SCDefaults.kTopMenuBtnPressedOffsetScale.x, starPushItem.renderElement.GetFrame().size.height * SCDefaults.kTopMenuBtnPressedOffsetScale.y));

            CPushElement coinsPushItem = renderElement.ChildWithTag<CPushElement>(5003, false);
            CTextImageElement coinsEle = renderElement.ChildWithTag<CTextImageElement>(6003, false);
            CRenderElement coinsImgEle = renderElement.ChildWithTag(4003, false);
            coinsPushItem.AddRelatedElement(coinsEle.renderElement);
            coinsPushItem.AddRelatedElement(coinsImgEle);
            coinsPushItem.SetPressedStateOffset(CGeometry.CPointMake(coinsPushItem.renderElement.GetFrame().size.width * SCDefaults.kTopMenuBtnPressedOffsetScale.x, coinsPushItem.renderElement.GetFrame().size.height * SCDefaults.kTopMenuBtnPressedOffsetScale.y));

            CPushElement cashPushItem = renderElement.ChildWithTag<CPushElement>(5004, false);
            CTextImageElement cashEle = renderElement.ChildWithTag<CTextImageElement>(6004, false);
            CRenderElement cashImgEle = renderElement.ChildWithTag(4004, false);
            cashPushItem.AddRelatedElement(cashEle.renderElement);
            cashPushItem.AddRelatedElement(cashImgEle);
            cashPushItem.SetPressedStateOffset(CGeometry.CPointMake(cashPushItem.renderElement.GetFrame().size.width * SCDefaults.kTopMenuBtnPressedOffsetScale.x, cashPushItem.renderElement.GetFrame().size.height * SCDefaults.kTopMenuBtnPressedOffsetScale.y));

            CPushElement goodiesPushItem = renderElement.ChildWithTag<CPushElement>(5005, false);
            CTextImageElement goodiesEle = renderElement.ChildWithTag<CTextImageElement>(6005, false);
            CRenderElement goodiesImgEle = renderElement.ChildWithTag(4580, false);
            goodiesPushItem.AddRelatedElement(goodiesEle.renderElement);
            goodiesPushItem.AddRelatedElement(goodiesImgEle);
            goodiesPushItem.SetPressedStateOffset(CGeometry.CPointMake(goodiesPushItem.renderElement.GetFrame().size.width * SCDefaults.kTopMenuBtnPressedOffsetScale.x, goodiesPushItem.renderElement.GetFrame().size.height * SCDefaults.kTopMenuBtnPressedOffsetScale.y));
        }

        /// <summary>
        /// Each text child gets its named config from SCTextConfigManager, and SetUseBoldFont is
        /// called after the config so it is the last setting applied to each element.
        /// </summary>
        public void UpdateFonts()
        {
            CTextImageElement levelEle = renderElement.ChildWithTag<CTextImageElement>(6001, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(levelEle, "top_menu_level");
            levelEle.SetUseBoldFont(true);

            CTextImageElement starEle = renderElement.ChildWithTag<CTextImageElement>(6002, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(starEle, "top_menu_star");
            starEle.SetUseBoldFont(true);

            CTextImageElement coinsValText = renderElement.ChildWithTag<CTextImageElement>(6003, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(coinsValText, "top_menu_coin");
            coinsValText.SetUseBoldFont(true);

            CTextImageElement cashValText = renderElement.ChildWithTag<CTextImageElement>(6004, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(cashValText, "top_menu_cash");
            cashValText.SetUseBoldFont(true);

            CTextImageElement goodiesValText = renderElement.ChildWithTag<CTextImageElement>(6005, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(goodiesValText, "top_menu_goodies");
            goodiesValText.SetUseBoldFont(true);

            CTextImageElement decorPointValText = renderElement.ChildWithTag<CTextImageElement>(6582, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(decorPointValText, "top_menu_decor");
            decorPointValText.SetUseBoldFont(true);

            CTextImageElement xpValText = renderElement.ChildWithTag<CTextImageElement>(6006, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(xpValText, "top_menu_xp");
            xpValText.SetUseBoldFont(true);

            CTextImageElement goodiesTimerText = renderElement.ChildWithTag<CTextImageElement>(6580, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(goodiesTimerText, "top_menu_goodies_time");
            goodiesTimerText.SetUseBoldFont(true);

            // 6633 shares the timer config with 6580; UpdateGoodiesUI keeps only one of the two
            // visible at a time.
            CTextImageElement goodiesTimerText1 = renderElement.ChildWithTag<CTextImageElement>(6633, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(goodiesTimerText1, "top_menu_goodies_time");
            goodiesTimerText1.SetUseBoldFont(true);

            CTextImageElement consumedGoodiesCount = renderElement.ChildWithTag<CTextImageElement>(6634, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(consumedGoodiesCount, "top_menu_purchased_goodies");
            consumedGoodiesCount.SetUseBoldFont(true);
        }

        /// <summary>
        /// Reads every figure fresh from SCUserDetailsManager. Both goodies setters re-run
        /// UpdateGoodiesUI, and SetGoodiesRefillTime comes after them so its text goes into the
        /// timer element that layout shows; UpdateChefDesignation runs last and reads the star
        /// rating again itself.
        /// </summary>
        public void UpdateWithValues()
        {
            SetXPValue(SCUserDetailsManager.Instance.GetXpCount());
            SetStarIndicatorProgressPercent(1);
            SetGameLevel((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
            SetGameStar((int)SCUserDetailsManager.Instance.GetStarRating());
            SetTotalCollectedCoins(SCUserDetailsManager.Instance.GetCoinsCount());
            SetTotalCollectedCash(SCUserDetailsManager.Instance.GetCashCount());
            SetTotalCollectedGoodies(SCUserDetailsManager.Instance.GetGeneratedGoodiesCount());
            SetTotalPurchasedGoodies(SCUserDetailsManager.Instance.GetPurchasedGoodiesCount());
            SetTotalDecorPoints(SCUserDetailsManager.Instance.GetDecorPointsCount());
            SetGoodiesRefillTime();
            UpdateChefDesignation();
        }

        /// <summary>
        /// Only the designation graphic is rebuilt here; UpdateChefDesignation marks it with
        /// UseLocalizedTexture.
        /// </summary>
        public void UpdateForLanguageChange()
        {
            UpdateChefDesignation();
        }

        /// <summary>
        /// Returns (0, 0) when no child tagged 4004 is found, otherwise that child's frame size.
        /// </summary>
        public CSize GetCashIconSize()
        {
            CSize retSize = CGeometry.CSizeMake(0.0f, 0.0f);
            CRenderElement tempRendEle = this.renderElement.ChildWithTag(4004);

            if (tempRendEle != null)
            {
                retSize = tempRendEle.GetFrame().size;
            }

            return retSize;
        }

        public CSize GetCoinsIconSize()
        {
            CSize retSize = CGeometry.CSizeMake(0.0f, 0.0f);
            CRenderElement tempRendEle = this.renderElement.ChildWithTag(4003);

            if (tempRendEle != null)
            {
                retSize = tempRendEle.GetFrame().size;
            }

            return retSize;
        }        

        public CSize GetXPIconSize()
        {
            CSize retSize = CGeometry.CSizeMake(0.0f, 0.0f);
            CRenderElement tempRendEle = this.renderElement.ChildWithTag(4003);

            if (tempRendEle != null)
            {
                retSize = tempRendEle.GetFrame().size;
            }

            return retSize;
        }

        /// <summary>
        /// Same pattern with tag 4580; a missing child gives a zero size.
        /// </summary>
        public CSize GetGoodiesIconSize()
        {
            CSize retSize = CGeometry.CSizeMake(0.0f, 0.0f);
            CRenderElement tempRendEle = this.renderElement.ChildWithTag(4580);

            if (tempRendEle != null)
            {
                retSize = tempRendEle.GetFrame().size;
            }

            return retSize;
        }

        /// <summary>
        /// inPercent goes straight to SetValue; SetXPValue supplies it on a 0 to 100 scale for XP
        /// at or below the goal, and above 100 when XP exceeds the goal.
        /// </summary>
        public void SetXPIndicatorProgressPercent(float inPercent)
        {
            CProgressElement progressBar = renderElement.ChildWithTag<CProgressElement>(4001, false);
            progressBar.SetValue(inPercent);
        }

        public void SetStarIndicatorProgressPercent(int inPercent)
        {
        }

        /// <summary>
        /// The star rating picks the designation graphic: a rating of 3 shows plate 9212 and text
        /// 9213 and selects index 2, the third path in graphicNames; a rating of 0 or less hides
        /// both and shows element 5001 instead.
        /// </summary>
        public void UpdateChefDesignation()
        {
            int starCount = (int)SCUserDetailsManager.Instance.GetStarRating();

            CRenderElement chefTextEle = renderElement.ChildWithTag(9213, false);
            CRenderElement chefTxtPlateEle = renderElement.ChildWithTag(9212, false);
            CRenderElement chefIndicatorEle = renderElement.ChildWithTag(5001, false);
            // List is rebuilt on each call, and its order matters because SetCurrentGraphicsIndex
            // indexes it with starCount - 1.
            List<string> graphicNames = new List<string>();

            graphicNames.Add("assets/images/ui_graphics/dialogs/station_chef_text.png");
            graphicNames.Add("assets/images/ui_graphics/dialogs/sous_chef_text.png");
            graphicNames.Add("assets/images/ui_graphics/dialogs/head_chef_text.png");
            graphicNames.Add("assets/images/ui_graphics/dialogs/executive_chef_text.png");
            graphicNames.Add("assets/images/ui_graphics/dialogs/star_chef_text.png");

            if (starCount > 0)
            {                
                chefTxtPlateEle.SetIsVisible(true);
                chefTextEle.SetIsVisible(true);
                chefTextEle.ClearGraphics();
                chefTextEle.SetGraphics(graphicNames);
                chefTextEle.SetCurrentGraphicsIndex(starCount - 1);
                chefTextEle.SetColor(SCDefaults.SC_WHITE_COLOR);
                chefTextEle.UseLocalizedTexture(true);
                chefIndicatorEle.SetIsVisible(false);                
            }
            else
            {
                chefTxtPlateEle.SetIsVisible(false);
                chefTextEle.SetIsVisible(false);
                chefIndicatorEle.SetIsVisible(true);
            }
        }

        public void SetGameLevel(int inLevel)
        {
            CTextImageElement levelEle = renderElement.ChildWithTag<CTextImageElement>(6001, false);

            levelEle.SetText(inLevel.ToString());
        }

        /// <summary>
        /// This overload leaves the star elements where they are.
        /// </summary>
        public void SetGameStar(int inStar)
        {
            SetGameStar(inStar, false);
        }

        /// <summary>
        /// A positive value shows the number and its icon and hides 12057; zero or less hides both
        /// and shows 12057 only past the intro level or once the intro flag is set, the same gate
        /// SetTotalDecorPoints uses.
        /// </summary>
        public void SetGameStar(int inStar, bool inShouldUpdateStarPos)
        {
            CTextImageElement starEle = renderElement.ChildWithTag<CTextImageElement>(6002, false);
            CRenderElement starImgEle = renderElement.ChildWithTag(5002, false);
            CRenderElement newGoalTextEle = renderElement.ChildWithTag(12057, false);

            if (inStar > 0)
            {
                starEle.renderElement.SetIsVisible(true);
                starImgEle.SetIsVisible(true);
                newGoalTextEle.SetIsVisible(false);

                starEle.SetText(inStar.ToString());

                // Only a rating of exactly 5 with inShouldUpdateStarPos moves elements: the icon
                // takes the x of element 5582 and the number keeps its original gap. For example,
                // icon x 50 and number x 80 give valDiff 30, and with 5582 at x 10 the icon moves
                // to 10 and the number to 40; widths and y stay unchanged.
                if (inStar == 5 && inShouldUpdateStarPos)
                {
                    CRect starImgElePos = starImgEle.GetFrame();
                    CRect starValElePos = starEle.renderElement.GetFrame();
                    float valDiff = starValElePos.origin.x - starImgElePos.origin.x;
                    CRect tempValElePos = renderElement.ChildWithTag(5582, false).GetFrame();
                    starImgElePos.origin.x = tempValElePos.origin.x;
                    starValElePos.origin.x = tempValElePos.origin.x + valDiff;
                    starImgEle.SetFrame(starImgElePos, false);
                    starEle.renderElement.SetFrame(starValElePos, false);
                }
            }
            else
            {
                uint curLevNum = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                // Strictly greater than SC_STAR_ZERO_GOAL_INTRO, so the intro level itself still
                // relies on the introduced flag.
                if (curLevNum > SCDefaults.SC_STAR_ZERO_GOAL_INTRO || SCUserDetailsManager.Instance.GetIsStarZeroGoalIntroduced())
                {
                    newGoalTextEle.SetIsVisible(true);
                }
                else
                {
                    newGoalTextEle.SetIsVisible(false);
                }

                starImgEle.SetIsVisible(false);
                starEle.renderElement.SetIsVisible(false);
            }
        }

        /// <summary>
        /// Also caches the value for GetLastCoinVal; the cash and goodies setters keep no such
        /// cache.
        /// </summary>
        public void SetTotalCollectedCoins(int inTotalCoins)
        {
            CTextImageElement coinsValText = renderElement.ChildWithTag<CTextImageElement>(6003, false);

            coinsValText.SetText(inTotalCoins.ToString());
            mLastCoinVal = inTotalCoins;
        }

        public void SetTotalCollectedCash(int inTotalCash)
        {
            CTextImageElement cashValText = renderElement.ChildWithTag<CTextImageElement>(6004, false);

            cashValText.SetText(inTotalCash.ToString());
        }

        /// <summary>
        /// Refreshes visibility first, then writes into 6634 when purchased goodies exist, else
        /// into 6005. A value at or under the cap shows "count/cap", so 3 with a cap of 5 gives
        /// "3/5"; above the cap only the count shows, so 7 gives "7".
        /// </summary>
        public void SetTotalCollectedGoodies(int inGoodies)
        {
            UpdateGoodiesUI();

            CTextImageElement goodiesValText = null;

            int purchased = SCUserDetailsManager.Instance.GetPurchasedGoodiesCount();
            if (purchased> 0)
            {
                goodiesValText = renderElement.ChildWithTag<CTextImageElement>(6634, false);
            }
            else
            {
                goodiesValText = renderElement.ChildWithTag<CTextImageElement>(6005, false);
            }

            int maxLimitOfGoodies = SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);
            if (inGoodies <= maxLimitOfGoodies)
            {
                goodiesValText.SetText(CUtilities.CStringWithFormat("{0}/{1}", inGoodies, maxLimitOfGoodies));
            }
            else
            {
                goodiesValText.SetText(CUtilities.CStringWithFormat("{0}", inGoodies));
            }
        }

        /// <summary>
        /// With purchases the layout has moved the generated count to 6634, which leaves 6005 for
        /// the purchased count. With a count of zero or less nothing is written, and 6005 keeps the
        /// generated count from SetTotalCollectedGoodies.
        /// </summary>
        public void SetTotalPurchasedGoodies(int inGoodies)
        {
            UpdateGoodiesUI();

            if (inGoodies > 0)
            {
                CTextImageElement goodiesValText = renderElement.ChildWithTag<CTextImageElement>(6005, false);

                goodiesValText.SetText(CUtilities.CStringWithFormat("{0}", inGoodies));
            }
        }

        /// <summary>
        /// Two layouts keyed on the purchased count. Above zero shows 4634, 6634 and timer 6580 and
        /// hides 4581 and timer 6633; zero or less does the reverse. Callers that write goodies
        /// text repeat the same test to pick the visible target.
        /// </summary>
        public void UpdateGoodiesUI()
        {
            int purchased = SCUserDetailsManager.Instance.GetPurchasedGoodiesCount();

            if (purchased > 0)
            {
                renderElement.ChildWithTag(4634, false).SetIsVisible(true);
                renderElement.ChildWithTag(6634, false).SetIsVisible(true);

                renderElement.ChildWithTag(6633, false).SetIsVisible(false);
                renderElement.ChildWithTag(4581, false).SetIsVisible(false);
                renderElement.ChildWithTag(6580, false).SetIsVisible(true);
            }
            else
            {
                renderElement.ChildWithTag(4581, false).SetIsVisible(true);
                renderElement.ChildWithTag(6580, false).SetIsVisible(false);

                renderElement.ChildWithTag(4634, false).SetIsVisible(false);
                renderElement.ChildWithTag(6634, false).SetIsVisible(false);
                renderElement.ChildWithTag(6633, false).SetIsVisible(true);
            }
        }

        /// <summary>
        /// Returns what Animations() gives for holder 11013, the element StartCoinsPackAnimation
        /// animates.
        /// </summary>
        public List<CAnimation> GetCoinsPackAnimations()
        {
            CRenderElement tempEle = renderElement.ChildWithTag(11013, false);
            return tempEle.Animations();
        }

        /// <summary>
        /// Tag 100 marks the pack animation: if an animator with that tag already exists on the
        /// holder it is unpaused and returned, otherwise one is loaded, tagged 100 and set to
        /// AlwaysPlay so the next call finds it instead of loading a second copy.
        /// StopCoinsPackAnimation looks for the same tag.
        /// </summary>
        public CAnimatorHelper StartCoinsPackAnimation()
        {
            CAnimatorHelper tempAni = null;
            CRenderElement coinsBox = renderElement.ChildWithTag(11013, false);
            coinsBox.SetIsVisible(true);
            if ((tempAni = SCSchemaManager.Instance.GetAnimatorWithTag(coinsBox, 100)) == null)
            {
                tempAni = SCSchemaManager.Instance.LoadAnimationForElement(coinsBox, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/attribute_pack_anim", "", "assets/images/ui_graphics/level_up", true, 1, null);
                tempAni.Tag = 100;
                tempAni.AlwaysPlay = true;
            }
            else
            {
                tempAni.SetPaused(false);
            }
            return tempAni;
        }

        /// <summary>
        /// Removes the tag-100 animation if one is present and hides the holder whether or not one
        /// was found.
        /// </summary>
        public void StopCoinsPackAnimation()
        {
            CRenderElement coinsBox = renderElement.ChildWithTag(11013, false);
            CSegmentedAnimation ani = (CSegmentedAnimation)SCUtilities.AnimationWithTag(coinsBox.Animations(), 100);

            if (ani != null)
            {
                coinsBox.RemoveAnimation(ani);
            }

            coinsBox.SetIsVisible(false);
        }

        /// <summary>
        /// Loads the bounce only while the icon has no animations at all, so repeated calls do not
        /// stack copies.
        /// </summary>
        public void ShowCoinsIconBounceAnim()
        {
            CRenderElement tempRenderEle = renderElement.ChildWithTag(4003, false);
            if (tempRenderEle.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(tempRenderEle, "guide/attribute_pack_bounce", false);
            }
        }

        /// <summary>
        /// inDidEndSel defaults to AttributeAnimDidEnd, which hides the element it receives. The
        /// holder is shown first because InitializeTopMenu left it hidden, and icon 4003 also gets
        /// a bounce unless it is already animating.
        /// </summary>
        public CAnimatorHelper ShowCoinsCollectionAnimation(AniamtionSelector inDidEndSel = null)
        {
            CRenderElement tempRenderEle = renderElement.ChildWithTag(2013, false);
            tempRenderEle.SetIsVisible(true);
            if (inDidEndSel == null)
            {
                inDidEndSel = AttributeAnimDidEnd;
            }
            CAnimatorHelper tempAni = SCSchemaManager.Instance.LoadAnimationForElement(tempRenderEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/attribute_collection_anim", "assets/images/ui_graphics/gameplay_scene/coin_icon.png", "assets/images/ui_graphics/gameplay_scene", false, 1, inDidEndSel);
            tempAni.AlwaysPlay = true;

            CRenderElement tempRenderEle1 = renderElement.ChildWithTag(4003, false);
            if (tempRenderEle1.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(tempRenderEle1, "guide/attribute_bounce", false);
            }

            return tempAni;
        }

        /// <summary>
        /// Spawns the floating deduction over the icon's frame, five z-order units above the icon.
        /// </summary>
        public void ShowCoinsDeductionAnimation(int inVal)
        {
            CRenderElement tempRenderEle = renderElement.ChildWithTag(4003, false);
            ShowDeductionAnimation("assets/images/ui_graphics/gameplay_scene/coin_icon.png", inVal.ToString(), tempRenderEle.GetFrame(), tempRenderEle.GetZorder() + 5);
        }

        /// <summary>
        /// Returns what Animations() gives for holder 11024, the element StartCashPackAnimation
        /// animates.
        /// </summary>
        public List<CAnimation> GetCashPackAnimations()
        {
            CRenderElement tempEle = renderElement.ChildWithTag(11024, false);
            return tempEle.Animations();
        }

        /// <summary>
        /// Same tag-100 reuse as the coins version, on holder 11024: unpause an existing animator
        /// or load and tag a new one.
        /// </summary>
        public CAnimatorHelper StartCashPackAnimation()
        {
            CAnimatorHelper tempAni = null;
            CRenderElement cashBox = renderElement.ChildWithTag(11024, false);
            cashBox.SetIsVisible(true);
            if ((tempAni = SCSchemaManager.Instance.GetAnimatorWithTag(cashBox, 100)) == null)
            {
                tempAni = SCSchemaManager.Instance.LoadAnimationForElement(cashBox, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/attribute_pack_anim", "", "assets/images/ui_graphics/level_up", true, 1, null);
                tempAni.Tag = 100;
                tempAni.AlwaysPlay = true;
            }
            else
            {
                tempAni.SetPaused(false);
            }
            return tempAni;
        }

        /// <summary>
        /// Removes the tag-100 animation from holder 11024 if present, then hides the holder in
        /// either case.
        /// </summary>
        public void StopCashPackAnimation()
        {
            CRenderElement cashBox = renderElement.ChildWithTag(11024, false);
            CSegmentedAnimation ani = (CSegmentedAnimation)SCUtilities.AnimationWithTag(cashBox.Animations(), 100);

            if (ani != null)
            {
                cashBox.RemoveAnimation(ani);
            }

            cashBox.SetIsVisible(false);
        }

        /// <summary>
        /// Bounce on icon 4004, loaded only when it has no running animations.
        /// </summary>
        public void ShowCashIconBounceAnim()
        {
            CRenderElement tempRenderEle = renderElement.ChildWithTag(4004, false);
            if (tempRenderEle.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(tempRenderEle, "guide/attribute_pack_bounce", false);
            }
        }

        /// <summary>
        /// Same flow as the coins version with holder 2024, the cash icon graphic and icon 4004;
        /// AlwaysPlay is set after the bounce check here, still before returning.
        /// </summary>
        public CAnimatorHelper ShowCashCollectionAnimation(AniamtionSelector inDidEndSel = null)
        {
            CRenderElement tempRenderEle = renderElement.ChildWithTag(2024, false);
            tempRenderEle.SetIsVisible(true);
            if (inDidEndSel == null)
            {
                inDidEndSel = AttributeAnimDidEnd;
            }
            CAnimatorHelper tempAni = SCSchemaManager.Instance.LoadAnimationForElement(tempRenderEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/attribute_collection_anim", "assets/images/ui_graphics/gameplay_scene/cash_icon.png", "assets/images/ui_graphics/gameplay_scene", false, 1, inDidEndSel);

            CRenderElement tempRenderEle1 = renderElement.ChildWithTag(4004, false);
            if (tempRenderEle1.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(tempRenderEle1, "guide/attribute_bounce", false);
            }
            tempAni.AlwaysPlay = true;

            return tempAni;
        }

        public void ShowCashDeductionAnimation(int inVal)
        {
            CRenderElement tempRenderEle = renderElement.ChildWithTag(4004, false);
            ShowDeductionAnimation("assets/images/ui_graphics/gameplay_scene/cash_icon.png", inVal.ToString(), tempRenderEle.GetFrame(), tempRenderEle.GetZorder() + 5);
        }

        /// <summary>
        /// Returns what Animations() gives for holder 11080, the element StartGoodiesPackAnimation
        /// animates.
        /// </summary>
        public List<CAnimation> GetGoodiesPackAnimations()
        {
            CRenderElement tempEle = renderElement.ChildWithTag(11080, false);
            return tempEle.Animations();
        }

        /// <summary>
        /// Same tag-100 reuse on holder 11080: unpause an existing animator or load and tag a new
        /// one.
        /// </summary>
        public CAnimatorHelper StartGoodiesPackAnimation()
        {
            CAnimatorHelper tempAni = null;
            CRenderElement goodiesBox = renderElement.ChildWithTag(11080, false);
            goodiesBox.SetIsVisible(true);
            if ((tempAni = SCSchemaManager.Instance.GetAnimatorWithTag(goodiesBox, 100)) == null)
            {
                tempAni = SCSchemaManager.Instance.LoadAnimationForElement(goodiesBox, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/attribute_pack_anim", "", "assets/images/ui_graphics/level_up", true, 1, null);
                tempAni.Tag = 100;
                tempAni.AlwaysPlay = true;
            }
            else
            {
                tempAni.SetPaused(false);
            }
            return tempAni;
        }

        /// <summary>
        /// Removes the tag-100 animation from holder 11080 if present, then hides the holder in
        /// either case.
        /// </summary>
        public void StopGoodiesPackAnimation()
        {
            CRenderElement goodiesBox = renderElement.ChildWithTag(11080, false);
            CSegmentedAnimation ani = (CSegmentedAnimation)SCUtilities.AnimationWithTag(goodiesBox.Animations(), 100);

            if (ani != null)
            {
                goodiesBox.RemoveAnimation(ani);
            }

            goodiesBox.SetIsVisible(false);
        }

        public void ShowGoodiesIconBounceAnim()
        {
            CRenderElement tempRenderEle = renderElement.ChildWithTag(4580, false);
            if (tempRenderEle.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(tempRenderEle, "guide/attribute_pack_bounce", false);
            }
        }

        /// <summary>
        /// Collection animation runs on holder 4080, which is distinct from pack holder 11080; icon
        /// 4580 gets the bounce.
        /// </summary>
        public CAnimatorHelper ShowGoodiesCollectionAnimation(AniamtionSelector inDidEndSel = null)
        {
            CRenderElement tempRenderEle = renderElement.ChildWithTag(4080, false);
            tempRenderEle.SetIsVisible(true);
            if (inDidEndSel == null)
            {
                inDidEndSel = AttributeAnimDidEnd;
            }
            CAnimatorHelper tempAni = SCSchemaManager.Instance.LoadAnimationForElement(tempRenderEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/attribute_collection_anim", "assets/images/ui_graphics/gameplay_scene/goodies_icon.png", "assets/images/ui_graphics/gameplay_scene", false, 1, inDidEndSel);

            CRenderElement tempRenderEle1 = renderElement.ChildWithTag(4580, false);
            if (tempRenderEle1.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(tempRenderEle1, "guide/attribute_bounce", false);
            }
            tempAni.AlwaysPlay = true;

            return tempAni;
        }

        /// <summary>
        /// Spawns the floating deduction over icon 4580, five z-order units above it.
        /// </summary>
        public void ShowGoodiesDeductionAnimation(int inVal)
        {
            CRenderElement tempRenderEle = renderElement.ChildWithTag(4580, false);
            ShowDeductionAnimation("assets/images/ui_graphics/gameplay_scene/goodies_icon.png", inVal.ToString(), tempRenderEle.GetFrame(), tempRenderEle.GetZorder() + 5);
        }

        /// <summary>
        /// Both elements get a bounce only when the icon is idle; the value element's own
        /// animations are not checked.
        /// </summary>
        public void ShowStarBounceAnimation()
        {
            CRenderElement iconEle = renderElement.ChildWithTag(5002, false);
            CRenderElement valEle = renderElement.ChildWithTag(6002, false);
            
            if (iconEle.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(iconEle, "guide/attribute_bounce", false);
                SCSchemaManager.Instance.LoadGuideAnimationForElement(valEle, "guide/attribute_bounce", false);
            }
        }

        /// <summary>
        /// Gated on 12057 alone; when it is idle all three elements get the bounce together.
        /// </summary>
        public void ShowInitialStarBounceAnimation()
        {
            CRenderElement starTextEle = renderElement.ChildWithTag(12057, false);
            CRenderElement starBtnEle = renderElement.ChildWithTag(5582, false);
            CRenderElement decorValEle = renderElement.ChildWithTag(6582, false);

            if (starTextEle.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(starTextEle, "guide/attribute_bounce", false);
                SCSchemaManager.Instance.LoadGuideAnimationForElement(starBtnEle, "guide/attribute_bounce", false);
                SCSchemaManager.Instance.LoadGuideAnimationForElement(decorValEle, "guide/attribute_bounce", false);
            }
        }

        /// <summary>
        /// Builds a throwaway element: a new GameObject with a CRenderElement loads the schema
        /// main_ui/attribute_consumed, is centred over inRect, has its child 6026 reskinned with
        /// inIconPath and scaled to inRect, and shows "-" plus inText in child 8026. It is added
        /// under this menu and later removed by FadeAnimationEnded.
        /// </summary>
        public void ShowDeductionAnimation(string inIconPath, string inText, CRect inRect, float inZOrder)
        {            
            CRenderElement attrDeductionEle = (new GameObject ()).AddComponent<CRenderElement>();
            SCUserInterfaceScene tempScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            SCSchemaManager.Instance.LoadSceneSchemaForElement(attrDeductionEle, tempScene.renderScene, "main_ui/attribute_consumed");

            CRenderElement ele = attrDeductionEle.ChildWithTag(6026, false);
            CRect origFrame = attrDeductionEle.GetFrame();
            // Runs before GetTouchRect, whose result drives both the centring and the scale below.
            CRenderElement.UpdateElement(ele);
            CRect rendEleRect = ele.GetTouchRect();
            attrDeductionEle.SetIsVisible(true);
            attrDeductionEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
            attrDeductionEle.ClearGraphics();
            attrDeductionEle.SetZOrder(inZOrder);
            // Drawn on the "AnimationElement" layer at inZOrder, which the callers pass as the
            // icon's z order plus 5.
            attrDeductionEle.UpdateSortingLayer("AnimationElement", true);

            // Centres child 6026 over inRect: inRect x 100 with width 40 has centre 120, and a
            // child rect at x 10 with width 20 has centre offset 20, so the origin becomes 100 and
            // the child's centre lands on 120. y works the same way.
            origFrame.origin.x = inRect.origin.x + (inRect.size.width / 2.0f) - rendEleRect.origin.x - (rendEleRect.size.width / 2.0f);
            origFrame.origin.y = inRect.origin.y + (inRect.size.height / 2.0f) - rendEleRect.origin.y - (rendEleRect.size.height / 2.0f);
            attrDeductionEle.SetFrame(origFrame, false);
            this.renderElement.AddChild(attrDeductionEle, false);
         
            ele.ClearGraphics();
            ele.SetGraphics(SCUtilities.GetStringArray(inIconPath, null));
            // A zero width or height would divide by zero below, so scale falls back to 1;
            // otherwise the icon is scaled to inRect, so 40 by 40 over a 20 by 20 child gives 2 by
            // 2.
            if (rendEleRect.size.width == 0 || rendEleRect.size.height == 0)
            {
                ele.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
            }
            else
            {
                ele.SetScaleValue(CGeometry.CPointMake(inRect.size.width / rendEleRect.size.width, inRect.size.height / rendEleRect.size.height));
            }
            CRenderElement.UpdateElement(ele);

            CTextImageElement valueEle = attrDeductionEle.ChildWithTag<CTextImageElement>(8026, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(valueEle, "top_menu_deduction_score");
            valueEle.SetText("-" + inText);
            valueEle.SetIsNeedToUpdate();

            // Icon pulse: 0.22 s up to 1.33, then 0.23 s by 0.7518797, which is 1/1.33, so the two
            // factors multiply back to 1.
            CScaleAnimation scaleUp = (new CScaleAnimation()).Init(0.22f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(1.33f, 1.33f));
            scaleUp.SetEase(new CEaseCubicIn());
            CScaleAnimation scaleDown = (new CScaleAnimation()).Init(0.23f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(0.7518797f, 0.7518797f));
            scaleDown.SetEase(new CEaseQuadOut());
            CAnimationSequence sequence = new CAnimationSequence();
            List<CAnimation> sequenceAnims = new List<CAnimation>();
            sequenceAnims.Add(scaleUp);
            sequenceAnims.Add(scaleDown);
            sequence.Init(sequenceAnims);
            ele.AddAnimation(sequence);

            // Target is taken from the frame just set, so the rise starts at the centred position.
            // Timeline: the pulse ends at 0.45 s, the rise by GetUIScaledY(120) starts at 0.44 s
            // and lasts 1.6 s, and the fade to 0 starts at 1.2 s and ends at 2.0 s.
            CMoveAnimation moveAni = new CMoveAnimation();
            moveAni.Init(1.6f, CGeometry.CPointMake(attrDeductionEle.GetFrame().origin.x, attrDeductionEle.GetFrame().origin.y + SCUtilities.GetUIScaledY(120)));
            moveAni.SetDelay(0.44f);
            moveAni.SetEase(new CEaseCubicOut());
            attrDeductionEle.AddAnimation(moveAni);

            CFadeAnimation fadeAni = new CFadeAnimation();
            fadeAni.Init(0.8f, 0.0f);
            fadeAni.SetDelay(1.2f);
            fadeAni.SetEase(new CEaseCubicIn());
            // The fade's end callback gets the animation object, which is why FadeAnimationEnded
            // casts to CAnimation.
            fadeAni.SetHandlerTarget(this);
            fadeAni.SetAnimationDidEndSelector(FadeAnimationEnded);
            attrDeductionEle.AddAnimation(fadeAni);
        }

        /// <summary>
        /// Gets the finished animation rather than the element, and removes that animation's
        /// receiver from its parent; this is how each element spawned by ShowDeductionAnimation is
        /// cleaned up.
        /// </summary>
        public void FadeAnimationEnded(System.Object inEle)
        {
            CAnimation tempAni = (CAnimation)inEle;
            CRenderElement tempEle = tempAni.GetAnimationReceiver();

            if (tempEle != null)
            {
                tempEle.RemoveFromParent();
            }
        }

        /// <summary>
        /// Three cases by star rating: 5 hides 5582 and 6582; 0 shows them only past
        /// SC_STAR_ZERO_GOAL_INTRO or once introduced; any other rating shows them. The text shows
        /// "completed/goal" when the goal count is nonzero, so 2 of 6 gives "2/6". With a goal
        /// count of 0, the other-rating branch falls back to inTotalDecorPoints while the rating-0
        /// branch leaves the text unchanged.
        /// </summary>
        public void SetTotalDecorPoints(int inTotalDecorPoints)
        {
            int starCount = (int)SCUserDetailsManager.Instance.GetStarRating();
            if (starCount == 5)
            {
                renderElement.ChildWithTag(5582, false).SetIsVisible(false);
                renderElement.ChildWithTag(6582, false).SetIsVisible(false);
            }
            else if (starCount == 0)
            {
                uint curLevNum = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

                if (curLevNum > SCDefaults.SC_STAR_ZERO_GOAL_INTRO || SCUserDetailsManager.Instance.GetIsStarZeroGoalIntroduced())
                {
                    renderElement.ChildWithTag(5582, false).SetIsVisible(true);
                    renderElement.ChildWithTag(6582, false).SetIsVisible(true);

                    CTextImageElement decorValText = renderElement.ChildWithTag<CTextImageElement>(6582, false);
                    int starUpCompGoalCount = SCUserDetailsManager.Instance.GetStarUpGoalCount();
                    int starUpCountleteGoalCount = SCUserDetailsManager.Instance.GetStarUpCompletedGoalCount();
                    if (starUpCompGoalCount != 0)
                    {
                        decorValText.SetText(CUtilities.CStringWithFormat("{0}/{1}", starUpCountleteGoalCount, starUpCompGoalCount));
                    }
                }
                else
                {
                    renderElement.ChildWithTag(5582, false).SetIsVisible(false);
                    renderElement.ChildWithTag(6582, false).SetIsVisible(false);
                }
            }
            else
            {
                renderElement.ChildWithTag(5582, false).SetIsVisible(true);
                renderElement.ChildWithTag(6582, false).SetIsVisible(true);

                CTextImageElement decorValText = renderElement.ChildWithTag<CTextImageElement>(6582, false);

                int starUpCompGoalCount = SCUserDetailsManager.Instance.GetStarUpGoalCount();
                int starUpCountleteGoalCount = SCUserDetailsManager.Instance.GetStarUpCompletedGoalCount();
                if (starUpCompGoalCount != 0)
                {
                    decorValText.SetText(CUtilities.CStringWithFormat("{0}/{1}", starUpCountleteGoalCount, starUpCompGoalCount));
                }
                else
                {
                    decorValText.SetText(inTotalDecorPoints.ToString());
                }
            }
        }

        /// <summary>
        /// Does nothing if the current level has no config entry, and then mLastSetXPVal keeps its
        /// old value. Otherwise the text reads "xp/goal" and the percent is inXP * 100 / goal, so
        /// 150 of 600 gives "150/600" and 25. Element 19050 gets a bounce whenever it is idle.
        /// </summary>
        public void SetXPValue(int inXP)
        {
            CTextImageElement XPTextEle = renderElement.ChildWithTag<CTextImageElement>(6006, true);
            SCGameLevel curLev = SCGameLevelConfigManager.Instance().GetDetailsOfLevel(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
            if (curLev != null)
            {
                uint goalXP = curLev.GetGoalXP();
                XPTextEle.SetText(CUtilities.CStringWithFormat("{0}/{1}", inXP, goalXP));
                mLastSetXPVal = inXP;
                // The goal is turned into a double before dividing, so fractions survive: 1 of 3
                // gives 33.33.
                float pctVal = (float)inXP * 100 / (float)(goalXP * 1.0);
                SetXPIndicatorProgressPercent(pctVal);

                CRenderElement tempRenderEle = renderElement.ChildWithTag(19050, false);
                if (tempRenderEle.Animations().Count == 0)
                {
                    SCSchemaManager.Instance.LoadGuideAnimationForElement(tempRenderEle, "guide/attribute_pack_bounce", false);
                }
            }
        }

        /// <summary>
        /// Remaining time is the refill duration for the current generated count minus the time
        /// since the refill start; with no start time (0 or less) it stays 0. The text is rewritten
        /// only when the fractional part is below 0.1, so 42.05 updates to 42 while 42.5 leaves the
        /// text as it was; -3.2 floors to -4, gives 0.8 and is skipped, and 0 always updates.
        /// </summary>
        public void SetGoodiesRefillTime()
        {
            double refillTime = 0.0;
            double goodiesRefillStartTime = SCUserDetailsManager.Instance.GetGoodiesRefillStartTime();
            if (goodiesRefillStartTime > 0.0)
            {
                double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                int goodiesRefillTime = (int)SCGameVariablesConfigManager.Instance().GetGoodiesRefillTime((uint)SCUserDetailsManager.Instance.GetGeneratedGoodiesCount());

                double timeElapsed = currentTime - goodiesRefillStartTime;
                refillTime = goodiesRefillTime - timeElapsed;
            }

            double timerDecimalPart = refillTime - System.Math.Floor(refillTime);
            if (timerDecimalPart < 0.1f)
            {
                int goddiesGenrated = SCUserDetailsManager.Instance.GetGeneratedGoodiesCount();
                int maxLimitOfGoodies = SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);

                CTextImageElement goodiesTimerText = null;
                int purchased = SCUserDetailsManager.Instance.GetPurchasedGoodiesCount();
                if (purchased > 0)
                {
                    goodiesTimerText = renderElement.ChildWithTag<CTextImageElement>(6580, false);
                }
                else
                {
                    goodiesTimerText = renderElement.ChildWithTag<CTextImageElement>(6633, false);
                }

                // Below the cap the timer shows the remaining time cut to whole seconds via
                // GetTimeStringWithHHMMSSFormat; at or above the cap it shows the localized "FULL"
                // string.
                if (goddiesGenrated < maxLimitOfGoodies)
                {
                    goodiesTimerText.SetText(SCUtilities.GetTimeStringWithHHMMSSFormat((int)refillTime, true));
                }
                else
                {
                    goodiesTimerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FULL"));
                }
            }
        }

        /// <summary>
        /// Read by CanHandleTouchesBegan on each began touch.
        /// </summary>
        public void SetAllowTouch(bool inVal)
        {
            mAllowTouch = inVal;
        }

        /// <summary>
        /// Default end handler for the collection animations; it treats the argument as the render
        /// element and hides it, returning the holder to the hidden state InitializeTopMenu set.
        /// </summary>
        public void AttributeAnimDidEnd(System.Object inElement)
        {
            CRenderElement tempEle = (CRenderElement)inElement;
            if (tempEle != null)
            {
                tempEle.SetIsVisible(false);
            }
        }

        /// <summary>
        /// inState true sets every listed icon, button and value text visible and false hides them;
        /// 4634, 6634 and 6580 are not in the list and keep their current state.
        /// </summary>
        public void ShowOrHideRequiredUIInFriendScene(bool inState)
        {
            renderElement.ChildWithTag(4003, false).SetIsVisible(inState);
            renderElement.ChildWithTag(4004, false).SetIsVisible(inState);
            renderElement.ChildWithTag(4580, false).SetIsVisible(inState);
            renderElement.ChildWithTag(4581, false).SetIsVisible(inState);
            renderElement.ChildWithTag(5582, false).SetIsVisible(inState);

            renderElement.ChildWithTag(5003, false).SetIsVisible(inState);
            renderElement.ChildWithTag(5004, false).SetIsVisible(inState);
            renderElement.ChildWithTag(5005, false).SetIsVisible(inState);

            renderElement.ChildWithTag(6003, false).SetIsVisible(inState);
            renderElement.ChildWithTag(6004, false).SetIsVisible(inState);
            renderElement.ChildWithTag(6005, false).SetIsVisible(inState);
            renderElement.ChildWithTag(6633, false).SetIsVisible(inState);
            renderElement.ChildWithTag(6582, false).SetIsVisible(inState);
        }

        /// <summary>
        /// Delay until the cap is reached: the rest of the current refill plus the full duration of
        /// each later refill. With 2 generated and a cap of 5, the current refill uses
        /// GetGoodiesRefillTime(2), the loop adds the times for 3 and 4, and it stops at idx 3
        /// because 5 - 5 is 0. At or above the cap no notification is scheduled.
        /// </summary>
        public void AddGoodiesGeneratedNotification()
        {
            double refillTimeRemaining = 0.0;
            double goodiesRefillStartTime = SCUserDetailsManager.Instance.GetGoodiesRefillStartTime();
            // Only used when a refill start time exists; the loop below reassigns it for each
            // later count.
            int goodiesRefillTime = (int)SCGameVariablesConfigManager.Instance().GetGoodiesRefillTime((uint)SCUserDetailsManager.Instance.GetGeneratedGoodiesCount());
            if (goodiesRefillStartTime > 0.0)
            {
                double currentTime = SCGameTimeManager.Instance().GetCurrentTime();    
                double timeElapsed = currentTime - goodiesRefillStartTime;
                refillTimeRemaining = goodiesRefillTime - timeElapsed;
            }

            int goddiesGenrated = SCUserDetailsManager.Instance.GetGeneratedGoodiesCount();
            int maxLimitOfGoodies = SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);
            if (goddiesGenrated < maxLimitOfGoodies)
            {
                for (int idx = 1; (maxLimitOfGoodies - (goddiesGenrated + idx)) > 0; ++idx)
                {
                    goodiesRefillTime = (int)SCGameVariablesConfigManager.Instance().GetGoodiesRefillTime((uint)(goddiesGenrated + idx));
                    refillTimeRemaining += goodiesRefillTime;
                }

                string notString = CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTI_GOT_GOODY");
                // Skips scheduling when the lookup returns the key itself, so no notification is
                // sent with the raw key as its text.
                if (notString != "LOC_NOTI_GOT_GOODY")
                {
                    SCLocalNotificationManager.Instance.GenerateLocalNotification(notString, refillTimeRemaining);
                }
            }
        }
    }
}
