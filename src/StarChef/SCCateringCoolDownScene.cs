/*
 * Shows a catering truck's cooldown break, with the next event's name, banners and recipes, and
 * lets the player pay cash to end the break early. The caller sets the terrain group first; it
 * maps to a truck index that every lookup uses. SetupScene then fills the layout from
 * SCCateringOrderManager for that truck. UpdateCoolDownTime refreshes the countdown and its cash
 * price, and closes the dialog when the break is over or no break is recorded. SpeedUpBreak
 * charges the price of the remaining time.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCCateringCoolDownScene: MonoBehaviour
    {
        const int KCateringCooldownBtnSpeedup = 10859;
        const int KCateringCooldownBtnClose = 10864;

        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        /// <summary>
        /// Truck index 0, 1 or 2, derived from the terrain group; it stays 0 unless a recognised
        /// group is set.
        /// </summary>
        int mTerrainGrpId;
        int mTruckId;

        void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_SetupScene = SetupScene;
            mTerrainGrpId = 0;
            mTruckId = 0;
            // Lets a tap outside the dialog close it.
            dialogScene.CanCloseDialogForOutsideTap = true;
        }

        /// <summary>
        /// Groups 33, 34 and 35 map to trucks 0, 1 and 2. Any other group is stored but leaves the
        /// previous truck index unchanged. Call this before SetupScene, since every lookup there
        /// uses mTruckId.
        /// </summary>
        public void SetTerrainGroupId(int inTerrainGroupId)
        {
            mTerrainGrpId = inTerrainGroupId;
            if (mTerrainGrpId == 33)
            {
                mTruckId = 0; 
            } else if (mTerrainGrpId == 34)
            {
                mTruckId = 1;
            } else if (mTerrainGrpId == 35)
            {
                mTruckId = 2;
            }
        }

        public void SetupScene()
        {
            dialogScene.SetupScene(); // Always call the base method to support the default scene behaviour

            CTextImageElement pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement>(11888);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_col_don_head");

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement>(11855);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_col_don_desc");

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement>(11858);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_col_don_time");

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement>(11859);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_col_don_cash");

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement>(11857);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_col_don_rec_desc");
            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement>(11857);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_col_don_rec_desc");

            // Show the event name
            string eventId = string.Empty;
            // The next event's id serves both as the localization key for the event name and as
            // the key for the left and right banner art below.
            eventId = SCCateringOrderManager.Instance.GetNxtEventNameForTruckId(mTruckId);
            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement>(11856);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_col_don_evt_nam");
            pChildTextImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(eventId));

            // Update the banners
            CRenderElement pBannerElement = renderElement.ChildWithTag(9884);
            List<string> pAllGraphics = pBannerElement.GetGraphics();
            List<string> pBannerGraphics = new List<string>();
            // Each banner graphic keeps its folder and swaps in a new file name. For example,
            // "ui/banners/old.png" has its last slash at index 10, so pos is 11, "ui/banners/" is
            // kept and the left banner name is appended. A path with no slash gives pos 0 and is
            // replaced whole.
            foreach (string pGraphic in pAllGraphics)
            {
                int pos = pGraphic.LastIndexOf('/') + 1;
                string basePath = pGraphic.Substring(0, pos);
                basePath += SCCateringOrderConfigManager.Instance.GetLeftBannerForEventName(eventId);
                pBannerGraphics.Add(basePath);
            }
            pBannerElement.SetGraphics(pBannerGraphics);
            pBannerElement = renderElement.ChildWithTag(9885);
            pAllGraphics = pBannerElement.GetGraphics();
            pBannerGraphics = new List<string>();
            foreach (string pGraphic in pAllGraphics)
            {
                int pos = pGraphic.LastIndexOf('/') + 1;
                string basePath = pGraphic.Substring(0, pos);
                basePath += SCCateringOrderConfigManager.Instance.GetRightBannerForEventName(eventId);
                pBannerGraphics.Add(basePath);
            }
            pBannerElement.SetGraphics(pBannerGraphics);

            // Both rows of recipe slots start hidden; only the slots that receive a recipe are
            // shown again below.
            for (int i = 9861; i <= 9865; ++i)
            {
                renderElement.ChildWithTag(i).SetIsVisible(false);
            }

            for (int i = 9871; i <= 9876; ++i)
            {
                renderElement.ChildWithTag(i).SetIsVisible(false);
            }

            // Display recipe for the event 
            List<int> recipeList = new List<int>();
            recipeList = SCCateringOrderManager.Instance.GetNxtEventRecipeListForTruck(mTruckId);
            int eventRecipeCount = recipeList.Count;
            int startRecipeTag = 9861;
            // An odd recipe count uses the five-slot row starting at 9861 and an even count uses
            // the six-slot row starting at 9871. For example, 3 recipes fill 9861 to 9863 and 4
            // recipes fill 9871 to 9874.
            if (eventRecipeCount % 2 == 0)
            {
                startRecipeTag = 9871;
            }

            for (int i = 0; i < eventRecipeCount; ++i)
            {
                SCGameEntity pGameEntity = null;
                int currRecipeId = recipeList[i];
                // A recipe id of 0 skips the entity lookup, and both a zero id and a missing
                // entity leave that slot hidden. The following recipes still use their own index
                // offsets, so no slot shifts.
                if (currRecipeId != 0)
                {
                    pGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)currRecipeId);
                }
                if (pGameEntity != null)
                {
                    CRenderElement pChildElement = renderElement.ChildWithTag(startRecipeTag + i);
                    if (pChildElement != null)
                    {
                        pChildElement.RemoveAllChilds(false);   // We don't want to delete child objects as they are already added to element factory
                        pChildElement.ClearGraphics();
                        pChildElement.SetIsVisible(true);
                        FillElement(pGameEntity, pChildElement);
                    }
                }
            }

        }

        /// <summary>
        /// Speed-up plays a tap sound before trying to pay and close dismisses the dialog; other
        /// tags are ignored.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            switch (inButtonTag)
            {
                case KCateringCooldownBtnSpeedup:
                {
                    SCAudioManager.SC_PLAY_SFX ("tap");
                    SpeedUpBreak();
                }
                break;
                case KCateringCooldownBtnClose:
                {
                    dialogScene.CloseDialog();
                }
                break;
                default:
                {
                }
                break;
            }

        }

        /// <summary>
        /// Recipes are drawn in their completed state over a cleared color, and farm items get a
        /// single ingredient image from the ingredients image folder. Other entity types are not
        /// drawn.
        /// </summary>
        public void FillElement(SCGameEntity inEntity, CRenderElement inElement)
        {
            if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
            {
                inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                SCGameObjectManager.Instance.FillRecipeForElement(inElement, (int)inEntity.GetEntityID(), SCCookStates.eSCCookStateComplete, true);

            }
            else if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                string pImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
                string pGraphic = pImagePath + "/" + inEntity.GetIngredientImageName();

                List<string> pGraphics = new List<string>();
                pGraphics.Add(pGraphic);

                inElement.SetGraphics(pGraphics);
            }

        }

        /// <summary>
        /// Pays to end the truck's break. It returns early when no object with the truck's entity
        /// id exists or no rest start time is recorded. Otherwise it prices the remaining time,
        /// then either spends that amount and closes the dialog or opens the cash store.
        /// </summary>
        public void SpeedUpBreak()
        {
            int cooldownDuration = SCGameVariablesConfigManager.Instance ().GetCateringVanCoolDownDuration ();
            double currTime = SCGameTimeManager.Instance ().GetCurrentTime ();

            // Trucks 0, 1 and 2 use entity ids 10107, 10113 and 10114; any other index falls back
            // to 10107.
            int lTruckEntityId = 10107;
            if (mTruckId == 1) {
                lTruckEntityId = 10113;

            } else if (mTruckId == 2) {
                lTruckEntityId = 10114;
            }
            List<SCGameObject> lTrucks = SCGameObjectManager.Instance.GetGameObjectsOfEntityId ((uint)lTruckEntityId);
            if (lTrucks.Count == 0) {
                return;
            }
            double restStartTime = 0;
            restStartTime = SCCateringOrderManager.Instance.GetRestStartTimeForTruckId (mTruckId);
            if (restStartTime > 0) {
                double timeElapsed = (currTime - restStartTime);
                // For example, a cooldown of 3600 with 600 elapsed leaves 3000 to price. When the
                // break has already run out, remTime is not positive and the price stays 0.
                double remTime = cooldownDuration - timeElapsed;
                uint cashValue = 0;
                if (remTime > 0) {
                    cashValue = SCGameVariablesConfigManager.Instance ().GetEquivalentCashForTime ((uint)remTime, SCTimeLinearType.eSCPurposeTerrainConstruction);
                }
                uint cashCount = 0;
                cashCount = (uint)SCUserDetailsManager.Instance.GetCashCount();
                // Both sides are unsigned, so a price of 0 always passes this check.
                if (cashCount >= cashValue) {
                    SCUserDetailsManager.Instance.SpendCash ((int)cashValue, true);
                    // Update the start time to speedup to current time minus buffer so as to be able to speedup multiple times
                    SCCateringOrderManager.Instance.ReduceRestStartTimeForTruckId (mTruckId, (remTime - 1));
                    dialogScene.CloseDialog ();
                } else {
                    SCAudioManager.SC_PLAY_SFX ("tap");
                    SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowInAppScene (SCCurrencyType.eSCCurrencyCash);
                } 
            }
        }

        /// <summary>
        /// Refreshes the remaining time and its cash price. It closes the dialog once the remaining
        /// time reaches 0, or when the manager reports a rest start time of 0 for this truck.
        /// </summary>
        public void UpdateCoolDownTime()
        {
            double restStartTime = 0;
            restStartTime = SCCateringOrderManager.Instance.GetRestStartTimeForTruckId (mTruckId);
            if (restStartTime > 0)
            {
                double currTime = SCGameTimeManager.Instance().GetCurrentTime();
                int cooldownDuration = SCGameVariablesConfigManager.Instance().GetCateringVanCoolDownDuration();
                // Elapsed time is truncated to a whole number before subtracting. For example, a
                // cooldown of 3600 with 3599.7 elapsed gives 3600 - 3599 = 1, so the dialog stays
                // open for one more refresh.
                int remainingTime = cooldownDuration - (int)(currTime - restStartTime); 
                if (remainingTime <= 0) {
                    dialogScene.CloseDialog ();
                } else {
                    string pFormattedCookTime = SCUtilities.GetShortStringForTime(remainingTime);
                    CTextImageElement pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11858);
                    pChildTextImageElement.SetText(pFormattedCookTime);

                    pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11859);
                    // The price is recomputed on each refresh with the same pricing purpose as
                    // SpeedUpBreak, so the shown value matches what a speed-up charges at that
                    // moment.
                    uint cashVal = SCGameVariablesConfigManager.Instance ().GetEquivalentCashForTime ((uint)remainingTime, SCTimeLinearType.eSCPurposeTerrainConstruction);
                    pChildTextImageElement.SetText (cashVal.ToString ());
                }

            }
            // Checked separately from the branch above, so a rest start time of 0 also closes the
            // dialog.
            if (restStartTime == 0) {
                dialogScene.CloseDialog ();
            }
        }
    } 
}
