/*
 * Runs the order-now dialog, in which the player picks one unlocked recipe or farm item from a
 * tabbed grid and orders it either free, under a service allowance, or for cash. The attached
 * SCDialogScene calls SetupScene, which builds seven category entity lists for the player's level,
 * shows a tab for each non-empty one, sets the price and allowance labels, and creates one hidden
 * CListElement per category. Those lists call back through the CListElementDelegate methods for
 * their two-column shape and their cells, where a cell (x, y) maps to index x + 2y. mCurrentTag,
 * changed by tab taps, selects which list every lookup uses.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;
using StarChef;
using UnityEngine.UI;


namespace StarChef {
    /// <summary>
    /// RequireComponent makes Unity add an SCDialogScene next to this component, so the
    /// GetComponent&lt;SCDialogScene&gt;() call in Awake finds one to wire its callbacks into.
    /// </summary>
    [RequireComponent ( typeof ( StarChef.SCDialogScene) ) ]
    public class SCOrderNowScene : MonoBehaviour , CListElementDelegate {

        //private variables
        private int mCurrentTag ;
        /// <summary>
        /// One list per category, filled in SetUpList from the entity manager and sorted highest
        /// unlock level first. GetSelectedListItems hands out these same instances, and grid cell
        /// indices index into them directly, so their order must match what GetItemAtIndex drew.
        /// </summary>
        private List<SCGameEntity> mAppetizerListItems ;
        private List<SCGameEntity> mDessertListItems ;
        private List<SCGameEntity> mMainCourseListItems ;
        private List<SCGameEntity> mBeveragesListItems ;
        private List<SCGameEntity> mSubStationsListItems ;
        private List<SCGameEntity> mCropsListItems ;
        private List<SCGameEntity> mTreeBushListItems ;
        /// <summary>
        /// Number of categories with at least one entity, counted in SetUpList. ShowTabs uses it to
        /// decide how many tab holder slots to fill and where the row starts.
        /// </summary>
        private int mTabCount ;
        /// <summary>
        /// Per-category flags that SetUpList sets when a list is non-empty; ShowTabs places a tab
        /// only for categories whose flag is set.
        /// </summary>
        private bool mIsVisibleAppetizer ;
        private bool mIsVisibleDessert ;
        private bool mIsVisibleMainCourse ;
        private bool mIsVisibleBeverages ;
        private bool mIsVisibleSubStations ;
        private bool mIsVisibleCrops ;
        private bool mIsVisibleTreeBush ;
        /// <summary>
        /// Gates SelectListItem. It is set in Awake and again whenever a tap lands on a filled
        /// cell, so the delayed highlight scheduled by UpdateList runs after either of those.
        /// </summary>
        private bool mListItemTapped ;
        
        /// <summary>
        /// Frames for the category icon inside each tab, chosen by device in CreateAllTabs: 70 by
        /// 57 at (4, 5) on iPad, 45 by 37 at (4, 7) elsewhere.
        /// </summary>
        private CRect SC_TAB_ICON_RECT_IPAD ;
        private CRect SC_TAB_ICON_RECT_IPHONE ;

        //internal variables
        internal CRenderElement renderElement ;
        /// <summary>
        /// Owning dialog component. Awake hands it the setup, close, background-tap and can-close
        /// callbacks, and GetItemAtIndex wires every generated cell to its touch handlers.
        /// </summary>
        internal SCDialogScene dialogScene ;

        // Constructor
        public SCOrderNowScene() : base() {
        }

        // Use this for initialization
        void Awake () {
            // Awake only caches components, wires callbacks and resets state; no UI is built here,
            // because the lists and tabs are created when SetupScene runs.
            renderElement = GetComponent<CRenderElement>() ;
            dialogScene = GetComponent<SCDialogScene>() ;

            // SetupScene itself first calls dialogScene.SetupScene, so the base dialog setup runs
            // before any order-now content is built.
            dialogScene.m_SetupScene = SetupScene ;
            dialogScene.m_CloseDialog = CloseDialog ;

            SC_TAB_ICON_RECT_IPAD = CGeometry.CRectMake(4.0f, 5.0f, 70.0f, 57.0f);
            SC_TAB_ICON_RECT_IPHONE = CGeometry.CRectMake(4.0f, 7.0f, 45.0f, 37.0f) ;

            // The appetizer tab is selected by default. HandleButtonAction replaces this value
            // with a tapped tab's tag, and GetCurrentListElementTag falls back to the appetizer
            // list for any value it does not recognise.
            mCurrentTag = SCUIConstants.kOrderNowAppetizerTabTag ;
            mAppetizerListItems = new List<SCGameEntity>() ;
            mDessertListItems = new List<SCGameEntity>() ;
            mMainCourseListItems = new List<SCGameEntity>() ;
            mBeveragesListItems = new List<SCGameEntity>() ;
            mSubStationsListItems = new List<SCGameEntity>() ;
            mCropsListItems = new List<SCGameEntity>() ;
            mTreeBushListItems = new List<SCGameEntity>() ;
            
            dialogScene.CanCloseDialogForOutsideTap = true ;
            mTabCount = 0 ;
            mIsVisibleAppetizer = false ;
            mIsVisibleDessert = false ;
            mIsVisibleMainCourse = false ;
            mIsVisibleBeverages = false ;
            mIsVisibleSubStations = false ;
            mIsVisibleCrops = false ;
            mIsVisibleTreeBush = false ;
            // Starts true so that the SelectListItem call scheduled by the first UpdateList can
            // restore a highlight without a prior tap.
            mListItemTapped = true ;
            // Background taps go to CloseDialog, which closes only when the tutorial handler's
            // callback for the close tag returns false; CanCloseDialog, assigned next, returns
            // false whenever that same callback returns true.
            dialogScene.m_BGTapHandle = CloseDialog;
            dialogScene.m_CanCloseDialog = CanCloseDialog;
        }
        
        /// <summary>
        /// Builds the whole dialog, and the call order matters. SetUpList fills the lists and the
        /// tab count; HideAllTabHolder blanks the holder slots whose frames ShowTabs then copies.
        /// CreateAllTabs must run before ShowTabs and UpdateList, because both find tabs by tag.
        /// The seven list elements must exist before the final UpdateList shows one of them.
        /// </summary>
        public void SetupScene() {
            dialogScene.SetupScene();
            
            // Setup variables
            SetUpList() ;

            // Hide all tab holder
            HideAllTabHolder() ;

            // Create all top tabs
            CreateAllTabs() ;

            // show visible tabs
            ShowTabs() ;

            // Each label is found by tag anywhere under this element and styled from a named text
            // configuration before its text is set.
            CTextImageElement findLabelText = GetComponent<CRenderElement>().ChildWithTag<CTextImageElement>(SCUIConstants.kOrderNowFindLabelTag, true) ;
            SCTextConfigManager.Instance().ApplyConfigToTextElement(findLabelText, "order_now_find");    // ORD_NOW_FIND            

            CTextImageElement numberText = GetComponent<CRenderElement>().ChildWithTag<CTextImageElement>(SCUIConstants.kOrderNowCashNumberTag, true) ;
            SCTextConfigManager.Instance().ApplyConfigToTextElement(numberText, "order_now_cash");

            // Cash price of an order at the player's current level, shown as plain digits, so 25
            // becomes "25". OrderSelectedItem reads the same value again when it charges.
            int orderCashCount = 0 ;
            orderCashCount = SCOrderNowConfigManager.Instance.GetOrderCashCountForCurrentLevel() ;
            numberText.SetText(orderCashCount.ToString()) ;

            CTextImageElement freeText = GetComponent<CRenderElement>().ChildWithTag<CTextImageElement>(SCUIConstants.kOrderNowFreeSerTag, true) ;
            SCTextConfigManager.Instance().ApplyConfigToTextElement(freeText, "order_now_free_ser");    // ORD_NOW_FREE_SER

            // orderFreeCount is the free-service allowance and freeServiceCount the number already
            // used. ORD_NOW_FREE_SER is formatted with the used count first and the allowance
            // second, for example 1 and 3.
            int orderFreeCount = SCGameVariablesConfigManager.Instance().GetOrderNowFreeServiceCount() ;
            int freeServiceCount = 0 ;
            freeServiceCount = SCUserDetailsManager.Instance.GetFreeServiceCount() ;

            string formatString = CLocalizationManager.Instance().GetLocalizedStringForKey("ORD_NOW_FREE_SER") ;
            freeText.SetText(CUtilities.CStringWithFormat(formatString, freeServiceCount, orderFreeCount)) ;

            // Both order buttons start inactive. In this class, ActivateOrderControl turns them on
            // only after the selected cell is found to hold an entity.
            CControlElement noCashButton = GetComponent<CRenderElement>().ChildWithTag<CControlElement>( SCUIConstants.kOrderNowOrderNowNoCashButtonTag, true ) ;
            noCashButton.SetIsActive( false ) ;

            CControlElement cashButton = GetComponent<CRenderElement>().ChildWithTag<CControlElement>( SCUIConstants.kOrderNowOrderNowCashButtonTag, true ) ;
            cashButton.SetIsActive( false ) ;

            bool canProvideFestiveReward = false ;
            bool isFestiveReward = false ;
            canProvideFestiveReward = SCFestiveRewardConfigManager.Instance.CanProvideFestiveReward() ;
            
            if( canProvideFestiveReward &&
                SCFestiveRewardConfigManager.Instance.IsFestiveTimeForType( 1 ) ) {
                isFestiveReward = true ;
            }
            
            // The layout has three outcomes. Festive: the cash purchase elements are hidden, and
            // once the allowance is used up the free label shows ORD_NOW_PLACE_FREE instead of the
            // counter. Non-festive with the allowance used up (for example 3 of 3): the element
            // tagged as the cash button and the free label are hidden, leaving the cash price
            // visible. Non-festive with allowance left (for example 1 of 3): the cash purchase
            // elements are hidden and the free counter stays.
            if ( isFestiveReward ) {
                if ( freeServiceCount >= orderFreeCount )
                {
                    freeText.SetText ( CLocalizationManager.Instance().GetLocalizedStringForKey ( "ORD_NOW_PLACE_FREE" ) ) ;
                }
                
                GetComponent<CRenderElement>().ChildWithTag ( SCUIConstants.kOrderNowCashBuyButtonTag ).SetIsVisible ( false ) ;
                GetComponent<CRenderElement>().ChildWithTag ( SCUIConstants.kOrderNowCashOrderTag ).SetIsVisible ( false ) ;
                findLabelText.renderElement.SetIsVisible ( false ) ;
                numberText.renderElement.SetIsVisible ( false ) ;
            }
            else
            {
                if( freeServiceCount >= orderFreeCount )
                {
                    GetComponent<CRenderElement>().ChildWithTag(SCUIConstants.kOrderNowOrderNowCashButtonTag).SetIsVisible(false) ;
                    freeText.renderElement.SetIsVisible ( false ) ;
                }
                else
                {
                    GetComponent<CRenderElement>().ChildWithTag ( SCUIConstants.kOrderNowCashBuyButtonTag ).SetIsVisible ( false ) ;
                    GetComponent<CRenderElement>().ChildWithTag ( SCUIConstants.kOrderNowCashOrderTag ).SetIsVisible ( false ) ;
                    findLabelText.renderElement.SetIsVisible ( false ) ;
                    numberText.renderElement.SetIsVisible ( false ) ;
                }
            }

            // The holder is only a transparent container. Its graphics are cleared, and each
            // category list below gets its full width and height at origin (0, 0), so all seven
            // lists overlap and ShowSelectedList decides which one is visible.
            CRenderElement element = GetComponent<CRenderElement>().ChildWithTag(SCUIConstants.kOrderNowListHolderTag) ;
            element.ClearGraphics() ;
            element.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            CRect holderFrame = element.GetFrame() ;

            // Appetizer list
            CListElement appetizerList = new GameObject().AddComponent<CListElement>() ;
            // Each of the seven lists is configured the same way except for its tag: horizontal
            // direction, clear background, padding of 20 on iPad or 5 elsewhere, this object as
            // delegate, and a touch-end handler.
            appetizerList.ListDirection = LISTDIR.eLIST_HORIZONTAL ;
            appetizerList.renderElement.SetFrame(CGeometry.CRectMake(0, 0, holderFrame.size.width, holderFrame.size.height), false) ;
            appetizerList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR) ;

            if ( SCUtilities.IsDeviceIPad() ) {
                appetizerList.SetHorizontalPadding(20) ;
                appetizerList.SetVerticalPadding(20) ;
            } else {
                appetizerList.SetHorizontalPadding(5) ;
                appetizerList.SetVerticalPadding(5) ;
            }
            appetizerList.SetDelegate(this);

            // The tag ties the list to its data and is set before ReloadData, because
            // ListElementItemOrder and GetItemAtIndex read it to choose the entity list.
            appetizerList.renderElement.SetTag(SCUIConstants.kOrderNowAppetizerListElementTag) ;
            appetizerList.controlElement.AddTarget( HandleTouchEndEvent, CTouchEventType.CTouchEnd );
            element.AddChild(appetizerList.renderElement, false) ;
            appetizerList.ReloadData(false, 500.0f, false, 0.3f) ;
            // Lists start hidden, and ShowSelectedList reveals the one for mCurrentTag. They
            // render in the dialog's sorting layer with sorting order 2.
            appetizerList.renderElement.SetIsVisible(false) ;
            appetizerList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true) ;
            appetizerList.renderElement.UpdateSortingOrder(2, true) ;
            
            // Dessert list
            CListElement dessertList = new GameObject().AddComponent<CListElement>() ;
            // Same setup as the appetizer list; only the tag differs, and that tag links this list
            // to mDessertListItems.
            dessertList.ListDirection = LISTDIR.eLIST_HORIZONTAL ;
            dessertList.renderElement.SetFrame(CGeometry.CRectMake(0, 0, holderFrame.size.width, holderFrame.size.height), false) ;
            dessertList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR) ;

            if ( SCUtilities.IsDeviceIPad() ) {
                dessertList.SetHorizontalPadding(20) ;
                dessertList.SetVerticalPadding(20) ;
            } else {
                dessertList.SetHorizontalPadding(5) ;
                dessertList.SetVerticalPadding(5) ;
            }
            dessertList.SetDelegate(this) ;

            dessertList.renderElement.SetTag(SCUIConstants.kOrderNowDessertListElementTag) ;
            dessertList.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd) ;
            element.AddChild(dessertList.renderElement, false) ;
            dessertList.ReloadData(false, 500.0f, false, 0.3f) ;
            dessertList.renderElement.SetIsVisible(false) ;
            dessertList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true) ;
            dessertList.renderElement.UpdateSortingOrder(2, true) ;
            
            // Main course list
            CListElement mainCourseList = new GameObject().AddComponent<CListElement>() ;
            mainCourseList.ListDirection = LISTDIR.eLIST_HORIZONTAL ;
            mainCourseList.renderElement.SetFrame(CGeometry.CRectMake(0, 0, holderFrame.size.width, holderFrame.size.height), false) ;
            mainCourseList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR) ;

            if ( SCUtilities.IsDeviceIPad() ) {
                mainCourseList.SetHorizontalPadding(20) ;
                mainCourseList.SetVerticalPadding(20) ;
            } else {
                mainCourseList.SetHorizontalPadding(5) ;
                mainCourseList.SetVerticalPadding(5) ;
            }
            mainCourseList.SetDelegate(this) ;

            mainCourseList.renderElement.SetTag(SCUIConstants.kOrderNowMainCourseListElementTag) ;
            mainCourseList.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd) ;
            element.AddChild(mainCourseList.renderElement, false) ;
            mainCourseList.ReloadData(false, 500.0f, false, 0.3f) ;
            mainCourseList.renderElement.SetIsVisible(false) ;
            mainCourseList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true) ;
            mainCourseList.renderElement.UpdateSortingOrder(2, true) ;

            // Beverages list
            CListElement beveragesList = new GameObject().AddComponent<CListElement>() ;
            beveragesList.ListDirection = LISTDIR.eLIST_HORIZONTAL ;
            beveragesList.renderElement.SetFrame(CGeometry.CRectMake(0, 0, holderFrame.size.width, holderFrame.size.height), false) ;
            beveragesList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR) ;

            if ( SCUtilities.IsDeviceIPad() ) {
                beveragesList.SetHorizontalPadding(20) ;
                beveragesList.SetVerticalPadding(20) ;
            } else {
                beveragesList.SetHorizontalPadding(5) ;
                beveragesList.SetVerticalPadding(5) ;
            }
            beveragesList.SetDelegate(this) ;

            beveragesList.renderElement.SetTag(SCUIConstants.kOrderNowBeveragesListElementTag) ;
            beveragesList.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd) ;
            element.AddChild(beveragesList.renderElement, false) ;
            beveragesList.ReloadData(false, 500.0f, false, 0.3f) ;
            beveragesList.renderElement.SetIsVisible(false) ;
            beveragesList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true) ;
            beveragesList.renderElement.UpdateSortingOrder(2, true) ;

            // Substations list
            CListElement substationsList = new GameObject().AddComponent<CListElement>() ;
            substationsList.ListDirection = LISTDIR.eLIST_HORIZONTAL ;
            substationsList.renderElement.SetFrame(CGeometry.CRectMake(0, 0, holderFrame.size.width, holderFrame.size.height), false) ;
            substationsList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR) ;

            if ( SCUtilities.IsDeviceIPad() ) {
                substationsList.SetHorizontalPadding(20) ;
                substationsList.SetVerticalPadding(20) ;
            } else {
                substationsList.SetHorizontalPadding(5) ;
                substationsList.SetVerticalPadding(5) ;
            }
            substationsList.SetDelegate(this) ;

            substationsList.renderElement.SetTag(SCUIConstants.kOrderNowSubStationsListElementTag) ;
            substationsList.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd) ;
            element.AddChild(substationsList.renderElement, false) ;
            substationsList.ReloadData(false, 500.0f, false, 0.3f) ;
            substationsList.renderElement.SetIsVisible(false) ;
            substationsList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true) ;
            substationsList.renderElement.UpdateSortingOrder(2, true) ;

            // Crops list
            CListElement cropsList = new GameObject().AddComponent<CListElement>() ;
            // The crops list is set up the same way; its tag links it to mCropsListItems, which
            // merges two farm-item subtypes.
            cropsList.ListDirection = LISTDIR.eLIST_HORIZONTAL ;
            cropsList.renderElement.SetFrame(CGeometry.CRectMake(0, 0, holderFrame.size.width, holderFrame.size.height), false) ;
            cropsList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR) ;

            if ( SCUtilities.IsDeviceIPad() ) {
                cropsList.SetHorizontalPadding(20) ;
                cropsList.SetVerticalPadding(20) ;
            } else {
                cropsList.SetHorizontalPadding(5) ;
                cropsList.SetVerticalPadding(5) ;
            }
            cropsList.SetDelegate(this) ;

            cropsList.renderElement.SetTag(SCUIConstants.kOrderNowCropsListElementTag) ;
            cropsList.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd) ;
            element.AddChild(cropsList.renderElement, false) ;
            cropsList.ReloadData(false, 500.0f, false, 0.3f) ;
            cropsList.renderElement.SetIsVisible(false) ;
            cropsList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true) ;
            cropsList.renderElement.UpdateSortingOrder(2, true) ;

            // Treebush list
            CListElement treeBushList = new GameObject().AddComponent<CListElement>() ;
            treeBushList.ListDirection = LISTDIR.eLIST_HORIZONTAL ;
            treeBushList.renderElement.SetFrame(CGeometry.CRectMake(0, 0, holderFrame.size.width, holderFrame.size.height), false) ;
            treeBushList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR) ;

            if ( SCUtilities.IsDeviceIPad() ) {
                treeBushList.SetHorizontalPadding(20) ;
                treeBushList.SetVerticalPadding(20) ;
            } else {
                treeBushList.SetHorizontalPadding(5) ;
                treeBushList.SetVerticalPadding(5) ;
            }
            treeBushList.SetDelegate(this) ;

            treeBushList.renderElement.SetTag(SCUIConstants.kOrderNowTreeBushListElementTag) ;
            treeBushList.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd) ;
            element.AddChild(treeBushList.renderElement, false) ;
            treeBushList.ReloadData(false, 500.0f, false, 0.3f) ;
            treeBushList.renderElement.SetIsVisible(false) ;
            treeBushList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true) ;
            treeBushList.renderElement.UpdateSortingOrder(2, true) ;
            
            // Applies the default or previously chosen tab: it highlights the tab, shows its list
            // and schedules the selection highlight.
            UpdateList() ;
        }

        /// <summary>
        /// Touch-end handler for every category list. GetCurrentIndex gives the tapped cell as (x,
        /// y), where an x of -1 means no cell. The grid is two cells across, so index = x + 2y; for
        /// example, (1, 3) maps to entity 7. A hit on a filled cell plays the tap sound, enables
        /// ordering and moves the highlight. A miss, or a padding cell past the list's end,
        /// disables ordering and clears highlights.
        /// </summary>
        protected void HandleTouchEndEvent(object inObject) {
            // The sender is the list's control element and the CListElement sits on the same
            // GameObject; a sender without one is ignored.
            CListElement listElement = ((CControlElement)inObject).gameObject.GetComponent<CListElement>() ;
            if (listElement != null) {
                CPoint point = listElement.GetCurrentIndex() ;
                int index = (int)point.x + ((int)point.y * 2) ;

                // The entity list is picked from the tapped list's own tag. ResetListSelection and
                // SelectListItem instead act on the list for mCurrentTag, which is the visible one
                // after ShowSelectedList.
                List<SCGameEntity> currentList = GetSelectedListItems(listElement.renderElement.GetTag()) ;                
                if (point.x != -1 && index < currentList.Count) {
                    SCAudioManager.SC_PLAY_SFX( "tap" ) ;
                    mListItemTapped = true ;
                    ActivateOrderControl(true) ;
                    // Highlights are cleared before SelectListItem marks the new cell, so at most
                    // one cell of the current list shows the selected graphic.
                    ResetListSelection() ;
                    SelectListItem() ;
                } else {
                    ActivateOrderControl(false) ;         
                    ResetListSelection() ;
                }
            }
        }
        
        /// <summary>
        /// Dispatches button taps by tag. The cash-button tag orders with isFree forced true. The
        /// no-cash-button tag lets OrderSelectedItem choose between a free order, a cash payment
        /// and the in-app cash scene. Tab tags only change mCurrentTag and refresh through
        /// UpdateList. Unknown tags are ignored.
        /// </summary>
        public void HandleButtonAction(int inButtonTag) {
            switch (inButtonTag) {
            case SCUIConstants.kOrderNowCloseTag:
                {
                    CloseDialog() ;
                }
                break ;
            case SCUIConstants.kOrderNowOrderNowCashButtonTag:
                {
                    OrderSelectedItem( true ) ;
                }
                break ;
            case SCUIConstants.kOrderNowOrderNowNoCashButtonTag:
                {
                    OrderSelectedItem( ) ;
                }
                break ;
            case SCUIConstants.kOrderNowAppetizerTabTag:
                {
                    mCurrentTag = SCUIConstants.kOrderNowAppetizerTabTag ;
                    UpdateList() ;
                }
                break ;
            case SCUIConstants.kOrderNowDesertTabTag:
                {
                    mCurrentTag = SCUIConstants.kOrderNowDesertTabTag ;
                    UpdateList() ;
                }
                break ;
            case SCUIConstants.kOrderNowMainCourseTabTag:
                {
                    mCurrentTag = SCUIConstants.kOrderNowMainCourseTabTag ;
                    UpdateList() ;
                }
                break ;
            case SCUIConstants.kOrderNowBeveragesTabTag:
                {
                    mCurrentTag = SCUIConstants.kOrderNowBeveragesTabTag ;
                    UpdateList() ;
                }
                break ;
            case SCUIConstants.kOrderNowSubStationsTabTag:
                {
                    mCurrentTag = SCUIConstants.kOrderNowSubStationsTabTag ;
                    UpdateList() ;
                }
                break ;
            case SCUIConstants.kOrderNowCropsTabTag:
                {
                    mCurrentTag = SCUIConstants.kOrderNowCropsTabTag ;
                    UpdateList() ;
                }
                break ;
            case SCUIConstants.kOrderNowTreeBushTabTag:
                {
                    mCurrentTag = SCUIConstants.kOrderNowTreeBushTabTag ;
                    UpdateList() ;
                }
                break ;
            }
        }
        
        /// <summary>
        /// Parameterless wrapper used by the delayed call in the free-order path; it behaves
        /// exactly like CloseDialog.
        /// </summary>
        public void CloseAfterDialog() {            
            CloseDialog();
        }

        /// <summary>
        /// Reports the close tag to the tutorial handler and allows closing only when that callback
        /// returns false.
        /// </summary>
        public bool CanCloseDialog() {
            bool tutorialCloseButton = false ;

            tutorialCloseButton = SCTutorialManager.Instance().GetTutorialHandler().OrderNowSceneButtonTappedCallback(SCUIConstants.kOrderNowCloseTag);
            
            return !tutorialCloseButton;
        }
        
        /// <summary>
        /// Closes through the dialog component unless the tutorial handler's callback for the close
        /// tag returns true. The callback runs on every attempt, including background taps and the
        /// delayed closes scheduled by OrderSelectedItem.
        /// </summary>
        public void CloseDialog() {
            bool tutorialCloseButton = true ;
            tutorialCloseButton = SCTutorialManager.Instance().GetTutorialHandler().OrderNowSceneButtonTappedCallback(SCUIConstants.kOrderNowCloseTag);
            if (!tutorialCloseButton) {
                dialogScene.CloseDialog();
            }
        }
        
        /// <summary>
        /// Sets both order buttons to the same state. Every call also notifies the tutorial handler
        /// with the cash-button tag, whether the buttons are being enabled or disabled, so both
        /// selection changes and completed orders reach it.
        /// </summary>
        public void ActivateOrderControl(bool inState) {
            SCTutorialManager.Instance().GetTutorialHandler().OrderNowSceneButtonTappedCallback(SCUIConstants.kOrderNowOrderNowCashButtonTag);
            CControlElement cashOrderButton = GetComponent<CRenderElement>().ChildWithTag<CControlElement>(SCUIConstants.kOrderNowOrderNowCashButtonTag, true) ;
            cashOrderButton.SetIsActive(inState) ;

            // tag to show active and inactive states for no cash condition
            CControlElement noCashOrderButton = GetComponent<CRenderElement>().ChildWithTag<CControlElement>( SCUIConstants.kOrderNowOrderNowNoCashButtonTag, true ) ;
            noCashOrderButton.SetIsActive( inState ) ;
        }
        
        /// <summary>
        /// Sets the cash price label to "0" and hides it along with the cash icon. It does not
        /// change the price OrderSelectedItem charges, because that price is read again from the
        /// config manager.
        /// </summary>
        public void SetCashToZero() {
            CTextImageElement cashLabel = GetComponent<CRenderElement>().ChildWithTag<CTextImageElement>(SCUIConstants.kOrderNowCashNumberTag, true) ;
            cashLabel.SetText( "0" ) ;        
            cashLabel.renderElement.SetIsVisible( false ) ;
            CRenderElement cashIcon = renderElement.ChildWithTag(SCUIConstants.kOrderNowCashIconTag) ;
            cashIcon.SetIsVisible( false ) ;
        }
        
        /// <summary>
        /// Hides the close button found by tag. Background taps still go through CloseDialog and
        /// its tutorial check.
        /// </summary>
        public void HideCloseButtonForTutorial() {
            CRenderElement closeButton =  renderElement.ChildWithTag(SCUIConstants.kOrderNowCloseTag);
            closeButton.SetIsVisible( false );
        }
        
        /// <summary>
        /// Places the order for the highlighted cell of the current tab. The order is free when
        /// isFree is passed, or when the used free-service count is below the allowance, for
        /// example 1 used of 3. Otherwise the full cash price is charged if the balance covers it,
        /// for example 50 against a price of 25. If the balance is too low, the in-app cash scene
        /// opens and nothing is ordered. Nothing happens at all unless both coordinates of the
        /// list's current index are set.
        /// </summary>
        public void OrderSelectedItem( bool isFree = false ) {
            int cashCount = SCUserDetailsManager.Instance.GetCashCount() ;
            
            int currentOrderCashCount = SCOrderNowConfigManager.Instance.GetOrderCashCountForCurrentLevel() ;
            int orderFreeCount = SCGameVariablesConfigManager.Instance().GetOrderNowFreeServiceCount() ;

            //Check if user can place order for free
            int freeServiceCount = SCUserDetailsManager.Instance.GetFreeServiceCount() ;
            
            bool isOrderFree = false ;            
            // isFree comes from the cash-button tag in HandleButtonAction and overrides the
            // allowance comparison.
            if ( orderFreeCount > freeServiceCount || isFree ) {
                isOrderFree = true ;
            }
    
            //Check if user's total cash count is ok with current order cash count
            int currentTag = GetCurrentListElementTag() ;

            // The list element is looked up by the current tab's list tag under the holder. Its
            // current index is the cell last selected through HandleTouchEndEvent or
            // SelectListItem.
            CRenderElement listHolder = renderElement.ChildWithTag(SCUIConstants.kOrderNowListHolderTag) ;
            CListElement listElement = listHolder.ChildWithTag<CListElement>(currentTag, true) ;
            CPoint point = listElement.GetCurrentIndex() ;
            // When this is set, the ordered item goes to SCOrderNowManager's queue by id. When it
            // is clear, the order info is removed, empty slots are filled and the delivery
            // character is sent straight to the booth.
            bool isProductionQueueEnabled = SCGameVariablesConfigManager.Instance().ShouldFetchOrderedItemFromServer() ;

            if ( point.x != -1 && point.y != -1 ) {
                if (isOrderFree) {
                    // Free path: the tutorial handler is notified with the no-cash-button tag, and
                    // user state is saved before the ordered item is recorded. No cash is spent.
                    SCAudioManager.SC_PLAY_SFX ( "sfx_instant_complete" ) ;
                    SCTutorialManager.Instance().GetTutorialHandler().OrderNowSceneButtonTappedCallback(SCUIConstants.kOrderNowOrderNowNoCashButtonTag) ;
                    SCUserStateManager.Instance.SaveUserStateForPlayer ( true, false ) ;

                    // The index is x + 2y, as in HandleTouchEndEvent. The list is indexed without
                    // a bound check, so the selected cell must hold an entity; that is the
                    // condition under which this class enables the order buttons.
                    int index = (int)point.x + ((int)point.y * 2) ;
                    List<SCGameEntity> currentList = GetSelectedListItems(listElement.renderElement.GetTag()) ;
                    int orderedItem = (int) currentList [ index ].GetEntityID() ;
                    SCUserDetailsManager.Instance.SetOrderedItem ( orderedItem ) ;
                    // The entity id is stored as the ordered item and the order-now state is set
                    // to eItemOrdered before the delivery character is sent to collect it.
                    SCUserDetailsManager.Instance.SetOrderNowState ( (int)SCOrderNowState.eItemOrdered ) ;
                    SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToCollectItem() ;
                    // The event flag is true here for a free order and false in the paid branch
                    // below; both pass the entity's name key.
                    SCEventManager.Instance.SendOrderNowCallEvent(true, currentList[index].GetEntityName()) ;

                    if ( isProductionQueueEnabled ) {
                        SCOrderNowManager.Instance.OrderItemWithId ( orderedItem ) ;
                    } else {
                        SCOrderNowManager.Instance.RemoveOrderItemInfo() ;
                        SCOrderNowManager.Instance.FillEmptySlots() ;
                        SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToBoothForDelivery() ;
                    }
                    // The free-service count is incremented in both branches, free or paid. The
                    // three fast-food achievements are then posted from the new count.
                    SCUserDetailsManager.Instance.AddFreeServiceCount() ;
                    PostFastFoodDeliveryAchievements() ;
                    ActivateOrderControl(false) ;

                    // The dialog closes after 0.5 seconds via CloseAfterDialog. The paid branch
                    // schedules CloseDialog directly, with the same effect.
                    CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CloseAfterDialog, this, 0.5f) ;
                } else if ( cashCount >= currentOrderCashCount ) {
                    SCAudioManager.SC_PLAY_SFX ( "sfx_instant_complete" ) ;
                    // Paid path: the current price is deducted and reported as an order-now cash
                    // sink for the level. For example, a price of 25 leaves 25 of a 50 balance.
                    SCUserDetailsManager.Instance.SpendCash(currentOrderCashCount, true) ;
                    SCEventManager.Instance.SendCashSinksByLevelEvent ( ( int ) SCEventManager.CashSinkTypes.OrderNow,
                        currentOrderCashCount ) ;

                    int index = (int)point.x + ((int)point.y * 2) ;
                    List<SCGameEntity> currentList = GetSelectedListItems(listElement.renderElement.GetTag()) ;
                    int orderedItem = (int) currentList [ index ].GetEntityID () ;
                    SCUserDetailsManager.Instance.SetOrderedItem ( orderedItem ) ;
                    SCUserDetailsManager.Instance.SetOrderNowState ( (int)SCOrderNowState.eItemOrdered ) ;
                    SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToCollectItem() ;

                    SCEventManager.Instance.SendOrderNowCallEvent(false, currentList[index].GetEntityName()) ;

                    if ( isProductionQueueEnabled ) {
                        SCOrderNowManager.Instance.OrderItemWithId ( orderedItem ) ;
                    } else {
                        SCOrderNowManager.Instance.RemoveOrderItemInfo() ;
                        SCOrderNowManager.Instance.FillEmptySlots() ;
                        SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToBoothForDelivery() ;
                    }
                    SCUserDetailsManager.Instance.AddFreeServiceCount() ;
                    PostFastFoodDeliveryAchievements() ;
                    ActivateOrderControl(false) ;
                    // Close the order now once the guy started moving
                    CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CloseDialog, this, 0.5f) ;
                } else {
                    // The balance is below the price, so the in-app cash scene opens. No order or
                    // state change is made, and the order buttons stay as they were.
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
                }
            }
        }
        
        /// <summary>
        /// Refreshes the tabs and list after mCurrentTag changes. Every tab is reset, the current
        /// one is switched on and only its list is shown. After 0.5 seconds, SelectListItem
        /// re-highlights that list's current cell and sets the order buttons to match.
        /// </summary>
        public void UpdateList() {
            ResetAllTabs() ;
            SetCurrentTab() ;
            ShowSelectedList() ;
            renderElement.PerformSelectorAfterDelay ( SelectListItem, 0.5f ) ;
        }
        
        /// <summary>
        /// Turns every category tab off and sets its icon to graphics index 0, the first of the
        /// pair given in CreateAllTabs; SetCurrentTab then switches one back on. All seven tabs
        /// must exist, while a missing icon is tolerated.
        /// </summary>
        public void ResetAllTabs() {
            //Appetizer
            COnOffControl tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowAppetizerTabTag, true) ;
            tab.SetState(false) ;
            CRenderElement pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
            if (pic != null) {
                pic.SetCurrentGraphicsIndex(0) ;
            }
            
            //Desert
            tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowDesertTabTag, true) ;
            tab.SetState(false) ;
            pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
            if (pic != null) {
                pic.SetCurrentGraphicsIndex(0) ;
            }
            
            //Main course
            tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowMainCourseTabTag, true) ;
            tab.SetState(false) ;
            pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
            if (pic != null) {
                pic.SetCurrentGraphicsIndex(0) ;
            }
            
            //Beverages
            tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowBeveragesTabTag, true) ;
            tab.SetState(false) ;
            pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
            if (pic != null) {
                pic.SetCurrentGraphicsIndex(0) ;
            }
            
            //SubStations
            tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowSubStationsTabTag, true) ;
            tab.SetState(false) ;
            pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
            if (pic != null) {
                pic.SetCurrentGraphicsIndex(0) ;
            }
            
            //Crops
            tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowCropsTabTag, true) ;
            tab.SetState(false) ;
            pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
            if (pic != null) {
                pic.SetCurrentGraphicsIndex(0) ;
            }
            
            //TreeBush
            tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowTreeBushTabTag, true) ;
            tab.SetState(false) ;
            pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
            if (pic != null) {
                pic.SetCurrentGraphicsIndex(0) ;
            }
        }
        
        /// <summary>
        /// Walks every cell of the current list's grid, with x over columns and y over rows as
        /// reported by GetItemOrder. Any cell showing selection graphic 2 is set back to 0. Cells
        /// with other indices, such as padding cells set to 3 in GetItemAtIndex, keep their look,
        /// and positions where GetObjectAtIndex returns null are skipped.
        /// </summary>
        public void ResetListSelection() {
            int currentTag = GetCurrentListElementTag() ;

            CRenderElement listHolder = renderElement.ChildWithTag(SCUIConstants.kOrderNowListHolderTag) ;
            CListElement listElement = listHolder.ChildWithTag<CListElement>(currentTag, true) ;
            int x = 0 ;
            while (x < listElement.GetItemOrder().x) {
                for (int y = 0; y < listElement.GetItemOrder().y; y++) {
                    CRenderElement itemPanel = listElement.GetObjectAtIndex(x, y) ;
                    if (itemPanel != null) {
                        CRenderElement selectionPanel = itemPanel.ChildWithTag(SCUIConstants.kOrderNowSelectionTag) ;
                        if (selectionPanel.GetCurrentGraphicsIndex() == 2) {
                            selectionPanel.SetCurrentGraphicsIndex(0) ;
                        }
                    }
                }
                x++ ;
            }
        }
        
        /// <summary>
        /// Highlights the current list's current cell with selection graphic 2 and enables ordering
        /// when that cell maps to an entity; otherwise it disables ordering. It does not clear
        /// older highlights itself; HandleTouchEndEvent calls ResetListSelection before calling it.
        /// </summary>
        public void SelectListItem() {
            if ( mListItemTapped )
            {
                int currentTag = GetCurrentListElementTag() ;
                
                CRenderElement listHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowListHolderTag ) ;
                CListElement listElement = listHolder.ChildWithTag< CListElement >( currentTag, true ) ;
                CPoint point = listElement.GetCurrentIndex() ;
                // Same x + 2y mapping, computed in float before truncation; for example, (0, 2)
                // gives index 4.
                int index = ( int )( point.x + ( point.y * 2f ) ) ;
                
                List< SCGameEntity > currentList = GetSelectedListItems( listElement.renderElement.GetTag() ) ;
                if ( point.x != -1 && index < currentList.Count )
                {
                    CRenderElement itemElement = listElement.GetObjectAtIndex( ( int )point.x, ( int )point.y ) ;
                    CRenderElement selectionElement = itemElement.ChildWithTag( SCUIConstants.kOrderNowSelectionTag ) ;
                    selectionElement.SetCurrentGraphicsIndex( 2 ) ;
                    ActivateOrderControl( true ) ;
                }
                else
                {
                    ActivateOrderControl ( false ) ;         
                }
            }
        }
        
        /// <summary>
        /// Switches on the tab whose tag equals mCurrentTag and sets its icon to the second graphic
        /// of its pair. A value that matches no tab leaves every tab off.
        /// </summary>
        public void SetCurrentTab() {
            switch (mCurrentTag) {
            case SCUIConstants.kOrderNowAppetizerTabTag:
                {
                    COnOffControl tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowAppetizerTabTag, true) ;
                    tab.SetState(true) ;
                    CRenderElement pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
                    if (pic != null) {
                        pic.SetCurrentGraphicsIndex(1) ;
                    }
                }
                
                break;
            case SCUIConstants.kOrderNowDesertTabTag:
                {
                    COnOffControl tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowDesertTabTag, true) ;
                    tab.SetState(true) ;
                    CRenderElement pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
                    if (pic != null) {
                        pic.SetCurrentGraphicsIndex(1) ;
                    }
                }
                
                break;
            case SCUIConstants.kOrderNowMainCourseTabTag:
                {
                    COnOffControl tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowMainCourseTabTag, true) ;
                    tab.SetState(true) ;
                    CRenderElement pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
                    if (pic != null) {
                        pic.SetCurrentGraphicsIndex(1) ;
                    }
                }
                
                break;
            case SCUIConstants.kOrderNowBeveragesTabTag:
                {
                    COnOffControl tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowBeveragesTabTag, true) ;
                    tab.SetState(true) ;
                    CRenderElement pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
                    if (pic != null) {
                        pic.SetCurrentGraphicsIndex(1) ;
                    }
                }
                
                break;
            case SCUIConstants.kOrderNowSubStationsTabTag:
                {
                    COnOffControl tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowSubStationsTabTag, true) ;
                    tab.SetState(true) ;
                    CRenderElement pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
                    if (pic != null) {
                        pic.SetCurrentGraphicsIndex(1) ;
                    }
                }
                
                break;
            case SCUIConstants.kOrderNowCropsTabTag:
                {
                    COnOffControl tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowCropsTabTag, true) ;
                    tab.SetState(true) ;
                    CRenderElement pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
                    if (pic != null) {
                        pic.SetCurrentGraphicsIndex(1) ;
                    }
                }
                break;
            case SCUIConstants.kOrderNowTreeBushTabTag:
                {
                    COnOffControl tab = GetComponent<CRenderElement>().ChildWithTag<COnOffControl>(SCUIConstants.kOrderNowTreeBushTabTag, true) ;
                    tab.SetState(true) ;
                    CRenderElement pic = tab.renderElement.ChildWithTag(SCUIConstants.kOrderNowTapIconTag) ;
                    if (pic != null) {
                        pic.SetCurrentGraphicsIndex(1) ;
                    }
                }
                
                break;
            }
        }
        
        /// <summary>
        /// Hides all seven lists and then shows the one matching mCurrentTag. For a known tab tag
        /// exactly one list is visible; for any other value none is.
        /// </summary>
        public void ShowSelectedList() {
            HideAllList() ;
            
            CRenderElement listHolder = renderElement.ChildWithTag(SCUIConstants.kOrderNowListHolderTag) ;
            
            switch(mCurrentTag) {
            case SCUIConstants.kOrderNowAppetizerTabTag: {
                    CRenderElement appetizersListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowAppetizerListElementTag) ;
                    appetizersListElement.SetIsVisible(true) ;
                }
                break ;

            case SCUIConstants.kOrderNowDesertTabTag: {
                    CRenderElement desserListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowDessertListElementTag) ;
                    desserListElement.SetIsVisible(true) ;
                }
                break ;

            case SCUIConstants.kOrderNowMainCourseTabTag: {
                    CRenderElement mainCourseListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowMainCourseListElementTag) ;
                    mainCourseListElement.SetIsVisible(true) ;
                }
                break ;

            case SCUIConstants.kOrderNowBeveragesTabTag: {
                    CRenderElement beveragesListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowBeveragesListElementTag) ;
                    beveragesListElement.SetIsVisible(true) ;
                }
                break ;

            case SCUIConstants.kOrderNowSubStationsTabTag: {
                    CRenderElement subStationsListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowSubStationsListElementTag) ;
                    subStationsListElement.SetIsVisible(true) ;
                }
                break ;

            case SCUIConstants.kOrderNowCropsTabTag: {
                    CRenderElement cropsListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowCropsListElementTag) ;
                    cropsListElement.SetIsVisible(true) ;
                }
                break ;

            case SCUIConstants.kOrderNowTreeBushTabTag: {
                    CRenderElement treeBushListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowTreeBushListElementTag) ;
                    treeBushListElement.SetIsVisible(true) ;
                }
                break ;
            }
        }
        
        /// <summary>
        /// Hides each category list found by tag under the holder. The lists are created in
        /// SetupScene, so that must have run first.
        /// </summary>
        public void HideAllList() {
            CRenderElement listHolder = renderElement.ChildWithTag(SCUIConstants.kOrderNowListHolderTag) ;
            
            CRenderElement appetizersListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowAppetizerListElementTag) ;
            appetizersListElement.SetIsVisible(false) ;

            CRenderElement desertListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowDessertListElementTag) ;
            desertListElement.SetIsVisible(false) ;

            CRenderElement mainCourseListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowMainCourseListElementTag) ;
            mainCourseListElement.SetIsVisible(false) ;

            CRenderElement beveragesListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowBeveragesListElementTag) ;
            beveragesListElement.SetIsVisible(false) ;

            CRenderElement subStationsListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowSubStationsListElementTag) ;
            subStationsListElement.SetIsVisible(false) ;

            CRenderElement cropsListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowCropsListElementTag) ;
            cropsListElement.SetIsVisible(false) ;

            CRenderElement treeBushListElement = listHolder.ChildWithTag(SCUIConstants.kOrderNowTreeBushListElementTag) ;
            treeBushListElement.SetIsVisible(false) ;
        }
        
        /// <summary>
        /// Rebuilds the seven entity lists for the player's current level and counts the non-empty
        /// ones. Recipe categories come from recipe subtypes. The crops list and the tree-and-bush
        /// list each concatenate two farm-item subtypes before sorting. The main course and
        /// substation lists drop garden-restaurant entries that are not yet available. Every list
        /// is then sorted with SCOrderNowSceneSort, highest effective unlock level first.
        /// </summary>
        public void SetUpList() {
            mTabCount = 0 ;
            int userLevel = ( int ) SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() ;
            //Setup Appetizer list
            mAppetizerListItems.Clear() ;
            // The field is replaced by the list the entity manager returns, so
            // GetSelectedListItems and the grids see this new instance from now on.
            mAppetizerListItems = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeRecipe, (int)SCGameEntitySubTypes.eSCGameEntitySubTypeAppertizer, userLevel) ;
            // Sorting Items in the order they are unloacked. Item with greater count comes first.
            mAppetizerListItems.Sort(SCOrderNowSceneSort) ;
            if (mAppetizerListItems.Count > 0) {
                mIsVisibleAppetizer = true ;
                mTabCount ++ ;
            }

            // Setup Dessert list
            mDessertListItems.Clear() ;
            mDessertListItems = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeRecipe, (int)SCGameEntitySubTypes.eSCGameEntitySubTypeDessert, userLevel) ;
            mDessertListItems.Sort(SCOrderNowSceneSort) ;

            if (mDessertListItems.Count > 0) {
                mIsVisibleDessert = true ;
                mTabCount ++ ;
            }

            // setup Maincourse list
            mMainCourseListItems.Clear() ;
            mMainCourseListItems = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeRecipe, (int)SCGameEntitySubTypes.eSCGameEntitySubTypeMaincourse, userLevel) ;
            // The garden-restaurant filter removes entries from mMainCourseListItems in place, so
            // it must run after the assignment above and before the count check below.
            CheckAndUpdateGardenRestaurantItemsInMainCource();
            mMainCourseListItems.Sort(SCOrderNowSceneSort) ;

            if (mMainCourseListItems.Count > 0) {
                mIsVisibleMainCourse = true ;
                mTabCount ++ ;
            }

            //set up beverage list
            mBeveragesListItems.Clear() ;
            mBeveragesListItems = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeRecipe, (int)SCGameEntitySubTypes.eSCGameEntitySubTypeBeverage, userLevel) ;
            mBeveragesListItems.Sort(SCOrderNowSceneSort) ;

            if (mBeveragesListItems.Count > 0) {
                mIsVisibleBeverages = true ;
                mTabCount ++ ;
            }

            //setup substations list
            mSubStationsListItems.Clear() ;
            mSubStationsListItems = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeRecipe, (int)SCGameEntitySubTypes.eSCGameEntitySubTypePartialproduct, userLevel) ;
            CheckAndUpdateGardenRestaurantItemsInPartialProduct();
            mSubStationsListItems.Sort(SCOrderNowSceneSort) ;
            if (mSubStationsListItems.Count > 0) {
                mIsVisibleSubStations = true ;
                mTabCount ++ ;
            }

            //setup crops list
            mCropsListItems.Clear() ;
            // Crops/flowers and plants/herbs/spices share one tab. AddRange appends the second
            // fetch, and the sort then interleaves both by unlock level.
            mCropsListItems = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeFarmItems,
                                                                                            (int)SCGameEntityTypes.eSCGameEntityTypeFarmItemsSubTypeCropsFlowers,
                                                                                            userLevel) ;
            mCropsListItems.AddRange(SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeFarmItems,
                                                                                            (int)SCGameEntityTypes.eSCGameEntityTypeFarmItemsSubTypePlantsHerbsSpices,
                                                                                            userLevel)) ;
            mCropsListItems.Sort(SCOrderNowSceneSort) ;
            if (mCropsListItems.Count > 0) {
                mIsVisibleCrops = true ;
                mTabCount ++ ;
            }

            // setup TreeBush list
            mTreeBushListItems.Clear() ;
            // Bay/sea-salt and trees/bushes share the last tab, merged the same way as crops.
            mTreeBushListItems = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeFarmItems,
                                                                                                (int)SCGameEntityTypes.eSCGameEntityTypeFarmItemsSubTypeBaySeaSalt,
                                                                                                userLevel) ;
            mTreeBushListItems.AddRange(SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeFarmItems,
                                                                                                       (int)SCGameEntityTypes.eSCGameEntityTypeFarmItemsSubTypeTreesBushes,
                                                                                                       userLevel)) ;
            mTreeBushListItems.Sort(SCOrderNowSceneSort) ;
            if (mTreeBushListItems.Count > 0) {
                mIsVisibleTreeBush = true ;
                mTabCount ++ ;
            }
        }
        

        
        /// <summary>
        /// Clears and hides the thirteen tab holder slots: the base holder and holders 2 to 13.
        /// They remain as invisible layout markers, and ShowTabs copies their frames onto the
        /// visible tabs.
        /// </summary>
        public void HideAllTabHolder() {
            CRenderElement tabHolder = renderElement.ChildWithTag ( SCUIConstants.kOrderNowTabHolderTag ) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder2Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder3Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder4Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder5Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder6Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;

            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder7Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder8Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder9Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder10Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder11Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder12Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
            
            tabHolder = renderElement.ChildWithTag( SCUIConstants.kOrderNowTabHolder13Tag) ;
            tabHolder.ClearGraphics() ;
            tabHolder.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            tabHolder.SetIsVisible( false ) ;
        }
        
        /// <summary>
        /// Creates all seven category tabs as children of this element. Each gets the shared tab
        /// background pair and a category icon child tagged kOrderNowTapIconTag, in the
        /// device-sized frame. Tabs start hidden and active, and ShowTabs later shows and positions
        /// those whose category is non-empty. Their touch begin and end events go to the user
        /// interface scene's handlers.
        /// </summary>
        public void CreateAllTabs() {
            SCUserInterfaceScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            
            CRect iconFrame = SC_TAB_ICON_RECT_IPHONE;
            if ( SCUtilities.IsDeviceIPad() ) {
                iconFrame = SC_TAB_ICON_RECT_IPAD;
            }

            COnOffControl appetizerTab = new GameObject().AddComponent< COnOffControl >() ;
            appetizerTab.renderElement.SetTag(SCUIConstants.kOrderNowAppetizerTabTag) ;
            // One graphics list is reused for every tab and icon and cleared before each new pair.
            // Index 0 is the _n image and index 1 the _p image, which ResetAllTabs and
            // SetCurrentTab select.
            List< string > graphics = new List< string >() ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_p.png") ;
            appetizerTab.renderElement.SetGraphics ( graphics ) ;
            appetizerTab.controlElement.AddTarget ( scene.renderScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin ) ;
            appetizerTab.controlElement.AddTarget ( scene.HandleTouchEndEvent, CTouchEventType.CTouchEnd ) ;
            appetizerTab.renderElement.SetIsVisible(false) ;
            appetizerTab.controlElement.SetIsActive(true);
            renderElement.AddChild(appetizerTab.renderElement, false) ;
            
            CRenderElement icon = new GameObject().AddComponent<CRenderElement>() ;
            icon.SetTag(SCUIConstants.kOrderNowTapIconTag) ;
            icon.SetFrame(iconFrame, true) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/appetizers_icon_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/appetizers_icon_p.png") ;
            icon.SetGraphics ( graphics ) ;
            icon.SetCurrentGraphicsIndex(0) ;
            appetizerTab.renderElement.AddChild(icon, false) ;

            COnOffControl dessertTab = new GameObject().AddComponent< COnOffControl >() ;
            dessertTab.renderElement.SetTag(SCUIConstants.kOrderNowDesertTabTag) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_p.png") ;
            dessertTab.renderElement.SetGraphics ( graphics ) ;
            dessertTab.controlElement.AddTarget ( scene.renderScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin ) ;
            dessertTab.controlElement.AddTarget ( scene.HandleTouchEndEvent, CTouchEventType.CTouchEnd ) ;
            dessertTab.renderElement.SetIsVisible(false) ;
            dessertTab.controlElement.SetIsActive(true);
            renderElement.AddChild(dessertTab.renderElement, false) ;
            
            icon = new GameObject().AddComponent<CRenderElement>() ;
            icon.SetTag(SCUIConstants.kOrderNowTapIconTag) ;
            icon.SetFrame(iconFrame, true) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/desserts_icon_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/desserts_icon_p.png") ;
            icon.SetGraphics ( graphics ) ;
            dessertTab.renderElement.AddChild(icon, false) ;

            COnOffControl mainCourse = new GameObject().AddComponent< COnOffControl >() ;
            mainCourse.renderElement.SetTag(SCUIConstants.kOrderNowMainCourseTabTag) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_p.png") ;
            mainCourse.renderElement.SetGraphics ( graphics ) ;
            mainCourse.controlElement.AddTarget ( scene.renderScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin ) ;
            mainCourse.controlElement.AddTarget ( scene.HandleTouchEndEvent, CTouchEventType.CTouchEnd ) ;
            mainCourse.renderElement.SetIsVisible(false) ;
            mainCourse.controlElement.SetIsActive(true);
            renderElement.AddChild(mainCourse.renderElement, false) ;
            
            icon = new GameObject().AddComponent<CRenderElement>() ;
            icon.SetTag(SCUIConstants.kOrderNowTapIconTag) ;
            icon.SetFrame(iconFrame, true) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/main_course_icon_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/main_course_icon_p.png") ;
            icon.SetGraphics ( graphics ) ;
            mainCourse.renderElement.AddChild(icon, false) ;

            COnOffControl beverages = new GameObject().AddComponent< COnOffControl >() ;
            beverages.renderElement.SetTag(SCUIConstants.kOrderNowBeveragesTabTag) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_p.png") ;
            beverages.renderElement.SetGraphics ( graphics ) ;
            beverages.controlElement.AddTarget ( scene.renderScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin ) ;
            beverages.controlElement.AddTarget ( scene.HandleTouchEndEvent, CTouchEventType.CTouchEnd ) ;
            beverages.renderElement.SetIsVisible(false) ;
            beverages.controlElement.SetIsActive(true);
            renderElement.AddChild(beverages.renderElement, false) ;
            
            icon = new GameObject().AddComponent<CRenderElement>() ;
            icon.SetTag(SCUIConstants.kOrderNowTapIconTag) ;
            icon.SetFrame(iconFrame, true) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/beverages_icon_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/beverages_icon_p.png") ;
            icon.SetGraphics ( graphics ) ;
            beverages.renderElement.AddChild(icon, false) ;

            COnOffControl subStations = new GameObject().AddComponent< COnOffControl >() ;
            subStations.renderElement.SetTag(SCUIConstants.kOrderNowSubStationsTabTag) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_p.png") ;
            subStations.renderElement.SetGraphics ( graphics ) ;
            subStations.controlElement.AddTarget ( scene.renderScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin ) ;
            subStations.controlElement.AddTarget ( scene.HandleTouchEndEvent, CTouchEventType.CTouchEnd ) ;
            subStations.renderElement.SetIsVisible(false) ;
            subStations.controlElement.SetIsActive(true);
            renderElement.AddChild(subStations.renderElement, false) ;
            
            icon = new GameObject().AddComponent<CRenderElement>() ;
            icon.SetTag(SCUIConstants.kOrderNowTapIconTag) ;
            icon.SetFrame(iconFrame, true) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/substations_icon_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/substations_icon_p.png") ;
            icon.SetGraphics ( graphics ) ;
            subStations.renderElement.AddChild(icon, false) ;

            COnOffControl crops = new GameObject().AddComponent< COnOffControl >() ;
            crops.renderElement.SetTag(SCUIConstants.kOrderNowCropsTabTag) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_p.png") ;
            crops.renderElement.SetGraphics ( graphics ) ;
            crops.controlElement.AddTarget ( scene.renderScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin ) ;
            crops.controlElement.AddTarget ( scene.HandleTouchEndEvent, CTouchEventType.CTouchEnd ) ;
            crops.renderElement.SetIsVisible(false) ;
            crops.controlElement.SetIsActive(true);
            renderElement.AddChild(crops.renderElement, false) ;
            
            icon = new GameObject().AddComponent<CRenderElement>() ;
            icon.SetTag(SCUIConstants.kOrderNowTapIconTag) ;
            icon.SetFrame(iconFrame, true) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/crops_icon_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/crops_icon_p.png") ;
            icon.SetGraphics ( graphics ) ;
            crops.renderElement.AddChild(icon, false) ;

            COnOffControl treeBush = new GameObject().AddComponent< COnOffControl >() ;
            treeBush.renderElement.SetTag(SCUIConstants.kOrderNowTreeBushTabTag) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/horizontal_tab_p.png") ;
            treeBush.renderElement.SetGraphics ( graphics ) ;
            treeBush.controlElement.AddTarget ( scene.renderScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin ) ;
            treeBush.controlElement.AddTarget ( scene.HandleTouchEndEvent, CTouchEventType.CTouchEnd ) ;
            treeBush.renderElement.SetIsVisible(false) ;
            treeBush.controlElement.SetIsActive(true);
            renderElement.AddChild(treeBush.renderElement, false) ;

            icon = new GameObject().AddComponent<CRenderElement>() ;
            icon.SetTag(SCUIConstants.kOrderNowTapIconTag) ;
            icon.SetFrame(iconFrame, true) ;
            graphics.Clear() ;
            graphics.Add("assets/images/ui_graphics/order_now/trees_icon_n.png") ;
            graphics.Add("assets/images/ui_graphics/order_now/trees_icon_p.png") ;
            icon.SetGraphics ( graphics ) ;
            treeBush.renderElement.AddChild(icon, false) ;
        }
        
        /// <summary>
        /// Centres the visible tabs in a row of holder slots. An odd count uses seven slots from
        /// the base holder, starting at (7 - n) / 2. An even count uses six slots from holder 8,
        /// starting at (6 - n) / 2. For example, 3 tabs fill slots 2 to 4 of seven, and 4 tabs fill
        /// slots 1 to 4 of six. Each holder is found by the start tag plus an offset.
        /// </summary>
        public void ShowTabs() {
            int startIndex = ( 7 - mTabCount ) / 2 ;
            int holderTag = SCUIConstants.kOrderNowTabHolderTag ;
            if (mTabCount % 2 == 0) {
                startIndex = ( 6 - mTabCount) / 2 ;
                holderTag = SCUIConstants.kOrderNowTabHolder8Tag ;
            }
            
            // counter is a bit set of categories already placed: 1 appetizer, 2 dessert, 4 main
            // course, 8 beverages, 16 substations, 32 crops, 64 tree/bush. Each slot takes the
            // first visible category whose bit is clear, so tabs appear in that fixed order. For
            // example, with appetizer, main course and crops visible, counter goes 1, 5, 37.
            int counter = 0 ;
            for (int i = 0; i < mTabCount; i++) {
                CRenderElement tabHolder = renderElement.ChildWithTag(holderTag + startIndex + i) ;
                // A missing holder skips that slot without placing a tab, so the next slot
                // receives the category this one would have had.
                if (tabHolder != null) {
                    CRect frame = tabHolder.GetFrame() ;          
                    if (mIsVisibleAppetizer && (counter & 0x1) == 0) {
                        CRenderElement element = renderElement.ChildWithTag(SCUIConstants.kOrderNowAppetizerTabTag) ;
                        element.SetIsVisible(true) ;
                        element.SetFrame(frame, true) ;
                        counter = counter + 1 ;
                    } else if (mIsVisibleDessert && (counter & 0x2) == 0) {
                        CRenderElement element = renderElement.ChildWithTag(SCUIConstants.kOrderNowDesertTabTag) ;
                        element.SetIsVisible(true) ;
                        element.SetFrame(frame, true) ;
                        counter = counter + 2 ;
                    } else if (mIsVisibleMainCourse && (counter & 0x4) == 0) {
                        CRenderElement element = renderElement.ChildWithTag(SCUIConstants.kOrderNowMainCourseTabTag) ;
                        element.SetIsVisible(true) ;
                        element.SetFrame(frame, true) ;
                        counter = counter + 4 ;
                    } else if (mIsVisibleBeverages && (counter & 0x8) == 0) {
                        CRenderElement element = renderElement.ChildWithTag(SCUIConstants.kOrderNowBeveragesTabTag) ;
                        element.SetIsVisible(true) ;
                        element.SetFrame(frame, true) ;
                        counter = counter + 8 ;
                    } else if (mIsVisibleSubStations && (counter & 0x10) == 0) {
                        CRenderElement element = renderElement.ChildWithTag(SCUIConstants.kOrderNowSubStationsTabTag) ;
                        element.SetIsVisible(true) ;
                        element.SetFrame(frame, true) ;
                        counter = counter + 16 ;
                    } else if (mIsVisibleCrops && (counter & 0x20) == 0) {
                        CRenderElement element = renderElement.ChildWithTag(SCUIConstants.kOrderNowCropsTabTag) ;
                        element.SetIsVisible(true) ;
                        element.SetFrame(frame, true) ;
                        counter = counter + 32 ;
                    } else if (mIsVisibleTreeBush && (counter & 0x40) == 0) {
                        CRenderElement element = renderElement.ChildWithTag(SCUIConstants.kOrderNowTreeBushTabTag) ;
                        element.SetIsVisible(true) ;
                        element.SetFrame(frame, true) ;
                        counter = counter + 64 ;
                    }
                }
            } // End of for loop ;
        }
        
        /// <summary>
        /// For each of the three fast-food achievement tiers, posts the free-service count minus
        /// the value stored in that tier's achievement info; for example, a count of 12 against a
        /// stored 10 passes 2. Both order paths call this after AddFreeServiceCount, so the count
        /// includes the order just placed.
        /// </summary>
        public void PostFastFoodDeliveryAchievements () {
            SCUserAchievementInfo achievementInfo = null ;
            
            achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId ( SCGameCenterHeader.kGCFastFoodDeliver_I );
            SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier ( SCGameCenterHeader.kGCFastFoodDeliver_I,
                SCUserDetailsManager.Instance.GetFreeServiceCount () - achievementInfo.GetValue() ) ;
            
            achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId ( SCGameCenterHeader.kGCFastFoodDeliver_II );
            SCGameCenterAcheivementTracker.Instance . PostAchievementWithIdentifier ( SCGameCenterHeader.kGCFastFoodDeliver_II,
                SCUserDetailsManager.Instance . GetFreeServiceCount () - achievementInfo.GetValue() ) ;

            achievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId ( SCGameCenterHeader.kGCFastFoodDeliver_III );
            SCGameCenterAcheivementTracker.Instance . PostAchievementWithIdentifier ( SCGameCenterHeader.kGCFastFoodDeliver_III,
                SCUserDetailsManager.Instance . GetFreeServiceCount () - achievementInfo.GetValue() ) ;
        }
        
        // compare to sort the unlock recipes
        private int SCOrderNowSceneSort( SCGameEntity entity1, SCGameEntity entity2 ) {            
            // Comparison for List.Sort that orders entities by effective unlock level, descending,
            // because it compares the second entity against the first; levels 4 and 9 sort as 9,
            // 4. Equal levels compare as 0, and List.Sort does not keep their original relative
            // order.
            int item1Level = GetUnlockLevelNumberForEntity(entity1) ;
            int item2Level = GetUnlockLevelNumberForEntity(entity2) ;
            
            return item2Level.CompareTo(item1Level) ;
        }

        // returns unlock level, based on level and restaurant construction state
        private int GetUnlockLevelNumberForEntity(SCGameEntity entity) {
            // Effective unlock level. Garden-restaurant entities (harvest state 2) are offset by
            // the restaurant's constructed level minus one; all others use their own unlock level.
            // For example, constructed at 21 with unlock 3 gives 20 + 3 = 23.
            int unclockLevelValue = 0 ;
            int constructionLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
            bool isGardenRestaurant = ( entity.GetHarvestState () == 2 );
            if ( isGardenRestaurant )
            {
                unclockLevelValue = constructionLevel + entity.GetUnlockLevel() ;
            }
            else
            {
                unclockLevelValue = entity.GetUnlockLevel() ;
            }
            return unclockLevelValue ;
        }
        // check if main course items are from garden restaurant
        // if it is from garden restaurant then them to the list only if restaurant is constructed(298)
        public void CheckAndUpdateGardenRestaurantItemsInMainCource() {
            // Removes garden-restaurant main courses the player cannot order yet. The restaurant
            // counts as constructed when its constructed level minus one is above 0, that is, a
            // constructed level of 2 or more. An entry is kept only when the restaurant is
            // constructed and the player's level reaches constructed level minus one plus its
            // unlock level. For example, constructed at 21 with unlock 3: level 23 keeps it, level
            // 22 removes it.
            int level = ( int ) SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() ;
            int constructionLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
            bool isRestaurantConstructed = false ;
            if ( constructionLevel > 0 )
            {
                isRestaurantConstructed = true ;
            }

            // Removals are collected first and applied after the loop, because removing from a
            // List<T> while iterating it with foreach throws InvalidOperationException.
            List < SCGameEntity > itemsToRemove = new List < SCGameEntity > () ;
			foreach(SCGameEntity entity in mMainCourseListItems) {
                bool isGardenRestaurant = ( entity.GetHarvestState () == 2 );
                if ( isGardenRestaurant )
                {
                    bool shouldRemove = !isRestaurantConstructed || level < constructionLevel + entity.GetUnlockLevel() ;
                    if ( shouldRemove )
                    {
                        itemsToRemove.Add( entity ) ;
                    }
                }
            }
            
            foreach ( SCGameEntity itemToremove in itemsToRemove )
            {
                mMainCourseListItems.Remove( itemToremove ) ;
            }
        }
        // check if sub stations/partial items are from garden restaurant
        // if it is from garden restaurant then add to the list only if restaurant is constructed(298)
        public void CheckAndUpdateGardenRestaurantItemsInPartialProduct() {
            // Same rule as the main-course filter, applied to the substation list; while the
            // restaurant is not constructed, every garden-restaurant substation is removed.
            int level = ( int ) SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() ;
            int constructionLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
            bool isRestaurantConstructed = false ;

            if ( constructionLevel > 0 )
            {
                isRestaurantConstructed = true ;
            }
            
            List < SCGameEntity > itemsToRemove = new List < SCGameEntity > () ;
            foreach ( SCGameEntity entity in mSubStationsListItems )
            {
                bool isGardenRestaurant = ( entity.GetHarvestState () == 2 );
                if ( isGardenRestaurant )
                {
                    bool shouldRemove = !isRestaurantConstructed || level < constructionLevel + entity.GetUnlockLevel() ;
                    if ( shouldRemove )
                    {
                        itemsToRemove.Add( entity ) ;                      
                    }
                }
            }
            
            foreach ( SCGameEntity itemToremove in itemsToRemove )
            {
                mSubStationsListItems.Remove( itemToremove ) ;
            }
        }
        
        /// <summary>
        /// Maps a list element tag to its entity list. It returns the field itself, not a copy, so
        /// it reflects the latest SetUpList. An unknown tag yields a new empty list, so checks such
        /// as index &lt; Count reject every cell.
        /// </summary>
        private List<SCGameEntity> GetSelectedListItems(int inTag) {
            List<SCGameEntity> selectedList = new List<SCGameEntity>() ;
            selectedList.Clear() ;
            switch (inTag) {
                case SCUIConstants.kOrderNowAppetizerListElementTag:
                    selectedList = mAppetizerListItems ;
                break ;
                
                case SCUIConstants.kOrderNowDessertListElementTag:
                    selectedList = mDessertListItems ;
                break ;
                
                case SCUIConstants.kOrderNowMainCourseListElementTag:
                    selectedList = mMainCourseListItems ;
                break ;
                
                case SCUIConstants.kOrderNowBeveragesListElementTag:
                    selectedList = mBeveragesListItems ;
                break ;
                
                case SCUIConstants.kOrderNowSubStationsListElementTag:
                    selectedList = mSubStationsListItems ;
                break ;
                
                case SCUIConstants.kOrderNowCropsListElementTag:
                    selectedList = mCropsListItems ;
                break ;
                
                case SCUIConstants.kOrderNowTreeBushListElementTag:
                    selectedList = mTreeBushListItems ;
                break ;
            }
            return selectedList ;
        }
        
        /// <summary>
        /// Translates mCurrentTag, which holds a tab tag, into the tag of that tab's list element.
        /// Any unrecognised value falls back to the appetizer list.
        /// </summary>
        private int GetCurrentListElementTag() {
            int currentTag = SCUIConstants.kOrderNowAppetizerListElementTag ;
            switch (mCurrentTag) {
                case SCUIConstants.kOrderNowAppetizerTabTag:
                    currentTag = SCUIConstants.kOrderNowAppetizerListElementTag ;
                break ;
                
                case SCUIConstants.kOrderNowDesertTabTag:
                    currentTag = SCUIConstants.kOrderNowDessertListElementTag ;
                break ;
                
                case SCUIConstants.kOrderNowMainCourseTabTag:
                    currentTag = SCUIConstants.kOrderNowMainCourseListElementTag ;
                break ;
                
                case SCUIConstants.kOrderNowBeveragesTabTag:
                    currentTag = SCUIConstants.kOrderNowBeveragesListElementTag ;
                break ;
                
                case SCUIConstants.kOrderNowSubStationsTabTag:
                    currentTag = SCUIConstants.kOrderNowSubStationsListElementTag ;
                break ;
                
                case SCUIConstants.kOrderNowCropsTabTag:
                    currentTag = SCUIConstants.kOrderNowCropsListElementTag ;
                break ;
                
                case SCUIConstants.kOrderNowTreeBushTabTag:
                    currentTag = SCUIConstants.kOrderNowTreeBushListElementTag ;
                break ;
            }
            
            return currentTag ;
        }
        
        // Defining this delegates is optional
        public CRenderElement GetItemAtIndex(int inTag, int inX, int inY) {
            CRenderElement itemElement = null ;
            // Builds one grid cell at column inX and row inY for the list tagged inTag. A fresh
            // element is loaded from the main_ui/delivery_item schema on every call and wired to
            // the dialog's touch handlers. A cell whose index x + 2y falls within the list shows
            // the entity's icon and localized name. A padding cell past the end hides both.
            int index = inX + (inY * 2) ;
            List<SCGameEntity> currentList = GetSelectedListItems(inTag) ;
            
            itemElement = new GameObject().AddComponent<CRenderElement>() ;            
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();            
            SCSchemaManager.Instance.LoadSceneSchemaForElement( itemElement, uiScene.renderScene, "main_ui/delivery_item" ) ;
            itemElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler) ;
            
            itemElement.SetIsVisible(true) ;
            itemElement.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
            itemElement.ClearGraphics() ;     // using the no graphic image element defined in scene schema

            if (index < currentList.Count) {
                SCGameEntity entity = currentList[index] ;
                if ( entity != null ) {
                    CRenderElement icon = itemElement.ChildWithTag(SCUIConstants.kOrderNowIconTag) ;
                    icon.SetIsVisible(true) ;
                    icon.ClearGraphics() ;
                    
                    // Recipes are drawn through the object manager in their completed cook state.
                    // Farm items load one image from the ingredients image directory joined with
                    // the entity's ingredient image name. Any other entity type keeps the cleared
                    // icon.
                    if ( entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
                    {
                        icon.SetColor(SCDefaults.SC_CLEAR_COLOR) ;
                        SCGameObjectManager.Instance.FillRecipeForElement( icon, ( int )entity.GetEntityID(), SCCookStates.eSCCookStateComplete, true ) ;
                    }
                    else if ( entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
                    {
                        string path = SCGameEntityManager.Instance.GetImagePath( SCGameEntityTypes.eSCGameEntityTypeIngredients, 0 ) ;
                        string graphicPath = path + "/" + entity.GetIngredientImageName() ;
                        List< string > farmItemGraphics = new List< string >() ;
                        farmItemGraphics.Add( graphicPath ) ;
                        icon.SetGraphics(farmItemGraphics) ;
                    }                    
 
                    // text
                    CTextImageElement itemText = itemElement.ChildWithTag< CTextImageElement >(SCUIConstants.kOrderNowItemNameTag, true) ;
                    // The entity's name serves as the localization key, and the label is styled
                    // from the order_now_list_item_name text config.
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(itemText, "order_now_list_item_name");
                    itemText.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( entity.GetEntityName() ) ) ;
                }
            } else {
                // using the no graphic image element defined in scene schema
                CRenderElement selectionElement = itemElement.ChildWithTag(SCUIConstants.kOrderNowSelectionTag) ;
                // The schema's initial selection graphic is switched to index 3 only when it is 0,
                // which marks padding cells apart from real ones.
                if (selectionElement.GetCurrentGraphicsIndex() == 0) {
                    selectionElement.SetCurrentGraphicsIndex(3) ;
                }
                itemElement.ChildWithTag(SCUIConstants.kOrderNowIconTag).SetIsVisible(false) ;
                itemElement.ChildWithTag(SCUIConstants.kOrderNowItemNameTag).SetIsVisible(false) ;
            }
            
            return itemElement ;
        }
        
        /// <summary>
        /// Delegate answer for the grid shape: 2 columns in both branches, and enough rows for the
        /// list once the count is raised to SC_ORDER_NOW_LIST_ITEM_MINIMUM_TOTAL_GENERATED when
        /// smaller. Rows use unsigned integer division and odd counts round up, so 7 entities give
        /// 7 / 2 + 1 = 4 rows and one padding cell, if the minimum is not higher.
        /// </summary>
        public CPoint ListElementItemOrder(CListElement inListElement) {
            CPoint itemOrder = CGeometry.CPointMake(0.0f, 0.0f) ;
            
            List<SCGameEntity> currentList = GetSelectedListItems(inListElement.renderElement.GetTag()) ;
            uint countNumber = (uint)currentList.Count ;
            if ( countNumber < SCDefaults.SC_ORDER_NOW_LIST_ITEM_MINIMUM_TOTAL_GENERATED ) {
                countNumber = SCDefaults.SC_ORDER_NOW_LIST_ITEM_MINIMUM_TOTAL_GENERATED ;
            }
            
            if (countNumber % 2 == 0) {
                itemOrder = CGeometry.CPointMake(2.0f, countNumber / 2) ;
            } else {
                itemOrder = CGeometry.CPointMake(2.0f, (float)((countNumber / 2) + 1)) ;
            }
            
            return itemOrder ;
        }
        
        /// <summary>
        /// Delegate answer for one cell; it forwards the list's tag so GetItemAtIndex can choose
        /// the entity list.
        /// </summary>
        public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY) { 
            CRenderElement itemElement = null ;
            itemElement = GetItemAtIndex(inListElement.renderElement.GetTag(), inX, inY) ;
            
            return itemElement ;
        }
        
        /// <summary>
        /// Every cell uses the size defined by the delivery_item schema, the same schema
        /// GetItemAtIndex loads, so the layout matches the cells' content.
        /// </summary>
        public CSize ListElementItemSize(CListElement inListElement) {
            CSize itemSize = CGeometry.CSizeMake(0.0f, 0.0f) ;
            
            itemSize = SCSchemaManager.Instance.GetSizeForSceneSchema ( "main_ui/delivery_item" ) ;
            
            return itemSize ;
        }
    }
}
