/*
 * Runs a confirmation dialog for paying cash to empty a chef store sale slot. Awake registers
 * SetupScene as the dialog's setup callback; SetupScene applies the label styles.
 * LoadDetailsForStoreSlot records the slot and fills in the item image, count and price. That call
 * must come before any button press, because both buttons use the stored slot id.
 * HandleButtonAction sends Remove to RemoveItemFromSlot, which either spends cash and clears the
 * slot or opens the cash store. Both buttons re-enable the store's sale list, close the dialog and
 * pass the tag on to the dialog scene.
 */
using Neuron;
using UnityEngine;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCChefStoreItemRemoveDialog : MonoBehaviour
    {
        /// <summary>
        /// Set to -1 in Awake and replaced in LoadDetailsForStoreSlot. RemoveItemFromSlot and the
        /// back button both read this value.
        /// </summary>
        private int mSlotId;
        
        internal CRenderElement 		renderElement;
        internal SCDialogScene 			dialogScene;
        
        #region  MONOBEHAVIOUR
        
        private void Awake()
        {
            renderElement       =   GetComponent<CRenderElement>();
            dialogScene         =   GetComponent<SCDialogScene>();
            // The dialog scene calls this method for its setup instead of its own routine;
            // SetupScene then calls the dialog scene's setup itself first.
            dialogScene.m_SetupScene    =   SetupScene;
            dialogScene.mParentScene =   null;
            mSlotId             =   -1;
        }
        
        #endregion
        
        #region  INHERITANCE
        
        /// <summary>
        /// Runs the base dialog setup first, then clears the item image and styles the labels. The
        /// real values are filled in by LoadDetailsForStoreSlot.
        /// </summary>
        public void SetupScene()
        {
            dialogScene.SetupScene();
            
            CRenderElement itemContainer    = renderElement.ChildWithTag((uint)SCDefines.Tags.kRemoveItem_ItemContainer, false);                     // Item container
            itemContainer.ClearGraphics();

            CTextImageElement removeTxt     = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kRemoveItem_RemoveButtonText, true);  // Remove button text
            CTextImageElement warnTxt       = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kRemoveItem_WarningText, true);       // Warning text
            CTextImageElement headerText    = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kRemoveItem_HeaderText, true);        // Title
            CTextImageElement countText     = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kRemoveItem_ItemCountText, true);     // Item count
            CTextImageElement priceText     = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kRemoveItem_ItemPriceText, true);     // Price

            SCTextConfigManager.Instance().ApplyConfigToTextElement(removeTxt, "store_itm_rmv_btn_txt");
            SCTextConfigManager.Instance().ApplyConfigToTextElement(warnTxt, "store_itm_rmv_warning");
            SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, "store_itm_rmv_header");
            SCTextConfigManager.Instance().ApplyConfigToTextElement(countText, "store_itm_rmv_item_count");
            SCTextConfigManager.Instance().ApplyConfigToTextElement(priceText, "store_itm_rmv_cash_val");
            
        }
        #endregion
        
        #region  OPERATIONS
        
        public void LoadDetailsForStoreSlot(uint inSlotId)
        {
            // Load active ids for selected store item
            mSlotId                         =   (int) inSlotId;
            SCChefStoreSlotInfo slotInfo    =   SCChefStoreManager.Instance.GetSaleSlotInfo((int)inSlotId);
            // If the slot has no info, the labels keep whatever they showed before, but mSlotId is
            // still updated.
            if(slotInfo != null)
            {
                // Populate each property of particular item
                SCGameEntity itemEntity         =   SCGameEntityManager.Instance.GetGameEntity((uint)slotInfo.mItermID);

                CRenderElement itemContainer    = renderElement.ChildWithTag((uint)SCDefines.Tags.kRemoveItem_ItemContainer, false);                     // Item container
                // Old children are removed before the item is filled in, so loading a second slot
                // does not stack images.
                itemContainer.RemoveAllChilds(false);
                itemContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
                
                SCGameObjectManager.Instance.FillItemForElement(itemContainer, itemEntity.GetEntityType(), slotInfo.mItermID, true, true);               // Image element
                
                CTextImageElement countText     = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kRemoveItem_ItemCountText, true);     // Item count
                countText.SetText(CUtilities.CStringWithFormat("%d", slotInfo.mSaleCount));
                
                CTextImageElement priceText     = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kRemoveItem_ItemPriceText, true);     // Price
                
                // The price shown is the flat configured cost of emptying a slot, not the item's
                // own sale price.
                int itemPrice                   =   SCGameVariablesConfigManager.Instance().GetCashToEmptyChefStoreSlot();
                priceText.SetText(CUtilities.CStringWithFormat("%d", itemPrice));
            }
        }

        /// <summary>
        /// Remove plays a collection sound, tries the removal, re-enables the store's sale list and
        /// closes. Back refreshes the slot's row if the store is visible, re-enables the list and
        /// closes. Every tag, including unknown ones, is then forwarded to the dialog scene.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            switch (inButtonTag)
            {
                case (int)SCDefines.Tags.kRemoveItem_RemoveButton:
                    {
                        SCAudioManager.SC_PLAY_SFX("sfx_item_collection");
                        RemoveItemFromSlot();

                        SCChefStoreScene chefStore          =  SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCChefStoreScene>((uint)SCDefines.Tags.kChefStore_Scene, true);
                        CListElement itemList               =  chefStore.renderElement.ChildWithTag<CListElement>((uint)SCDefines.Tags.kChefStore_SalePointView, true);
                        itemList.SetListEnable(true);

                        dialogScene.CloseDialog();
                    }
                    break;
                case (int)SCDefines.Tags.kRemoveItem_BackButton:
                    {
                        SCChefStoreScene chefStore              =   SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCChefStoreScene>((uint)SCDefines.Tags.kChefStore_Scene, true);
                        // chefStore is null-checked here and again before the list is
                        // re-enabled.
                        if(chefStore != null && chefStore.renderElement.IsVisible() == true)
                        {
                            // Redraws the slot's row so it shows the current state after the
                            // dialog is cancelled.
                            chefStore.UpdateItemAtIndex(mSlotId);    
                        }
                        if(chefStore != null)
                        {
                            CListElement itemList           =  chefStore.renderElement.ChildWithTag<CListElement>((uint)SCDefines.Tags.kChefStore_SalePointView, true);
                            itemList.SetListEnable(true);
                        }
                        dialogScene.CloseDialog();
                    }
                    break;

                default:
                    {
                    }
                    break;
            }
            // Runs after the switch for every tag, so the dialog scene also sees remove and back
            // taps.
            dialogScene.HandleButtonAction(inButtonTag);
        }

        /// <summary>
        /// Clears the slot in mSlotId if the player has enough cash; if not, it opens the in-app
        /// cash store. If the slot has no info, nothing happens.
        /// </summary>
        public void RemoveItemFromSlot()
        {
            SCChefStoreSlotInfo slotInfo                =   SCChefStoreManager.Instance.GetSaleSlotInfo(mSlotId);
            if (slotInfo != null)
            {
                SCChefStoreScene chefStore              =   SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCChefStoreScene>((uint)SCDefines.Tags.kChefStore_Scene, true);

                int itemPrice                           =   SCGameVariablesConfigManager.Instance().GetCashToEmptyChefStoreSlot();

                // Check if we have enough money to clear up the slot - if so, clear it, if not, show InApp
                if (SCUserDetailsManager.Instance.GetCashCount() >= itemPrice)
                {
                    // For example, with a cost of 10 and 25 cash the player pays 10 and the slot
                    // is cleared; with 5 cash the else branch runs instead.
                    SCUserDetailsManager.Instance.SpendCash(itemPrice, true);
                    
                    SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCConfigManager.GameConfigKeys.kCashToClearGenericSlot, itemPrice);
                    
                    SCGameEntity itemEntity                                     =   SCGameEntityManager.Instance.GetGameEntity((uint)slotInfo.mItermID);
                    // If the item entity is not found, the clear-slot event is still sent, with a
                    // null name.
                    string itemName     = null;
                    if(itemEntity != null)
                    {
                        itemName                                =   itemEntity.GetEntityName();
                    }
                    SCEventManager.Instance.SendChefStore_ClearSlotEvent(itemName, slotInfo.mSaleCount, slotInfo.mSalePrice);

                    SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");

                    if (chefStore != null && chefStore.renderElement.IsVisible() == true)
                    {
                        // The store's row-update method is passed only while the store is visible;
                        // otherwise null is passed and no row is refreshed.
                        SCChefStoreManager.Instance.ClearAnItemKeptForSale(mSlotId, new CSelectorWithParam(chefStore.UpdateItemAtIndex));
                    }
                    else
                    {
                        SCChefStoreManager.Instance.ClearAnItemKeptForSale(mSlotId, null);
                    }
                }
                else
                {
                    SCAudioManager.SC_PLAY_SFX("tap");
                    if (chefStore != null && chefStore.renderElement.IsVisible() == true)
                    {
                        // The row is redrawn even though nothing was cleared, before the cash
                        // store opens.
                        chefStore.UpdateItemAtIndex(mSlotId);
                    }
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
                }
            }
        }

        public void UpdateScene()
        {
        }

        #endregion
    }
}
