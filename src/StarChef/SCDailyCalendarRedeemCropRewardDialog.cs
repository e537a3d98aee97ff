/*
 * Runs the dialog that lets the player buy the current calendar day's crop bundle with chef hats.
 * SetupScene works out the price, loads the crop container schema and fills every crop slot with
 * the ingredient image. It then builds the description from the localized entity name and the
 * bundle size. The entity id, crop count and price are stored in fields that HandleButtonAction
 * reads later. Redeeming spends the hats, shows the storage collection UI, adds the crops to the
 * game state and sends a chef hat sink event; otherwise the chef hat store opens.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Neuron;
using StarChef;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyCalendarRedeemCropRewardDialog : MonoBehaviour
    {
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        // ingredient entity id.
        int mEntityId;
        
        // crop count
        int mCropCount;

        // chef hats to spend
        int mChefHatsToSpend;
        
        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            this.dialogScene = GetComponent<SCDialogScene>();
            this.dialogScene.m_DialogShowComplete += this.DialogShowComplete;
            this.dialogScene.m_SetupScene = SetupScene;
            // Until SetupScene runs, mCropCount is 0, so the redeem button opens the store rather
            // than granting anything.
            mEntityId = 0;
            mCropCount = 0;
            mChefHatsToSpend = 0;
        }
        
        public void SetupScene()
        {
            dialogScene.SetupScene();

            dialogScene.SetBGColor(SCDefaults.SC_TRANS_DARK_COLOR);

            CTextImageElement label = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarRedeemCropReward.DlCalRdmCropUpstrngTag,true);

            // The header text config is picked by device type: one key for iPad and the "_ip" key
            // otherwise.
            if(SCUtilities.IsDeviceIPad())
                SCTextConfigManager.Instance().ApplyConfigToTextElement(label,"dl_cal_rdm_crop_upstrng");
            else
                SCTextConfigManager.Instance().ApplyConfigToTextElement(label,"dl_cal_rdm_crop_upstrng_ip");
            

            label = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarRedeemCropReward.DlCalRdmCropRedeemTxtTag, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(label,"dl_cal_rdm_crop_collect");

            // The price is computed once and cached in mChefHatsToSpend, so the label and the
            // later redeem check use the same figure.
            mChefHatsToSpend = GetChefsHatsToSpend();
            // The label gets its text config first and then the price as a plain integer.
            label.SetText(CUtilities.CStringWithFormat("%d",mChefHatsToSpend));
            

            // loading crops
            CRenderElement cropContainerEle = renderElement.ChildWithTag((int)SCDailyCalendarRedeemCropReward.DlCalRdmCropContainerTag);
            // The container is cleared and filled from the crop schema; UpdateChildList hooks the
            // scene's touch handlers into the newly loaded children.
            if(cropContainerEle != null)
            {
                cropContainerEle.ClearGraphics();
                cropContainerEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
                SCSchemaManager.Instance.LoadSceneSchemaForElement( cropContainerEle, this.dialogScene.mParentScene, "main_ui/daily_calendar_redeem_crop", true );
                cropContainerEle.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
            }

            // GIFT BOX
            CRenderElement giftBoxEle = renderElement.ChildWithTag((int)SCDailyCalendarRedeemCropReward.DlCalRdmCropGiftBoxTag);
            // The gift box element is hidden, leaving only the crops and the glow on show.
            giftBoxEle.SetIsVisible(false);

            CRenderElement growLightEle = renderElement.ChildWithTag((int)SCDailyCalendarRedeemCropReward.DlCalRdmCropGrowLightTag);
            growLightEle.ClearGraphics();
            
            // RotatingAnim
            if(growLightEle.Animations().Count <= 0)
            {   
                // The glow animation loads only when the element has none yet, and then plays
                // continuously.
                CAnimatorHelper moveinAnim = SCSchemaManager.Instance.LoadAnimationForElement(growLightEle,SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,"ui/star_glow_anim",string.Empty,"assets/images/ui_graphics/calendar_scene",true);
                moveinAnim.AlwaysPlay = true;
            }

            // The bundle's entity id comes from config for the current event and day number.
            mEntityId = SCDailyCalendarEventConfigManager.Instance
                .GetBundleEntityTypeForDay(SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId(), SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());

            SCGameEntity gamEntity = null;
            // getting entity id
            if(mEntityId != 0){

                gamEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)mEntityId);
            
            }else{
            
                // if entity id is 0 set default .
                mEntityId = 4003;
                // The fallback id is also stored in mEntityId, so a later redeem grants that same
                // item.
                gamEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 4003);
            }


            // The image path is the ingredient image path returned for 0, plus a slash and the
            // entity's ingredient image name. For example, "dir" and "crop.png" give
            // "dir/crop.png".
            string farmItemCropPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
            farmItemCropPath = farmItemCropPath + '/' + gamEntity.GetIngredientImageName();

            // Every tag from the first to the last crop tag, inclusive, gets a one-image list with
            // that same path.
            for(int i = (int)SCDailyCalendarRedeemCropReward.DlCalRdmCropFirstCropEleTag; i <= (int)SCDailyCalendarRedeemCropReward.DlCalRdmCropLastCropEleTag; i++)
            {   
                CRenderElement cropEle = cropContainerEle.ChildWithTag(i);

                List<string> cropGraphics = new List<string>();
                cropGraphics.Add(farmItemCropPath);

                cropEle.SetGraphics(cropGraphics);
            }

            
            // The bundle size for the current event and day is both shown in the text and granted
            // on redeem.
            mCropCount = SCDailyCalendarEventConfigManager.Instance.GetBundleSizeForDay(SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId(),SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());

            label = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarRedeemCropReward.DlCalRdmCropDwnStrngTag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(label,"dl_cal_rdm_crop_dwnstrng");
            
            // setting localized entity name
            string downStrTxt = CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_RDM_CROP_DWNSTRNG");

            string entityName = CUtilities.CStringWithFormat(CLocalizationManager.Instance().GetLocalizedStringForKey(gamEntity.GetEntityName()));


            // The localized template is filled with the entity name and then the crop count.
            string downStrText = CUtilities.CStringWithFormat(downStrTxt, entityName, mCropCount);
            label.SetText(downStrText);
        }
        
        public void DialogShowComplete(object inObject)
        {
            // Once shown, this dialog closes the daily calendar main scenes behind it.
            SCUserInterfaceManager.Instance ().GetUserInterfaceScene().CloseAllDailyCalendarMainScenes();
        }
        
        public void HandleButtonAction(int inButtonTag)
        {
            switch((SCDailyCalendarRedeemCropReward)inButtonTag)
            {
            case SCDailyCalendarRedeemCropReward.DlCalRdmCropRedeemBtnTag:
                {
                    int userChefHats = SCUserDetailsManager.Instance.GetChefHats(1);

                    // Both conditions must hold. A crop count of 0, or fewer hats than the price,
                    // sends the player to the chef hat store instead.
                    if (userChefHats >= mChefHatsToSpend && mCropCount > 0)
                    {
                        // The hats are spent before the entity is looked up again by mEntityId.
                        SCUserDetailsManager.Instance.SpendChefHats(1, mChefHatsToSpend);

                        SCGameEntity gamEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)mEntityId);

                        if (gamEntity != null)
                        {
                            // When the entity is found, the collection UI is shown at the zero
                            // point and the crops are added to available ingredients under the
                            // entity's own id.
                            SCUserInterfaceManager.Instance ().GetUserInterfaceScene().ShowStorageCollectionUI (gamEntity, CGeometry.CPointZero, mCropCount);

                            SCGameStateManager.Instance.AddAvailableIngredient(gamEntity.GetEntityID(), mCropCount);
                            SCEventManager.Instance.SendChefHatSinkEvent(4, mChefHatsToSpend, 1, 0,string.Empty);
                        }

                        // Closing happens only on the spending path; the store path leaves this
                        // dialog open.
                        dialogScene.CloseDialog();

                    }else{
                        SCUserInterfaceManager.Instance ().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyChefHats );
                    }

                
                }
                break;
            case SCDailyCalendarRedeemCropReward.DlCalRdmCropCancelBtnTag:
                dialogScene.CloseDialog();
                break;
            default:
                dialogScene.HandleButtonAction(inButtonTag);
                break;
            }
        }

        /// <summary>
        /// The price is the chef hats earned from a starting day onward, plus a configured
        /// percentage of that amount, truncated to an int.
        /// </summary>
        private int GetChefsHatsToSpend()
        {
            int prevRewardedDay = SCDailyCalendarEventConfigManager.Instance
                .GetPreviousRewardDayForDay(SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId(),
                    SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());

            // A previous reward day above 1 is moved to the day after it; day 1 or below is used
            // as is.
            if(prevRewardedDay > 1){
                prevRewardedDay++;
            }

            int totalChefHatsSpent  = SCDailyCalendarEventManager.Instance.GetChefHatEarnedCountFromDay(prevRewardedDay);

            // With 200 hats earned and a factor of 25, 200*25/100 gives 50, for a total of 250.
            // With 10 and 15, the 1.5 truncates to 1, for a total of 11.
            int curDayChefHatToSpend = (int)((totalChefHatsSpent * (double)SCDailyCalendarEventConfigManager.Instance.GetChefHatAdditionFactor(SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId()))/100d);

            int totalChefHatsToSpend = totalChefHatsSpent + curDayChefHatToSpend;


            return totalChefHatsToSpend;
        }
    }
}
