/*
 * Builds and runs a page-flipping recipe menu book from the player's cooked recipes.
 * InitializeMenuScene wires the left, right and table paper elements to three flip callbacks and
 * sets up the course tabs and close button. It then calls GeneratePages, which clones one render
 * element per page into mMenuPages and sizes each course section from its recipe count. Navigation
 * sets mDestinationPageIndex through FlipToPageIndex, from a tab tap or a new-recipe offset, and
 * GotoDestinationPage starts the turn. PageFlipStarted, PageFlipEnded and PageRestored then
 * re-parent pages from mMenuPages onto the papers and fillers, update mCurrentPageIndex, select
 * the matching tab and play a one-shot highlight for the new recipe. SetNewRecipeID must be called
 * before InitializeMenuScene, because FillPage compares every listed recipe against it while the
 * pages are generated.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
    /// <summary>
    /// The attribute makes the engine add an SCDialogScene next to this component, so the
    /// GetComponent call for it in Awake finds one.
    /// </summary>
    [ RequireComponent( typeof( SCDialogScene ) ) ]
    public class SCMenuViewScene : MonoBehaviour
    {
        /// <summary>
        /// Rows filled on a left page. It is also the offset, plus one, between left-page and
        /// right-page row tags.
        /// </summary>
        const int kSCMenuSceneLeftPageMaxItems  = 5;
        /// <summary>
        /// Rows filled on a right page. FillPage gives a right page the same five-recipe slice size
        /// as a left page.
        /// </summary>
        const int kSCMenuSceneRightPageMaxItems = 5;
        const int kSCMenuSceneMaxPages          = 18;

        /// <summary>
        /// Left index of the visible spread, or 0 while the front page shows. Only PageRestored
        /// writes it after a flip settles.
        /// </summary>
        int mCurrentPageIndex = 0;
        /// <summary>
        /// Page the book is heading to. When it equals mCurrentPageIndex, the flip callbacks move
        /// one spread. When it differs, they jump straight to the destination spread.
        /// </summary>
        int mDestinationPageIndex = 0;
        /// <summary>
        /// Tag of the tab currently switched on. RestorePreviousTab switches it off, and it ignores
        /// any value that is not one of the four course tab tags.
        /// </summary>
        uint mPreviousTab = 0;
        /// <summary>
        /// Recipe ID to mark as new, with 0 meaning none. FillPage and CheckForTutorialRecipe both
        /// compare against it.
        /// </summary>
        uint mNewRecipeID = 0;
        /// <summary>
        /// Local page, within its course, of the new recipe. FillPage sets it and the next
        /// FlipToPageIndex adds it to the course start and then resets it.
        /// </summary>
        int mNewRecipePaperIndex = 0;

        /// <summary>
        /// Total page count, equal to mMenuBackPage once GeneratePages runs, and the bound every
        /// flip handler checks indices against.
        /// </summary>
        int mMenuSceneMaxPages = 0;
        /// <summary>
        /// Index of the front page. Nothing in this class moves it from 0, and the appetizer start
        /// is derived from it.
        /// </summary>
        int mMenuFrontPage = 0; 
        int mMenuAppetizerPage = 0;
        int mMenuMainCoursePage = 0;
        int mMenuDessertPage = 0;
        int mMenuBeveragePage = 0;
        int mMenuBackPage = 0;
        /// <summary>
        /// Recipe row waiting for the new-recipe fall animation. The ribbon callbacks use it to
        /// attach and later find the blast element.
        /// </summary>
        CRenderElement mMenuItemToHighlight = null;

        /// <summary>
        /// Set by FillPage when a row gets the new ribbon, and consumed by the next PageRestored.
        /// </summary>
        bool mShouldHighlightNewRecipe = false;

        /// <summary>
        /// Pages indexed by page number. This component releases them in OnDestroy.
        /// </summary>
        List<CRenderElement> mMenuPages = null;
    
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        /// <summary>
        /// Only stores the ID. It has an effect only if the pages are generated afterwards.
        /// </summary>
        public void SetNewRecipeID( uint inRecipeID )
        {
            mNewRecipeID = inRecipeID;
        }

        /// <summary>
        /// Flips without the two-second delay.
        /// </summary>
        public void FlipToPageIndex( SCRecipeSubTypes inRecipeType )
        {
            FlipToPageIndex( inRecipeType , false );
        }

        /// <summary>
        /// Resets all navigation and page-layout state before InitializeMenuScene runs.
        /// </summary>
        void Awake()
        {
            renderElement = GetComponent< CRenderElement >();
            dialogScene   = GetComponent< SCDialogScene >();

            mCurrentPageIndex       = 0;
            mDestinationPageIndex   = 0;
            mPreviousTab            = 0;
            mNewRecipeID            = 0;
            mNewRecipePaperIndex    = 0;

            mMenuSceneMaxPages          = 0;
            mMenuFrontPage              = 0;
            mMenuAppetizerPage          = 0;
            mMenuMainCoursePage         = 0;
            mMenuDessertPage            = 0;
            mMenuBeveragePage           = 0;
            mMenuBackPage               = 0;
            mMenuItemToHighlight        = null;

            mShouldHighlightNewRecipe = false;
            // GeneratePages appends to this list, so Awake must run before InitializeMenuScene or
            // the Add calls would hit null.
            mMenuPages                = new List< CRenderElement >();

            // The book closes only through the close button, which lets the tutorial check run
            // first.
            dialogScene.CanCloseDialogForOutsideTap = false;
        }

        /// <summary>
        /// Cancels every pending selector for this object, including a delayed GotoDestinationPage,
        /// before the pages it would touch are released.
        /// </summary>
        public void OnDestroy()
        {
            CTimeManager.Instance().RemoveAllSelectorsForObject( this );
            
            // Each page is released on its own, so one failure does not stop the rest from being
            // released before the list is cleared.
            if( mMenuPages != null )
            {
                foreach( CRenderElement menuPage in mMenuPages )
                {
                    try
                    {
                        menuPage.Release();
                    }
                    catch( Exception )
                    {
                    }
                }

                mMenuPages.Clear();
            }
            // Drops the selectors registered on the root element as well.
            renderElement.RemoveAllSelectors();
        }

        /// <summary>
        /// Prepares the three papers, tabs and close button, builds every page and then shows the
        /// front page. Call it once after Awake and after SetNewRecipeID.
        /// </summary>
        public void InitializeMenuScene()
        {
            // The left paper starts hidden with index -1. PageFlipStarted and PageFlipEnded only
            // act on the left paper for an index above 0, so it stays idle until a forward flip
            // gives it a page.
            CPaperElement paperL = renderElement.ChildWithTag< CPaperElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneLeftPaper );
            paperL.SetPaperSide( EPaperSides.ePaperSideLeft );
            paperL.renderElement.SetIsVisible( false );
            paperL.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
            paperL.renderElement.ClearGraphics();
            // All three papers report to this component, so the same three callbacks receive each
            // paper and tell them apart by tag.
            paperL.SetHandlerTarget( this );
            paperL.SetPaperFlipStarted( new CSelectorWithParam( PageFlipStarted ) );
            paperL.SetPaperFlipEnded( new CSelectorWithParam( PageFlipEnded ) );
            paperL.SetPaperRestored( new CSelectorWithParam( PageRestored ) );
            paperL.SetPaperIndex( -1 );

            // The table paper is the surface under the left sheet. The flip handlers put the page
            // revealed by a turning left sheet on it.
            CPaperElement tablePaper = renderElement.ChildWithTag< CPaperElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneTablePaper );
            tablePaper.SetPaperSide( EPaperSides.ePaperSideLeft );
            tablePaper.renderElement.SetIsVisible( false );
            tablePaper.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
            tablePaper.renderElement.ClearGraphics();
            tablePaper.SetHandlerTarget( this );
            tablePaper.SetPaperFlipStarted( new CSelectorWithParam( PageFlipStarted ) );
            tablePaper.SetPaperFlipEnded( new CSelectorWithParam( PageFlipEnded ) );
            tablePaper.SetPaperRestored( new CSelectorWithParam( PageRestored ) );
            tablePaper.SetPaperIndex( -1 );

            // The right paper stays visible and keeps its configured side. It holds the page the
            // reader turns forward.
            CPaperElement paperR = renderElement.ChildWithTag< CPaperElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaper );
            paperR.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
            paperR.renderElement.ClearGraphics();
            paperR.SetHandlerTarget( this );
            paperR.SetPaperFlipStarted( new CSelectorWithParam( PageFlipStarted ) );
            paperR.SetPaperFlipEnded( new CSelectorWithParam( PageFlipEnded ) );
            paperR.SetPaperRestored( new CSelectorWithParam( PageRestored ) );

            // The disabler panel is made invisible, clear and bare, so it draws nothing.
            CRenderElement disablerPanel = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneDisablerPanel );
            disablerPanel.SetColor( SCDefaults.SC_CLEAR_COLOR );
            disablerPanel.SetIsVisible( false );
            disablerPanel.ClearGraphics();

            CControlElement closeButton = renderElement.ChildWithTag< CControlElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneCloseButton );
            closeButton.renderElement.BringToFront();
            closeButton.SetIsActive( true );
            // Close taps go through HandleTouchEndEvent, where the tutorial can consume them
            // before the dialog closes.
            closeButton.AddTarget( HandleTouchEndEvent , CTouchEventType.CTouchEnd );
            
            // Sorting order 2 matches the generated pages, so the close button is not covered by a
            // page.
            closeButton.renderElement.UpdateSortingOrder( 2, true );

            //if tutorial hide button..
            if( SCTutorialManager.Instance().GetTutorialHandler().MenuSceneShouldHideCloseButton() )
            {
                closeButton.renderElement.SetIsVisible( false ); 
            }

            // Localization keys in tab order: appetizers, main course, desserts, beverages.
            // FillPage uses the same keys for page titles.
            List< string > sectionNames = new List< string >
            {
                "APPETIZERS" , "MAIN_COURSE" ,
                "DESSERTS" , "BEVERAGES" , null
            };

            // Only the four course tabs are set up. The trailing null in sectionNames is never
            // read here.
            for( int i = 0 ; i < 4 ; i++ )
            {
                // Tab controls use consecutive tags starting at the section offset, so tab i must
                // be the course at sectionNames[i].
                CControlElement recipeSectionTab = renderElement.ChildWithTag< CControlElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRecipeSectionOffset + ( uint )i );
                recipeSectionTab.SetIsActive( true );
                // Every tab routes to HandleTouchEndEvent, which picks the course from the tag.
                recipeSectionTab.AddTarget( HandleTouchEndEvent , CTouchEventType.CTouchEnd );

                // The unselected label tags are also consecutive, and each gets its localized
                // course name.
                CTextImageElement recipeSectionTabText = renderElement.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSectionTabText_Unselected + ( uint )i );
                SCTextConfigManager.Instance().ApplyConfigToTextElement( recipeSectionTabText , "menu_scene_section_name" );
                recipeSectionTabText.SetShouldDisplayAsTexImage( false );
                recipeSectionTabText.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( sectionNames[ i ] ) );
            }

            // After this call mMenuPages holds every page, so index 0 below is the front page.
            GeneratePages();

            //First page
            mMenuPages[ 0 ].SetActive( true );
            // The book opens with the front page on the right paper at index 0.
            paperR.AddChild( mMenuPages[ 0 ] , false );
            // Index 0 on the right paper is the value PageRestored and PageFlipStarted treat as
            // the front page.
            paperR.SetPaperIndex( 0 );
        }

        /// <summary>
        /// Appends pages to mMenuPages in index order. Index 0 is the front page, 1 the mirrored
        /// filler, 2 a blank left page, the four course sections follow, and the back filler comes
        /// last. It also sets every section start index, and the flip and tab code depends on
        /// these.
        /// </summary>
        public void GeneratePages()
        {
            // Each list holds four entries in course order. FillPage picks the entry with
            // SetCurrentGraphicsIndex(arrayIndex), so the order must match its appetizer, main,
            // dessert and beverage indices 0 to 3.
            List< string > tempGraphicsLeft = new List < string >(
                new []
                {
                    "assets/images/ui_graphics/menu_card/menu_left_appetizer.png",
                    "assets/images/ui_graphics/menu_card/menu_left_main_course.png",
                    "assets/images/ui_graphics/menu_card/menu_left_desserts.png",
                    "assets/images/ui_graphics/menu_card/menu_left_beverages.png"
                }
            );

            List< string > tempGraphicsRight = new List < string >(
                new []
                {
                    "assets/images/ui_graphics/menu_card/menu_right_appetizer.png",
                    "assets/images/ui_graphics/menu_card/menu_right_main_course.png",
                    "assets/images/ui_graphics/menu_card/menu_right_desserts.png",
                    "assets/images/ui_graphics/menu_card/menu_right_beverages.png"
                }
            );

            // This shared set is used by the left-page selection graphic and the right-page
            // ribbon.
            List< string > tempGraphics = new List < string >(
                new []
                {
                    "assets/images/ui_graphics/menu_card/menu_appetizer.png",
                    "assets/images/ui_graphics/menu_card/menu_main_course.png",
                    "assets/images/ui_graphics/menu_card/menu_desserts.png",
                    "assets/images/ui_graphics/menu_card/menu_beverages.png"
                }
            );

            // Page schemas load into the user-interface render scene.
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

            //First page (The one with the restaurant and cookbook text)
            CRenderElement menuItem = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneFrontPageElement );
            // Page 0 is a fresh clone sized like the front-page template in the dialog. The
            // template itself is removed further down.
            CRenderElement refMenuItem = SCUnityAnimationController.Instance().GetClonedRenderElement();
            CRect itemFrame = menuItem.GetFrame();
            // The origin is zeroed because the clone is later added as a child of a paper, so it
            // must sit at the paper's own origin.
            itemFrame.origin = CGeometry.CPointMake( 0 , 0 );
            refMenuItem.SetFrame( itemFrame );
            refMenuItem.UpdateSortingLayer( renderElement.SortingLayer, true );
            // Sorting order 2 keeps the page above the paper graphics, matching the course pages
            // and the close button.
            refMenuItem.UpdateSortingOrder( 2, true );
            mMenuPages.Add( refMenuItem ); 

            SCSchemaManager.Instance.LoadSceneSchemaForElement( refMenuItem , uiScene.renderScene , "main_ui/recipe_menu_page_front" );
            // Registers the loaded children with the dialog's touch handlers so their controls
            // respond.
            refMenuItem.UpdateChildList( dialogScene.m_TouchBeginHandler , dialogScene.m_TouchEndHandler );
            refMenuItem.ClearGraphics();
            refMenuItem.SetColor( SCDefaults.SC_CLEAR_COLOR );
            // The restaurant name is rendered as a texture image using the player's stored name.
            CTextImageElement restaurantName = refMenuItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneFrontPageRestaurantName , true );
            SCTextConfigManager.Instance().ApplyConfigToTextElement( restaurantName , "menu_scene_front_page_header" );
            restaurantName.SetShouldDisplayAsTexImage( true );
            string restName = SCUserDetailsManager.Instance.GetRestaurantNameOfUser();
            restaurantName.SetText( restName );

            //This isnt a child of its parents, so we must remove it here
            renderElement.RemoveChild( menuItem );

            //Cook book text
            CTextImageElement cookBookText = refMenuItem.ChildWithTag< CTextImageElement >( (int)SCMenuViewSceneTags.eSCMenuSceneMenuText, true );
            SCTextConfigManager.Instance().ApplyConfigToTextElement( cookBookText , "mnu_scne_mnu_txt" );

            // Applies the pending changes to the front page before the next page is built.
            CRenderElement.UpdateElement( refMenuItem );

            //Second page paper filler (The one with just a color)
            CRenderElement flippingPaperFiller = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaperFiller1 );
            // Page 1 is a white clone of the right filler graphic, used as the reverse side when
            // the front cover turns.
            refMenuItem = SCUnityAnimationController.Instance().GetClonedRenderElement();
            refMenuItem.SetColor( SCDefaults.SC_WHITE_COLOR );
            refMenuItem.SetGraphics( flippingPaperFiller.GetGraphics() );
            itemFrame = flippingPaperFiller.GetFrame();
            itemFrame.origin = CGeometry.CPointMake( 0 , 0 );
            refMenuItem.SetFrame( itemFrame );

            // A negative X scale mirrors the filler so it reads as the back of the front cover
            // while it flips.
            refMenuItem.SetScaleValue( CGeometry.CPointMake( -1, 1));

            // Added second, so it sits at index 1.
            mMenuPages.Add( refMenuItem );
            // The template stays in the dialog but hidden. Only its clone is shown as a page.
            flippingPaperFiller.SetIsVisible( false );

            CRenderElement.UpdateElement( refMenuItem );
            CRenderElement.UpdateElement( flippingPaperFiller );

            // Reused below as the page count of each section before it is added to the running
            // start index.
            int currentPageIndex = 0;
            // A float is used so the division keeps its fraction for Math.Ceiling. It must stay
            // equal to the five rows a page holds.
            float kMaxRowsPerPage = 5.0f;

            //Appetizers
            mMenuAppetizerPage = mMenuFrontPage + 3;
            // Appetizers start at index 3 (set just above), which leaves index 2 as a blank page.
            // Course sections therefore start on odd indices, and odd indices are left pages.
            List< int > currentRecipes = SCGameStateManager.Instance.GetCookedAppetizerRecipe();

            // Page sizing uses the same filtered list as FillPage, so the section lengths agree
            // with the rows filled.
            currentRecipes = CheckForChristmasRecipe(currentRecipes);

            // Page count for a course: ceil(recipes / 5), with zero recipes treated as 2 and odd
            // counts rounded up to even so each course starts on a left page. Example: 7
            // appetizers gives ceil(1.4) = 2 pages, 11 gives 3, which is then rounded to 4.
            currentPageIndex = ( int ) Math.Ceiling( ( double )currentRecipes.Count / kMaxRowsPerPage );
            currentPageIndex = currentPageIndex == 0 ? 2 : currentPageIndex;
            currentPageIndex = ( currentPageIndex % 2 != 0 ) ? currentPageIndex + 1 : currentPageIndex;
            // Example: no cooked appetizers gives 0 pages, forced to 2, so main courses start at 3
            // + 2 = 5.
            mMenuMainCoursePage = mMenuAppetizerPage + currentPageIndex;

            //Main course
            currentRecipes = SCGameStateManager.Instance.GetCookedMainCourseRecipe();

            currentRecipes = CheckForChristmasRecipe(currentRecipes);

            currentPageIndex = ( int ) Math.Ceiling( ( double )currentRecipes.Count / kMaxRowsPerPage );
            currentPageIndex = currentPageIndex == 0 ? 2 : currentPageIndex;
            currentPageIndex = ( currentPageIndex % 2 != 0 ) ? currentPageIndex + 1 : currentPageIndex;
            // Desserts start after the main-course pages, and since each count is even the start
            // stays odd.
            mMenuDessertPage = mMenuMainCoursePage + currentPageIndex;

            //Desserts
            currentRecipes = SCGameStateManager.Instance.GetCookedDessertsRecipe();

            currentRecipes = CheckForChristmasRecipe(currentRecipes);

            currentPageIndex = ( int ) Math.Ceiling( ( double )currentRecipes.Count / kMaxRowsPerPage );
            currentPageIndex = currentPageIndex == 0 ? 2 : currentPageIndex;
            currentPageIndex = ( currentPageIndex % 2 != 0 ) ? currentPageIndex + 1 : currentPageIndex;
            // Beverages start after the dessert pages. Example: 12 desserts gives ceil(2.4) = 3,
            // rounded to 4.
            mMenuBeveragePage = mMenuDessertPage + currentPageIndex;

            //Beverages
            currentRecipes = SCGameStateManager.Instance.GetCookedBeveragesRecipe();

            currentRecipes = CheckForChristmasRecipe(currentRecipes);

            // Beverages add 2 to the page count before the even rounding. Example: 3 beverages
            // gives 1 + 2 = 3, which rounds to 4, so mMenuBackPage = mMenuBeveragePage + 4.
            currentPageIndex = ( int ) Math.Ceiling( ( double )currentRecipes.Count / kMaxRowsPerPage ) + 2;//(+1 for the back page and 1+ more for empty pages)
            currentPageIndex = ( currentPageIndex % 2 != 0 ) ? currentPageIndex + 1 : currentPageIndex;
            // Full example with 7 appetizers, 0 mains, 12 desserts and 3 beverages: appetizer 3,
            // main 5, dessert 7, beverage 11, back 15.
            mMenuBackPage = mMenuBeveragePage + currentPageIndex;

            // The total page count equals the back page index. The loop below builds pages 2 to
            // max-2, and the back filler added afterwards sits at max-1. This keeps
            // mMenuPages.Count equal to mMenuSceneMaxPages, which the flip code indexes against.
            mMenuSceneMaxPages = mMenuBackPage;

            // Pages are added in index order, so mMenuPages[i] is page i. Odd i builds a left-page
            // schema and even i builds a right-page schema. FillPage(i) must run after the Add,
            // because it reads mMenuPages[inPageIndex].
            for( int i = 2 ; i < mMenuSceneMaxPages - 1 ; i++ )
            {
                // Each course page is a separate clone. The loop below gives it a left or right
                // schema from the parity of i.
                CRenderElement menuPageItem = SCUnityAnimationController.Instance().GetClonedRenderElement();
                //Left page
                if( ( i + 1 ) % 2 == 0 )
                {
                    // Left pages get the same sorting layer and order 2 as the front page.
                    menuPageItem.UpdateSortingLayer( renderElement.SortingLayer, true );
                    menuPageItem.UpdateSortingOrder( 2, true );
                    SCSchemaManager.Instance.LoadSceneSchemaForElement( menuPageItem , uiScene.renderScene , "main_ui/recipe_menu_page_left" );
                    menuPageItem.UpdateChildList( dialogScene.m_TouchBeginHandler , dialogScene.m_TouchEndHandler );
                    menuPageItem.SetColor( SCDefaults.SC_CLEAR_COLOR );

                    //with texture
                    CRenderElement recipeBook = menuPageItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemPageBackGround );
                    recipeBook.ClearGraphics();
                    recipeBook.SetGraphics( tempGraphicsLeft );

                    CTextImageElement pageTitle = menuPageItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemPageHeaderText , true );
                    SCTextConfigManager.Instance().ApplyConfigToTextElement( pageTitle , "menu_scene_left_page_header" );

                    // Every left-page row slot loads its own recipe_list schema. The loop walks
                    // the tag range from the first to the last list element.
                    for( int j = ( int )SCMenuViewSceneTags.eLink_MenuSceneItemFirstListElement ; j <= ( int )SCMenuViewSceneTags.eLink_MenuSceneItemLastListElement ; j++ )
                    {
                        CRenderElement currentRecipeItem = menuPageItem.ChildWithTag( ( uint )j );

                        // The trailing true is passed to the schema loader for each row. Each row
                        // then registers its children for touch.
                        SCSchemaManager.Instance.LoadSceneSchemaForElement( currentRecipeItem , uiScene.renderScene , "main_ui/recipe_list" , true );
                        currentRecipeItem.UpdateChildList( dialogScene.m_TouchBeginHandler , dialogScene.m_TouchEndHandler );
                        currentRecipeItem.SetColor( SCDefaults.SC_CLEAR_COLOR );

                        CTextImageElement recipeName = currentRecipeItem.ChildWithTag< CTextImageElement >( (int)SCMenuViewSceneTags.eSCMenuSceneRecipeNameText, true );
                        SCTextConfigManager.Instance().ApplyConfigToTextElement( recipeName , "menu_scene_recipe_name" );

                        CTextImageElement recipeCost = currentRecipeItem.ChildWithTag< CTextImageElement >( (int)SCMenuViewSceneTags.eSCMenuSceneRecipeCostText, true );
                        // The cost text is optional in the row schema, so it is styled only when
                        // found.
                        if( recipeCost != null )
                        {
                            SCTextConfigManager.Instance().ApplyConfigToTextElement( recipeCost , "menu_scene_recipe_cost" );
                        }

                        CTextImageElement recipeIngredients = currentRecipeItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemIngredientsText, true );
                        SCTextConfigManager.Instance().ApplyConfigToTextElement( recipeIngredients , "menu_scene_recipe_ingr" );

                        // The ingredient highlight panel is optional and starts hidden.
                        CRenderElement highIngredientsPanel = currentRecipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneInterestingIngredientsViewBackgroundItem );

                        if( highIngredientsPanel != null )
                        {
                            highIngredientsPanel.SetIsVisible( false );
                        }

                        // The ribbon is optional here, but FillPage later calls it without a
                        // check.
                        CRenderElement newItemRibbon = currentRecipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneNewIemRibbon );
                        if( newItemRibbon != null )
                        {
                            newItemRibbon.UseLocalizedTexture( true );
                        }

                        CRenderElement bgLayer1 = currentRecipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundLayer1 );
                        // Both background layers start visible here, and FillPage hides them on
                        // rows that hold a recipe.
                        bgLayer1.SetIsVisible( true );

                        CRenderElement chapterGraphics = currentRecipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundChapterGraphics );
                        chapterGraphics.SetIsVisible( true );
                        chapterGraphics.UseLocalizedTexture( true );

                        // All rows start hidden. FillPage decides which rows show and what they
                        // contain.
                        currentRecipeItem.SetIsVisible( false );
                    }

                    // On a left page the selection graphic uses the shared course graphics, while
                    // the background uses the left-specific set.
                    CRenderElement recipeSelection = menuPageItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRecipeSelection );
                    recipeSelection.ClearGraphics();
                    recipeSelection.SetGraphics( tempGraphics );
                }
                //Right page
                else
                {
                    // Right pages load their own schema, and their rows use the offset tags
                    // handled in the loop below.
                    SCSchemaManager.Instance.LoadSceneSchemaForElement( menuPageItem , uiScene.renderScene , "main_ui/recipe_menu_page_right" );
                    menuPageItem.UpdateChildList( dialogScene.m_TouchBeginHandler , dialogScene.m_TouchEndHandler );
                    
                    //with texture
                    CRenderElement bgRibbion = menuPageItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemRightPageBackGroundRibbon );
                    bgRibbion.ClearGraphics();
                    // The right-page ribbon draws from the shared course graphics, indexed in
                    // FillPage.
                    bgRibbion.SetGraphics( tempGraphics );

                    menuPageItem.SetColor( SCDefaults.SC_CLEAR_COLOR );

                    // Right-page list tags are offset by kSCMenuSceneLeftPageMaxItems + 1 from the
                    // left-page tags. FillPage uses the same offset, so the two places must change
                    // together.
                    for( int j = ( int )SCMenuViewSceneTags.eLink_MenuSceneItemFirstListElement + kSCMenuSceneLeftPageMaxItems + 1 ; j <= ( int )SCMenuViewSceneTags.eLink_MenuSceneItemLastListElement + kSCMenuSceneLeftPageMaxItems + 1 ; j++ )
                    {
                        CRenderElement currentRecipeItem = menuPageItem.ChildWithTag( ( uint )j );
                            
                        SCSchemaManager.Instance.LoadSceneSchemaForElement( currentRecipeItem , uiScene.renderScene , "main_ui/recipe_list" , true );
                        currentRecipeItem.UpdateChildList( dialogScene.m_TouchBeginHandler , dialogScene.m_TouchEndHandler );
                        currentRecipeItem.SetColor( SCDefaults.SC_CLEAR_COLOR );

                        CTextImageElement recipeName = currentRecipeItem.ChildWithTag< CTextImageElement >( (int)SCMenuViewSceneTags.eSCMenuSceneRecipeNameText , true );
                        SCTextConfigManager.Instance().ApplyConfigToTextElement( recipeName , "menu_scene_recipe_name" );

                        CTextImageElement recipeCost = currentRecipeItem.ChildWithTag< CTextImageElement >( (int)SCMenuViewSceneTags.eSCMenuSceneRecipeCostText, true );
                        if( recipeCost != null )
                        {
                            SCTextConfigManager.Instance().ApplyConfigToTextElement( recipeCost , "menu_scene_recipe_cost" );
                        }

                        CTextImageElement recipeIngredients = currentRecipeItem.ChildWithTag< CTextImageElement >(( uint )SCMenuViewSceneTags.eLink_MenuSceneItemIngredientsText, true );
                        SCTextConfigManager.Instance().ApplyConfigToTextElement( recipeIngredients , "menu_scene_recipe_ingr" );

                        CRenderElement highIngredientsPanel = currentRecipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneInterestingIngredientsViewBackgroundItem );
                        
                        if( highIngredientsPanel != null )
                        {
                            highIngredientsPanel.SetIsVisible( false );
                        }

                        CRenderElement newItemRibbon = currentRecipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneNewIemRibbon );
                        
                        if( newItemRibbon != null )
                        {
                            newItemRibbon.UseLocalizedTexture( true );
                        }

                        CRenderElement bgLayer1 = currentRecipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundLayer1 );
                        bgLayer1.SetIsVisible( true );

                        CRenderElement chapterGraphics = currentRecipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundChapterGraphics );
                        chapterGraphics.SetIsVisible( true );
                        chapterGraphics.UseLocalizedTexture( true );

                        currentRecipeItem.SetIsVisible( false );
                    }

                    // The right background uses the right-specific course graphics.
                    CRenderElement recipeSelection = menuPageItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightBackground );
                    recipeSelection.ClearGraphics();
                    recipeSelection.SetGraphics( tempGraphicsRight );
                }

                // Adding before FillPage keeps mMenuPages[i] equal to page i.
                mMenuPages.Add( menuPageItem );

                // Commits this page's setup before FillPage writes recipe data into it.
                CRenderElement.UpdateElement( menuPageItem );

                // For index 2 FillPage returns at once, since it lies before the appetizer start,
                // so that page keeps only its schema defaults.
                FillPage( i );
            }

            //Back page
            CRenderElement backPageFiller = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneLeftFlipingPaperFiller );
            // The back filler is a white clone of the left flipping filler template and takes the
            // final index, mMenuSceneMaxPages - 1.
            refMenuItem = SCUnityAnimationController.Instance().GetClonedRenderElement();
            refMenuItem.SetColor( SCDefaults.SC_WHITE_COLOR );
            refMenuItem.SetGraphics( backPageFiller.GetGraphics() );
            itemFrame = backPageFiller.GetFrame();
            itemFrame.origin = CGeometry.CPointMake( 0 , 0 );
            refMenuItem.SetFrame( itemFrame );

            mMenuPages.Add( refMenuItem );
            // Only the clone is shown as a page, so the template is hidden like the front filler.
            backPageFiller.SetIsVisible( false );

            CRenderElement.UpdateElement( backPageFiller );
            CRenderElement.UpdateElement( refMenuItem );
        }

        /// <summary>
        /// Nothing happens when already on the destination. Otherwise the right sheet turns for
        /// forward moves and the left sheet for backward ones.
        /// </summary>
        public void GotoDestinationPage()
        {
            // Moving forward turns the right paper and moving backward turns the left one. The
            // flip callbacks then place pages for mDestinationPageIndex.
            if( mDestinationPageIndex > mCurrentPageIndex )
            {
                CPaperElement paperR = renderElement.ChildWithTag< CPaperElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaper , true );
                // The papers are looked up with the recursive flag and skipped when not found.
                if( paperR != null )
                {
                    paperR.OpenPage();
                }
            }
            else if( mDestinationPageIndex < mCurrentPageIndex )
            {
                CPaperElement paperL = renderElement.ChildWithTag< CPaperElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneLeftPaper , true );
                if( paperL != null )
                {
                    paperL.OpenPage();
                }
            }
        }

        /// <summary>
        /// Called when a paper starts turning. It stages the page that will show under the turning
        /// sheet. For the right paper that is the next right page on the right filler, and for the
        /// left paper it is the earlier left page on the table paper.
        /// </summary>
        public void PageFlipStarted( object inPage )
        {
            // A null argument passes through the cast as null and is skipped. An argument of
            // another type makes the cast throw.
            var  page = ( CPaperElement )inPage;

            if( page != null )
            {
                int pageIndex = page.GetPaperIndex();

                // Staging only happens while two more pages exist. Example: with 15 pages a right
                // index of 12 stages page 14, the back filler. At index 14 the right paper cannot
                // flip, because PageFlipEnded set its flip permission from 14 < 14.
                if( page.renderElement.GetTag() == ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaper && pageIndex + 2 < mMenuSceneMaxPages )
                {
                    // The right filler lies under the right sheet and shows the upcoming right
                    // page during the turn.
                    CRenderElement rightPaperFiller = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaperFiller );
                    rightPaperFiller.SetIsVisible( true );

                    if( mCurrentPageIndex < mDestinationPageIndex )
                    {
                        // When moving forward to a target, the filler under the turning right
                        // sheet previews the destination's right page (destination + 1) instead of
                        // the next page.
                        setupPageToVisibility( mMenuPages[ mDestinationPageIndex + 1 ]);

                        rightPaperFiller.AddChild( mMenuPages[ mDestinationPageIndex + 1 ] , false );
                    }
                    else if( mCurrentPageIndex == 0 ) //Front page
                    {
                        // From the front page the next visible spread skips the filler pages, so
                        // the right side shows index pageIndex + 4, which is page 4 of the first
                        // spread 3/4.
                        setupPageToVisibility( mMenuPages[ pageIndex + 4 ]);

                        rightPaperFiller.AddChild( mMenuPages[ pageIndex + 4 ] , false );
                    }
                    else
                    {
                        // A normal single step forward reveals the next right page, two indices
                        // on.
                        setupPageToVisibility( mMenuPages[ pageIndex + 2 ]);

                        rightPaperFiller.AddChild( mMenuPages[ pageIndex + 2 ] , false );
                    }

                    // Turning the front cover also reveals the left flipping filler, which
                    // PageRestored hides again if the turn is undone.
                    if( pageIndex == 0 )
                    {
                        CRenderElement leftPaperFiller = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneLeftFlipingPaperFiller ) ;
                        leftPaperFiller.SetIsVisible( true );
                    }
                }
                else if( page.renderElement.GetTag() == ( uint )SCMenuViewSceneTags.eLink_MenuSceneLeftPaper && pageIndex > 0 )
                {
                    //First page is a special case
                    //We just put the filler
                    if( pageIndex <= 2 )
                    {
                        CRenderElement paperFiller = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaperFiller1 );

                        paperFiller.SetIsVisible( false );
                    }
                    else if( pageIndex == 3)
                    {
                         CRenderElement paperFiller = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaperFiller1);
                         paperFiller.SetIsVisible( false );
                    }
                    else
                    {
                        // The table paper is emptied before the new page is added, so only one
                        // page lies there.
                        CRenderElement tablePaper = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneTablePaper );
                        tablePaper.SetIsVisible( true );
                        tablePaper.RemoveAllChilds();

                        //Add the last page
                        if( mCurrentPageIndex > mDestinationPageIndex )
                        {
                            // When moving backward to a target, the table beneath shows the
                            // destination's left page directly, so intermediate pages are skipped.
                            setupPageToVisibility( mMenuPages[ mDestinationPageIndex ]);

                            tablePaper.AddChild( mMenuPages[ mDestinationPageIndex ] , false );
                        }
                        else
                        {
                            // A single step back shows the previous left page, two indices
                            // earlier. Example: left index 7 stages page 5.
                            setupPageToVisibility( mMenuPages[ pageIndex - 2 ]);

                            tablePaper.AddChild( mMenuPages[ pageIndex - 2 ] , false );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when a turn finishes. It rebuilds both papers around the new spread, flips the
        /// opposite paper into place and stages the page under it. The paper's index still holds
        /// the page it showed before the turn.
        /// </summary>
        public void PageFlipEnded( object inPage )
        {
            var page = ( CPaperElement )inPage;

            if( page != null )
            {
                // The flipped sheet is hidden and emptied first, so pages re-parented below are
                // not left attached to it.
                page.renderElement.SetIsVisible( false );
                page.renderElement.RemoveAllChilds();

                int pageIndex = page.GetPaperIndex();

                // Uses the same bound as PageFlipStarted, so staging and finishing agree on which
                // right turns are handled.
                if( page.renderElement.GetTag() == ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaper && pageIndex + 2 < mMenuSceneMaxPages )
                {
                    CRenderElement paperFiller = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaperFiller );
                    paperFiller.SetIsVisible( false );
                    // The staged page is taken off the filler so it can be re-added to the right
                    // paper below.
                    paperFiller.RemoveAllChilds();

                    CPaperElement rightPaper = renderElement.ChildWithTag< CPaperElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaper );
                    rightPaper.renderElement.SetIsVisible( true );
                    // The right sheet is returned to its resting pose so it can hold the next
                    // right page.
                    rightPaper.RestorePage();
                    CRenderElement.UpdateElement( rightPaper.renderElement );

                    CPaperElement leftPaper = renderElement.ChildWithTag< CPaperElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneLeftPaper );
                    leftPaper.renderElement.SetIsVisible( true );
                    CRenderElement.UpdateElement( leftPaper.renderElement );

                    // The left paper is emptied before the new left page is attached.
                    leftPaper.renderElement.RemoveAllChilds();

                    // A jump forward lands on the destination spread: left gets the destination
                    // and right gets the one after it.
                    if( mCurrentPageIndex < mDestinationPageIndex )
                    {
                        setupPageToVisibility( mMenuPages[ mDestinationPageIndex + 1 ]);
                        setupPageToVisibility( mMenuPages[ mDestinationPageIndex ]);

                        rightPaper.AddChild( mMenuPages[ mDestinationPageIndex + 1 ] , false );
                        rightPaper.SetPaperIndex( mDestinationPageIndex + 1);

                        leftPaper.AddChild( mMenuPages[ mDestinationPageIndex ] , false );
                        leftPaper.SetPaperIndex( mDestinationPageIndex );
                    }
                    else if( mCurrentPageIndex == 0 ) //Front page
                    {
                        // From the front page the first visible spread is 3/4, skipping the filler
                        // at 1 and the blank page at 2.
                        setupPageToVisibility( mMenuPages[ pageIndex + 4 ]);
                        setupPageToVisibility( mMenuPages[ pageIndex + 3 ]);

                        rightPaper.AddChild( mMenuPages[ pageIndex + 4 ] , false );
                        rightPaper.SetPaperIndex( pageIndex + 4 );

                        leftPaper.AddChild( mMenuPages[ pageIndex + 3 ] , false );
                        leftPaper.SetPaperIndex( pageIndex + 3 );
                    }
                    else
                    {
                        // A single forward step: left gets pageIndex + 1 and right gets pageIndex
                        // + 2. Example: right at 4 becomes left 5 and right 6.
                        setupPageToVisibility( mMenuPages[ pageIndex + 2 ]);
                        setupPageToVisibility( mMenuPages[ pageIndex + 1 ]);

                        rightPaper.AddChild( mMenuPages[ pageIndex + 2 ] , false );
                        rightPaper.SetPaperIndex( pageIndex + 2 );

                        leftPaper.AddChild( mMenuPages[ pageIndex + 1 ] , false );
                        leftPaper.SetPaperIndex( pageIndex + 1 );
                    }

                    // Forward flipping is disabled once the right paper shows the last index
                    // (max-1).
                    rightPaper.SetCanFlipPage( rightPaper.GetPaperIndex() < mMenuSceneMaxPages - 1 );

                    // After a forward flip the left paper is flipped into place to show the new
                    // left page.
                    leftPaper.FlipPage();

                    // After a forward turn the page just covered by the left sheet goes on the
                    // table paper. Example: right at 4 flipped gives left 5 and table 3.
                    if( pageIndex > 0 )
                    {
                        CRenderElement tablePaper = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneTablePaper );
                        tablePaper.SetIsVisible( true );
                        CRenderElement.UpdateElement( tablePaper );

                        setupPageToVisibility( mMenuPages[ pageIndex - 1 ]);

                        tablePaper.AddChild( mMenuPages[ pageIndex - 1 ] , false );
                    }
                }
                else if( page.renderElement.GetTag() == ( uint )SCMenuViewSceneTags.eLink_MenuSceneLeftPaper && pageIndex > 0 )
                {
                    // Handles a finished backward turn. The table paper is cleared because its
                    // page has become the visible left page.
                    CRenderElement tablePaper = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneTablePaper );
                    tablePaper.SetIsVisible( false);
                    tablePaper.RemoveAllChilds();
                    CRenderElement.UpdateElement( tablePaper );
                    
                    //The first flip has to land on the first page
                    if( pageIndex > 1 )
                    {
                        // For left index 1 or below no earlier left page exists, so the left paper
                        // is left as the turn left it.
                        CPaperElement leftPaper = renderElement.ChildWithTag< CPaperElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneLeftPaper );
                        leftPaper.renderElement.SetIsVisible( true );
                        CRenderElement.UpdateElement( leftPaper.renderElement );

                        //That's what happens when we are going backwards
                        if( mCurrentPageIndex > mDestinationPageIndex )
                        {
                            setupPageToVisibility( mMenuPages[ mDestinationPageIndex ]);

                            leftPaper.AddChild( mMenuPages[ mDestinationPageIndex ] , false );
                            leftPaper.SetPaperIndex( mDestinationPageIndex );
                        }
                        else
                        {
                            // Current index 3 is the first course spread, so a backward flip here
                            // returns to the front page. No left page exists, so only the right
                            // side is refilled.
                            if( mCurrentPageIndex == 3  )//This is a special case, there is no flip page to left side, we just update the right side paper
                            {
                                leftPaper.renderElement.SetIsVisible( false );
                            }
                            else
                            {
                                // A single step back gives the left paper the left page two
                                // indices earlier. Example: left 7 becomes 5.
                                setupPageToVisibility( mMenuPages[ pageIndex - 2 ]);

                                leftPaper.AddChild( mMenuPages[ pageIndex - 2 ] , false );
                                leftPaper.SetPaperIndex( pageIndex - 2 );
                            }
                        }

                        // The left sheet is returned to its resting pose after its new page is
                        // attached.
                        leftPaper.RestorePage();
                    }

                    // The right paper is rebuilt to show the right half of the spread reached by
                    // the backward turn.
                    CPaperElement rightPaper = renderElement.ChildWithTag< CPaperElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaper );
                    rightPaper.renderElement.SetIsVisible( true );
                    CRenderElement.UpdateElement( rightPaper.renderElement );

                    rightPaper.renderElement.RemoveAllChilds();

                    // A jump backward shows the destination's right page, the index after the
                    // destination.
                    if( mCurrentPageIndex > mDestinationPageIndex )
                    {
                        setupPageToVisibility( mMenuPages[ mDestinationPageIndex + 1 ]);

                        rightPaper.AddChild( mMenuPages[ mDestinationPageIndex + 1 ] , false );
                        rightPaper.SetPaperIndex( mDestinationPageIndex + 1 );
                    }
                    else
                    {
                        if( mCurrentPageIndex == 3  )//This is a special case, there is no flip page to left side, we just update the right side paper
                        {
                            // Going back from spread 3/4 lands on the front page at index 0
                            // (pageIndex 3 - 3).
                            setupPageToVisibility( mMenuPages[ pageIndex - 3 ]);

                            rightPaper.AddChild( mMenuPages[ pageIndex - 3 ] , false );
                            rightPaper.SetPaperIndex( pageIndex - 3 );
                        }
                        else
                        {
                            //We are going forwards
                            setupPageToVisibility( mMenuPages[ pageIndex - 1 ]);

                            // A single step back puts the page before the old left index on the
                            // right. Example: left 7 turned back gives right 6.
                            rightPaper.AddChild( mMenuPages[ pageIndex - 1 ] , false );
                            rightPaper.SetPaperIndex( pageIndex - 1 );
                        }
                    }

                    // The right paper is flipped into place and then its flip permission is
                    // checked against the last index.
                    rightPaper.FlipPage();
                    rightPaper.SetCanFlipPage( rightPaper.GetPaperIndex() < mMenuSceneMaxPages - 1 );

                    // The right filler is shown again and holds the page that the next forward
                    // turn will reveal.
                    CRenderElement paperFiller = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaperFiller );
                    paperFiller.SetIsVisible( true );
                    CRenderElement.UpdateElement( paperFiller );

                    //Since the left page now represents what used to be right, we can assume the current index as the left page, we need
                    //To set up the next paper index in this page
                    setupPageToVisibility( mMenuPages[ pageIndex + 1 ]);

                    paperFiller.AddChild( mMenuPages[ pageIndex + 1 ] , false );
                }

                // Called after either branch, so the paper's children get their scale reset even
                // when no branch matched.
                page.resetScaleToChild();
            }
        }

        /// <summary>
        /// Undoes the mirrored scale that a page may carry from the filler or flip, and shows the
        /// page.
        /// </summary>
        void setupPageToVisibility( CRenderElement inElement )
        {
            // A scale of (1, 1) clears the (-1, 1) mirror that the page-1 filler carries.
            inElement.SetScaleValue( CGeometry.CPointMake( 1 , 1 ) );
            inElement.SetIsVisible( true );
        }

        /// <summary>
        /// Called when a paper settles. It records the new current spread, carries the destination
        /// along, updates the tabs and, once, starts the new-recipe highlight.
        /// </summary>
        public void PageRestored( object inPage )
        {
            var page = ( CPaperElement )inPage;

            if( page != null )
            {
                int pageIndex = page.GetPaperIndex();

                if( page.renderElement.GetTag() == ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaper )
                {
                    // Forward turning is allowed only while the right paper is not on the last
                    // index.
                    page.SetCanFlipPage( pageIndex < mMenuSceneMaxPages - 1 );

                    CRenderElement rightPaperFiller = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaperFiller );
                    rightPaperFiller.SetIsVisible( false );
                    rightPaperFiller.RemoveAllChilds();

                    // The old index is kept so the destination can be compared with it below.
                    int previousPageIndex = mCurrentPageIndex;

                    // Index 0 is the front page, so the left flipping filler shown when the cover
                    // started to turn is hidden again.
                    if( pageIndex == 0 ) //Front page
                    {
                        CRenderElement paperFiller = renderElement.ChildWithTag( (uint)SCMenuViewSceneTags.eLink_MenuSceneLeftFlipingPaperFiller );
                        paperFiller.SetIsVisible( false );

                        mCurrentPageIndex = pageIndex;
                    }
                    else
                    {
                        // The right paper shows the odd-plus-one index, so the current spread is
                        // tracked by its left index, pageIndex - 1. The front page is the
                        // exception and stays at 0.
                        mCurrentPageIndex = pageIndex - 1;
                    }

                    // The destination is carried along only when no separate target was pending.
                    // Otherwise a multi-page jump keeps its target.
                    if( mDestinationPageIndex == previousPageIndex )
                    {
                        mDestinationPageIndex = mCurrentPageIndex;
                    }
                }
                else if( page.renderElement.GetTag() == ( uint )SCMenuViewSceneTags.eLink_MenuSceneLeftPaper )
                {
                    // A settled left paper means the table page beneath is no longer needed.
                    CRenderElement tablePaper = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneTablePaper );
                    tablePaper.SetIsVisible( false );
                    tablePaper.RemoveAllChilds();

                    // For index 2 and below the front spread keeps the mirrored filler hidden.
                    if( pageIndex > 2 ) //its render its not a special case
                    {
                        CRenderElement paperFiller1 = renderElement.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightPaperFiller1 );
                        paperFiller1.SetIsVisible( true );
                        CRenderElement.UpdateElement( paperFiller1 );
                    }
                    
                    int previousPageIndex = mCurrentPageIndex;
                    
                    // For the left paper, its own index is the spread's left index.
                    mCurrentPageIndex = pageIndex;
                        
                    if( mDestinationPageIndex == previousPageIndex )
                    {
                        mDestinationPageIndex = mCurrentPageIndex;
                    }
                }

                // Tabs follow the spread that is now current, whether it was reached by tab tap,
                // swipe or jump.
                SelectTabsForPageIndex( mCurrentPageIndex );
                
                // The highlight plays once, on the first restore after a page fill set the flag.
                // Otherwise a stale highlight target is dropped.
                if( mShouldHighlightNewRecipe )
                {
                    mShouldHighlightNewRecipe = false;

                    // The flag may be set while no row is stored, so the row is checked before
                    // use.
                    if( mMenuItemToHighlight != null )
                    {
                        mMenuItemToHighlight.SetIsVisible( true );

                        mMenuItemToHighlight.UpdateSortingLayer( renderElement.SortingLayer, true );
                        // The row gets the book's sorting layer and order 2 so it draws above the
                        // page during the fall animation.
                        mMenuItemToHighlight.UpdateSortingOrder( 2, true );

                        // The guide animation calls MenuViewSceneNewRecipeAnimationEnded when it
                        // finishes, and that method starts the blast effect.
                        SCSchemaManager.Instance.LoadGuideAnimationForElement( mMenuItemToHighlight , "guide/slow_fall_anim" , false , MenuViewSceneNewRecipeAnimationEnded );
                    }
                }
                else
                {
                    // Clearing the row here stops a late ribbon callback from acting on an old
                    // row.
                    mMenuItemToHighlight = null;
                }

                page.resetScaleToChild();
            }
        }

        /// <summary>
        /// Unknown course types fall back to the front page.
        /// </summary>
        public void FlipToPageIndex( SCRecipeSubTypes inRecipeType , bool isDeleayed )
        {
            // Each course maps to its first page index, computed in GeneratePages.
            switch( inRecipeType )
            {
            case SCRecipeSubTypes.eSCRecipeTypeAppetizer:
                mDestinationPageIndex = mMenuAppetizerPage;
                break;

            case SCRecipeSubTypes.eSCRecipeTypeMainCourse:
                mDestinationPageIndex = mMenuMainCoursePage;
                break;

            case SCRecipeSubTypes.eSCRecipeTypeBeverages:
                mDestinationPageIndex = mMenuBeveragePage;
                break;

            case SCRecipeSubTypes.eSCRecipeTypeDesserts:
                mDestinationPageIndex = mMenuDessertPage;
                break;
            default:
                mDestinationPageIndex = mMenuFrontPage;
                break;
            }

            // The new-recipe offset is used once and then cleared. After that, tab taps land on
            // the course's first page.
            mDestinationPageIndex += mNewRecipePaperIndex;
            // Example: a new main course found on local page 2 with main courses at 5 makes the
            // destination 7.
            mNewRecipePaperIndex = 0;

            if( isDeleayed )
            {
                // The delayed flip is scheduled on this object. OnDestroy removes all selectors,
                // so it cannot fire after the scene is gone.
                CTimeManager.Instance().PerformSelectorOnObjectAfterDelay( GotoDestinationPage , this , 2.0f );
            }
            else
            {
                // The flip starts at once. If the destination equals the current page, nothing
                // moves.
                GotoDestinationPage();
            }
        }

        /// <summary>
        /// Pages outside all four course ranges, such as the front, filler, first blank page and
        /// back, are left untouched.
        /// </summary>
        public void FillPage( int inPageIndex )
        {
            // Fills one course page with up to five recipes. The recipe slice is picked from the
            // page's position in its section, and each row shows either a recipe or an empty-row
            // background.
            List< int > currentRecipes = new List< int >( );
            string sectionName = string.Empty;

            int localPageIndex = 0;
            //Index for the tab name array
            int arrayIndex = 0;

            // The section ranges are half-open, and each ends where the next begins.
            if
            ( 
                inPageIndex >= mMenuAppetizerPage 
                && inPageIndex < mMenuMainCoursePage 
            )
            {
                currentRecipes = SCGameStateManager.Instance.GetCookedAppetizerRecipe();
                sectionName = "APPETIZERS";

                // The local index counts pages from the start of the section. Example: page 5 with
                // appetizers at 3 is local page 2.
                localPageIndex = inPageIndex - mMenuAppetizerPage;
                arrayIndex = 0;
            }
            else if
            ( 
                inPageIndex >= mMenuMainCoursePage 
                && inPageIndex < mMenuDessertPage 
            )
            {
                currentRecipes = SCGameStateManager.Instance.GetCookedMainCourseRecipe();
                sectionName = "MAIN_COURSE";

                localPageIndex = inPageIndex - mMenuMainCoursePage;
                arrayIndex = 1;
            }
            else if
            ( 
                inPageIndex >= mMenuDessertPage 
                && inPageIndex < mMenuBeveragePage 
            )
            {
                currentRecipes = SCGameStateManager.Instance.GetCookedDessertsRecipe();
                sectionName = "DESSERTS";

                localPageIndex = inPageIndex - mMenuDessertPage;
                arrayIndex = 2;
            }
            else if
            (
                inPageIndex >= mMenuBeveragePage 
                && inPageIndex < mMenuBackPage
            )
            {
                currentRecipes = SCGameStateManager.Instance.GetCookedBeveragesRecipe();
                sectionName = "BEVERAGES";

                localPageIndex = inPageIndex - mMenuBeveragePage;
                arrayIndex = 3;
            }
            else
            {
                return;
            }

            // The same filter as page sizing keeps the recipe offsets matching the page counts.
            currentRecipes = CheckForChristmasRecipe(currentRecipes);

            // The page must already be in mMenuPages, which GeneratePages ensures by adding it
            // first.
            CRenderElement page = mMenuPages[ inPageIndex ];

            //Offset of the first recipe on this page
            int arrayOffset = localPageIndex * 5;

            // Even local indices are the left half of a spread. Because every course starts on an
            // odd global index, local even corresponds to global odd, which is a left-page schema.
            if( localPageIndex % 2 == 0 )
            {
                //Section name on left page
                CTextImageElement pageTitle = page.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemPageHeaderText , true );
                // Only the left half of a spread shows the localized course title.
                pageTitle.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( sectionName ) );

                //Section header
                CRenderElement bgRibbion = page.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemPageBackGround );
                // arrayIndex 0 to 3 picks this course's entry in the graphics lists set in
                // GeneratePages.
                bgRibbion.SetCurrentGraphicsIndex( arrayIndex );

                //Recipe book used for the books with colors
                CRenderElement recipeBook = page.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRecipeSelection );
                recipeBook.SetCurrentGraphicsIndex( arrayIndex );

                // Example: local page 2 covers recipes 10 to 14, and slots past the end of the
                // list become empty rows.
                for( int i = 0 ; i < kSCMenuSceneLeftPageMaxItems ; i++ )
                {
                    //Starting in 0 + 0
                    int currentRecipe = arrayOffset + i;

                    // Left rows use consecutive tags from the first list element, matching the
                    // tags loaded in GeneratePages.
                    CRenderElement recipeItem = page.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemFirstListElement + ( uint )i );

                    //If we have a recipe!
                    if( currentRecipe < currentRecipes.Count )
                    {
                        // Recipe IDs are stored as int and converted to uint for entity lookup and
                        // comparison with mNewRecipeID.
                        var currentRecipeID = ( uint )currentRecipes[ currentRecipe ];

                        if( mNewRecipeID == currentRecipeID )
                        {
                            // Records which page of its course the new recipe sits on.
                            // FlipToPageIndex adds this offset to the course start so the book
                            // opens on that spread.
                            mNewRecipePaperIndex = localPageIndex;
                        }

                        // The entity is used below without a null check.
                        var gameEntitry = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe , currentRecipeID );

                        recipeItem.SetIsVisible( true );
                        recipeItem.ClearGraphics();
                        recipeItem.SetColor( SCDefaults.SC_CLEAR_COLOR );

                        //Recipe Name
                        CTextImageElement menuViewTitle = recipeItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemRecipeNameText , true );
                        menuViewTitle.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( gameEntitry.GetEntityName() ) );
                        menuViewTitle.renderElement.SetIsVisible( true );

                        //Recipe Value
                        CTextImageElement menuViewValue = recipeItem.ChildWithTag< CTextImageElement >( (uint)SCMenuViewSceneTags.eLink_MenuSceneItemRecipeNameText + 1, true );
                        // The price text is filled but stays hidden, since the cost field is not
                        // shown on the menu.
                        if( menuViewValue != null )
                        {
                            menuViewValue.SetText( CUtilities.CStringWithFormat( "%d" , gameEntitry.GetPriceCoins() ) );
                            menuViewValue.renderElement.SetIsVisible( false );
                        }

                        // Builds the ingredient line as "( A, B )". Ingredients whose entity is
                        // not found are skipped, and the separator is only added once a name has
                        // been written.
                        string recipeText = "( ";
                        var associatedItems = gameEntitry.GetAssociatedItems();
                        var first = true;

                        foreach( SCAssociatedItemInfo item in associatedItems )
                        {
                            var associatedGameEntity = SCGameEntityManager.Instance.GetGameEntity( ( uint )item.mItemID );

                            if( associatedGameEntity != null )
                            {
                                var separator = string.Empty;

                                if( !first )
                                {
                                    separator = ", ";
                                }

                                recipeText += ( separator + CLocalizationManager.Instance().GetLocalizedStringForKey( associatedGameEntity.GetEntityName() ) );

                                first = false;
                            }
                        }

                        // The trailing line breaks pad the ingredient text. Short lists under 50
                        // characters get one extra break on phones, and iPad always gets two.
                        if( SCUtilities.IsDeviceIPad() )
                        {
                            // Example: "( Salt, Pepper" has 14 characters, so on a phone it gets "
                            // )\n\r".
                            recipeText += " )\n\r\n\r";
                        }
                        else if( recipeText.Length < 50 )
                        {
                            recipeText += " )\n\r";
                        }
                        else
                        {
                            recipeText += " )";
                        }

                        CTextImageElement menuViewDescription = recipeItem.ChildWithTag< CTextImageElement >( ( uint ) SCMenuViewSceneTags.eLink_MenuSceneItemIngredientsText , true );
                        // The frame width is fitted to the text after it is set, so it must run
                        // after SetText.
                        menuViewDescription.SetText( recipeText );
                        

                        menuViewDescription.renderElement.SetIsVisible( true );
                        //Readjust the width of the text
                        menuViewDescription.SetFrameWidthToBound();

                        //Hide the view for interesting ingredients
                        CRenderElement highIngredientsPanel = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneInterestingIngredientsViewBackgroundItem );

                        if( highIngredientsPanel != null )
                        {
                            highIngredientsPanel.SetIsVisible( false );
                        }

                        //Hide background layer 1 
                        CRenderElement bgLayer1 = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundLayer1 );
                        // Background layers shown in GeneratePages are hidden on rows that hold a
                        // recipe.
                        bgLayer1.SetIsVisible( false );

                        //Hide background chapter
                        CRenderElement bgChapter = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundChapterGraphics );
                        bgChapter.SetIsVisible( false );

                        //Show the new item ribbon, set it as animating
                        CRenderElement newItemRibbon = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneNewIemRibbon );
                        // The ribbon shows only on the row whose ID equals mNewRecipeID. With
                        // mNewRecipeID at 0, no row matches unless a recipe has ID 0.
                        newItemRibbon.SetIsVisible( currentRecipeID == mNewRecipeID );
                        newItemRibbon.UseLocalizedTexture( true);

                        if( newItemRibbon.IsVisible() )
                        {
                            // The recipe row stays hidden until PageRestored reveals it and plays
                            // the fall animation. Only the last matching row is kept.
                            mMenuItemToHighlight = recipeItem;
                            mShouldHighlightNewRecipe = true;
                            recipeItem.SetIsVisible( false );
                        }
                    }
                    else
                    {
                        //Let the empty pages still hold the back ground
                        //This is for the animation
                        if( inPageIndex > 2 )
                        {
                            // Past index 2, empty slots stay visible with the empty-row image so
                            // the page looks full while it turns.
                            recipeItem.SetIsVisible( true );
                        }
                        else
                        {
                            recipeItem.SetIsVisible( false );
                        }

                        // Empty rows draw the empty image in white instead of the clear color used
                        // for recipe rows.
                        recipeItem.SetGraphics( SCUtilities.GetStringArray( "assets/images/ui_graphics/menu_card/empty.png" , null ) );
                        recipeItem.SetColor( SCDefaults.SC_WHITE_COLOR );

                        //Recipe Name
                        CTextImageElement menuViewTitle = recipeItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemRecipeNameText , true );
                        menuViewTitle.renderElement.SetIsVisible( false );

                        //Recipe cost
                        CTextImageElement menuViewValue = recipeItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemRecipeNameText+1 , true );
                        if( menuViewValue != null )
                        {
                            menuViewValue.renderElement.SetIsVisible( false );
                        }

                        //Ingredients
                        CTextImageElement menuViewDescription = recipeItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemIngredientsText , true );
                        menuViewDescription.renderElement.SetIsVisible( false );

                        //Interesting ingredients panel
                        CRenderElement highIngredientsPanel = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneInterestingIngredientsViewBackgroundItem );
                        if( highIngredientsPanel != null )
                        {
                            highIngredientsPanel.SetIsVisible( false );
                        }

                        //Background layer 1
                        CRenderElement bgLayer1 = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundLayer1 );
                        bgLayer1.SetIsVisible( false );

                        //Background layer chapter
                        CRenderElement bgChapter = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundChapterGraphics );
                        bgChapter.SetIsVisible( false );

                        //New item ribbion
                        CRenderElement newItemRibbon = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneNewIemRibbon );
                        newItemRibbon.SetIsVisible( false );
                    }
                }
            }
            else
            {
                // A right page has no title. Only its ribbon and background switch to this
                // course's graphics.
                CRenderElement bgRibbon = page.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemRightPageBackGroundRibbon );
                bgRibbon.SetCurrentGraphicsIndex(arrayIndex);

                CRenderElement recipeSelection = page.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneRightBackground );
                recipeSelection.SetCurrentGraphicsIndex( arrayIndex );

                for( int i = 0 ; i < kSCMenuSceneRightPageMaxItems ; i++ )
                {
                    //Starting in 0 + 5
                    int currentRecipe = arrayOffset + i;

                    // Right rows use the left-row tags shifted by kSCMenuSceneLeftPageMaxItems +
                    // 1, the same offset GeneratePages loaded them under.
                    CRenderElement recipeItem = page.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemFirstListElement + kSCMenuSceneLeftPageMaxItems + 1 + ( uint )i );

                    //If we have a recipe!
                    if( currentRecipe < currentRecipes.Count )
                    {
                        // Same slice rule as the left page. Example: local page 1 covers recipes 5
                        // to 9.
                        var currentRecipeID = ( uint )currentRecipes[ currentRecipe ];

                        if( mNewRecipeID == currentRecipeID )
                        {
                            // On a right page the offset is reduced by one, so the flip targets
                            // the left page of the same spread. Example: local page 1 gives offset
                            // 0.
                            mNewRecipePaperIndex = localPageIndex - 1;
                        }

                        var gameEntitry = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe , currentRecipeID );

                        recipeItem.SetIsVisible( true );
                        recipeItem.ClearGraphics();
                        recipeItem.SetColor( SCDefaults.SC_CLEAR_COLOR );

                        //Recipe Name
                        CTextImageElement menuViewTitle = recipeItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemRecipeNameText , true );
                        menuViewTitle.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( gameEntitry.GetEntityName() ) );
                        menuViewTitle.renderElement.SetIsVisible( true );

                        //Recipe Value
                        CTextImageElement menuViewValue = recipeItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemRecipeNameText+1 , true );
                        if( menuViewValue != null )
                        {
                            menuViewValue.SetText( CUtilities.CStringWithFormat( "%d" , gameEntitry.GetPriceCoins() ) );
                            menuViewValue.renderElement.SetIsVisible( false );
                        }

                        string recipeText = "( ";
                        var associatedItems = gameEntitry.GetAssociatedItems();
                        var first = true;

                        foreach( SCAssociatedItemInfo item in associatedItems )
                        {
                            var associatedGameEntity = SCGameEntityManager.Instance.GetGameEntity( ( uint )item.mItemID );

                            if( associatedGameEntity != null )
                            {
                                var separator = string.Empty;

                                if( !first )
                                {
                                    separator = ", ";
                                }

                                recipeText += ( separator + CLocalizationManager.Instance().GetLocalizedStringForKey( associatedGameEntity.GetEntityName() ) );

                                first = false;
                            }
                        }

                        if( SCUtilities.IsDeviceIPad() )
                        {
                            recipeText += " )\n\r\n\r";
                        }
                        else if( recipeText.Length < 50 )
                        {
                            recipeText += " )\n\r";
                        }
                        else
                        {
                            recipeText += " )";
                        }

                        CTextImageElement menuViewDescription = recipeItem.ChildWithTag< CTextImageElement >( ( uint ) SCMenuViewSceneTags.eLink_MenuSceneItemIngredientsText , true );
                        menuViewDescription.SetText( recipeText );
                        

                        menuViewDescription.renderElement.SetIsVisible( true );
                        //Readjust the width of the text
                        menuViewDescription.SetFrameWidthToBound();

                        //Hide background layer 1 
                        CRenderElement bgLayer1 = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundLayer1 );
                        bgLayer1.SetIsVisible( false );

                        //Hide background chapter
                        CRenderElement bgChapter = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundChapterGraphics );
                        bgChapter.SetIsVisible( false );

                        //Show the new item ribbon, set it as animating
                        CRenderElement newItemRibbon = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneNewIemRibbon );
                        // The right-page row sets ribbon visibility the same way and keeps a
                        // single highlight row.
                        newItemRibbon.SetIsVisible( currentRecipeID == mNewRecipeID );

                        if( newItemRibbon.IsVisible() )
                        {
                            mMenuItemToHighlight = recipeItem;
                            mShouldHighlightNewRecipe = true;
                            recipeItem.SetIsVisible( false );
                        }
                    }
                    else
                    {
                        //Let the empty pages still hold the back ground
                        //This is for the animation
                        if( inPageIndex > 2)
                        {
                            recipeItem.SetIsVisible( true );
                        }
                        else
                        {
                            recipeItem.SetIsVisible( false );
                        }

                        // Same empty-row image as on the left page, built here as a two-entry list
                        // with a null second entry.
                        recipeItem.SetGraphics( new List < string > { "assets/images/ui_graphics/menu_card/empty.png" , null } );
                        recipeItem.SetColor( SCDefaults.SC_WHITE_COLOR );

                        //Recipe Name
                        CTextImageElement menuViewTitle = recipeItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemRecipeNameText , true );
                        menuViewTitle.renderElement.SetIsVisible( false );

                        //Recipe value
                        CTextImageElement menuViewValue = recipeItem.ChildWithTag< CTextImageElement >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneItemRecipeNameText + 1, true );
                        if( menuViewValue != null )
                        {
                            menuViewValue.renderElement.SetIsVisible( false );
                        }

                        //Ingredients views
                        CTextImageElement menuViewDescription = recipeItem.ChildWithTag< CTextImageElement >( ( uint ) SCMenuViewSceneTags.eLink_MenuSceneItemIngredientsText , true );
                        menuViewDescription.renderElement.SetIsVisible( false );

                        //Interesting ingredients panel
                        CRenderElement highIngredientsPanel = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneInterestingIngredientsViewBackgroundItem );
                        if( highIngredientsPanel != null )
                        {
                            highIngredientsPanel.SetIsVisible( false );
                        }

                        //Background layer 1
                        CRenderElement bgLayer1 = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundLayer1 );
                        bgLayer1.SetIsVisible( false );

                        //Background layer chapter
                        CRenderElement bgChapter = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBackgroundChapterGraphics );
                        bgChapter.SetIsVisible( false );

                        //New item ribbion
                        CRenderElement newItemRibbon = recipeItem.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneNewIemRibbon );
                        newItemRibbon.SetIsVisible( false );
                    }
                }
            }
        }

        /// <summary>
        /// Switches off the old tab and switches on the tab of the course that contains the page,
        /// using the section starts from GeneratePages.
        /// </summary>
        public void SelectTabsForPageIndex( int inPageIndex )
        {
            // If the page is outside every course, for example the front or back page, the
            // previous tab tag is kept even though its control was just switched off.
            uint tabTagToSelect = mPreviousTab;

            // The old tab is switched off first, so at most one tab stays on after the matching
            // branch.
            RestorePreviousTab();

            //Check what we is active based on the page index
            if
            (
                inPageIndex >= mMenuAppetizerPage 
                && inPageIndex < mMenuMainCoursePage
            )
            {
                tabTagToSelect = ( uint )SCMenuViewSceneTags.eLink_MenuSceneAppetizerTab;
                COnOffControl onOffControl = renderElement.ChildWithTag< COnOffControl >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneAppetizerTab );
                onOffControl.SetState( true );
            }
            else if
            ( 
                inPageIndex >= mMenuMainCoursePage
                && inPageIndex < mMenuDessertPage 
            )
            {
                tabTagToSelect = ( uint )SCMenuViewSceneTags.eLink_MenuSceneMainCourseTab;
                COnOffControl onOffControl = renderElement.ChildWithTag< COnOffControl >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneMainCourseTab );
                onOffControl.SetState( true );
            }
            else if
            ( 
                inPageIndex >= mMenuDessertPage 
                && inPageIndex < mMenuBeveragePage 
            )
            {
                tabTagToSelect = ( uint )SCMenuViewSceneTags.eLink_MenuSceneDessertsTab;
                COnOffControl onOffControl = renderElement.ChildWithTag< COnOffControl >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneDessertsTab );
                onOffControl.SetState( true );
            }
            else if
            (
                inPageIndex >= mMenuBeveragePage 
                && inPageIndex < mMenuBackPage
            )
            {
                tabTagToSelect = ( uint )SCMenuViewSceneTags.eLink_MenuSceneBeveragesTab;
                COnOffControl onOffControl = renderElement.ChildWithTag< COnOffControl >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBeveragesTab );
                onOffControl.SetState( true );
            }


            // Stored so the next call, from here or SelectTab, switches this tab off.
            mPreviousTab = tabTagToSelect;
        }

        /// <summary>
        /// Handles a tab tap by lighting that tab at once and flipping to its course. PageRestored
        /// later runs SelectTabsForPageIndex and confirms the tab.
        /// </summary>
        public void SelectTab( uint inTabTag )
        {
            RestorePreviousTab();

            // The new tab is recorded before flipping, so RestorePreviousTab switches it off on
            // the next change.
            mPreviousTab = inTabTag;

            // An unrecognised tag only clears the old tab, and it is still stored in mPreviousTab.
            switch( inTabTag )
            {
                case ( uint )SCMenuViewSceneTags.eLink_MenuSceneAppetizerTab:
                    
                    COnOffControl onOffControl = renderElement.ChildWithTag< COnOffControl >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneAppetizerTab );
                    onOffControl.SetState( true );

                    // Each case calls the undelayed FlipToPageIndex, which also uses up any
                    // pending new-recipe offset.
                    FlipToPageIndex( SCRecipeSubTypes.eSCRecipeTypeAppetizer );
                    break;

                case ( uint )SCMenuViewSceneTags.eLink_MenuSceneMainCourseTab:
                    
                    COnOffControl onOffControl1 = renderElement.ChildWithTag< COnOffControl >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneMainCourseTab );
                    onOffControl1.SetState( true );

                    FlipToPageIndex( SCRecipeSubTypes.eSCRecipeTypeMainCourse );
                    break;

                case ( uint )SCMenuViewSceneTags.eLink_MenuSceneDessertsTab:

                    COnOffControl onOffControl2 = renderElement.ChildWithTag< COnOffControl >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneDessertsTab );
                    onOffControl2.SetState( true );

                    FlipToPageIndex( SCRecipeSubTypes.eSCRecipeTypeDesserts );
                    break;

                case ( uint )SCMenuViewSceneTags.eLink_MenuSceneBeveragesTab:

                    COnOffControl onOffControl3 = renderElement.ChildWithTag< COnOffControl >( ( uint )SCMenuViewSceneTags.eLink_MenuSceneBeveragesTab );
                    onOffControl3.SetState( true );


                    FlipToPageIndex( SCRecipeSubTypes.eSCRecipeTypeBeverages );
                    break;
            }
        }
      
        /// <summary>
        /// Looks up the stored tab and sets it off. All four cases do the same, and other values do
        /// nothing.
        /// </summary>
        public void RestorePreviousTab()
        {
            switch( mPreviousTab )
            {
                case ( uint )SCMenuViewSceneTags.eLink_MenuSceneAppetizerTab:
                    
                    COnOffControl onOffControl = renderElement.ChildWithTag< COnOffControl >(mPreviousTab);
                    onOffControl.SetState( false );
                    break;

                case ( uint )SCMenuViewSceneTags.eLink_MenuSceneMainCourseTab:
                    
                    COnOffControl onOffControl1 = renderElement.ChildWithTag< COnOffControl >(mPreviousTab);
                    onOffControl1.SetState( false );
                    break;

                case ( uint )SCMenuViewSceneTags.eLink_MenuSceneDessertsTab:

                    COnOffControl onOffControl2 = renderElement.ChildWithTag< COnOffControl >(mPreviousTab);
                    onOffControl2.SetState( false );
                    break;

                case ( uint )SCMenuViewSceneTags.eLink_MenuSceneBeveragesTab:

                    COnOffControl onOffControl3 = renderElement.ChildWithTag< COnOffControl >(mPreviousTab);
                    onOffControl3.SetState( false );
                    break;
            }
        }

        /// <summary>
        /// Shared tap handler for the close button and the four tabs, identified by the control's
        /// tag.
        /// </summary>
        public void HandleTouchEndEvent( object target )
        {
            var control = (CControlElement)target;
            // The tutorial handler gets the first chance to consume any tap. The normal close and
            // tab actions only run when it returns false.
            bool resolved = SCTutorialManager.Instance().GetTutorialHandler().HandleMenuButtonTappedCallback((uint)control.renderElement.GetTag());
            if(!resolved)
            {
                switch( ( uint )control.renderElement.GetTag() )
                {
                    case ( uint )SCMenuViewSceneTags.eLink_MenuSceneCloseButton:
                        // The tutorial follow-up is checked before the dialog closes, while
                        // mNewRecipeID still holds the cooked recipe.
                        CheckForTutorialRecipe();
                        dialogScene.CloseDialog();
                        break;

                    case ( uint )SCMenuViewSceneTags.eLink_MenuSceneAppetizerTab:
                    case ( uint )SCMenuViewSceneTags.eLink_MenuSceneMainCourseTab:
                    case ( uint )SCMenuViewSceneTags.eLink_MenuSceneDessertsTab:
                    case ( uint )SCMenuViewSceneTags.eLink_MenuSceneBeveragesTab:
                        // A tap sound plays before the tab is switched and the flip starts.
                        SCAudioManager.SC_PLAY_SFX( "tap" );
                        SelectTab( ( uint )control.renderElement.GetTag() );
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the close button by integer tag without asking the tutorial handler first. Other
        /// tags are ignored.
        /// </summary>
        public void HandleButtonAction( int inButtonTag )
        {
            switch( inButtonTag )
            {
                case ( int )SCMenuViewSceneTags.eLink_MenuSceneCloseButton:
                    CheckForTutorialRecipe();
                    dialogScene.CloseDialog();
                    break;
            }
        }

        /// <summary>
        /// Starts the tutorial follow-up for a newly cooked recipe when one applies. Only the three
        /// IDs listed below trigger one.
        /// </summary>
        public void CheckForTutorialRecipe()
        {
            // Tutorial follow-ups apply only below level 10, and only when a new recipe was
            // cooked. A zero ID means none was set.
            if( SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() < 10 && mNewRecipeID > 0 )
            {
                // Each listed recipe ID triggers one follow-up. Other IDs, and any user at level
                // 10 or above, get none.
                if( mNewRecipeID == 7034 )
                {
                    SCTutorialManager.Instance().GetTutorialHandler().ShowFrenchOnionSoupCookedTutorial();
                }
                else if( mNewRecipeID == 7019 )
                {
                    SCTutorialManager.Instance().GetTutorialHandler().ShowBBQChickenCookedTutorial();
                }
                else if( mNewRecipeID == 7021 )
                {
                    SCTutorialManager.Instance().GetTutorialHandler().ShowSaladStationPotatoSaladCookedTutorial();
                }
            }
        }

        /// <summary>
        /// Returns a new list in every case, so callers may keep or modify it. When the feature is
        /// off, Christmas recipes are filtered out. Page sizing and FillPage both call this, so
        /// they must filter the same way or page counts and contents will disagree.
        /// </summary>
        public List< int > CheckForChristmasRecipe( List< int > inRecipeList )
        {
            // A fresh list is filled, so the caller's list is never modified.
            List< int > recipeList = new List< int >();

            // The feature flag is read on each call, so a change between page sizing and FillPage
            // would split them.
            bool isChristmasEnabled = SCGameVariablesConfigManager.Instance().IsChristmasRecipeEnabled();

            if( !isChristmasEnabled )
            {
                foreach( int recipeId in inRecipeList )
                {
                    // Each recipe is checked one at a time and kept in its original order when it
                    // is not flagged.
                    if( !SCGameStateManager.Instance.IsChristmasRecipe( recipeId ) )
                    {
                        recipeList.Add( recipeId );
                    }
                }
            }
            else
            {
                // With the feature enabled the whole input is copied in its original order.
                recipeList.InsertRange( 0, inRecipeList );
            }

            return recipeList;
        }

        /// <summary>
        /// Called when the fall animation ends. It plays a sound and attaches a blast animation
        /// element over the new row's ribbon.
        /// </summary>
        public void MenuViewSceneNewRecipeAnimationEnded( object inObject )
        {
            if( mMenuItemToHighlight != null )
            {
                SCAudioManager.SC_PLAY_SFX( "harp_flourish_01" );
                // The blast is a new clone added as a child of the highlighted row, so the ribbon
                // callback can find it there.
                CRenderElement menuItem = SCUnityAnimationController.Instance().GetClonedRenderElement();
                mMenuItemToHighlight.AddChild( menuItem );

                //Using the provided animation on the design
                var helper = SCSchemaManager.Instance.LoadAnimationForElement( menuItem , renderElement.GetParentElement().gameObject.GetComponent< CRenderScene >() , "terrain/blast_anim" , string.Empty , string.Empty , false , 0 , MenuViewSceneRibbonAnimationEnded );

                //This animation wont play any other animation so it can
                //execute in parallel with the ribbon animation
                helper.AlwaysPlay = true;

                // Tag 43347 marks the blast element, so MenuViewSceneRibbonAnimationEnded can find
                // and remove it. Both places must use the same value.
                menuItem.SetTag( 43347 );
                // The blast takes the ribbon's frame, so it plays over the ribbon.
                menuItem.SetFrame( mMenuItemToHighlight.ChildWithTag( ( uint )SCMenuViewSceneTags.eLink_MenuSceneNewIemRibbon ).GetFrame() );

                menuItem.Release();
            }
        }

        /// <summary>
        /// Called when the blast animation ends. It removes the blast element from the highlighted
        /// row.
        /// </summary>
        public void MenuViewSceneRibbonAnimationEnded( object inObject )
        {
            //The object is an animation element that we need to remove
            //after this animation, this callback will look for the tag remove
            //the element and stop the animation
            if( mMenuItemToHighlight != null )
            {
                // Search is limited to direct children. The blast element is added directly to the
                // highlighted row.
                CRenderElement animationElement = mMenuItemToHighlight.ChildWithTag( (int)SCMenuViewSceneTags.eSCMenuSceneRibbonAnimTag , false);
                if( animationElement != null )
                {
                    // If the row was cleared or the tag is not found, nothing is removed.
                    animationElement.RemoveFromParent();
                }
            }
        }
    }
}
