/*
 * Runs an ingredient store dialog in which the player buys ingredients with goodies. It has a
 * carousel of purchasable items for the current store tab, a horizontal list of that store's
 * requested recipes, a strip of an open recipe's ingredients from that store, and a bottom panel
 * with quantity, price and buy or info controls. Awake wires the dialog callbacks, and SetupScene
 * loads the schemas and builds empty panels. A store is chosen through SelectForIngredientType or
 * HandleTabSelection, which run one chain: SelectTab fills the carousel items and sets
 * mPreviousTab, the lists and carousel are rebuilt, UpdateCartInfo reconciles stock against recipe
 * requests, and the refresh methods redraw. BuyButtonTapped checks storage and balance, and
 * PurchaseIngredient adds stock, charges goodies, marks the open recipe and then moves on through
 * delayed calls to the next unfinished recipe and ingredient.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// Unity adds an SCDialogScene alongside this component when it is added, so the GetComponent
    /// call in Awake always has a dialog to wire into.
    /// </summary>
    [RequireComponent (typeof(SCDialogScene))]
    public class SCIngredientsScene : MonoBehaviour,CCoverFlowDelegate,CListElementDelegate
    {
        /// <summary>
        /// Entities shown in the carousel for the current tab, in the same order as the carousel
        /// elements, so a carousel index is also an index here. SetupScene creates it empty and
        /// SelectTab replaces it. It is null before SetupScene, and SelectTab and SetInfoTabState
        /// read it without a null check.
        /// </summary>
        private List<SCGameEntity> mCoverFlowItems;
        /// <summary>
        /// Size of one carousel element. It stays zero until SetupScene sets a width of 300 or 150,
        /// depending on IsDeviceIPad, with the carousel frame's height. LoadCoverFlow passes it on
        /// to the carousel.
        /// </summary>
        private CSize mElementSize;
        /// <summary>
        /// Index into mCoverFlowItems of the item the bottom panel describes. SelectTab resets it
        /// to 0, and the carousel callback and ShowSelectedIngredientInCoverFlow move it. Readers
        /// only check that the list is non-empty, so it must stay below mCoverFlowItems.Count.
        /// </summary>
        private int mSelectedItemIndex;
        /// <summary>
        /// Holds the tab last passed to SelectTab, so from then on it is the current tab. Awake
        /// starts it at the vegetables tab. The board graphics, the recipe list, the ingredient
        /// filter, the recipe completeness check and the carousel slide-in all branch on it.
        /// </summary>
        private SCIngredientTabNames mPreviousTab;
        /// <summary>
        /// Number of units the buy button purchases. UpdateDetails seeds it from the requested
        /// count; the counter callback and the increment and decrement methods change it;
        /// PurchaseIngredient sets it back to 1. The price and storage checks multiply or add with
        /// it.
        /// </summary>
        private int mIngredientPurchaseQuantityCount;
        /// <summary>
        /// Recipe IDs requested from the current store, in list order, so list item i shows entry
        /// i. SetUpRequestedRecipeList replaces it with the list returned by the game state.
        /// </summary>
        private List<int> mRequestedRecipeList;
        /// <summary>
        /// IDs of the open recipe's ingredients that belong to the current store, in strip order.
        /// FillRequestedIngredientList rebuilds it each time a recipe opens.
        /// </summary>
        private List<int> mRequestedIngredientList;
        /// <summary>
        /// Position of the open recipe in mRequestedRecipeList, or -1 when none is open. Most
        /// readers check for -1 before indexing the recipe list with it.
        /// </summary>
        private int mRecipeListCurrentIndex;
        /// <summary>
        /// Highlighted position in the ingredient strip, or -1 at start. The selection methods set
        /// it before showing the ingredient, and RefreshIngredientList and GetIngredientAtIndex
        /// draw the highlight from it.
        /// </summary>
        private int mIngredientListCurrentIndex;
        /// <summary>
        /// Set by ShowSelectedIngredientInCoverFlow and cleared by the next UpdateDetails, which
        /// then takes the open recipe's outstanding count as the quantity.
        /// </summary>
        private bool mTappedIngredient;
        private bool mShouldAnimateRecipeList;
        /// <summary>
        /// While true, ingredient strip items are built with the pop-up animation.
        /// ShowIngredientsForRecipeAtIndex sets it before reloading the strip, and
        /// ReloadIngredientPanel clears it once the panel is visible.
        /// </summary>
        private bool mShouldAnimateIngredientList;
        /// <summary>
        /// HandleTabSelection ignores tab taps while this is true. SelectFirstIngredient and
        /// ShowFirstNonPurchasedIngredient clear it.
        /// </summary>
        private bool mShouldWaitForCoverFlow;
        /// <summary>
        /// Set by PurchaseIngredient when fewer units were bought than the open recipe still needs.
        /// ShowFirstNonPurchasedIngredient then reselects mIngredientListCurrentIndex once and
        /// clears it.
        /// </summary>
        private bool mShouldUseIngredientCurrentIndex;
        /// <summary>
        /// Set when a tab changes. The first ingredient selection afterwards clears it. If that
        /// ingredient is the first carousel item, the slide-in animation plays instead of a slide
        /// to its index.
        /// </summary>
        private bool mIsTabTapped;
        /// <summary>
        /// Stock count per ingredient ID. UpdateCartInfo loads it from the game state and lowers
        /// the counts as it reserves stock for request entries.
        /// </summary>
        private Dictionary<uint,uint> mAvailableIngredientsList;
        /// <summary>
        /// Request entries of the store last given to UpdateCartInfo, whose purchase flags and
        /// counts that method updates. GetRequestedRecipeIngredientCount and
        /// GetIsPurchasedRequestedRecipeIngredient read it, so their answers reflect that store.
        /// </summary>
        private List<SCRecipeIngredentReq> mCurrStoreReqIngredientsList;
        /// <summary>
        /// True once ShowSubBgAnimation has slid the bottom panel in, and false after it hides it
        /// again. UpdateQuantityControls enables the buy button only while this is true.
        /// </summary>
        private bool isSubBgShown = false;
        
        //add component caches
        internal CRenderElement renderElement;
        /// <summary>
        /// Dialog host found in Awake. Its callbacks are pointed at this scene there, and its touch
        /// handlers are attached to each schema element loaded in this class.
        /// </summary>
        internal SCDialogScene dialogScene;
        
        /// <summary>
        /// Wires the dialog to this scene and resets every field to its starting value. SetupScene,
        /// CanCloseDialog and CloseDialog reach the dialog only through the callbacks assigned
        /// here.
        /// </summary>
        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent <SCDialogScene>();
            // DialogShowComplete is added to an event with +=, so other handlers stay subscribed.
            // The three callbacks below are plain assignments that replace any earlier value.
            dialogScene.m_DialogShowComplete+= DialogShowComplete;
            dialogScene.m_SetupScene = SetupScene;
            dialogScene.m_CanCloseDialog = CanCloseDialog;
            dialogScene.m_CloseDialog = CloseDialog;
            
            // Defaults until SetupScene and a tab selection fill them in. The element size is
            // zero, and both list indices are -1, meaning no recipe is open and no strip item is
            // highlighted.
            mElementSize = CGeometry.CSizeMake(0f,0f);
            mSelectedItemIndex = 0;
            mPreviousTab = SCIngredientTabNames.eSCIngredientTabVegitables;
            mIngredientPurchaseQuantityCount = 0;
            mRequestedRecipeList = new List<int>();
            mRequestedIngredientList = new List<int>();
            mRecipeListCurrentIndex = -1;
            mIngredientListCurrentIndex = -1;
            mAvailableIngredientsList = new Dictionary<uint,uint>();
            mCurrStoreReqIngredientsList = new List<SCRecipeIngredentReq>();
            mTappedIngredient = false;
            mShouldAnimateRecipeList = false;
            mShouldAnimateIngredientList = false;
            mShouldWaitForCoverFlow = false;
            mShouldUseIngredientCurrentIndex = false;
            mIsTabTapped = false;
            isSubBgShown = false;

            // Set close dialog when you tap outside of ingredient scene
            dialogScene.CanCloseDialogForOutsideTap = true;
            // Background taps also go through CloseDialog, so the tutorial handler can keep the
            // dialog open here too.
            dialogScene.m_BGTapHandle = CloseDialog;

            // The main UI buttons are hidden while the dialog is open, and the top menu is also
            // hidden on phones.
            if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false,true);
                if(!SCUtilities.IsDeviceIPad())
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false,true);
                }
            }

        }
        
        /// <summary>
        /// Reverses the UI hiding done in Awake and drops the booster-end callback registered in
        /// SetupScene.
        /// </summary>
        public void OnDestroy()
        {
            SCOfferManager.Instance.RemoveBoosterPackOfferDidEndTarget(this);
            if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true,true);
                if(!SCUtilities.IsDeviceIPad())
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true,true);
                }
            }
        }
        
        /// <summary>
        /// Builds the dialog in a fixed order: base dialog setup, the ad button, the top panel with
        /// tabs, badges and carousel, then the bottom panel and both lists. After that the bottom
        /// panel is shifted out of place and the badges are refreshed. No tab is chosen here:
        /// mCoverFlowItems is created empty, so the carousel and lists stay empty until
        /// SelectForIngredientType or a tab tap. The code after the top panel branch expects tag
        /// 4986 to exist, because mCoverFlowItems is only created inside that branch.
        /// </summary>
        public void SetupScene()
        {
            dialogScene.SetupScene();
            
            // Tag 12252 is the ad button. HandleButtonAction answers the same tag by starting a
            // video ad.
            CRenderElement videoAd = renderElement.ChildWithTag(12252);
            if(videoAd != null)
            {
                SCSchemaManager.Instance.LoadSceneSchemaForElement(videoAd,dialogScene.mParentScene, "main_ui/store_tv_ad",true);
                // The freshly loaded children are given the dialog's touch begin and end handlers;
                // the same call follows each schema load in this class.
                videoAd.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
                // The container's own graphic is removed and tinted clear, so only its schema
                // children are drawn. Most containers below get the same pair of calls.
                videoAd.ClearGraphics();
                videoAd.SetColor(SCDefaults.SC_CLEAR_COLOR);
                CTextImageElement label = videoAd.ChildWithTag<CTextImageElement>(13252,true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(label,"ingr_scene_vid_free");

                // While ads are unavailable, the ad button is hidden and CheckForVideoAd polls
                // every 5 s.
                if (!SCUserInterfaceManager.Instance().GetUserInterfaceScene().CanShowSuperSonicAds())
                {
                    videoAd.SetIsVisible(false);
                    // CheckForVideoAd shows the button once ads are available, and otherwise
                    // schedules itself again.
                    renderElement.PerformSelectorAfterDelay(new CSelector(CheckForVideoAd), 5f);
                }
            }
            
            // Removing banner offer
            CRenderElement bannerOffer = renderElement.ChildWithTag(10455);
            if(bannerOffer != null)
            {
                bannerOffer.ClearGraphics();
                bannerOffer.SetColor(SCDefaults.SC_CLEAR_COLOR);
            }
            
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            if(topPanel != null)
            {
                SCSchemaManager.Instance.LoadSceneSchemaForElement(topPanel,dialogScene.mParentScene, "main_ui/ingredient_top_scene",true);
                
                topPanel.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
                topPanel.ClearGraphics();
                topPanel.SetColor(SCDefaults.SC_CLEAR_COLOR);
                // The three store tabs are COnOffControl objects with tags 5560 to 5562.
                // HandleButtonAction maps those tags to the dairy, meat and supermarket tabs.
                COnOffControl dairyTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,5560,true);
                dairyTab.renderElement.SetIsVisible(true);
                COnOffControl meatsTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,5561,true);
                meatsTab.renderElement.SetIsVisible(true);
                COnOffControl superMarketTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,5562,true);
                superMarketTab.renderElement.SetIsVisible(true);
                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                
                // The title uses tag 6101, the same tag as the bottom panel's item name.
                // UpdateDetails later writes the selected item's name into both.
                CTextImageElement title = CRenderElement_Ext.ChildWithTag<CTextImageElement>(topPanel,6101,true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(title,"ingr_scene_top_name");
                
                // Dairy notification
                CRenderElement dairyNotification = topPanel.ChildWithTag(4591);
                // All three badges load the same schema and start hidden with the text 0. They get
                // their real counts from RefreshStoreTabs at the end of SetupScene.
                SCSchemaManager.Instance.LoadSceneSchemaForElement(dairyNotification,uiScene.renderScene, "main_ui/notification_new_unlock",true);
                dairyNotification.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
                dairyNotification.SetColor(SCDefaults.SC_CLEAR_COLOR);
                dairyNotification.SetIsVisible(false);
                CTextImageElement dairyLabel =  dairyNotification.ChildWithTag<CTextImageElement>(3400,true);
                dairyLabel.SetText("0");
                SCTextConfigManager.Instance().ApplyConfigToTextElement(dairyLabel,"unlck_noitif_count");

                // Meat notification
                CRenderElement meatNotification = topPanel.ChildWithTag(4592);
                SCSchemaManager.Instance.LoadSceneSchemaForElement(meatNotification,uiScene.renderScene, "main_ui/notification_new_unlock",true);
                meatNotification.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
                meatNotification.SetColor(SCDefaults.SC_CLEAR_COLOR);
                meatNotification.SetIsVisible(false);
                CTextImageElement meatLabel =  meatNotification.ChildWithTag<CTextImageElement>(3400,true);
                meatLabel.SetText("0");
                SCTextConfigManager.Instance().ApplyConfigToTextElement(meatLabel,"unlck_noitif_count");
                
                // Supermarket notification
                CRenderElement supermarketNotification = topPanel.ChildWithTag(4593);
                SCSchemaManager.Instance.LoadSceneSchemaForElement(supermarketNotification,uiScene.renderScene, "main_ui/notification_new_unlock",true);
                supermarketNotification.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
                supermarketNotification.SetColor(SCDefaults.SC_CLEAR_COLOR);
                supermarketNotification.SetIsVisible(false);
                CTextImageElement supermarketLabel =  supermarketNotification.ChildWithTag<CTextImageElement>(3400,true);
                supermarketLabel.SetText("0");
                SCTextConfigManager.Instance().ApplyConfigToTextElement(supermarketLabel,"unlck_noitif_count");

                // Handle cover flow
                CCoverFlowElement coverflowPanel = CRenderElement_Ext.ChildWithTag<CCoverFlowElement>(topPanel,4108,true);
                coverflowPanel.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                coverflowPanel.renderElement.ClearGraphics();
                // Clipping keeps carousel elements that move past the frame from drawing outside
                // it.
                coverflowPanel.renderElement.SetSubElementsClipped(true);
                // As delegate, this scene receives SelectedCoverFlowElementIndex and the touch
                // callbacks from the carousel.
                coverflowPanel.SetDelegate(this);
                CRect coverFlowFrame = coverflowPanel.renderElement.GetFrame();
                // Example: a carousel frame 180 high gives elements of 300 × 180 when IsDeviceIPad
                // is true, and 150 × 180 otherwise.
                if(SCUtilities.IsDeviceIPad())
                {
                    mElementSize = CGeometry.CSizeMake(300,coverFlowFrame.size.height);
                }
                else
                {
                    mElementSize = CGeometry.CSizeMake(150,coverFlowFrame.size.height);
                }
                // Created empty here. SelectTab calls Clear on it before filling it, so this must
                // run before any tab is selected.
                mCoverFlowItems = new List<SCGameEntity>();

                // The info tab is optional, so the lookup does not require it. Its touch end goes
                // to HandleTouchEndEvent, which toggles the info state through tag 10244.
                COnOffControl infoTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,10244,false);
                if(infoTab != null)
                {
                    infoTab.controlElement.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
                }
            }
           
            // The bottom panel schema must be loaded before its frame is read back below.
            // CreateListView builds both list elements, which later tab changes reload.
            CreateBottomView();
            CreateListView();
            
           // Move bottom panel off of screen
           CRenderElement bottomPanel = renderElement.ChildWithTag(4454);
           CRect bottomPanelFrame = bottomPanel.GetFrame();
            // The panel is shifted by its own height toward negative y, keeping x and size.
            // Example: y 500 and height 200 become y 300. ShowSubBgAnimation later moves it back
            // to its original frame.
            bottomPanel.SetFrame(CGeometry.CRectMake(bottomPanelFrame.origin.x,bottomPanelFrame.origin.y - bottomPanelFrame.size.height,bottomPanelFrame.size.width,bottomPanelFrame.size.height),false);
            
            // Toggle off info panel state
            SetInfoTabState(false,false); 
            
            RefreshStoreTabs();
            // The tutorial handler is given this scene once all the panels exist.
            SCTutorialManager.Instance().GetTutorialHandler().IngredientSceneUpdateCallback(this);

            // BoosterPackOfferDidEnd refreshes the price shown. OnDestroy removes this target.
            SCOfferManager.Instance.SetBoosterPackOfferDidEndTarget(this, BoosterPackOfferDidEnd);

            CControlElement subButton = bottomPanel.ChildWithTag<CControlElement>(5102,true);
            // The buy button starts inactive. ShowSubBgAnimation, UpdateGoodiesCount and
            // UpdateQuantityControls (the last only while isSubBgShown) can turn it on.
            subButton.SetIsActive(false);

        }
        
        /// <summary>
        /// Opens the store matching an ingredient subtype. Only dairy, meat and market also switch
        /// on a tab control; spice and ready-to-make select a tab with no control. An unmatched
        /// subtype keeps the previous tab's data.
        /// </summary>
        public void SelectForIngredientType(uint inSubType)
        {
            // Marks a fresh tab, so the first ingredient selection plays the carousel slide-in
            // instead of sliding to its index.
            mIsTabTapped = true;
            // The carousel is reset, and both lists lose this scene as delegate, before the data
            // changes. LoadRecipeList restores the recipe list's delegate, and SetListDelegate
            // restores both when the store has recipes.
            RemoveCoverFlow();
            RemoveRecipeList();
            RemoveIngredientList();
            
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            COnOffControl dairyTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,5560,true);
            COnOffControl meatsTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,5561,true);
            COnOffControl superMarketTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,5562,true);
            CRenderElement dairyTabButton = topPanel.ChildWithTag(4560);
            CRenderElement meatTabButton = topPanel.ChildWithTag(4561);
            CRenderElement superMarketTabButton = topPanel.ChildWithTag(4562);
            
            if(inSubType == (uint)SCIngredientSubTypes.eSCIngredientTypeMilkProducts)
            {
                SelectTab(SCIngredientTabNames.eSCIngredientTabDairy);
                dairyTab.SetState(true);
                // Graphic index 1 is the selected look of a tab button. ResetAllStoreTabs puts all
                // three back to 0.
                dairyTabButton.SetCurrentGraphicsIndex(1);
            }
            else if(inSubType == (uint)SCIngredientSubTypes.eSCIngredientTypeMeats)
            {
                SelectTab(SCIngredientTabNames.eSCIngredientTabMeats);
                meatsTab.SetState(true);
                meatTabButton.SetCurrentGraphicsIndex(1);
            }
            else if(inSubType == (uint)SCIngredientSubTypes.eSCIngredientTypeSpices)
            {
                SelectTab(SCIngredientTabNames.eSCIngredientTabSpice);
            }
            else if(inSubType == (uint)SCIngredientSubTypes.eSCIngredientTypeGrocery)
            {
                SelectTab(SCIngredientTabNames.eSCIngredientTabSuperMarket);
                superMarketTab.SetState(true);
                superMarketTabButton.SetCurrentGraphicsIndex(1);

            }
            else if(inSubType == (uint)SCIngredientSubTypes.eSCIngredientTypeOthers)
            {
                SelectTab(SCIngredientTabNames.eSCIngredientTabPrepared);
            }
            
            // LoadRecipeList reads mPreviousTab, so it must follow SelectTab.
            LoadRecipeList();
            LoadIngredientList();
            // LoadCoverFlow builds the carousel from the mCoverFlowItems that SelectTab just
            // filled, and leaves it hidden.
            LoadCoverFlow();
            ShowBoardAndCanopy();
            // Reconciles the three stores in turn, and then the current tab. The last call decides
            // which store's requests mCurrStoreReqIngredientsList holds for the purchase checks
            // that follow.
            UpdateCartInfo(SCIngredientTabNames.eSCIngredientTabDairy);
            UpdateCartInfo(SCIngredientTabNames.eSCIngredientTabMeats);
            UpdateCartInfo(SCIngredientTabNames.eSCIngredientTabSuperMarket);
            UpdateCartInfo(mPreviousTab);
            UpdateRecipeAndIngredientList();
            RefreshCoverFlow();
            RefreshRecipeList();
            RefreshIngredientList();
            RefreshStoreTabs();
            RefreshDescriptionAndControls();
        }
        
        /// <summary>
        /// Runs when the dialog's show event fires. It tries the carousel slide-in, slides the
        /// bottom panel in when the tutorial handler asks, and refreshes the ingredient strip 0.1 s
        /// later. The delay matters because ResizeIngredientListElement does nothing while this
        /// element still has animations.
        /// </summary>
        public void DialogShowComplete(object inObject)
        {
            ShowCoverFlowAnimation();
            bool shouldPlaySubAnimation = false;
            // When this returns false, the bottom panel stays shifted as SetupScene left it, and
            // isSubBgShown stays false. UpdateQuantityControls then does not enable the buy
            // button.
            shouldPlaySubAnimation = SCTutorialManager.Instance().GetTutorialHandler().ShouldShowSubAnimation(0);
            if(shouldPlaySubAnimation)
            {
                ShowSubBgAnimation();
            }

            renderElement.PerformSelectorAfterDelay(new CSelector(RefreshIngredientList),0.1f);
            
            if(SCTutorialManager.Instance().GetIsTutorialActive())   
            {
                if((SCTutorialManager.Instance().GetCurrentTutorialNumber() == 125)||(SCTutorialManager.Instance().GetCurrentTutorialNumber() == 19))   
                {
                    // Change the sorting order of the list scene.
                    if(SCUtilities.IsDeviceIPad())
                    {
                        CRenderElement ingredientScene = renderElement.ChildWithTag(4986);
                        if(ingredientScene != null)
                        {
                            ingredientScene.UpdateSortingOrder(1,true);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Fires when the buy/info panel has finished moving off screen. It swaps which controls
        /// are visible, then moves the panel back down to its original frame.
        /// </summary>
        public void BottomPanelMoveUpAnimDidEnd(object inObject)
        {
            // The argument is the finished animation. A null argument does nothing, and the cast
            // below expects a CAnimation.
            if(inObject != null)
            {
                // The info control state is read now, so the controls match whatever state the tab
                // holds while the panel is out of view.
                EnableIngredientBuyScene(!GetInfoTabState());
                EnableIngredientInfoScene(GetInfoTabState());                   

                CAnimation anim =  (CAnimation)inObject;
                CRenderElement parenteElement = anim.GetAnimationReceiver();
                parenteElement.RemoveAllAnimations();

                // The duration scales with the distance still to travel back. Example: duration
                // 0.3, original y 100, current y 20 and height 200 give 0.3 × 80 / 200 = 0.12 s. A
                // result of zero or less becomes 0.01 s.
                CRect origFrame = parenteElement.GetOriginalFrame();
                
                // Calculate animation speed relative to our original speed
                float relativeSpeed = SCDefaults.SC_BOTTOM_PANEL_ANIM_DURATION * (origFrame.origin.y - parenteElement.GetFrame().origin.y) / origFrame.size.height;
                
                // Animate using relative speed
                CMoveAnimation moveAnim = new CMoveAnimation().Init(relativeSpeed > 0 ? relativeSpeed : 0.01f, origFrame.origin);
                moveAnim.SetEase(new CEaseCubicIn());
                parenteElement.AddAnimation(moveAnim);
            }
        }
        ///////////////////////////////////////
        // Data Creation for cover flow items
        ///////////////////////////////////////
        
        public bool SCIngredientsSceneFilter(SCGameEntity entity1)
        {
            // Used as the RemoveAll predicate in SortCoverFlowItems: returning true removes the
            // entity.
            bool result = false;
            if ((entity1.GetPriceCoins() == 0) && (entity1.GetPriceCash() == 0) && (entity1.GetChefHatsRequired() == 0) && (entity1.GetGoodiesRequired() == 0))
            {
                // Entities with no coin, cash, hat or goodies requirement are treated as not for
                // sale and are removed from the carousel.
                result = true;
            }
            return result;
        }
        
        /// <summary>
        /// Removes the free entities, then orders the rest by unlock level, lowest first. Items
        /// with equal levels have no guaranteed order.
        /// </summary>
        public void SortCoverFlowItems()
        {
            if (mCoverFlowItems.Count > 0)
            {
                // Filtering runs before sorting, so free entities never reach the comparison.
                // Example: items at unlock levels 3 and 1 plus a free one end up as level 1, then
                // level 3.
                mCoverFlowItems.RemoveAll(SCIngredientsSceneFilter);
                mCoverFlowItems.Sort(SCIngredientsSceneSort);
            }
        }
        
        /// <summary>
        /// Comparison for List.Sort. It is negative when entity1 unlocks at a lower level, so lower
        /// levels come first.
        /// </summary>
        private int SCIngredientsSceneSort(SCGameEntity entity1, SCGameEntity entity2)
        {
            return entity1.GetUnlockLevel().CompareTo(entity2.GetUnlockLevel());
        }
        
        /// <summary>
        /// Loads the bottom panel schema and prepares its labels, booster markers and quantity
        /// counter. SetupScene calls it once, before shifting the panel. UpdateDetails,
        /// UpdateQuantityControls and EnableIngredientBuyScene later look up the tags set up here.
        /// </summary>
        public void CreateBottomView()
        {
            CRenderElement bottomPanel = renderElement.ChildWithTag(4454);
            bottomPanel.ClearGraphics();
            bottomPanel.SetIsVisible(true);
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            SCSchemaManager.Instance.LoadSceneSchemaForElement(bottomPanel,uiScene.renderScene, "main_ui/ingredient_scene_bottom",true);
            bottomPanel.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
            bottomPanel.SetZOrder(bottomPanel.GetZorder() - 1);

            // Make bottom panel invisible
            bottomPanel.SetColor(SCDefaults.SC_CLEAR_COLOR);
            if(SCUtilities.IsDeviceIPad())
            {
                bottomPanel.m_Container.SetColor(SCDefaults.SC_WHITE_COLOR);
            }
            else
            {
                bottomPanel.m_Container.SetColor(SCDefaults.SC_CLEAR_COLOR);
            }
            
            // The counter lookup does not require the element, but the result is used directly, so
            // the schema must contain tag 19030.
            CCounterElement counterControl = CRenderElement_Ext.ChildWithTag<CCounterElement>(bottomPanel,19030,false);
            counterControl.renderElement.SetIsVisible(true);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(counterControl.renderElement,uiScene.renderScene, "main_ui/ingredient_scene_bottom_button",true);
            counterControl.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            
            CTextImageElement buyButtonTitle = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6102,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(buyButtonTitle,"ingr_scene_buy");
            
            CTextImageElement countLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(counterControl.renderElement,6105,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(countLabel,"ingr_scene_count");

            CTextImageElement itemLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6101,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(itemLabel,"ingr_scene_name");

            CTextImageElement priceLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6106,false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(priceLabel,"ingr_scene_coin");

            CTextImageElement descriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6112,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(descriptionLabel,"ingr_scene_desc"); 

            CRenderElement boosterCard = bottomPanel.ChildWithTag(9300);
            // The booster card gets its animation loaded, then paused and hidden. UpdateDetails
            // shows it and resumes the animation only while a cheaper-ingredients booster is
            // active.
            SCAnimationManager.Instance.LoadBoosterMagicAnimation(boosterCard);
            boosterCard.PauseAnimations();
            boosterCard.SetIsVisible(false); 
            
            CRenderElement boosterThumbnail = bottomPanel.ChildWithTag(9792);
            boosterThumbnail.SetIsVisible(false);


            // Tells the counter which children are its plus, minus and count text.
            // HandleButtonAction answers the same tags with a tap sound, and
            // UpdateQuantityControls enables or disables minus by tag.
            counterControl.SetPlusButtonTag(5106u);
            counterControl.SetMinusButtonTag(5105u);
            counterControl.SetCountTextTag(6105u);
            // The counter's range runs from 1 up to the configured store maximum.
            counterControl.SetMaxCount(SCGameVariablesConfigManager.Instance().GetStoreMaxPlusMinusCount());
            counterControl.SetMinCount(1);
            counterControl.SetTarget(this);
            // Each count change calls UpdateGoodiesCount with the counter itself. That is the only
            // place the counter's count is copied into mIngredientPurchaseQuantityCount.
            counterControl.SetCountDidChangeSelector(UpdateGoodiesCount);
            counterControl.SetUp();

        }
        
        /// <summary>
        /// Prepares the recipe board and hides the pieces that only show with an open recipe. It
        /// then creates two horizontal CListElement objects: the recipe list (tag 4313) inside the
        /// recipe area and the ingredient strip (tag 4314) inside the ingredient panel. Both take
        /// this scene as delegate, so their rows come from ListElementItemOrder and
        /// ListElementItemAtIndex.
        /// </summary>
        public void CreateListView()
        {
            CRenderElement mainPanel = renderElement.ChildWithTag(4986);
            
            // Create recipe board
            CRenderElement recipeboard = mainPanel.ChildWithTag(4568);
            recipeboard.ClearGraphics();
            recipeboard.SetColor(SCDefaults.SC_CLEAR_COLOR);
            recipeboard.SetIsVisible(true);
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            SCSchemaManager.Instance.LoadSceneSchemaForElement(recipeboard,uiScene.renderScene, "main_ui/cart_recipe_list_with_ingredient",true);
            recipeboard.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
            
            // if more lock shows no need to show recipe reward panel 
            uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

            // Below level 6, the recipe board is hidden and the frame and item list are shifted
            // down to fill the space. From level 6 on, tutorial step 21 is marked complete, which
            // ends the forced tutorial quantity in UpdateDetails.
            if(currentLevelNumber < 6u)
            {
                recipeboard.SetIsVisible(false);
                CRenderElement framePanel = mainPanel.ChildWithTag(4117);
                if(framePanel != null)
                {
                    CRect frame = framePanel.GetFrame();
                    // Example: a frame at y 100 moves to y 140, while the item list below is moved
                    // by only 10.
                    frame.origin.y += 40f;
                    framePanel.SetFrame(frame,false);
                }

                CRenderElement itemlistElement = renderElement.ChildWithTag(5101);
                CRect itemListElementFrame = itemlistElement.GetFrame();
                itemListElementFrame.origin.y += 10f;
                itemlistElement.SetFrame(itemListElementFrame,false);
            }
            else
            {
                SCTutorialManager.Instance().AddToCompletedTutorialsList(21u);
            }

            if(!SCUtilities.IsDeviceIPad())
            {
                CRenderElement itemListElement = renderElement.ChildWithTag(5101);
                itemListElement.SetZOrder(20f);
            }
            
            // Recipe elements
            CRenderElement recipeElements = mainPanel.ChildWithTag(4566);
            recipeElements.ClearGraphics();
            recipeElements.SetColor(SCDefaults.SC_CLEAR_COLOR);
            CRenderElement ingredientElements = mainPanel.ChildWithTag(4567);
            ingredientElements.ClearGraphics();
            ingredientElements.SetColor(SCDefaults.SC_CLEAR_COLOR);
            // These start hidden. ShowIngredientsForRecipeAtIndex shows tags 4563, 4565 and 4575
            // together with the ingredient panel, and HideIngredientPanel hides them again.
            CRenderElement recipeNotFound = mainPanel.ChildWithTag(4563);
            recipeNotFound.SetIsVisible(false);
            CRenderElement recipeFoundPopup =mainPanel.ChildWithTag(4565);
            recipeFoundPopup.SetIsVisible(false);
            recipeFoundPopup.SetRotationAngle(0);
            CPoint scale = recipeFoundPopup.GetScaleValue();
            // Negating x scale mirrors the popup horizontally.
            recipeFoundPopup.SetScaleValue(CGeometry.CPointMake(-scale.x,scale.y));
            CRenderElement ingredientPanel =mainPanel.ChildWithTag(4564);
            ingredientPanel.SetIsVisible(false);
            CRenderElement tickMark =mainPanel.ChildWithTag(4575);
            tickMark.SetIsVisible(false);
            
            // Create Recipe List
            CListElement listTopElement = new GameObject().AddComponent<CListElement>();
            listTopElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
            CRect recipeElementFrame = recipeElements.GetFrame();
            // The frame starts at 0,0 with the recipe area's size, so the list fills that area.
            listTopElement.renderElement.SetFrame(CGeometry.CRectMake(0,0,recipeElementFrame.size.width,recipeElementFrame.size.height),false);
            listTopElement.renderElement.SetIsVisible(true);
            listTopElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            listTopElement.SetHorizontalPadding(0);
            listTopElement.SetHorizontalBorderPadding(listTopElement.GetHorizontalPadding());
            listTopElement.SetVerticalPadding(0);
            listTopElement.SetVerticalBorderPadding(listTopElement.GetVerticalPadding());
            listTopElement.SetDelegate(this);
            // Both lists have scrolling turned off; the recipe list is moved only by SlideBy in
            // ShowRecipeInListIfHidden.
            listTopElement.SetCanScroll(false);
            listTopElement.renderElement.SetTag(4313);
            // By tag 4313, touch end opens or closes a recipe, drag closes the open one, and touch
            // begin hides the ingredient strip.
            listTopElement.controlElement.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
            listTopElement.controlElement.AddTarget(HandleTouchDragEvent,CTouchEventType.CTouchDrag);
            listTopElement.controlElement.AddTarget(HandleTouchBeginEvent,CTouchEventType.CTouchBegin);
            
            recipeElements.AddChild(listTopElement.renderElement,false);
            // mRequestedRecipeList is still empty at this point, so this first load reports no
            // rows. LoadRecipeList reloads once a tab is chosen.
            listTopElement.ReloadData();
            // The list is released once attached as a child.
            listTopElement.renderElement.Release();
            
            // Create Ingredient List
            CListElement listBelowElement = new GameObject().AddComponent<CListElement>();
            listBelowElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
            CRect ingredientElementFrame = ingredientPanel.GetFrame();
            // The origin is set to half the panel size. Example: a 300 × 80 panel gives origin
            // 150, 40. ResizeIngredientListElement later replaces this with negative half-size
            // offsets.
            ingredientElementFrame.origin.x = ingredientElementFrame.size.width * 0.5f;
            ingredientElementFrame.origin.y = ingredientElementFrame.size.height * 0.5f;
            
            if(SCUtilities.IsDeviceIPad())
            {
                listBelowElement.renderElement.SetFrame(ingredientElementFrame,true);
            }
            else
            {
                ingredientElementFrame.origin.y -= 1;
                listBelowElement.renderElement.SetFrame(ingredientElementFrame,true);
            }
            // The strip starts hidden. ShowIngredientsForRecipeAtIndex shows it when a recipe
            // opens.
            listBelowElement.renderElement.SetIsVisible(false);
            listBelowElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            listBelowElement.SetHorizontalPadding(0);
            listBelowElement.SetHorizontalBorderPadding(listBelowElement.GetHorizontalPadding());
            listBelowElement.SetVerticalPadding(0);
            listBelowElement.SetVerticalBorderPadding(listBelowElement.GetVerticalPadding());   
            listBelowElement.SetDelegate(this);
            listBelowElement.SetCanScroll(false);
            listBelowElement.renderElement.SetTag(4314);
            // Only touch end is hooked here, so dragging over the strip does not close the recipe
            // the way a drag on the recipe list does.
            listBelowElement.controlElement.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
            
            ingredientPanel.AddChild(listBelowElement.renderElement,false);
            // The ingredient list is not loaded automatically; ShowIngredientsForRecipeAtIndex
            // reloads it after filling mRequestedIngredientList.
            listBelowElement.SetAutoLoad(false);
            listBelowElement.renderElement.Release();
        }
        
        /// <summary>
        /// Swaps the store board and canopy images to match mPreviousTab. Prepared and any
        /// unmatched tab reuse the dairy images. Each element is optional and is skipped when
        /// missing. The canopy is tag 4117, the same frame that CreateListView shifts below level
        /// 6.
        /// </summary>
        public void ShowBoardAndCanopy()
        {
            CRenderElement mainPanel = renderElement.ChildWithTag(4986);
            CRenderElement boardElement = renderElement.ChildWithTag(4500);
            if (boardElement != null)
            {
                boardElement.ClearGraphics();
            }
            CRenderElement canopyElement = mainPanel.ChildWithTag(4117);
            if (canopyElement != null)
            {
                canopyElement.ClearGraphics();
            }
            
            // SetGraphics takes a list, so each list holds just the single path chosen below.
            List<string> boardGraphicsId = new List<string>();
            List<string> canopyGraphicsIs = new List<string>();
            
            if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabDairy)
            {
                boardGraphicsId.Add("assets/images/ui_graphics/ingredient_scene/dairy_store_board.png");
                canopyGraphicsIs.Add("assets/images/ui_graphics/ingredient_scene/dairy_store_canopy.png");
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabMeats)
            {
                boardGraphicsId.Add("assets/images/ui_graphics/ingredient_scene/meat_store_board.png");
                canopyGraphicsIs.Add("assets/images/ui_graphics/ingredient_scene/meat_store_canopy.png");
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabSuperMarket)
            {
                boardGraphicsId.Add("assets/images/ui_graphics/ingredient_scene/market_store_board.png");
                canopyGraphicsIs.Add("assets/images/ui_graphics/ingredient_scene/super_market_store_canopy.png");
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabSpice)
            {
                boardGraphicsId.Add("assets/images/ui_graphics/ingredient_scene/chef_store_board.png");
                canopyGraphicsIs.Add("assets/images/ui_graphics/ingredient_scene/chef_store_canopy.png");
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabPrepared)
            {
                boardGraphicsId.Add("assets/images/ui_graphics/ingredient_scene/dairy_store_board.png");
                canopyGraphicsIs.Add("assets/images/ui_graphics/ingredient_scene/dairy_store_canopy.png");
            }
            else
            {
                boardGraphicsId.Add("assets/images/ui_graphics/ingredient_scene/dairy_store_board.png");
                canopyGraphicsIs.Add("assets/images/ui_graphics/ingredient_scene/dairy_store_canopy.png");
            }
            
            if(boardElement != null)
            {
                boardElement.SetGraphics(boardGraphicsId);
            }

            if(canopyElement != null)
            {
                canopyElement.SetGraphics(canopyGraphicsIs);
            }
        }
        
        /// <summary>
        /// Clears the item list and resets the selection to 0 before repopulating. That keeps
        /// mSelectedItemIndex in range for an unmatched tab, which leaves the list empty.
        /// </summary>
        public void SelectTab(SCIngredientTabNames inSelectedTab)
        {
            // Clear needs the list that SetupScene created. Each matched case below then replaces
            // the reference with the list the entity manager returns.
            mCoverFlowItems.Clear();
            RestorePreviousTab();

            mSelectedItemIndex = 0;
            
            // An open info panel is closed with the animation, so the buy controls are back when
            // the new items appear.
            if(GetInfoTabState())
            {
                SetInfoTabState(false,true);
            }

            // mPreviousTab holds the current tab from here on; most methods below branch on it.
            mPreviousTab = inSelectedTab;
            // Each case gathers one or more ingredient categories. Prepared takes canned,
            // refrigerated and frozen; the supermarket tab takes refrigerated and frozen; fruits
            // adds herbs; the rest take one category. An unmatched tab, such as the vegetables tab
            // set in Awake, leaves the list empty.
            switch (inSelectedTab)
            {
                case SCIngredientTabNames.eSCIngredientTabFruits:
                    mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategoryFruitsVegetable);
                    List<SCGameEntity> entities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategoryHerbs);
                    mCoverFlowItems.AddRange(entities);
                    break;
                case SCIngredientTabNames.eSCIngredientTabPrepared:
                    mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategoryCanned);
                    List<SCGameEntity> entities1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategoryRefrigirated);
                    mCoverFlowItems.AddRange(entities1);
                    entities1 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategoryFrozen);
                    mCoverFlowItems.AddRange(entities1);
                    break;
                case SCIngredientTabNames.eSCIngredientTabMeats:
                    mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategoryMeat);
                    break;
                case SCIngredientTabNames.eSCIngredientTabDairy:
                    mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategoryDairy);
                    break;
                case SCIngredientTabNames.eSCIngredientTabSpice:
                    mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategorySpice);
                    break;
                case SCIngredientTabNames.eSCIngredientTabSuperMarket:
                    mCoverFlowItems = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategoryRefrigirated);
                    List<SCGameEntity> entities2 = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeIngredients,(uint)SCGameAccumulatingCategory.eSCGameAccumulatingCategoryFrozen);
                    mCoverFlowItems.AddRange(entities2);
                    break;
                default: 
                    break;
            }
            // Sort game entity list for rendering
            SortCoverFlowItems();
        }
        
        /// <summary>
        /// Builds one carousel element per item, in list order, so carousel index equals
        /// mCoverFlowItems index.
        /// </summary>
        public List<CRenderElement> GetElementsForEntities()
        {
            // Each element is a clone from the animation controller, sized to mElementSize, on
            // this dialog's sorting layer with order 2. LoadCoverFlow releases them after handing
            // them to the carousel.
            List<CRenderElement> entityElementList = new List<CRenderElement>();
            
            for(int count = 0; count < mCoverFlowItems.Count; count ++)
            {
                SCGameEntity entity = mCoverFlowItems[count];
                CRenderElement entityElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
                entityElement.SetFrame(CGeometry.CRectMake(0f,0f,mElementSize.width,mElementSize.height));
                // Load Image
                string imageRobotPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients,(int)SCGameEntityImageTypes.eSCGameEntityImageTypeFTUE);
                // The image path is the ingredients' FTUE image folder, a slash, then the entity's
                // FTUE image name. GetIngredientAtIndex builds strip images the same way.
                imageRobotPath = imageRobotPath + "/" + entity.GetImageName((int)SCGameEntityImageTypes.eSCGameEntityImageTypeFTUE);
                entityElement.UpdateSortingLayer(renderElement.SortingLayer,true);
                entityElement.UpdateSortingOrder(2,true);
                
                entityElement.SetGraphics(new List<string>(){imageRobotPath});
                entityElement.SetColor(SCDefaults.SC_WHITE_COLOR);
                entityElementList.Add(entityElement);
            }
            return entityElementList;
        }
        
        public void RestorePreviousTab()
        {
            switch (mPreviousTab)
            {
                case SCIngredientTabNames.eSCIngredientTabVegitables: 
                    break;
                case SCIngredientTabNames.eSCIngredientTabMeats: 
                    break;
                default: 
                    break;
            }
        }
        
        /// <summary>
        /// Refreshes the name, quantity, price and booster markers for the selected cover flow
        /// item. Nothing is done when the cover flow is empty.
        /// </summary>
        public void UpdateDetails()
        {
            // Both panels are looked up by tag. The counter lookup does not require the element,
            // but it is used without a check.
            CRenderElement mainPanel = renderElement.ChildWithTag(4986);
            CRenderElement bottomPanel = renderElement.ChildWithTag(4454);
            CCounterElement counterControl = CRenderElement_Ext.ChildWithTag<CCounterElement>(bottomPanel,19030,false);

            if (mCoverFlowItems.Count > 0)
            {
                SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
                
                CTextImageElement itemLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6101,true);
                if(itemLabel != null)
                {
                    itemLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetEntityName()));
                }
                
                // This finds the top panel's title, also tag 6101 and set up in SetupScene, and
                // replaces its text with the item name.
                CTextImageElement recipeIngredientTitle = CRenderElement_Ext.ChildWithTag<CTextImageElement>(mainPanel,6101,true);
                if(recipeIngredientTitle != null)
                {
                    recipeIngredientTitle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetEntityName()));
                }

                CTextImageElement countLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(counterControl.renderElement,6105,true);
                int requestedIngredientsCount = 0;
                // A tapped recipe ingredient uses that recipe's outstanding count once. The flag
                // is cleared here, so later refreshes fall back to the overall requested count.
                if(mTappedIngredient && mRecipeListCurrentIndex >= 0)
                {
                    // The -1 check keeps the recipe list from being indexed with -1. With no
                    // recipe open, the overall count below is used instead.
                    requestedIngredientsCount = GetRequestedRecipeIngredientCount(mRequestedRecipeList[mRecipeListCurrentIndex],(int)entity.GetEntityID());
                    mTappedIngredient = false;
                }
                else
                {
                    requestedIngredientsCount = SCGameStateManager.Instance.GetRequestedIngredientCount((int)entity.GetEntityID());
                }
                // Until tutorial step 21 is complete, the quantity is forced to the configured
                // tutorial amount. CreateListView marks that step complete from level 6 onward.
                if(!SCTutorialManager.Instance().IsTutorialStepCompleted(21u))
                {
                    requestedIngredientsCount = SCGameVariablesConfigManager.Instance().GetTutorialCreamBuyCnt();
                }
                // A requested count of 0 still shows a quantity of 1, matching the counter's
                // minimum.
                mIngredientPurchaseQuantityCount = (requestedIngredientsCount == 0)? 1 : requestedIngredientsCount;
                countLabel.SetText(mIngredientPurchaseQuantityCount.ToString());
                // The counter is set to the same value, so its own count agrees with the label.
                counterControl.SetCount(mIngredientPurchaseQuantityCount);

                // Example: unit price 5 and quantity 4 give 20 before any reduction.
                // UpdateQuantityControls, UpdateGoodiesCount, BuyButtonTapped, PurchaseIngredient
                // and OutOfCurrencyDialogSuccessful use the same formula.
                int goodiesRequired = entity.GetGoodiesRequired() * mIngredientPurchaseQuantityCount;
                SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();

                // The discount depends only on the booster type, while the booster card, the
                // thumbnail and the hidden price icon below also require the booster to be active.
                if(boosterInfo.IsOfType(SCOfferTypes.SC_OFFER_CHEAPER_INGREDIENTS))
                {
                    goodiesRequired = boosterInfo.GetReducedValue(goodiesRequired);
                }

                CTextImageElement priceLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6106,false);
                priceLabel.SetText(CUtilities.CStringWithFormat("%d",goodiesRequired));
                
                CRenderElement boosterCard = bottomPanel.ChildWithTag(9300);
                boosterCard.SetIsVisible(boosterInfo.IsActive() && boosterInfo.IsOfType(SCOfferTypes.SC_OFFER_CHEAPER_INGREDIENTS));

                if(boosterCard.IsVisible())
                {
                    boosterCard.ResumeAnimations();
                }
                else
                {
                    boosterCard.PauseAnimations();
                }

                CRenderElement boosterThumbnail = bottomPanel.ChildWithTag(9792);
                boosterThumbnail.SetIsVisible(boosterInfo.IsActive() && boosterInfo.IsOfType(SCOfferTypes.SC_OFFER_CHEAPER_INGREDIENTS));

                CRenderElement priceIcon = bottomPanel.ChildWithTag(4106);
                if(priceIcon != null)
                {
                    // The price icon is faded out exactly when the booster card and thumbnail are
                    // shown.
                    priceIcon.SetAlpha(boosterInfo.IsActive() && boosterInfo.IsOfType(SCOfferTypes.SC_OFFER_CHEAPER_INGREDIENTS)? 0 : 1);
                }


            }
        }
        
        /// <summary>
        /// Writes the localized description of the selected item into the bottom panel; nothing
        /// happens when the carousel is empty. RefreshDescriptionAndControls calls it when
        /// IsDeviceIPad is true, SelectedCoverFlowElementIndex calls it otherwise, and
        /// EnableIngredientInfoScene calls it on every switch.
        /// </summary>
        public void UpdateDescription()
        {
            CRenderElement bottomPanel = renderElement.ChildWithTag(4454);
            if (mCoverFlowItems.Count > 0)
            {
                SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];

                CTextImageElement descriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6112,true);

                if(descriptionLabel.GetText() != entity.GetDescription())
                {
                    descriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetDescription()));
                }
            }
        }
        
        /// <summary>
        /// Redraws the count, price and minus button after IncrementItemQuantity or
        /// DecrementItemQuantity change mIngredientPurchaseQuantityCount directly. Example:
        /// decrementing from 1 gives 0, which is clamped back to 1 with minus disabled.
        /// </summary>
        public void UpdateQuantityControls()
        {
            CRenderElement bottomPanel = renderElement.ChildWithTag(4454);

            if (mCoverFlowItems.Count > 0)
            {
                SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
                
                CTextImageElement countLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6105,true);
                
                // Clamps the quantity at 1 and disables minus at the floor. There is no upper
                // clamp here; the counter's maximum is set in CreateBottomView.
                if(mIngredientPurchaseQuantityCount <= 1)
                {
                    mIngredientPurchaseQuantityCount = 1;
                    CControlElement minusControl = CRenderElement_Ext.ChildWithTag<CControlElement>(bottomPanel,5105,true);
                    minusControl.SetIsActive(false);
                }
                else
                {
                    CControlElement minusControl = CRenderElement_Ext.ChildWithTag<CControlElement>(bottomPanel,5105,true);
                    minusControl.SetIsActive(true);
                }
                
                countLabel.SetText(mIngredientPurchaseQuantityCount.ToString());

                // The price is recomputed from the clamped quantity, with the same booster
                // reduction as UpdateDetails.
                int goodiesRequired = entity.GetGoodiesRequired() * mIngredientPurchaseQuantityCount;
                SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();

                if(boosterInfo.IsOfType(SCOfferTypes.SC_OFFER_CHEAPER_INGREDIENTS))
                {
                    goodiesRequired = boosterInfo.GetReducedValue(goodiesRequired);
                }
                
                CTextImageElement priceLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6106,false);
                priceLabel.SetText(CUtilities.CStringWithFormat("%d",goodiesRequired));
                CControlElement subButton = bottomPanel.ChildWithTag<CControlElement>(5102,true);
                // The buy button is only enabled once ShowSubBgAnimation has shown the panel.
                if(isSubBgShown)
                {
                    subButton.SetIsActive(true);
                }
            }
        }
        
        /// <summary>
        /// Handles the counter callback. A null argument, as passed from
        /// RefreshDescriptionAndControls and PurchaseIngredient, returns without doing anything.
        /// </summary>
        public void UpdateGoodiesCount(object inObject)
        {
            // The cast passes null through, and the check below turns a null argument into a
            // no-op.
            CCounterElement counter =  (CCounterElement)inObject;
            
            if (counter != null)
            {
                if (mCoverFlowItems.Count > 0)
                {
                    // The counter's count becomes the purchase quantity. Its range, 1 up to the
                    // configured store maximum, was set in CreateBottomView.
                    mIngredientPurchaseQuantityCount = counter.GetCount();
                    
                    SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
                    
                    int goodiesRequired = entity.GetGoodiesRequired() * mIngredientPurchaseQuantityCount;
                    SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();

                    if(boosterInfo.IsOfType(SCOfferTypes.SC_OFFER_CHEAPER_INGREDIENTS))
                    {
                        goodiesRequired = boosterInfo.GetReducedValue(goodiesRequired);
                    }

                    // The price label is searched from the counter's parent element, not by the
                    // panel tag.
                    CRenderElement bottomPanel = counter.renderElement.GetParentElement();
                    if(bottomPanel != null)
                    {
                        CTextImageElement priceLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bottomPanel,6106,false);
                        priceLabel.SetText(CUtilities.CStringWithFormat("%d",goodiesRequired));
                        CControlElement subButton = bottomPanel.ChildWithTag<CControlElement>(5102,true);
                        // Unlike UpdateQuantityControls, this enables the buy button without
                        // checking isSubBgShown.
                        subButton.SetIsActive(true);
                    }  
                }
            }
        }

        /// <summary>
        /// Reconciles the requests of the stores' recipes with the stock in
        /// mAvailableIngredientsList, in two passes over the same list. Pass one handles entries
        /// already marked purchased: it reserves their full request from stock, or clears the
        /// purchased flag when stock no longer covers it. It also reserves a partial purchase count
        /// that stock still covers. Pass two hands whatever stock is left to the entries that are
        /// still unpurchased, in list order. Example: stock 5. A purchased entry requesting 3
        /// leaves 2. A later unpurchased entry requesting 4 with purchase count 0 then gets
        /// purchase count 2, and stock drops to 0.
        /// </summary>
        public void UpdateCartInfo(SCIngredientTabNames inTab)
        {
            // The dictionary from GetAvailableIngredients is decremented below as stock is
            // reserved, so each call starts from whatever this returns.
            mAvailableIngredientsList = SCGameStateManager.Instance.GetAvailableIngredients();

            // Spice reads the dairy request list and Prepared the supermarket list, but
            // CheckIsIngredientBelongsToStore returns false for both tabs, so neither pass changes
            // an entry for them. Any other tab keeps the list from the previous call.
            if(inTab == SCIngredientTabNames.eSCIngredientTabDairy)
            {
                mCurrStoreReqIngredientsList = SCGameStateManager.Instance.GetRequestedDairyRecipes();
            }
            else if(inTab == SCIngredientTabNames.eSCIngredientTabMeats)
            {
                mCurrStoreReqIngredientsList = SCGameStateManager.Instance.GetRequestedMeatRecipes();
            }
            else if(inTab == SCIngredientTabNames.eSCIngredientTabSuperMarket)
            {
                mCurrStoreReqIngredientsList = SCGameStateManager.Instance.GetRequestedSuperMarketRecipes();
            }
            else if(inTab == SCIngredientTabNames.eSCIngredientTabSpice)
            {
                mCurrStoreReqIngredientsList = SCGameStateManager.Instance.GetRequestedDairyRecipes();
            }
            else if(inTab == SCIngredientTabNames.eSCIngredientTabPrepared)
            {
                mCurrStoreReqIngredientsList = SCGameStateManager.Instance.GetRequestedSuperMarketRecipes();
            }

            // First clear the not required ingrdients
            foreach(SCRecipeIngredentReq reqInfo in mCurrStoreReqIngredientsList)
            {
                foreach(SCIngredientRequestInfo ingrInfo in reqInfo.mIngredientReqs)
                {
                    // Entries for other stores in the same recipe are skipped, so each call
                    // touches only one store's ingredients.
                    bool belongsToStore = CheckIsIngredientBelongsToStore(ingrInfo.mIngredientID,inTab);

                    if(belongsToStore)
                    {
                        // An ID missing from the stock dictionary counts as 0 in stock.
                        uint available = mAvailableIngredientsList.ContainsKey(ingrInfo.mIngredientID) ? mAvailableIngredientsList[ingrInfo.mIngredientID] : 0;
                        if(ingrInfo.mIsPurchased)
                        {
                            // A purchased entry whose stock has fallen below its request is marked
                            // not purchased, both in the game state and on this entry, so pass two
                            // can refill it.
                            if(available < ingrInfo.mIngredientRequestCount)
                            {
                                SCGameStateManager.Instance.SetIngredientWithRecipeNotPurchased(reqInfo.mRecipeID,ingrInfo.mIngredientID); 
                                ingrInfo.mIsPurchased = false;
                            }
                            else
                            {
                                mAvailableIngredientsList[ingrInfo.mIngredientID] = available - ingrInfo.mIngredientRequestCount;
                            }
                        }
                        else if((ingrInfo.mIngredientPurchaseCount > 0) && (ingrInfo.mIngredientPurchaseCount <= available))
                        {
                            // Stock that cannot cover the partial count reserves nothing in this
                            // pass, and the entry is left for pass two.
                            mAvailableIngredientsList[ingrInfo.mIngredientID] = available - ingrInfo.mIngredientPurchaseCount;
                        }
                    }                                                
                }
            }

            // Pass two runs only after every purchased entry has reserved its share, so stock goes
            // to finished requests before unfinished ones.
            foreach(SCRecipeIngredentReq reqInfo in mCurrStoreReqIngredientsList)
            {
                foreach(SCIngredientRequestInfo ingrInfo in reqInfo.mIngredientReqs)
                {
                    bool belongsToStore = CheckIsIngredientBelongsToStore(ingrInfo.mIngredientID,inTab);
                    if((belongsToStore) && (!ingrInfo.mIsPurchased))
                    {
                        uint available = mAvailableIngredientsList.ContainsKey( ingrInfo.mIngredientID) ? mAvailableIngredientsList[ingrInfo.mIngredientID] : 0;
                        // The outstanding amount is request minus purchase count, so these counts
                        // rely on the purchase count never exceeding the request.
                        if(available < (ingrInfo.mIngredientRequestCount - ingrInfo.mIngredientPurchaseCount))
                        {
                            if(ingrInfo.mIngredientPurchaseCount == 0)
                            {
                                mAvailableIngredientsList[ingrInfo.mIngredientID] = 0;
                                // Example: request 4, purchase count 0 and stock 1 give purchase
                                // count 1 and stock 0, and the entry stays unpurchased.
                                ingrInfo.mIngredientPurchaseCount = available;
                            }
                            else
                            { // We have some available ingredients but still less than required, so add purchased amount and set available to zero.
                                // Partial fill: the remaining stock is added to what was already
                                // assigned, and the entry stays unpurchased.
                                mAvailableIngredientsList[ingrInfo.mIngredientID] = 0;
                                ingrInfo.mIngredientPurchaseCount += available;
                            }
                        }
                        else
                        {
                            // Full fill: exactly the outstanding amount is taken, and the entry
                            // becomes purchased. Example: request 4, purchase 1, stock 5 leaves
                            // stock 2.
                            mAvailableIngredientsList[ingrInfo.mIngredientID] = available - (ingrInfo.mIngredientRequestCount - ingrInfo.mIngredientPurchaseCount);
                            ingrInfo.mIngredientPurchaseCount = ingrInfo.mIngredientRequestCount;
                            ingrInfo.mIsPurchased = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the dairy, meat and supermarket tabs can claim an ingredient; every other tab
        /// returns false. The supermarket tab takes both the market and the ready-to-make subtypes.
        /// </summary>
        private bool CheckIsIngredientBelongsToStore(uint inIngredientId ,SCIngredientTabNames inTab)
        {
            bool belongsToStore = false;
            // The entity is used without a null check, so every ID in the request lists must
            // resolve to an entity.
            SCGameEntity ingrEnt = SCGameEntityManager.Instance.GetGameEntity(inIngredientId);
            uint ingrEntType = ingrEnt.GetEntitySubType();
            if(inTab == SCIngredientTabNames.eSCIngredientTabDairy)
            {
                belongsToStore = (ingrEntType == (uint)SCIngredientSubTypes.eSCIngredientTypeMilkProducts);
            }
            else if(inTab == SCIngredientTabNames.eSCIngredientTabMeats)
            {
                belongsToStore = (ingrEntType == (uint)SCIngredientSubTypes.eSCIngredientTypeMeats);
            }
            else if(inTab == SCIngredientTabNames.eSCIngredientTabSuperMarket)
            {
                belongsToStore = ((ingrEntType == (uint)SCIngredientSubTypes.eSCIngredientTypeGrocery) || (ingrEntType == (uint)SCIngredientSubTypes.eSCIngredientTypeOthers));
            }
            return belongsToStore;
        }

        /// <summary>
        /// The tutorial callback decides whether the close tap is consumed; a consumed tap keeps
        /// the dialog open.
        /// </summary>
        public bool CanCloseDialog()
        {
            bool shouldConsume = true;
            // The close request is reported to the tutorial handler as a tap on tag 5101, the
            // close button's tag in HandleButtonAction.
            shouldConsume = SCTutorialManager.Instance().GetTutorialHandler().IngredientSceneButtonTappedCallback(5101u);
            return !shouldConsume;
        }

        /// <summary>
        /// Used for the close button, background taps and the dialog's close callback. If the
        /// tutorial handler consumes the tap, the dialog stays open.
        /// </summary>
        public void CloseDialog()
        {
            bool shouldConsume = false;
            shouldConsume = SCTutorialManager.Instance().GetTutorialHandler().IngredientSceneButtonTappedCallback(5101u);
            if(!shouldConsume)
            {
                dialogScene.CloseDialog();
            }
        }

        /// <summary>
        /// Registered with the offer manager in SetupScene. It reruns UpdateDetails, which
        /// recomputes the price and booster markers and also resets the quantity to the requested
        /// count.
        /// </summary>
        public void BoosterPackOfferDidEnd()
        {
            UpdateDetails();
        }

        /// <summary>
        /// The storage limit is checked first, so a full store shows the storage dialog even when
        /// goodies would also be short. Example: 48 stored + 3 wanted against a limit of 50 is
        /// refused.
        /// </summary>
        public void BuyButtonTapped(bool isInstant = false)
        {
            int count = SCGameStateManager.Instance.GetAvailableRefrigeratorIngredientsCount();
            int maxCount = SCGameStateManager.Instance.GetMaxRefrigeratorIngredientsCount();
            int newCount = count + mIngredientPurchaseQuantityCount;
            if ( newCount <= maxCount)
            {
                // An index at or past Count, as with an empty carousel, does nothing.
                if (mSelectedItemIndex < mCoverFlowItems.Count)
                {     
                    SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
                    
                    int goodiesRequired = entity.GetGoodiesRequired() * mIngredientPurchaseQuantityCount;
                    int availabelGoodies = SCUserDetailsManager.Instance.GetGoodiesCount();
                    SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();

                    if(boosterInfo.IsOfType(SCOfferTypes.SC_OFFER_CHEAPER_INGREDIENTS))
                    {
                        goodiesRequired = boosterInfo.GetReducedValue(goodiesRequired);
                    }

                    // On a shortfall, the out-of-currency dialog gets InstantBuyTapped. That
                    // callback re-enters here with isInstant true, so the storage and balance
                    // checks run again.
                    if(availabelGoodies >= goodiesRequired)
                    {
                        PurchaseIngredient(isInstant);
                    }
                    else
                    {
                        SCEventManager.Instance.SetBypassGlobalVariables(entity.GetEntityName(),2);
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyGoodies,(uint)goodiesRequired,InstantBuyTapped);
                    }
                }
            }
            else
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog(2, true);
            }
        }

        /// <summary>
        /// The dialog's argument is not used.
        /// </summary>
        public void InstantBuyTapped(object inObject)
        {
            BuyButtonTapped(true);
        }
        
        /// <summary>
        /// Raises the quantity with no upper clamp. UpdateQuantityControls clamps only the floor,
        /// and the counter's own maximum does not apply to this field.
        /// </summary>
        public void IncrementItemQuantity()
        {
            mIngredientPurchaseQuantityCount++;
            UpdateQuantityControls();
        }
        
        /// <summary>
        /// The quantity can reach 0 here, and UpdateQuantityControls then resets it to 1.
        /// </summary>
        public void DecrementItemQuantity()
        {
            mIngredientPurchaseQuantityCount--;
            UpdateQuantityControls();
        }
        
        /// <summary>
        /// Carousel callback. The index lines up with mCoverFlowItems because
        /// GetElementsForEntities builds the elements in list order. The details refresh also
        /// resets the quantity to the requested count.
        /// </summary>
        public void  SelectedCoverFlowElementIndex( int inIndex)
        {
            mSelectedItemIndex = inIndex;
            RefreshDescriptionAndControls();
            if(!SCUtilities.IsDeviceIPad())
            {
                UpdateDescription();
            }
        }

        /// <summary>
        /// Moving the carousel deselects the recipe and hides its ingredient panel.
        /// </summary>
        public void CoverFlowTouchesMoved()
        {
            mRecipeListCurrentIndex = -1;
            HideIngredientPanel();
            RefreshRecipeList();
        }

        /// <summary>
        /// Does the same as CoverFlowTouchesMoved: the open recipe closes when a carousel touch
        /// ends.
        /// </summary>
        public void CoverFlowTouchesEnded()
        {
            mRecipeListCurrentIndex = -1;
            HideIngredientPanel();
            RefreshRecipeList();
        }
        /// <summary>
        /// Touch-end handler for the two lists and the info tab, chosen by the control's render
        /// tag. A tap on either list is ignored while the carousel is still animating, so the
        /// selection cannot change during a slide.
        /// </summary>
        public void HandleTouchEndEvent(object inObject)
        {
            CControlElement controlElement = (CControlElement)inObject;
            CRenderElement TopPanelElement = renderElement.ChildWithTag(4986);
            CCoverFlowElement coverFlowPanel =  CRenderElement_Ext.ChildWithTag<CCoverFlowElement>(TopPanelElement,4108,true);
            bool isCoverFlowAnimating = false;
            if((coverFlowPanel != null) &&(coverFlowPanel.GetIsCoverFlowAnimating()))
            {
                isCoverFlowAnimating = true;
            }
            switch(controlElement.renderElement.GetTag())
            {
                // Recipe list tap: opens the recipe's ingredients, then selects the first
                // unpurchased one after 0.4 s. Taps during carousel movement are ignored.
                case 4313:
                {
                    if(!isCoverFlowAnimating)
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        CListElement listElement = controlElement.gameObject.GetComponent <CListElement>();      
                        // The current index is a CPoint; the methods called below add x and y to
                        // get the row.
                        CPoint selectedIndex = listElement.GetCurrentIndex();
                        ShowIngredientsForRecipeAtIndex(selectedIndex);
                        // Redraws the tick marks and the selected highlight for the new
                        // mRecipeListCurrentIndex.
                        RefreshRecipeList();
                        renderElement.PerformSelectorAfterDelay(new CSelector(SelectFirstIngredient),0.4f);
                    }
                }
                    break;
                case 4314:
                {
                    if(!isCoverFlowAnimating)
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        CListElement listElement = controlElement.gameObject.GetComponent <CListElement>();      
                        CPoint selectedIndex = listElement.GetCurrentIndex();
                        // This also sets mTappedIngredient, so the next details refresh uses the
                        // recipe's outstanding count.
                        ShowSelectedIngredientInCoverFlow(selectedIndex);
                    }
                }
                    break;
                case 10244:
                {
                    SCAudioManager.SC_PLAY_SFX("tap");
                    // Show info panel
                    COnOffControl infoControl = controlElement.gameObject.GetComponent<COnOffControl>();      
                    // The inverse of the control's current state is passed, with animation.
                    SetInfoTabState(!infoControl.GetState(),true);
                }
                    break;
            }
        }
        
        /// <summary>
        /// Only the recipe list registers for drag, in CreateListView.
        /// </summary>
        public void HandleTouchDragEvent(object inObject)
        {
            CControlElement controlElement = (CControlElement)inObject;        
            switch(controlElement.renderElement.GetTag())
            {
                // Dragging the recipe list closes the open recipe, since item positions no longer
                // match the ingredient strip.
                case 4313:
                {
                    mRecipeListCurrentIndex = -1;
                    HideIngredientPanel();
                    RefreshRecipeList();
                }
                    break;
            }
        }
        /// <summary>
        /// Touching the recipe list hides only the strip's list element.
        /// ShowIngredientsForRecipeAtIndex makes it visible again when a recipe opens.
        /// </summary>
        public void HandleTouchBeginEvent(object inObject)
        {
            CControlElement controlElement = (CControlElement)inObject;        
            switch(controlElement.renderElement.GetTag())
            {
                case 4313:
                {
                   ShowIngredientListView(false);
                }
                    break;
            }
        }

        /// <summary>
        /// A tap the tutorial consumes does nothing. Tab taps are also ignored while the carousel
        /// animates. Plus and minus only play a sound here; the counter changes the count itself.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            // The tutorial callback is asked about every tag, including tab taps that are later
            // dropped because the carousel is animating.
            bool bShouldIgnoreTap = SCTutorialManager.Instance().GetTutorialHandler().IngredientSceneButtonTappedCallback((uint)inButtonTag);
            
            CRenderElement TopPanelElement = renderElement.ChildWithTag(4986);
            bool isCoverFlowAnimating = false;
            if(TopPanelElement != null)
            {
                CCoverFlowElement coverFlowPanel =  CRenderElement_Ext.ChildWithTag<CCoverFlowElement>(TopPanelElement,4108,true);
                if((coverFlowPanel != null) &&(coverFlowPanel.GetIsCoverFlowAnimating()))
                {
                    isCoverFlowAnimating = true;
                }
            }

            if(!bShouldIgnoreTap)
            {
                switch(inButtonTag)
                {
                    case 5101:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        // CloseDialog asks the tutorial handler again before closing.
                        CloseDialog();
                    }
                        break;
                    case 5102:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        //buyButton
                        BuyButtonTapped();
                    }
                        break;
                    case 5106:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        //plus button
                    }
                        break;
                    case 5105:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        //minus button
                    }
                        break;
                    case 5560:
                    {
                        if(!isCoverFlowAnimating)
                        {
                            SCAudioManager.SC_PLAY_SFX("tap");
                            HandleTabSelection(SCIngredientTabNames.eSCIngredientTabDairy);
                        }
                        
                    }
                        break;
                    case 5561:
                    {
                        if(!isCoverFlowAnimating)
                        {
                            SCAudioManager.SC_PLAY_SFX("tap");
                            HandleTabSelection(SCIngredientTabNames.eSCIngredientTabMeats);
                        }
                    }
                        break;
                    case 5562:
                    {
                        if(!isCoverFlowAnimating)
                        {
                            SCAudioManager.SC_PLAY_SFX("tap");
                            HandleTabSelection(SCIngredientTabNames.eSCIngredientTabSuperMarket);
                        }
                    }
                        break;
                    // The ad button hides itself after starting the ad.
                    case 12252:
                    {
                        // The ad placement is recorded before the ad UI is opened.
                        SCUserDetailsManager.Instance.SetVideoAdPlacement(SCTapjoyHandler.SUPERSONIC_STORE_KITCHEN_SCENE);
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSuperSonicVideoAdsInStoreUI(); 
                        renderElement.ChildWithTag(12252).SetIsVisible(false); 

                    }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Re-attaches this scene to both lists after RemoveRecipeList and RemoveIngredientList
        /// cleared them. UpdateRecipeAndIngredientList calls it only when there are recipes, so
        /// with none the ingredient strip keeps a null delegate.
        /// </summary>
        public  void SetListDelegate()
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CRenderElement listTopPanelElement = topPanel.ChildWithTag(4566);
            CListElement topListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listTopPanelElement,4313,true);
            topListElement.SetDelegate(this);
            CRenderElement listBelowPanelElement = topPanel.ChildWithTag(4564);
            CListElement belowListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listBelowPanelElement,4314,true);
            belowListElement.SetDelegate(this);
        }

        /// <summary>
        /// Turns all three store tabs off and sets their buttons to graphic index 0.
        /// HandleTabSelection then turns the chosen one on.
        /// </summary>
        public void ResetAllStoreTabs()
        {
            CRenderElement mainPanel = renderElement.ChildWithTag(4986);
            COnOffControl dairyTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(mainPanel,5560,true);
            dairyTab.SetState(false);
            COnOffControl meatsTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(mainPanel,5561,true);
            meatsTab.SetState(false);
            COnOffControl superMarketTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(mainPanel,5562,true);
            superMarketTab.SetState(false);
            
            CRenderElement dairyTabButton = mainPanel.ChildWithTag(4560);
            dairyTabButton.SetCurrentGraphicsIndex(0);
            CRenderElement meatTabButton = mainPanel.ChildWithTag(4561);
            meatTabButton.SetCurrentGraphicsIndex(0);
            CRenderElement superMarketTabButton = mainPanel.ChildWithTag(4562);
            superMarketTabButton.SetCurrentGraphicsIndex(0);
        }

        /// <summary>
        /// Returns false when the top panel or the info control is missing, so callers treat that
        /// case as buy mode.
        /// </summary>
        private bool GetInfoTabState()
        {
            bool state = false;
            CRenderElement ingredientScene = CRenderElement_Ext.ChildWithTag<CRenderElement>(renderElement,4986,false);
            if(ingredientScene != null)
            {
                COnOffControl infoControl = CRenderElement_Ext.ChildWithTag<COnOffControl>(ingredientScene,10244,false);
                state = (infoControl != null)? infoControl.GetState() : false;
            }

            return state;
        }

        /// <summary>
        /// Switching the info tab with animation slides the bottom panel up out of view.
        /// BottomPanelMoveUpAnimDidEnd then swaps the controls and slides it back. Without
        /// animation, the controls are swapped at once.
        /// </summary>
        public void SetInfoTabState(bool inState,bool shouldAnimate)
        {
            CRenderElement parentElement = renderElement.ChildWithTag(4986,false);
            if(parentElement != null)
            {
                COnOffControl infoButton = CRenderElement_Ext.ChildWithTag<COnOffControl>(parentElement,10244,false);
                if(infoButton != null)
                {
                    //set info button state 
                    infoButton.SetState(inState);
                    
                    // Send event for info tab
                    if(mCoverFlowItems.Count > 0)
                    {
                        // The event is sent whether the state turns on or off, but only when the
                        // carousel has items.
                        SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];
                        if(entity!=null)
                        {
                            SCEventManager.Instance.SendIngrediantInfoButtonTappedEvent(entity.GetEntityName());
                        }
                    }

                    // Animate buy panel here
                    CRenderElement bottomPanel = CRenderElement_Ext.ChildWithTag<CRenderElement>(renderElement,4454,true);
                    if((shouldAnimate) && (bottomPanel != null))
                    {
                        bottomPanel.RemoveAllAnimations();

                        // The duration scales with the distance left to the hidden position.
                        // Example: duration 0.3, original y 100 and height 200; from y 100 the
                        // target y -100 is 200 away, giving 0.3 s, and from y 0 it gives 0.15 s.
                        CRect origFrame = bottomPanel.GetOriginalFrame();
                        
                        // Calculate animation speed relative to our original speed
                        float relativeSpeed = SCDefaults.SC_BOTTOM_PANEL_ANIM_DURATION * (bottomPanel.GetFrame().origin.y - (origFrame.origin.y - origFrame.size.height)) / origFrame.size.height;
                        
                        // Animate using relative speed
                        CMoveAnimation moveAnim = new CMoveAnimation().Init(relativeSpeed > 0 ? relativeSpeed : 0.01f, CGeometry.CPointMake(origFrame.origin.x,origFrame.origin.y - origFrame.size.height));
                        moveAnim.SetEase(new CEaseCubicIn());
                        moveAnim.SetHandlerTarget(this);	
                        moveAnim.SetAnimationDidEndSelector(BottomPanelMoveUpAnimDidEnd);
                        bottomPanel.AddAnimation(moveAnim);
                    }
                    else
                    {
                        EnableIngredientBuyScene(!infoButton.GetState());
                        EnableIngredientInfoScene(infoButton.GetState());
                    }
                }
            }
        }
        
        /// <summary>
        /// Shows or hides every buy control: the counter buttons and count, the buy title and
        /// button, and the price icon and label. The booster markers are faded by alpha instead, so
        /// the visibility UpdateDetails chose for them is kept.
        /// </summary>
        public void EnableIngredientBuyScene(bool inState)
        {
            CRenderElement bottomPanel = renderElement.ChildWithTag(4454);
            CCounterElement counterControl = CRenderElement_Ext.ChildWithTag<CCounterElement>(bottomPanel,19030,true);
            CRenderElement minus = counterControl.renderElement.ChildWithTag(5105);
            if(minus != null)
            {
                minus.SetIsVisible(inState);
            }
            CRenderElement plus = counterControl.renderElement.ChildWithTag(5106);
            if(plus != null)
            {
                plus.SetIsVisible(inState);
            }
            CRenderElement buyButtonTitle = bottomPanel.ChildWithTag(6102);
            if(buyButtonTitle != null)
            {
                buyButtonTitle.SetIsVisible(inState);
            }
            CRenderElement priceIcon = bottomPanel.ChildWithTag(4106);
            if(priceIcon != null)
            {
                priceIcon.SetIsVisible(inState);
            }
            CRenderElement priceLabel = bottomPanel.ChildWithTag(6106,false);
            if(priceLabel != null)
            {
                priceLabel.SetIsVisible(inState);
            }
            CTextImageElement countLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(counterControl.renderElement,6105,true);
            if(countLabel != null)
            {
                countLabel.renderElement.SetIsVisible(inState);
            }
            CRenderElement textField = counterControl.renderElement.ChildWithTag(4105);
            if(textField != null)
            {
                textField.SetIsVisible(inState);
            }
            CRenderElement subButton = bottomPanel.ChildWithTag(5102);
            if(subButton != null)
            {
                subButton.SetIsVisible(inState);
            }
            float alphaVal = inState ? 1f : 0f;

            CRenderElement boosterCard = bottomPanel.ChildWithTag(9300);
            if(boosterCard != null)
            {
                boosterCard.SetAlpha(alphaVal);
            }
            CRenderElement boosterThumbnail = bottomPanel.ChildWithTag(9792);
            if(boosterThumbnail != null)
            {
                boosterThumbnail.SetAlpha(alphaVal);
            }
        }
        
        /// <summary>
        /// Refreshes the description first, then shows or hides the description label and its
        /// container, tag 4103.
        /// </summary>
        public void EnableIngredientInfoScene(bool inState)
        {
            UpdateDescription();
            
            CRenderElement bottomPanel = renderElement.ChildWithTag(4454);
            CRenderElement labelDesc = bottomPanel.ChildWithTag(6112);
            if(labelDesc != null)
            {
                labelDesc.SetIsVisible(inState);
            }
            CRenderElement container  = bottomPanel.ChildWithTag(4103);
            if(container!= null)
            {
                container.SetIsVisible(inState);
            }
        }

        /// <summary>
        /// Same selection rule as ShowFirstNonPurchasedIngredient, without the
        /// stay-on-current-index option. It runs 0.4 s after a recipe tap, so the ingredient list
        /// is built first.
        /// </summary>
        public void SelectFirstIngredient()
        {
            int selectCount = 0;
            mShouldWaitForCoverFlow = false;
            
            foreach(int ingrient in mRequestedIngredientList)
            {
                // The -1 check stops the loop at once when no recipe is open, leaving selection 0.
                if((mRecipeListCurrentIndex != -1) && (GetIsPurchasedRequestedRecipeIngredient(mRequestedRecipeList[mRecipeListCurrentIndex],ingrient)))
                {
                    selectCount ++;
                }
                else
                {
                    break;
                }
            }
            if(selectCount >= mRequestedIngredientList.Count)
            {
                selectCount = 0;
            }
            // The point is (0, row); ShowSelectedIngredientInCoverFlow adds x and y back into the
            // row.
            CPoint ingredientIndex = CGeometry.CPointMake(0,selectCount);
            mIngredientListCurrentIndex = selectCount;
            ShowSelectedIngredientInCoverFlow(ingredientIndex);
        }
        
        // show/hide
        public void ShowSubBgAnimation(bool shouldHide=false)
        {
            // Slides the bottom panel to its original frame, or one panel height toward negative y
            // when shouldHide is true, and sets the buy button and isSubBgShown to match. Running
            // panel animations are removed first, so the new move is the only one.
            CRenderElement bottomPanel = renderElement.ChildWithTag(4454);
            CControlElement subButton = bottomPanel.ChildWithTag<CControlElement>(5102,true);
            if(shouldHide)
            {
                subButton.SetIsActive(false);
                isSubBgShown = false;
            }
            else
            {
                subButton.SetIsActive(true);
                isSubBgShown = true;
            }
            CRect origFrame = bottomPanel.GetOriginalFrame();
            
            CMoveAnimation moveAnim = new CMoveAnimation();
            if(shouldHide)
            {
                // Both directions pass the same fixed speed value from SCUserInterfaceManager.
                moveAnim.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed,CGeometry.CPointMake(origFrame.origin.x,origFrame.origin.y - origFrame.size.height));
            }
            else
            {
                moveAnim.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed,origFrame.origin);
            }
            bottomPanel.RemoveAllAnimations();
            bottomPanel.AddAnimation(moveAnim);
            
        }

        /// <summary>
        /// The tab decides which requested-recipe list is shown. Prepared shares the supermarket
        /// list, and any other tab leaves the list empty.
        /// </summary>
        public void SetUpRequestedRecipeList()
        {
            mRequestedRecipeList.Clear();
            if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabDairy)
            {
                mRequestedRecipeList = SCGameStateManager.Instance.GetRequestedDairyRecipesIDList();
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabMeats)
            {
                mRequestedRecipeList = SCGameStateManager.Instance.GetRequestedMeatRecipesIDList();
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabSuperMarket)
            {
                mRequestedRecipeList = SCGameStateManager.Instance.GetRequestedSuperMarketRecipesIDList();
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabSpice)
            {
                mRequestedRecipeList = SCGameStateManager.Instance.GetRequestedSpiceRecipesIDList();
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabPrepared)
            {
                mRequestedRecipeList = SCGameStateManager.Instance.GetRequestedSuperMarketRecipesIDList();
            }
        }

        /// <summary>
        /// Keeps only the recipe's ingredients that belong to the current tab's store.
        /// </summary>
        public void FillRequestedIngredientList(List<int> ingredientList)
        {
            mRequestedIngredientList.Clear();
            foreach(int ingredientID in ingredientList)
            {
                // The entity is used without a null check. Example: for a recipe needing one
                // milk-product and one meat ingredient, the dairy tab keeps only the milk-product
                // one, and an unmatched tab keeps nothing.
                SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)ingredientID);
                SCGameEntityTypes entityType = entity.GetEntityType();
                uint entitySubType = entity.GetEntitySubType();
                
                if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabDairy)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients) && (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeMilkProducts))
                    {
                        mRequestedIngredientList.Add(ingredientID);
                    }
                }
                else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabMeats)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients) && (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeMeats))
                    {
                        mRequestedIngredientList.Add(ingredientID);
                    }
                }
                else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabSuperMarket)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients))
                    {
                        if((entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeGrocery) || (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeOthers))
                        {
                            mRequestedIngredientList.Add(ingredientID);
                        }
                    }
                }
                else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabSpice)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients) && (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeSpices))
                    {
                        mRequestedIngredientList.Add(ingredientID);
                    }
                }
                else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabPrepared)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients))
                    {
                        if((entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeGrocery) || (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeOthers))
                        {
                            mRequestedIngredientList.Add(ingredientID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a recipe into a list item only when the index is in range and the recipe entity
        /// exists; otherwise the element is left as it is.
        /// </summary>
        public void GetRecipeItemImageAtIndex(int inX,int inY,CRenderElement inElement)
        {
            // With one column, x is 0 and the sum is the row.
            int indexValue = inX + inY;
            
            if((mRequestedRecipeList.Count > 0) && (indexValue < mRequestedRecipeList.Count()))
            {
                int entityID = mRequestedRecipeList[indexValue];
                
                SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe,(uint)entityID);
                if(entity != null)
                {
                    inElement.SetIsVisible(true);
                    inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    // The recipe is drawn in its complete cook state.
                    SCGameObjectManager.Instance.FillRecipeForElement(inElement,entityID,SCCookStates.eSCCookStateComplete,true);
                }
            }
        }

        /// <summary>
        /// Builds one recipe list item from the add_cart schema. The item carries a tick mark when
        /// all store ingredients are bought, a highlight on the open recipe, the recipe image and,
        /// during the tutorial, a blink on the first item. The index is not range-checked here; the
        /// row count from ListElementItemOrder bounds it.
        /// </summary>
        private CRenderElement GetRecipeAtIndex(CListElement inListElement,int inX,int inY)
        {
            int indexValue = inX + inY;
            
            CRenderElement newListObject = SCUnityAnimationController.Instance().GetClonedRenderElement();
            
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            SCSchemaManager.Instance.LoadSceneSchemaForElement(newListObject,uiScene.renderScene,"main_ui/add_cart");
            newListObject.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
            newListObject.SetIsVisible(true);
            newListObject.SetColor(SCDefaults.SC_CLEAR_COLOR);
            newListObject.ClearGraphics();
            
            CRenderElement tickMark =newListObject.ChildWithTag(4464);
            // The tick is only hidden here; otherwise it keeps the schema's visibility.
            // RefreshRecipeList later sets it both ways.
            if(!GetHasPurchasedAllIngredientsForRecipe(mRequestedRecipeList[indexValue]))
            {
                tickMark.SetIsVisible(false);
            }
            tickMark.SetZOrder(tickMark.GetZorder() + 100);
            CRenderElement seletedHighlight =newListObject.ChildWithTag(4463);
            if(indexValue == mRecipeListCurrentIndex)
            {
                seletedHighlight.SetIsVisible(true);
            }
            else
            {
                seletedHighlight.SetIsVisible(false);
            }
            
            CRenderElement recipeImageElement = newListObject.ChildWithTag(4462);
            recipeImageElement.ClearGraphics();
            GetRecipeItemImageAtIndex(inX,inY,recipeImageElement);
            
            CRenderElement tutorialHighlight = newListObject.ChildWithTag(6038);
            tutorialHighlight.SetIsVisible(false);
            if(mShouldAnimateRecipeList)
            {
                recipeImageElement.SetAlpha(0f);
                recipeImageElement.RemoveAllAnimations(); 
                SCSchemaManager.Instance.LoadGuideAnimationForElement(recipeImageElement,"guide/pop_up_anim",false,null);
                CRenderElement.UpdateElement(recipeImageElement);
            }
            // During the tutorial, the first recipe item blinks.
            if(indexValue == 0)
            {
                if(SCTutorialManager.Instance().GetIsTutorialActive())
                {
                    tutorialHighlight = newListObject.ChildWithTag(6038);
                    tutorialHighlight.SetIsVisible(true);
                    tutorialHighlight.RemoveAllAnimations();
                    SCSchemaManager.Instance.LoadGuideAnimationForElement(tutorialHighlight,"guide/button_blink_anim",true,null);
                }
            }
            return newListObject;
        }
        
        /// <summary>
        /// Tapping the recipe that is already open closes it, because the open branch requires a
        /// different index. Callers that must force it open reset mRecipeListCurrentIndex to -1
        /// first. A negative or out-of-range index also closes the panel.
        /// </summary>
        public void ShowIngredientsForRecipeAtIndex(CPoint inIndexValue)
        {
            // The list reports its position as (x, y). With the single-column order from
            // ListElementItemOrder, x is 0, so the sum is the row.
            int indexValue = (int)(inIndexValue.x + inIndexValue.y);
            
            CRenderElement parentElement = renderElement.ChildWithTag(4986);
            CRenderElement ingredientScene = parentElement.ChildWithTag(4564);
            CListElement ingredientList  = CRenderElement_Ext.ChildWithTag<CListElement>(ingredientScene,4314,true);
            CRenderElement buyArrow = parentElement.ChildWithTag(4563);
            CRenderElement hat = parentElement.ChildWithTag(4565);
            CRenderElement haveHatList = parentElement.ChildWithTag(4575);
            int recipeCount = mRequestedRecipeList.Count;
            if((mRecipeListCurrentIndex != indexValue) && (recipeCount > 0) && (indexValue < recipeCount) && (indexValue >= 0))
            {
                mRecipeListCurrentIndex = indexValue;
                int recipeIndex = mRequestedRecipeList[indexValue];
                List<int> requestedIngredientList = new List<int>();
                requestedIngredientList = SCGameStateManager.Instance.GetRequestedIngredientListForRecipe(recipeIndex);
                // Filtering comes before resizing, because ResizeIngredientListElement sizes the
                // panel from mRequestedIngredientList.Count.
                FillRequestedIngredientList(requestedIngredientList);
                ResizeIngredientListElement();
                ReloadRecipePanel();
                ingredientList.renderElement.SetIsVisible(true);
                // ReloadRecipePanel above has just cleared the recipe animation flag. The
                // ingredient items are built with the pop-up animation on this reload.
                mShouldAnimateIngredientList = true;
                // Reload data
                ingredientList.SetAutoLoad(false);
                ingredientList.ReloadData();
                // The panel, arrow, hat and tick mark show together. HideIngredientPanel and the
                // else branch hide the same set.
                ingredientScene.SetIsVisible(true);
                buyArrow.SetIsVisible(true);
                hat.SetIsVisible(true);
                haveHatList.SetIsVisible(true);
            }
            else
            {
                // Closing resets the index to -1, so the next tap on any recipe, this one
                // included, opens it.
                mRecipeListCurrentIndex = -1;
                ingredientList.renderElement.SetIsVisible(false);
                ingredientScene.SetIsVisible(false);
                buyArrow.SetIsVisible(false);
                hat.SetIsVisible(false);
                haveHatList.SetIsVisible(false);
            }
        }

        /// <summary>
        /// Delayed form used after the recipe list slides. The object is cast back to CPoint; the
        /// recipe opens at once, and its first unbought ingredient is picked 0.4 s later.
        /// </summary>
        public void ShowIngredientsForRecipeSelector(object inObject)
        {
           CPoint inIndex = (CPoint)inObject;
            ShowIngredientsForRecipeAtIndex(inIndex);
            renderElement.PerformSelectorAfterDelay(new CSelector(ShowFirstNonPurchasedIngredient),0.4f);
        }

        /// <summary>
        /// Hides the panel, arrow, hat and tick mark, but leaves mRecipeListCurrentIndex and the
        /// lists alone. Callers that close the recipe set the index to -1 themselves.
        /// </summary>
        public void HideIngredientPanel()
        {
            CRenderElement mainPanel = renderElement.ChildWithTag(4986);
            CRenderElement ingredientScene = mainPanel.ChildWithTag(4564);
            CRenderElement buyArrow = mainPanel.ChildWithTag(4563);
            CRenderElement hat = mainPanel.ChildWithTag(4565);
            ingredientScene.SetIsVisible(false);
            buyArrow.SetIsVisible(false);
            hat.SetIsVisible(false);
            CRenderElement haveHatList = mainPanel.ChildWithTag(4575);
            haveHatList.SetIsVisible(false);
        }
        
        /// <summary>
        /// Builds one strip item from the select_ingredient schema. The item shows the outstanding
        /// count, a highlight on mIngredientListCurrentIndex, the purchased look, the ingredient
        /// image and a tutorial blink on the first item.
        /// </summary>
        private CRenderElement GetIngredientAtIndex(CListElement inListElement,int inX,int inY)
        {
            int indexValue = inX + inY;
            
            CRenderElement newListObject = SCUnityAnimationController.Instance().GetClonedRenderElement();
            
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            SCSchemaManager.Instance.LoadSceneSchemaForElement(newListObject,uiScene.renderScene, "main_ui/select_ingredient");
            newListObject.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
            newListObject.SetIsVisible(true);
            newListObject.SetColor(SCDefaults.SC_CLEAR_COLOR);
            newListObject.ClearGraphics();
            
            CTextImageElement sizeLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(newListObject,3064,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(sizeLabel,"ingr_scene_need_count");
            
            // Assumes a recipe is open, since the ingredient list is only loaded from
            // ShowIngredientsForRecipeAtIndex.
            int ingrCount = GetRequestedRecipeIngredientCount(mRequestedRecipeList[mRecipeListCurrentIndex],mRequestedIngredientList[indexValue]);
            // Example: a request of 5 with 2 already purchased shows 3.
            sizeLabel.SetText(ingrCount.ToString());
            
            CRenderElement buttonOff = newListObject.ChildWithTag(4466);
            CRenderElement highlight = newListObject.ChildWithTag(4467);
            if(mIngredientListCurrentIndex == indexValue)
            {
                highlight.SetIsVisible(true);
            }
            else
            {
                highlight.SetIsVisible(false);
            }
            // A purchased ingredient hides its count and shows the off graphic, tag 4466.
            if(GetIsPurchasedRequestedRecipeIngredient(mRequestedRecipeList[mRecipeListCurrentIndex],mRequestedIngredientList[indexValue]))
            {
                sizeLabel.renderElement.SetIsVisible(false);
                buttonOff.SetIsVisible(true);
            }
            else
            {
                sizeLabel.renderElement.SetIsVisible(true);
                buttonOff.SetIsVisible(false);
            }

            CRenderElement ingImageElement = newListObject.ChildWithTag(1065);
            ingImageElement.ClearGraphics();
            // Load Image
            SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mRequestedIngredientList[indexValue]);
            string imageIngredientPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients,(int)SCGameEntityImageTypes.eSCGameEntityImageTypeFTUE);
            imageIngredientPath = imageIngredientPath + "/" + ingredientEntity.GetImageName((int)SCGameEntityImageTypes.eSCGameEntityImageTypeFTUE);
            ingImageElement.SetGraphics(new List<string>(){imageIngredientPath});
            ingImageElement.SetColor(SCDefaults.SC_WHITE_COLOR);
            // The pop-up plays only while mShouldAnimateIngredientList is set, which is during the
            // reload right after a recipe opens.
            if(mShouldAnimateIngredientList)
            {
                ingImageElement.RemoveAllAnimations();
                SCSchemaManager.Instance.LoadGuideAnimationForElement(ingImageElement,"guide/pop_up_anim",false,null);
                CRenderElement.UpdateElement(ingImageElement);
            }
            CRenderElement tutorialHighlight = newListObject.ChildWithTag(6039);
            tutorialHighlight.SetIsVisible(false);
            if(indexValue == 0)
            {
                if(SCTutorialManager.Instance().GetIsTutorialActive())
                {
                    tutorialHighlight = newListObject.ChildWithTag(6039);
                    tutorialHighlight.SetIsVisible(true);
                    tutorialHighlight.RemoveAllAnimations();
                    SCSchemaManager.Instance.LoadGuideAnimationForElement(tutorialHighlight,"guide/button_blink_anim",true,null);
                }
            }
            
            return newListObject;
        }
        
        /// <summary>
        /// Sets mTappedIngredient, so the next UpdateDetails uses the open recipe's outstanding
        /// count instead of the overall requested count.
        /// </summary>
        public void ShowSelectedIngredientInCoverFlow(CPoint inIndexValue)
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            
            int indexValue = (int)(inIndexValue.x + inIndexValue.y);
            bool isSelectedItemIndexChanged = false;
            
            // The flag is set before the range check, so even an out-of-range index marks the next
            // details refresh as a tapped ingredient.
            mTappedIngredient = true;
            if ((indexValue >= 0) && (mRequestedIngredientList.Count() > 0) && (indexValue < mRequestedIngredientList.Count()))
            {
                mIngredientListCurrentIndex = indexValue;
                int selectedIngredientID = mRequestedIngredientList[indexValue];

                int ctr = 0;
                // ctr ends at the cover flow position of the ingredient. The first tap after a tab
                // change on the first item plays the slide-in animation instead of sliding to it.
                foreach(SCGameEntity ent in mCoverFlowItems)
                {
                    if(ent.GetEntityID() == selectedIngredientID)
                    {
                        CCoverFlowElement coverFlowPanel =  CRenderElement_Ext.ChildWithTag<CCoverFlowElement>(topPanel,4108,true);
                        coverFlowPanel.renderElement.SetIsVisible(true);
                        if(mIsTabTapped && ctr == 0)
                        {
                            mIsTabTapped = false;
                            coverFlowPanel.SetSlideAnimation();
                        }
                        else
                        {
                            mIsTabTapped = false;
                            int speed = 4;
                            // Speed 4 is passed to the carousel's slide.
                            coverFlowPanel.CoverFlowSlideToIndex(ctr,speed);
                        }
                        break;
                    }
                    ctr ++;
                }
                // Details are refreshed here only when the selected index did not move.
                if(mSelectedItemIndex == ctr)
                {
                    isSelectedItemIndexChanged = true;
                }
                
                // When the ingredient is not in the carousel, ctr ends at Count, so the selection
                // and details stay as they were.
                if(ctr < mCoverFlowItems.Count)
                {
                    mSelectedItemIndex = ctr;
                }
                
                // Clears the pop-up flag once the panel is visible, then redraws the strip
                // highlight at the new mIngredientListCurrentIndex.
                ReloadIngredientPanel();
                RefreshIngredientList();
            }
            if(isSelectedItemIndexChanged)
            {
                RefreshDescriptionAndControls();
            }
        }

        public void ResizeRecipeListElement()
        {
            
        }

        /// <summary>
        /// Positions the ingredient strip centred under the selected recipe item, with the arrow on
        /// its left and the hat on its right. It is skipped entirely while the dialog itself is
        /// animating, because the touch rects it reads would still be moving.
        /// </summary>
        public void ResizeIngredientListElement()
        {
            if(renderElement.Animations().Count == 0)
            {
                CRenderElement parentElement = renderElement.ChildWithTag(4986);
                CRenderElement recipeScene = parentElement.ChildWithTag(4566);
                CListElement topListElement = CRenderElement_Ext.ChildWithTag<CListElement>(recipeScene,4313,true);
                CRenderElement ingredientScene = parentElement.ChildWithTag(4564);
                CRenderElement buyArrow = parentElement.ChildWithTag(4563);
                CRenderElement hat = parentElement.ChildWithTag(4565);
                CListElement belowListElement = CRenderElement_Ext.ChildWithTag<CListElement>(ingredientScene, 4314, true);
                CRenderElement tickMark = parentElement.ChildWithTag(4575);

                // Adjust ingredient list view according to selected recipe item
                int maxWidth = (int)(mRequestedIngredientList.Count * (ListElementItemSize(belowListElement).width + belowListElement.GetHorizontalPadding()));

                CRect currentItemRect = CGeometry.CRectZero;
                // With no recipe selected, the strip is aligned under the first recipe item.
                int index = mRecipeListCurrentIndex >= 0 ? mRecipeListCurrentIndex : 0;
                if(index >= 0)
                {
                    // The lookup uses column 0 and the recipe row, matching the one-column order.
                    CRenderElement currentElement = topListElement.GetObjectAtIndex(0,index);
                    if(currentElement != null)
                    {
                        currentItemRect = SCUserInterfaceManager.Instance().GetUIRect(currentElement.GetTouchRect());
                    }
                }

                float newXValue = currentItemRect.origin.x;
                CRect parentPanelRect = SCUserInterfaceManager.Instance().GetUIRect(ingredientScene.GetParentElement().GetTouchRect());
                // xAdjust is the recipe item's left edge measured from the ingredient panel's
                // parent, both in UI coordinates.
                int xAdjust = (int)(newXValue - parentPanelRect.origin.x);

                CRect ingredientPanelRect = ingredientScene.GetFrame();
                // Centres the strip on the recipe item. Example: xAdjust 100, item width 80 and
                // strip width 180 give 100 + 40 − 90 = 50.
                ingredientPanelRect.origin.x = xAdjust + (currentItemRect.size.width / 2) - maxWidth / 2f;
                ingredientPanelRect.size.width = maxWidth;
                ingredientScene.SetFrame(ingredientPanelRect,false);

                CRect ileIngredientFrame = belowListElement.renderElement.GetFrame();
                ileIngredientFrame.size.width = maxWidth;
                // The list inside the panel is offset by half its size, so it is centred on the
                // panel's origin.
                ileIngredientFrame.origin.x = -ileIngredientFrame.size.width * 0.5f;

                if(SCUtilities.IsDeviceIPad())
                {
                    ileIngredientFrame.origin.y = -ileIngredientFrame.size.height * 0.5f;
                }
                else
                {
                    // Phones get the same one-point downward shift that CreateListView applies
                    // when the list is created.
                    ileIngredientFrame.origin.y = -ileIngredientFrame.size.height * 0.5f - 1;
                }

                belowListElement.renderElement.SetFrame(ileIngredientFrame,false);
                CRenderElement.UpdateElement(belowListElement.renderElement);

                CRect tickMarkFrame = tickMark.GetFrame();
                tickMarkFrame.origin.x = xAdjust + (currentItemRect.size.width / 2) - (tickMarkFrame.size.width / 2);
                tickMark.SetFrame(tickMarkFrame, false);

                CRect buyArrowFrame = buyArrow.GetFrame();
                // Example: a strip at x 50 that is 180 wide, with an arrow 30 wide, puts the arrow
                // at x 20 and the hat at x 230.
                buyArrowFrame.origin.x = ingredientPanelRect.origin.x - buyArrowFrame.size.width;
                buyArrow.SetFrame(buyArrowFrame,false);

                CRect hatFrame = hat.GetFrame();
                hatFrame.origin.x = ingredientPanelRect.origin.x + ingredientPanelRect.size.width;
                hat.SetFrame(hatFrame,false);
            }
        }

        /// <summary>
        /// Outstanding amount for one ingredient of one recipe, request minus purchased, summed
        /// over matching recipe entries. 0 when there is no match.
        /// </summary>
        public int GetRequestedRecipeIngredientCount(int inRecipeID,int inIngriId)
        {
            int count = 0;
            
            // Reads mCurrStoreReqIngredientsList, so the count reflects the store passed to the
            // last UpdateCartInfo.
            foreach(SCRecipeIngredentReq reqInfo in mCurrStoreReqIngredientsList)
            {
                if(reqInfo.mRecipeID == inRecipeID)
                {
                    foreach(SCIngredientRequestInfo ingrInfo in reqInfo.mIngredientReqs)
                    {
                        if(ingrInfo.mIngredientID == inIngriId)
                        {
                            // Example: a request of 5 with purchase count 2 adds 3. A second entry
                            // for the same recipe would add its own outstanding amount.
                            count += (int)(ingrInfo.mIngredientRequestCount - ingrInfo.mIngredientPurchaseCount);
                            break;
                        }
                    }                                                   
                }
            }
            return count;
        }

        /// <summary>
        /// Applies the same tab filter as FillRequestedIngredientList, but returns a new list and
        /// leaves mRequestedIngredientList untouched. GetHasPurchasedAllIngredientsForRecipe can
        /// therefore check any recipe without disturbing the open one.
        /// </summary>
        public List<int> GetRequestedIngredientList(List<int> ingredientList)
        {
            List<int> newList = new List<int>();
            newList.Clear();
            
            for(int count = 0; count < ingredientList.Count; count ++)
            {
                SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)ingredientList[count]);
                SCGameEntityTypes entityType = entity.GetEntityType();
                uint entitySubType = entity.GetEntitySubType();
                
                if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabDairy)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients) && (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeMilkProducts))
                    {
                        newList.Add(ingredientList[count]);
                    }
                }
                else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabMeats)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients) && (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeMeats))
                    {
                        newList.Add(ingredientList[count]);
                    }
                }
                else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabSuperMarket)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients))
                    {
                        if((entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeGrocery) || (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeOthers))
                        {
                            newList.Add(ingredientList[count]);
                        }
                    }
                }
                else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabSpice)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients) && (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeSpices))
                    {
                        newList.Add(ingredientList[count]);
                    }
                }
                else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabPrepared)
                {
                    if((entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients))
                    {
                        if((entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeGrocery) || (entitySubType == (uint)SCIngredientSubTypes.eSCIngredientTypeOthers))
                        {
                            newList.Add(ingredientList[count]);
                        }
                    }
                }
            }
            
            return newList;
        }

        /// <summary>
        /// Returns true for a recipe with no ingredients from the current tab, because the loop
        /// never runs.
        /// </summary>
        private bool GetHasPurchasedAllIngredientsForRecipe(int inRecipeID)
        {
            bool hasPurchased = true;
            // The recipe's ingredient list is fetched again from the game state rather than taken
            // from the strip, so any recipe in the list can be checked.
            List<int> ingredients = SCGameStateManager.Instance.GetRequestedIngredientListForRecipe(inRecipeID);
            List<int> validIngredients = GetRequestedIngredientList(ingredients);
            
            for(int count = 0; count < validIngredients.Count; count ++)
            {
                // The loop stops at the first unbought ingredient.
                if(!GetIsPurchasedRequestedRecipeIngredient(inRecipeID,validIngredients[count]))
                {
                    hasPurchased = false;
                    break;
                }
            }
            return hasPurchased;
        }

        /// <summary>
        /// Defaults to true, so an ingredient with no request entry for the recipe counts as
        /// purchased. The result is false only when a matching entry is found whose flag is false.
        /// </summary>
        private bool GetIsPurchasedRequestedRecipeIngredient(int inRecipeID,int inIngriId)
        {
            bool isPurchased = true;
            for(int count = 0; count < mCurrStoreReqIngredientsList.Count; count ++)
            {
                SCRecipeIngredentReq reqInfo = mCurrStoreReqIngredientsList[count];
                if(reqInfo.mRecipeID == inRecipeID)
                {
                    foreach(SCIngredientRequestInfo ingrInfo in reqInfo.mIngredientReqs)
                    {
                        // Only unbought matches are taken, so a purchased entry leaves the result
                        // true. Example: with entries A purchased and B not for the recipe, A
                        // gives true and B gives false.
                        if((ingrInfo.mIngredientID == inIngriId) && (ingrInfo.mIsPurchased == false))
                        {
                            isPurchased = ingrInfo.mIsPurchased;
                            break;
                        }
                    }
                    if(!isPurchased)
                    {
                        break;
                    }
                }
            }
            return isPurchased;
        }

        /// <summary>
        /// Turns off the ingredient pop-up once the ingredient panel is visible. While the panel is
        /// hidden the flag stays set, so the next build still animates.
        /// </summary>
        public void ReloadIngredientPanel()
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CRenderElement listBelowPanelElement = topPanel.ChildWithTag(4564);
            
            if(listBelowPanelElement.IsVisible())
            {
                mShouldAnimateIngredientList = false;
            }
        }

        /// <summary>
        /// Applies the same rule to the recipe list flag, keyed on the recipe area's visibility.
        /// </summary>
        public void ReloadRecipePanel()
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CRenderElement listTopPanelElement = topPanel.ChildWithTag(4566);
            if(listTopPanelElement.IsVisible())
            {
                mShouldAnimateRecipeList = false;
            }
        }

        /// <summary>
        /// With recipes, the delegates are set again and the first unfinished recipe opens with its
        /// ingredients; without recipes, both lists are emptied.
        /// </summary>
        public void UpdateRecipeAndIngredientList()
        {
            if(mRequestedRecipeList.Count > 0)
            {
                SetListDelegate();
                // Opens the first unfinished recipe and schedules the selection of its ingredient.
                ShowFirstNonPurchasedRecipeInRecipeList(true);
            }
            else
            {
                // The panel is hidden, but mRecipeListCurrentIndex is left as it is.
                HideIngredientPanel();
                mRequestedRecipeList.Clear();
                mRequestedIngredientList.Clear();
            }
        }

        /// <summary>
        /// Keeps rescheduling itself every 5 s until ads are available or the ad element is gone.
        /// </summary>
        public void CheckForVideoAd()
        {
            // If the ad element is gone, the polling stops here.
            CRenderElement videoAd = renderElement.ChildWithTag(12252);
            if(videoAd != null)
            {
                if (SCUserInterfaceManager.Instance().GetUserInterfaceScene().CanShowSuperSonicAds())
                {
                    videoAd.SetIsVisible(true);
                }
                else
                {
                    renderElement.PerformSelectorAfterDelay(new CSelector(CheckForVideoAd), 5f);
                }
            }
        }

        /// <summary>
        /// When the list already holds exactly this many items, only the tick marks and highlights
        /// are updated. Otherwise the whole list is reloaded.
        /// </summary>
        public void RefreshRecipeList()
        {
            int count = mRequestedRecipeList.Count;
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CRenderElement listTopPanelElement = topPanel.ChildWithTag(4566);
            CListElement topListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listTopPanelElement,4313,true);

            if(count > 0)
            {
                CPoint itemOrder = topListElement.GetItemOrder();
                // The list's item order gives one column with y rows; when y equals the recipe
                // count, the built items are reused. Example: 4 recipes and 4 built rows update in
                // place, while 5 recipes against 4 rows cause a reload.
                if((itemOrder.y > 0) && (count == itemOrder.y))
                {
                    for(int i = 0; i < count; i ++)
                    {
                        // Rows that return no object are skipped.
                        CRenderElement listObject = topListElement.GetObjectAtIndex(0,i);
                        if(listObject != null)
                        {
                            CRenderElement tickMark = listObject.ChildWithTag(4464);
                            if(!GetHasPurchasedAllIngredientsForRecipe(mRequestedRecipeList[i]))
                            {
                                tickMark.SetIsVisible(false);
                            }
                            else
                            {
                                tickMark.SetIsVisible(true);
                            }
                            CRenderElement seletedHighlight =listObject.ChildWithTag(4463);
                            if(i == mRecipeListCurrentIndex)
                            {
                                seletedHighlight.SetIsVisible(true);
                            }
                            else
                            {
                                seletedHighlight.SetIsVisible(false);
                            }
                        }
                    }
                }
                else
                {
                    // A reload rebuilds every item through GetRecipeAtIndex.
                    topListElement.ReloadData();
                }
            }
        }

        /// <summary>
        /// Detaches the recipe list from this scene during a tab switch. LoadRecipeList attaches it
        /// again.
        /// </summary>
        public void RemoveRecipeList()
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CRenderElement listTopPanelElement = topPanel.ChildWithTag(4566);
            CListElement topListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listTopPanelElement,4313,true);

            topListElement.SetDelegate(null);
        }
        
        /// <summary>
        /// Reattaches this scene as delegate and rebuilds the rows from the recipe list for the
        /// current tab.
        /// </summary>
        public void LoadRecipeList()
        {
            SetUpRequestedRecipeList();
            
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CRenderElement listTopPanelElement = topPanel.ChildWithTag(4566);
            CListElement topListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listTopPanelElement,4313,true);
            topListElement.SetDelegate(this);
            topListElement.ReloadData();
        }

        /// <summary>
        /// Resizes first, then updates the highlights in place, but only when the item count
        /// matches the built list.
        /// </summary>
        public void RefreshIngredientList()
        {
            // Positions are updated even when the counts below differ and no highlight changes.
            ResizeIngredientListElement();
            int count = mRequestedIngredientList.Count;
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CRenderElement listBelowPanelElement = topPanel.ChildWithTag(4564);
            CListElement belowListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listBelowPanelElement,4314,true);
            
            if(count > 0)
            {
                CPoint itemOrder = belowListElement.GetItemOrder();
                if((itemOrder.y > 0) && (count == itemOrder.y))
                {
                    for(int i = 0; i < count; i ++)
                    {
                        CRenderElement listObject = belowListElement.GetObjectAtIndex(0,i);
                        CRenderElement highlight = listObject.ChildWithTag(4467);
                        if(mIngredientListCurrentIndex == i)
                        {
                            highlight.SetIsVisible(true);
                        }
                        else
                        {
                            highlight.SetIsVisible(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches the whole dialog for tag 4314 and shows or hides only the list element, not its
        /// panel.
        /// </summary>
        public void ShowIngredientListView(bool inState)
        {
            CListElement belowListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,4314,true);
            belowListElement.renderElement.SetIsVisible(inState);
        }
        
        
        /// <summary>
        /// Detaches the strip from this scene. SetListDelegate attaches it again when recipes
        /// exist.
        /// </summary>
        public void RemoveIngredientList()
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CRenderElement listBelowPanelElement = topPanel.ChildWithTag(4564);
            CListElement belowListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listBelowPanelElement,4314,true);

            belowListElement.SetDelegate(null);
        }

        public void LoadIngredientList()
        {
        }

        /// <summary>
        /// Each store badge shows its count of ingredients still to buy and is hidden at 0.
        /// </summary>
        public void RefreshStoreTabs()
        {
            // Refresh notification
            CRenderElement ingredientScene = renderElement.ChildWithTag(4986);
            
            CRenderElement dairyNotification = ingredientScene.ChildWithTag(4591);
            CTextImageElement dairyLabel =  dairyNotification.ChildWithTag<CTextImageElement>(3400,true);
            uint unlockedIngrCount = 0;
            // Example: 3 dairy ingredients left to buy show the dairy badge with the text 3.
            unlockedIngrCount = SCGameStateManager.Instance.GetAllDairyIngredientsToPurchaseCount();
            if(unlockedIngrCount > 0)
            {
                dairyNotification.SetIsVisible(true);
                dairyLabel.SetText(unlockedIngrCount.ToString());
            }
            else
            {
                dairyNotification.SetIsVisible(false);
                dairyLabel.SetText("0");
            }
            CRenderElement meatNotification = ingredientScene.ChildWithTag(4592);
            // The same label variable is reused for the meat and supermarket badges.
            dairyLabel =  meatNotification.ChildWithTag<CTextImageElement>(3400,true);
            unlockedIngrCount = SCGameStateManager.Instance.GetAllMeatIngredientsToPurchaseCount();
            if(unlockedIngrCount > 0)
            {
                meatNotification.SetIsVisible(true);
                dairyLabel.SetText(unlockedIngrCount.ToString());
            }
            else
            {
                meatNotification.SetIsVisible(false);
                dairyLabel.SetText("0");
            }
            CRenderElement superMarketNotification = ingredientScene.ChildWithTag(4593);
            dairyLabel =  superMarketNotification.ChildWithTag<CTextImageElement>(3400,true);
            unlockedIngrCount = SCGameStateManager.Instance.GetAllSuperMarketIngredientsToPurchaseCount();
            if(unlockedIngrCount > 0)
            {
                superMarketNotification.SetIsVisible(true);
                dairyLabel.SetText(unlockedIngrCount.ToString());
            }
            else
            {
                superMarketNotification.SetIsVisible(false);
                dairyLabel.SetText("0");
            }
        }

        /// <summary>
        /// Ignores a tap on the tab that is already on, and any tap while the cover flow is still
        /// positioning.
        /// </summary>
        public void HandleTabSelection(SCIngredientTabNames inSelectedTab)
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            COnOffControl currentTab = null;
            CRenderElement topPanelTabButton = null;

            
            if(inSelectedTab == SCIngredientTabNames.eSCIngredientTabDairy)
            {
                currentTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,5560,true);
                topPanelTabButton = topPanel.ChildWithTag(4560);
            }
            else if(inSelectedTab == SCIngredientTabNames.eSCIngredientTabMeats)
            {
                currentTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,5561,true);
                topPanelTabButton = topPanel.ChildWithTag(4561);
            }
            else if(inSelectedTab == SCIngredientTabNames.eSCIngredientTabSuperMarket)
            {
                currentTab = CRenderElement_Ext.ChildWithTag<COnOffControl>(topPanel,5562,true);
                topPanelTabButton = topPanel.ChildWithTag(4562);
            }
            if(!mShouldWaitForCoverFlow && (currentTab != null) && (!currentTab.GetState()))
            {
                mIsTabTapped = true;
                // With the index at -1, ShowFirstNonPurchasedRecipeInRecipeList searches from the
                // first recipe.
                mRecipeListCurrentIndex = -1;
                ResetAllStoreTabs();
                currentTab.SetState(true);
                if(topPanelTabButton != null)
                {
                    topPanelTabButton.SetCurrentGraphicsIndex(1);
                }

                RemoveCoverFlow();
                RemoveRecipeList();
                RemoveIngredientList();
                // SelectTab must come before LoadRecipeList and UpdateCartInfo, because both read
                // mPreviousTab. UpdateCartInfo must come before UpdateRecipeAndIngredientList,
                // because the purchase checks read its result.
                SelectTab(inSelectedTab);
                LoadRecipeList();
                LoadIngredientList();
                LoadCoverFlow();
                ShowBoardAndCanopy();
                // Only the new store's cart is reconciled here, while SelectForIngredientType
                // reconciles all three stores first.
                UpdateCartInfo(mPreviousTab);
                UpdateRecipeAndIngredientList();
                RefreshCoverFlow();
                RefreshRecipeList();
                RefreshIngredientList();
                RefreshStoreTabs();
                RefreshDescriptionAndControls();
                // The slide-in is tried here; SelectForIngredientType does not call it.
                ShowCoverFlowAnimation();
            }
        }
        
        public void RefreshCoverFlow()
        {
        }
        
        /// <summary>
        /// Clears the carousel's state; LoadCoverFlow rebuilds its elements.
        /// </summary>
        public void RemoveCoverFlow()
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CCoverFlowElement coverFlowPanel =  CRenderElement_Ext.ChildWithTag<CCoverFlowElement>(topPanel,4108,true);
            coverFlowPanel.ResetCoverFlow();
        }
        
        /// <summary>
        /// Builds the carousel for the current items. The elements are released after being handed
        /// over, and the carousel stays hidden until ShowCoverFlowAnimation or an ingredient
        /// selection shows it.
        /// </summary>
        public void LoadCoverFlow()
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CCoverFlowElement coverFlowPanel =  CRenderElement_Ext.ChildWithTag<CCoverFlowElement>(topPanel,4108,true);
            
            // CoverFlowInfo is assigned field by field, so every field is set in both branches. C#
            // requires a local struct to be fully assigned before it is passed.
            CoverFlowInfo coverFlowInfo;
            if(SCUtilities.IsDeviceIPad())
            {
                coverFlowInfo.numberOfElements = mCoverFlowItems.Count;
                // When IsDeviceIPad is true, the gap is 220 and the vertical offset -40; otherwise
                // they are 120 and -20. Both show one element at each end and scale by 1.9.
                coverFlowInfo.gapBetweenElement = 220;
                coverFlowInfo.visibleCountOfElementInOneEnd = 1;
                coverFlowInfo.elementSize = mElementSize;
                coverFlowInfo.elementScaleValue = 1.9f;
                coverFlowInfo.elementYDisplacementValue = -40;
            }
            else
            {
                coverFlowInfo.numberOfElements = mCoverFlowItems.Count;
                coverFlowInfo.gapBetweenElement = 120;
                coverFlowInfo.visibleCountOfElementInOneEnd = 1;
                coverFlowInfo.elementSize = mElementSize;
                coverFlowInfo.elementScaleValue = 1.9f;
                coverFlowInfo.elementYDisplacementValue = -20;
            }
            
            List<CRenderElement> renderElementsList = GetElementsForEntities();
            
            // Old children are removed and the carousel reset before the new elements are passed
            // in.
            coverFlowPanel.renderElement.RemoveAllChilds(false); 
            coverFlowPanel.ResetCoverFlow();
            coverFlowPanel.InitializeAndCreateCoverFlowElements(coverFlowInfo,renderElementsList);
            
            for(int i = 0; i < renderElementsList.Count; i++)
            {
                if(renderElementsList[i] != null)
                {
                    // Each element is released once the carousel has it, as CreateListView does
                    // with the lists.
                    renderElementsList[i].Release();
                }
            }
            
            coverFlowPanel.renderElement.SetIsVisible(false);
            renderElementsList.Clear();
            
        }
        
        /// <summary>
        /// Outside the tutorial, the carousel slides in on its own only when the store has no
        /// recipes or nothing left to buy. Otherwise the automatic ingredient selection shows it.
        /// During the tutorial it is shown without animation, except for tutorial 19.
        /// </summary>
        public void ShowCoverFlowAnimation()
        {
            CRenderElement topPanel = renderElement.ChildWithTag(4986);
            CCoverFlowElement coverFlowPanel =  CRenderElement_Ext.ChildWithTag<CCoverFlowElement>(topPanel,4108,true);
            if(!SCTutorialManager.Instance().GetIsTutorialActive())
            {
                bool shouldPlayAnimation = false;
                if(mRequestedRecipeList.Count == 0)
                {
                    shouldPlayAnimation = true;
                }
                else
                {
                    uint unlockedIngrCount = 0;
                    // Spice and prepared fall to the default case, so those tabs do not slide in
                    // here while they have recipes.
                    switch(mPreviousTab)
                    {
                        case SCIngredientTabNames.eSCIngredientTabDairy:
                        unlockedIngrCount = SCGameStateManager.Instance.GetAllDairyIngredientsToPurchaseCount();
                        if(unlockedIngrCount == 0)
                        {
                            shouldPlayAnimation = true;
                        }
                        break;
                        
                        case SCIngredientTabNames.eSCIngredientTabMeats:
                        unlockedIngrCount = SCGameStateManager.Instance.GetAllMeatIngredientsToPurchaseCount();
                        if(unlockedIngrCount == 0)
                        {
                            shouldPlayAnimation = true;
                        }
                        break;
                        
                        case SCIngredientTabNames.eSCIngredientTabSuperMarket:
                        unlockedIngrCount = SCGameStateManager.Instance.GetAllSuperMarketIngredientsToPurchaseCount();
                        if(unlockedIngrCount == 0)
                        {
                            shouldPlayAnimation = true;
                        }
                        break;
                        
                        default:
                        break;
                    }
                }

                if(shouldPlayAnimation)
                {
                    coverFlowPanel.renderElement.SetIsVisible(true);
                    coverFlowPanel.SetSlideAnimation();    
                }
            }
            else if(SCTutorialManager.Instance().GetCurrentTutorialNumber() != 19)
            {
                coverFlowPanel.renderElement.SetIsVisible(true);
            }
        }

        /// <summary>
        /// Refreshes the bottom panel for the selected item. UpdateDetails sets the name, quantity
        /// and price, the description follows when IsDeviceIPad is true, and
        /// UpdateGoodiesCount(null) returns at once.
        /// </summary>
        public void RefreshDescriptionAndControls()
        {
            UpdateDetails();
            if(SCUtilities.IsDeviceIPad())
            {
                UpdateDescription();
            }
            UpdateGoodiesCount(null);
        }
        
        /// <summary>
        /// Both lists are one column with one row per entry.
        /// </summary>
        public CPoint ListElementItemOrder(CListElement inListElement)
        {
            CPoint order = CGeometry.CPointMake(0,0);
            
            // Example: 4 recipes give (1, 4), a single column of four rows. Any other list gets
            // (0, 0).
            if(inListElement.renderElement.GetTag() == 4313)
            {
                ResizeRecipeListElement();
                order = CGeometry.CPointMake(1,mRequestedRecipeList.Count);
            }
            else if(inListElement.renderElement.GetTag() == 4314)
            {
                // The strip is repositioned each time its row count is asked for.
                ResizeIngredientListElement();
                order = CGeometry.CPointMake(1,mRequestedIngredientList.Count);
            }
            
            return order;
        }

        /// <summary>
        /// Builds the item at (inX, inY) for whichever list asks; an unknown tag returns null.
        /// </summary>
        public CRenderElement ListElementItemAtIndex(CListElement inListElement,int inX,int inY)
        {
            CRenderElement newRenderElement = null;
            
            if(inListElement.renderElement.GetTag() == 4313)
            {
                newRenderElement = GetRecipeAtIndex(inListElement,inX,inY);
            }
            else if(inListElement.renderElement.GetTag() == 4314)
            {
                newRenderElement = GetIngredientAtIndex(inListElement,inX,inY);
            }
            
            return newRenderElement;
        }
        
        /// <summary>
        /// Item size comes from the schema that each list's items load, and
        /// ResizeIngredientListElement uses the strip's width for the panel size. A null or unknown
        /// list gets zero.
        /// </summary>
        public CSize ListElementItemSize(CListElement inListElement)
        {
            CSize elementSize = CGeometry.CSizeMake(0,0);
            
            if((inListElement != null) && (inListElement.renderElement.GetTag() == 4313))
            {
                elementSize =  SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/add_cart");
            }
            else if((inListElement != null) && (inListElement.renderElement.GetTag() == 4314))
            {
                elementSize =  SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/select_ingredient");
            }
            return elementSize;
        }
        
        /// <summary>
        /// Buys mIngredientPurchaseQuantityCount units of the selected cover flow item. The balance
        /// and storage checks are done by the callers, BuyButtonTapped and
        /// OutOfCurrencyDialogSuccessful.
        /// </summary>
        public void  PurchaseIngredient(bool isInstant)
        {
            // The index is not checked here; callers only reach this with a selected item.
            SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];

            CRenderElement parentElement = renderElement.ChildWithTag(4986);
            CCoverFlowElement coverFlowPanel =  CRenderElement_Ext.ChildWithTag<CCoverFlowElement>(parentElement,4108,true);

            int requestedCount = 0;
            // With no recipe open, requestedCount stays 0.
            if(mRecipeListCurrentIndex >= 0)
            {
                requestedCount = GetRequestedRecipeIngredientCount(mRequestedRecipeList[mRecipeListCurrentIndex],(int)entity.GetEntityID());
            }

            // While the cover flow is still sliding, the quantity is replaced with the open
            // recipe's outstanding count, or 1 when nothing is outstanding.
            if((coverFlowPanel.GetIsCoverFlowAnimating()) && (entity != null) && (mRequestedRecipeList.Count > 0))
            {
                mIngredientPurchaseQuantityCount = (requestedCount > 0) ? requestedCount : 1;
            }

            // Buying less than the recipe still needs keeps the ingredient selected for the next
            // automatic selection.
            if(requestedCount > mIngredientPurchaseQuantityCount)
            {
                mShouldUseIngredientCurrentIndex = true;
            }
            
            // The storage UI receives the entity and the final quantity.
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(entity,CGeometry.CPointZero,mIngredientPurchaseQuantityCount);
            // Cost is unit price × quantity, reduced when the current booster pack is of the
            // cheaper-ingredients type. Example: 8 per unit × 3 gives 24 before the reduction.
            int goodiesRequired = entity.GetGoodiesRequired() * mIngredientPurchaseQuantityCount;
            SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();

            if(boosterInfo.IsOfType(SCOfferTypes.SC_OFFER_CHEAPER_INGREDIENTS))
            {
                goodiesRequired = boosterInfo.GetReducedValue(goodiesRequired);
            }

            
            // Stock is added before the recipe is marked, and UpdateCartInfo then recomputes every
            // entry of the store from the new stock.
            SCGameStateManager.Instance.AddAvailableIngredient(entity.GetEntityID(),mIngredientPurchaseQuantityCount);
            string itemName = entity.GetEntityName();
            SCEventManager.Instance.SendVirtualItemPurchaseEvent(itemName, SCEventNames.VIRTUAL_CURRENCY_GOODIES, goodiesRequired, mIngredientPurchaseQuantityCount);
            SCEventManager.Instance.SendGoodieSinksByLevel(1,goodiesRequired);
            SCEventManager.Instance.SendSimplePurchaseEvent((int)SCTransactionType.INGREDIENT_STORE_COLLECTION_EVENT, itemName);
            // Goodies are deducted at the booster-reduced cost.
            SCUserDetailsManager.Instance.UseGoodies(goodiesRequired,true);
            SCEventManager.Instance.SendGoodieSinksByLevel(1, goodiesRequired);

            if(mRecipeListCurrentIndex >= 0)
            {
                // The open recipe's entry is marked with the quantity bought. With no recipe open,
                // only the stock changes.
                SCGameStateManager.Instance.SetIngredientWithRecipePurchased(mRequestedRecipeList[mRecipeListCurrentIndex],(int)entity.GetEntityID(),(uint)mIngredientPurchaseQuantityCount);
            }
            // Recomputes the store's entries and badges, then moves on to the next unfinished
            // recipe, which redraws the list.
            UpdateCartInfo(mPreviousTab);
            ReloadIngredientPanel();
            RefreshStoreTabs();
            ShowFirstNonPurchasedRecipeInRecipeList();
            RefreshRecipeList();
            // The counter returns to 1 after every purchase. UpdateGoodiesCount(null) returns
            // without doing anything, because it needs the counter object.
            mIngredientPurchaseQuantityCount = 1;
            UpdateGoodiesCount(null);

            SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
        }
        
        /// <summary>
        /// Runs the balance check again after the currency dialog, with the same discounted cost as
        /// BuyButtonTapped, before buying.
        /// </summary>
        public void OutOfCurrencyDialogSuccessful()
        {
            SCGameEntity entity = mCoverFlowItems[mSelectedItemIndex];

            int goodiesRequired = entity.GetGoodiesRequired() * mIngredientPurchaseQuantityCount;
            int availaibleGoodies = SCUserDetailsManager.Instance.GetGoodiesCount();
            SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();

            if(boosterInfo.IsOfType(SCOfferTypes.SC_OFFER_CHEAPER_INGREDIENTS))
            {
                goodiesRequired = boosterInfo.GetReducedValue(goodiesRequired);
            }

            if(availaibleGoodies >= goodiesRequired)
            {
                PurchaseIngredient(true);
            }
        }
        
        public void OutOfCurrencyDialogFailed()
        {
        }
        
        /// <summary>
        /// Reopens the current recipe if it still needs ingredients. Otherwise it looks for the
        /// next unfinished recipe from the current index onward, and then from the start. When
        /// every recipe is complete, it closes the ingredient panel. Finding a recipe always resets
        /// the index to -1 first, so ShowIngredientsForRecipeAtIndex opens it instead of toggling
        /// it closed.
        /// </summary>
        public void ShowFirstNonPurchasedRecipeInRecipeList(bool inShouldAnimateCoverFlow = false)
        {
            int count = mRequestedRecipeList.Count;
            bool shouldUpdateList = true;

            // For tabs other than dairy, meat and supermarket, IsAllIngredientsPurchasedForRecipe
            // returns false, so an open recipe on those tabs is always reopened by this branch.
            if((mRecipeListCurrentIndex != -1) && (!IsAllIngredientsPurchasedForRecipe(mRequestedRecipeList[mRecipeListCurrentIndex])))
            {
                CPoint newIndex = CGeometry.CPointMake(0,mRecipeListCurrentIndex);
                mRecipeListCurrentIndex = -1;
                shouldUpdateList = false;
                ShowIngredientsForRecipeAtIndex(newIndex);
                // The ingredient is picked 0.4 s later, after the strip has reloaded.
                renderElement.PerformSelectorAfterDelay(new CSelector(ShowFirstNonPurchasedIngredient),0.4f);
            }
            else
            {
                bool tmpShouldSearchFromBeginning = true;
                if(mRecipeListCurrentIndex != -1)
                {
                    // Example: with 4 recipes, the open one at index 1 finished and index 2
                    // unfinished, index 2 opens. If none from index 1 on is unfinished, the search
                    // below starts again at 0.
                    for(int i = mRecipeListCurrentIndex; i < count; i ++)
                    {
                        if(!IsAllIngredientsPurchasedForRecipe(mRequestedRecipeList[i]))
                        {
                            CPoint newIndex = CGeometry.CPointMake(0,i);
                            mRecipeListCurrentIndex = -1;
                            shouldUpdateList = false;
                            tmpShouldSearchFromBeginning = false;
                           
                            // When the recipe item is scrolled out of view, the list slides first.
                            // Its ingredients are then shown after 0.7 s instead of 0.4 s, so the
                            // slide can finish before positions are measured.
                            bool shouldWaitToLoadIngredientList = ShowRecipeInListIfHidden(i);
                            if(shouldWaitToLoadIngredientList)
                            {
                                CPoint ingredientIndex = new CPoint(0,0);
                                ingredientIndex = newIndex;
                                renderElement.PerformSelectorWithObjectAfterDelay(new CSelectorWithParam(ShowIngredientsForRecipeSelector),ingredientIndex,0.7f);
                            }
                            else
                            {
                                ShowIngredientsForRecipeAtIndex(newIndex);
                                renderElement.PerformSelectorAfterDelay(new CSelector(ShowFirstNonPurchasedIngredient),0.4f);
                            }
                            break;
                        }
                    }
                    
                }
                if(tmpShouldSearchFromBeginning)
                {
                    for(int i = 0; i < count; i ++)
                    {
                        if(!IsAllIngredientsPurchasedForRecipe(mRequestedRecipeList[i]))
                        {
                            CPoint newIndex = CGeometry.CPointMake(0,i);
                            mRecipeListCurrentIndex = -1;
                            shouldUpdateList = false;
                            
                            bool shouldWaitToLoadIngredientList = ShowRecipeInListIfHidden(i);
                            if(shouldWaitToLoadIngredientList)
                            {
                                CPoint ingredientIndex = new CPoint(0,0);
                                ingredientIndex = newIndex;
                                renderElement.PerformSelectorWithObjectAfterDelay(new CSelectorWithParam(ShowIngredientsForRecipeSelector),ingredientIndex,0.7f);
                            }
                            else
                            {
                                ShowIngredientsForRecipeAtIndex(newIndex);
                                renderElement.PerformSelectorAfterDelay(new CSelector(ShowFirstNonPurchasedIngredient),0.4f);
                            }
                            break;
                        }
                    }
                }
                // Reached only when no unfinished recipe was found. Index (-1, -1) sums to -2,
                // which takes the closing branch.
                if((count > 0) && (shouldUpdateList))
                {
                    ReloadRecipePanel();
                    mRecipeListCurrentIndex = -1;
                    ShowIngredientsForRecipeAtIndex(CGeometry.CPointMake(-1,-1));
                }
            }
        }
        
        /// <summary>
        /// Selects the first ingredient of the open recipe that is not yet purchased, or wraps to 0
        /// when all are purchased. After a partial buy, PurchaseIngredient sets
        /// mShouldUseIngredientCurrentIndex, so the same ingredient stays selected instead.
        /// </summary>
        public void ShowFirstNonPurchasedIngredient()
        {
            int selectCount = 0;
            mShouldWaitForCoverFlow = false;

            if(mShouldUseIngredientCurrentIndex)
            {
                // The index from the last selection is reused once, and the flag is cleared.
                selectCount = mIngredientListCurrentIndex;
                mShouldUseIngredientCurrentIndex = false;
            }
            else
            {
                // Counts the leading run of purchased ingredients. With no recipe open, the count
                // stays 0.
                foreach(int ingrient in mRequestedIngredientList)
                {
                    if((mRecipeListCurrentIndex != -1) && (GetIsPurchasedRequestedRecipeIngredient(mRequestedRecipeList[mRecipeListCurrentIndex],ingrient)))
                    {
                        selectCount ++;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // Covers both an all-purchased recipe and an empty ingredient list. Example: 3
            // ingredients, all purchased, gives selectCount 3, which becomes 0.
            if(selectCount >= mRequestedIngredientList.Count)
            {
                selectCount = 0;
            }
            CPoint ingredientIndex = CGeometry.CPointMake(0,selectCount);
            mIngredientListCurrentIndex = selectCount;
            ShowSelectedIngredientInCoverFlow(ingredientIndex);
        }
        
        /// <summary>
        /// An item counts as hidden when its bottom-right corner lies outside the list's touch
        /// rect. The list then slides left by the overflow, or right by the item's x offset,
        /// depending on which side the item is on. The return value tells the caller to delay.
        /// </summary>
        public bool ShowRecipeInListIfHidden(int inIndex)
        {
            bool shouldWaitToLoadIngredientList = false;
            CRenderElement parentElement = renderElement.ChildWithTag(4986);
            CRenderElement topPanelCartElement = parentElement.ChildWithTag(4566);
            CListElement topListElement = CRenderElement_Ext.ChildWithTag<CListElement>(topPanelCartElement,4313,true);
            // The item at row inIndex must already be built, because its touch rect is read
            // directly.
            CRenderElement listObject = topListElement.GetObjectAtIndex(0,inIndex);
            CRect listFrame = topListElement.renderElement.GetTouchRect();
            CRect objectTouchRect = listObject.GetTouchRect();
            if(!CGeometry.CRectContainsPoint(listFrame,CGeometry.CPointMake(objectTouchRect.origin.x + objectTouchRect.size.width,objectTouchRect.origin.y + objectTouchRect.size.height)))
            {
                CPoint currentIndex = topListElement.GetCurrentIndex();	
                shouldWaitToLoadIngredientList = true;
                if(currentIndex.y < inIndex)
                {
                    // Example: a list 400 wide and an item spanning x 380 to 440 overflow by 40,
                    // giving SlideBy(-40, 0).
                    topListElement.SlideBy(-(int)(objectTouchRect.origin.x + objectTouchRect.size.width - listFrame.size.width),0);
                }
                else
                {
                    // Example: an item at x -50 gives SlideBy(-50, 0).
                    topListElement.SlideBy((int)(objectTouchRect.origin.x),0);
                }
            }
            return shouldWaitToLoadIngredientList;
        }

        /// <summary>
        /// Asks the game state about the store of mPreviousTab. Any other tab returns false, so its
        /// recipes count as unfinished.
        /// </summary>
        public bool IsAllIngredientsPurchasedForRecipe(int inRecipeId)
        {
            bool allPurchased = false;
            
            if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabDairy)
            {
                allPurchased = SCGameStateManager.Instance.GetIsAllDairyIngredientsPurchasedForRecipe(inRecipeId);
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabMeats)
            {
                allPurchased = SCGameStateManager.Instance.GetIsAllMeatIngredientsPurchasedForRecipe(inRecipeId);
            }
            else if(mPreviousTab == SCIngredientTabNames.eSCIngredientTabSuperMarket)
            {
                allPurchased = SCGameStateManager.Instance.GetIsAllSuperMarketIngredientsPurchasedForRecipe(inRecipeId);
            }
            
            return allPurchased;
        }
        
        // CCoverFlow delegate call back methods
        public void WillStartToMoveToIndex(int inIndex)
        {
        }
        
        public void ReachedToIndex(int inIndex)
        {
        }
    }
}
