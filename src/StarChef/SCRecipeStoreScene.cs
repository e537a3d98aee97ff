/*
 * Drives a recipe storage dialog. It sorts the player's cooked recipes into five category lists,
 * shows them as tabbed two-column grids through the CListElementDelegate callbacks, shows how full
 * the storage is as a count and a progress bar, and runs a capacity upgrade that costs two
 * collectible items, with cash covering any shortfall. A caller sets RecipeStorageGameObjectID and
 * then calls SetupScene, which loads the schemas, fills the ID lists, builds the five list
 * elements and the upgrade panel, refreshes the labels and picks a tab. Elements are looked up by
 * tag in the render tree rather than kept as references. The shared state is the five ID lists,
 * mCurrentTab and the storage object ID. The offered capacity, the collectible counts needed and
 * the cash price all come from the storage entity's first upgrade tier above its current capacity.
 */
using System.Collections.Generic;
using Neuron;
using UnityEngine;


namespace StarChef
{
    /// <summary>
    /// Awake reads SCDialogScene with GetComponent and uses it at once. This attribute makes Unity
    /// add that component whenever this one is added, so dialogScene is set. CRenderElement is not
    /// required the same way, so the GameObject must already carry one for renderElement to be
    /// usable.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCRecipeStoreScene : MonoBehaviour, CListElementDelegate
    {
        /// <summary>
        /// SetupScene looks up the element with this tag and strips its graphics so it draws as a
        /// clear color. When the tag is absent, that step is skipped.
        /// </summary>
        private const int TransparentViewTag = 10451;
        /// <summary>
        /// HandleButtonAction compares the incoming tag against these button constants. Each value
        /// must match the tag the loaded schema gives the matching button, or its case in the
        /// switch is never reached.
        /// </summary>
        private const int RecipeStoreCloseButtonTag = 5300;
        private const int RecipeStoreUpdateStorageButtonTag = 5312;
        private const int RecipeStoreToggleViewDownButtonTag = 5492;
        private const int RecipeStoreToggleViewUpButtonTag = 5493;
        private const int RecipeStoreUpgradeButtonTag = 10246;
        private const int RecipeStoreToggleViewUpButtonCollectiblesTextTag = 5494;
        private const int RecipeStoreToggleViewUpButtonCollectiblesImageViewTag = 114401;
        /// <summary>
        /// The five tab tags are compared in HandleButtonAction and also serve as the values stored
        /// in mCurrentTab. SelectTabWithItemsAsCurrent, SetCurrentTab and ShowSelectedList switch
        /// on the same constants, so a new tab needs a case in each of them.
        /// </summary>
        private const int RecipeAppetizersButtonTag = 9911;
        private const int RecipeMainCoursesButtonTag = 9912;
        private const int RecipeBeveragesButtonTag = 9913;
        private const int RecipeDessertsButtonTag = 9914;
        private const int RecipeExtrasButtonTag = 9915;
        /// <summary>
        /// SetupRecipeListData matches an entity's subtype against these five values to choose an
        /// ID list. The lists are keyed by subtype, not by tab position: dessert is 3 and drink is
        /// 4, while the tab order puts beverages before desserts.
        /// </summary>
        private const int SC_TYPE_APPETIZER = 1;
        private const int SC_TYPE_MAIN_DISH = 2;
        private const int SC_TYPE_DESSERT = 3;
        private const int SC_TYPE_DRINK = 4;
        private const int SC_TYPE_PARTIAL_PRODUCT = 5;
        /// <summary>
        /// GetListElementCount never reports fewer cells than this, so a short or empty category
        /// still fills a grid of this many slots.
        /// </summary>
        private const uint SC_STORAGE_RECIPE_LIST_DEFAULT_ITEMS = 8;
        /// <summary>
        /// ListElementItemOrder divides by this column count. The index math in the three
        /// GetListItem*AtIndex methods uses a literal 2 instead of this constant, so both must
        /// change together.
        /// </summary>
        private const uint SC_STORAGE_RECIPE_ITEM_GRID_X_BLOCKS = 2;
        /// <summary>
        /// This value is passed with the "Steam Table" string to SetBypassGlobalVariables just
        /// before the instant upgrade dialog opens.
        /// </summary>
        private const int SCUTILITY_STEAM_TABLE_NEW_NAME_INDEX = 8;

        /// <summary>
        /// renderElement is the root of this dialog's element tree, and most tag lookups in the
        /// class start from it. dialogScene supplies the parent scene, the touch handlers and the
        /// close and button forwarding.
        /// </summary>
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        /// <summary>
        /// Each list holds recipe entity IDs for one category, in the order the cooked-recipe
        /// dictionary enumerated them. SetupRecipeListData refills them. The delegate callbacks
        /// index into them by cell position, and GetCurrentStorageCapacity sums the stored counts
        /// behind them.
        /// </summary>
        private List<int> mRecipeAppetizerIDList;
        private List<int> mRecipeMainCourceIDList;
        private List<int> mRecipeBeverageIDList;
        private List<int> mRecipeDessertIDList;
        private List<int> mRecipePartialProductIDList;
        /// <summary>
        /// This is the game object ID of the storage being shown. It has only a setter, and every
        /// capacity, tier and collectible getter looks the object up by it on each call. It must be
        /// set before SetupScene, which reaches those getters.
        /// </summary>
        private uint mRecipeStorageGameObjectID;
        /// <summary>
        /// GetListItemNameAtIndex returns this name when a cell has no recipe behind it, and
        /// GetItemAtIndex compares against it to draw an empty slot.
        /// </summary>
        private string kRecipeStoreSceneDefaultItemName = string.Empty;
        /// <summary>
        /// mCurrentTab holds one of the five tab button tag constants and decides which tab is
        /// marked and which list is visible.
        /// </summary>
        private int mCurrentTab;

        #region Init
        /// <summary>
        /// The five lists are created here so that SetupRecipeListData can clear them and the
        /// delegate callbacks can read them before any data arrives. The dialog scene is also set
        /// to allow closing by a tap outside the dialog.
        /// </summary>
        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            mRecipeAppetizerIDList = new List<int>();
            mRecipeMainCourceIDList = new List<int>();
            mRecipeBeverageIDList = new List<int>();
            mRecipeDessertIDList = new List<int>();
            mRecipePartialProductIDList = new List<int>();
            // Appetizers are the tab until SetupScene picks the first tab that has items.
            mCurrentTab = RecipeAppetizersButtonTag;
            dialogScene.CanCloseDialogForOutsideTap = true;
        }

        /// <summary>
        /// This property is write-only. The stored ID is read only inside this class, by the
        /// getters that fetch the storage object.
        /// </summary>
        public uint RecipeStorageGameObjectID
        {
            set
            {
                mRecipeStorageGameObjectID = value;
            }
        }

        /// <summary>
        /// SetupScene builds the whole dialog in one pass. Every later refresh
        /// (UpdateRecipeStoreScene, UpdateList) assumes the content box, the five lists and, where
        /// the device allows, the upgrade panel that this method creates are already in the tree.
        /// </summary>
        public void SetupScene(bool inShouldAutomaticallyShowAllViews = false)
        {
            // The transparent background loses any graphics and is set to the clear color, so only
            // the elements drawn over it remain visible.
            CRenderElement tBackGround = renderElement.ChildWithTag(TransparentViewTag);
            if (tBackGround != null)
            {
                tBackGround.ClearGraphics();
                tBackGround.SetColor(SCDefaults.SC_CLEAR_COLOR);
            }

            CRenderElement tContentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
            if (tContentBox != null)
            {
                // This schema load creates the tagged children of the content box, such as the
                // capacity labels, tab buttons, progress bar and list container. Every later
                // ChildWithTag lookup inside the content box depends on it.
                SCSchemaManager.Instance.LoadSceneSchemaForElement(tContentBox, dialogScene.mParentScene, "main_ui/storage_top_scene", true);
                tContentBox.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                tContentBox.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                tContentBox.ClearGraphics();
                tContentBox.SetColor(SCDefaults.SC_CLEAR_COLOR);

                // The text config keys set each label's style before any text is written. The
                // capacity count text written here is replaced when UpdateRecipeStoreScene runs
                // later in this method.
                CTextImageElement tCapacity = tContentBox.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.RecipeStoreCapacityLabel, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tCapacity, "rec_str_capacity");

                CTextImageElement tCapacityCount = tContentBox.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.RecipeStoreCapacityCount, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tCapacityCount, "rec_str_capacity_val");
                tCapacityCount.SetText(GetCurrentStorageCapacityCount().ToString() + " / " + GetCurrentStorageCapacity().ToString());

