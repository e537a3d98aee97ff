/*
 * Opens catering, order, recipe and store dialogs on demand and plays the currency and deduction
 * feedback animations of the main UI scene. Most Show methods look up a child of renderElement by
 * tag: if one exists it is made visible and the method returns, otherwise the prefab is loaded
 * through SCDialogManager, given any data it needs, attached with SetupAndShowDialog under that
 * same tag, and the local reference released. Arguments therefore reach a dialog only when it is
 * first created. The Hide methods close or remove fixed sets of dialogs found by tag. The
 * collecting animations fly a cloned icon to the top menu, and when it lands its stored value is
 * passed to the matching top-menu update.
 */
using Neuron;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace StarChef
{
    public partial class SCUserInterfaceScene : MonoBehaviour
    {

        /// <summary>
        /// Shows the five-star status dialog, building it from its prefab on the first call and
        /// re-showing the same tagged instance afterwards; it takes no data, so nothing is lost on
        /// the re-show path.
        /// </summary>
        public void ShowStarFiveStatusDialog()
        {
            // Unlike the other tag lookups in this file, this one passes true as the second
            // ChildWithTag argument.
            SCStarFiveStatusDialog scStarFiveStatusDialog = renderElement.ChildWithTag<SCStarFiveStatusDialog>((uint)ElementTags.TAG_STAR_FIVE_STATUS_DIALOG, true);

            // The tap event is sent before the existence check, so it is reported on every call,
            // whether the dialog is created or only re-shown.
            SCEventManager.Instance.SendStar5DialogTapEvent();

            if (scStarFiveStatusDialog != null)
            { // if already available then we will show it.
                // Re-showing only flips visibility; the dialog is not set up again or
                // repositioned.
                scStarFiveStatusDialog.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scStarFiveStatusDialog = SCDialogManager.Instance.LoadDialogFor<SCStarFiveStatusDialog>("main_ui/star_chef_dialog", (uint)ElementDepth.DEPTH_UI_STAR_FIVE_STATUS_DIALOG, null, HandleTouchEndEvent); ;
            // The dialog opens from the default point with the final two arguments at 0, as in
            // most methods here; the recipe dialogs pass 1 and 4 instead.
            SCDialogManager.Instance.SetupAndShowDialog(scStarFiveStatusDialog.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_STAR_FIVE_STATUS_DIALOG,
                (uint)ElementDepth.DEPTH_UI_STAR_FIVE_STATUS_DIALOG, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
            // Once handed to SetupAndShowDialog with renderElement as parent, the local reference
            // is released; later calls reach the dialog only through the tag lookup.
            scStarFiveStatusDialog.renderElement.Release();
        }


        /// <summary>
        /// Shows the cuisine intro for a recipe and returns the dialog so the caller can work with
        /// it further. A new dialog gets the recipe's details; an existing one is returned as is,
        /// so a different inRecipeId on a later call does not change what it shows.
        /// </summary>
        public SCCuisineIntroDialog ShowCuisineIntroDialogUI(uint inRecipeId)
        {
            SCCuisineIntroDialog scCuisineIntroDialog = renderElement.ChildWithTag<SCCuisineIntroDialog>((uint)ElementTags.TAG_CUISINE_INTRO_DIALOG, false);
            if (scCuisineIntroDialog != null)
            { // if already available then we will show it.
                // An existing dialog is made visible only when both dialog-manager checks report
                // no dialog showing; otherwise it keeps its current visibility but is still
                // returned.
                if (!SCDialogManager.Instance.IsShowingAnyDialog() && !SCDialogManager.Instance.IsAnyDialogShowing())
                    scCuisineIntroDialog.renderElement.SetIsVisible(true);

                return scCuisineIntroDialog;
            }

            // The flourish sound plays only on the creation path, so re-showing an existing intro
            // is silent.
            SCAudioManager.SC_PLAY_SFX("harp_flourish_01");

            // first time scene loading done here on demand loading.
            scCuisineIntroDialog = SCDialogManager.Instance.LoadDialogFor<SCCuisineIntroDialog>("main_ui/cuisine_intro_dialog", (uint)ElementDepth.DEPTH_UI_DIALOG_CUISINE_INTRO, null, HandleTouchEndEvent); ;
            SCDialogManager.Instance.SetupAndShowDialog(scCuisineIntroDialog.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_CUISINE_INTRO_DIALOG,
                (uint)ElementDepth.DEPTH_UI_DIALOG_CUISINE_INTRO, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 4);

            // Details are loaded after setup. The uint recipe id is cast to int, which keeps
            // values up to int.MaxValue; in an unchecked context a larger one such as 3000000000
            // wraps to -1294967296.
            scCuisineIntroDialog.LoadCuisineIntroDetailsFor((int)inRecipeId);
            scCuisineIntroDialog.renderElement.Release();

            return scCuisineIntroDialog;
        }


        /// <summary>
        /// Shows the new-recipe-cooked dialog; the recipe id only reaches a newly created dialog,
        /// and an existing one is re-shown with whatever recipe it was built for.
        /// </summary>
        public void ShowNewRecipeCookedDialogUI(uint inRecipeId)
        {
            SCNewRecipeCookedScene scNewRecipeCookedScene = renderElement.ChildWithTag<SCNewRecipeCookedScene>((uint)ElementTags.TAG_NEW_RECIPE_COOK_DIALOG, false);
            if (scNewRecipeCookedScene != null)
            { // if already available then we will show it.
                scNewRecipeCookedScene.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scNewRecipeCookedScene = SCDialogManager.Instance.LoadDialogFor<SCNewRecipeCookedScene>("main_ui/new_recipe", (uint)ElementDepth.DEPTH_UI_NEW_RECIPE_COOKED, null, HandleTouchEndEvent); ;
            SCDialogManager.Instance.SetupAndShowDialog(scNewRecipeCookedScene.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_NEW_RECIPE_COOK_DIALOG,
                (uint)ElementDepth.DEPTH_UI_NEW_RECIPE_COOKED, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 4);

            // As with the cuisine intro, the content is loaded only after SetupAndShowDialog, with
            // the same uint-to-int cast on the recipe id.
            scNewRecipeCookedScene.LoadRecipeCookedDialogFor((int)inRecipeId);
            scNewRecipeCookedScene.renderElement.Release();
        }


        /// <summary>
        /// Shows the confirmation for removing a chef store slot. The slot id is passed only when
        /// the dialog is first built; a later call for another slot re-shows the existing dialog
        /// with its original slot.
        /// </summary>
        public void ShowChefStoreItemDeleteDialog(int inSlotId)
        {
            SCChefStoreItemRemoveDialog scChefStoreItemRemoveDialog = renderElement.ChildWithTag<SCChefStoreItemRemoveDialog>((uint)ElementTags.TAG_CHEF_STORE_SLOT_DELETE_DIALOG, false);
            if (scChefStoreItemRemoveDialog != null)
            { // if already available then we will show it.
                scChefStoreItemRemoveDialog.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scChefStoreItemRemoveDialog = SCDialogManager.Instance.LoadDialogFor<SCChefStoreItemRemoveDialog>("main_ui/chef_store_slot_delete_dialog", (uint)ElementDepth.DEPTH_UI_CHEF_STORE_ITEM_DELETE_DIALOG,
                   null, HandleTouchEndEvent); ;
            SCDialogManager.Instance.SetupAndShowDialog(scChefStoreItemRemoveDialog.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_CHEF_STORE_SLOT_DELETE_DIALOG,
                (uint)ElementDepth.DEPTH_UI_DIALOG_CUISINE_INTRO, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

            // The int slot id is cast to uint, so it must not be negative: in an unchecked context
            // -1 would become 4294967295.
            scChefStoreItemRemoveDialog.LoadDetailsForStoreSlot((uint)inSlotId);
            scChefStoreItemRemoveDialog.renderElement.Release();
        }


        /// <summary>
        /// Shows the delivery ordering scene, creating it on first use and re-showing it
        /// afterwards; it takes no data.
        /// </summary>
        public void ShowOrderNowScene()
        {
            SCOrderNowScene scOrderNowScene = renderElement.ChildWithTag<SCOrderNowScene>((uint)ElementTags.TAG_ORDER_NOW_SCENE, false);
            // The bike sound plays before the existence check, so it accompanies every call,
            // including re-shows.
            SCAudioManager.SC_PLAY_SFX("starchef_tap_bike");

            if (scOrderNowScene != null)
            { // if already available then we will show it.
                scOrderNowScene.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scOrderNowScene = SCDialogManager.Instance.LoadDialogFor<SCOrderNowScene>("main_ui/delivery_scene", (uint)ElementDepth.DEPTH_UI_ORDER_DELIVERY, null, HandleTouchEndEvent); ;
            SCDialogManager.Instance.SetupAndShowDialog(scOrderNowScene.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_ORDER_NOW_SCENE,
                (uint)ElementDepth.DEPTH_UI_ORDER_DELIVERY, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
            scOrderNowScene.renderElement.Release();
        }


        /// <summary>
        /// Shows the delivered-order scene with the same create-once, re-show-later pattern; it
        /// takes no data and plays no sound.
        /// </summary>
        public void ShowOrderDeliveredScene()
        {
            SCOrderDeliveredScene scOrderDeliveredScene = renderElement.ChildWithTag<SCOrderDeliveredScene>((uint)ElementTags.TAG_ORDER_DELIVERED_SCENE, false);

            if (scOrderDeliveredScene != null)
            { // if already available then we will show it.
                scOrderDeliveredScene.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scOrderDeliveredScene = SCDialogManager.Instance.LoadDialogFor<SCOrderDeliveredScene>("main_ui/delivered_scene", (uint)ElementDepth.DEPTH_UI_ORDER_DELIVERED, null, HandleTouchEndEvent); ;
            SCDialogManager.Instance.SetupAndShowDialog(scOrderDeliveredScene.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_ORDER_DELIVERED_SCENE,
                (uint)ElementDepth.DEPTH_UI_ORDER_DELIVERED, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
            scOrderDeliveredScene.renderElement.Release();
        }


        /// <summary>
        /// Shows the catering order scene for a truck, opening it from the given screen point
        /// rather than the default point used by the other dialogs.
        /// </summary>
        public void ShowCateringOrderScene(CPoint inScreenPoint, int inTruckId)
        {
            // The food-truck flip elements are hidden first, on both paths, so they are out of
            // view whether the scene is new or re-shown.
            CControlElement truckControlElement = renderElement.ChildWithTag<CControlElement>((uint)ElementTags.TAG_FOOD_TRUCK_FLIP_RENDER_ELEMENTS, false);
            if (truckControlElement != null && truckControlElement.renderElement.IsVisible())
            {
                truckControlElement.renderElement.SetIsVisible(false);
            }

            SCCateringOrderScene scCateringOrderScene = renderElement.ChildWithTag<SCCateringOrderScene>((uint)ElementTags.TAG_CATERING_ORDER_SCENE, false);

            // On re-show neither inTruckId nor inScreenPoint is used; the scene keeps the truck it
            // was created for and simply becomes visible where it is.
            if (scCateringOrderScene != null)
            { // if already available then we will show it.
                scCateringOrderScene.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scCateringOrderScene = SCDialogManager.Instance.LoadDialogFor<SCCateringOrderScene>("main_ui/catering_scene", (uint)ElementDepth.DEPTH_UI_CATERING_ORDER, null, HandleTouchEndEvent); ;
            // The truck id is set before SetupAndShowDialog, so it is already in place when the
            // scene is set up and shown.
            scCateringOrderScene.SetTruckId(inTruckId);

            // inScreenPoint takes the place of SCDialogScene.SC_DIALOG_DEFAULT_PT as the point the
            // scene is shown from.
            SCDialogManager.Instance.SetupAndShowDialog(scCateringOrderScene.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_CATERING_ORDER_SCENE,
                (uint)ElementDepth.DEPTH_UI_CATERING_ORDER, inScreenPoint, 0, 0);
            scCateringOrderScene.renderElement.Release();
        }


        /// <summary>
        /// Builds the catering completion dialog hidden and arranges for it to appear 1.5 seconds
        /// later through ShowCateringOrderCompletionDialog. If the dialog already exists it is made
        /// visible at once, no delayed show is scheduled, and the new event name and truck id are
        /// not applied.
        /// </summary>
        public void SetCateringOrderCompletionDialog(string inEventName, int inTruckId)
        {
            SCCateringOrderCompletionDialog scCateringOrderCompletionDialog = renderElement.ChildWithTag<SCCateringOrderCompletionDialog>(
                (uint)ElementTags.TAG_CATERING_ORDER_COMPLETION_DIALOG, false);

            if (scCateringOrderCompletionDialog != null)
            { // if already available then we will show it.
                scCateringOrderCompletionDialog.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scCateringOrderCompletionDialog = SCDialogManager.Instance.LoadDialogFor<SCCateringOrderCompletionDialog>("main_ui/catering_complete_dialog",
                (uint)ElementDepth.DEPTH_UI_CATERING_ORDER_COMPLETION, null, HandleTouchEndEvent); ;
            SCDialogManager.Instance.SetupAndShowDialog(scCateringOrderCompletionDialog.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_CATERING_ORDER_COMPLETION_DIALOG,
                (uint)ElementDepth.DEPTH_UI_CATERING_ORDER_COMPLETION, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
            // The event name and truck id are set after SetupAndShowDialog here, unlike the other
            // catering dialogs, which receive their data before setup.
            scCateringOrderCompletionDialog.SetEventName(inEventName, inTruckId); // Important: Before local / global changes

            // The tag is set explicitly because the delayed ShowCateringOrderCompletionDialog
            // finds the dialog only by TAG_CATERING_ORDER_COMPLETION_DIALOG; with a different tag
            // the delayed show would find nothing and do nothing.
            scCateringOrderCompletionDialog.dialogScene.renderElement.SetTag((uint)ElementTags.TAG_CATERING_ORDER_COMPLETION_DIALOG);

            // The dialog scene's element is added under renderElement, then its children and the
            // scene's setup override are run against renderScene, in that order.
            renderElement.AddChild(scCateringOrderCompletionDialog.dialogScene.renderElement);
            scCateringOrderCompletionDialog.dialogScene.SetupChilds(renderScene);
            scCateringOrderCompletionDialog.dialogScene.CallSetupSceneOverride();

            // The element's current sorting layer is re-applied, with the flag true, before it is
            // moved to the "InAppScene" layer further down.
            scCateringOrderCompletionDialog.renderElement.UpdateSortingLayer(scCateringOrderCompletionDialog.renderElement.SortingLayer, true);

            // The delayed show is scheduled on renderElement; the SetIsVisible(false) below runs
            // in this same call, so the dialog stays hidden until the 1.5 seconds pass.
            renderElement.PerformSelectorAfterDelay(new CSelector(this.ShowCateringOrderCompletionDialog), 1.5f);

            scCateringOrderCompletionDialog.renderElement.SetIsVisible(false);
            scCateringOrderCompletionDialog.renderElement.UpdateSortingLayer("InAppScene", true);
            scCateringOrderCompletionDialog.renderElement.Release();
        }


        /// <summary>
        /// Target of the delayed call scheduled when the completion dialog is built. It looks the
        /// dialog up again by tag and does nothing if it has been removed in the meantime;
        /// otherwise the dialog scene is shown from the default point.
        /// </summary>
        public void ShowCateringOrderCompletionDialog()
        {
            SCCateringOrderCompletionDialog scCateringOrderCompletionDialog = renderElement.ChildWithTag<SCCateringOrderCompletionDialog>(
                (uint)ElementTags.TAG_CATERING_ORDER_COMPLETION_DIALOG, false);

            if (scCateringOrderCompletionDialog != null)
            {
                scCateringOrderCompletionDialog.dialogScene.ShowSceneFromPoint(true, SCDialogScene.SC_DIALOG_DEFAULT_PT);
            }
        }


        /// <summary>
        /// Shows the catering help alert for a truck and recipe; both ids are handed over only when
        /// the dialog is first created, before it is set up, and an existing alert is re-shown
        /// unchanged.
        /// </summary>
        public void ShowCateringHelpAlertDialog(int inTruckId, int inRecipeId)
        {
            SCCateringHelpAlertDialog scCateringHelpAlertDialog = renderElement.ChildWithTag<SCCateringHelpAlertDialog>((uint)ElementTags.TAG_CATERING_HELP_ALERT_DIALOG, false);

            if (scCateringHelpAlertDialog != null)
            { // if already available then we will show it.
                scCateringHelpAlertDialog.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scCateringHelpAlertDialog = SCDialogManager.Instance.LoadDialogFor<SCCateringHelpAlertDialog>("main_ui/catering_help_alert", (uint)ElementDepth.DEPTH_UI_CATERING_HELP_ALERT,
                null, HandleTouchEndEvent);
            scCateringHelpAlertDialog.SetRecipeId(inTruckId, inRecipeId);

            SCDialogManager.Instance.SetupAndShowDialog(scCateringHelpAlertDialog.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_CATERING_HELP_ALERT_DIALOG,
                (uint)ElementDepth.DEPTH_UI_CATERING_HELP_ALERT, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
            scCateringHelpAlertDialog.renderElement.Release();
        }


        /// <summary>
        /// Shows the catering extend-time dialog, created on the first call and re-shown
        /// afterwards; it takes no data.
        /// </summary>
        public void ShowCateringExtendTimeDialog()
        {
            SCCateringExtendTimeDialog scCateringExtendTimeDialog = renderElement.ChildWithTag<SCCateringExtendTimeDialog>((uint)ElementTags.TAG_CATERING_EXTEND_TIME_DIALOG, false);

            if (scCateringExtendTimeDialog != null)
            { // if already available then we will show it.
                scCateringExtendTimeDialog.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scCateringExtendTimeDialog = SCDialogManager.Instance.LoadDialogFor<SCCateringExtendTimeDialog>("main_ui/extend_time_dialog",
                (uint)ElementDepth.DEPTH_UI_CATERING_EXTEND_TIME_ALERT, null, HandleTouchEndEvent);
            SCDialogManager.Instance.SetupAndShowDialog(scCateringExtendTimeDialog.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_CATERING_EXTEND_TIME_DIALOG,
                (uint)ElementDepth.DEPTH_UI_CATERING_EXTEND_TIME_ALERT, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
            scCateringExtendTimeDialog.renderElement.Release();
        }


        /// <summary>
        /// Shows the catering cancel-event dialog with the same create-once pattern; it takes no
        /// data.
        /// </summary>
        public void ShowCateringCancelEventDialog()
        {
            SCCateringCancelEventDialog scCateringCancelEventDialog = renderElement.ChildWithTag<SCCateringCancelEventDialog>((uint)ElementTags.TAG_CATERING_CANCEl_EVENT_DIALOG, false);

            if (scCateringCancelEventDialog != null)
            { // if already available then we will show it.
                scCateringCancelEventDialog.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scCateringCancelEventDialog = SCDialogManager.Instance.LoadDialogFor<SCCateringCancelEventDialog>("main_ui/cancel_dialog",
                (uint)ElementDepth.DEPTH_UI_CATERING_CANCEL_EVENT_ALERT, null, HandleTouchEndEvent);
            SCDialogManager.Instance.SetupAndShowDialog(scCateringCancelEventDialog.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_CATERING_CANCEl_EVENT_DIALOG,
                (uint)ElementDepth.DEPTH_UI_CATERING_CANCEL_EVENT_ALERT, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
            scCateringCancelEventDialog.renderElement.Release();
        }


        /// <summary>
        /// Shows the catering reward collection with coin, XP, chef hat and truck values. The
        /// values are set before setup on creation only; if the scene still exists from an earlier
        /// call it is re-shown with the old values.
        /// </summary>
        public void ShowCateringCollectionScene(int inCoinVal, int inXpVal, int inChefHatsId, int inChefHatsVal, int inTruckId)
        {
            SCCateringCollectionScene scCateringCollectionScene = renderElement.ChildWithTag<SCCateringCollectionScene>((uint)ElementTags.TAG_CATERING_COLLECTION_DIALOG, false);
            if (scCateringCollectionScene != null)
            { // if already available then we will show it.
                scCateringCollectionScene.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scCateringCollectionScene = SCDialogManager.Instance.LoadDialogFor<SCCateringCollectionScene>("main_ui/catering_gift_collect", (uint)ElementDepth.DEPTH_UI_CATERING_COLLECTION,
                null, HandleTouchEndEvent);
            scCateringCollectionScene.SetCoinAndXpValue(inCoinVal, inXpVal, inChefHatsId, inChefHatsVal, inTruckId);

            SCDialogManager.Instance.SetupAndShowDialog(scCateringCollectionScene.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_CATERING_COLLECTION_DIALOG,
                (uint)ElementDepth.DEPTH_UI_CATERING_ORDER_COMPLETION, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
            scCateringCollectionScene.renderElement.Release();
        }


        /// <summary>
        /// Shows the catering container collection with coin and XP values, set only when the scene
        /// is first created; an existing scene is re-shown unchanged.
        /// </summary>
        public void ShowCateringContainerCollectionScene(int inCoinVal, int inXpVal)
        {
            SCCatContainerCollectScene scCatContainerCollectScene = renderElement.ChildWithTag<SCCatContainerCollectScene>((uint)ElementTags.TAG_CATERING_CONTAINER_COLLECTION_SCENE, false);
            if (scCatContainerCollectScene != null)
            { // if already available then we will show it.
                scCatContainerCollectScene.renderElement.SetIsVisible(true);
                return;
            }

            // first time scene loading done here on demand loading.
            scCatContainerCollectScene = SCDialogManager.Instance.LoadDialogFor<SCCatContainerCollectScene>("main_ui/catering_bag_collect", (uint)ElementDepth.DEPTH_UI_CATERING_COLLECTION,
                null, HandleTouchEndEvent);
            scCatContainerCollectScene.SetCoinAndXpValue(inCoinVal, inXpVal);

            SCDialogManager.Instance.SetupAndShowDialog(scCatContainerCollectScene.dialogScene, renderScene, renderElement, (uint)ElementTags.TAG_CATERING_CONTAINER_COLLECTION_SCENE,
                (uint)ElementDepth.DEPTH_UI_CATERING_ORDER_COMPLETION, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
            scCatContainerCollectScene.renderElement.Release();
        }


        /// <summary>
        /// Clears status, construction and similar scenes from renderElement. Most are removed
        /// outright rather than hidden, so the next Show call for them rebuilds them from their
        /// prefab. A scene that is not present is skipped.
        /// </summary>
        public void HideActiveUIDialogs()
        {
            SCCropStatusScene scCropStatusScene = renderElement.ChildWithTag<SCCropStatusScene>((uint)ElementTags.TAG_CROP_STATUS_SCENE, false);
            // The crop status scene is removed only when the tutorial handler allows it, so during
            // tutorial steps that forbid it the scene stays open.
            if (scCropStatusScene != null && SCTutorialManager.Instance().GetTutorialHandler().CanHideCropStatusScene()) // Remove if open
            {
                scCropStatusScene.renderElement.RemoveFromParent();
            }

            SCApplianceDeliveryStatusScene scApplianceDeliveryStatusScene = renderElement.ChildWithTag<SCApplianceDeliveryStatusScene>((uint)ElementTags.TAG_APPLIANCE_DELIVERY_STATUS_SCENE, false);
            if (scApplianceDeliveryStatusScene != null) // Remove if open
            {
                scApplianceDeliveryStatusScene.renderElement.RemoveFromParent();
            }

            SCTerrainConstructingScene scTerrainConstructingScene = renderElement.ChildWithTag<SCTerrainConstructingScene>((uint)ElementTags.TAG_TERRAIN_CONSTRUCTING_DIALOG, false);
            if (scTerrainConstructingScene != null) // Remove if open
            {
                scTerrainConstructingScene.renderElement.RemoveFromParent();
            }

            SCSplDecorativeStatusScene scSplDecorativeStatusScene = renderElement.ChildWithTag<SCSplDecorativeStatusScene>((uint)ElementTags.TAG_SPL_DECORATIVE_STATUS_DIALOG, false);
            // The special decorative status and renew dialogs are removed only while visible; a
            // hidden one stays attached and can later be re-shown.
            if (scSplDecorativeStatusScene != null)
            {
                if (scSplDecorativeStatusScene.renderElement.IsVisible())
                {
                    scSplDecorativeStatusScene.renderElement.RemoveFromParent();
                }
            }

            SCSplDecorativeRenewDialog scSplDecorativeRenewDialog = renderElement.ChildWithTag<SCSplDecorativeRenewDialog>((uint)ElementTags.TAG_SPL_DECORATIVE_RENEW_DIALOG, false);
            if (scSplDecorativeRenewDialog != null)
            {
                if (scSplDecorativeRenewDialog.renderElement.IsVisible())
                {
                    scSplDecorativeRenewDialog.renderElement.RemoveFromParent();
                }
            }

            SCOrderDeliveryBreakScene scOrderDeliveryBreakScene = renderElement.ChildWithTag<SCOrderDeliveryBreakScene>((uint)ElementTags.TAG_ORDER_BREAK_SCENE, false);
            if (scOrderDeliveryBreakScene != null)
            { // Remove break scene of delievery
                scOrderDeliveryBreakScene.renderElement.RemoveFromParent();
            }

            SCCateringCoolDownScene scCateringCoolDownScene = renderElement.ChildWithTag<SCCateringCoolDownScene>((uint)ElementTags.TAG_CATERING_COOL_DOWN_SCENE, false);
            if (scCateringCoolDownScene != null)
            {
                scCateringCoolDownScene.renderElement.RemoveFromParent();
            }

            SCTerrainConstructScene scTerrainConstructScene = renderElement.ChildWithTag<SCTerrainConstructScene>((uint)ElementTags.TAG_FARM_DIALOG_SCENE, false);
            if (scTerrainConstructScene != null)
            {
                scTerrainConstructScene.renderElement.RemoveFromParent();
            }

            SCAddWaterScene scAddWaterScene = renderElement.ChildWithTag<SCAddWaterScene>((uint)ElementTags.TAG_ADD_WATER_SCENE, false);
            if (scAddWaterScene != null)
            {
                scAddWaterScene.renderElement.RemoveFromParent();
            }

            SCTerrainItemInfoScene scTerrainItemInfoScene = renderElement.ChildWithTag<SCTerrainItemInfoScene>((uint)ElementTags.TAG_TERRAIN_ITEM_INFO_SCENE, false);
            if (scTerrainItemInfoScene != null)
            {
                scTerrainItemInfoScene.renderElement.RemoveFromParent();
            }

            // The pool party manager hides its own dialogs first; the maintenance dialog is then
            // closed through CloseDialog rather than removed from its parent.
            SCPoolPartyManager.Instance.HideActiveUIDialogs();
            SCPoolPartyMaintenanceDialog scPoolPartyMaintenanceDialog = renderElement.ChildWithTag<SCPoolPartyMaintenanceDialog>((uint)ElementTags.TAG_POOL_PARTY_MAIN_DIALOG, false);
            if (scPoolPartyMaintenanceDialog != null)
            {
                scPoolPartyMaintenanceDialog.CloseDialog();
            }
        }


        /// <summary>
        /// Closes the large store and inventory dialogs. Each is closed only when present and
        /// visible, so dialogs that are attached but hidden are left alone.
        /// </summary>
        public void HideBigUiDialogs()
        {
            // Add all the dialogs here that you want to close.

            SCIngredientsScene scIngredientScene = renderElement.ChildWithTag<SCIngredientsScene>((uint)ElementTags.TAG_INGREDIENTS_SCENE, false);
            if (scIngredientScene != null && scIngredientScene.renderElement.IsVisible())
            {
                scIngredientScene.CloseDialog();
            }

            // Cookbook
            SCRecipeCookScene scRecipeCookScene = renderElement.ChildWithTag<SCRecipeCookScene>((uint)ElementTags.TAG_RECIPECOOK_SCENE, false);
            if (scRecipeCookScene != null && scRecipeCookScene.renderElement.IsVisible())
            {
                scRecipeCookScene.CloseDialog();
            }

            // Refrigerator: Appliances
            SCAppliancesScene scAppliancesScene = renderElement.ChildWithTag<SCAppliancesScene>((uint)ElementTags.TAG_APPLIANCES_SCENE, false);
            if (scAppliancesScene != null && scAppliancesScene.renderElement.IsVisible())
            {
                scAppliancesScene.CloseDialog();
            }


            SCTableSetScene scTableSetScene = renderElement.ChildWithTag<SCTableSetScene>((uint)ElementTags.TAG_TABLESET_SCENE, false);
            if (scTableSetScene != null && scTableSetScene.renderElement.IsVisible())
            {
                scTableSetScene.CloseDialog();
            }

            SCDecorativesScene scDecorativesScene = renderElement.ChildWithTag<SCDecorativesScene>((uint)ElementTags.TAG_DECORATIVES_SCENE, false);
            if (scDecorativesScene != null && scDecorativesScene.renderElement.IsVisible())
            {
                scDecorativesScene.CloseDialog();
            }


            SCBackyardItemsScene scBackyardItemsScene = renderElement.ChildWithTag<SCBackyardItemsScene>((uint)ElementTags.TAG_BACKYARD_ITEMS_SCENE, false);
            if (scBackyardItemsScene != null && scBackyardItemsScene.renderElement.IsVisible())
            {
                scBackyardItemsScene.CloseDialog();
            }


            SCStaffsScene scStaffsScene = renderElement.ChildWithTag<SCStaffsScene>((uint)ElementTags.TAG_STAFFS_SCENE, false);
            if (scStaffsScene != null && scStaffsScene.renderElement.IsVisible())
            {
                scStaffsScene.CloseDialog();
            }



            // The menu view, recipe store and wooden cabinet are closed through their dialogScene,
            // while the others call CloseDialog on the scene object itself.
            SCMenuViewScene scMenuViewScene = renderElement.ChildWithTag<SCMenuViewScene>((uint)ElementTags.TAG_MENU_VIEW_DIALOG, false);
            if (scMenuViewScene != null && scMenuViewScene.renderElement.IsVisible())
            {
                scMenuViewScene.dialogScene.CloseDialog();
            }

            SCRecipeStoreScene scRecipeStoreScene = renderElement.ChildWithTag<SCRecipeStoreScene>((uint)ElementTags.TAG_STORE_CHEF_RECIPES_DIALOG, false);
            if (scRecipeStoreScene != null && scRecipeStoreScene.renderElement.IsVisible())
            {
                scRecipeStoreScene.dialogScene.CloseDialog();
            }

            SCStoreRefrigeratorScene scStoreRefrigeratorScene = renderElement.ChildWithTag<SCStoreRefrigeratorScene>((uint)ElementTags.TAG_STORE_CHEF_REFRIGERATOR_DIALOG, false);
            if (scStoreRefrigeratorScene != null && scStoreRefrigeratorScene.renderElement.IsVisible())
            {
                scStoreRefrigeratorScene.CloseDialog();
            }

            SCStoreWoodenCabinetScene scStoreWoodenCabinetScene = renderElement.ChildWithTag<SCStoreWoodenCabinetScene>((uint)ElementTags.TAG_STORE_WOODEN_CABINET_DIALOG, false);
            if (scStoreWoodenCabinetScene != null && scStoreWoodenCabinetScene.renderElement.IsVisible())
            {
                scStoreWoodenCabinetScene.dialogScene.CloseDialog();
            }
        }

        /// <summary>
        /// Plays the "guide/attribute_bounce" guide animation on the given element; a null element
        /// is ignored.
        /// </summary>
        public void ShowCollectionAnimation(CRenderElement inEle)
        {
            if (inEle != null)
                SCSchemaManager.Instance.LoadGuideAnimationForElement(inEle, "guide/attribute_bounce", false);
        }

        /// <summary>
        /// Shows a floating "-value" badge with an icon on inParentEle: it loads the badge prefab,
        /// sizes it to inIconSize, pulses the icon, floats the badge upward and fades it out, and
        /// the fade's end handler removes it. Nothing happens when inParentEle is null.
        /// </summary>
        public void ShowDeductionAnimation(CRenderElement inParentEle, CSize inIconSize, string inIconPath, string inText, int inZOrder)
        {
            if (inParentEle != null)
            {
                // A fresh prefab instance is loaded on each call, so overlapping deductions each
                // get their own badge.
                CRenderElement eleDeduction = SCSchemaManager.Instance.LoadScenePrefab("main_ui/attribute_consumed_right", "StoreScenes", null, HandleTouchEndEvent);
                inParentEle.AddChild(eleDeduction);

                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

                CRenderElement scoreIcon = eleDeduction.ChildWithTag((uint)ElementTags.TAG_ATTRIBUTE_COLLECTED_ICON, false);
                CRect frameDeduct = eleDeduction.GetFrame();
                CRect rectIcon = scoreIcon.GetTouchRect();

                // inIconPath is turned into the list of graphics that is set on the icon below.
                List<string> scoreIconGraphics = SCUtilities.GetStringArray(inIconPath);

                eleDeduction.SetIsVisible(true);
                // The badge container's own color is set to the clear color and its graphics
                // cleared; the icon and text children are filled in below.
                eleDeduction.SetColor(SCDefaults.SC_CLEAR_COLOR);
                eleDeduction.ClearGraphics();
                eleDeduction.SetZOrder(inZOrder);

                frameDeduct.origin.x = -rectIcon.origin.x;
                frameDeduct.origin.y = -rectIcon.origin.y;

                // After AddChild the local reference is released; the badge is still configured
                // and animated below through the same reference.
                eleDeduction.Release();

                // Setting Icons
                scoreIcon.ClearGraphics();
                scoreIcon.SetGraphics(scoreIconGraphics);

                // The scale takes the smaller of the width and height ratios so the icon fits
                // inside inIconSize without distortion. Example: a 50x40 icon rect and a 100x100
                // target give 2.0 and 2.5, and both axes become 2.0. A zero-sized icon rect would
                // make the float division give infinity or NaN.
                CPoint scale = CGeometry.CPointMake(inIconSize.width / rectIcon.size.width, inIconSize.height / rectIcon.size.height);
                if (scale.x < scale.y)
                {
                    scale.y = scale.x;
                }
                else
                {
                    scale.x = scale.y;
                }
                // The scale goes on the whole badge, so the text is scaled along with the icon.
                eleDeduction.SetScaleValue(scale);
                // Setting Text.
                CTextImageElement scoreText = eleDeduction.ChildWithTag<CTextImageElement>((uint)ElementTags.TAG_ATTRIBUTE_COLLECTED_TEXT, false);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(scoreText, "r_deduction_score");
                // The minus sign is prefixed here, so inText should be the bare amount: "25" is
                // shown as "-25".
                scoreText.SetText("-" + inText);
                scoreText.SetIsNeedToUpdate();

                // Animations
                CScaleAnimation scaleUp = new CScaleAnimation().Init(0.22f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(1.33f, 1.33f));
                scaleUp.SetEase(new CEaseCubicIn());

                // The icon pulses from 1 to 1.33 over 0.22 s, then a second step runs to 0.7518797
                // over 0.23 s; 0.7518797 is 1/1.33, so if the two steps compound the icon ends at
                // its starting size about 0.45 s in.
                CScaleAnimation scaleDown = new CScaleAnimation().Init(0.23f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(0.7518797f, 0.7518797f));
                scaleDown.SetEase(new CEaseQuadOut());

                // The sequence runs the two scale steps one after the other; once it is added to
                // the icon, the local references to it and its steps are released.
                CAnimationSequence scaleSequence = new CAnimationSequence();
                scaleSequence.Init(new List<CAnimation>() { scaleUp, scaleDown });
                scoreIcon.AddAnimation(scaleSequence);

                scaleSequence.Release();
                scaleUp.Release();
                scaleDown.Release();

                // The badge rises 110 UI-scaled units over 1.4 s after a 0.44 s delay, which
                // starts it roughly as the icon pulse ends.
                CMoveAnimation moveUp = new CMoveAnimation().Init(1.4f, CGeometry.CPointMake(eleDeduction.GetFrame().origin.x, eleDeduction.GetFrame().origin.y + SCUtilities.GetUIScaledY(110.0f)));
                moveUp.SetDelay(0.44f);
                moveUp.SetEase(new CEaseCubicOut());
                eleDeduction.AddAnimation(moveUp);
                moveUp.Release();

                // The fade to zero starts at 1.1 s and ends at 1.34 s, before the rise would
                // finish at 0.44 + 1.4 = 1.84 s, so the end handler removes the badge while it is
                // still moving, assuming both delays run from when the animations are added.
                CFadeAnimation fadeDeduction = new CFadeAnimation();
                fadeDeduction.Init(0.24f, 0.0f);
                fadeDeduction.SetDelay(1.1f);
                fadeDeduction.SetEase(new CEaseCubicIn());
                fadeDeduction.SetAnimationDidEndSelector(DeductionAnimationDidEnd);
                eleDeduction.AddAnimation(fadeDeduction);
                fadeDeduction.Release();
            }
        }

        /// <summary>
        /// End handler for the deduction fade. The argument is the finished animation, not the
        /// element; its receiver, the badge, is removed from its parent. Passing anything other
        /// than a CAnimation makes the cast throw.
        /// </summary>
        public void DeductionAnimationDidEnd(object inEle)
        {
            CAnimation animation = (CAnimation)inEle;
            CRenderElement receiver = animation.GetAnimationReceiver();
            if (receiver != null)
            { // remove earned feedback graphics.
                receiver.RemoveFromParent();
            }
        }

        /// <summary>
        /// Flies a cash icon with a "+value" label from inCashFrame to the top menu cash button,
        /// and passes the value to the cash counter when it lands. The icon is 82x82 on iPad and
        /// 42x42 elsewhere, placed at inCashFrame's origin.
        /// </summary>
        public void ShowCashCollectingAnimation(CRect inCashFrame, int inCashVal)
        {
            CSize imageSize = CGeometry.CSizeMake(82.0f, 82.0f);
            if (!SCUtilities.IsDeviceIPad())
            {
                imageSize = CGeometry.CSizeMake(42.0f, 42.0f);
            }

            // Calculate Cash icon touchrect with frame size of original cash top menu button
            CRect cashRect = inCashFrame;
            cashRect.size = imageSize;

            // The icon element is a clone supplied by SCUnityAnimationController, so each call
            // animates its own element.
            CRenderElement ele = SCUnityAnimationController.Instance().GetClonedRenderElement();

            List<string> graphics = new List<string>();
            graphics.Add("assets/images/ui_graphics/gameplay_scene/cash_icon.png");
            ele.SetGraphics(graphics);
            // The cash element is framed with the resized cashRect, like the coin path below, so
            // the two icons start at the same size.
            ele.SetFrame(cashRect);
            ele.SetZOrder((uint)ZOrderEmumTypes.COLLECTION_ANIM_ORDER);

            renderElement.AddChild(ele);


            GameObject elementInstance = new GameObject();
            CTextImageElement dollarTextImageElement = elementInstance.AddComponent<CTextImageElement>();
            // The label takes half the icon's width and height, offset by half its height: for a
            // 42x42 icon its frame is (0, 21, 21, 21).
            dollarTextImageElement.renderElement.SetFrame(CGeometry.CRectMake(0.00f, (cashRect.size.height * 0.5f), (cashRect.size.width * 0.5f), (cashRect.size.height * 0.5f)));
            SCTextConfigManager.Instance().ApplyConfigToTextElement(dollarTextImageElement, "top_menu_cash");
            // The font is forced to bold Helvetica at two points above the configured size.
            dollarTextImageElement.SetFontWithSize("Helvetica-Bold", dollarTextImageElement.GetFontSize() + 2, true);
            dollarTextImageElement.SetText(string.Format("+{0}", inCashVal));
            dollarTextImageElement.renderElement.SetIsVisible(true);
            dollarTextImageElement.renderElement.SetZOrder(2);
            ele.AddChild(dollarTextImageElement.renderElement);
            dollarTextImageElement.renderElement.BringToFront();
            dollarTextImageElement.renderElement.Release();

            int cashVal = 0;
            cashVal = inCashVal;
            // The amount rides on the element as its info and is read back by
            // CashMoveAnimationDidComplete, so the counter is updated only when the flight ends.
            ele.SetInfo(cashVal);
            // The top menu bar and its cash child must exist; a missing one makes this lookup
            // chain throw a NullReferenceException.
            CRect topMenuRect = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((uint)ElementTags.TAG_TOP_MENU_BAR, false).ChildWithTag((uint)ElementTags.TAG_TOP_MENU_CASH).GetTouchRect());
            // The target is 40% of the button's width to the left of its origin, at the negated
            // origin y. Example: origin (300, 20) and width 100 give (260, -20).
            CPoint toPosition = CGeometry.CPointMake((topMenuRect.origin.x - (topMenuRect.size.width * 0.4f)), (-topMenuRect.origin.y));
            // GetCollectAnimDuration works as a speed: the flight time is distance divided by it,
            // so a 600-unit flight with 1200 takes 0.5 s, and longer flights take longer.
            float duration = CGeometry.CDistanceBetweenPoints(toPosition, cashRect.origin) / GetCollectAnimDuration();


            CBezierCurveMoveAnimation cashMoveAnim = new CBezierCurveMoveAnimation();
            cashMoveAnim.Init(duration, toPosition);
            // The flight waits 0.5 s before starting, with cubic in-out easing along a Bezier
            // path.
            cashMoveAnim.SetDelay(0.5f);
            CEaseBase ease = new CEaseCubicInOut();
            cashMoveAnim.SetEase(ease);
            cashMoveAnim.SetHandlerTarget(this);
            cashMoveAnim.SetAnimationDidEndSelector(CashMoveAnimationDidComplete);
            ele.AddAnimation(cashMoveAnim);

            // The icon goes to the "CollectionAnimTop" sorting layer, then the local reference is
            // released; the parent and the running animation keep using the element.
            ele.UpdateSortingLayer("CollectionAnimTop", true);
            ele.Release();
        }

        /// <summary>
        /// End handler for the cash flight: unboxes the amount stored as info, passes it to the top
        /// menu cash update with ELE_VALUE_1 as the index, then clears the info and removes the
        /// icon. The unboxing cast requires the info to hold an int.
        /// </summary>
        public void CashMoveAnimationDidComplete(object inElement)
        {
            CRenderElement receiver = ((CAnimation)inElement).GetAnimationReceiver();
            int cashVal = (int)receiver.GetInfo();
            UpdateTopMenuCash(Convert.ToInt32(ElementIndex.ELE_VALUE_1), cashVal);

            receiver.SetInfo(null);
            receiver.RemoveFromParent();
        }

        /// <summary>
        /// Coin counterpart of ShowCashCollectingAnimation with the same sizes, delay, easing and
        /// speed-based timing; only the graphics, label placement and font, and the target point
        /// differ.
        /// </summary>
        public void ShowCoinsCollectingAnimation(CRect inCoinFrame, int inCoinVal)
        {
            CSize imageSize = CGeometry.CSizeMake(82.0f, 82.0f);
            if (!SCUtilities.IsDeviceIPad())
            {
                imageSize = CGeometry.CSizeMake(42.0f, 42.0f);
            }

            // Calculate coin icon touchrect with frame size of original coin top menu button
            CRect coinRect = inCoinFrame;
            coinRect.size = imageSize;

            CRenderElement ele = SCUnityAnimationController.Instance().GetClonedRenderElement();

            List<string> graphics = new List<string>();
            graphics.Add("assets/images/ui_graphics/gameplay_scene/coin_icon.png");
            ele.SetGraphics(graphics);
            ele.SetFrame(coinRect);
            ele.SetZOrder((uint)ZOrderEmumTypes.COLLECTION_ANIM_ORDER);

            renderElement.AddChild(ele);


            GameObject elementInstance = new GameObject();
            CTextImageElement coinTextImageElement = elementInstance.AddComponent<CTextImageElement>();
            // Unlike the cash label, this one is offset by a quarter of the icon height and keeps
            // the configured font size: for a 42x42 icon the frame is (0, 10.5, 21, 21).
            coinTextImageElement.renderElement.SetFrame(CGeometry.CRectMake(0.00f, (coinRect.size.height * 0.25f), (coinRect.size.width * 0.5f), (coinRect.size.height * 0.5f)));
            SCTextConfigManager.Instance().ApplyConfigToTextElement(coinTextImageElement, "top_menu_coin");
            coinTextImageElement.SetFontWithSize("Helvetica-Bold", coinTextImageElement.GetFontSize(), true);
            coinTextImageElement.SetText(string.Format("+{0}", inCoinVal));
            coinTextImageElement.renderElement.SetIsVisible(true);
            coinTextImageElement.renderElement.SetZOrder(2);
            ele.AddChild(coinTextImageElement.renderElement);
            coinTextImageElement.renderElement.BringToFront();
            coinTextImageElement.renderElement.Release();

            int coinVal = 0;
            coinVal = inCoinVal;
            ele.SetInfo(coinVal);
            CRect topMenuRect = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((uint)ElementTags.TAG_TOP_MENU_BAR, false).ChildWithTag((uint)ElementTags.TAG_TOP_MENU_COIN).GetTouchRect());
            // The target is 40% of the coin button's size past its origin on both axes. Example:
            // origin (100, 20) and size 80x40 give (132, 36).
            CPoint toPosition = CGeometry.CPointMake((topMenuRect.origin.x + (topMenuRect.size.width * 0.4f)), (topMenuRect.origin.y + (topMenuRect.size.height * 0.4f)));
            float duration = CGeometry.CDistanceBetweenPoints(toPosition, coinRect.origin) / GetCollectAnimDuration();


            CBezierCurveMoveAnimation coinMoveAnim = new CBezierCurveMoveAnimation();
            coinMoveAnim.Init(duration, toPosition);
            coinMoveAnim.SetDelay(0.5f);
            CEaseBase ease = new CEaseCubicInOut();
            coinMoveAnim.SetEase(ease);
            coinMoveAnim.SetHandlerTarget(this);
            coinMoveAnim.SetAnimationDidEndSelector(CoinsMoveAnimationDidComplete);
            ele.AddAnimation(coinMoveAnim);

            ele.UpdateSortingLayer("CollectionAnimTop", true);
            ele.Release();
        }

        /// <summary>
        /// End handler for the coin flight: unboxes the stored amount, passes it to the top menu
        /// coin update, then clears the info and removes the icon.
        /// </summary>
        public void CoinsMoveAnimationDidComplete(object inElement)
        {
            CRenderElement receiver = ((CAnimation)inElement).GetAnimationReceiver();
            int coinVal = (int)receiver.GetInfo();
            UpdateTopMenuCoin(Convert.ToInt32(ElementIndex.ELE_VALUE_1), coinVal);

            receiver.SetInfo(null);
            receiver.RemoveFromParent();
        }
    }
}
