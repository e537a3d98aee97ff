/*
 * Runs a decor shop dialog that lists decor items for one area and one sub-tab in a cover-flow
 * carousel, with price, sale and unlock details for the selected item in a bottom panel. Awake
 * registers SetupScene, DialogShowComplete and CloseDialog with the sibling SCDialogScene.
 * SetupScene loads the panel layouts, records which areas and sub-tab groups hold sale items in
 * mDecorativeTabOfferTagList and mDecorativeSubTabOfferTagInfo, and then lets LoadPreviousState
 * choose a tab from new unlocks or saved state. SelectTab rebuilds mCoverFlowItems, and every
 * later step indexes that list through mSelectedItemIndex. The cover flow reports selection
 * through the CCoverFlowDelegate methods, which call UpdateDescription and then UpdateControls.
 * CloseDialog stores the view in SCUserInterfaceManager under this type's name and cancels pending
 * image loads.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// Decoration shop dialog with an area tab row, a sub-tab row and a cover-flow carousel of
    /// decor items, plus price, sale and unlock info in the bottom panel. Awake wires the dialog
    /// callbacks, SetupScene builds the layout and restores state, DialogShowComplete reveals the
    /// carousel, and CloseDialog saves state.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDecorativesScene : MonoBehaviour, CCoverFlowDelegate
    {
        /// <summary>
        /// Items in the carousel for the selected area and sub-tab, filtered and sorted by
        /// SelectTab; every item index refers to this list.
        /// </summary>
        List<SCGameEntity> mCoverFlowItems;

        /// <summary>
        /// Size of one cover-flow slot. SetupScene sets its width to a fixed value per device and
        /// its height to the cover-flow frame's height. GetElementsForEntities sizes every
        /// container, image and badge from it, and SelectTab passes it to the cover flow as
        /// elementSize. Until SetupScene has run it holds the zero size set in Awake, so a
        /// SelectTab before SetupScene would build slots of zero size.
        /// </summary>
        private CSize mElementSize;
        /// <summary>
        /// Index into mCoverFlowItems of the selected item, meaningful only while the list is
        /// non-empty.
        /// </summary>
        private int mSelectedItemIndex;
        /// <summary>
        /// Which of the two sparkle children is next hidden, always 0 or 1.
        /// </summary>
        private int mSparkleIndex;

        /// <summary>
        /// Area tab values, as int, that have at least one decor item on sale.
        /// </summary>
        private List<int> mDecorativeTabOfferTagList;
        /// <summary>
        /// Area tab value mapped to the sub-tab values that have items on sale.
        /// </summary>
        private Dictionary<int, List<int>> mDecorativeSubTabOfferTagInfo;

        /// <summary>
        /// Tab whose button the next SelectTab switches off.
        /// </summary>
        SCDecorativeTabNames mPreviousTab;
        /// <summary>
        /// Area whose items are in mCoverFlowItems. SelectTab's switch sets it, and so do
        /// CheckForNewItemIndex, CheckForNewItemIndexAtIndex and LoadPreviousState. The sub-tab
        /// buttons, RestoreDecorativeSubTabs and ShowOfferTagsOnSubTabs all read it to decide which
        /// area's remembered sub-tab or sale groups apply. SaveCurrentState stores it as an int.
        /// </summary>
        SCDecorativeTabNames mCurrentTab;

        /// <summary>
        /// Remembered sub-tab per area; the backyard has none.
        /// </summary>
        SCDecorativeSubTabs mRestaurantDecorativeSubTab;
        /// <summary>
        /// Read by SelectTab's kitchen case to pick both the lit sub-tab button and the decor types
        /// loaded into the list. Written by the sub-tab buttons while the kitchen is current, by
        /// the two new-item scans and by LoadPreviousState.
        /// </summary>
        SCDecorativeSubTabs mKitchenDecorativeSubTab;
        /// <summary>
        /// Read by SelectTab's garden case in the same way as the kitchen value is read by the
        /// kitchen case. It is saved and restored even while the garden tab cannot be reached.
        /// </summary>
        SCDecorativeSubTabs mGardenDecorativeSubTab;

        /// <summary>
        /// Shown y of the bottom panel, recorded in SetupScene before the panel is moved to its
        /// hidden start.
        /// </summary>
        float mInitialPlaceForBottomElement;

        /// <summary>
        /// Root element of the dialog. Every ChildWithTag lookup in this class starts from it,
        /// either directly or through the top and bottom panels found under it.
        /// </summary>
        internal Neuron.CRenderElement renderElement;
        /// <summary>
        /// Sibling component that the class attribute requires. This class uses it for the dialog
        /// callbacks, the touch handlers passed to UpdateChildList, texture release in SelectTab,
        /// the image loader called after a delay, and the loading flag read by
        /// GetElementsForEntities.
        /// </summary>
        internal SCDialogScene dialogScene;

        /// <summary>
        /// Wires the dialog callbacks and sets default tabs. It also hides the main UI buttons, and
        /// the top menu except on iPad. OnDestroy restores the same set under the same iPad test,
        /// so both must change together.
        /// </summary>
        void Awake()
        {
            // Only SCDialogScene is guaranteed by the RequireComponent attribute, so the
            // CRenderElement must be present on the same game object through the prefab. Unity's
            // GetComponent returns null when a component is missing, and every method below
            // dereferences renderElement without a check.
            renderElement = GetComponent<Neuron.CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();

            // The show-complete handler is added with +=, so any other listeners on that event
            // stay attached. The setup and close hooks on the next two lines are plain assignments
            // that replace whatever handler was there before.
            dialogScene.m_DialogShowComplete += DialogShowComplete;
            // This class's SetupScene calls dialogScene.SetupScene first, and its CloseDialog ends
            // with dialogScene.CloseDialog. The base dialog behaviour therefore still runs even
            // though the hooks point here.
            dialogScene.m_SetupScene = SetupScene;
            dialogScene.m_CloseDialog = CloseDialog;

            // A zero size until SetupScene measures the cover-flow frame.
            mElementSize = CGeometry.CSizeMake(0, 0);
            // The starting view is the first item, the first sparkle child, Wall as the remembered
            // sub-tab of every area, and the restaurant as both current and previous tab. With
            // these values, the first RestorePreviousTab switches off the restaurant button, which
            // SetupScene has not turned on yet. LoadPreviousState may replace all of these values
            // before the first SelectTab.
            mSelectedItemIndex = 0;
            mSparkleIndex = 0;
            mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
            mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
            mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
            // Created once here and only cleared and refilled afterwards. SetupScene,
            // UpdateDescription and the delegate callbacks can therefore read Count without a null
            // test, even before the first SelectTab.
            mCoverFlowItems = new List<SCGameEntity>();
            mPreviousTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
            mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
            // The sale tag list and the sale map start empty. SetupOfferTags only ever adds to
            // them; nothing in this class removes entries.
            mDecorativeTabOfferTagList = new List<int>();
            mDecorativeSubTabOfferTagInfo = new Dictionary<int, List<int>>();

            // Tapping outside the dialog also closes it through CloseDialog, so the view is saved
            // on that path too.
            dialogScene.CanCloseDialogForOutsideTap = true;
            dialogScene.m_BGTapHandle = CloseDialog;

			// When there is no interface scene, nothing is hidden here. OnDestroy makes the same
			// null test, so in that case nothing is restored either. GetUserInterfaceScene is
			// called again for each use rather than being kept in a local.
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				// The main UI buttons are hidden on every device, but the top menu is hidden only
				// on devices that are not iPads. OnDestroy passes true to the same two calls under
				// the same device test.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true);
				if (!SCUtilities.IsDeviceIPad())
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
                }
			}
        }

        ~SCDecorativesScene()
        {
        }

        /// <summary>
        /// Mirror of the hiding done in Awake.
        /// </summary>
        public void OnDestroy()
        {
			// Mirrors the test in Awake. If the interface scene appears or disappears while the
			// dialog is open, the hide and the restore no longer pair up, because each side checks
			// on its own.
			if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
				if (false == SCUtilities.IsDeviceIPad())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
				}
			}
        }

        /// <summary>
        /// Loads the layouts of the time, top and bottom panels, resets their labels, tabs and
        /// tags, then computes the sale tags and restores or picks the starting tab.
        /// </summary>
        public void SetupScene()
        {
            // The base dialog's own setup runs before this method touches any child of the dialog.
            dialogScene.SetupScene();

            // The white background is kept but cleared of graphics and set to the clear colour. A
            // layout without this tag simply skips the step.
            Neuron.CRenderElement whiteBg = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneWhiteBg);
            if (whiteBg != null)
            {
                whiteBg.ClearGraphics();
                whiteBg.SetColor(SCDefaults.SC_CLEAR_COLOR);
            }

            // Time panel for the decor sale. It loads the sale-time layout, wires its children to
            // the dialog's touch handlers through UpdateChildList, clears its own graphics to
            // transparent and is drawn at z order 40. Every step is skipped when the tag is
            // missing.
            Neuron.CRenderElement timeElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTimePanel);
            if (timeElement != null)
            {
                SCSchemaManager.Instance.LoadSceneSchemaForElement(timeElement, dialogScene.mParentScene, "main_ui/sale_remaining_time", true);
                timeElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                timeElement.ClearGraphics();
                timeElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                timeElement.SetZOrder(40);

                // The sparkle chain starts only while a decor sale exists; otherwise the timer
                // panel is hidden and UpdateSparkleAnimation never restarts it.
                if (SCSalesManager.Instance.HasAnyOffersForDecorative())
                {
                    // UpdateSparkleAnimation never reads its argument, so null is enough to start
                    // the chain. It alternates the two sparkle children from then on, as long as
                    // its container stays visible.
                    UpdateSparkleAnimation(null);
                }
                else
                {
                    timeElement.SetIsVisible(false);
                }

                // The title and time labels each have one text config for iPad and another for all
                // other devices. The remaining-time label further down uses a single config on
                // every device. All three labels are null-checked, so a layout may leave any of
                // them out.
                CTextImageElement txtImageElement = timeElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneTimePanelTitleLabel, true);
                if (txtImageElement != null)
                {
					if (!SCUtilities.IsDeviceIPad())
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElement, "app_scene_sal_ui_tit_iphn");
					}
					else
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElement, "app_scene_sal_ui_tit");
					}
                }

                CTextImageElement txtImageElementTime = timeElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneTimePanelTimeLabel, true);
                if (txtImageElementTime != null)
                {
					if (!SCUtilities.IsDeviceIPad())
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElementTime, "app_scene_sal_ui_tim_iphn");
					}
					else
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElementTime, "app_scene_sal_ui_tim");
					}
                }

                CTextImageElement txtImageElementRemainingTime = timeElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneTimePanelRemainingTimeLabel, true);
                if (txtImageElementRemainingTime != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElementRemainingTime, "app_scene_sal_ui_rim");
                }
            }

            // The top panel holds the area and sub-tab rows, the count and value labels, the
            // badges, the sale tags, the discount badge and the cover flow. Everything from here
            // to the end of the block depends on the decorative_top_scene layout providing those
            // tags.
            Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
            // Raised two steps above the z order it already has, so it draws over siblings at the
            // same level, including the bottom panel when both use the same base order.
            topElement.SetZOrder(topElement.GetZorder() + 2);
            if (topElement != null)
            {
                // Loading the layout creates the children that the lookups below rely on. Most of
                // those lookups are used without a null check, so a tag removed from the layout
                // shows up first in this method.
                SCSchemaManager.Instance.LoadSceneSchemaForElement(topElement, dialogScene.mParentScene, "main_ui/decorative_top_scene", true);
                topElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                topElement.ClearGraphics();
                topElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                // reset properties of decorations count
                CTextImageElement textImageElementCountsLabel = topElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneCounts, true);
                // The count label is styled, emptied and hidden here. UpdateDescription later
                // writes its text, but no step in this class makes it visible again.
                SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElementCountsLabel, "deco_scene_count");
                textImageElementCountsLabel.SetText(string.Empty);
                textImageElementCountsLabel.renderElement.SetIsVisible(false);

                // The volume and storage blocks of the top panel start hidden. UpdateDescription
                // shows them only while the selected item is locked and hides them again for an
                // unlocked item.
                Neuron.CRenderElement topVolumeElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneVolume);
                topVolumeElement.SetIsVisible(false);

                Neuron.CRenderElement topStorageElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneStorage);
                topStorageElement.SetIsVisible(false);

                // The info toggle area starts visible. UpdateDescription hides it for locked items
                // and shows it again for unlocked ones, which keeps the info panel from being
                // opened on a locked item.
                Neuron.CRenderElement topInfoClickArea = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneInfoClickArea);
                if (topInfoClickArea != null)
                {
                    topInfoClickArea.SetIsVisible(true);
                }

                // The top panel's value, volume and storage labels get their styles and a text of
                // "0" here. UpdateDescription looks for these tags in the top panel first and uses
                // the bottom panel's copies only when a tag is not found at the top.
                CTextImageElement valueTxtImageElement = topElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneDecorationValueLabel, true);
                if (valueTxtImageElement != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(valueTxtImageElement, "deco_scene_deco_val");
                    valueTxtImageElement.SetText("0");
                }

                CTextImageElement topVolumeTxtElement = topElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneVolumeValue, true);
                if (topVolumeTxtElement != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(topVolumeTxtElement, "deco_scene_deco_val");
                    topVolumeTxtElement.SetText("0");
                }

                CTextImageElement topStorageTxtElement = topElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneStorageValue, true);
                if (topStorageTxtElement != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(topStorageTxtElement, "deco_scene_storage_val");
                    topStorageTxtElement.SetText("0");
                }

                // The percent and off labels of the discount badge get their styles here.
                // ShowDiscountPanel(false), called at the end of this block, hides them together
                // with the badge background.
                Neuron.CTextImageElement txtPer = topElement.ChildWithTag<Neuron.CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesScenePercent, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(txtPer, "deco_scene_per");

                txtPer = topElement.ChildWithTag<Neuron.CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneOff, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(txtPer, "deco_scene_off");

                // All four sub-tab buttons are made visible and switched off. SelectTab later
                // turns one of them on, or EnableDecorativeSubTabs(false) hides the whole row when
                // the backyard is shown.
                Neuron.COnOffControl buttonTab1 = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWall, true);
                buttonTab1.renderElement.SetIsVisible(true);
                buttonTab1.SetState(false);

                Neuron.COnOffControl buttonTab2 = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloor, true);
                buttonTab2.renderElement.SetIsVisible(true);
                buttonTab2.SetState(false);

                Neuron.COnOffControl buttonTab3 = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWallDecor, true);
                buttonTab3.renderElement.SetIsVisible(true);
                buttonTab3.SetState(false);

                Neuron.COnOffControl buttonTab4 = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloorDecor, true);
                buttonTab4.renderElement.SetIsVisible(true);
                buttonTab4.SetState(false);

                // Two tagged elements are hidden while this terrain group is locked;
                // ShowOfferTagsOnMainTabs and SelectTab test the same group for the garden tag and
                // badge.
                if (!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
                {
                    Neuron.CRenderElement backUpBtnOff = topElement.ChildWithTag(5091); 
                    backUpBtnOff.SetIsVisible(false);

                    Neuron.CRenderElement backUpBtnOn = topElement.ChildWithTag(4091);
                    backUpBtnOn.SetIsVisible(false);
                }

                // The badges below load their layout against the interface scene's render scene,
                // while the other layouts in this method load against the dialog's parent scene.
                SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                // Badge tags are eSCDecorativesNewElement plus the sub-tab value, so the sub-tab
                // enum values must run contiguously from Wall to FloorDecor.
                for (int decorativeSubtab = (int)SCDecorativeSubTabs.eSCDecorativeSubTabWall; decorativeSubtab <= (int)SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor; decorativeSubtab++)
                {
                    // A missing badge is skipped, unlike most lookups in this method.
                    Neuron.CRenderElement newElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesNewElement + decorativeSubtab, false);
                    if (newElement != null)
                    {
                        // update layout
                        SCSchemaManager.Instance.LoadSceneSchemaForElement(newElement, userInterfaceScene.renderScene, "main_ui/notification_new_unlock", true);
                        newElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                        newElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                        // Each sub-tab badge is wired for touches, cleared to transparent and
                        // hidden, and its count label is set to "0" before it is styled.
                        newElement.SetIsVisible(false);

                        // reset properties of decorations count
                        CTextImageElement newCountLabel = newElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCNotificationNewUnlockCountLabel, true);
                        newCountLabel.SetText("0");
                        SCTextConfigManager.Instance().ApplyConfigToTextElement(newCountLabel, "unlck_noitif_count");
                    }
                }

                // The four area-named badge elements start hidden. SelectTab hides them again on
                // every call and then shows each one from the new-unlock counts of the current
                // area's groups.
                Neuron.CRenderElement restaurantNewElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantNewElement);
                restaurantNewElement.SetIsVisible(false);

                Neuron.CRenderElement kitchenNewElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenNewElement);
                kitchenNewElement.SetIsVisible(false);

                Neuron.CRenderElement backyardNewElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardNewElement);
                backyardNewElement.SetIsVisible(false);

                Neuron.CRenderElement gardenNewElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenNewElement);
                gardenNewElement.SetIsVisible(false);

                // The cover flow calls back into this class through the CCoverFlowDelegate methods
                // at the end of the class, which is why the delegate is set here. Its children are
                // clipped, so items outside its frame are not drawn, and it stays hidden until
                // DialogShowComplete.
                CCoverFlowElement coverFlowElement = topElement.ChildWithTag<CCoverFlowElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneCoverFlowPool, true);
                coverFlowElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                coverFlowElement.renderElement.ClearGraphics();
                coverFlowElement.renderElement.SetSubElementsClipped(true);
                coverFlowElement.SetDelegate(this);
                coverFlowElement.renderElement.SetIsVisible(false); //Show during dialog animation

                // The zero rectangle is overwritten on the next line by the cover-flow frame; only
                // frame.size.height is read after that.
                CRect frame = CGeometry.CRectMake(0, 0, 0, 0);
                frame = coverFlowElement.renderElement.GetFrame();
                // The slot width is fixed per device, and the slot height follows the cover-flow
                // frame.
                if (SCUtilities.IsDeviceIPad())
                {
                    mElementSize = CGeometry.CSizeMake(300f, frame.size.height);
                }
                else
                {
                    mElementSize = CGeometry.CSizeMake(210f, frame.size.height);
                }

                // All eight sale tags, four on the area buttons and four on the sub-tab buttons,
                // start hidden. ShowOfferTagsOnMainTabs and ShowOfferTagsOnSubTabs switch on the
                // ones with sales, and HideAllOfferTags turns all eight off again when the sale
                // runs out.
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneWallOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneWallDecorOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneFloorOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneFloorDecorOfferTag).SetIsVisible(false);

                // The discount badge stays hidden until UpdateDescription finds the selected item
                // on sale.
                ShowDiscountPanel(false);
            }

            // The bottom panel holds the item name, the description and its background, the buy
            // row, the unlock message, and the sale price block. Its frame is moved below in this
            // block, so its layout must be loaded before the frame is read.
            Neuron.CRenderElement bottomElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBottom);
            if (bottomElement != null)
            {
                SCSchemaManager.Instance.LoadSceneSchemaForElement(bottomElement, dialogScene.mParentScene, "main_ui/decorative_bottom_scene", true);
                bottomElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                bottomElement.ClearGraphics();
                bottomElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                CRect frame = bottomElement.GetFrame();
                // The shown position is recorded before the panel is moved by its own height to
                // its hidden start. DialogShowComplete slides it back through
                // ShowSubBgAnimation(1), which relies on this value.
                mInitialPlaceForBottomElement = frame.origin.y;
                frame.origin.y -= frame.size.height;
                bottomElement.SetFrame(frame);

                // The name, buy label, description and price labels get their text styles here.
                // Their text is filled only when UpdateDescription runs for a selected item.
                Neuron.CTextImageElement txtItemName = bottomElement.ChildWithTag<Neuron.CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneName, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(txtItemName, "deco_scene_name");
                Neuron.CTextImageElement txtBtnBuy = bottomElement.ChildWithTag<Neuron.CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonLabel, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(txtBtnBuy, "deco_scene_buy");
                Neuron.CTextImageElement txtDesc = bottomElement.ChildWithTag<Neuron.CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneDescriptionLabel, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(txtDesc, "deco_scene_desc");
                Neuron.CTextImageElement txtBtnSpin = bottomElement.ChildWithTag<Neuron.CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonCashCost, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(txtBtnSpin, "deco_scene_coin");
                // The unlock message label is optional. When it is present, it starts hidden, and
                // UpdateDescription shows it only while the selected item is locked.
                Neuron.CTextImageElement txtUnlockInfoLabel = bottomElement.ChildWithTag<Neuron.CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneEntityNewUnlockText, true);
                if (txtUnlockInfoLabel != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(txtUnlockInfoLabel, "deco_scene_lckd");
                    txtUnlockInfoLabel.renderElement.SetIsVisible(false);
                }

                // The bottom panel carries its own copies of the value, volume and storage labels.
                // They are reset in the same way as the top copies, so either panel can host them.
                Neuron.CTextImageElement valueTxtImageElement = bottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneDecorationValueLabel, true);
                if (valueTxtImageElement != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(valueTxtImageElement, "deco_scene_deco_val");
                    valueTxtImageElement.SetText("0");
                }

                Neuron.CTextImageElement volumeTxtImageElement = bottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneVolumeValue, true);
                if (volumeTxtImageElement != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(volumeTxtImageElement, "deco_scene_deco_val");
                    volumeTxtImageElement.SetText("0");
                }

                Neuron.CTextImageElement storageTxtImageElement = bottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneStorageValue, true);
                if (storageTxtImageElement != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(storageTxtImageElement, "deco_scene_storage_val");
                    storageTxtImageElement.SetText("0");
                }

                // The sale price block loads its own layout. It holds the original price, the new
                // price, two pairs of price icons and a separate buy control, and
                // HandleButtonAction treats that control the same as the main buy button.
                Neuron.CRenderElement saleEle = bottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneSaleLabel);
                SCSchemaManager.Instance.LoadSceneSchemaForElement(saleEle, dialogScene.mParentScene, "main_ui/sale_price", true);
                saleEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                saleEle.ClearGraphics();
                saleEle.SetColor(SCDefaults.SC_CLEAR_COLOR);

                // The same variable is reused for the new price label on the following lines.
                Neuron.CTextImageElement _originalPriceLabel = saleEle.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneOriginalPriceValue, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(_originalPriceLabel, "app_scene_ori_coin");

                _originalPriceLabel = saleEle.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneNewPriceValue, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(_originalPriceLabel, "app_scene_off_coin");
            }

            // Order matters here. The items are cleared, then SetupOfferTags fills the tag data
            // that ShowOfferTagsOnMainTabs needs. LoadPreviousState runs after both, because its
            // SelectTab shows the sub-tab tags. Last, the info panel is closed without animation.
            mCoverFlowItems.Clear();
            SetupOfferTags();
            ShowOfferTagsOnMainTabs();
            LoadPreviousState();
            SetInfoTabState(false, false);
        }

        /// <summary>
        /// Records which areas, and which of their sub-tab groups, hold at least one decor item on
        /// sale. Nothing is recorded when no decor offer exists at all.
        /// </summary>
        public void SetupOfferTags()
        {
            // With no decor offer at all, the list and the map are left untouched. That leaves
            // ShowOfferTagsOnMainTabs and ShowOfferTagsOnSubTabs nothing to show, and both of them
            // also check the same flag first.
            if (SCSalesManager.Instance.HasAnyOffersForDecorative())
            {
                // Every group is built by concatenating the entity lists of its types into one
                // working list. A single loop per group can then stop at the first item on sale,
                // whichever type that item comes from.
                List<SCGameEntity> offerItemList = new List<SCGameEntity>();
                // The type groups here match the sub-tab groups in SelectTab. A type added there
                // must be added here too, or its sales are not tagged.
                List<SCGameEntity> gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWall);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecor);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHanging);
                offerItemList.AddRange(gameEntityList);

                // One item on sale is enough to tag a group, hence the break.
                for (int i = 0; i < offerItemList.Count; i++)
                {
                    // Each item id is passed to the sales manager one at a time. A group with no
                    // item on sale is scanned to its end and records nothing, so the cost of this
                    // method grows with the number of decor entities that are not on sale.
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        // Contains keeps each area in the list only once. AddToDictionary has no
                        // such check, so a group scanned twice would be listed twice.
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabRestaurant, (int)SCDecorativeSubTabs.eSCDecorativeSubTabWall);
                        break;
                    }
                }

                // The working list is cleared and reused for the next restaurant group, which
                // holds the floor and standing floor decor types.
                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloor);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorStanding);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabRestaurant, (int)SCDecorativeSubTabs.eSCDecorativeSubTabFloor);
                        break;
                    }
                }

                // Restaurant wall decor group, made of the hidden wall, hiding decor and hiding
                // hanging types. In SelectTab these are the items shown under the WallDecor
                // sub-tab.
                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallHidden);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHiding);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHidingHanging);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabRestaurant, (int)SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor);
                        break;
                    }
                }

                // The restaurant floor decor group holds only the sitting type.
                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorSitting);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabRestaurant, (int)SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor);
                        break;
                    }
                }

                // The same four groups are repeated for the kitchen and filed under the kitchen
                // tab value. For example, if only one kitchen floor item is on sale, the list
                // gains the kitchen value once and the map maps kitchen to a list holding just
                // Floor.
                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWall);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecor);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHanging);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabKitchen))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabKitchen);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabKitchen, (int)SCDecorativeSubTabs.eSCDecorativeSubTabWall);
                        break;
                    }
                }

                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloor);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorStanding);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabKitchen))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabKitchen);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabKitchen, (int)SCDecorativeSubTabs.eSCDecorativeSubTabFloor);
                        break;
                    }
                }

                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallHidden);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHiding);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHidingHanging);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabKitchen))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabKitchen);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabKitchen, (int)SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor);
                        break;
                    }
                }

                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorSitting);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabKitchen))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabKitchen);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabKitchen, (int)SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor);
                        break;
                    }
                }

                // The backyard has a single group, its floor and sitting floor decor types, which
                // matches the single list SelectTab shows for it.
                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeBackyardFloor);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeBackyardFloorDecorSitting);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabBackyard))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabBackyard);
                        }

                        // Backyard items are filed under the Wall key. The backyard shows no
                        // sub-tabs and ShowOfferTagsOnSubTabs has no backyard case, so only the
                        // area tag is used.
                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabBackyard, (int)SCDecorativeSubTabs.eSCDecorativeSubTabWall);
                        break;
                    }
                }

                // The garden repeats the four restaurant groups with the garden types. Its area
                // tag is still held back by ShowOfferTagsOnMainTabs while its terrain group is
                // locked.
                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWall);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecor);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHanging);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabGarden))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabGarden);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabGarden, (int)SCDecorativeSubTabs.eSCDecorativeSubTabWall);
                        break;
                    }
                }

                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloor);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorStanding);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabGarden))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabGarden);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabGarden, (int)SCDecorativeSubTabs.eSCDecorativeSubTabFloor);
                        break;
                    }
                }

                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallHidden);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHiding);
                offerItemList.AddRange(gameEntityList);
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHidingHanging);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabGarden))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabGarden);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabGarden, (int)SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor);
                        break;
                    }
                }

                offerItemList.Clear();
                gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorSitting);
                offerItemList.AddRange(gameEntityList);

                for (int i = 0; i < offerItemList.Count; i++)
                {
                    if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)offerItemList[i].GetEntityID()))
                    {
                        if (!mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabGarden))
                        {
                            mDecorativeTabOfferTagList.Add((int)SCDecorativeTabNames.eSCDecorativeTabGarden);
                        }

                        AddToDictionary(mDecorativeSubTabOfferTagInfo, (int)SCDecorativeTabNames.eSCDecorativeTabGarden, (int)SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends value to the list for key, creating the list on first use; duplicate values are
        /// kept.
        /// </summary>
        private void AddToDictionary(Dictionary<int, List<int>> dictionary, int key, int value)
        {
            // When the key is present, the value is appended to its existing list. When it is
            // absent, a new list holding just that value is stored under the key. Example: calling
            // this with key 1 and value 0 twice, starting from an empty map, leaves key 1 mapped
            // to the list 0, 0.
            if (dictionary.ContainsKey(key))
            {
                dictionary[key].Add(value);
            }
            else
            {
                List<int> list = new List<int>();
                list.Add(value);
                dictionary.Add(key, list);
            }
        }

        /// <summary>
        /// Hides all eight sale tags, on both area and sub-tab buttons, but leaves
        /// mDecorativeTabOfferTagList and the map as they are. A later call to one of the Show
        /// methods could therefore turn the tags back on, as long as the sales manager still
        /// reports a decor offer.
        /// </summary>
        public void HideAllOfferTags()
        {
            Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);

            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantOfferTag).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenOfferTag).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardOfferTag).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenOfferTag).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneWallOfferTag).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneFloorOfferTag).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneWallDecorOfferTag).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneFloorDecorOfferTag).SetIsVisible(false);
        }

        /// <summary>
        /// Shows the sale tags on the area tabs from the list filled by SetupOfferTags;
        /// HideAllOfferTags clears them when the sale runs out.
        /// </summary>
        public void ShowOfferTagsOnMainTabs()
        {
            // Tags are only switched on here, never off. A tag that is already visible, for an
            // area that no longer qualifies, stays visible until HideAllOfferTags runs.
            if (SCSalesManager.Instance.HasAnyOffersForDecorative())
            {
                Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
                if (mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant))
                {
                    topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantOfferTag).SetIsVisible(true);
                }

                if (mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabKitchen))
                {
                    topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenOfferTag).SetIsVisible(true);
                }

                if (mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabBackyard))
                {
                    topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardOfferTag).SetIsVisible(true);
                }

                // The garden tag is also held back while the terrain group tested in SetupScene is
                // locked.
                if (mDecorativeTabOfferTagList.Contains((int)SCDecorativeTabNames.eSCDecorativeTabGarden) && SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
                {
                    topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenOfferTag).SetIsVisible(true);
                }
            }
        }

        /// <summary>
        /// Shows the sale tags on the sub-tab buttons for mCurrentTab. The four buttons are shared
        /// by all areas, so all four tags go off first and only the current area's groups are
        /// turned back on.
        /// </summary>
        public void ShowOfferTagsOnSubTabs()
        {
            // With no decor offer at all, nothing changes, not even the four sub-tab tags. They
            // keep whatever state they had.
            if (SCSalesManager.Instance.HasAnyOffersForDecorative())
            {
                Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);

                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneWallOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneFloorOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneWallDecorOfferTag).SetIsVisible(false);
                topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneFloorDecorOfferTag).SetIsVisible(false);

                // Stays empty for the backyard and for an area that has no entry in the map. In
                // both cases the foreach below does nothing, so all four sub-tab tags stay off.
                List<int> viewSubTabOffers = new List<int>();
                switch (mCurrentTab)
                {
                    case SCDecorativeTabNames.eSCDecorativeTabRestaurant:
                        {
                            if (mDecorativeSubTabOfferTagInfo.ContainsKey((int)SCDecorativeTabNames.eSCDecorativeTabRestaurant))
                            {
                                // The map's own list is used rather than a copy. The loop below
                                // only reads it.
                                viewSubTabOffers = mDecorativeSubTabOfferTagInfo[(int)SCDecorativeTabNames.eSCDecorativeTabRestaurant];
                            }
                        }
                        break;
                    case SCDecorativeTabNames.eSCDecorativeTabKitchen:
                        {
                            if (mDecorativeSubTabOfferTagInfo.ContainsKey((int)SCDecorativeTabNames.eSCDecorativeTabKitchen))
                            {
                                viewSubTabOffers = mDecorativeSubTabOfferTagInfo[(int)SCDecorativeTabNames.eSCDecorativeTabKitchen];
                            }
                        }
                        break;
                    // The backyard has no sub-tabs, so its tags stay off.
                    case SCDecorativeTabNames.eSCDecorativeTabBackyard:
                        break;
                    case SCDecorativeTabNames.eSCDecorativeTabGarden:
                        {
                            if (mDecorativeSubTabOfferTagInfo.ContainsKey((int)SCDecorativeTabNames.eSCDecorativeTabGarden))
                            {
                                viewSubTabOffers = mDecorativeSubTabOfferTagInfo[(int)SCDecorativeTabNames.eSCDecorativeTabGarden];
                            }
                        }
                        break;
                }

                // Each sub-tab value switches on its matching tag. A value listed twice just sets
                // the same tag visible twice.
                foreach (int subTab in viewSubTabOffers)
                {
                    switch (subTab)
                    {
                        case (int)SCDecorativeSubTabs.eSCDecorativeSubTabWall:
                            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneWallOfferTag).SetIsVisible(true);
                            break;
                        case (int)SCDecorativeSubTabs.eSCDecorativeSubTabFloor:
                            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneFloorOfferTag).SetIsVisible(true);
                            break;
                        case (int)SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor:
                            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneWallDecorOfferTag).SetIsVisible(true);
                            break;
                        case (int)SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor:
                            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneFloorDecorOfferTag).SetIsVisible(true);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the dialog's show animation. It reveals the cover flow hidden in SetupScene,
        /// moves it to the selected item and slides the bottom panel in. On non-iPad devices it
        /// also turns tile map rendering off.
        /// </summary>
        public void DialogShowComplete(object inObject)
        {
            // The cover flow is found from the dialog root here, while SetupScene found it under
            // the top panel. Both use the same tag with the deep lookup flag set.
            CCoverFlowElement coverFlowElement = renderElement.ChildWithTag<CCoverFlowElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneCoverFlowPool, true);
            coverFlowElement.renderElement.SetIsVisible(true);

            // SetOffset only when the index lies inside the list; an empty list skips it.
            if (mCoverFlowItems.Count > mSelectedItemIndex)
            {
                coverFlowElement.SetOffset(mSelectedItemIndex);
            }
            // The slide animation starts even when the list is empty and no offset was set.
            coverFlowElement.SetSlideAnimation();

            ShowSubBgAnimation(1);
            if (!SCUtilities.IsDeviceIPad())
            {
                SCGameObjectManager.Instance.GetTileMapScene().CanRender(false, true);
            }
        }

        /// <summary>
        /// End handler of the slide started in SetInfoTabState. It sets the description to the
        /// toggle's current state while the panel is out of view, then moves the panel back to its
        /// original frame. A null inObject does nothing.
        /// </summary>
        public void BottomPanelMoveUpAnimDidEnd(System.Object inObject)
        {
            if (inObject != null)
            {
                // The toggle is read as it is now rather than as it was when the slide began. A
                // tap during the slide is therefore reflected when the panel comes back.
                SetDescriptionPanelState(GetInfoTabState());

                // The callback object is cast to the CAnimation that just ended. Its receiver is
                // the bottom panel that SetInfoTabState added the slide to.
                CAnimation inAnim = (CAnimation)inObject;
                CRenderElement animReciver = inAnim.GetAnimationReceiver();
                // Removing the finished animation first means the return slide is the only
                // animation on the panel.
                animReciver.RemoveAllAnimations();
                // The original frame is the target of the return slide, so the panel ends at its
                // original position whatever distance is left.
                CRect rect = animReciver.GetOriginalFrame();

                // Calculating time for downward animation
                float defaultDuration = SCDefaults.SC_BOTTOM_PANEL_ANIM_DURATION;
                float remainingHeight = rect.origin.y;
                // The duration scales with the distance back to the original y. After a full slide
                // that distance is the whole height, giving the full
                // SC_BOTTOM_PANEL_ANIM_DURATION. Example: height 200 with the panel 200 from its
                // original y gives 1.0 times the default.
                float duration = defaultDuration * (remainingHeight - animReciver.GetFrame().origin.y) / rect.size.height;

                // A cubic-in ease, as on the outgoing slide. A duration of zero or less is
                // replaced by 0.01 so the move still completes at once.
                CMoveAnimation anim = new CMoveAnimation().Init((duration > 0) ? duration : 0.01f, rect.origin);
                anim.SetEase(new CEaseCubicIn());
                animReciver.AddAnimation(anim);
            }
        }

        /// <summary>
        /// RemoveAll predicate: a special event item stays only once the player has got it. Every
        /// entity is cast to SCUtilityItem here and in the sort, so every cover-flow entity must be
        /// one, or the cast throws.
        /// </summary>
        private bool SCRemoveSpecialDecorIfNotGot(SCGameEntity entity)
        {
            // Items that are not special event items are never removed. For a special event item,
            // the result is true, meaning remove, only when the user data shows it has not been
            // got.
            bool removeEntity = false;
            SCUtilityItem inEntity = (SCUtilityItem)(entity);
            if (inEntity.IsSpecialEventItem())
            {
                if (!SCUserDetailsManager.Instance.HasGotSpecialEventDecorWithId((int)inEntity.GetEntityID()))
                    removeEntity = true;
            }

            return removeEntity;
        }

        private void RemoveSpecialEventDecorIfNotGot()
        {
            // List.RemoveAll runs the predicate once per item and removes every match in a single
            // pass, keeping the order of the items that stay. This step runs before
            // SortCoverFlowItems in SelectTab.
            mCoverFlowItems.RemoveAll(SCRemoveSpecialDecorIfNotGot);
        }

        /// <summary>
        /// RemoveAll predicate that drops entities whose coin price, cash price and hat requirement
        /// are all zero.
        /// </summary>
        private bool SCDecorativesSceneFilter(SCGameEntity entity1)
        {
            // Example: an item priced 0 coins, 0 cash and 0 hats is dropped, while one priced 0
            // coins and 5 cash stays. Every item left after this filter therefore has a positive
            // value in at least one of the three, which UpdateDescription uses when it picks the
            // currency.
            bool entityFilter = false;

            if (entity1.GetPriceCoins() == 0 &&
                entity1.GetPriceCash() == 0 &&
                entity1.GetChefHatsRequired() == 0)
            {
                entityFilter = true;
            }

            return entityFilter;
        }

        public void SortCoverFlowItems()
        {
            // Filtering first means the comparison, which casts every entity and queries user and
            // config data, never runs on items about to be dropped. Both steps change
            // mCoverFlowItems in place.
            mCoverFlowItems.RemoveAll(SCDecorativesSceneFilter);
            mCoverFlowItems.Sort(SCDecorativesSceneSort);
        }

        /// <summary>
        /// Same filter and sort as SortCoverFlowItems, applied to the list passed in, which is
        /// changed in place.
        /// </summary>
        public void SortEntities(List<SCGameEntity> entities)
        {
            // CheckForNewItemIndex and CheckForNewItemIndexAtIndex call this on the working lists
            // they build. The caller's list is reordered in place and nothing is returned.
            entities.RemoveAll(SCDecorativesSceneFilter);
            entities.Sort(SCDecorativesSceneSort);
        }

        /// <summary>
        /// Comparison for List.Sort that orders entities by the level at which they become
        /// available, earliest first. Special event items use the level stored for that event decor
        /// instead of the configured unlock level. List.Sort is not stable, so entities with equal
        /// levels can come out in any order from one call to the next.
        /// </summary>
        public int SCDecorativesSceneSort(SCGameEntity entity1, SCGameEntity entity2)
        {
            // The user's level and star rating are read again on every comparison rather than once
            // per sort. A long list therefore queries them many times, but the values stay the
            // same within one sort.
            uint currLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            int currentStarLevel = (int)SCUserDetailsManager.Instance.GetStarRating();
            SCUtilityItem inEntity1 = (SCUtilityItem)(entity1);
            uint unlockLevel1 = 0;
            // A special event item's level comes from user data and is cast to uint. Any other
            // item uses the unlock level that the game state manager reports for it.
            if (inEntity1.IsSpecialEventItem())
            {
                unlockLevel1 = (uint)SCUserDetailsManager.Instance.GetSpecialEventDecorLevelForId((int)inEntity1.GetEntityID());
            }
            else
            {
                unlockLevel1 = SCGameStateManager.Instance.GetGameEntityUnlockLevel(entity1);
            }

            // Star gates are read from the star rating config by entity id. A gate of 0 means the
            // item has no star gate, as the checks below read it.
            int starUnlockLevel1 = SCStarRatingConfigManager.Instance().GetUnlockStarLevel((int)entity1.GetEntityID());

            SCUtilityItem inEntity2 = (SCUtilityItem)(entity2);
            uint unlockLevel2 = 0;
            if (inEntity2.IsSpecialEventItem())
            {
                unlockLevel2 = (uint)SCUserDetailsManager.Instance.GetSpecialEventDecorLevelForId((int)inEntity2.GetEntityID());
            }
            else
            {
                unlockLevel2 = SCGameStateManager.Instance.GetGameEntityUnlockLevel(entity2);
            }

            int starUnlockLevel2 = SCStarRatingConfigManager.Instance().GetUnlockStarLevel((int)entity2.GetEntityID());

            //If secondary gating star level is passed
            if (starUnlockLevel1 != 0 && starUnlockLevel1 <= currentStarLevel && unlockLevel1 > currLevel)
            {
                // Example: at level 10, an item that unlocks at level 25 with star gate 3 sorts as
                // level 10 when the player has 4 stars. It then sits among items that are already
                // unlocked instead of at the end.
                unlockLevel1 = currLevel;
            }

            if (starUnlockLevel2 != 0 && starUnlockLevel2 <= currentStarLevel && unlockLevel2 > currLevel)
            {
                unlockLevel2 = currLevel;
            }

            // CompareTo keeps the result right for uint levels, where subtracting a larger level
            // from a smaller one would wrap around.
            return unlockLevel1.CompareTo(unlockLevel2);
        }

        /// <summary>
        /// Stores the selected index, the three per-area sub-tabs and the current tab under
        /// field-name keys, which LoadPreviousState reads back. Enum values are stored as int and
        /// read back with int casts.
        /// </summary>
        public void SaveCurrentState()
        {
            // Type.ToString gives the full type name, which is the key of this dialog's entry in
            // SCUserInterfaceManager. LoadPreviousState reads the entry under the same key.
            Dictionary<string, System.Object> savedStateDetails = SCUserInterfaceManager.Instance().GetSaveState(typeof(SCDecorativesScene).ToString());
            if (savedStateDetails == null)
            {
                // The fresh dictionary is registered before it is filled; the entries below go
                // into that same object.
                savedStateDetails = new Dictionary<string, System.Object>();
                SCUserInterfaceManager.Instance().SaveState(typeof(SCDecorativesScene).ToString(), savedStateDetails);
            }

            // Each value is written with the same update-or-add pattern, so saving twice
            // overwrites the old entries instead of throwing on a duplicate key.
            string keyMemberName = CUtilities.GetMemberName<int>(() => mSelectedItemIndex);
            if (savedStateDetails.ContainsKey(keyMemberName))
            {
                savedStateDetails[keyMemberName] = mSelectedItemIndex;
            }
            else
            {
                savedStateDetails.Add(keyMemberName, mSelectedItemIndex);
            }

            keyMemberName = CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mRestaurantDecorativeSubTab);
            if (savedStateDetails.ContainsKey(keyMemberName))
            {
                // Enum values are boxed as int. LoadPreviousState unboxes them with an (int) cast,
                // and in C# that cast succeeds only when the boxed value is exactly an int, so a
                // value stored here under another type would make the load throw.
                savedStateDetails[keyMemberName] = (int)mRestaurantDecorativeSubTab;
            }
            else
            {
                savedStateDetails.Add(keyMemberName, (int)mRestaurantDecorativeSubTab);
            }

            keyMemberName = CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mKitchenDecorativeSubTab);
            if (savedStateDetails.ContainsKey(keyMemberName))
            {
                savedStateDetails[keyMemberName] = (int)mKitchenDecorativeSubTab;
            }
            else
            {
                savedStateDetails.Add(keyMemberName, (int)mKitchenDecorativeSubTab);
            }

            keyMemberName = CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mGardenDecorativeSubTab);
            if (savedStateDetails.ContainsKey(keyMemberName))
            {
                savedStateDetails[keyMemberName] = (int)mGardenDecorativeSubTab;
            }
            else
            {
                savedStateDetails.Add(keyMemberName, (int)mGardenDecorativeSubTab);
            }

            keyMemberName = CUtilities.GetMemberName<SCDecorativeTabNames>(() => mCurrentTab);
            if (savedStateDetails.ContainsKey(keyMemberName))
            {
                savedStateDetails[keyMemberName] = (int)mCurrentTab;
            }
            else
            {
                savedStateDetails.Add(keyMemberName, (int)mCurrentTab);
            }
        }

        /// <summary>
        /// A new unlocked item anywhere takes priority over the saved view; CheckForNewItemIndex
        /// has already pointed the tab and sub-tab at it.
        /// </summary>
        public void LoadPreviousState()
        {
            // This scan covers every area, unlike CheckForNewItemIndexAtIndex, which looks at one
            // area only. When it finds a new item it has already changed mCurrentTab, the matching
            // remembered sub-tab and mSelectedItemIndex.
            bool newItemFound = CheckForNewItemIndex();
            if (newItemFound)
            {
                // SelectTab rebuilds the list for the tab and sub-tab found by the scan, and its
                // own scan of the rebuilt list sets the index again.
                SelectTab(mCurrentTab);
            }
            else
            {
                // Saved state is looked up in SCUserInterfaceManager under this type's name, the
                // same key SaveCurrentState writes.
                Dictionary<string, System.Object> savedStateDetails = SCUserInterfaceManager.Instance().GetSaveState(typeof(SCDecorativesScene).ToString());

                if (savedStateDetails != null)
                {
                    // Keys are the field names returned by GetMemberName, so renaming a field
                    // changes its key. The Dictionary indexer throws KeyNotFoundException for a
                    // key that was never saved.
                    string keyMemberName = CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mRestaurantDecorativeSubTab);
                    // All saved values are restored before SelectTab runs, because SelectTab reads
                    // the remembered sub-tab of whichever area it opens.
                    mRestaurantDecorativeSubTab = (SCDecorativeSubTabs)((int)savedStateDetails[keyMemberName]);

                    keyMemberName = CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mKitchenDecorativeSubTab);
                    mKitchenDecorativeSubTab = (SCDecorativeSubTabs)((int)savedStateDetails[keyMemberName]);

                    keyMemberName = CUtilities.GetMemberName<SCDecorativeSubTabs>(() => mGardenDecorativeSubTab);
                    mGardenDecorativeSubTab = (SCDecorativeSubTabs)((int)savedStateDetails[keyMemberName]);

                    keyMemberName = CUtilities.GetMemberName<SCDecorativeTabNames>(() => mCurrentTab);
                    mCurrentTab = (SCDecorativeTabNames)((int)savedStateDetails[keyMemberName]);

                    // mPreviousTab is matched to the restored tab so RestorePreviousTab in
                    // SelectTab turns off this tab's button rather than the default one.
                    mPreviousTab = mCurrentTab;

                    keyMemberName = CUtilities.GetMemberName<int>(() => mSelectedItemIndex);
                    // The restored index survives only if SelectTab finds no new unlocked item in
                    // the rebuilt list. DialogShowComplete then moves the cover flow to it if it
                    // still lies inside the list; a list that has shrunk since the save skips the
                    // offset.
                    mSelectedItemIndex = (int)savedStateDetails[keyMemberName];

                    // SelectTab is used here rather than SelectTabAndSlideCoverFlow, so the
                    // restored index is not reset to zero and the cover flow is not slid until
                    // DialogShowComplete.
                    SelectTab(mCurrentTab);
                }
                else
                {
                    // With no saved state, the first visit opens the default restaurant tab at its
                    // first item.
                    SelectTabAndSlideCoverFlow(mCurrentTab);
                }
            }
        }

        /// <summary>
        /// Entry point for taps on area and sub-tab buttons, and for the first visit without saved
        /// state. It resets the index, may redirect the area to a sub-tab that holds new items,
        /// rebuilds the list through SelectTab and then slides the cover flow to the chosen item.
        /// </summary>
        public void SelectTabAndSlideCoverFlow(SCDecorativeTabNames inSelectedTab)
        {
            // Each tab switch starts at the first item; SelectTab moves the selection to a new
            // unlocked item if the list has one.
            mSelectedItemIndex = 0;
            // Only a real area change may jump to a sub-tab that holds new items. Tapping a
            // sub-tab of the current area passes the same area, so the player's chosen sub-tab is
            // kept.
            if (mCurrentTab != inSelectedTab)
            {
                // Example: leaving the kitchen for the restaurant when only the restaurant floor
                // group holds a new item sets mRestaurantDecorativeSubTab to Floor before
                // SelectTab loads the list. The index stays 0 here, and SelectTab's own scan then
                // moves it to that item.
                CheckForNewItemIndexAtIndex((int)inSelectedTab);
            }

            SelectTab(inSelectedTab);

            CCoverFlowElement coverFlowElement = renderElement.ChildWithTag<CCoverFlowElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneCoverFlowPool, true);

            // SetOffset is skipped for an empty list, where index 0 is out of range.
            if (mCoverFlowItems.Count > mSelectedItemIndex)
            {
                coverFlowElement.SetOffset(mSelectedItemIndex);
            }

            coverFlowElement.SetSlideAnimation();
        }

        /// <summary>
        /// Rebuilds the whole tab view. It lights the area button and the remembered sub-tab
        /// button, fills mCoverFlowItems from that sub-tab's type group, filters and sorts the
        /// list, and picks the first new item if one exists. It then recreates the cover-flow
        /// elements, refreshes the badges and shows the sub-tab sale tags. Every index-based step
        /// after this call depends on the list it leaves behind.
        /// </summary>
        public void SelectTab(SCDecorativeTabNames inSelectedTab)
        {
            // The same counter is reused for every badge count below. Each group starts with a
            // plain assignment, so earlier totals do not carry over.
            int newGameEntityCount = 0;

            // The info panel is closed, with animation, before the list is rebuilt so the old
            // item's description does not stay open over the new list.
            if (GetInfoTabState())
            {
                SetInfoTabState(false, true);
            }

            // The items and the loaded textures belong to the tab being left; both are rebuilt
            // below.
            mCoverFlowItems.Clear();
            // Textures loaded for the previous list's images are released here, before
            // GetElementsForEntities schedules loads for the new list.
            dialogScene.ReleaseLoadedTextures();

            // Must run before mPreviousTab is overwritten on the next line: it turns off the
            // button of the tab that was showing until now.
            RestorePreviousTab();

            // From here on mPreviousTab names the tab being shown, so the next SelectTab switches
            // this one off.
            mPreviousTab = inSelectedTab;

            Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);

            // All four area-named badges are hidden before the switch, and the area case then
            // shows each one from a count of new unlocks.
            Neuron.CRenderElement restaurantNewElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantNewElement);
            restaurantNewElement.SetIsVisible(false);
            Neuron.CRenderElement kitchenNewElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenNewElement);
            kitchenNewElement.SetIsVisible(false);
            Neuron.CRenderElement backyardNewElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardNewElement);
            backyardNewElement.SetIsVisible(false);
            Neuron.CRenderElement gardenNewElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenNewElement);
            gardenNewElement.SetIsVisible(false);

            switch (inSelectedTab)
            {
                case SCDecorativeTabNames.eSCDecorativeTabRestaurant:
                    {
                        Neuron.COnOffControl control = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantTabButton, true);
                        // The area's on/off control is switched on. RestorePreviousTab switches it
                        // off again on the next SelectTab, because mPreviousTab now names this
                        // tab.
                        control.SetState(true);

                        // The "on" element switches to its second graphic only when it has one;
                        // RestorePreviousTab puts index 0 back.
                        Neuron.CRenderElement btnOn = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantTabButtonOn);
                        if (btnOn.GetGraphics().Count > 1)
                        {
                            btnOn.SetCurrentGraphicsIndex(1);
                        }

                        // mCurrentTab is set inside each case. A tab value that matches no case
                        // leaves mCurrentTab and the lit buttons unchanged, and leaves the list
                        // empty after the clearing above.
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
                        // All four sub-tab buttons are turned off and made visible; the case below
                        // turns on only the remembered sub-tab.
                        ResetDecorativeSubTabs(false);
                        // This undoes the hiding done by EnableDecorativeSubTabs(false) when the
                        // backyard was last shown.
                        EnableDecorativeSubTabs(true);
                        // The working list is replaced by each GetGameEntityList result in turn.
                        // AddRange copies that result's elements into mCoverFlowItems, so the list
                        // itself is not kept.
                        List<SCGameEntity> entityListTemp = new List<SCGameEntity>();
                        // Each sub-tab collects a fixed group of decor types. Wall is Wall,
                        // WallDecor and WallDecorHanging. Floor is Floor and FloorDecorStanding.
                        // Wall decor is WallHidden, WallDecorHiding and WallDecorHidingHanging.
                        // Floor decor is FloorDecorSitting. SetupOfferTags, CheckForNewItemIndex
                        // and CheckForNewItemIndexAtIndex use the same grouping and must change
                        // with it.
                        switch (mRestaurantDecorativeSubTab)
                        {
                            case SCDecorativeSubTabs.eSCDecorativeSubTabWall:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWall, true);
                                    subTab.SetState(true);

                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWall);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecor);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHanging);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            case SCDecorativeSubTabs.eSCDecorativeSubTabFloor:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloor, true);
                                    subTab.SetState(true);

                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloor);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorStanding);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            case SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWallDecor, true);
                                    subTab.SetState(true);

                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallHidden);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHiding);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHidingHanging);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            case SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloorDecor, true);
                                    subTab.SetState(true);

                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorSitting);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            // A sub-tab value outside the four lights no sub-tab button and adds
                            // no items.
                            default:
                                break;
                        }

                        // In this case, the element named after the restaurant is shown when the
                        // restaurant wall group has new unlocks. The kitchen, backyard and garden
                        // elements follow for the floor, wall decor and floor decor groups. The
                        // kitchen and garden cases use the same mapping with their own types.
                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWall);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecor);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHanging);
                        if (newGameEntityCount > 0)
                        {
                            restaurantNewElement.SetIsVisible(true);
                        }
                        
                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloor);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorStanding);
                        if (newGameEntityCount > 0)
                        {
                            kitchenNewElement.SetIsVisible(true);
                        }
                        
                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallHidden);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHiding);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHidingHanging);
                        if (newGameEntityCount > 0)
                        {
                            backyardNewElement.SetIsVisible(true);
                        }
                        
                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorSitting);
                        if (newGameEntityCount > 0)
                        {
                            gardenNewElement.SetIsVisible(true);
                        }
                    }

                    break;
                case SCDecorativeTabNames.eSCDecorativeTabKitchen:
                    {
                        Neuron.COnOffControl control = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenTabButton, true);
                        control.SetState(true);

                        Neuron.CRenderElement btnOn = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenTabButtonOn);
                        if (btnOn.GetGraphics().Count > 1)
                        {
                            btnOn.SetCurrentGraphicsIndex(1);
                        }

                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
                        ResetDecorativeSubTabs(false);
                        EnableDecorativeSubTabs(true);
                        // Same sub-tab handling as in the restaurant case, using the kitchen
                        // types. Here each branch declares its own working list instead of sharing
                        // one.
                        switch (mKitchenDecorativeSubTab)
                        {
                            case SCDecorativeSubTabs.eSCDecorativeSubTabWall:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWall, true);
                                    subTab.SetState(true);
                                    List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWall);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecor);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHanging);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            case SCDecorativeSubTabs.eSCDecorativeSubTabFloor:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloor, true);
                                    subTab.SetState(true);
                                    List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloor);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorStanding);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            case SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWallDecor, true);
                                    subTab.SetState(true);
                                    List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallHidden);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHiding);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHidingHanging);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            case SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloorDecor, true); 
                                    subTab.SetState(true);
                                    List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorSitting);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            default:
                                break;
                        }

                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWall);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecor);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHanging);
                        if (newGameEntityCount > 0)
                        {
                            restaurantNewElement.SetIsVisible(true);
                        }

                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenFloor);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorStanding);
                        if (newGameEntityCount > 0)
                        {
                            kitchenNewElement.SetIsVisible(true);
                        }

                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallHidden);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHiding);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHidingHanging);
                        if (newGameEntityCount > 0)
                        {
                            backyardNewElement.SetIsVisible(true);
                        }

                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorSitting);
                        if (newGameEntityCount > 0)
                        {
                            gardenNewElement.SetIsVisible(true);
                        }
                    }

                    break;
                case SCDecorativeTabNames.eSCDecorativeTabBackyard:
                    {
                        Neuron.COnOffControl control = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardTabButton, true);
                        control.SetState(true);

                        Neuron.CRenderElement btnOn = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardTabButtonOn);
                        if (btnOn.GetGraphics().Count > 1)
                        {
                            btnOn.SetCurrentGraphicsIndex(1);
                        }

                        // The backyard sets no sub-tab state. ResetDecorativeSubTabs is not
                        // called, and the row is hidden below instead, so the four buttons keep
                        // whatever on/off state they had while they are out of view.
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabBackyard;

                        List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeBackyardFloor);
                        mCoverFlowItems.AddRange(entityListTemp);
                        entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeBackyardFloorDecorSitting);
                        mCoverFlowItems.AddRange(entityListTemp);

                        // The backyard has a single list, so its sub-tab row is hidden and no
                        // remembered sub-tab is read for it.
                        EnableDecorativeSubTabs(false);
                    }

                    break;
                case SCDecorativeTabNames.eSCDecorativeTabGarden:
                    {
                        Neuron.COnOffControl control = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenTabButton, true);
                        // Only the garden case null-checks its tab button and its "on" element, so
                        // a layout without them still opens the garden list.
                        if (control != null)
                        {
                            control.SetState(true);
                        }

                        Neuron.CRenderElement btnOn = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenTabButtonOn);
                        if (btnOn != null && btnOn.GetGraphics().Count > 1)
                        {
                            btnOn.SetCurrentGraphicsIndex(1);
                        }

                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;

                        ResetDecorativeSubTabs(false);
                        EnableDecorativeSubTabs(true);
                        switch (mGardenDecorativeSubTab)
                        {
                            case SCDecorativeSubTabs.eSCDecorativeSubTabWall:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWall, true);
                                    subTab.SetState(true);
                                    List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWall);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecor);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHanging);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            case SCDecorativeSubTabs.eSCDecorativeSubTabFloor:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloor, true);
                                    subTab.SetState(true);
                                    List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloor);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorStanding);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            case SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWallDecor, true);
                                    subTab.SetState(true);
                                    List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallHidden);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHiding);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                    entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHidingHanging);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            case SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor:
                                {
                                    Neuron.COnOffControl subTab = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloorDecor, true);
                                    subTab.SetState(true);
                                    List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorSitting);
                                    mCoverFlowItems.AddRange(entityListTemp);
                                }
                                break;
                            default:
                                break;
                        }

                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWall);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecor);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHanging);
                        if (newGameEntityCount > 0)
                        {
                            restaurantNewElement.SetIsVisible(true);
                        }

                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenFloor);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorStanding);
                        if (newGameEntityCount > 0)
                        {
                            kitchenNewElement.SetIsVisible(true);
                        }

                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallHidden);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHiding);
                        newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHidingHanging);
                        if (newGameEntityCount > 0)
                        {
                            backyardNewElement.SetIsVisible(true);
                        }

                        newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorSitting);
                        if (newGameEntityCount > 0)
                        {
                            gardenNewElement.SetIsVisible(true);
                        }
                    }

                    break;
                default:
                    break;
            }

            // Special event items the player has not got are removed first; then items with no
            // price are dropped and the rest sorted. Indexes into mCoverFlowItems are valid only
            // after both steps.
            RemoveSpecialEventDecorIfNotGot();
            SortCoverFlowItems();

            // The first new unlocked item in sorted order overrides whatever index was set before,
            // including one restored from saved state.
            for (int cnt = 0; cnt < mCoverFlowItems.Count; cnt++)
            {
                SCGameEntity entity = mCoverFlowItems[cnt];
                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                {
                    // Example: in a sorted list of five where items 2 and 4 are new, the index
                    // becomes 2. In a list with no new item, the index keeps the value it had on
                    // entry: 0 from SelectTabAndSlideCoverFlow, or the restored value from
                    // LoadPreviousState.
                    mSelectedItemIndex = cnt;
                    break;
                }
            }

            CCoverFlowElement coverFlowElement = topElement.ChildWithTag<CCoverFlowElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneCoverFlowPool, true);

            // Cover-flow layout per device; elementSize comes from SetupScene, which must have run
            // before the first SelectTab.
            CoverFlowInfo info;
            // The iPad and phone layouts differ only in gap, scale and vertical shift. Both take
            // the count from the filtered list and the slot size from mElementSize.
            if (SCUtilities.IsDeviceIPad())
            {
                info.numberOfElements = mCoverFlowItems.Count;
                info.gapBetweenElement = 225;
                info.visibleCountOfElementInOneEnd = 1;
                info.elementSize = mElementSize;
                info.elementScaleValue = 1.9f;
                info.elementYDisplacementValue = -45f;
            }
            else
            {
                info.numberOfElements = mCoverFlowItems.Count;
                info.gapBetweenElement = 125;
                info.visibleCountOfElementInOneEnd = 1;
                info.elementSize = mElementSize;
                info.elementScaleValue = 1.55f;
                info.elementYDisplacementValue = -35;
            }

            // The containers are built after the final filtering, sorting and index choice, so
            // container i shows mCoverFlowItems[i] and image loads are staggered from the chosen
            // index.
            List<CRenderElement> entityElements = GetElementsForEntities();

            // The old children are removed and the cover flow is reset before the new containers
            // go in, so nothing from the previous tab stays in the carousel.
            coverFlowElement.renderElement.RemoveAllChilds(false);
            coverFlowElement.ResetCoverFlow();
            coverFlowElement.InitializeAndCreateCoverFlowElements(info, entityElements);

            for (int cnt = 0; cnt < entityElements.Count; cnt++)
            {
                //Release after adding it to the scene.. we don't want to own it.
                if (entityElements[cnt] != null )
                {
                    entityElements[cnt].Release();
                }
            }
            // The caller's list of containers is not kept once the cover flow holds them.
            entityElements.Clear();

            // The area filter badges count new unlocks across all four groups of each area,
            // whichever tab is selected.
            Neuron.CRenderElement restaurantFilterElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantFilterElements);
            restaurantFilterElement.SetIsVisible(false);
            // The restaurant badge adds up the new-unlock counts of all nine restaurant types,
            // across its four groups. Example: 2 new wall items and 1 new sitting floor decor item
            // give a badge reading 3.
            newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWall);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecor);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHanging);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloor);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorStanding);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallHidden);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHiding);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHidingHanging);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorSitting);
            if (newGameEntityCount > 0)
            {
                restaurantFilterElement.SetIsVisible(true);
                CTextImageElement countTxtImageElement = restaurantFilterElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCNotificationNewUnlockCountLabel, true);
                countTxtImageElement.SetText(CUtilities.CStringWithFormat("%d", newGameEntityCount));
            }

            Neuron.CRenderElement kitchenFilterElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenFilterElements);
            kitchenFilterElement.SetIsVisible(false);
            newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWall);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecor);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHanging);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenFloor);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorStanding);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallHidden);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHiding);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHidingHanging);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorSitting);
            if (newGameEntityCount > 0)
            {
                kitchenFilterElement.SetIsVisible(true);
                CTextImageElement countTxtImageElement = kitchenFilterElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCNotificationNewUnlockCountLabel, true);
                countTxtImageElement.SetText(CUtilities.CStringWithFormat("%d", newGameEntityCount));
            }

            Neuron.CRenderElement backyardFilterElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardFilterElements);
            backyardFilterElement.SetIsVisible(false);

            // Only the backyard's two types count toward its badge.
            newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeBackyardFloor);
            newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeBackyardFloorDecorSitting);

            if (newGameEntityCount > 0)
            {
                backyardFilterElement.SetIsVisible(true);
                CTextImageElement countTxtImageElement = backyardFilterElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCNotificationNewUnlockCountLabel, true);
                countTxtImageElement.SetText(CUtilities.CStringWithFormat("%d", newGameEntityCount));
            }

            Neuron.CRenderElement gardenFilterElement = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenFilterElements);
            if (gardenFilterElement != null)
            {
                gardenFilterElement.SetIsVisible(false);
                newGameEntityCount = SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWall);
                newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecor);
                newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHanging);
                newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenFloor);
                newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorStanding);
                newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallHidden);
                newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHiding);
                newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHidingHanging);
                newGameEntityCount += SCGameStateManager.Instance.GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorSitting);
                // The garden badge also needs the terrain group tested in SetupScene to be
                // unlocked; the garden element itself may be missing, hence the null check.
                if (newGameEntityCount > 0 && SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
                {
                    gardenFilterElement.SetIsVisible(true);
                    CTextImageElement countTxtImageElement = gardenFilterElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCNotificationNewUnlockCountLabel, true);
                    countTxtImageElement.SetText(CUtilities.CStringWithFormat("%d", newGameEntityCount));
                }
            }

            // The sub-tab sale tags depend on mCurrentTab, which the switch above has just set.
            ShowOfferTagsOnSubTabs();
        }

        /// <summary>
        /// For one area, finds the first sub-tab group (wall, floor, wall decor, floor decor) that
        /// holds a new unlocked item and makes it the remembered sub-tab of that area. It never
        /// sets the item index; SelectTab picks that. When nothing in the area is new, all state is
        /// left as it was.
        /// </summary>
        public void CheckForNewItemIndexAtIndex(int inSelectedTab)
        {
            bool newItemFound = false;
            // The first working list collects a group, and the second holds each further type's
            // list before it is appended to the first.
            List<SCGameEntity> entityListTemp = new List<SCGameEntity>();
            List<SCGameEntity> entityListTemp1 = new List<SCGameEntity>();
            // The area arrives as an int and is matched against the enum values cast to int.
            // SelectTabAndSlideCoverFlow is the caller, and it casts its tab value on the way in.
            switch (inSelectedTab)
            {
                case (int)SCDecorativeTabNames.eSCDecorativeTabRestaurant:
                    {
                        entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWall);
                        entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecor);
                        entityListTemp.AddRange(entityListTemp1);
                        entityListTemp1.Clear();
                        entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHanging);
                        entityListTemp.AddRange(entityListTemp1);
                        // The group is filtered and sorted before the scan. Only whether a new
                        // item exists matters here, since no index is taken from this list.
                        SortEntities(entityListTemp);

                        for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                        {
                            SCGameEntity entity = entityListTemp[cnt];
                            if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                            {
                                // mCurrentTab is set to the same area that was passed in, so only
                                // the remembered sub-tab really changes.
                                mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
                                mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
                                newItemFound = true;
                                break;
                            }
                        }

                        // Each later group is checked only while nothing has been found, in the
                        // order wall, floor, wall decor, floor decor.
                        if (!newItemFound)
                        {
                            entityListTemp.Clear();
                            entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloor);
                            entityListTemp1.Clear();
                            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorStanding);
                            entityListTemp.AddRange(entityListTemp1);
                            SortEntities(entityListTemp);

                            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                            {
                                SCGameEntity entity = entityListTemp[cnt];
                                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                                {
                                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
                                    mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
                                    newItemFound = true;
                                    break;
                                }
                            }
                        }

                        if (!newItemFound)
                        {
                            entityListTemp.Clear();
                            entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallHidden);
                            entityListTemp1.Clear();
                            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHiding);
                            entityListTemp.AddRange(entityListTemp1);
                            entityListTemp1.Clear();
                            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHidingHanging);
                            entityListTemp.AddRange(entityListTemp1);
                            SortEntities(entityListTemp);

                            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                            {
                                SCGameEntity entity = entityListTemp[cnt];
                                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                                {
                                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
                                    mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
                                    newItemFound = true;
                                    break;
                                }
                            }
                        }

                        if (!newItemFound)
                        {
                            entityListTemp.Clear();
                            entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorSitting);
                            SortEntities(entityListTemp);

                            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                            {
                                SCGameEntity entity = entityListTemp[cnt];
                                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                                {
                                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
                                    mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
                                    newItemFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case (int)SCDecorativeTabNames.eSCDecorativeTabKitchen:
                    {
                        entityListTemp.Clear();
                        entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWall);
                        entityListTemp1.Clear();
                        entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecor);
                        entityListTemp.AddRange(entityListTemp1);
                        entityListTemp1.Clear();
                        entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHanging);
                        entityListTemp.AddRange(entityListTemp1);
                        SortEntities(entityListTemp);

                        for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                        {
                            SCGameEntity entity = entityListTemp[cnt];
                            if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                            {
                                mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
                                mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
                                newItemFound = true;
                                break;
                            }
                        }

                        if (!newItemFound)
                        {
                            entityListTemp.Clear();
                            entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloor);
                            entityListTemp1.Clear();
                            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorStanding);
                            entityListTemp.AddRange(entityListTemp1);
                            SortEntities(entityListTemp);

                            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                            {
                                SCGameEntity entity = entityListTemp[cnt];
                                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                                {
                                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
                                    mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
                                    newItemFound = true;
                                    break;
                                }
                            }
                        }

                        if (!newItemFound)
                        {
                            entityListTemp.Clear();
                            entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallHidden);
                            entityListTemp1.Clear();
                            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHiding);
                            entityListTemp.AddRange(entityListTemp1);
                            entityListTemp1.Clear();
                            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHidingHanging);
                            entityListTemp.AddRange(entityListTemp1);
                            SortEntities(entityListTemp);

                            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                            {
                                SCGameEntity entity = entityListTemp[cnt];
                                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                                {
                                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
                                    mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
                                    newItemFound = true;
                                    break;
                                }
                            }
                        }

                        if (!newItemFound)
                        {
                            entityListTemp.Clear();
                            entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorSitting);
                            SortEntities(entityListTemp);

                            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                            {
                                SCGameEntity entity = entityListTemp[cnt];
                                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                                {
                                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
                                    mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
                                    newItemFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                // The backyard has no sub-tab to set, so only the tab is recorded.
                case (int)SCDecorativeTabNames.eSCDecorativeTabBackyard:
                    {
                        entityListTemp.Clear();
                        entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeBackyardFloor);
                        entityListTemp1.Clear();
                        entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeBackyardFloorDecorSitting);
                        entityListTemp.AddRange(entityListTemp1);
                        SortEntities(entityListTemp);
                        for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                        {
                            SCGameEntity entity = entityListTemp[cnt];
                            if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                            {
                                mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabBackyard;
                                newItemFound = true;
                                break;
                            }
                        }
                    }
                    break;
                case (int)SCDecorativeTabNames.eSCDecorativeTabGarden:
                    {
                        entityListTemp.Clear();
                        entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWall);
                        entityListTemp1.Clear();
                        entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecor);
                        entityListTemp.AddRange(entityListTemp1);
                        entityListTemp1.Clear();
                        entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHanging);
                        entityListTemp.AddRange(entityListTemp1);
                        SortEntities(entityListTemp);

                        for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                        {
                            SCGameEntity entity = entityListTemp[cnt];
                            if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                            {
                                mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
                                mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
                                newItemFound = true;
                                break;
                            }
                        }

                        if (!newItemFound)
                        {
                            entityListTemp.Clear();
                            entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloor);
                            entityListTemp1.Clear();
                            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorStanding);
                            entityListTemp.AddRange(entityListTemp1);
                            SortEntities(entityListTemp);

                            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                            {
                                SCGameEntity entity = entityListTemp[cnt];
                                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                                {
                                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
                                    mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
                                    newItemFound = true;
                                    break;
                                }
                            }
                        }

                        if (!newItemFound)
                        {
                            entityListTemp.Clear();
                            entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallHidden);
                            entityListTemp1.Clear();
                            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHiding);
                            entityListTemp.AddRange(entityListTemp1);
                            entityListTemp1.Clear();
                            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHidingHanging);
                            entityListTemp.AddRange(entityListTemp1);
                            SortEntities(entityListTemp);

                            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                            {
                                SCGameEntity entity = entityListTemp[cnt];
                                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                                {
                                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
                                    mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
                                    newItemFound = true;
                                    break;
                                }
                            }
                        }

                        if (!newItemFound)
                        {
                            entityListTemp.Clear();
                            entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorSitting);
                            SortEntities(entityListTemp);

                            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                            {
                                SCGameEntity entity = entityListTemp[cnt];
                                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                                {
                                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
                                    mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
                                    newItemFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                // Any other value changes nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Scans every area and sub-tab group in a fixed order and stops at the first group that
        /// holds a new unlocked item. The area order is restaurant, kitchen, backyard, garden;
        /// within each area it is wall, floor, wall decor, floor decor. On a hit it sets the tab,
        /// the sub-tab and the index, then returns true. Otherwise it changes nothing and returns
        /// false. The index counts into that group's sorted list, and SelectTab later rescans its
        /// own list and sets the index again.
        /// </summary>
        public bool CheckForNewItemIndex()
        {
            bool newItemFound = false;
            // The restaurant wall group comes first. Each group's list is gathered, filtered and
            // sorted in the same way as in CheckForNewItemIndexAtIndex.
            List<SCGameEntity> entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWall);
            List<SCGameEntity> entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecor);
            entityListTemp.AddRange(entityListTemp1);
            entityListTemp1.Clear();
            entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHanging);
            entityListTemp.AddRange(entityListTemp1);
            SortEntities(entityListTemp);

            for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
            {
                SCGameEntity entity = entityListTemp[cnt];
                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                {
                    // Example: if the third item after filtering and sorting is the first new one,
                    // the index becomes 2 and the scan of every later group is skipped.
                    mSelectedItemIndex = cnt;
                    mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
                    mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
                    newItemFound = true;
                    break;
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloor);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorStanding);
                entityListTemp.AddRange(entityListTemp1);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
                        mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallHidden);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHiding);
                entityListTemp.AddRange(entityListTemp1);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWallDecorHidingHanging);
                entityListTemp.AddRange(entityListTemp1);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
                        mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloorDecorSitting);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabRestaurant;
                        mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWall);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecor);
                entityListTemp.AddRange(entityListTemp1);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHanging);
                entityListTemp.AddRange(entityListTemp1);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
                        mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloor);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorStanding);
                entityListTemp.AddRange(entityListTemp1);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
                        mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallHidden);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHiding);
                entityListTemp.AddRange(entityListTemp1);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWallDecorHidingHanging);
                entityListTemp.AddRange(entityListTemp1);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
                        mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloorDecorSitting);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabKitchen;
                        mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
                        newItemFound = true;
                        break;
                    }
                }
            }

            // For the backyard, only the index and the tab are set, since it has no sub-tab.
            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeBackyardFloor);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeBackyardFloorDecorSitting);
                entityListTemp.AddRange(entityListTemp1);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabBackyard;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWall);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecor);
                entityListTemp.AddRange(entityListTemp1);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHanging);
                entityListTemp.AddRange(entityListTemp1);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
                        mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloor);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorStanding);
                entityListTemp.AddRange(entityListTemp1);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
                        mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallHidden);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHiding);
                entityListTemp.AddRange(entityListTemp1);
                entityListTemp1.Clear();
                entityListTemp1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenWallDecorHidingHanging);
                entityListTemp.AddRange(entityListTemp1);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
                        mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
                        newItemFound = true;
                        break;
                    }
                }
            }

            if (!newItemFound)
            {
                entityListTemp.Clear();
                entityListTemp = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloorDecorSitting);
                SortEntities(entityListTemp);

                for (int cnt = 0; cnt < entityListTemp.Count; cnt++)
                {
                    SCGameEntity entity = entityListTemp[cnt];
                    if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()))
                    {
                        mSelectedItemIndex = cnt;
                        mCurrentTab = SCDecorativeTabNames.eSCDecorativeTabGarden;
                        mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
                        newItemFound = true;
                        break;
                    }
                }
            }

            // True only when one of the groups held a new unlocked item. LoadPreviousState then
            // opens that tab instead of the saved one.
            return newItemFound;
        }

        /// <summary>
        /// Shows or hides the sub-tab label and the four sub-tab buttons together.
        /// </summary>
        public void EnableDecorativeSubTabs(bool inState)
        {
            Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);

            // The sub-tab label is looked up from the dialog root, and the four buttons from the
            // top panel.
            Neuron.CRenderElement subCategoryTextElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneSubTabs);
            subCategoryTextElement.SetIsVisible(inState);

            Neuron.COnOffControl subButtonWall = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWall, true);
            subButtonWall.renderElement.SetIsVisible(inState);
            Neuron.COnOffControl subButtonFloor = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloor, true);
            subButtonFloor.renderElement.SetIsVisible(inState);
            Neuron.COnOffControl subButtonWallDecor = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWallDecor, true);
            subButtonWallDecor.renderElement.SetIsVisible(inState);
            Neuron.COnOffControl subButtonFloorDecor = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloorDecor, true);
            subButtonFloorDecor.renderElement.SetIsVisible(inState);
        }

        /// <summary>
        /// Sets all four sub-tab buttons to one state; SelectTab passes false and then turns on the
        /// chosen one.
        /// </summary>
        public void ResetDecorativeSubTabs(bool inState)
        {
            Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);

            Neuron.COnOffControl subButtonWall = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWall, true);
            subButtonWall.SetState(inState);
            Neuron.COnOffControl subButtonFloor = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloor, true);
            subButtonFloor.SetState(inState);
            Neuron.COnOffControl subButtonWallDecor = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWallDecor, true);
            subButtonWallDecor.SetState(inState);
            Neuron.COnOffControl subButtonFloorDecor = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloorDecor, true);
            subButtonFloorDecor.SetState(inState);
        }

        /// <summary>
        /// Turns off the button of the current area's remembered sub-tab; the backyard falls back
        /// to Wall.
        /// </summary>
        public void RestoreDecorativeSubTabs()
        {
            SCDecorativeSubTabs subTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
            if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
            {
                subTab = mRestaurantDecorativeSubTab;
            }
            else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
            {
                subTab = mKitchenDecorativeSubTab;
            }
            else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
            {
                subTab = mGardenDecorativeSubTab;
            }

            Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
            // Only the one button of the remembered sub-tab is switched off; the other three keep
            // their state. In HandleButtonAction this runs before the remembered value is changed,
            // so it clears the button being left.
            switch (subTab)
            {
                case SCDecorativeSubTabs.eSCDecorativeSubTabWall:
                    {
                        Neuron.COnOffControl subButtonWall = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWall, true);
                        subButtonWall.SetState(false);
                    }
                    break;
                case SCDecorativeSubTabs.eSCDecorativeSubTabFloor:
                    {
                        Neuron.COnOffControl subButtonFloor = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloor, true);
                        subButtonFloor.SetState(false);
                    }
                    break;
                case SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor:
                    {
                        Neuron.COnOffControl subButtonWallDecor = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWallDecor, true);
                        subButtonWallDecor.SetState(false);
                    }
                    break;
                case SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor:
                    {
                        Neuron.COnOffControl subButtonFloorDecor = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloorDecor, true);
                        subButtonFloorDecor.SetState(false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds one container per cover-flow item, holding the entity image and, for new items, a
        /// badge. Image textures load later through delayed calls.
        /// </summary>
        public List<CRenderElement> GetElementsForEntities()
        {
            List<CRenderElement> entityElements = new List<CRenderElement>();
            for (int cnt = 0; cnt < mCoverFlowItems.Count; cnt++)
            {
                SCGameEntity entity = mCoverFlowItems[cnt];
                // The container and the image are both clones sized to one slot, so the image
                // fills its container exactly.
                CRenderElement container = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                container.SetFrame(CGeometry.CRectMake(0, 0, mElementSize.width, mElementSize.height));
                container.SetColor(SCDefaults.SC_CLEAR_COLOR);

                CRenderElement entityImage = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                entityImage.SetFrame(CGeometry.CRectMake(0, 0, mElementSize.width, mElementSize.height));
                // The entity is attached to the image as its info. The delayed
                // LoadEntityImageToElement receives the image element as its parameter.
                entityImage.SetInfo(entity);
                entityImage.UpdateSortingLayer(renderElement.SortingLayer);
                // Sorting order 1 for the image and 2 for the badge draws the badge above the
                // image within the dialog's sorting layer.
                entityImage.UpdateSortingOrder(1);
                entityImage.SetColor(SCDefaults.SC_CLEAR_COLOR);
                
                // Distance in slots from the selected item, used to stagger image loads outward
                // from it. With mSelectedItemIndex at 0 the plain index already equals that
                // distance. Example: selected 4 and item 1 gives an offset of 3.
                int offsetIndex = cnt;
                if (mSelectedItemIndex > 0)
                    offsetIndex = Mathf.Abs(cnt - mSelectedItemIndex);
                
                // Each slot of distance adds one SC_ITEM_LOAD_OFFSET_DELAY.
                float delay = SCDialogScene.SC_ITEM_LOAD_OFFSET_DELAY * offsetIndex;
                if (dialogScene.mIsDialogLoading)
                {
                    // While the dialog is still opening, the three nearest slots (offsets 0 to 2)
                    // load at once. The rest wait the start delay and skip delay on top of their
                    // per-slot delay.
                    if (offsetIndex < 3)
                        delay = 0f;
                    else
                        delay += SCDialogScene.SC_ITEM_LOAD_START_DELAY + SCDialogScene.SC_ITEM_LOAD_OFFSET_DELAY_SKIP;
                }

                // The load is scheduled against this object, so RemoveAllSelectorsForObject in
                // CloseDialog cancels any load still pending when the dialog closes.
                CTimeManager.Instance().PerformSelectorOnObjectAfterDelayWithObject(new CSelectorWithParam(dialogScene.LoadEntityImageToElement), this, delay, entityImage);
                
                // The container now holds the image, and releasing this method's reference leaves
                // the container as its owner.
                container.AddChild(entityImage);
                entityImage.Release();

                // Returned containers still carry this method's reference; SelectTab releases each
                // one after the cover flow has taken them.
                entityElements.Add(container);

                // The star gate and star rating are fetched for every item inside the loop.
                int starUnlockLevel = SCStarRatingConfigManager.Instance().GetUnlockStarLevel((int)entity.GetEntityID());
                int currentStarLevel = (int)SCUserDetailsManager.Instance.GetStarRating();
                // The badge needs both the new-item flag and a reached star gate; a gate of 0
                // passes for any star rating of zero or more.
                if (SCGameStateManager.Instance.IsNewUnlockedItem(entity.GetEntityID()) && starUnlockLevel <= currentStarLevel)
                {
                    // The badge size comes from SC_NEW_ICON_SIZE, scaled for the current UI.
                    CSize elementSize = SCUtilities.GetUIScaledSize(SCDefaults.SC_NEW_ICON_SIZE);

                    CRenderElement newIcon = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                    // The badge is centred horizontally at three quarters of the slot width, and
                    // its y is a quarter of the slot height plus half its own height. Example: a
                    // 210-wide iPhone slot with a 40-wide badge gives x = 157.5 - 20 = 137.5.
                    newIcon.SetFrame(CGeometry.CRectMake(mElementSize.width * 0.75f - elementSize.width * 0.5f, mElementSize.height * 0.25f + elementSize.height * 0.5f, elementSize.width, elementSize.height));
                    newIcon.SetColor(SCDefaults.SC_WHITE_COLOR);
                    // The badge uses a fixed image path with localized texture lookup turned on.
                    // It is tilted 15 degrees at z order 10 inside its container.
                    newIcon.SetGraphics(new List<string>() { "assets/images/ui_graphics/menu_card/new_icon.png" });
                    newIcon.UseLocalizedTexture(true);
                    newIcon.SetRotationAngle(15f);
                    newIcon.SetZOrder(10);
                    newIcon.UpdateSortingLayer(renderElement.SortingLayer);
                    newIcon.UpdateSortingOrder(2);
                    container.AddChild(newIcon);
                    newIcon.Release();
                }
            }
            // One container per item, in list order, so the cover flow's index i and
            // mCoverFlowItems[i] refer to the same item.
            return entityElements;
        }

        /// <summary>
        /// Turns off the button and resets the "on" graphic of mPreviousTab. Only the garden
        /// lookups are null-checked.
        /// </summary>
        public void RestorePreviousTab()
        {
            Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
            // Only the previous tab's button and "on" element are touched. A tab value that
            // matches no case changes nothing.
            switch (mPreviousTab)
            {
                case SCDecorativeTabNames.eSCDecorativeTabRestaurant:
                    Neuron.COnOffControl buttonTab1 = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantTabButton, true);
                    buttonTab1.SetState(false);

                    Neuron.CRenderElement btnOff1 = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantTabButtonOn);
                    // Graphic 0 undoes the switch to graphic 1 that SelectTab makes when the "on"
                    // element has a second graphic.
                    btnOff1.SetCurrentGraphicsIndex(0);
                    break;
                case SCDecorativeTabNames.eSCDecorativeTabKitchen:
                    Neuron.COnOffControl buttonTab2 = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenTabButton, true);
                    buttonTab2.SetState(false);

                    Neuron.CRenderElement btnOff2 = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenTabButtonOn);
                    btnOff2.SetCurrentGraphicsIndex(0);
                    break;
                case SCDecorativeTabNames.eSCDecorativeTabBackyard:
                    Neuron.COnOffControl buttonTab3 = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardTabButton, true);
                    buttonTab3.SetState(false);

                    Neuron.CRenderElement btnOff3 = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardTabButtonOn);
                    btnOff3.SetCurrentGraphicsIndex(0);
                    break;
                case SCDecorativeTabNames.eSCDecorativeTabGarden:
                    Neuron.COnOffControl buttonTab4 = topElement.ChildWithTag<Neuron.COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenTabButton, true);
                    if (buttonTab4 != null)
                    {
                        buttonTab4.SetState(false);
                    }

                    Neuron.CRenderElement btnOff4 = topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneGardenTabButtonOn);
                    if (btnOff4 != null)
                    {
                        btnOff4.SetCurrentGraphicsIndex(0);
                    }

                    break;
                default:
                    break;
            }
        }

        // UPDATE
        public void UpdateScene()
        {
            // Description first, then controls: UpdateDescription activates the buy button and
            // UpdateControls may then disable it. The reverse order would re-enable a disabled
            // button.
            UpdateDescription();
            UpdateControls();
        }

        /// <summary>
        /// Fills both panels for the selected item: name, description, unlock message, decor value
        /// and stock, price and currency icon, sale prices, and the Buy or Place label. When the
        /// list is non-empty, mSelectedItemIndex must lie inside it.
        /// </summary>
        public void UpdateDescription()
        {
            // Both panels are looked up again on every call. Most of the children used below have
            // no null test, so the layouts loaded by SetupScene must contain them; only the labels
            // and containers that are tested may be left out.
            Neuron.CRenderElement mTopElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
            Neuron.CRenderElement mBottomElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBottom);

            if (mCoverFlowItems.Count > 0)
            {
                // The entity at the selected index drives every step below: the lock test, the
                // value details, the price and currency, the sale block and the special event
                // handling.
                SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];

                Neuron.CTextImageElement descriptionLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneDescriptionLabel, true);
                Neuron.CTextImageElement countLabel = mTopElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneCounts, true);
                Neuron.CRenderElement topVolumeElement = mTopElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneVolume);
                Neuron.CRenderElement topStorageElement = mTopElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneStorage);
                Neuron.CRenderElement currencyIcon = mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonCurrencyIcon);
                Neuron.CRenderElement topInfoClickArea = mTopElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneInfoClickArea);

                Neuron.CTextImageElement unlockInfoLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneEntityNewUnlockText, true);

                Neuron.CTextImageElement buttonLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonLabel, true);
                Neuron.CTextImageElement buttonPurchaseLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonCashCost, true);

                Neuron.CTextImageElement descLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneName, true);

                Neuron.CRenderElement storageContainer = mTopElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneStorageImage);

                // These elements may sit in either panel depending on layout, so the top panel is
                // tried first and the bottom one is the fallback.
                Neuron.CRenderElement durationToEarnContainer = mTopElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneDurationToEarnIcon);
                if (durationToEarnContainer == null)
                {
                    durationToEarnContainer = mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneDurationToEarnIcon);
                }

                Neuron.CTextImageElement durationToEarnLabel = mTopElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneDecorationValueLabel, true);
                if (durationToEarnLabel == null)
                {
                    durationToEarnLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneDecorationValueLabel, true);
                }

                Neuron.CRenderElement volumeContainer = mTopElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneVolumeImage);
                if (volumeContainer == null)
                {
                    volumeContainer = mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneVolumeImage);
                }

                Neuron.CTextImageElement volumeLabel = mTopElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneVolumeValue, true);
                if (volumeLabel == null)
                {
                    volumeLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneVolumeValue, true);
                }

                if (storageContainer == null)
                {
                    storageContainer = mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneStorageImage);
                }

                Neuron.CTextImageElement storageLabel = mTopElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneStorageValue, true);
                if (storageLabel == null)
                {
                    storageLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneStorageValue, true);
                }

                // Both levels are uint, so the comparison below is unsigned.
                uint currLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                uint unlockLevel = SCGameStateManager.Instance.GetGameEntityUnlockLevel(entity);

                // An item is locked when it has no star gate and its unlock level is above the
                // current level, or when its star gate is above the current star rating. A reached
                // star gate unlocks it whatever its level. Example: gate 3 with 4 stars, unlock
                // level 30 at level 12, counts as unlocked.
                int starUnlockLevel = SCStarRatingConfigManager.Instance().GetUnlockStarLevel((int)entity.GetEntityID());
                int currentStarLevel = (int)SCUserDetailsManager.Instance.GetStarRating();

                //If current level is less than unlock level
                if ((starUnlockLevel == 0 && unlockLevel > currLevel) || starUnlockLevel > currentStarLevel)
                {
                    // formatString is declared without a value. Each branch that uses it assigns
                    // it first.
                    string formatString;
                    // An unreached star gate takes precedence in the message; the level message is
                    // used only for items without a star gate.
                    if (starUnlockLevel != 0 && starUnlockLevel > currentStarLevel)
                    {
                        formatString = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_STAR_LEVEL");
                        // While locked, the description shows the unlock message on iPad only; on
                        // other devices the name label is hidden further down instead.
                        if (descriptionLabel != null && SCUtilities.IsDeviceIPad())
                        {
                            descriptionLabel.SetText(CUtilities.CStringWithFormat(formatString, starUnlockLevel));
                        }
                        if (unlockInfoLabel != null)
                        {
                            unlockInfoLabel.SetText(CUtilities.CStringWithFormat(formatString, starUnlockLevel));
                        }
                    }
                    else
                    {
                        // This test always passes. To reach this else, the item must be locked
                        // without an unreached star gate, which is possible only when it has no
                        // star gate at all.
                        if (starUnlockLevel == 0)
                        {
                            formatString = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
                            if (descriptionLabel != null && SCUtilities.IsDeviceIPad())
                            {
                                descriptionLabel.SetText(CUtilities.CStringWithFormat(formatString, unlockLevel));
                            }
                            if (unlockInfoLabel != null)
                            {
                                unlockInfoLabel.SetText(CUtilities.CStringWithFormat(formatString, unlockLevel));
                            }
                        }
                    }
                    // A locked item clears the count text, shows the top volume and storage
                    // blocks, and hides the value labels, icons and duration details.
                    countLabel.SetText(string.Empty);
                    topVolumeElement.SetIsVisible(true);
                    topStorageElement.SetIsVisible(true);
                    if (unlockInfoLabel != null)
                    {
                        unlockInfoLabel.renderElement.SetIsVisible(true);
                    }
                    if (topInfoClickArea != null)
                    {
                        topInfoClickArea.SetIsVisible(false);
                    }
                    if (volumeLabel != null)
                    {
                        volumeLabel.renderElement.SetIsVisible(false);
                    }
                    if (storageLabel != null)
                    {
                        storageLabel.renderElement.SetIsVisible(false);
                    }
                    if (volumeContainer != null)
                    {
                        volumeContainer.SetIsVisible(false);
                    }
                    if (storageContainer != null)
                    {
                        storageContainer.SetIsVisible(false);
                    }
                    if (durationToEarnContainer != null)
                    {
                        durationToEarnContainer.SetIsVisible(false);
                    }
                    if (durationToEarnLabel != null)
                    {
                        durationToEarnLabel.renderElement.SetIsVisible(false);
                    }
					if (!SCUtilities.IsDeviceIPad())
					{
						descLabel.renderElement.SetIsVisible(false);
					}
                    // The buy label reads Buy and the price stays visible even for a locked item.
                    // UpdateControls disables the button only while ShouldCheck is set.
                    buttonLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BUY"));
                    currencyIcon.SetIsVisible(true);
                    buttonPurchaseLabel.renderElement.SetIsVisible(true);
                }
                else
                {
                    // Copies of this item already in stock; a positive count turns the button into
                    // Place and hides the price.
                    int vaultCount = SCGameStateManager.Instance.GetCountInStock((int)entity.GetEntityID());
                    if (descriptionLabel != null)
                    {
                        descriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetDescription()));
                    }
                    // An unlocked item always shows the count one of one.
                    countLabel.SetText(CUtilities.CStringWithFormat("%d/%d", 1, 1));
                    topVolumeElement.SetIsVisible(false);
                    topStorageElement.SetIsVisible(false);
                    if (unlockInfoLabel != null)
                    {
                        unlockInfoLabel.renderElement.SetIsVisible(false);
                    }
                    if (topInfoClickArea != null)
                    {
                        topInfoClickArea.SetIsVisible(true);
                    }
                    if (volumeLabel != null)
                    {
                        volumeLabel.renderElement.SetIsVisible(true);
                    }
                    if (storageLabel != null)
                    {
                        storageLabel.renderElement.SetIsVisible(true);
                    }
                    if (volumeContainer != null)
                    {
                        volumeContainer.SetIsVisible(true);
                    }
                    if (storageContainer != null)
                    {
                        storageContainer.SetIsVisible(true);
                    }
                    if (volumeLabel != null)
                    {
                        // The volume label shows the entity's decor points, and the storage label
                        // shows how many copies are in stock.
                        volumeLabel.SetText(CUtilities.CStringWithFormat("%d", entity.GetDecorPoint()));
                    }
                    if (storageLabel != null)
                    {
                        storageLabel.SetText(CUtilities.CStringWithFormat("%d", vaultCount));
                    }

                    // Special decor also shows how many items are earned per duration, and the
                    // volume and storage blocks keep their original frames.
                    if (SCGameEntityManager.Instance.IsSpecialDecorativeEntity(entity.GetEntityID()))
                    {
                        if (durationToEarnContainer != null)
                        {
                            durationToEarnContainer.SetIsVisible(true);
                        }
                        if (durationToEarnLabel != null)
                        {
                            durationToEarnLabel.renderElement.SetIsVisible(true);
                            // The label is the quantity earned, a slash, then the short time
                            // string for the earning duration. Example: 3 items over an hour read
                            // as 3, a slash, and that hour in short form.
                            durationToEarnLabel.SetText(CUtilities.CStringWithFormat("%d/%s", entity.GetQtyOfItemEarned(), SCUtilities.GetShortStringForTime(entity.GetDuraToEarnItem())));
                        }

                        if (volumeContainer != null)
                        {
                            volumeContainer.SetFrame(volumeContainer.GetOriginalFrame());
                        }
                        if (storageContainer != null)
                        {
                            storageContainer.SetFrame(storageContainer.GetOriginalFrame());
                        }
                        if (volumeLabel != null)
                        {
                            volumeLabel.renderElement.SetFrame(volumeLabel.renderElement.GetOriginalFrame());
                        }
                        if (storageLabel != null)
                        {
                            storageLabel.renderElement.SetFrame(storageLabel.renderElement.GetOriginalFrame());
                        }
                    }
                    else
                    {
                        // Without the duration block, volume and storage each shift by their icon
                        // width / 1.6, volume to the right and storage to the left. Each label
                        // keeps its original offset from its icon. Example: an 80-wide volume icon
                        // at x 100 moves to x 150. Frames always start from the original, so
                        // repeated calls do not drift.
                        if (volumeContainer != null && volumeLabel != null)
                        {
                            CRect volumeRect = volumeContainer.GetOriginalFrame();
                            CRect volumeLabelRect = volumeLabel.renderElement.GetOriginalFrame();
                            // Each label's gap from its icon is measured on the original frames
                            // before either of them moves, so the label follows its icon exactly.
                            double oldDiff = volumeLabelRect.origin.x - volumeRect.origin.x;
                            volumeRect.origin.x += volumeRect.size.width / 1.6f;
                            volumeContainer.SetFrame(volumeRect);
                            volumeLabelRect.origin.x = volumeRect.origin.x + (float)oldDiff;
                            volumeLabel.renderElement.SetFrame(volumeLabelRect);
                        }

                        if (storageContainer != null && storageLabel != null)
                        {
                            CRect storageRect = storageContainer.GetOriginalFrame();
                            CRect storageLabelRect = storageLabel.renderElement.GetOriginalFrame();
                            double oldDiff = storageLabelRect.origin.x - storageRect.origin.x;
                            storageRect.origin.x -= storageRect.size.width / 1.6f;
                            storageContainer.SetFrame(storageRect);
                            storageLabelRect.origin.x = storageRect.origin.x + (float)oldDiff;
                            storageLabel.renderElement.SetFrame(storageLabelRect);
                        }

                        if (durationToEarnContainer != null)
                        {
                            durationToEarnContainer.SetIsVisible(false);
                        }
                        if (durationToEarnLabel != null)
                        {
                            durationToEarnLabel.renderElement.SetIsVisible(false);
                        }
                    }

                    // Buy, the currency icon and the price are shown again here because an earlier
                    // locked or stocked item may have hidden them.
                    buttonLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BUY"));
                    currencyIcon.SetIsVisible(true);
                    buttonPurchaseLabel.renderElement.SetIsVisible(true);
                    descLabel.renderElement.SetIsVisible(true);
                    if (vaultCount > 0)
                    {
                        currencyIcon.SetIsVisible(false);
						buttonPurchaseLabel.renderElement.SetIsVisible(false);
                        buttonLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PLACE"));
                    }
                }
                // The name is set for every item, locked or not. On devices that are not iPads, a
                // locked item's name is set but stays hidden.
                descLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetEntityName()));
                // The icon's graphics are cleared before one of three is set. With no positive
                // price in any currency, it is left without graphics and realPrice stays 0.
                currencyIcon.ClearGraphics();
                int coinPrice = entity.GetPriceCoins();
                int cashPrice = entity.GetPriceCash();
                int hatPrice = entity.GetChefHatsRequired();
                // The first positive price among coins, cash and hats, in that order, decides both
                // the shown price and the currency icon. SortCoverFlowItems only keeps items with
                // at least one of the three nonzero.
                int realPrice = 0;
                if (coinPrice > 0)
                {
                    realPrice = coinPrice;
                    List<string> iconTexturePath = new List<string>();
                    iconTexturePath.Add("assets/images/ui_graphics/common/coin_holder.png");
                    currencyIcon.SetGraphics(iconTexturePath);
                    buttonPurchaseLabel.SetText(coinPrice.ToString());
                }
                else if (cashPrice > 0)
                {
                    realPrice = cashPrice;
                    List<string> iconTexturePath = new List<string>();
                    iconTexturePath.Add("assets/images/ui_graphics/common/cash_holder.png");
                    currencyIcon.SetGraphics(iconTexturePath);
                    buttonPurchaseLabel.SetText(cashPrice.ToString());
                }
                else if (hatPrice > 0)
                {
                    realPrice = hatPrice;
                    List<string> iconTexturePath = new List<string>();
                    iconTexturePath.Add("assets/images/ui_graphics/common/chef_hat_holder.png");
                    currencyIcon.SetGraphics(iconTexturePath);
                    buttonPurchaseLabel.SetText(hatPrice.ToString());
                }

                Neuron.CControlElement buttonControl = mBottomElement.ChildWithTag<CControlElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton, true);
                buttonControl.SetIsActive(true);

                // The sale block is shown only for items that can be bought; for wall and floor
                // base types that means CanPurchase must pass.
                bool canPurchase = true;
                if (ShouldCheckToPurchase(entity))
                {
                    if (!CanPurchase(entity))
                    {
                        canPurchase = false;
                    }
                }

                // The sale block needs both an offer on this entity id and an item that passes the
                // placement check.
                if (SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)entity.GetEntityID()) && canPurchase)
                {
                    Neuron.CRenderElement mSaleMainContainer = mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneSaleLabel);
                    mSaleMainContainer.SetIsVisible(true);

                    Neuron.CTextImageElement _cost = mSaleMainContainer.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneOriginalPriceValue, true);
                    _cost.SetText(CUtilities.CStringWithFormat("%d", realPrice));

                    int perc = SCSalesManager.Instance.GetOfferPercentForDecorativeWithId((int)entity.GetEntityID());
                    // Discounted price in integer arithmetic, truncated. Example: 250 at 30% gives
                    // 70 * 250 / 100 = 175, and 99 at 25% gives 7425 / 100 = 74. The product (100
                    // - perc) * realPrice must fit in an int.
                    int newPrice = (100 - perc) * realPrice / 100;
                    _cost = mSaleMainContainer.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneNewPriceValue, true);
                    _cost.SetText(CUtilities.CStringWithFormat("%d", newPrice));

                    CControlElement buttonControl2 = mSaleMainContainer.ChildWithTag<CControlElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyControl, true);
                    // The sale block's own buy control is activated here. UpdateControls turns it
                    // off again only for a wall or floor base item that has no region to replace.
                    buttonControl2.SetIsActive(true);

                    // Coin prices use one pair of price icons; cash and hat prices use the white
                    // pair.
                    if (coinPrice > 0)
                    {
                        mSaleMainContainer.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOriginalPriceIconLabel).SetIsVisible(true);
                        mSaleMainContainer.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneNewPriceIconLabel).SetIsVisible(true);

                        mSaleMainContainer.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOriginalPriceIconLabelWhite).SetIsVisible(false);
                        mSaleMainContainer.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneNewPriceIconLabelWhite).SetIsVisible(false);
                    }
                    else
                    {
                        mSaleMainContainer.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOriginalPriceIconLabel).SetIsVisible(false);
                        mSaleMainContainer.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneNewPriceIconLabel).SetIsVisible(false);

                        mSaleMainContainer.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOriginalPriceIconLabelWhite).SetIsVisible(true);
                        mSaleMainContainer.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneNewPriceIconLabelWhite).SetIsVisible(true);
                    }

                    // While on sale, the regular buy row is hidden and the sale container's own
                    // control buys instead; HandleButtonAction routes both to BuyButtonTapped.
                    ShowNormalBuyControl(false);
                    ShowDiscountPanel(true);
                    Neuron.CTextImageElement percentLabel = mTopElement.ChildWithTag<Neuron.CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesScenePercent, true);
                    percentLabel.SetText(CUtilities.CStringWithFormat("%d%", perc));
                }
                else
                {
                    // Without a sale, the sale block and the discount badge are hidden and the
                    // normal buy row is shown again.
                    mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneSaleLabel).SetIsVisible(false);
                    ShowNormalBuyControl(true);
                    ShowDiscountPanel(false);
                }

                SCUtilityItem inUtilityItem = (SCUtilityItem)entity;
                // Special event items are placed, never bought. Once a game object with this
                // entity id exists, the button is hidden altogether.
                if (inUtilityItem.IsSpecialEventItem())
                {
                    currencyIcon.SetIsVisible(false);
                    buttonPurchaseLabel.renderElement.SetIsVisible(false);
                    buttonLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PLACE"));

                    // Once a game object of this entity id exists, the buy button and its label
                    // are hidden even though the rest of the panel is filled. Nothing here shows
                    // them again; only a later UpdateDescription for another item re-shows the row
                    // through ShowNormalBuyControl.
                    List<SCGameObject> specialDecorGOs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(inUtilityItem.GetEntityID());
                    if (specialDecorGOs.Count > 0)
                    {
                        mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton).SetIsVisible(false);
                        buttonLabel.renderElement.SetIsVisible(false);
                    }
                }
            }
            else
            {
                // With an empty list the texts are cleared and the buy button is deactivated.
                Neuron.CTextImageElement descriptionLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneDescriptionLabel, true);
                if (descriptionLabel != null)
                {
                    descriptionLabel.SetText(string.Empty);
                }
                Neuron.CTextImageElement descLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneName, true);
                descLabel.SetText(string.Empty);
                Neuron.CTextImageElement buttonPurchaseLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonCashCost, true);
                buttonPurchaseLabel.SetText("1");
                Neuron.CTextImageElement countLabel = mTopElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneCounts, true);
                countLabel.SetText("11");

                Neuron.CControlElement buttonControl = mBottomElement.ChildWithTag<CControlElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton, true);
                buttonControl.SetIsActive(false);
            }
        }

        /// <summary>
        /// Shows or hides the three parts of the discount badge together: the background, the
        /// percent label and the off label.
        /// </summary>
        public void ShowDiscountPanel(bool inState)
        {
            Neuron.CRenderElement mTopElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
            mTopElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOffBg).SetIsVisible(inState);
            mTopElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesScenePercent).SetIsVisible(inState);
            mTopElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOff).SetIsVisible(inState);
        }

        /// <summary>
        /// Shows or hides the normal buy row: the button, its label, the price and the currency
        /// icon. UpdateDescription hides it while the selected item is on sale and shows it again
        /// otherwise.
        /// </summary>
        public void ShowNormalBuyControl(bool inState)
        {
            Neuron.CRenderElement mBottomElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBottom);
            mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton).SetIsVisible(inState);
            mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonLabel).SetIsVisible(inState);
            mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonCashCost).SetIsVisible(inState);
            mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonCurrencyIcon).SetIsVisible(inState);
        }

        /// <summary>
        /// Alternates two sparkle children. It hides the one at mSparkleIndex, flips the index (0
        /// to 1, 1 to 0) and plays the animation on the other. The animation's end callback is this
        /// method, so the chain runs until the time panel becomes invisible.
        /// </summary>
        public void UpdateSparkleAnimation(System.Object inObject)
        {
            // The chain stops as soon as this element is missing or hidden. UpdateTime hides the
            // same element when the sale runs out, so no more sparkles are scheduled after that.
            Neuron.CRenderElement mSparkleAnimationElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesScene_PackTimeElement);
            if (mSparkleAnimationElement != null && mSparkleAnimationElement.IsVisible())
            {
                // The sparkle tags are BGSparkleAnimation1 plus 0 or 1, so the two tags must have
                // consecutive values.
                Neuron.CRenderElement element1 = mSparkleAnimationElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesScene_PackTimeElement_BGSparkleAnimation1 + mSparkleIndex);
                element1.SetIsVisible(false);
                // Example: with the index at 0, sparkle 1 is hidden, the index becomes 1 and
                // sparkle 2 animates. The next call hides sparkle 2 and animates sparkle 1.
                mSparkleIndex = (mSparkleIndex + 1) % 2;
                Neuron.CRenderElement element = mSparkleAnimationElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesScene_PackTimeElement_BGSparkleAnimation1 + mSparkleIndex);
                element.ClearGraphics();
                // The render scene comes from the dialog's parent game object. This method is
                // passed as the selector, so each finished sparkle starts the next one.
                CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(element, renderElement.GetParentElement().gameObject.GetComponent<Neuron.CRenderScene>(), "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, new AniamtionSelector(UpdateSparkleAnimation));
                anim.AlwaysPlay = true;
            }
        }

        /// <summary>
        /// Remaining sale time = offer start time + decor sale duration for the player's in-app
        /// segment - current game time. Example: start 1000, duration 3600 and now 4599.5 gives
        /// 0.5.
        /// </summary>
        public void UpdateTime()
        {
            Neuron.CTextImageElement salesTimeLabel = null;
            // Nothing happens when the time container is missing.
            Neuron.CRenderElement mPackTimeContainer = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesScene_PackTimeElement);
            if (mPackTimeContainer != null)
            {
                salesTimeLabel = mPackTimeContainer.ChildWithTag<Neuron.CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesScene_PackSaleTimeElement, true);

                // The decor sale duration depends on the player's in-app segment group, so the end
                // time is the shared offer start time plus a duration that can differ between
                // groups.
                double timeLeft = 0.0;
                timeLeft = SCUserDetailsManager.Instance.GetDecorativeOfferStartTime() + SCSaleInfoConfigManager.Instance.GetDecoDuraForSegment(SCGameConfigManager.Instance().GetInAppSegGroupId()) - SCGameTimeManager.Instance().GetCurrentTime();

                // The string is built before the expiry test, so the final update still writes the
                // short text for whatever small or negative value is left.
                string timeString = SCUtilities.GetShortStringForTime(timeLeft);
                // Under one second the sale counts as over. The scene is refreshed, all sale tags
                // are hidden, and the timer panel is hidden, which also ends the sparkle chain.
                if (timeLeft < 1)
                {
                    UpdateScene();
                    HideAllOfferTags();
                    mPackTimeContainer.SetIsVisible(false);
                }

                // The label is written only when its text changes.
                if (salesTimeLabel.GetText() != timeString)
                {
                    salesTimeLabel.SetText(timeString);
                }
            }
        }
        
        /// <summary>
        /// Enables or greys the buy button for the selected item. Locked items are disabled only
        /// while SCUserInterfaceManager.ShouldCheck is set; otherwise they go on to the checks
        /// below.
        /// </summary>
        public void UpdateControls()
        {
            Neuron.CRenderElement mBottomElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBottom);
            if (mCoverFlowItems.Count > 0)
            {
                // The same index rule as in UpdateDescription applies: it must lie inside a
                // non-empty list.
                SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
                Neuron.CTextImageElement buttonPurchaseLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonLabel, true);

                uint currLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                uint unlockLevel = SCGameStateManager.Instance.GetGameEntityUnlockLevel(entity);

                int starUnlockLevel = SCStarRatingConfigManager.Instance().GetUnlockStarLevel((int)entity.GetEntityID());
                int currentStarLevel = (int)SCUserDetailsManager.Instance.GetStarRating();
                // The same lock test as in UpdateDescription, using the same configured unlock
                // level.
                if ((starUnlockLevel == 0 && unlockLevel > currLevel) || starUnlockLevel > currentStarLevel)
                {
                    if (SCUserInterfaceManager.ShouldCheck)
                    {
                        Neuron.CControlElement buttonControl = mBottomElement.ChildWithTag<CControlElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton, true);
                        buttonControl.SetIsActive(false);
                        buttonPurchaseLabel.SetFgColor(SCDefaults.SC_UI_GREY_TEXT_FONT_COLOR);
                        // Returning here skips the placement check, so a locked item's sale
                        // control stays as UpdateDescription left it.
                        return;
                    }
                }

                // Wall and floor base items need a region that shows another item. When none does,
                // both the normal button and the sale control are disabled.
                if (ShouldCheckToPurchase(entity))
                {
                    if (CanPurchase(entity))
                    {
                        Neuron.CControlElement buttonControl = mBottomElement.ChildWithTag<CControlElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton, true);
                        buttonControl.SetIsActive(true);
                        // Reapplying the text config restores the label colour after an earlier
                        // grey.
                        SCTextConfigManager.Instance().ApplyConfigToTextElement(buttonPurchaseLabel, "deco_scene_buy");
                    }
                    else
                    {
                        Neuron.CControlElement buttonControl = mBottomElement.ChildWithTag<CControlElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton, true);
                        buttonControl.SetIsActive(false);
                        buttonPurchaseLabel.SetFgColor(SCDefaults.SC_UI_GREY_TEXT_FONT_COLOR);

                        Neuron.CRenderElement mSaleMainContainer = mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneSaleLabel);
                        Neuron.CControlElement saleControl = mSaleMainContainer.ChildWithTag<CControlElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyControl, true);
                        saleControl.SetIsActive(false);
                    }
                }
                else
                {
                    // Items outside the six base types are always enabled once the lock test has
                    // passed or been skipped, and their label style is restored.
                    Neuron.CControlElement buttonControl = mBottomElement.ChildWithTag<CControlElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton, true);
                    buttonControl.SetIsActive(true);
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(buttonPurchaseLabel, "deco_scene_buy");
                }
            }
        }

        // REFRESH
        public void RefreshDecorativeScene()
        {
            // Re-enables the buy button and resets its label style without checking lock or
            // placement; the next UpdateControls decides again.
            if (mCoverFlowItems.Count > 0)
            {
                Neuron.CRenderElement mBottomElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBottom);
                Neuron.CTextImageElement buttonPurchaseLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButtonLabel, true);
                Neuron.CControlElement buttonControl = mBottomElement.ChildWithTag<CControlElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton, true);
                buttonControl.SetIsActive(true);

                SCTextConfigManager.Instance().ApplyConfigToTextElement(buttonPurchaseLabel, "deco_scene_buy");
            }
        }

        /// <summary>
        /// Saves the view first, then cancels every delayed call scheduled for this object,
        /// including pending image loads. Only after that does the panel slide out and the dialog
        /// close.
        /// </summary>
        public void CloseDialog()
        {
            SaveCurrentState();
            CTimeManager.Instance().RemoveAllSelectorsForObject(this);

            // -1 slides the bottom panel down to its hidden position as the dialog closes.
            ShowSubBgAnimation(-1);
            dialogScene.CloseDialog();
        }

        /// <summary>
        /// Indexes mCoverFlowItems directly; UpdateDescription deactivates the buy button when the
        /// list is empty. Adds the item as a new game object and closes the dialog, which also
        /// saves the view.
        /// </summary>
        public void BuyButtonTapped()
        {
            SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
            SCUserInterfaceManager.Instance().AddNewGameObject(entity.GetEntityType(), entity.GetEntityID(), true);
            CloseDialog();
        }

        // CCOVERFLOWDELEGATE
        public void SelectedCoverFlowElementIndex(int inIndex)
        {
            // Moving to a different, locked item closes the info panel with animation. The lock
            // test matches UpdateDescription except that it reads the entity's own unlock level.
            if (mSelectedItemIndex != inIndex)
            {
                // inIndex must lie inside mCoverFlowItems for this lookup to work.
                SCGameEntity entity = mCoverFlowItems[inIndex];
                int starUnlockLevel = SCStarRatingConfigManager.Instance().GetUnlockStarLevel((int)entity.GetEntityID());
                if ((starUnlockLevel == 0 && entity.GetUnlockLevel() > SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()) ||
                    (starUnlockLevel) > SCUserDetailsManager.Instance.GetStarRating())
                {
                    if (GetInfoTabState())
                    {
                        SetInfoTabState(false, true);
                    }
                }
            }

            // The index is stored before UpdateScene so that both panels describe the new item.
            mSelectedItemIndex = inIndex;
            UpdateScene();
            // The discount badge is hidden even if UpdateScene has just shown it for an item on
            // sale. ReachedToIndex, which runs UpdateScene again, brings it back.
            ShowDiscountPanel(false);

            if (mCoverFlowItems.Count > 0)
            {
                // The selected item is marked visited.
                SCGameStateManager.Instance.MarkAsVisitedForUnlockedEnity(mCoverFlowItems[mSelectedItemIndex].GetEntityID());
            }
        }

        /// <summary>
        /// The discount badge is hidden while dragging and after release. It comes back only when
        /// UpdateDescription runs again, as it does from ReachedToIndex.
        /// </summary>
        public void CoverFlowTouchesMoved()
        {
            Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOffBg).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesScenePercent).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOff).SetIsVisible(false);
        }

        public void CoverFlowTouchesEnded()
        {
            Neuron.CRenderElement topElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOffBg).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesScenePercent).SetIsVisible(false);
            topElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneOff).SetIsVisible(false);
        }

        /// <summary>
        /// Refreshes both panels once the cover flow settles. inIndex is not read; the stored
        /// mSelectedItemIndex is used instead.
        /// </summary>
        public void ReachedToIndex(int inIndex)
        {
            UpdateScene();
        }

        // INFO TAB
        public bool GetInfoTabState()
        {
            // False when the top panel or the toggle is missing.
            bool state = false;
            Neuron.CRenderElement mTopElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
            if (mTopElement != null)
            {
                Neuron.COnOffControl topInfoButton = mTopElement.ChildWithTag<COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneInfoClickArea, true);
                if (topInfoButton != null)
                {
                    state = topInfoButton.GetState();
                }
            }
            return state;
        }

        /// <summary>
        /// Sets the info toggle. With animation, the bottom panel first slides to its hidden offset
        /// (original y minus its height). BottomPanelMoveUpAnimDidEnd then swaps the description
        /// while the panel is out of view and slides it back. Without animation the description is
        /// switched at once.
        /// </summary>
        public void SetInfoTabState(bool inState, bool shouldAnimate)
        {
            Neuron.CRenderElement mTopElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
            if (mTopElement != null)
            {
                Neuron.COnOffControl topInfoButton = mTopElement.ChildWithTag<COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneInfoClickArea, true);
                if (topInfoButton != null)
                {
                    // The toggle state changes at once, so GetInfoTabState reports the new state
                    // while the panel is still sliding.
                    topInfoButton.SetState(inState);
                    Neuron.CRenderElement mBottomElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBottom);
                    if (shouldAnimate && mBottomElement != null)
                    {
                        // Any running slide is removed, so the new one starts from wherever the
                        // panel has stopped.
                        mBottomElement.RemoveAllAnimations();
                        CRect originalFrame = mBottomElement.GetOriginalFrame();
                        float defaultDuration = SCDefaults.SC_BOTTOM_PANEL_ANIM_DURATION;
                        // The distance still to travel to the hidden position scales the duration,
                        // so an interrupted slide keeps the same speed. Example: height 200 with
                        // 50 left to go gives a quarter of SC_BOTTOM_PANEL_ANIM_DURATION.
                        float remainingHeight = mBottomElement.GetFrame().origin.y - (originalFrame.origin.y - originalFrame.size.height);
                        float duration = defaultDuration * (remainingHeight) / originalFrame.size.height;

                        // A duration of zero or less, when the panel is already at or past the
                        // target, is replaced by 0.01.
                        CMoveAnimation anim = new CMoveAnimation().Init((duration > 0) ? duration : 0.01f, CGeometry.CPointMake(originalFrame.origin.x, originalFrame.origin.y - originalFrame.size.height));
                        anim.SetEase(new CEaseCubicIn());
                        // The end handler runs on this object, and BottomPanelMoveUpAnimDidEnd
                        // receives the finished animation.
                        anim.SetHandlerTarget(this);
                        anim.SetAnimationDidEndSelector(new AniamtionHandler(BottomPanelMoveUpAnimDidEnd));
                        mBottomElement.AddAnimation(anim);
                    }
                    else
                    {
                        // Without animation, or without a bottom panel, the description follows
                        // the toggle at once; with no bottom panel, SetDescriptionPanelState finds
                        // nothing to change.
                        SetDescriptionPanelState(topInfoButton.GetState());
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the description label and its background together. Either one is skipped
        /// if it is missing.
        /// </summary>
        public void SetDescriptionPanelState(bool inState)
        {
            Neuron.CRenderElement mBottomElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBottom);
            if (mBottomElement != null)
            {
                Neuron.CTextImageElement descriptionLabel = mBottomElement.ChildWithTag<CTextImageElement>((int)SCDecorativeSceneTags.eSCDecorativesSceneDescriptionLabel, true);
                if (descriptionLabel != null)
                {
                    descriptionLabel.renderElement.SetIsVisible(inState);
                }
                Neuron.CRenderElement descriptionBg = mBottomElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneDescriptionBg);
                if (descriptionBg != null)
                {
                    descriptionBg.SetIsVisible(inState);
                }
            }
        }

        // BUTTONS
        public void HandleButtonAction(int inButtonTag)
        {
            // The buy button and the sale control both buy the selected item. Area buttons switch
            // the area, and sub-tab buttons change the remembered sub-tab of the current area
            // only.
            switch (inButtonTag)
            {
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneBuyButton:
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneBuyControl:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        BuyButtonTapped();
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneCloseButton:
                    {
                        // Close plays no tap sound, unlike the other buttons.
                        CloseDialog();
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneRestaurantTabButton:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneKitchenTabButton:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneBackyardTabButton:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabBackyard);
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneGardenTabButton:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWall:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        if (GetInfoTabState())
                        {
                            SetInfoTabState(false, true);
                        }

                        // Turns off the button of the sub-tab being left before the remembered
                        // value changes.
                        RestoreDecorativeSubTabs();
                        // In the backyard none of these branches match, so the tap only plays the
                        // sound and closes the info panel.
                        if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
                        {
                            mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
                        }
                        else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
                        {
                            mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
                        }
                        else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
                        {
                            mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWall;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
                        }
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloor:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        if (GetInfoTabState())
                        {
                            SetInfoTabState(false, true);
                        }

                        // Same sequence as the Wall button, with Floor as the new sub-tab.
                        RestoreDecorativeSubTabs();
                        if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
                        {
                            mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
                        }
                        else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
                        {
                            mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
                        }
                        else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
                        {
                            mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloor;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
                        }
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonWallDecor:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        if (GetInfoTabState())
                        {
                            SetInfoTabState(false, true);
                        }

                        // Same sequence as the Wall button, with WallDecor as the new sub-tab.
                        RestoreDecorativeSubTabs();
                        if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
                        {
                            mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
                        }
                        else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
                        {
                            mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
                        }
                        else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
                        {
                            mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabWallDecor;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
                        }
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneTabButtonFloorDecor:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        if (GetInfoTabState())
                        {
                            SetInfoTabState(false, true);
                        }

                        // Same sequence as the Wall button, with FloorDecor as the new sub-tab.
                        RestoreDecorativeSubTabs();
                        if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabRestaurant)
                        {
                            mRestaurantDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabRestaurant);
                        }
                        else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabKitchen)
                        {
                            mKitchenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabKitchen);
                        }
                        else if (mCurrentTab == SCDecorativeTabNames.eSCDecorativeTabGarden)
                        {
                            mGardenDecorativeSubTab = SCDecorativeSubTabs.eSCDecorativeSubTabFloorDecor;
                            SelectTabAndSlideCoverFlow(SCDecorativeTabNames.eSCDecorativeTabGarden);
                        }
                    }
                    break;
                case (int)SCDecorativeSceneTags.eSCDecorativesSceneInfoClickArea:
                    {
                        Neuron.CRenderElement mTopElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneTop);
                        if (mTopElement != null)
                        {
                            COnOffControl topInfoButton = mTopElement.ChildWithTag<COnOffControl>((int)SCDecorativeSceneTags.eSCDecorativesSceneInfoClickArea, true);
                            if (topInfoButton != null)
                            {
                                // The info area flips the toggle with animation.
                                SetInfoTabState(!topInfoButton.GetState(), true);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Slides the bottom panel between its shown position, mInitialPlaceForBottomElement, and
        /// its hidden one, which is that value minus its height. -1 hides it; any other value shows
        /// it. SetupScene must have recorded mInitialPlaceForBottomElement first.
        /// </summary>
        public void ShowSubBgAnimation(int inMoveDirection)
        {
            Neuron.CRenderElement mBottomElement = renderElement.ChildWithTag((int)SCDecorativeSceneTags.eSCDecorativesSceneBottom);
            // The current frame is read, so a call made during a slide continues from the panel's
            // present position.
            CRect frame = mBottomElement.GetFrame();

            mBottomElement.RemoveAllAnimations();
            CMoveAnimation animation = new CMoveAnimation();
            // Distance of the panel from its hidden position. Example: shown at 100, height 200,
            // current y 0 gives 100. Showing then moves to 0 + (200 - 100) = 100, and hiding moves
            // to 0 - 100 = -100.
            float currHeight = frame.origin.y - (mInitialPlaceForBottomElement - frame.size.height);
            float destY;
            if (inMoveDirection == -1)
            {
                // Hiding subtracts the whole distance to the hidden position.
                destY = frame.origin.y - currHeight;
            }
            else
            {
                // Showing adds whatever is left of the height. At the hidden position currHeight
                // is 0, so the panel moves by its full height.
                destY = frame.origin.y + (frame.size.height - currHeight);
            }
            // The duration is the fixed kUIBottomPanelMoveUpDownSpeed, whatever the distance.
            animation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(frame.origin.x, destY));
            mBottomElement.AddAnimation(animation);
        }

        /// <summary>
        /// Only the six base wall and floor types go through the placement check; all other decor
        /// counts as purchasable here.
        /// </summary>
        public bool ShouldCheckToPurchase(SCGameEntity inEntity)
        {
            bool checkFlag = false;
            // The subtype is a uint, compared against the enum values cast to int.
            uint inEntitySubType = inEntity.GetEntitySubType();
            if (inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWall ||
                inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWall ||
                inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeGardenWall ||
                inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloor ||
                inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloor ||
                inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloor)
            {
                checkFlag = true;
            }
            return checkFlag;
        }

        /// <summary>
        /// For wall and floor base types, buying is allowed only when at least one placement region
        /// currently shows an item other than this one, judged by the first visible object in that
        /// region. An empty region list, or every region already showing this item, gives false.
        /// All other types return true.
        /// </summary>
        public bool CanPurchase(SCGameEntity inEntity)
        {
            bool canPurchase = true;
            if (ShouldCheckToPurchase(inEntity))
            {
                // The cast requires every wall and floor base entity to be an SCTiledGameEntity.
                SCTiledGameEntity entity = (SCTiledGameEntity)inEntity;
                List<SCTileRegions> placementRegions = entity.GetPlacementRegions();

                // From here the result stays false until some region shows a different item.
                canPurchase = false;

                // The subtype is read again for each region, though it does not change between
                // passes.
                foreach (SCTileRegions region in placementRegions)
                {
                    uint inEntitySubType = inEntity.GetEntitySubType();
                    if (inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantWall)
                    {
                        // Only the first visible object in the region is checked.
                        List<int> gameObjectsInRegion = SCWallManager.Instance.GetVisibleBaseObjectListForGIDAndLayer((int)region);
                        // An empty region, or an object id that resolves to nothing, does not
                        // allow the purchase.
                        if (gameObjectsInRegion.Count > 0)
                        {
                            SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)gameObjectsInRegion[0]);
                            if (gameObject != null)
                            {
                                SCGameEntity gameEntity = gameObject.GetGameEntityRef();
                                if (gameEntity.GetEntityID() != inEntity.GetEntityID())
                                {
                                    canPurchase = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if (inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeKitchenWall)
                    {
                        // Kitchen walls use the wall manager's kitchen list, and garden walls
                        // further down use its garden list.
                        List<int> gameObjectsInRegion = SCWallManager.Instance.GetVisibleKitchenBaseObjectListForGIDAndLayer((int)region);
                        if (gameObjectsInRegion.Count > 0)
                        {
                            SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)gameObjectsInRegion[0]);
                            if (gameObject != null)
                            {
                                SCGameEntity gameEntity = gameObject.GetGameEntityRef();
                                if (gameEntity.GetEntityID() != inEntity.GetEntityID())
                                {
                                    canPurchase = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if (inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeRestaurantFloor)
                    {
                        // Floor lookups take the entity type and id rather than the region, so
                        // each pass of the loop gets the same list.
                        List<int> gameObjectsInRegion = SCFloorManager.Instance.GetVisibleBaseObjectListForGIDAndLayer(inEntity.GetEntityType(), inEntity.GetEntityID());
                        if (gameObjectsInRegion.Count > 0)
                        {
                            SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)gameObjectsInRegion[0]);
                            if (gameObject != null)
                            {
                                SCGameEntity gameEntity = gameObject.GetGameEntityRef();
                                if (gameEntity.GetEntityID() != inEntity.GetEntityID())
                                {
                                    canPurchase = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if (inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeKitchenFloor)
                    {
                        List<int> gameObjectsInRegion = SCFloorManager.Instance.GetVisibleKitchenBaseObjectListForGIDAndLayer(inEntity.GetEntityType(), inEntity.GetEntityID());
                        if (gameObjectsInRegion.Count > 0)
                        {
                            SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)gameObjectsInRegion[0]);
                            if (gameObject != null)
                            {
                                SCGameEntity gameEntity = gameObject.GetGameEntityRef();
                                if (gameEntity.GetEntityID() != inEntity.GetEntityID())
                                {
                                    canPurchase = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if (inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeGardenWall)
                    {
                        List<int> gameObjectsInRegion = SCWallManager.Instance.GetVisibleGardenBaseObjectListForGIDAndLayer((int)region);
                        if (gameObjectsInRegion.Count > 0)
                        {
                            SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)gameObjectsInRegion[0]);
                            if (gameObject != null)
                            {
                                SCGameEntity gameEntity = gameObject.GetGameEntityRef();
                                if (gameEntity.GetEntityID() != inEntity.GetEntityID())
                                {
                                    canPurchase = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if (inEntitySubType == (int)SCDecorativeTypes.eSCDecorativeTypeGardenFloor)
                    {
                        List<int> gameObjectsInRegion = SCFloorManager.Instance.GetVisibleGardenBaseObjectListForGIDAndLayer(inEntity.GetEntityType(), inEntity.GetEntityID());
                        if (gameObjectsInRegion.Count > 0)
                        {
                            SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)gameObjectsInRegion[0]);
                            if (gameObject != null)
                            {
                                SCGameEntity gameEntity = gameObject.GetGameEntityRef();
                                if (gameEntity.GetEntityID() != inEntity.GetEntityID())
                                {
                                    canPurchase = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // True for any type other than the six base types, or when the loop found a region
            // showing another item.
            return canPurchase;
        }

        public void WillStartToMoveToIndex(int inIndex)
        {
        }
    }
}