                CTextImageElement tUpgradeLabel = tContentBox.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.RecipeStoreUpgradeLabel, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tUpgradeLabel, "rec_str_capacity_upgrd");

                // All ten normal and focus tab images are hidden here. No method in this class
                // shows them again, because tab selection is drawn through the COnOffControl state
                // and the tab image graphics index in ResetAllTabs and SetCurrentTab.
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.AppetizersTabNormalImage).SetIsVisible(false);
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.AppetizersTabFocusImage).SetIsVisible(false);
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.MainCourcesTabNormalImage).SetIsVisible(false);
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.MainCourcesTabFocusImage).SetIsVisible(false);
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.BeverageTabNormalImage).SetIsVisible(false);
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.BeverageTabFocusImage).SetIsVisible(false);
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.DessertTabNormalImage).SetIsVisible(false);
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.DessertTabFocusImage).SetIsVisible(false);
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.PartialProductTabNormalImage).SetIsVisible(false);
                tContentBox.ChildWithTag((int)SCUIConstants.TagID.PartialProductTabFocusImage).SetIsVisible(false);

            }

            // The order matters here. The lists are filled before anything reads them, the
            // progress bar starts at 0 before UpdateRecipeStoreScene sets its value, and the tab
            // is chosen before UpdateList draws it.
            SetupRecipeListData();
            SetupProgressBar();
            SetupRecipeItemScene();
            SetupSlotUpgradeStatusScene();

            // UpdateRecipeStoreScene runs before the tab is chosen. At the top tier it can call
            // UpgradeStorageMoveUp, which, when IsDeviceIPad is false, hides the panel, re-enables
            // the visible list and hides the main upgrade button.
            UpdateRecipeStoreScene();
            SelectTabWithItemsAsCurrent();
            UpdateList();

            // The upgrade panel opens automatically only when an upgrade is possible. The 0.3
            // second delay lets the scene finish building first.
            if (inShouldAutomaticallyShowAllViews && CanUpgradeStorageCapacity())
            {
                renderElement.PerformSelectorAfterDelay(new CSelector(UpgradeStorageMoveDown), 0.3f);
            }
        }

        /// <summary>
        /// The bar is made visible, reset to 0 and set to fill from bottom to top, with animated
        /// fill at a rate of 0.2. SetupScene calls this before UpdateRecipeStoreScene, so the real
        /// percentage is applied to a bar that starts empty.
        /// </summary>
        public void SetupProgressBar()
        {
            CRenderElement contentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
            CProgressElement progressBar = contentBox.ChildWithTag<CProgressElement>((int)SCUIConstants.TagID.SCUIProgressBarTag, true);
            progressBar.renderElement.SetIsVisible(true);
            progressBar.SetValue(0.0f);
            progressBar.SetProgressDirection(ProgressDirection.BottomToTop);
            progressBar.SetAnimatedFill(true);
            progressBar.SetAnimatedFillRate(0.2f);
        }

        /// <summary>
        /// Five horizontal CListElements are created here, each covering the whole item container
        /// and each using this class as its delegate. The container itself is cleared to a
        /// transparent color so it only hosts the lists.
        /// </summary>
        public void SetupRecipeItemScene()
        {
            CRenderElement tContentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);

            CRenderElement tItemsBG = tContentBox.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSceneItemListContainerImage);
            tItemsBG.ClearGraphics();
            tItemsBG.SetColor(SCDefaults.SC_CLEAR_COLOR);

            // The container frame is read once. Its size becomes each list's frame and also the
            // distance each list is slid after it is attached.
            CRect tBackFrame = tItemsBG.GetFrame();

            // Each list gets its own GameObject and is found again later only by its tag. The tags
            // must stay unique within the container so ChildWithTag returns the right list.
            CListElement tAppetizerElement = new GameObject().AddComponent<CListElement>();
            // The appetizer list draws from mRecipeAppetizerIDList because GetListElementCount and
            // the other callbacks match its tag. Both paddings are scaled with GetUIScaledX,
            // including the vertical one.
            tAppetizerElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
            tAppetizerElement.renderElement.SetFrame(CGeometry.CRectMake(0, 0, tBackFrame.size.width, tBackFrame.size.height), false);
            tAppetizerElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            tAppetizerElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2));
            tAppetizerElement.SetVerticalPadding((int)SCUtilities.GetUIScaledX(10));
            // The delegate and the tag are set before ReloadData runs. The callbacks here choose
            // an ID list by tag, so a list reloaded without its tag would fall into their default
            // cases and show the minimum number of empty cells.
            tAppetizerElement.SetDelegate(this);
            tAppetizerElement.renderElement.SetTag((int)SCUIConstants.TagID.SCUIRecipeStoreAppetizerListTag);
            tAppetizerElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
            // Each list is loaded before it is attached, then slid by one full container width.
            // All five lists share the same frame and are shown one at a time by ShowSelectedList.
            tAppetizerElement.ReloadData(false, 500.0f, false, 0.3f);
            tItemsBG.AddChild(tAppetizerElement.renderElement, false);
            tAppetizerElement.SlideBy((int)tBackFrame.size.width, 0);

            // The main course list follows the same setup and is paired by tag with
            // mRecipeMainCourceIDList.
            CListElement tMainCourceElement = new GameObject().AddComponent<CListElement>();
            tMainCourceElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
            tMainCourceElement.renderElement.SetFrame(CGeometry.CRectMake(0, 0, tBackFrame.size.width, tBackFrame.size.height), false);
            tMainCourceElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            tMainCourceElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2));
            tMainCourceElement.SetVerticalPadding((int)SCUtilities.GetUIScaledX(10));
            tMainCourceElement.SetDelegate(this);
            tMainCourceElement.renderElement.SetTag((int)SCUIConstants.TagID.SCUIRecipeStoreMainCourceListTag);
            tMainCourceElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
            tMainCourceElement.ReloadData(false, 500.0f, false, 0.3f);
            tItemsBG.AddChild(tMainCourceElement.renderElement, false);
            tMainCourceElement.SlideBy((int)tBackFrame.size.width, 0);

            // The beverage list is paired by tag with mRecipeBeverageIDList, which holds the drink
            // subtype.
            CListElement tBeverageElement = new GameObject().AddComponent<CListElement>();
            tBeverageElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
            tBeverageElement.renderElement.SetFrame(CGeometry.CRectMake(0, 0, tBackFrame.size.width, tBackFrame.size.height), false);
            tBeverageElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            tBeverageElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2));
            tBeverageElement.SetVerticalPadding((int)SCUtilities.GetUIScaledX(10));
            tBeverageElement.SetDelegate(this);
            tBeverageElement.renderElement.SetTag((int)SCUIConstants.TagID.SCUIRecipeStoreBeverageListTag);
            tBeverageElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
            tBeverageElement.ReloadData(false, 500.0f, false, 0.3f);
            tItemsBG.AddChild(tBeverageElement.renderElement, false);
            tBeverageElement.SlideBy((int)tBackFrame.size.width, 0);

            // This list is tagged as the dessert list and is paired with mRecipeDessertIDList in
            // every delegate callback.
            CListElement tDesertElement = new GameObject().AddComponent<CListElement>();
            tDesertElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
            tDesertElement.renderElement.SetFrame(CGeometry.CRectMake(0, 0, tBackFrame.size.width, tBackFrame.size.height), false);
            tDesertElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            tDesertElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2));
            tDesertElement.SetVerticalPadding((int)SCUtilities.GetUIScaledX(10));
            tDesertElement.SetDelegate(this);
            tDesertElement.renderElement.SetTag((int)SCUIConstants.TagID.SCUIRecipeStoreDesertListTag);
            tDesertElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
            tDesertElement.ReloadData(false, 500.0f, false, 0.3f);
            tItemsBG.AddChild(tDesertElement.renderElement, false);
            tDesertElement.SlideBy((int)tBackFrame.size.width, 0);

            // The partial product list is the one shown by the Extras tab button, and it is paired
            // with mRecipePartialProductIDList.
            CListElement tPartialProductElement = new GameObject().AddComponent<CListElement>();
            tPartialProductElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
            tPartialProductElement.renderElement.SetFrame(CGeometry.CRectMake(0, 0, tBackFrame.size.width, tBackFrame.size.height), false);
            tPartialProductElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            tPartialProductElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2));
            tPartialProductElement.SetVerticalPadding((int)SCUtilities.GetUIScaledX(10));
            tPartialProductElement.SetDelegate(this);
            tPartialProductElement.renderElement.SetTag((int)SCUIConstants.TagID.SCUIRecipeStorePartialProductListTag);
            tPartialProductElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
            tPartialProductElement.ReloadData(false, 500.0f, false, 0.3f);
            tItemsBG.AddChild(tPartialProductElement.renderElement, false);
            tPartialProductElement.SlideBy((int)tBackFrame.size.width, 0);
        }

        /// <summary>
        /// Builds the storage upgrade panel and fills it with the two collectible images, the have
        /// and need counts, and the current and new capacity labels. When IsDeviceIPad is true, the
        /// panel stays visible, is shifted up and drawn behind other content, and its details are
        /// hidden until UpgradeStorageMoveDown. Otherwise it is a hidden full-size overlay that
        /// UpgradeStorageMoveDown and UpgradeStorageMoveUp show and hide.
        /// </summary>
        public void SetupSlotUpgradeStatusScene()
        {
            CRenderElement slotUpgradeStatusView = renderElement.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSlotUpgradeStatusViewTag);
            // The panel is built here only on non-iPad devices. On iPad, a panel that is not
            // already in the hierarchy is never created, and every later lookup of it finds null
            // and does nothing.
            if (slotUpgradeStatusView == null && !SCUtilities.IsDeviceIPad())
            {
                slotUpgradeStatusView = new GameObject().AddComponent<CRenderElement>();
                slotUpgradeStatusView.SetTag((int)SCUIConstants.TagID.RecipeStoreSlotUpgradeStatusViewTag);
                slotUpgradeStatusView.ClearGraphics();
                slotUpgradeStatusView.SetColor(SCDefaults.SC_CLEAR_COLOR);
                slotUpgradeStatusView.SetFrame(CGeometry.CRectMake(0.0f, 0.0f, renderElement.GetFrame().size.width, renderElement.GetFrame().size.height), false);
                renderElement.AddChild(slotUpgradeStatusView, false);
                slotUpgradeStatusView.SetIsVisible(false);
            }

            if (slotUpgradeStatusView != null)
            {
                // The panel's schema is loaded into the user interface scene's render scene, not
                // the dialog's parent scene used for the content box.
                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                SCSchemaManager.Instance.LoadSceneSchemaForElement(slotUpgradeStatusView, uiScene.renderScene, "main_ui/storage_slot_upgrade_status", true);
                // The panel's children are hooked to the dialog scene's touch handlers, so its
                // buttons take the same touch route as the rest of the dialog.
                slotUpgradeStatusView.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                // On iPad the panel stays visible and slides to show or hide its details.
                // Elsewhere it starts hidden and is toggled whole by UpgradeStorageMoveDown and
                // UpgradeStorageMoveUp.
                slotUpgradeStatusView.SetIsVisible(SCUtilities.IsDeviceIPad());
                // The frame is captured after the schema load, because the iPad offset below is
                // measured from the position the schema set.
                CRect preFrameSizeRect = slotUpgradeStatusView.GetFrame();
                slotUpgradeStatusView.SetColor(SCDefaults.SC_CLEAR_COLOR);

                if (!SCUtilities.IsDeviceIPad())
                {
                    // Off iPad, the panel is a full-size overlay with its own backdrop. It is
                    // raised in sorting order so it draws above the lists.
                    SCUserInterfaceManager.Instance().AddTransparentBG(slotUpgradeStatusView);
                    slotUpgradeStatusView.BringToFront();
                    slotUpgradeStatusView.UpdateSortingLayer(renderElement.SortingLayer, true);
                    slotUpgradeStatusView.UpdateSortingOrder(3, true);
                }

                // The container image is made visible. When IsDeviceIPad is true, its height sets
                // the distance the panel slides, both for the start offset below and for the two
                // move methods.
                CRenderElement containerImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStorageUpgradeStatusViewImageTag);
                containerImage.SetIsVisible(true);
                if (SCUtilities.IsDeviceIPad())
                {
                    CRect upgradeDescFrame = containerImage.GetFrame();
                    // On iPad the panel starts shifted up by the container image height minus 10.
                    // UpgradeStorageMoveDown moves it down by the same amount and
                    // UpgradeStorageMoveUp moves it back, so the two moves cancel out.
                    slotUpgradeStatusView.SetFrame(CGeometry.CRectMake(preFrameSizeRect.origin.x, preFrameSizeRect.origin.y - upgradeDescFrame.size.height + 10.0f, preFrameSizeRect.size.width, preFrameSizeRect.size.height), false);
                }

                // The panel starts collapsed: the down toggle is shown and the up toggle is
                // hidden. UpgradeStorageMoveDown and UpgradeStorageMoveUp swap these two.
                CRenderElement tUpgradeButton = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewDownButtonTag);
                if (tUpgradeButton != null)
                {
                    tUpgradeButton.SetIsVisible(true);
                }

                CTextImageElement tUpgradeButtonLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewDownButtonLabelTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tUpgradeButtonLabel, "rec_str_upgrade");

                CRenderElement tUpgradeButtonCQ = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewUpButtonTag);
                if (tUpgradeButtonCQ != null)
                {
                    tUpgradeButtonCQ.SetIsVisible(false);
                }

                // The two tick mark images are fetched here only so the IsDeviceIPad branch can
                // hide them. Their later visibility comes from ShowCollectible1TickMark and
                // ShowCollectible2TickMark.
                CRenderElement tCollectibleItemQtyImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1TickMarkImageTag);
                CRenderElement tCollectible2TickMarkImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2TickMarkImageTag);
                // The have count and the need count are separate labels. For example, holding 3 of
                // the first collectible when 5 are needed shows "3" next to " /5".
                CTextImageElement tCollectibleItemQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1QuantityLabelTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tCollectibleItemQty, "rec_str_col_qty");
                tCollectibleItemQty.SetText(GetCountOfCollectible1UserHave().ToString());

                CTextImageElement tCollectibleItemNeededQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1QuantityNeededLabelTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tCollectibleItemNeededQty, "rec_str_col_qty_need");
                tCollectibleItemNeededQty.SetText(" /" + GetCountOfCollectible1UserNeed().ToString());

                CTextImageElement tCollectible2ItemQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2QuantityLabelTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tCollectible2ItemQty, "rec_str_col_qty");
                tCollectible2ItemQty.SetText(GetCountOfCollectible2UserHave().ToString());

                CTextImageElement tCollectible2ItemNeededQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2QuantityNeededLabelTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tCollectible2ItemNeededQty, "rec_str_col_qty_need");
                tCollectible2ItemNeededQty.SetText(" /" + GetCountOfCollectible2UserNeed().ToString());

                CTextImageElement tCollectibleItemQtyImageLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItemQuantityImageLabelTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tCollectibleItemQtyImageLabel, "rec_str_need_col");

                CTextImageElement tCurrentCapicityLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleSlotUpgradeStatusCurrentCapacityLabelTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tCurrentCapicityLabel, "rec_str_upg_capacity");

                CTextImageElement tUpgradeCapicityLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleSlotUpgradeStatusUpgradeCapacityLabelTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(tUpgradeCapicityLabel, "rec_str_upg_count");


                // Each image path is built from the entity's type and subtype folder plus a "/"
                // and its image name at index 0. GetCollectible1ItemType and
                // GetCollectible2ItemType read index 0 and index 1 of the storage entity's
                // required item list.
                CRenderElement tCollectible1ItemImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleCollectibles1ItemImageTag);
                tCollectible1ItemImage.ClearGraphics();
                // The same entity variable is reused for collectible 2 below, which makes each
                // image path depend on the item type fetched just before it.
                SCGameEntity tCollectible1GameEntity = SCGameEntityManager.Instance.GetGameEntity(GetCollectible1ItemType());
                string tImagePath = SCGameEntityManager.Instance.GetImagePath(tCollectible1GameEntity.GetEntityType(), (int)tCollectible1GameEntity.GetEntitySubType());
                List<string> tGraphics = new List<string> { tImagePath + "/" + tCollectible1GameEntity.GetImageName(0) };
                tCollectible1ItemImage.SetGraphics(tGraphics);

                CRenderElement tCollectible2ItemImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleCollectibles2ItemImageTag);
                tCollectible2ItemImage.ClearGraphics();
                tCollectible1GameEntity = SCGameEntityManager.Instance.GetGameEntity(GetCollectible2ItemType());
                tImagePath = SCGameEntityManager.Instance.GetImagePath(tCollectible1GameEntity.GetEntityType(), (int)tCollectible1GameEntity.GetEntitySubType());
                List<string> tGraphics2 = new List<string> { tImagePath + "/" + tCollectible1GameEntity.GetImageName(0) };
                tCollectible2ItemImage.SetGraphics(tGraphics2);

                // The update storage button is fetched here only to hide it when IsDeviceIPad is
                // true. UpgradeStorageMoveDown shows it again.
                CControlElement tUpgradeButtonElement = slotUpgradeStatusView.ChildWithTag<CControlElement>((int)SCUIConstants.TagID.SCUIRecipeStoreUpdateStorageButtonTag, true);

                // On iPad, the detail elements start hidden and are revealed by
                // UpgradeStorageMoveDown. Elsewhere they stay visible because the whole panel is
                // hidden instead.
                if (SCUtilities.IsDeviceIPad())
                {
                    // When IsDeviceIPad is true, the upgrade label holds only the new capacity
                    // number, such as "40". UpdateRecipeStoreScene keeps the same split.
                    tUpgradeCapicityLabel.SetText(GetNewStorageCapacity().ToString());
                    tCollectibleItemQtyImage.SetIsVisible(false);
                    tCollectible2TickMarkImage.SetIsVisible(false);
                    tCollectibleItemQty.renderElement.SetIsVisible(false);
                    tCollectibleItemNeededQty.renderElement.SetIsVisible(false);
                    tCollectible2ItemQty.renderElement.SetIsVisible(false);
                    tCollectible2ItemNeededQty.renderElement.SetIsVisible(false);
                    tCollectibleItemQtyImageLabel.renderElement.SetIsVisible(false);
                    tCurrentCapicityLabel.renderElement.SetIsVisible(false);
                    tUpgradeCapicityLabel.renderElement.SetIsVisible(false);
                    tCollectible1ItemImage.SetIsVisible(false);
                    tCollectible2ItemImage.SetIsVisible(false);
                    tUpgradeButtonElement.renderElement.SetIsVisible(false);

                    // On iPad the panel is dropped two places in z order, so it draws behind the
                    // content it slides under.
                    slotUpgradeStatusView.SetZOrder(slotUpgradeStatusView.GetZorder() - 2);
                }
                else
                {
                    string tUpgradeCapicityStr = CLocalizationManager.Instance().GetLocalizedStringForKey("UPGRADE_CAPACITY_N");
                    // Off iPad, the new capacity is inserted into the localized format string
                    // rather than shown as a bare number.
                    tUpgradeCapicityLabel.SetText(CUtilities.CStringWithFormat(tUpgradeCapicityStr, new object[]{GetNewStorageCapacity()}));
                }

                // This label shows GetCurrentStorageCapacity, which is the sum of stored recipe
                // counts, not the storage object's capacity setting. It and the next label are
                // optional in the schema and are skipped when absent.
                CTextImageElement tCapicityLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleSlotUpgradeStatusCurrentCapacityCountLabelTag, true);
                if (tCapicityLabel != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(tCapicityLabel, "rec_str_upg_count_curr");
                    tCapicityLabel.SetText(GetCurrentStorageCapacity().ToString());
                }

                // This label shows the capacity of the next tier, using the same text config key
                // as the current count label above.
                CTextImageElement tUpgradeCapicityCountLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleSlotUpgradeStatusUpgradeCapacityCountLabelTag, true);
                if (tUpgradeCapicityCountLabel != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(tUpgradeCapicityCountLabel, "rec_str_upg_count_curr");
                    tUpgradeCapicityCountLabel.SetText(GetNewStorageCapacity().ToString());
                }

                CTextImageElement tButtonsLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreUpdateStorageLabelTag, true);
                if (tButtonsLabel != null)
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(tButtonsLabel, "rec_str_upg");
                }

                // The tutorial arrow is optional. When its container exists, the arrow animation
                // is loaded from the common UI graphics folder into it.
                CRenderElement tutorialArrowContainer = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreTutorialArrowContainerTag);
                if (tutorialArrowContainer != null)
                {
                    CAnimatorHelper animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(tutorialArrowContainer, uiScene.renderScene, "ui/tutorial_arrow_anim", string.Empty, "assets/images/ui_graphics/common", true, 0, null);
                    // AlwaysPlay keeps the arrow animating for as long as the panel exists.
                    animationHelper.AlwaysPlay = true;
                    CPoint tArrowContainerScale = tutorialArrowContainer.GetScaleValue();
                    // The arrow animation is loaded first and then shown at half scale, nudged 10
                    // units right and down from its schema position.
                    tutorialArrowContainer.SetScaleValue(CGeometry.CPointMake((tArrowContainerScale.x / 2), (tArrowContainerScale.y / 2)));
                    CRect arrowFrame = tutorialArrowContainer.GetFrame();
                    tutorialArrowContainer.SetFrame(CGeometry.CRectMake(arrowFrame.origin.x + 10.0f, arrowFrame.origin.y + 10.0f, arrowFrame.size.width, arrowFrame.size.height), false);
                }
            }
        }

        #endregion

        #region Updates
        /// <summary>
        /// Refreshes everything that depends on game state: collectible counts, tick marks and
        /// colors, the capacity text, the upgrade label and the progress bar. SetupScene calls it,
        /// and so does each purchase and upgrade path, and every value is re-read from the storage
        /// object and the user details at call time.
        /// </summary>
        public void UpdateRecipeStoreScene()
        {
            // The content box is used without a null check further down, so this method needs
            // SetupScene's schema load to have run. The panel, by contrast, may be absent when
            // IsDeviceIPad is true and none was created.
            CRenderElement tContentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
            CRenderElement slotUpgradeStatusView = renderElement.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSlotUpgradeStatusViewTag);

            // Collectible counts and tick marks are refreshed only while an upgrade is possible.
            // At the top tier the panel is closed instead.
            if (CanUpgradeStorageCapacity())
            {
                if (slotUpgradeStatusView != null)
                {
                    // The four labels are rewritten with fresh counts. After a purchase, this is
                    // what brings the "have" figure up to the "need" figure on screen.
                    CTextImageElement tCollectibleItemQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1QuantityLabelTag, true);
                    tCollectibleItemQty.SetText(GetCountOfCollectible1UserHave().ToString());

                    CTextImageElement tCollectibleItemNeededQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1QuantityNeededLabelTag, true);
                    tCollectibleItemNeededQty.SetText(" /" + GetCountOfCollectible1UserNeed().ToString());

                    CTextImageElement tCollectibleItemQty2 = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2QuantityLabelTag, true);
                    tCollectibleItemQty2.SetText(GetCountOfCollectible2UserHave().ToString());

                    CTextImageElement tCollectibleItemNeededQty2 = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2QuantityNeededLabelTag, true);
                    tCollectibleItemNeededQty2.SetText(" /" + GetCountOfCollectible2UserNeed().ToString());

                    // This stays true only if both collectibles are fully held.
                    bool tUpdateBuy = true;

                    // Each collectible shows a tick mark and brown text when held in full, and red
                    // text otherwise.
                    if (GetCountOfCollectible1UserHave() >= GetCountOfCollectible1UserNeed())
                    {
                        ShowCollectible1TickMark(true);
                        ShowCollectible1InstantPurchase(false);
                        tCollectibleItemQty.SetFgColor(SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR);
                    }
                    else
                    {
                        ShowCollectible1TickMark(false);
                        ShowCollectible1InstantPurchase(true);
                        tUpdateBuy = false;
                        tCollectibleItemQty.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
                    }

                    if (GetCountOfCollectible2UserHave() >= GetCountOfCollectible2UserNeed())
                    {
                        ShowCollectible2TickMark(true);
                        ShowCollectible2InstantPurchase(false);
                        tCollectibleItemQty2.SetFgColor(SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR);
                    }
                    else
                    {
                        ShowCollectible2TickMark(false);
                        ShowCollectible2InstantPurchase(true);
                        tUpdateBuy = false;
                        tCollectibleItemQty2.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
                    }

                    UpdateUpgradeButton(tUpdateBuy);
                }
            }
            else
            {
                // When no further tier exists: if IsDeviceIPad is false, UpgradeStorageMoveUp runs
                // every time, which hides the panel and hides the main upgrade button. If
                // IsDeviceIPad is true, it runs only when the up toggle is visible, meaning the
                // panel is expanded, so a collapsed panel is not shifted again.
                CRenderElement tUpToggleButton = (slotUpgradeStatusView != null) ? slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewUpButtonTag) : null;
                if (!SCUtilities.IsDeviceIPad() || (tUpToggleButton != null && tUpToggleButton.IsVisible()))
                {
                    UpgradeStorageMoveUp();
                }
            }

            // Two values are read: the storage object's capacity and the sum of stored recipe
            // counts.
            int capacityTotal = (int)GetCurrentStorageCapacityCount();
            int capacityVal = (int)GetCurrentStorageCapacity();

            CTextImageElement tCapacity = tContentBox.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.RecipeStoreCapacityCount, true);
            // The text reads as stored count over capacity. For example, 12 stored recipes in a
            // storage of capacity 30 show "12 / 30".
            tCapacity.SetText(capacityVal.ToString() + " / " + capacityTotal.ToString());

            if (slotUpgradeStatusView != null)
            {
                // The upgrade label is rewritten because a completed upgrade changes the next
                // tier. It uses the same device split as SetupSlotUpgradeStatusScene: a bare
                // number when IsDeviceIPad is true, otherwise the localized format string.
                CTextImageElement tUpgradeCapicityLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleSlotUpgradeStatusUpgradeCapacityLabelTag, true);
                if (tUpgradeCapicityLabel != null)
                {
                    if (SCUtilities.IsDeviceIPad())
                    {
                        tUpgradeCapicityLabel.SetText(GetNewStorageCapacity().ToString());
                    }
                    else
                    {
                        string tUpgradeCapicityStr = CLocalizationManager.Instance().GetLocalizedStringForKey("UPGRADE_CAPACITY_N");
                        tUpgradeCapicityLabel.SetText(CUtilities.CStringWithFormat(tUpgradeCapicityStr, new object[]{GetNewStorageCapacity()}));
                    }
                }
            }

            CProgressElement progressBar = tContentBox.ChildWithTag<CProgressElement>((int)SCUIConstants.TagID.SCUIProgressBarTag, true);
            {
                // The progress bar takes a percentage. For example, 15 over 30 gives 50.
                progressBar.SetValue((capacityVal / (float)capacityTotal) * 100.0f);
            }
        }
        #endregion

        #region Delegates
        /// <summary>
        /// Dispatches taps from the dialog's buttons. The tab cases switch the list, the toggle and
        /// upgrade cases open or close the upgrade panel, and the update storage case starts the
        /// upgrade itself. A tag matching no constant falls to the default case and is only
        /// forwarded.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            // Every tag is handled locally first and then always forwarded to the dialog scene
            // below.
            switch (inButtonTag)
            {
                // Closing happens before the tag is forwarded, so the dialog scene still receives
                // the close tag after CloseDialog has run.
                case RecipeStoreCloseButtonTag:
                    // Pressed close.
                    SCAudioManager.SC_PLAY_SFX("tap");
                    dialogScene.CloseDialog();
                    break;
                // UpgradeStorage decides between the direct upgrade and the instant cash dialog,
                // based on whether either collectible is short.
                case RecipeStoreUpdateStorageButtonTag:
                    // Pressed Update Storage.
                    SCAudioManager.SC_PLAY_SFX("tap");
                    UpgradeStorage();
                    break;
                case RecipeStoreToggleViewDownButtonTag:
                    // Pressed Down toggle button.
                    SCAudioManager.SC_PLAY_SFX("tap");
                    // The panel opens only while an upgrade is possible, so at the top tier the
                    // tap plays a sound and nothing else happens.
                    if (CanUpgradeStorageCapacity())
                    {
                        UpgradeStorageMoveDown();
                    }
                    break;
                case RecipeStoreToggleViewUpButtonTag:
                    // Pressed Up toggle button.
                    SCAudioManager.SC_PLAY_SFX("tap");
                    UpgradeStorageMoveUp();
                    break;
                // The main upgrade button in the content box behaves like the down toggle: it
                // opens the panel only while CanUpgradeStorageCapacity is true.
                case RecipeStoreUpgradeButtonTag:
                    // Pressed upgrade button.
                    SCAudioManager.SC_PLAY_SFX("tap");
                    if (CanUpgradeStorageCapacity())
                    {
                        UpgradeStorageMoveDown();
                    }
                    break;
                // The collectibles text and the collectibles image view are two more ways to
                // collapse the panel, with the same result as the up toggle.
                case RecipeStoreToggleViewUpButtonCollectiblesTextTag:
                    // Pressed Up toggle button.
                    SCAudioManager.SC_PLAY_SFX("tap");
                    UpgradeStorageMoveUp();
                    break;
                case RecipeStoreToggleViewUpButtonCollectiblesImageViewTag:
                    // Pressed Up toggle button.
                    SCAudioManager.SC_PLAY_SFX("tap");
                    UpgradeStorageMoveUp();
                    break;
                case RecipeAppetizersButtonTag:
                    // Tapping the tab that is already current is ignored, with no sound and no
                    // redraw.
                    if (mCurrentTab != RecipeAppetizersButtonTag)
                    {
                        // Pressed Appetizers
                        SCAudioManager.SC_PLAY_SFX("tap");
                        mCurrentTab = RecipeAppetizersButtonTag;
                        UpdateList();
                    }
                    break;
                case RecipeMainCoursesButtonTag:
                    if (mCurrentTab != RecipeMainCoursesButtonTag)
                    {
                        // Pressed Main Courses
                        SCAudioManager.SC_PLAY_SFX("tap");
                        mCurrentTab = RecipeMainCoursesButtonTag;
                        UpdateList();
                    }
                    break;
                case RecipeBeveragesButtonTag:
                    if (mCurrentTab != RecipeBeveragesButtonTag)
                    {
                        // Pressed Beverages
                        SCAudioManager.SC_PLAY_SFX("tap");
                        mCurrentTab = RecipeBeveragesButtonTag;
                        UpdateList();
                    }
                    break;
                case RecipeDessertsButtonTag:
                    if (mCurrentTab != RecipeDessertsButtonTag)
                    {
                        // Pressed Desserts
                        SCAudioManager.SC_PLAY_SFX("tap");
                        mCurrentTab = RecipeDessertsButtonTag;
                        UpdateList();
                    }
                    break;
                // The Extras button selects the partial product list. The comparison with
                // mCurrentTab means a repeat tap plays no sound and does not redraw.
                case RecipeExtrasButtonTag:
                    if (mCurrentTab != RecipeExtrasButtonTag)
                    {
                        // Pressed Partial Products
                        SCAudioManager.SC_PLAY_SFX("tap");
                        mCurrentTab = RecipeExtrasButtonTag;
                        UpdateList();
                    }
                    break;
                default:
                    break;
            }
            // The dialog scene receives every button tag, including the ones handled above.
            dialogScene.HandleButtonAction(inButtonTag);
        }

        /// <summary>
        /// The signature matches the callbacks ShowInstantDialog takes, and it is passed there as
        /// the second callback. Its argument is ignored, and the call simply closes this dialog.
        /// </summary>
        public void CloseDialog(object inObject)
        {
            dialogScene.CloseDialog();
        }

        /// <summary>
        /// Passed to ShowInstantDialog as its third callback. The list it re-enables is the one
        /// UpgradeStorage disabled just before opening that dialog.
        /// </summary>
        public void OnCloseButtonTapped()
        {
            // Only iPad re-enables the list here. Off iPad, the list is re-enabled when the
            // upgrade panel closes.
            if (SCUtilities.IsDeviceIPad())
            {
                EnableList(true);
            }
        }

        #endregion

        #region Tabs
        /// <summary>
        /// mCurrentTab is overwritten every time, so each SetupScene returns to the first non-empty
        /// category rather than the last tab the player viewed. For example, with no appetizers and
        /// three main courses, the main courses tab is chosen.
        /// </summary>
        public void SelectTabWithItemsAsCurrent()
        {
            // Appetizers remain the current tab when all five lists are empty. Otherwise the first
            // non-empty tab, in tab order, wins.
            mCurrentTab = RecipeAppetizersButtonTag;
            if (mRecipeAppetizerIDList.Count > 0)
            {
                mCurrentTab = RecipeAppetizersButtonTag;
            }
            else if (mRecipeMainCourceIDList.Count > 0)
            {
                mCurrentTab = RecipeMainCoursesButtonTag;
            }
            else if (mRecipeBeverageIDList.Count > 0)
            {
                mCurrentTab = RecipeBeveragesButtonTag;
            }
            else if (mRecipeDessertIDList.Count > 0)
            {
                mCurrentTab = RecipeDessertsButtonTag;
            }
            else if (mRecipePartialProductIDList.Count > 0)
            {
                mCurrentTab = RecipeExtrasButtonTag;
            }
        }

        /// <summary>
        /// Every tab is reset before the current one is marked, so exactly one tab shows the
        /// selected state.
        /// </summary>
        public void UpdateList()
        {
            ResetAllTabs();
            SetCurrentTab();
            // The list is switched after the tab graphics, and HideAllList inside ShowSelectedList
            // makes sure that a tab change leaves only the new category's list showing.
            ShowSelectedList();
        }

        /// <summary>
        /// Puts all five tabs in their normal state. It returns without doing anything when the
        /// content box is missing. The five COnOffControl buttons are used without null checks, so
        /// the schema must contain all of them, while each tab image is optional.
        /// </summary>
        public void ResetAllTabs()
        {
            CRenderElement tContentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
            if (tContentBox != null)
            {
                COnOffControl tAppetizerBtn = tContentBox.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipeAppetizerBtnTag, true);
                // Graphic index 0 is a tab's normal image; SetCurrentTab switches the current tab
                // to index 1.
                tAppetizerBtn.SetState(false);
                CRenderElement tAppetizerImage = tContentBox.ChildWithTag((int)SCUIConstants.TagID.AppetizerTabImageTag);
                if (tAppetizerImage != null)
                {
                    tAppetizerImage.SetCurrentGraphicsIndex(0);
                }

                COnOffControl tMainCourceBtn = tContentBox.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipeMainCourceBtnTag, true);
                tMainCourceBtn.SetState(false);
                CRenderElement tMainCourceImage = tContentBox.ChildWithTag((int)SCUIConstants.TagID.MainCourceTabImageTag);
                if (tMainCourceImage != null)
                {
                    tMainCourceImage.SetCurrentGraphicsIndex(0);
                }

                COnOffControl tBeverageBtn = tContentBox.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipeBeverageBtnTag, true);
                tBeverageBtn.SetState(false);
                CRenderElement tBeverageImage = tContentBox.ChildWithTag((int)SCUIConstants.TagID.BeverageTabImageTag);
                if (tBeverageImage != null)
                {
                    tBeverageImage.SetCurrentGraphicsIndex(0);
                }

                COnOffControl tDessertBtn = tContentBox.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipeDessertBtnTag, true);
                tDessertBtn.SetState(false);
                CRenderElement tDessertImage = tContentBox.ChildWithTag((int)SCUIConstants.TagID.DessertTabImageTag);
                if (tDessertImage != null)
                {
                    tDessertImage.SetCurrentGraphicsIndex(0);
                }

                COnOffControl tPartialProductBtn = tContentBox.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipePartialProductBtnTag, true);
                tPartialProductBtn.SetState(false);
                CRenderElement tPartialProductImage = tContentBox.ChildWithTag((int)SCUIConstants.TagID.PartialProductTabImageTag);
                if (tPartialProductImage != null)
                {
                    tPartialProductImage.SetCurrentGraphicsIndex(0);
                }
            }
        }

        /// <summary>
        /// Marks only the tab that matches mCurrentTab: its button is switched on and its image
        /// moved to graphics index 1. A value matching no tab constant marks nothing. In C#, all
        /// case sections of a switch share one declaration scope, which is why each case uses its
        /// own content box variable name.
        /// </summary>
        public void SetCurrentTab()
        {
            switch (mCurrentTab)
            {
                case RecipeAppetizersButtonTag:
                    CRenderElement tContentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
                    if (tContentBox != null)
                    {
                        COnOffControl tAppetizerBtn = tContentBox.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipeAppetizerBtnTag, true);
                        tAppetizerBtn.SetState(true);
                        CRenderElement tAppetizerImage = tContentBox.ChildWithTag((int)SCUIConstants.TagID.AppetizerTabImageTag);
                        if (tAppetizerImage != null)
                        {
                            tAppetizerImage.SetCurrentGraphicsIndex(1);
                        }
                    }
                    break;
                case RecipeMainCoursesButtonTag:
                    CRenderElement tContentBox2 = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
                    if (tContentBox2 != null)
                    {
                        COnOffControl tMainCourceBtn = tContentBox2.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipeMainCourceBtnTag, true);
                        tMainCourceBtn.SetState(true);
                        CRenderElement tMainCourceImage = tContentBox2.ChildWithTag((int)SCUIConstants.TagID.MainCourceTabImageTag);
                        if (tMainCourceImage != null)
                        {
                            tMainCourceImage.SetCurrentGraphicsIndex(1);
                        }
                    }
                    break;
                case RecipeBeveragesButtonTag:
                    CRenderElement tContentBox3 = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
                    if (tContentBox3 != null)
                    {
                        COnOffControl tBeverageBtn = tContentBox3.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipeBeverageBtnTag, true);
                        tBeverageBtn.SetState(true);
                        CRenderElement tBeverageImage = tContentBox3.ChildWithTag((int)SCUIConstants.TagID.BeverageTabImageTag);
                        if (tBeverageImage != null)
                        {
                            tBeverageImage.SetCurrentGraphicsIndex(1);
                        }
                    }
                    break;
                case RecipeDessertsButtonTag:
                    CRenderElement tContentBox4 = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
                    if (tContentBox4 != null)
                    {
                        COnOffControl tDessertBtn = tContentBox4.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipeDessertBtnTag, true);
                        tDessertBtn.SetState(true);
                        CRenderElement tDessertImage = tContentBox4.ChildWithTag((int)SCUIConstants.TagID.DessertTabImageTag);
                        if (tDessertImage != null)
                        {
                            tDessertImage.SetCurrentGraphicsIndex(1);
                        }
                    }
                    break;
                case RecipeExtrasButtonTag:
                    CRenderElement tContentBox5 = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
                    if (tContentBox5 != null)
                    {
                        COnOffControl tPartialProductBtn = tContentBox5.ChildWithTag<COnOffControl>((int)SCUIConstants.TagID.SCUIRecipePartialProductBtnTag, true);
                        tPartialProductBtn.SetState(true);
                        CRenderElement tPartialProductImage = tContentBox5.ChildWithTag((int)SCUIConstants.TagID.PartialProductTabImageTag);
                        if (tPartialProductImage != null)
                        {
                            tPartialProductImage.SetCurrentGraphicsIndex(1);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When mCurrentTab matches no tab constant, every list stays hidden after HideAllList.
        /// </summary>
        public void ShowSelectedList()
        {
            // All lists are hidden first, so only the current tab's list is visible.
            HideAllList();
            CRenderElement tContentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
            CRenderElement tItemsBG = tContentBox.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSceneItemListContainerImage);
            switch (mCurrentTab)
            {
                case RecipeAppetizersButtonTag:
                    tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreAppetizerListTag).SetIsVisible(true);
                    break;
                case RecipeMainCoursesButtonTag:
                    tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreMainCourceListTag).SetIsVisible(true);
                    break;
                case RecipeBeveragesButtonTag:
                    tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreBeverageListTag).SetIsVisible(true);
                    break;
                case RecipeDessertsButtonTag:
                    tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreDesertListTag).SetIsVisible(true);
                    break;
                case RecipeExtrasButtonTag:
                    tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStorePartialProductListTag).SetIsVisible(true);
                    break;
            }
        }

        /// <summary>
        /// All five lists are looked up by tag without null checks, so this needs
        /// SetupRecipeItemScene to have attached every list to the container.
        /// </summary>
        public void HideAllList()
        {
            CRenderElement tContentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
            CRenderElement tItemsBG = tContentBox.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSceneItemListContainerImage);
            tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreAppetizerListTag).SetIsVisible(false);
            tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreMainCourceListTag).SetIsVisible(false);
            tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreBeverageListTag).SetIsVisible(false);
            tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreDesertListTag).SetIsVisible(false);
            tItemsBG.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStorePartialProductListTag).SetIsVisible(false);
        }


        /// <summary>
        /// Only the list visible at call time changes state. For example, if the appetizer list is
        /// disabled while shown and the player then switches to main courses, the main course list
        /// keeps its earlier state, and the appetizer list stays disabled until it is the visible
        /// one during an EnableList(true) call.
        /// </summary>
        public void EnableList(bool isEnable)
        {
            CRenderElement tContentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);
            CRenderElement tItemsBG = tContentBox.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSceneItemListContainerImage);

            CListElement tAppetizerListElement = tItemsBG.ChildWithTag<CListElement>((int)SCUIConstants.TagID.SCUIRecipeStoreAppetizerListTag, true);
            // Only the visible list changes state. Hidden lists keep whatever enable state they
            // last had.
            if (tAppetizerListElement != null && tAppetizerListElement.renderElement.IsVisible())
            {
                tAppetizerListElement.SetListEnable(isEnable);
            }

            CListElement tMainCourceListElement = tItemsBG.ChildWithTag<CListElement>((int)SCUIConstants.TagID.SCUIRecipeStoreMainCourceListTag, true);
            if (tMainCourceListElement != null && tMainCourceListElement.renderElement.IsVisible())
            {
                tMainCourceListElement.SetListEnable(isEnable);
            }

            CListElement tBeverageListElement = tItemsBG.ChildWithTag<CListElement>((int)SCUIConstants.TagID.SCUIRecipeStoreBeverageListTag, true);
            if (tBeverageListElement != null && tBeverageListElement.renderElement.IsVisible())
            {
                tBeverageListElement.SetListEnable(isEnable);
            }

            CListElement tDesertListElement = tItemsBG.ChildWithTag<CListElement>((int)SCUIConstants.TagID.SCUIRecipeStoreDesertListTag, true);
            if (tDesertListElement != null && tDesertListElement.renderElement.IsVisible())
            {
                tDesertListElement.SetListEnable(isEnable);
            }

            CListElement tPartialProductListElement = tItemsBG.ChildWithTag<CListElement>((int)SCUIConstants.TagID.SCUIRecipeStorePartialProductListTag, true);
            if (tPartialProductListElement != null && tPartialProductListElement.renderElement.IsVisible())
            {
                tPartialProductListElement.SetListEnable(isEnable);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// This must run before SelectTabWithItemsAsCurrent, the list delegate callbacks and
        /// GetCurrentStorageCapacity, because all of them read these lists.
        /// </summary>
        public void SetupRecipeListData()
        {
            // The lists are cleared first, so calling this again rebuilds them instead of adding
            // duplicates.
            mRecipeAppetizerIDList.Clear();
            mRecipeMainCourceIDList.Clear();
            mRecipeBeverageIDList.Clear();
            mRecipeDessertIDList.Clear();
            mRecipePartialProductIDList.Clear();

            // Keys are recipe entity IDs and values are stored counts; GetCurrentStorageCapacity
            // sums the values for these same keys. Cells appear in the dictionary's enumeration
            // order, which Dictionary does not define, so the order within a category is not
            // sorted.
            Dictionary<uint, uint> recipeDictionary = SCGameStateManager.Instance.GetCookedRecipes();
            foreach (KeyValuePair<uint, uint> pair in recipeDictionary)
            {
                // Entries with a zero ID or a zero stored count are skipped, so a recipe with
                // nothing stored never gets a cell.
                if (pair.Key != 0 && pair.Value != 0)
                {
                    // A key with no matching game entity is skipped, the same as a zero key or a
                    // zero count.
                    SCGameEntity tGameEntityObject = SCGameEntityManager.Instance.GetGameEntity(pair.Key);
                    if (tGameEntityObject != null)
                    {
                        int type = (int)tGameEntityObject.GetEntitySubType();
                        // Subtypes other than the five tab types are dropped. They appear in no
                        // list and count toward no total.
                        switch (type)
                        {
                            case SC_TYPE_APPETIZER:
                                // The uint key is cast to int for storage. The delegate callbacks
                                // cast it back to uint before looking up the entity or the
                                // dictionary entry.
                                mRecipeAppetizerIDList.Add((int)pair.Key);
                                break;
                            case SC_TYPE_MAIN_DISH:
                                mRecipeMainCourceIDList.Add((int)pair.Key);
                                break;
                            case SC_TYPE_DRINK:
                                mRecipeBeverageIDList.Add((int)pair.Key);
                                break;
                            case SC_TYPE_DESSERT:
                                mRecipeDessertIDList.Add((int)pair.Key);
                                break;
                            case SC_TYPE_PARTIAL_PRODUCT:
                                mRecipePartialProductIDList.Add((int)pair.Key);
                                break;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the storage object's capacity with the next tier's capacity. For example, with
        /// tiers of 20, 30 and 40: a capacity of 30 offers 40 and returns true, while a capacity of
        /// 40 finds no higher tier, gets 40 back and returns false.
        /// </summary>
        private bool CanUpgradeStorageCapacity()
        {
            bool canUpgradeStorageCapacity = false;

            // An upgrade is offered only while the next tier's capacity is strictly greater than
            // the current capacity. At the top tier, GetNewStorageCapacity returns the last tier's
            // capacity, so this stays false.
            if (GetCurrentStorageCapacityCount() < GetNewStorageCapacity())
            {
                canUpgradeStorageCapacity = true;
            }
            return canUpgradeStorageCapacity;
        }

        public void UpdateUpgradeButton(bool inState)
        {
            CRenderElement slotUpgradeStatusView = renderElement.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSlotUpgradeStatusViewTag);
            if (slotUpgradeStatusView != null)
            {
                CControlElement containerButton = slotUpgradeStatusView.ChildWithTag<CControlElement>((int)SCUIConstants.TagID.SCUIRecipeStoreUpdateStorageButtonTag, true);
                if (containerButton != null)
                {
                    containerButton.SetIsActive(true);
                }
            }
        }

        /// <summary>
        /// The price check uses "&gt;=", so a player with exactly the price can buy. For example,
        /// needing 5, holding 2 at a price of 10 each costs 30 cash and adds 3 items, after which
        /// the tick mark shows on refresh.
        /// </summary>
        public void PurchaseCollectible1ByCash()
        {
            // When the player lacks the cash, no state changes; the cash purchase screen opens
            // instead.
            if (SCUserDetailsManager.Instance.GetCashCount() >= GetCollectible1InstantCash())
            {
                SCUserDetailsManager.Instance.SpendCash((int)GetCollectible1InstantCash(), true);
                // Exactly the shortfall is added, which leaves "have" equal to "need". The refresh
                // then shows the tick mark for this item.
                SCUserDetailsManager.Instance.AddToCollectibleItemCount(GetCollectible1ItemType(), GetCountOfCollectible1UserNeed() - GetCountOfCollectible1UserHave());
                UpdateRecipeStoreScene();
            }
            else
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
            }
        }

        /// <summary>
        /// Same flow for the second collectible. Not enough cash sends the player to the cash
        /// in-app scene, with no state change.
        /// </summary>
        public void PurchaseCollectible2ByCash()
        {
            if (SCUserDetailsManager.Instance.GetCashCount() >= GetCollectible2InstantCash())
            {
                SCUserDetailsManager.Instance.SpendCash((int)GetCollectible2InstantCash(), true);
                // This mirrors PurchaseCollectible1ByCash: it tops the second collectible up to
                // exactly its requirement.
                SCUserDetailsManager.Instance.AddToCollectibleItemCount(GetCollectible2ItemType(), GetCountOfCollectible2UserNeed() - GetCountOfCollectible2UserHave());
                UpdateRecipeStoreScene();
            }
            else
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
            }
        }

        /// <summary>
        /// Starts a capacity upgrade. For example, if the first collectible is 2 short at 10 cash
        /// each and the second is not short, the total is 20 and the dialog lists only the first
        /// item type. When both shortfalls are 0, the upgrade happens at once here, with no dialog.
        /// </summary>
        public void UpgradeStorage()
        {
            // A total of zero means the player already holds enough of both collectibles. That
            // case takes the direct upgrade path below, which consumes the required counts.
            uint tInstantCash = GetCollectible1InstantCash() + GetCollectible2InstantCash();

            if (tInstantCash > 0)
            {
                // The last flag differs between the two paths. Here it is false because the
                // upgrade waits on the cash dialog; on the direct path below it is true.
                SCEventManager.Instance.SendStorageUpgradeEvents((int)SCMiscVitals.eMiscVitals_StorageLevel, (int)GetNewStorageCapacity(), false);
                List<int> collItemTypeList = new List<int>();
                // Only the collectibles that are actually short are passed to the instant dialog,
                // so it lists just the items being bought with cash.
                if (GetCollectible1InstantCash() > 0)
                {
                    collItemTypeList.Add((int)GetCollectible1ItemType());
                }
                if (GetCollectible2InstantCash() > 0)
                {
                    collItemTypeList.Add((int)GetCollectible2ItemType());
                }
                SCEventManager.Instance.SetBypassGlobalVariables("Steam Table", SCUTILITY_STEAM_TABLE_NEW_NAME_INDEX);
                // The list is disabled while the instant dialog is open. On iPad it is re-enabled
                // by OnCloseButtonTapped or InstantUpgradeStorage; elsewhere it stays disabled
                // until the upgrade panel is closed, which calls EnableList(true).
                EnableList(false);
                // The dialog receives the total cash, the short item types and three callbacks.
                // InstantUpgradeStorage performs the upgrade, CloseDialog closes this dialog, and
                // OnCloseButtonTapped re-enables the list when IsDeviceIPad is true. Which dialog
                // action fires each callback is decided inside ShowInstantDialog.
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantUpgrade, tInstantCash, collItemTypeList, InstantUpgradeStorage, CloseDialog, OnCloseButtonTapped);
            }
            else
            {
                // The event reports the capacity of the tier being bought. It is sent before the
                // capacity changes, because GetNewStorageCapacity would return the following tier
                // afterwards.
                SCEventManager.Instance.SendStorageUpgradeEvents((int)SCMiscVitals.eMiscVitals_StorageLevel, (int)GetNewStorageCapacity(), true);
                // The direct path spends exactly the required amounts. This path is reached only
                // when neither collectible has a shortfall.
                SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible1ItemType(), GetCountOfCollectible1UserNeed());
                SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible2ItemType(), GetCountOfCollectible2UserNeed());
                // mRecipeStorageGameObjectID must have been set through RecipeStorageGameObjectID
                // before any upgrade or count getter runs. The cast assumes the object is an
                // SCStorageObject.
                SCStorageObject tStorageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRecipeStorageGameObjectID);
                // GetNewStorageCapacity is read before the capacity is set, so the storage moves
                // up exactly one tier per call.
                tStorageObject.SetStorageCapacity(GetNewStorageCapacity());
                // The game state's recipe limit is updated to the new capacity so it matches the
                // storage object. The scene is refreshed afterwards so the labels read the new
                // tier.
                SCGameStateManager.Instance.SetMaxAvailableRecipeCount((int)tStorageObject.GetStorageCapacity());
                UpdateRecipeStoreScene();
                // The game scene's storages are refreshed after this dialog, so the world view
                // matches the new capacity.
                SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
            }
        }

        /// <summary>
        /// The upgrade step after the player accepts the instant dialog. The panel and labels
        /// refresh through UpdateRecipeStoreScene, and the game scene storages refresh at the end.
        /// </summary>
        public void InstantUpgradeStorage(object inObject)
        {
            if (SCUtilities.IsDeviceIPad())
            {
                EnableList(true);
            }
            // The instant path consumes what the player holds of each collectible, up to the
            // requirement. The cash paid in the dialog covers the remainder up to the requirement.
            SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible1ItemType(), Mathf.Min(GetCountOfCollectible1UserHave(), GetCountOfCollectible1UserNeed()));
            SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible2ItemType(), Mathf.Min(GetCountOfCollectible2UserHave(), GetCountOfCollectible2UserNeed()));
            SCStorageObject tStorageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRecipeStorageGameObjectID);
            // The cash total is read after the collectibles are used, so the logged amount comes
            // from the counts at that moment rather than from the amount shown in the dialog.
            uint tInstantCash = GetCollectible1InstantCash() + GetCollectible2InstantCash();
            // The storage entity supplies the name written into the instant option metric together
            // with the cash total.
            SCGameEntity tGameEntity = tStorageObject.GetGameEntityRef();
            // Log Metrics event
            SCEventManager.Instance.SendInstantOptionUsedEvent((int)SCInstantOptionUsedType.NonOvenCook, tGameEntity.GetEntityName(), (int)tInstantCash);
            // The capacity is raised only after the metric is logged, so the metric reflects the
            // state before the upgrade.
            tStorageObject.SetStorageCapacity(GetNewStorageCapacity());
            SCGameStateManager.Instance.SetMaxAvailableRecipeCount((int)tStorageObject.GetStorageCapacity());
            UpdateRecipeStoreScene();
            SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
        }

        /// <summary>
        /// Opens the upgrade details. When IsDeviceIPad is true, the panel is animated down and its
        /// detail elements, the up toggle and the update button are shown in this same call, right
        /// after the animation is added. Otherwise the list is disabled and the full overlay is
        /// shown. A missing panel makes this a no-op.
        /// </summary>
        public void UpgradeStorageMoveDown()
        {
            CRenderElement slotUpgradeStatusView = renderElement.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSlotUpgradeStatusViewTag);
            if (slotUpgradeStatusView != null)
            {
                if (SCUtilities.IsDeviceIPad())
                {
                    // The frame is read at call time, so the target point is relative to wherever
                    // the panel is now. For example, a container 200 tall moves the panel down by
                    // 190.
                    CRenderElement containerImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStorageUpgradeStatusViewImageTag);
                    CRect containerImageRect = containerImage.GetFrame();
                    CRect slotUpgradeStatusViewSize = slotUpgradeStatusView.GetFrame();

                    CMoveAnimation animation = new CMoveAnimation();
                    // This moves the panel down by the container height minus 10, which undoes the
                    // offset applied in SetupSlotUpgradeStatusScene.
                    animation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(slotUpgradeStatusViewSize.origin.x, slotUpgradeStatusViewSize.origin.y + containerImageRect.size.height - 10.0f));
                    slotUpgradeStatusView.AddAnimation(animation);
                    animation.SetHandlerTarget(this);
                    animation.SetAnimationDidEndSelector(MoveDownAnimEnded);

                    // The down toggle and its label hide and the up toggle shows, so the next tap
                    // on the panel collapses it.
                    CRenderElement tUpgradeButton = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewDownButtonTag);
                    if (tUpgradeButton != null)
                    {
                        tUpgradeButton.SetIsVisible(false);
                    }

                    CRenderElement tUpgradeButtonLabel = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewDownButtonLabelTag);
                    if (tUpgradeButtonLabel != null)
                    {
                        tUpgradeButtonLabel.SetIsVisible(false);
                    }
                    CRenderElement tUpgradeButtonCQ = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewUpButtonTag);
                    if (tUpgradeButtonCQ != null)
                    {
                        tUpgradeButtonCQ.SetIsVisible(true);
                    }

                    // Each detail element is shown only if it exists. Unlike the setup method,
                    // every lookup here is null-checked.
                    CTextImageElement tCollectibleItemQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1QuantityLabelTag, true);
                    if (tCollectibleItemQty != null)
                    {
                        tCollectibleItemQty.renderElement.SetIsVisible(true);
                    }

                    CTextImageElement tCollectibleItemNeededQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1QuantityNeededLabelTag, true);
                    if (tCollectibleItemNeededQty != null)
                    {
                        tCollectibleItemNeededQty.renderElement.SetIsVisible(true);
                    }

                    CTextImageElement tCollectibleItemQty2 = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2QuantityLabelTag, true);
                    if (tCollectibleItemQty2 != null)
                    {
                        tCollectibleItemQty2.renderElement.SetIsVisible(true);
                    }

                    CTextImageElement tCollectibleItemNeededQty2 = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2QuantityNeededLabelTag, true);
                    if (tCollectibleItemNeededQty2 != null)
                    {
                        tCollectibleItemNeededQty2.renderElement.SetIsVisible(true);
                    }

                    CTextImageElement tCollectibleItemQtyImageLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItemQuantityImageLabelTag, true);
                    if (tCollectibleItemQtyImageLabel != null)
                    {
                        tCollectibleItemQtyImageLabel.renderElement.SetIsVisible(true);
                    }

                    CTextImageElement tCurrentCapicityLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleSlotUpgradeStatusCurrentCapacityLabelTag, true);
                    if (tCurrentCapicityLabel != null)
                    {
                        tCurrentCapicityLabel.renderElement.SetIsVisible(true);
                    }

                    CTextImageElement tUpgradeCapicityLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleSlotUpgradeStatusUpgradeCapacityLabelTag, true);
                    if (tUpgradeCapicityLabel != null)
                    {
                        tUpgradeCapicityLabel.renderElement.SetIsVisible(true);
                    }

                    CRenderElement tCollectible1ItemImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleCollectibles1ItemImageTag);
                    if (tCollectible1ItemImage != null)
                    {
                        tCollectible1ItemImage.SetIsVisible(true);
                    }

                    CRenderElement tCollectible2ItemImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleCollectibles2ItemImageTag);
                    if (tCollectible2ItemImage != null)
                    {
                        tCollectible2ItemImage.SetIsVisible(true);
                    }

                    CControlElement tUpgradeButtonElement = slotUpgradeStatusView.ChildWithTag<CControlElement>((int)SCUIConstants.TagID.SCUIRecipeStoreUpdateStorageButtonTag, true);

                    if (tUpgradeButtonElement != null)
                    {
                        tUpgradeButtonElement.renderElement.SetIsVisible(true);
                    }
                }
                else
                {
                    // Off iPad, the list is disabled while the full-size panel covers it, and
                    // re-enabled in UpgradeStorageMoveUp.
                    EnableList(false);
                    // The list is disabled before the overlay appears, so no list touches happen
                    // while it covers them.
                    slotUpgradeStatusView.SetIsVisible(true);
                }
            }
        }

        /// <summary>
        /// Closes the upgrade details. When IsDeviceIPad is true, it animates the panel up by the
        /// container height minus 10 and hides the details again. Otherwise it hides the overlay,
        /// re-enables the visible list and resets the main upgrade button. A missing panel makes
        /// this a no-op.
        /// </summary>
        public void UpgradeStorageMoveUp()
        {
            CRenderElement slotUpgradeStatusView = renderElement.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSlotUpgradeStatusViewTag);
            if (slotUpgradeStatusView != null)
            {
                if (SCUtilities.IsDeviceIPad())
                {
                    CRenderElement containerImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStorageUpgradeStatusViewImageTag);
                    CRect containerImageRect = containerImage.GetFrame();
                    CRect slotUpgradeStatusViewSize = slotUpgradeStatusView.GetFrame();

                    CMoveAnimation animation = new CMoveAnimation();
                    // This is the reverse move of UpgradeStorageMoveDown. Calling either one twice
                    // in a row shifts the panel twice.
                    animation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(slotUpgradeStatusViewSize.origin.x, slotUpgradeStatusViewSize.origin.y - containerImageRect.size.height + 10.0f));
                    slotUpgradeStatusView.AddAnimation(animation);
                    animation.SetHandlerTarget(this);
                    animation.SetAnimationDidEndSelector(MoveUpAnimEnded);

                    // The toggles are swapped back to the collapsed layout set up in
                    // SetupSlotUpgradeStatusScene.
                    CRenderElement tUpgradeButton = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewDownButtonTag);
                    if (tUpgradeButton != null)
                    {
                        tUpgradeButton.SetIsVisible(true);
                    }

                    CRenderElement tUpgradeButtonLabel = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewDownButtonLabelTag);
                    if (tUpgradeButtonLabel != null)
                    {
                        tUpgradeButtonLabel.SetIsVisible(true);
                    }
                    CRenderElement tUpgradeButtonCQ = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleViewUpButtonTag);
                    if (tUpgradeButtonCQ != null)
                    {
                        tUpgradeButtonCQ.SetIsVisible(false);
                    }

                    // This hides the same elements that UpgradeStorageMoveDown showed, each
                    // guarded by the same null checks.
                    CTextImageElement tCollectibleItemQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1QuantityLabelTag, true);
                    if (tCollectibleItemQty != null)
                    {
                        tCollectibleItemQty.renderElement.SetIsVisible(false);
                    }

                    CTextImageElement tCollectibleItemNeededQty = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1QuantityNeededLabelTag, true);
                    if (tCollectibleItemNeededQty != null)
                    {
                        tCollectibleItemNeededQty.renderElement.SetIsVisible(false);
                    }

                    CTextImageElement tCollectibleItemQty2 = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2QuantityLabelTag, true);
                    if (tCollectibleItemQty2 != null)
                    {
                        tCollectibleItemQty2.renderElement.SetIsVisible(false);
                    }

                    CTextImageElement tCollectibleItemNeededQty2 = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2QuantityNeededLabelTag, true);
                    if (tCollectibleItemNeededQty2 != null)
                    {
                        tCollectibleItemNeededQty2.renderElement.SetIsVisible(false);
                    }

                    CTextImageElement tCollectibleItemQtyImageLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItemQuantityImageLabelTag, true);
                    if (tCollectibleItemQtyImageLabel != null)
                    {
                        tCollectibleItemQtyImageLabel.renderElement.SetIsVisible(false);
                    }

                    CTextImageElement tCurrentCapicityLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleSlotUpgradeStatusCurrentCapacityLabelTag, true);
                    if (tCurrentCapicityLabel != null)
                    {
                        tCurrentCapicityLabel.renderElement.SetIsVisible(false);
                    }

                    CTextImageElement tUpgradeCapicityLabel = slotUpgradeStatusView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.SCUIRecipeStoreToggleSlotUpgradeStatusUpgradeCapacityLabelTag, true);
                    if (tUpgradeCapicityLabel != null)
                    {
                        tUpgradeCapicityLabel.renderElement.SetIsVisible(false);
                    }

                    CRenderElement tCollectible1ItemImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleCollectibles1ItemImageTag);
                    if (tCollectible1ItemImage != null)
                    {
                        tCollectible1ItemImage.SetIsVisible(false);
                    }

                    CRenderElement tCollectible2ItemImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreToggleCollectibles2ItemImageTag);
                    if (tCollectible2ItemImage != null)
                    {
                        tCollectible2ItemImage.SetIsVisible(false);
                    }

                    CControlElement tUpgradeButtonElement = slotUpgradeStatusView.ChildWithTag<CControlElement>((int)SCUIConstants.TagID.SCUIRecipeStoreUpdateStorageButtonTag, true);

                    if (tUpgradeButtonElement != null)
                    {
                        tUpgradeButtonElement.renderElement.SetIsVisible(false);
                    }
                }
                else
                {
                    // The overlay is hidden before the list is re-enabled, which reverses the
                    // order used in UpgradeStorageMoveDown.
                    slotUpgradeStatusView.SetIsVisible(false);
                    EnableList(true);

                    // The content box lookup has no null check. The upgrade button and its label
                    // are optional, and each is shown only while another tier exists.
                    CRenderElement tContentBox = renderElement.ChildWithTag((int)SCUIConstants.TagID.ContentBox);

                    CRenderElement btnView = tContentBox.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreUpgradeButton);
                    CTextImageElement btnLabel = tContentBox.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.RecipeStoreUpgradeLabel, true);
                    if (btnView != null)
                    {
                        // Once the panel closes, the main upgrade button shows only while another
                        // tier is available.
                        btnView.SetIsVisible(CanUpgradeStorageCapacity());
                    }
                    if (btnLabel != null)
                    {
                        btnLabel.renderElement.SetIsVisible(CanUpgradeStorageCapacity());
                    }

                }
            }
        }

        public void MoveDownAnimEnded(object inObject)
        {
        }

        public void MoveUpAnimEnded(object inObject)
        {
        }

        /// <summary>
        /// UpdateRecipeStoreScene calls this with true when the first collectible is fully held. A
        /// missing panel makes it a no-op, but once the panel exists its tick mark image must exist
        /// too.
        /// </summary>
        public void ShowCollectible1TickMark(bool inState)
        {
            CRenderElement slotUpgradeStatusView = renderElement.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSlotUpgradeStatusViewTag);
            if (slotUpgradeStatusView != null)
            {
                CRenderElement tCollectible1ItemQtyImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem1TickMarkImageTag);
                tCollectible1ItemQtyImage.SetIsVisible(inState);
            }
        }

        /// <summary>
        /// Same as the first tick mark, driven by the second collectible's have and need counts.
        /// </summary>
        public void ShowCollectible2TickMark(bool inState)
        {
            CRenderElement slotUpgradeStatusView = renderElement.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreSlotUpgradeStatusViewTag);
            if (slotUpgradeStatusView != null)
            {
                CRenderElement tCollectibleItemQtyImage = slotUpgradeStatusView.ChildWithTag((int)SCUIConstants.TagID.SCUIRecipeStoreCollectibleItem2TickMarkImageTag);
                tCollectibleItemQtyImage.SetIsVisible(inState);
            }
        }

        public void ShowCollectible1InstantPurchase(bool inState)
        {
        }

        public void ShowCollectible2InstantPurchase(bool inState)
        {
        }

        /// <summary>
        /// The storage object is fetched again on every call, and its entity is cast to
        /// SCUtilityItem. The starting value of 0 is always replaced by index 0 of the required
        /// item list.
        /// </summary>
        public uint GetCollectible1ItemType()
        {
            uint tItemType = 0;
            SCUtilityItem tStorageObject = (SCUtilityItem)SCGameObjectManager.Instance.GetGameObjectFromId(mRecipeStorageGameObjectID).GetGameEntityRef();
            // The storage entity must list at least two required collectibles. Index 0 feeds every
            // "collectible 1" getter.
            tItemType = tStorageObject.GetRequiredCollectibleItems()[0];
            return tItemType;
        }

        /// <summary>
        /// Reads index 1 of the same required item list, so the storage entity must list at least
        /// two item types.
        /// </summary>
        public uint GetCollectible2ItemType()
        {
            uint tItemType = 0;
            SCUtilityItem tStorageObject = (SCUtilityItem)SCGameObjectManager.Instance.GetGameObjectFromId(mRecipeStorageGameObjectID).GetGameEntityRef();
            // Index 1 feeds every "collectible 2" getter.
            tItemType = tStorageObject.GetRequiredCollectibleItems()[1];
            return tItemType;
        }

        /// <summary>
        /// The count comes from the user details for the item type at index 0. UseCollectibleItem
        /// and AddToCollectibleItemCount change it, and UpdateRecipeStoreScene reads it again
        /// afterwards.
        /// </summary>
        public int GetCountOfCollectible1UserHave()
        {
            int tCount = 0;

            tCount = SCUserDetailsManager.Instance.GetCountForCollectibleItem(GetCollectible1ItemType());

            return tCount;
        }

        /// <summary>
        /// Gives the number of the first collectible needed for the next tier. It uses the same
        /// tier search as GetNewStorageCapacity, so the count matches the capacity shown.
        /// </summary>
        public int GetCountOfCollectible1UserNeed()
        {
            int tCount = 0;
            SCStorageObject tStorageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRecipeStorageGameObjectID);
            SCUtilityItem tStorageObjectGameEntity = (SCUtilityItem)tStorageObject.GetGameEntityRef();
            uint capacity = tStorageObject.GetStorageCapacity();

            List<SCStorageUpgrade> tUpgradeStates = tStorageObjectGameEntity.GetUpgradeStates();
            uint tUpgradeIndexLimit = (uint)tUpgradeStates.Count;
            uint tUpgradeIndex = 0;
            // This finds the first upgrade tier whose capacity is above the storage's current
            // capacity. For example, with tiers of 20, 30 and 40 and a current capacity of 30, it
            // stops at index 2.
            for (; tUpgradeIndex < tUpgradeIndexLimit; tUpgradeIndex++)
            {
                if (capacity < tUpgradeStates[(int)tUpgradeIndex].mCapacity)
                {
                    break;
                }
            }

            // Once the storage is at or past the last tier, the last tier's requirement is
            // reported. An empty tier list leaves the count at 0.
            if (tUpgradeIndex < tUpgradeIndexLimit)
            {
                // Index 0 of a tier's required counts is read together with index 0 of the
                // entity's required item types, so this code pairs the two lists by position.
                tCount = (int)tUpgradeStates[(int)tUpgradeIndex].mCollectiblesRequired[0];
            }
            else
            {
                // Any exception while reading the last tier's requirement is swallowed, and the
                // count stays 0.
                try
                {
                    if (tUpgradeIndexLimit > 0)
                    {
                        tCount = (int)tUpgradeStates[(int)tUpgradeIndexLimit - 1].mCollectiblesRequired[0];
                    }
                }
                catch
                {

                }
            }

            return tCount;
        }

        /// <summary>
        /// Same as the first collectible's count, for the item type at index 1.
        /// </summary>
        public int GetCountOfCollectible2UserHave()
        {
            int tCount = 0;

            tCount = SCUserDetailsManager.Instance.GetCountForCollectibleItem(GetCollectible2ItemType());

            return tCount;
        }

        /// <summary>
        /// Needs for the second collectible, read from index 1 of the tier's required counts. For
        /// example, with tiers of 20, 30 and 40 and a capacity of 45, the loop runs to the end and
        /// the last tier's requirement is returned.
        /// </summary>
        public int GetCountOfCollectible2UserNeed()
        {
            int tCount = 0;
            SCStorageObject tStorageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRecipeStorageGameObjectID);
            SCUtilityItem tStorageObjectGameEntity = (SCUtilityItem)tStorageObject.GetGameEntityRef();
            uint capacity = tStorageObject.GetStorageCapacity();

            List<SCStorageUpgrade> tUpgradeStates = tStorageObjectGameEntity.GetUpgradeStates();
            uint tUpgradeIndexLimit = (uint)tUpgradeStates.Count;
            int tUpgradeIndex = 0;
            for (; tUpgradeIndex < tUpgradeIndexLimit; tUpgradeIndex++)
            {
                if (capacity < tUpgradeStates[tUpgradeIndex].mCapacity)
                {
                    break;
                }
            }

            if (tUpgradeIndex < tUpgradeIndexLimit)
            {
                tCount = (int)tUpgradeStates[tUpgradeIndex].mCollectiblesRequired[1];
            }
            else if (tUpgradeIndexLimit > 0)
            {
                tCount = (int)tUpgradeStates[(int)tUpgradeIndexLimit - 1].mCollectiblesRequired[1];
            }

            return tCount;
        }

        public uint GetCollectible1InstantCash()
        {
            // The shortfall is computed as a signed int, so having more than needed yields no
            // charge. For example, needing 5, having 2 and an item price of 10 gives 30.
            if (GetCountOfCollectible1UserNeed() - GetCountOfCollectible1UserHave() > 0)
            {
                // The shortfall is multiplied by the item entity's cash price. The method is
                // evaluated fresh each time, so it drops to 0 as soon as the player holds enough.
                return (uint)((GetCountOfCollectible1UserNeed() - GetCountOfCollectible1UserHave()) * (SCGameEntityManager.Instance.GetGameEntity(GetCollectible1ItemType()).GetPriceCash()));
            }
            return 0;
        }

        public uint GetCollectible2InstantCash()
        {
            // This follows the same rule as collectible 1. Only a positive shortfall is priced, at
            // the item's cash price per missing unit.
            if (GetCountOfCollectible2UserNeed() - GetCountOfCollectible2UserHave() > 0)
            {
                return (uint)((GetCountOfCollectible2UserNeed() - GetCountOfCollectible2UserHave()) * (SCGameEntityManager.Instance.GetGameEntity(GetCollectible2ItemType()).GetPriceCash()));
            }
            return 0;
        }

        /// <summary>
        /// The result counts only recipes whose subtype matched one of the five tabs. Entries
        /// skipped in SetupRecipeListData are not counted.
        /// </summary>
        public uint GetCurrentStorageCapacity()
        {
            // The sum starts at 0 and covers only the five lists. It is therefore 0 until
            // SetupRecipeListData has run, and it reflects the lists as last built, not the
            // current dictionary contents.
            uint capacity = 0;
            Dictionary<uint, uint> tRecipeDictionary = SCGameStateManager.Instance.GetCookedRecipes();

            // This sums the stored count of every listed recipe. Each ID in these lists came from
            // the same cooked-recipe dictionary in SetupRecipeListData, which is why the indexer
            // finds them. If recipes are removed from the game state without calling
            // SetupRecipeListData again, this lookup throws.
            foreach (var pair in mRecipeAppetizerIDList)
            {
                // Each ID adds its stored count. For example, appetizers with counts 3 and 2 plus
                // one dessert with count 4 give 9.
                capacity += tRecipeDictionary[(uint)pair];
            }

            foreach (var pair in mRecipeMainCourceIDList)
            {
                capacity += tRecipeDictionary[(uint)pair];
            }

            foreach (var pair in mRecipeBeverageIDList)
            {
                capacity += tRecipeDictionary[(uint)pair];
            }

            foreach (var pair in mRecipeDessertIDList)
            {
                capacity += tRecipeDictionary[(uint)pair];
            }

            foreach (var pair in mRecipePartialProductIDList)
            {
                capacity += tRecipeDictionary[(uint)pair];
            }

            return capacity;
        }

        /// <summary>
        /// Supplies the next tier's capacity to CanUpgradeStorageCapacity, the panel labels, both
        /// upgrade paths and the upgrade event. For example, with tiers of 20, 30 and 40 and a
        /// capacity of 45, the loop finds no higher tier and returns 40.
        /// </summary>
        private uint GetNewStorageCapacity()
        {
            SCStorageObject tStorageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRecipeStorageGameObjectID);
            SCUtilityItem tStorageObjectGameEntity = (SCUtilityItem)tStorageObject.GetGameEntityRef();
            uint tCount = 0;
            uint sCapacity = tStorageObject.GetStorageCapacity();

            List<SCStorageUpgrade> tUpgradeStates = tStorageObjectGameEntity.GetUpgradeStates();
            uint tUpgradeIndexLimit = (uint)tUpgradeStates.Count;
            int tUpgradeIndex = 0;
            // This uses the same tier search as the collectible-need getters, so the capacity
            // offered and the items required always come from the same tier. For example, tiers of
            // 20, 30 and 40 with a current capacity of 30 give 40.
            for (; tUpgradeIndex < tUpgradeIndexLimit; tUpgradeIndex++)
            {
                if (sCapacity < tUpgradeStates[tUpgradeIndex].mCapacity)
                {
                    break;
                }
            }

            // Past the last tier, the last tier's capacity is returned. That value is not above
            // the current capacity, so CanUpgradeStorageCapacity then reports false. With no
            // tiers, the result is 0.
            if (tUpgradeIndex < tUpgradeIndexLimit)
            {
                tCount = tUpgradeStates[tUpgradeIndex].mCapacity;
            }
            else if (tUpgradeIndexLimit > 0)
            {
                tCount = tUpgradeStates[(int)tUpgradeIndexLimit - 1].mCapacity;
            }

            return tCount;
        }

        /// <summary>
        /// Returns the storage object's capacity setting, which the upgrade paths raise.
        /// GetCurrentStorageCapacity, by contrast, sums what is stored, and the capacity text shows
        /// that sum over this value.
        /// </summary>
        public uint GetCurrentStorageCapacityCount()
        {
            uint tCount = 0;
            SCStorageObject tStorageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRecipeStorageGameObjectID);
            tCount = tStorageObject.GetStorageCapacity();
            return tCount;
        }

        #endregion

        #region Delegates
        /// <summary>
        /// Reports how many cells the calling list should have. For example, 3 appetizers give 8
        /// cells and 11 give 11. A list whose tag matches none of the five cases gets 8.
        /// </summary>
        public uint GetListElementCount(CListElement inListElement)
        {
            // Every list shows at least this many cells. Cells past the end of a short list fall
            // through to the default-name path in GetItemAtIndex and render as empty slots.
            uint tCount = SC_STORAGE_RECIPE_LIST_DEFAULT_ITEMS;
            int tagId = inListElement.renderElement.GetTag();
            switch (tagId)
            {
                case (int)SCUIConstants.TagID.SCUIRecipeStoreAppetizerListTag:
                    tCount = ((uint)mRecipeAppetizerIDList.Count > SC_STORAGE_RECIPE_LIST_DEFAULT_ITEMS) ? (uint)mRecipeAppetizerIDList.Count : tCount;
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreMainCourceListTag:
                    tCount = ((uint)mRecipeMainCourceIDList.Count > SC_STORAGE_RECIPE_LIST_DEFAULT_ITEMS) ? (uint)mRecipeMainCourceIDList.Count : tCount;
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreBeverageListTag:
                    tCount = ((uint)mRecipeBeverageIDList.Count > SC_STORAGE_RECIPE_LIST_DEFAULT_ITEMS) ? (uint)mRecipeBeverageIDList.Count : tCount;
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreDesertListTag:
                    tCount = ((uint)mRecipeDessertIDList.Count > SC_STORAGE_RECIPE_LIST_DEFAULT_ITEMS) ? (uint)mRecipeDessertIDList.Count : tCount;
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStorePartialProductListTag:
                    tCount = ((uint)mRecipePartialProductIDList.Count > SC_STORAGE_RECIPE_LIST_DEFAULT_ITEMS) ? (uint)mRecipePartialProductIDList.Count : tCount;
                    break;
                default:
                    break;
            }
            return tCount;
        }

        /// <summary>
        /// Returns the entity name for a cell, or the default name when the flat index is past the
        /// end of the list or the entity is missing. For example, with 3 main courses, row 1 column
        /// 1 maps to index 3, which is out of range, so the cell is empty.
        /// </summary>
        public string GetListItemNameAtIndex(CListElement inListElement, int inX, int inY)
        {
            string tName = kRecipeStoreSceneDefaultItemName;
            // The list reports cells as a column and row pair, and the grid is two columns wide,
            // so the flat index into the recipe list is column + row × 2. For example, column 1 of
            // row 3 maps to index 7.
            int tListOffset = inX + (inY * 2);

            int tagId = inListElement.renderElement.GetTag();
            switch (tagId)
            {
                case (int)SCUIConstants.TagID.SCUIRecipeStoreAppetizerListTag:
                    if (mRecipeAppetizerIDList.Count > 0 && tListOffset < mRecipeAppetizerIDList.Count)
                    {
                        int gameObjectId = mRecipeAppetizerIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);
                        if (entity != null)
                        {
                            tName = entity.GetEntityName();
                        }
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreMainCourceListTag:
                    if (mRecipeMainCourceIDList.Count > 0 && tListOffset < mRecipeMainCourceIDList.Count)
                    {
                        int gameObjectId = mRecipeMainCourceIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);
                        if (entity != null)
                        {
                            tName = entity.GetEntityName();
                        }
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreBeverageListTag:
                    if (mRecipeBeverageIDList.Count > 0 && tListOffset < mRecipeBeverageIDList.Count)
                    {
                        int gameObjectId = mRecipeBeverageIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);
                        if (entity != null)
                        {
                            tName = entity.GetEntityName();
                        }
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreDesertListTag:
                    if (mRecipeDessertIDList.Count > 0 && tListOffset < mRecipeDessertIDList.Count)
                    {
                        int gameObjectId = mRecipeDessertIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);
                        if (entity != null)
                        {
                            tName = entity.GetEntityName();
                        }
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStorePartialProductListTag:
                    if (mRecipePartialProductIDList.Count > 0 && tListOffset < mRecipePartialProductIDList.Count)
                    {
                        int gameObjectId = mRecipePartialProductIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);
                        if (entity != null)
                        {
                            tName = entity.GetEntityName();
                        }
                    }
                    break;
                default:
                    break;
            }

            return tName;
        }

        /// <summary>
        /// Uses the same flat index as the name lookup and returns the cooked-recipe dictionary's
        /// stored count for that recipe. An index past the list's end, or a list with an unknown
        /// tag, gives 0.
        /// </summary>
        public uint GetListItemCountAtIndex(CListElement inListElement, int inX, int inY)
        {
            uint tCount = 0;
            int tListOffset = inX + (inY * 2);

            int tagId = inListElement.renderElement.GetTag();
            switch (tagId)
            {
                case (int)SCUIConstants.TagID.SCUIRecipeStoreAppetizerListTag:
                    if (mRecipeAppetizerIDList.Count > 0 && tListOffset < mRecipeAppetizerIDList.Count)
                    {
                        int inRecipeId = mRecipeAppetizerIDList[tListOffset];
                        Dictionary<uint, uint> tRecipeDictionary = SCGameStateManager.Instance.GetCookedRecipes();
                        // The recipe ID came from this dictionary, so the indexer finds it unless
                        // the game state changed after SetupRecipeListData ran.
                        tCount = tRecipeDictionary[(uint)inRecipeId];
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreMainCourceListTag:
                    if (mRecipeMainCourceIDList.Count > 0 && tListOffset < mRecipeMainCourceIDList.Count)
                    {
                        int inRecipeId = mRecipeMainCourceIDList[tListOffset];
                        Dictionary<uint, uint> tRecipeDictionary = SCGameStateManager.Instance.GetCookedRecipes();
                        tCount = tRecipeDictionary[(uint)inRecipeId];
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreBeverageListTag:
                    if (mRecipeBeverageIDList.Count > 0 && tListOffset < mRecipeBeverageIDList.Count)
                    {
                        int inRecipeId = mRecipeBeverageIDList[tListOffset];
                        Dictionary<uint, uint> tRecipeDictionary = SCGameStateManager.Instance.GetCookedRecipes();
                        tCount = tRecipeDictionary[(uint)inRecipeId];
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreDesertListTag:
                    if (mRecipeDessertIDList.Count > 0 && tListOffset < mRecipeDessertIDList.Count)
                    {
                        int inRecipeId = mRecipeDessertIDList[tListOffset];
                        Dictionary<uint, uint> tRecipeDictionary = SCGameStateManager.Instance.GetCookedRecipes();
                        tCount = tRecipeDictionary[(uint)inRecipeId];
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStorePartialProductListTag:
                    if (mRecipePartialProductIDList.Count > 0 && tListOffset < mRecipePartialProductIDList.Count)
                    {
                        int inRecipeId = mRecipePartialProductIDList[tListOffset];
                        Dictionary<uint, uint> tRecipeDictionary = SCGameStateManager.Instance.GetCookedRecipes();
                        tCount = tRecipeDictionary[(uint)inRecipeId];
                    }
                    break;
                default:
                    break;
            }
            return tCount;
        }

        /// <summary>
        /// Draws into the cell image passed in rather than returning one. When the index is out of
        /// range or the entity is missing, the element is left as the caller prepared it.
        /// </summary>
        public void GetListItemImageAtIndex(CListElement inListElement, int inX, int inY, CRenderElement inElement)
        {
            int tListOffset = inX + (inY * 2);
            int tagId = inListElement.renderElement.GetTag();
            switch (tagId)
            {
                case (int)SCUIConstants.TagID.SCUIRecipeStoreAppetizerListTag:
                    if (mRecipeAppetizerIDList.Count > 0 && tListOffset < mRecipeAppetizerIDList.Count)
                    {
                        int gameObjectId = mRecipeAppetizerIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);

                        if (entity != null)
                        {
                            inElement.SetIsVisible(true);
                            inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                            // Recipe cells are drawn in the completed cook state, as stored
                            // dishes.
                            SCGameObjectManager.Instance.FillRecipeForElement(inElement, gameObjectId, SCCookStates.eSCCookStateComplete, true);
                        }
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreMainCourceListTag:
                    if (mRecipeMainCourceIDList.Count > 0 && tListOffset < mRecipeMainCourceIDList.Count)
                    {
                        int gameObjectId = mRecipeMainCourceIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);

                        if (entity != null)
                        {
                            inElement.SetIsVisible(true);
                            inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                            SCGameObjectManager.Instance.FillRecipeForElement(inElement, gameObjectId, SCCookStates.eSCCookStateComplete, true);
                        }
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreBeverageListTag:
                    if (mRecipeBeverageIDList.Count > 0 && tListOffset < mRecipeBeverageIDList.Count)
                    {
                        int gameObjectId = mRecipeBeverageIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);

                        if (entity != null)
                        {
                            inElement.SetIsVisible(true);
                            inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                            SCGameObjectManager.Instance.FillRecipeForElement(inElement, gameObjectId, SCCookStates.eSCCookStateComplete, true);
                        }
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStoreDesertListTag:
                    if (mRecipeDessertIDList.Count > 0 && tListOffset < mRecipeDessertIDList.Count)
                    {
                        int gameObjectId = mRecipeDessertIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);

                        if (entity != null)
                        {
                            inElement.SetIsVisible(true);
                            inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                            SCGameObjectManager.Instance.FillRecipeForElement(inElement, gameObjectId, SCCookStates.eSCCookStateComplete, true);
                        }
                    }
                    break;
                case (int)SCUIConstants.TagID.SCUIRecipeStorePartialProductListTag:
                    if (mRecipePartialProductIDList.Count > 0 && tListOffset < mRecipePartialProductIDList.Count)
                    {
                        int gameObjectId = mRecipePartialProductIDList[tListOffset];
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)gameObjectId);

                        if (entity != null)
                        {
                            inElement.SetIsVisible(true);
                            inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                            SCGameObjectManager.Instance.FillRecipeForElement(inElement, gameObjectId, SCCookStates.eSCCookStateComplete, true);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds one grid cell. The name is looked up first; only a real recipe has its count
        /// looked up, and the name then chooses between drawing the recipe image and the empty-slot
        /// artwork.
        /// </summary>
        public CRenderElement GetItemAtIndex(CListElement inListElement, int inX, int inY)
        {
            // Each call builds a new cell from the item schema. Its size must match
            // ListElementItemSize, which reads the same schema.
            CRenderElement tRootView = new GameObject().AddComponent<CRenderElement>();

            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            SCSchemaManager.Instance.LoadSceneSchemaForElement(tRootView, uiScene.renderScene, "main_ui/storage_recipe_ingredient_item");
            tRootView.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            tRootView.SetIsVisible(true);
            tRootView.SetColor(SCDefaults.SC_CLEAR_COLOR);
            tRootView.ClearGraphics();

            int tItemCount = 0;

            string tItemNameStr = GetListItemNameAtIndex(inListElement, inX, inY);

            // A cell with no recipe comes back with the default item name, and that name marks it
            // as an empty slot. A real recipe whose name equals the default would also be drawn as
            // empty.
            if (tItemNameStr != kRecipeStoreSceneDefaultItemName)
            {
                tItemCount = (int)GetListItemCountAtIndex(inListElement, inX, inY);
            }
            CTextImageElement tItemName = tRootView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.RecipeStoreRecipeItemNameLabel, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(tItemName, "rec_str_item_name");
            // The entity name is used as a localization key, so the label shows the localized
            // string for it. The default name of an empty cell passes through the same lookup.
            tItemName.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tItemNameStr));

            CTextImageElement tItemCountElement = tRootView.ChildWithTag<CTextImageElement>((int)SCUIConstants.TagID.RecipeStoreRecipeItemCountLabel, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(tItemCountElement, "rec_str_item_count");
            // Filled cells show the count with an "x" suffix, for example "3x". Empty cells show
            // no count.
            tItemCountElement.SetText(((tItemNameStr != kRecipeStoreSceneDefaultItemName) ? tItemCount.ToString() + "x" : string.Empty));

            CRenderElement tItemImage = tRootView.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreRecipeItemImage);
            tItemImage.ClearGraphics();

            if (tItemNameStr == kRecipeStoreSceneDefaultItemName)
            {
                tItemImage.SetColor(SCDefaults.SC_CLEAR_COLOR);
                CRenderElement tEmptyImage = tRootView.ChildWithTag((int)SCUIConstants.TagID.RecipeStoreRecipeItemDefaultImage);
                // Graphic index 1 of the default image is used as the empty-slot artwork.
                tEmptyImage.SetCurrentGraphicsIndex(1);
            }
            else
            {
                GetListItemImageAtIndex(inListElement, inX, inY, tItemImage);
            }
            return tRootView;
        }

        /// <summary>
        /// Returns the grid shape as columns by rows, with the columns fixed at 2. The unsigned
        /// counts are converted to floats by CPointMake.
        /// </summary>
        public CPoint ListElementItemOrder(CListElement inListElement)
        {
            CPoint order = CGeometry.CPointMake(0.0f, 0.0f);
            uint tItemCount = GetListElementCount(inListElement);

            // Rows are the item count divided by the two-column width and rounded up. Because
            // GetListElementCount never returns fewer than 8, the grid always has at least 2 × 4
            // cells. For example, 9 items give 2 × 5 cells, with one cell left empty.
            if ((tItemCount % SC_STORAGE_RECIPE_ITEM_GRID_X_BLOCKS) == 0)
            {
                order = CGeometry.CPointMake(SC_STORAGE_RECIPE_ITEM_GRID_X_BLOCKS, (tItemCount / SC_STORAGE_RECIPE_ITEM_GRID_X_BLOCKS));
            }
            else
            {
                order = CGeometry.CPointMake(SC_STORAGE_RECIPE_ITEM_GRID_X_BLOCKS, (tItemCount / SC_STORAGE_RECIPE_ITEM_GRID_X_BLOCKS) + 1);
            }
            return order;
        }

        /// <summary>
        /// The list element reaches GetItemAtIndex through this delegate entry, which forwards the
        /// same three arguments.
        /// </summary>
        public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
        {
            return GetItemAtIndex(inListElement, inX, inY);
        }

        /// <summary>
        /// The cell size comes from the same schema path that GetItemAtIndex loads, so changing the
        /// cell layout means changing both paths together.
        /// </summary>
        public CSize ListElementItemSize(CListElement inListElement)
        {
            return SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/storage_recipe_ingredient_item");
        }
        #endregion

        private void HandleTouchEndEvent(object inObject)
        {

        }
    }
}
