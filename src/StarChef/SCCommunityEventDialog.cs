/*
 * Builds and runs a two-tab community event dialog. The personal tab lets the player donate a sink
 * item through a counter and shows a curve loader and goal reward panels. The global tab shows a
 * shared digit counter, a progress bar, a claim button and a split-flap animation, and friend and
 * global leaderboard lists sit below both tabs. Awake installs SetupScene as the scene's setup
 * override. SetupScene caches the event info, config, player info and per-level goal configs in
 * fields that the other methods read, loads the UI schemas, builds each panel hidden and then
 * selects a tab, which shows one. Afterwards UpdateScene ticks the selected tab,
 * EventInfoDidUpdate and EventStatusDidUpdate refresh on data changes and may close the dialog,
 * and each contribution runs through SinkItems, which either consumes stock or opens an
 * instant-purchase dialog whose confirmation calls SinkItems again.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// Phases of the split-flap animation on the global panel. CheckAndShowContributionAnimation
    /// picks Begin, Wait or End, and RemoveContributionAnimation returns to None. Each clip-end
    /// callback reads the current phase to choose the next clip, so the phase can change while a
    /// clip is still playing and the chain follows it at the next clip boundary.
    /// </summary>
    public enum SCCommunityEventContributionAnimationState
    {
        SCCommunityEventContributionAnimationStateNone,
        SCCommunityEventContributionAnimationStateBegin,
        SCCommunityEventContributionAnimationStateWait,
        SCCommunityEventContributionAnimationStateEnd
    }
    
    /// <summary>
    /// RequireComponent guarantees the SCDialogScene that Awake fetches and uses at once. The class
    /// is also the delegate of both leaderboard lists and answers their row count, row element and
    /// row size through the ListElement methods further down.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCCommunityEventDialog : MonoBehaviour, CListElementDelegate
    {
        /// <summary>
        /// Root render element of the dialog. Every panel lookup starts from it by tag, so the tags
        /// used here must match the hierarchy that the loaded schemas create.
        /// </summary>
        internal CRenderElement renderElement;
        /// <summary>
        /// Shared dialog behaviour. Default setup, per-tick updates, taps this class does not
        /// handle and the final close are all passed through to it.
        /// </summary>
        internal SCDialogScene dialogScene;
    
        /// <summary>
        /// Tag of the current tab, 15026 for personal or 15027 for global. It starts at 0, so the
        /// first SelectTab always counts as a change, and the OnExitTab(0) it triggers matches
        /// neither tab case.
        /// </summary>
        int mSelectedTab;
        /// <summary>
        /// The shared count that was last written into the digit counter. UpdateScene compares the
        /// event's UI count with it and redraws the counter only when they differ.
        /// </summary>
        int mGlobalSinkCount;
        /// <summary>
        /// Read by LoadSchemas, SetupPersonalPanel, UpdatePersonalRewardPanel and
        /// CheckAndShowPersonalGoalRewardDialogs. Goal i is drawn on panel i + 1, so the goal
        /// configs line up with this list shifted by one.
        /// </summary>
        List <int> mRewardPanelTags;
        /// <summary>
        /// UpdatePersonalRewardPanel reads arrow iter - 1 for every panel after the first, so this
        /// list needs exactly one entry fewer than the reward panel list.
        /// </summary>
        List <int> mArrowElementTags;
    
        /// <summary>
        /// Current split-flap phase. It is set before the matching clip is loaded and reset to None
        /// whenever the global tab is left.
        /// </summary>
        SCCommunityEventContributionAnimationState mContributionAnimationState;
        /// <summary>
        /// Event data cached by SetupScene and read by nearly every method afterwards. Until
        /// SetupScene runs these are null and the goal list is empty, so the refresh methods depend
        /// on setup having run first.
        /// </summary>
        SCCommunityEventInfo mEventInfo;
        SCCommunityEventConfig mEventConfig;
        SCCommunityPlayerInfo mPlayerInfo;
        /// <summary>
        /// Personal goals for the player's level at setup. The code reads them as ascending: the
        /// loader indexes goals 0 to 2, and the description text treats the last entry as the final
        /// goal.
        /// </summary>
        List<SCCommunityEventGoalConfig> mGoalConfigs;
        
        /// <summary>
        /// Unity Animator of the curve loader, controlled through its speed alone. Speed 0 freezes
        /// it, and a positive speed lets it run until a frame event carrying the target progress
        /// stops it.
        /// </summary>
        Animator mLoadAnim;
        /// <summary>
        /// The first clip of the loader animator. SetupPersonalPanel attaches the progress events
        /// to it, and its frame rate sets the playback speed in UpdatePersonalLoaderAnim.
        /// </summary>
        AnimationClip mLoadAnimClip;
        /// <summary>
        /// Set when a new target is lower than the current one. The loader then runs on to the 200
        /// event, restarts from 0 and stops at the new target on the next pass.
        /// </summary>
        bool mReloadAnimation;
        /// <summary>
        /// Target progress, from 2 to 200, at which the next matching frame event stops the
        /// animator. 0 means no target yet, so the first real update always differs from it.
        /// </summary>
        int mNextProgress;
    
        /// <summary>
        /// Runs once when the component is created and before SetupScene. It wires the dialog
        /// scene's hooks and gives every field a defined start value, so the setup and tab code
        /// find empty lists rather than null.
        /// </summary>
        void Awake()
        {
            renderElement = this.GetComponent<CRenderElement>();
            dialogScene = this.GetComponent<SCDialogScene>();
            // SetupScene is installed as the scene's setup override, so it runs in place of the
            // default. It calls the default first itself.
            dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
            // DialogShowComplete runs once the show animation has finished, which is where the
            // first-show tutorial step starts.
            dialogScene.m_DialogShowComplete += new AniamtionHandler(DialogShowComplete);
            mSelectedTab = 0; 
            mGlobalSinkCount = 0;
            mContributionAnimationState = SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateNone;
            mRewardPanelTags = new List<int>(); 
            // Reward panel tags in display order: the eligibility panel first, then one panel per
            // personal goal.
            mRewardPanelTags.Add(15105); mRewardPanelTags.Add(15106); mRewardPanelTags.Add(15107); mRewardPanelTags.Add(15108);
            mArrowElementTags = new List<int>(); 
            // Arrow tags in order. Arrow i sits between reward panel i and panel i + 1.
            mArrowElementTags.Add(14179); mArrowElementTags.Add(14112); mArrowElementTags.Add(14180);
            mEventInfo = null;
            mEventConfig = null;
            mPlayerInfo = null;
            // Starts empty, so Count checks such as the one in GiveItemToContributeForFree see 0
            // if they run before SetupScene fills the list.
            mGoalConfigs = new List<SCCommunityEventGoalConfig>();
        }
        
        /// <summary>
        /// Order matters here. The event data is fetched first because every panel reads it,
        /// schemas are loaded before the panels look up their children, and SelectTab comes last
        /// because entering a tab refreshes and shows panels that must already be built.
        /// </summary>
        public void SetupScene()
        {
            // The default scene setup runs before anything in this dialog, since the override
            // replaces the default call.
            dialogScene.SetupScene();
            mEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
            // The current event info must exist at this point, because its id selects the config
            // that all panels read.
            mEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(mEventInfo.GetId());
            mPlayerInfo = mEventInfo.GetPlayerInfo();
            // mGoalConfigs is assigned only here, so it keeps the goals of the player's level at
            // the time of setup. SetCounterElementCount fetches the goal list again on its own.
            mGoalConfigs = mEventConfig.GetPersonalGoalConfigsForLevel(mPlayerInfo.GetLevel());
            
            // The abbreviated event name is localized once and reused for the title, the second
            // name text and the extra description below.
            string eventName = CLocalizationManager.Instance().GetLocalizedStringForKey(mEventConfig.GetTextKey("CMNTY_EVNT_ABR_NAME"));
            
            LoadSchemas();
            
            CTextImageElement textElement;
            // The logo element is optional in the schema, and the van icon is loaded only when the
            // element exists.
            CRenderElement iconEle = renderElement.ChildWithTag(14061, false);
            if( iconEle != null )
            {
                mEventInfo.LoadVanIcon(iconEle);
            }
            
            textElement = renderElement.ChildWithTag<CTextImageElement>(16062, false);
            textElement.SetText(eventName);
            
            // SetupTopPanel builds the personal, global and locked panels, all hidden.
            // SetupBottomPanel configures both leaderboard lists and the player's own row.
            SetupTopPanel();
            SetupBottomPanel();
            
            textElement = renderElement.ChildWithTag<CTextImageElement>(16059, false);
            if( textElement != null )
            {
                textElement.SetText(eventName);
            }
            
            textElement = renderElement.ChildWithTag<CTextImageElement>(16060, false);
            // The extra description is built only when its element exists. It combines the sink
            // item name and the event name, the same text that UpdatePersonalPanelDescriptionText
            // later rebuilds while the event is not completed.
            if( textElement )
            {
                SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mEventConfig.GetSinkItemId());
                string gameEntityName = CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName());
                
                string extraString = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_EXTRA_DESC");
                extraString = CUtilities.CStringWithFormat(extraString, new object[] {gameEntityName, eventName});
                
                textElement.SetText(extraString);
            }

            // Opens on the personal tab while contributions are open or the player is not yet
            // eligible. Otherwise it opens on the global tab.
            if(mEventInfo.CanContribute() || (!mEventInfo.IsPlayerEligibleForGlobalEvent()))
            {
                SelectTab(15026);
            }
            else
            {
                SelectTab(15027);
            }
        }
        
        /// <summary>
        /// Loads a scene schema into each container element and prepares every one the same way: it
        /// clears the container's own graphics, makes its colour clear and rebuilds its child list
        /// with the dialog's touch handlers so the new children receive touches. Parents are loaded
        /// before the children looked up inside them, because a child tag exists only after its
        /// parent's schema has been loaded.
        /// </summary>
        void LoadSchemas()
        {
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(centerScene, uiScene.renderScene, "main_ui/charity_top_scene_swf", true, false);
            centerScene.ClearGraphics();
            centerScene.SetColor(SCDefaults.SC_CLEAR_COLOR);
            centerScene.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

            CRenderElement topBoard = centerScene.ChildWithTag(14025, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(topBoard, uiScene.renderScene, "main_ui/charity_top_board_swf", true, false);
            topBoard.ClearGraphics();
            topBoard.SetColor(SCDefaults.SC_CLEAR_COLOR);
            topBoard.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(leftScene, uiScene.renderScene, "main_ui/charity_local_contribution_scene_swf", true, false);
            leftScene.ClearGraphics();
            leftScene.SetColor(SCDefaults.SC_CLEAR_COLOR);
            leftScene.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            
            CRenderElement localLoaderBoard = leftScene.ChildWithTag(14028, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(localLoaderBoard, uiScene.renderScene, "main_ui/charity_curve_loader_board_swf", true, false);
            localLoaderBoard.ClearGraphics();
            localLoaderBoard.SetColor(SCDefaults.SC_CLEAR_COLOR);
            localLoaderBoard.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            
            CRenderElement counterPanel = leftScene.ChildWithTag(14166, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(counterPanel, uiScene.renderScene, "main_ui/charity_local_contribution_button_swf", true, false);
            counterPanel.ClearGraphics();
            counterPanel.SetColor(SCDefaults.SC_CLEAR_COLOR);
            counterPanel.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

            // One achievement schema is loaded into each reward panel, so all four panels share
            // one layout and differ only in what SetupPersonalPanel and UpdatePersonalRewardPanel
            // set on them.
            for( int iter = 0; iter < mRewardPanelTags.Count; ++iter )
            {
                CRenderElement rewardPanel = leftScene.ChildWithTag(mRewardPanelTags[iter], false);
                SCSchemaManager.Instance.LoadSceneSchemaForElement(rewardPanel, uiScene.renderScene, "main_ui/charity_achievement_swf", true, false);
                rewardPanel.ClearGraphics();
                rewardPanel.SetColor(SCDefaults.SC_CLEAR_COLOR);
                rewardPanel.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            }
            
            // The right scene holds the global panel. It is loaded under the same centre scene as
            // the personal panel, and the tab code shows one of them at a time.
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(rightScene, uiScene.renderScene, "main_ui/charity_contribution_scene_swf", true, false);
            rightScene.ClearGraphics();
            rightScene.SetColor(SCDefaults.SC_CLEAR_COLOR);
            rightScene.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

            // The slot schema provides the digit elements that UpdateGlobalPanelCounterProgress
            // writes the shared count into.
            CRenderElement counter = rightScene.ChildWithTag(14078);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(counter, uiScene.renderScene, "main_ui/charity_contribution_slot_swf", true, false);
            counter.ClearGraphics();
            counter.SetColor(SCDefaults.SC_CLEAR_COLOR);
            counter.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

            CRenderElement splitFlap = rightScene.ChildWithTag(14011);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(splitFlap, uiScene.renderScene, "main_ui/charity_slot_board_swf", true, false);
            splitFlap.ClearGraphics();
            splitFlap.SetColor(SCDefaults.SC_CLEAR_COLOR);
            splitFlap.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            // The split-flap board is reset to z order 0 after loading, so its children stay at
            // that depth inside the right scene.
            splitFlap.SetZOrder(0.0f);
            
            // The locked scene is shown on the global tab in place of the global panel while the
            // player is not yet eligible.
            CRenderElement lockedScene = centerScene.ChildWithTag(14240, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(lockedScene, uiScene.renderScene, "main_ui/charity_contribution_lock_scene_swf", true, false);
            lockedScene.ClearGraphics();
            lockedScene.SetColor(SCDefaults.SC_CLEAR_COLOR);
            lockedScene.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

            // The bottom scene holds both leaderboard lists and the player's own contributor row.
            CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(bottomScene, uiScene.renderScene, "main_ui/charity_bottom_scene_swf", true, false);
            bottomScene.ClearGraphics();
            bottomScene.SetColor(SCDefaults.SC_CLEAR_COLOR);
            bottomScene.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

            CRenderElement bottomBoard = bottomScene.ChildWithTag(14051, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(bottomBoard, uiScene.renderScene, "main_ui/charity_bottom_board_swf", true, false);
            bottomBoard.ClearGraphics();
            bottomBoard.SetColor(SCDefaults.SC_CLEAR_COLOR);
            bottomBoard.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
        }
        
        /// <summary>
        /// The three panels are built independently, and each hides its own scene. OnEnterTab later
        /// shows the personal panel, the global panel or, for players who are not eligible, the
        /// locked panel.
        /// </summary>
        public void SetupTopPanel()
        {
            SetupPersonalPanel();
            SetupGlobalPanel();
            SetupLockedGlobalPanel();
        }

        /// <summary>
        /// Returns the tag of the selected tab, or 0 before the first selection.
        /// </summary>
        public int GetSelectedTab()
        {
            return mSelectedTab;
        }
        
        /// <summary>
        /// Builds the personal tab hidden: the curve loader and its progress events, the
        /// contribution counter, the sink item icon for its entity type, the reward panels and
        /// arrows in a blank state, and the layout for a player with no contributions. It ends with
        /// UpdatePersonalPanel so the panel is filled before it is first shown.
        /// </summary>
        public void SetupPersonalPanel()
        {
            SCGameEntity sinkItem = SCGameEntityManager.Instance.GetGameEntity((uint)mEventConfig.GetSinkItemId());
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CCounterElement counterElement = leftScene.ChildWithTag<CCounterElement>(14166, false);
            leftScene.SetIsVisible(false);
            
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            CRenderElement loaderAnim = leftScene.ChildWithTag(14104, false);
            // The last argument is called when the loader clip ends, and the returned helper is
            // marked with tag 1 below.
            CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(loaderAnim, uiScene.renderScene, "ui/charity_curve_loader_anim", string.Empty, "assets/images/ui_graphics/charity_scene", false, 1, new AniamtionSelector(LoaderAnimationDidEnd));
            // This raises the loader above its siblings so it draws over the panel background.
            loaderAnim.SetZOrder(loaderAnim.GetZorder() + 100);
            
            // The Animator comes from the loader's container. AlwaysAnimate keeps it updating even
            // when its renderers are not visible, so progress events can still fire while the
            // personal tab is hidden.
            mLoadAnim = loaderAnim.m_Container.GetComponent<Animator>();
            mLoadAnim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            mLoadAnim.updateMode = AnimatorUpdateMode.Normal;
            mNextProgress = 0;
            mReloadAnimation = false;
            mLoadAnimClip = mLoadAnim.runtimeAnimatorController.animationClips[0];
            AnimationEvent[] events = mLoadAnimClip.events;
            // The events added below name the method "AnimationDidEndWithIntParam". This
            // int-parameter selector on the container is what passes them on to
            // LoaderAnimationDidEndWithIntParam.
            loaderAnim.m_Container.AnimationDidEndSelectorWithIntParam = new AniamtionSelectorWithIntParam(LoaderAnimationDidEndWithIntParam);
            float frameRate = SCDefaults.SC_COMUNITY_LOAD_ANIM_STEP;
            // Adds 210 events along the clip, one every SC_COMUNITY_LOAD_ANIM_STEP seconds. Each
            // carries its index as the progress value it marks. The handler compares that index
            // with mNextProgress to know when to stop the animator.
            for( int iter = 1; iter <= 210; ++iter )
            {
                AnimationEvent animEvent = new AnimationEvent();
                animEvent.intParameter = iter;
                animEvent.functionName = "AnimationDidEndWithIntParam";
                // For example, event 100 fires 100 steps into the clip. Event 210 is the last one,
                // so ten events lie past the 2 to 200 progress range used elsewhere.
                animEvent.time = frameRate * iter;
                mLoadAnimClip.AddEvent(animEvent);
            }
            // The clip is restarted at time 0 and frozen at speed 0. The loader only moves when
            // UpdatePersonalLoaderAnim gives it a speed.
            mLoadAnim.Play(mLoadAnim.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0.0f);
            mLoadAnim.speed = 0;
            
            // Tag 1 marks this animation so that UpdatePersonalLoaderAnim can find it among the
            // loader's animations.
            animHelper.Tag = 1;
            animHelper.AlwaysPlay = true;

            // The counter is bound to its minus, plus and count-text tags before SetUp.
            // EnableCounterButton looks the two buttons up by the same tags.
            counterElement.SetMinusButtonTag(15047);
            counterElement.SetPlusButtonTag(15048);
            counterElement.SetCountTextTag(16050);
            counterElement.SetMinCount(1);
            // The counter range runs from 1 to the per-level maximum. SetCounterElementCount may
            // lower the maximum later.
            counterElement.SetMaxCount(mEventConfig.GetMaxSinkCountAtATimeForLevel(mPlayerInfo.GetLevel()));
            // CounterDidChange recolours the count text whenever the selection changes.
            counterElement.SetCountDidChangeSelector(new CSelectorWithParam(CounterDidChange));
            counterElement.SetUp();
            // Sorting order 2 lifts the counter above the panel background. The white overlay and
            // the item icon use 2 as well, the flying copy uses 3 and the reward panels use 4.
            counterElement.renderElement.UpdateSortingOrder(2, true);
            
            // Called after SetUp so the starting count, and any lowered maximum, apply to the
            // configured counter.
            SetCounterElementCount();
            
            CRenderElement whiteOverlay = leftScene.ChildWithTag(14046, false);
            whiteOverlay.UpdateSortingOrder(2, true);
            
            // The small count-row icon shows the sink item. The large icon is filled separately
            // below, depending on the entity type.
            CRenderElement sinkIconEle = leftScene.ChildWithTag(14035, false);
            mEventInfo.LoadSinkItemIcon(sinkIconEle);
            // Recipes are drawn in the element tagged 14181 and farm items in 14114, and the
            // unused one is hidden. ShowItemContributionAnimation and its move step pick the icon
            // by the same mapping. Other entity types leave both elements as loaded.
            if( sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
            {
                sinkIconEle = leftScene.ChildWithTag(14181, false);
                sinkIconEle.ClearGraphics();
                sinkIconEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
                SCGameObjectManager.Instance.FillItemForElement(sinkIconEle, sinkItem.GetEntityType(), (int)sinkItem.GetEntityID(), true, true);
                sinkIconEle.UpdateSortingOrder(2, true);
                sinkIconEle = leftScene.ChildWithTag(14114, false);
                sinkIconEle.SetIsVisible(false);
            }
            else if( sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
            {
                sinkIconEle = leftScene.ChildWithTag(14114, false);
                sinkIconEle.ClearGraphics();
                sinkIconEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
                SCGameObjectManager.Instance.FillItemForElement(sinkIconEle, sinkItem.GetEntityType(), (int)sinkItem.GetEntityID(), true, true);
                sinkIconEle.UpdateSortingOrder(2, true);
                sinkIconEle = leftScene.ChildWithTag(14181, false);
                sinkIconEle.SetIsVisible(false);
            }
            
            // Every panel starts hidden, inactive and with all three badges hidden. As a result,
            // the first UpdatePersonalRewardPanel sees each panel it shows as newly visible and
            // pops it with ScaleElement.
            for( int iter = 0; iter < mRewardPanelTags.Count; ++iter )
            {
                CControlElement rewardPanelController = leftScene.ChildWithTag<CControlElement>(mRewardPanelTags[iter], false);
                rewardPanelController.renderElement.SetIsVisible(false);
                rewardPanelController.SetIsActive(false);
                
                CRenderElement sinkIconSwitch = rewardPanelController.renderElement.ChildWithTag(14134, false);
                // Panels after the first pick the check graphic by their goal index, iter - 1. An
                // index past the available graphics leaves the current one.
                if( iter > 0 && iter <= sinkIconSwitch.GetGraphics().Count )
                {
                    sinkIconSwitch.SetCurrentGraphicsIndex(iter - 1);
                }
                sinkIconSwitch.SetIsVisible(false);
                sinkIconSwitch = rewardPanelController.renderElement.ChildWithTag(14136, false);
                sinkIconSwitch.SetIsVisible(false);
                sinkIconSwitch = rewardPanelController.renderElement.ChildWithTag(14220, false);
                sinkIconSwitch.SetIsVisible(false);
                
                // Each panel shows the sink item icon. Its count text stays empty until
                // UpdatePersonalRewardPanel writes the count that the panel stands for.
                sinkIconEle = rewardPanelController.renderElement.ChildWithTag(14131, false);
                mEventInfo.LoadSinkItemIcon(sinkIconEle);
                
                CTextImageElement sinkCountEle = rewardPanelController.renderElement.ChildWithTag<CTextImageElement>(16135, false);
                sinkCountEle.SetText(string.Empty);

                rewardPanelController.renderElement.UpdateSortingOrder(4, true);
            }
            
            // All arrows start hidden. UpdatePersonalRewardPanel shows the ones in front of panels
            // that apply.
            for( int iter = 0; iter < mArrowElementTags.Count; ++iter )
            {
                CRenderElement arrowEle = leftScene.ChildWithTag(mArrowElementTags[iter], false);
                arrowEle.SetIsVisible(false);
                arrowEle.UpdateSortingOrder(4, true);
            }
            
            // This layout is undone by CheckAndShowPersonalSinkCountPanel, which fades the count
            // row in after the first contribution.
            if( mPlayerInfo.GetSinkCount() == 0 )
            {
                CRenderElement bg = leftScene.ChildWithTag(16033, false);
                CRenderElement countIcon = leftScene.ChildWithTag(14035, false);
                CRenderElement countText = leftScene.ChildWithTag(16037, false);
                CRenderElement titleText = leftScene.ChildWithTag(16235, false);
                CRenderElement descText = leftScene.ChildWithTag(16038, false);
                
                bg.SetIsVisible(false);
                countIcon.SetIsVisible(false);
                countText.SetIsVisible(false);
                // Without contributions the count row is hidden. Title and description are moved
                // up so the pair sits centred in the background's height. For example, bg at 0,
                // title at 20, description ending at 100 gives bgHeight 100 and titleDiffY 80.
                // Both are shifted by 20 - (0 + 10) = 10.
                float bgHeight = descText.GetOriginalFrame().origin.y + descText.GetOriginalFrame().size.height - bg.GetOriginalFrame().origin.y;
                float titleDiffY = descText.GetOriginalFrame().origin.y + descText.GetOriginalFrame().size.height - titleText.GetOriginalFrame().origin.y;
                float yDiff = titleText.GetOriginalFrame().origin.y - (bg.GetOriginalFrame().origin.y + (bgHeight - titleDiffY)/2);
                
                // Both new frames are computed from original frames, so running this again gives
                // the same positions instead of moving the texts further.
                CRect frame = titleText.GetOriginalFrame();
                frame.origin.y -= yDiff;
                titleText.SetFrame(frame, false);
                
                frame = descText.GetOriginalFrame();
                frame.origin.y -= yDiff;
                descText.SetFrame(frame, false);
            }
            
            // Fills the panel from the current data right away, so it is complete before
            // OnEnterTab first shows it.
            UpdatePersonalPanel();
        }
        
        /// <summary>
        /// Refreshes every part of the personal tab from the cached event data.
        /// UpdatePersonalRewardPanel also sets the sink button's active state, which UpdateScene
        /// relies on to run this refresh only once after contributions close.
        /// </summary>
        public void UpdatePersonalPanel()
        {
            UpdatePersonalPanelDescriptionText();
            UpdatePersonalLoaderPanel();
            UpdatePersonalRewardPanel();
            UpdatePersonalPanelSinkCountText();
            UpdatePersonalPanelTimeText();
        }
        
        /// <summary>
        /// Picks the description from five texts. Closed contributions give the event-complete
        /// text. Open contributions without eligibility give the eligibility text. Eligible players
        /// below the last goal get the completed or complete-goals text depending on the event
        /// state, and players at or above it get the keep-contributing text. The intro text is
        /// refreshed after that.
        /// </summary>
        public void UpdatePersonalPanelDescriptionText()
        {
            bool isPlayerEligibleForGlobalEvent = mEventInfo.IsPlayerEligibleForGlobalEvent();
            int eligibleSinkCount = mEventConfig.GetEligibilitySinkCountForLevel(mPlayerInfo.GetLevel());
            SCGameEntity sinkItem = SCGameEntityManager.Instance.GetGameEntity((uint)mEventConfig.GetSinkItemId());
            string sinkItemName = CLocalizationManager.Instance().GetLocalizedStringForKey(sinkItem.GetEntityName());
            string eventName = CLocalizationManager.Instance().GetLocalizedStringForKey(mEventConfig.GetTextKey("CMNTY_EVNT_ABR_NAME"));
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CTextImageElement descTextEle;
            string descText;
            
            if( mEventInfo.CanContribute() )
            {
                // The eligibility text takes the required count first and the item name second,
                // for example 10 and the localized dish name.
                if( !isPlayerEligibleForGlobalEvent )
                {
                    descText = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_CONTRIB_DESC_ELGBL_GLBL");
                    descText = CUtilities.CStringWithFormat(descText, new object[] { eligibleSinkCount, sinkItemName });
                }
                else
                {
                    // The last goal config decides whether personal goals are finished. This needs
                    // at least one goal config for the player's level.
                    if( mPlayerInfo.GetSinkCount() < mGoalConfigs[mGoalConfigs.Count-1].GetCount() )
                    {
                        if( mEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateCompleted || mEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed )
                        {
                            descText = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_CONTRIB_DESC_CMPLTD");
                            descText = CUtilities.CStringWithFormat(descText, new object[] { sinkItemName});
                        }
                        else
                        {
                            descText = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_CONTRIB_DESC_CMPLT_GLS");
                            descText = CUtilities.CStringWithFormat(descText, new object[] { sinkItemName});
                        }
                    }
                    else
                    {
                        descText = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_CONTRIB_DESC_KEEP_CNTRIB");
                    }
                }
            }
            else
            {
                descText = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_CONTRIB_DESC_EVNT_CMPLT");
            }
            
            // The description is read back from the element, so the comparison below is against
            // what is on screen, not against a cached value.
            descTextEle = leftScene.ChildWithTag<CTextImageElement>(16031, false);
            // Text is replaced and faded in only when it actually changes, so periodic updates do
            // not flicker.
            if( descTextEle.GetText() != descText )
            {
                descTextEle.renderElement.SetAlpha(0.0f);
                SCUtilities.Fade(descTextEle.renderElement, 0.3f, 0.1f, 1.0f, null, null);
                descTextEle.SetText(descText);
            }
            
            // The intro text element is optional in the schema, so it is tested before use.
            descTextEle = renderElement.ChildWithTag<CTextImageElement>(16060, false);
            if( descTextEle )
            {
                // The completed intro text appears only when the event is Completed or Claimed and
                // the shared count has reached the target.
                if( (mEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateCompleted || mEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed ) && (mEventConfig.GetSinkItemCount() <= mEventInfo.GetSinkCount()) )
                {
                    string cmpltString = CLocalizationManager.Instance().GetLocalizedStringForKey("CHTY_INTRO_DESC_CMPLTD");
                    descText = CUtilities.CStringWithFormat(cmpltString, new object[] { eventName});
                }
                else
                {
                    string extraString = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_EXTRA_DESC");
                    descText = CUtilities.CStringWithFormat(extraString, new object[] {sinkItemName, eventName});
                }
                
                // Unlike the description above, this text is replaced without a fade.
                if( descTextEle.GetText() != descText )
                {
                    descTextEle.SetText(descText);
                }
            }
        }
        
        /// <summary>
        /// Moves the curve loader to inProgress, a value from 2 to 200, in two ways. The segmented
        /// animation tagged 1 is told to play up to the named segment, and the Unity Animator on
        /// the container gets a speed and a new target at which a frame event will stop it.
        /// </summary>
        public void UpdatePersonalLoaderAnim(int inProgress)
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);

            CRenderElement loaderAnim = leftScene.ChildWithTag(14104, false);
            CSegmentedAnimation animation = null;
            List<CAnimation> animations = loaderAnim.Animations();
            for( int iter = 0; iter < animations.Count; ++iter )
            {
                // Only the first animation tagged 1 is used, which is the one marked in
                // SetupPersonalPanel.
                if( animations[iter].GetTag() == 1 )
                {
                    animation = (CSegmentedAnimation)animations[iter];
                    break;
                }
            }
            
            if( animation != null )
            {
                animation.SetFrameRate(40);
                // The segment end is the progress written as text, so a progress of 60 plays from
                // segment "1" to "60" at 40 frames per second.
                animation.PlayAnimation("1", CUtilities.CStringWithFormat("%d", new object[] { inProgress }), true);
                animation.StartNamedAniamtion();
            }
            
            // The Animator path runs only when the loader has a container. Without one, only the
            // segmented animation above moves.
            if( loaderAnim.m_Container != null )
            {
                // If the target has not changed, the animator is left as it is. This avoids
                // restarting motion that the frame events already stopped.
                if( inProgress == mNextProgress )
                {
                    return;
                }
                
                // A lower target than the current one cannot be reached by playing forward. The
                // clip is flagged to run on to 200 and replay from 0. The event handler then stops
                // it at the new target.
                if( mNextProgress > inProgress )
                {
                    // For example, going from 150 to 80 sets the flag. Events 151 to 200 pass,
                    // event 200 restarts the clip, and event 80 on the next pass stops it.
                    mReloadAnimation = true;
                }
                
                // A clip whose frame rate is 0 or below leaves the current speed as it is, but the
                // new target is still stored.
                float clipFrameRate = mLoadAnimClip.frameRate;
                if( clipFrameRate > 0.0f )
                {
                    // Playback runs at 40 frames per second whatever rate the clip was authored
                    // at. For example, a 24 fps clip plays at speed 40 / 24 ≈ 1.67.
                    float newSpeed = 40.0f / clipFrameRate;
                    if( newSpeed != mLoadAnim.speed )
                    {
                        mLoadAnim.speed = newSpeed;
                    }
                }
                
                mNextProgress = inProgress;
            }
        }
        
        /// <summary>
        /// Restarts the loader's current state from the beginning and sets a fixed positive speed,
        /// so the frame events fire again from 1 upward. Only LoaderAnimationDidEndWithIntParam
        /// calls it, at event 200 while a reload is pending.
        /// </summary>
        void ReplayLoadAnim()
        {
            mLoadAnim.Play(mLoadAnim.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, 0.0f);
            mLoadAnim.speed = 1.66666675f;
        }
        
        /// <summary>
        /// Runs when the loader clip ends. It freezes the Animator unless a reload is pending, in
        /// which case it leaves it running at the same fixed speed that ReplayLoadAnim uses. A null
        /// argument changes nothing.
        /// </summary>
        public void LoaderAnimationDidEnd(object inEle)
        {
            if( inEle != null )
            {
                mLoadAnim.speed = 0.0f;
                if( mReloadAnimation )
                {
                    mLoadAnim.speed = 1.66666675f;
                }
            }
        }
        /// <summary>
        /// Called by each frame event with the progress index of that frame. The animator stops as
        /// soon as the index equals mNextProgress.
        /// </summary>
        public void LoaderAnimationDidEndWithIntParam(int inProgress)
        {
            if( mReloadAnimation )
            {
                // In reload mode, reaching 200 restarts the clip from the start. The target can
                // then be reached again on the forward pass.
                if( inProgress == 200 )
                {
                    ReplayLoadAnim();
                    mReloadAnimation = false;
                }
                else if( inProgress == mNextProgress )
                {
                    // While a reload is pending, a matching event before 200 can still stop the
                    // loader, for example when the target has been raised again above the current
                    // position.
                    mLoadAnim.speed = 0.0f;
                }
            }
            else
            {
                if( inProgress == mNextProgress )
                {
                    mLoadAnim.speed = 0.0f;
                }
                else if( (inProgress > 200) && !mReloadAnimation && mNextProgress == 200 )
                {
                    mLoadAnim.speed = 0.0f;
                }
            }
        }
        
        /// <summary>
        /// Turns the player's own count into loader progress. Before eligibility it is a share of
        /// the eligibility count. Once eligible, it is placed between the partition values from
        /// game variables according to the goal range the count falls in. The result is held to 2
        /// to 200 before UpdatePersonalLoaderAnim.
        /// </summary>
        public void UpdatePersonalLoaderPanel()
        {
            bool isPlayerEligibleForGlobalEvent = mEventInfo.IsPlayerEligibleForGlobalEvent();
            int eligibleSinkCount = mEventConfig.GetEligibilitySinkCountForLevel(mPlayerInfo.GetLevel());
            // The starting value of 2 is replaced in every branch below. The clamp at the end
            // produces the same 2 for any result of 1 or less.
            int newProgress = 2;
            if( !isPlayerEligibleForGlobalEvent )
            {
                // Before eligibility the loader runs 0..200 in proportion to progress toward the
                // eligibility count, using integer division. For example, 3 of 10 gives 3 * 200 /
                // 10 = 60.
                newProgress = mPlayerInfo.GetSinkCount() * 200 / eligibleSinkCount;
            }
            else
            {
                // Once eligible, the loader is split into segments. The first runs from the
                // eligibility count to goal 0, and the next two run between goals 0, 1 and 2. Each
                // segment maps linearly onto the partition values from game variables.
                List<int> loaderPartitions = SCGameVariablesConfigManager.Instance().GetCommunityEventLoaderPartitions();
                // These branches read goals 0 to 2 and partitions 0 to 2, so they need at least
                // three of each. At or beyond goal 2 the loader sits exactly on partition 2.
                if( mPlayerInfo.GetSinkCount() >= mGoalConfigs[2].GetCount() )
                {
                    newProgress = loaderPartitions[2];
                }
                else if( mPlayerInfo.GetSinkCount() >= mGoalConfigs[1].GetCount() )
                {
                    // This interpolates between partition 1 and 2. With goals 50 and 100,
                    // partitions 120 and 200, and 75 donated: 120 + 25 * 80 / 50 = 160.
                    newProgress =loaderPartitions[1] + (mPlayerInfo.GetSinkCount() - mGoalConfigs[1].GetCount()) * (loaderPartitions[2] - loaderPartitions[1])/(mGoalConfigs[2].GetCount() - mGoalConfigs[1].GetCount());
                }
                else if( mPlayerInfo.GetSinkCount() >= mGoalConfigs[0].GetCount() )
                {
                    // Between goal 0 and goal 1. With goals 20 and 50, partitions 40 and 120, and
                    // 35 donated, the result is 40 + 15 * 80 / 30 = 80.
                    newProgress =loaderPartitions[0] + (mPlayerInfo.GetSinkCount() - mGoalConfigs[0].GetCount()) * (loaderPartitions[1] - loaderPartitions[0])/(mGoalConfigs[1].GetCount() - mGoalConfigs[0].GetCount());
                }
                else
                {
                    // Below goal 0 the progress is measured from the eligibility count. A count
                    // equal to the eligibility count therefore gives 0, which is then lifted to 2
                    // below.
                    newProgress = (mPlayerInfo.GetSinkCount() - eligibleSinkCount) * loaderPartitions[0]/(mGoalConfigs[0].GetCount() - eligibleSinkCount);
                }
            }
            
            // Progress is held to 2..200. It never drops below 2 so the bar never shows fully
            // empty, and 200 is the last frame used by the loader events.
            if( newProgress <= 1 )
            {
                newProgress = 2;
            }
            else if( newProgress > 200)
            {
                newProgress = 200;
            }
            
            // Passing the same value as the last call leaves the Animator untouched, so repeated
            // refreshes do not restart the loader.
            UpdatePersonalLoaderAnim(newProgress);
        }
        
        /// <summary>
        /// Sets which reward panels, badges and arrows are visible from eligibility, the player's
        /// count and the collected rewards. The badges are the check (14134), the lock (14136) and
        /// the second check (14220). Each panel's text shows the count it stands for, centred with
        /// the panel's sink icon.
        /// </summary>
        public void UpdatePersonalRewardPanel()
        {
            bool isPlayerEligibleForGlobalEvent = mEventInfo.IsPlayerEligibleForGlobalEvent();
            int eligibleSinkCount = mEventConfig.GetEligibilitySinkCountForLevel(mPlayerInfo.GetLevel());
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            
            // Panel 0 is the eligibility step and panels 1..3 are the personal goals. Arrow iter -
            // 1 links panel iter - 1 to panel iter. Every arrow is hidden first and then shown
            // only where its panel applies.
            for( int iter = 0; iter < mRewardPanelTags.Count; ++iter )
            {
                CControlElement rewardPanelController = leftScene.ChildWithTag<CControlElement>(mRewardPanelTags[iter], false);
                CRenderElement rewardPanel = rewardPanelController.renderElement;
                CRenderElement sinkCount = rewardPanel.ChildWithTag(14131, false);
                CRenderElement check = rewardPanel.ChildWithTag(14134, false);
                CRenderElement @lock = rewardPanel.ChildWithTag(14136, false);
                CRenderElement check2 = rewardPanel.ChildWithTag(14220, false);
                CTextImageElement counterEle = rewardPanel.ChildWithTag<CTextImageElement>(16135, false);
                
                CRenderElement arrowEle = null;
                // Panel 0 has no arrow. Panel iter uses arrow iter - 1, which is hidden here and
                // shown again below only when the panel applies.
                if( iter > 0 )
                {
                    arrowEle = leftScene.ChildWithTag(mArrowElementTags[iter-1], false);
                    arrowEle.SetIsVisible(false);
                }
                
                if( !isPlayerEligibleForGlobalEvent )
                {
                    // Before eligibility, only the last panel is shown, as a locked panel with the
                    // eligibility count.
                    if( iter == mRewardPanelTags.Count - 1 )
                    {
                        if( arrowEle != null )
                        {
                            arrowEle.SetIsVisible(true);
                        }
                        
                        // A panel pops with the scale animation only when it becomes visible or
                        // its badge changes. Unchanged panels are not animated again on each
                        // refresh.
                        if( (!rewardPanelController.renderElement.IsVisible()) || (!@lock.IsVisible()) )
                        {
                            ScaleElement(rewardPanelController.renderElement);
                        }
                        
                        rewardPanelController.renderElement.SetIsVisible(true);
                        check.SetIsVisible(false);
                        @lock.SetIsVisible(true);
                        check2.SetIsVisible(false);
                        
                        counterEle.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(eligibleSinkCount));
                        SCUtilities.AlignHorizontalCenter(sinkCount, counterEle);
                    }
                    else
                    {
                        // Panels 0 to 2 stay hidden while the player is not eligible.
                        rewardPanelController.renderElement.SetIsVisible(false);
                    }
                }
                else
                {
                    // Once eligible, panel 0 keeps the locked eligibility badge and count, and the
                    // goal panels follow it in order.
                    if( iter == 0 )
                    {
                        if( (!rewardPanelController.renderElement.IsVisible()) || (!@lock.IsVisible()) )
                        {
                            ScaleElement(rewardPanelController.renderElement);
                        }
                        
                        rewardPanelController.renderElement.SetIsVisible(true);
                        check.SetIsVisible(false);
                        @lock.SetIsVisible(true);
                        check2.SetIsVisible(false);
                        
                        counterEle.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(eligibleSinkCount));
                        SCUtilities.AlignHorizontalCenter(sinkCount, counterEle);
                    }
                    else
                    {
                        // Panel iter shows goal iter - 1, so there must be at least as many goal
                        // configs as goal panels.
                        SCCommunityEventGoalConfig goalConfig = mGoalConfigs[iter - 1];
                        if( arrowEle != null )
                        {
                            arrowEle.SetIsVisible(true);
                        }
                        
                        counterEle.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(goalConfig.GetCount()));
                        SCUtilities.AlignHorizontalCenter(sinkCount, counterEle);
                        
                        // Not reached: check shown, lock hidden. Reached and collected: the second
                        // check is added. Reached but not collected: the goal is attached to the
                        // panel for its reward.
                        if( mPlayerInfo.GetSinkCount() < goalConfig.GetCount() )
                        {
                            if( (!rewardPanelController.renderElement.IsVisible()) || (!check.IsVisible()) )
                            {
                                ScaleElement(rewardPanelController.renderElement);
                            }
                            
                            rewardPanelController.renderElement.SetIsVisible(true);
                            check.SetIsVisible(true);
                            @lock.SetIsVisible(false);
                            check2.SetIsVisible(false);
                        }
                        else if( mEventInfo.HasCollectedReward(goalConfig.GetId()) )
                        {
                            if( (!rewardPanelController.renderElement.IsVisible()) || (!check.IsVisible()) )
                            {
                                ScaleElement(rewardPanelController.renderElement);
                            }
                            else if( !check2.IsVisible() )
                            {
                                ScaleElement(check2);
                            }
                            
                            rewardPanelController.renderElement.SetIsVisible(true);
                            check.SetIsVisible(true);
                            @lock.SetIsVisible(false);
                            check2.SetIsVisible(true);
                        }
                        else 
                        {
                            if( (!rewardPanelController.renderElement.IsVisible()) || (!check.IsVisible()) )
                            {
                                ScaleElement(rewardPanelController.renderElement);
                            }
                            
                            if( arrowEle != null )
                            {
                                arrowEle.SetIsVisible(true);
                            }
                            
                            // The panel carries the goal config while its reward is reached but
                            // not yet collected.
                            rewardPanelController.renderElement.SetInfo(goalConfig);
                            rewardPanelController.renderElement.SetIsVisible(true);
                            check.SetIsVisible(true);
                            @lock.SetIsVisible(false);
                            check2.SetIsVisible(false);
                        }
                    }
                }
            }
            
            CControlElement sinkBtn = leftScene.ChildWithTag<CControlElement>(15043, false);
            // The sink button is active only while contributions are open. UpdateScene uses this
            // state as its refresh marker.
            sinkBtn.SetIsActive(mEventInfo.CanContribute());
        }
        
        /// <summary>
        /// Writes the player's own total into the count row and aligns the icon and text
        /// horizontally, so the pair stays aligned as the number of digits changes.
        /// </summary>
        public void UpdatePersonalPanelSinkCountText()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CRenderElement countIcon = leftScene.ChildWithTag(14035, false);
            CTextImageElement countText = leftScene.ChildWithTag<CTextImageElement>(16037, false);
            
            countText.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(mPlayerInfo.GetSinkCount()));
            SCUtilities.AlignHorizontalCenter(countIcon, countText);
        }
        
        /// <summary>
        /// Shows the event's remaining time, clamped at 0, and hides the countdown and its title
        /// once contributions close. UpdateScene calls this on every tick of the personal tab, so
        /// the text is written only when the formatted string changes.
        /// </summary>
        public void UpdatePersonalPanelTimeText()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            // An expired event shows zero time instead of a negative value.
            double remainingTime = mEventConfig.GetRemainingTime();
            if( remainingTime < 0 )
            {
                remainingTime = 0;
            }
            
            CTextImageElement timeText = leftScene.ChildWithTag<CTextImageElement>(16038, false);
            // Here the double is formatted as it is, while the global countdown cuts it to whole
            // seconds first.
            string timeString = SCUtilities.GetShortStringForTime(remainingTime);
            if( timeText.GetText() != timeString )
            {
                timeText.SetText(timeString);
            }
            
            // The countdown and its title are shown only while contributions are open.
            timeText.renderElement.SetIsVisible(mEventInfo.CanContribute());
            
            timeText = leftScene.ChildWithTag<CTextImageElement>(16235, false);
            timeText.renderElement.SetIsVisible(mEventInfo.CanContribute());
        }
        
        /// <summary>
        /// Reverses the layout above on the first contribution. The count row fades in, and title
        /// and description move back to their original frames.
        /// </summary>
        public void CheckAndShowPersonalSinkCountPanel()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            
            CRenderElement bg = leftScene.ChildWithTag(16033, false);
            // The background's visibility works as the flag. Only the zero-contribution layout
            // hides it, so this runs at most once after setup, the first time the count turns
            // positive.
            if( !bg.IsVisible() && mPlayerInfo.GetSinkCount() > 0 )
            {
                CRenderElement countIcon = leftScene.ChildWithTag(14035, false);
                CRenderElement countText = leftScene.ChildWithTag(16037, false);
                CRenderElement titleText = leftScene.ChildWithTag(16235, false);
                CRenderElement descText = leftScene.ChildWithTag(16038, false);
                
                bg.SetIsVisible(true);
                bg.SetAlpha(0.0f);
                // Each of the three elements fades from alpha 0 to 1 over 0.3 s after a 0.1 s
                // delay, the same fade used for the description text.
                SCUtilities.Fade(bg, 0.3f, 0.1f, 1.0f, null, null);
                countIcon.SetIsVisible(true);
                countIcon.SetAlpha(0.0f);
                SCUtilities.Fade(countIcon, 0.3f, 0.1f, 1.0f, null, null);
                countText.SetIsVisible(true);
                countText.SetAlpha(0.0f);
                SCUtilities.Fade(countText, 0.3f, 0.1f, 1.0f, null, null);
                
                CMoveAnimation moveAnim;
                // Title and description move back to their original origins over 0.4 s, which
                // undoes the shift made in SetupPersonalPanel.
                moveAnim = new CMoveAnimation().Init(0.4f, titleText.GetOriginalFrame().origin);
                moveAnim.SetEase(new CEaseQuadIn());
                titleText.AddAnimation(moveAnim);
                moveAnim.Release();

                moveAnim = new CMoveAnimation().Init(0.4f, descText.GetOriginalFrame().origin);
                moveAnim.SetEase(new CEaseQuadIn());
                descText.AddAnimation(moveAnim);
                moveAnim.Release();
            }
        }

        /// <summary>
        /// Builds the global tab hidden: the reward icon and amount, the shared target, and the
        /// locked, completed and times-up texts, which are prepared but left for UpdateGlobalPanel
        /// to show. It ends with UpdateGlobalPanel so the counter and texts are current before the
        /// tab is first shown.
        /// </summary>
        public void SetupGlobalPanel()
        {
            int eligibleSinkCount = mEventConfig.GetEligibilitySinkCountForLevel(mEventInfo.GetPlayerInfo().GetLevel());
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);

            rightScene.SetIsVisible(false);
            
            CRenderElement splitFlap = rightScene.ChildWithTag(14101, false);
            
            CRenderElement rewardIconEle = rightScene.ChildWithTag(14080, false);
            mEventInfo.LoadCompletionRewardIcon(rewardIconEle);
            
            CTextImageElement countEle;
            SCCommunityEventRewardConfig defaultRewardConfig = mEventConfig.GetRewardConfigForLevel(mPlayerInfo.GetLevel());
            countEle = rightScene.ChildWithTag<CTextImageElement>(16115, false);
            // The reward amount for the player's level is thousands-separated and prefixed with a
            // plus sign. The locked panel shows the same amount.
            countEle.SetText(CUtilities.CStringWithFormat("+%s", new object[] { SCUtilities.GetThousandsSeparatedStringFromInt(defaultRewardConfig.GetRewardItemCount()) }));
            
            CRenderElement sinkIconEle = rightScene.ChildWithTag(14090, false);
            mEventInfo.LoadSinkItemIcon(sinkIconEle);
            countEle = rightScene.ChildWithTag<CTextImageElement>(16089, false);
            // This is the shared target count. UpdateGlobalPanel hides this row once the target is
            // reached after contributions close.
            countEle.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(mEventConfig.GetSinkItemCount()));
            
            // The locked text is formatted with the eligibility count here, but nothing in this
            // class shows it again.
            string text = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_GLBL_LCKD");
            text = CUtilities.CStringWithFormat(text, new object[] {eligibleSinkCount});
            countEle = rightScene.ChildWithTag<CTextImageElement>(16216, false);
            countEle.renderElement.SetIsVisible(false);
            countEle.SetText(text);
            
            // The completed and times-up texts start hidden. UpdateGlobalPanel shows them only
            // after contributions close.
            countEle = rightScene.ChildWithTag<CTextImageElement>(16249, false);
            countEle.renderElement.SetIsVisible(false);
            
            countEle = rightScene.ChildWithTag<CTextImageElement>(16248, false);
            countEle.renderElement.SetIsVisible(false);
            
            UpdateGlobalPanel();
        }
        
        /// <summary>
        /// Refreshes the global tab. The leaderboard list is active only for eligible players, and
        /// the claim button stays active until the player has been rewarded. Once contributions
        /// close, the countdown gives way to the end-of-event texts. The counter, bar and countdown
        /// are refreshed at the end of every call.
        /// </summary>
        public void UpdateGlobalPanel()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
            CListElement leaderboardList = bottomScene.ChildWithTag<CListElement>(15171, false);
            
            if( mEventInfo.IsPlayerEligibleForGlobalEvent() )
            {
                leaderboardList.controlElement.SetIsActive(true);
            }
            else
            {
                leaderboardList.controlElement.SetIsActive(false);
            }
            
            CControlElement claimButton = rightScene.ChildWithTag<CControlElement>(15246, false);
            // Besides this, the tap handler deactivates the button right after a claim request, so
            // a pending claim cannot be requested twice.
            claimButton.SetIsActive(!mEventInfo.HasRewarded());
            // The countdown is replaced by the times-up, completed and reward texts only once
            // contributions are closed.
            if( !mEventInfo.CanContribute() )
            {
                CTextImageElement countdownText = rightScene.ChildWithTag<CTextImageElement>(16083, false);
                countdownText.renderElement.SetIsVisible(false);
                
                countdownText = rightScene.ChildWithTag<CTextImageElement>(16222, false);
                countdownText.renderElement.SetIsVisible(false);
                
                CTextImageElement timesUpText = rightScene.ChildWithTag<CTextImageElement>(16248, false);
                // The times-up text depends on the config being inactive, which is checked
                // separately from whether contributions are open.
                if( !mEventConfig.IsActive() )
                {
                    timesUpText.renderElement.SetIsVisible(true);
                    timesUpText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_TIMES_UP"));
                }
                else
                {
                    timesUpText.renderElement.SetIsVisible(false);
                }
                
                // A reached target hides the required-count row and shows the completed text in
                // its place.
                if( mEventInfo.GetSinkCount() >= mEventConfig.GetSinkItemCount() )
                {
                    // These are the target's background, icon and count, which the completed text
                    // replaces.
                    CRenderElement bg = rightScene.ChildWithTag(16088, false);
                    bg.SetIsVisible(false);
                    bg = rightScene.ChildWithTag(14090, false);
                    bg.SetIsVisible(false);
                    bg = rightScene.ChildWithTag(16089, false);
                    bg.SetIsVisible(false);
                    
                    timesUpText = rightScene.ChildWithTag<CTextImageElement>(16249, false);
                    timesUpText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_CMPLTD"));
                    timesUpText.renderElement.SetIsVisible(true);
                }
                else
                {
                    timesUpText = rightScene.ChildWithTag<CTextImageElement>(16249, false);
                    timesUpText.renderElement.SetIsVisible(false);
                }
                
                // The title reads the reward text only in the Claimed state. The claim area and
                // its prompt are shown only while the successful reward can still be claimed.
                if( mEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed )
                {
                    CTextImageElement rightTitleText = rightScene.ChildWithTag<CTextImageElement>(16082, false);
                    rightTitleText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("REWARD"));
                    // In the Claimed state the claim area is shown with a bouncing prompt, if the
                    // successful reward can still be claimed.
                    if( mEventInfo.CanClaimSuccessfulReward() )
                    {
                        CRenderElement rewardBg = rightScene.ChildWithTag(15246, false);
                        rewardBg.SetIsVisible(true);
                        CTextImageElement rewardTitle = rightScene.ChildWithTag<CTextImageElement>(16246, false);
                        rewardTitle.renderElement.SetIsVisible(true);
                        
                        ShowClaimButtonAnimation();
                    }
                }
                else
                {
                    CTextImageElement rightTitleText = rightScene.ChildWithTag<CTextImageElement>(16082, false);
                    rightTitleText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("WAIT_RWD"));
                }
            }
            
            // These run whether contributions are open or closed, so the counter and countdown
            // stay current on every global refresh.
            UpdateGlobalPanelCounterProgress();
            UpdateGlobalPanelTimeText();
        }
        
        /// <summary>
        /// Fills the locked panel shown to players who are not yet eligible: the completion reward
        /// icon, the reward amount for the player's level and a description. The panel stays hidden
        /// until OnEnterTab shows it.
        /// </summary>
        public void SetupLockedGlobalPanel()
        {
            SCCommunityEventRewardConfig defaultRewardConfig = mEventConfig.GetRewardConfigForLevel(mPlayerInfo.GetLevel());
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement lockedScene = centerScene.ChildWithTag(14240, false);
            
            lockedScene.SetIsVisible(false);
            
            CTextImageElement textEle;
            CRenderElement rewardIconEle = lockedScene.ChildWithTag(14238, false);
            mEventInfo.LoadCompletionRewardIcon(rewardIconEle);
            
            textEle = lockedScene.ChildWithTag<CTextImageElement>(16238, false);
            textEle.SetText(CUtilities.CStringWithFormat("+%s", new object[] { SCUtilities.GetThousandsSeparatedStringFromInt(defaultRewardConfig.GetRewardItemCount()) }));
        
            textEle = lockedScene.ChildWithTag<CTextImageElement>(16236, false);
            textEle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_LCK_DESC"));
        }
        
        /// <summary>
        /// Sets up the bottom scene for the global tab. Eligible players get the global leaderboard
        /// with its header, or, when the leaderboard is empty, a "no players" text that fades in
        /// and later out. For players who are not eligible, the whole bottom scene is hidden.
        /// </summary>
        private void ShowBottomPanelForGlobalEvent()
        {
            CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
            
            if( mEventInfo.IsPlayerEligibleForGlobalEvent() )
            {
                // Rank 1's reward amount is formatted into the element tagged 16064 below, but
                // that element is kept hidden.
                SCCommunityEventRewardConfig leaderboardRewardConfig = mEventConfig.GetLeaderboardRewardConfigForLevel(mEventInfo.GetPlayerInfo().GetLevel(), 1);
                // The bottom panel is hidden only when post-completion contributions are allowed
                // and the event is already Completed or Claimed.
                bottomScene.SetIsVisible(!SCGameVariablesConfigManager.Instance().CanContributeAfterCommunityEventCompletion() || (mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateCompleted && mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed));
                
                CRenderElement globalLeaderboard = bottomScene.ChildWithTag(15171, false);
                globalLeaderboard.SetIsVisible(true);
                CRenderElement globalNoPlayerText = bottomScene.ChildWithTag(16190, false);
                globalNoPlayerText.SetIsVisible(false);
                
                CTextImageElement descText = bottomScene.ChildWithTag<CTextImageElement>(16055);
                descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_TOP_CONT_TEXT"));
                
                descText = bottomScene.ChildWithTag<CTextImageElement>(16064);
                descText.SetText(CUtilities.CStringWithFormat("+%s", new object[] {SCUtilities.GetThousandsSeparatedStringFromInt(leaderboardRewardConfig.GetRewardItemCount())}));
                descText.renderElement.SetIsVisible(false);
                
                // This is the same list that the global leaderboard's delegate methods use for its
                // rows.
                List<SCCommunityPlayerInfo> leaderboardPlayers = mEventInfo.GetLeaderboardPlayerInfos();
                // With no leaderboard entries, the "no players" text fades in over 1 s. It fades
                // out again through FadeInAnimationEnded.
                if(leaderboardPlayers.Count == 0)
                {
                    globalNoPlayerText.SetIsVisible(true);
                    
                    globalNoPlayerText.SetAlpha(0.0f);
                    SCUtilities.Fade(globalNoPlayerText, 1.0f, 0.0f, 1.0f,null,new AniamtionHandler(FadeInAnimationEnded));                    
                }
            }
            else
            {
                bottomScene.SetIsVisible(false);
            }
        }
        
        /// <summary>
        /// Same as the global version but for the friend list, with the friends header and with the
        /// reward text hidden. Players who are not eligible see no bottom scene on either tab.
        /// </summary>
        private void ShowBottomPanelForPersonalEvent()
        {
            CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
            
            if( mEventInfo.IsPlayerEligibleForGlobalEvent() )
            {
                bottomScene.SetIsVisible(!SCGameVariablesConfigManager.Instance().CanContributeAfterCommunityEventCompletion() || (mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateCompleted && mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed));
                
                CRenderElement localLeaderboard = bottomScene.ChildWithTag(15053, false);
                localLeaderboard.SetIsVisible(true);
                // The top-reward text belongs to the global leaderboard, so it is hidden on the
                // personal tab.
                bottomScene.ChildWithTag(16064, false).SetIsVisible(false);
                
                CRenderElement globalNoPlayerText = bottomScene.ChildWithTag(16190, false);
                globalNoPlayerText.SetIsVisible(false);
                
                CTextImageElement descText = bottomScene.ChildWithTag<CTextImageElement>(16055);
                descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_EVNT_TOP_FRND_TEXT"));

                List<SCCommunityPlayerInfo> friendPlayers = mEventInfo.GetFriendPlayerInfos();
                if(friendPlayers.Count == 0)
                {
                    globalNoPlayerText.SetIsVisible(true);
                    
                    globalNoPlayerText.SetAlpha(0.0f);
                    SCUtilities.Fade(globalNoPlayerText, 1.0f, 0.0f, 1.0f,null,new AniamtionHandler(FadeInAnimationEnded));                    
                }
            }
            else
            {
                bottomScene.SetIsVisible(false);
            }
        }
        
        /// <summary>
        /// Draws the displayed shared count into the digit counter and the progress bar. It uses
        /// the UI count, which can trail the real count; CheckAndShowContributionAnimation runs the
        /// Begin phase while it does.
        /// </summary>
        void UpdateGlobalPanelCounterProgress()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            CRenderElement counter = rightScene.ChildWithTag(14078);
            
            int globalSinkCount = mEventInfo.GetUISinkCount();
            // Writes the shared counter into nine digit elements. Tag 16099 holds the ones digit
            // and 16091 the highest. For example, 1,234 shows as 000001234. Digits above nine
            // places are dropped.
            for( int tag = 16099; tag >= 16091; tag-- )
            {
                CTextImageElement digit = counter.ChildWithTag<CTextImageElement>(tag, false);
                // For 1,234 the digits 4, 3, 2 and 1 are styled while the remaining value is 1234,
                // 123, 12 and 1, so they get the normal style. The five leading zeros see 0 and
                // get the zero style.
                int tmp = globalSinkCount % 10;
                string val = CUtilities.CStringWithFormat("%d", new object[] {tmp});
                // The remaining value is tested after the lower digits have been shifted off.
                // Leading zeros therefore get the "zero" text style, while zeros inside the number
                // keep the normal style.
                if( globalSinkCount > 0 )
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(digit, "chty_cont_slot_amt");
                }
                else
                {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(digit, "chty_cont_slot_amt_zero");
                }
                digit.SetText(string.Empty);
                digit.SetText(val);
                globalSinkCount /= 10;
            }
            
            CProgressElement progressBar = rightScene.ChildWithTag<CProgressElement>(14087, false);
            // The fill is the shared count as a percentage of the target, capped at 100. For
            // example, 750 of 1,000 gives 75.
            float value = ((float)mEventInfo.GetUISinkCount()/(float)mEventConfig.GetSinkItemCount())*100.0f;
            // Any count above the target would go past 100, so the bar is capped at full.
            progressBar.SetValue(value > 100.0f ? 100.0f : value);
            
            // This caches the count that was drawn. UpdateScene redraws the counter only when the
            // UI count moves away from this value.
            mGlobalSinkCount = mEventInfo.GetUISinkCount();
        }
        
        /// <summary>
        /// Called on each tick from UpdateScene while the global tab is selected. A negative
        /// remaining time shows as zero, and the text is written only when it changes.
        /// </summary>
        private void UpdateGlobalPanelTimeText()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            double remainingTime = mEventConfig.GetRemainingTime();
            if( remainingTime < 0 )
            {
                remainingTime = 0;
            }
            
            CTextImageElement countdownText = rightScene.ChildWithTag<CTextImageElement>(16083, false);
            // Remaining time is cut to whole seconds before formatting.
            string countdownString = SCUtilities.GetShortStringForTime((int)remainingTime);
            
            if( countdownText.GetText() != countdownString )
            {
                countdownText.SetText(countdownString);
            }
        }
        
        /// <summary>
        /// Sets up the friend list (15053) and the global list (15171) the same way: clear
        /// background, padding of 5 inside and at the border, this dialog as delegate, hidden until
        /// a tab's bottom-panel method shows it, then loaded and brought to the front.
        /// </summary>
        void SetupBottomPanel()
        {
            CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
            bottomScene.SetIsVisible(true);
            
            CListElement localLeaderboardList = bottomScene.ChildWithTag<CListElement>(15053, false);
            localLeaderboardList.renderElement.ClearGraphics();
            localLeaderboardList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            localLeaderboardList.SetHorizontalPadding(5);
            localLeaderboardList.SetHorizontalBorderPadding(localLeaderboardList.GetHorizontalPadding());
            localLeaderboardList.SetVerticalPadding(5);
            localLeaderboardList.SetVerticalBorderPadding(localLeaderboardList.GetVerticalPadding());
            localLeaderboardList.SetDelegate(this);
            localLeaderboardList.renderElement.SetIsVisible(false);
            // The list is loaded while still hidden. Its rows come from ListElementItemOrder and
            // ListElementItemAtIndex below, which read mEventInfo, so this relies on SetupScene
            // having fetched it already.
            localLeaderboardList.ReloadData(false, 500.0f, false, 0.3f);
            localLeaderboardList.renderElement.BringToFront();
            
            CListElement globalLeaderboardList = bottomScene.ChildWithTag<CListElement>(15171, false);
            globalLeaderboardList.renderElement.ClearGraphics();
            globalLeaderboardList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            globalLeaderboardList.SetHorizontalPadding(5);
            globalLeaderboardList.SetHorizontalBorderPadding(globalLeaderboardList.GetHorizontalPadding());
            globalLeaderboardList.SetVerticalPadding(5);
            globalLeaderboardList.SetVerticalBorderPadding(globalLeaderboardList.GetVerticalPadding());
            globalLeaderboardList.SetDelegate(this);
            globalLeaderboardList.renderElement.SetIsVisible(false);
            globalLeaderboardList.ReloadData(false, 500.0f, false, 0.3f);
            globalLeaderboardList.renderElement.BringToFront();
            
            // The player's own row is built last, inside the bottom scene that was just made
            // visible.
            SetupPlayerPanel();
        }
        
        /// <summary>
        /// Hides the logo, title and extra description while a tutorial step is shown. Each element
        /// is optional and is skipped if the schema lacks it.
        /// </summary>
        void HideCommunityEventInfo()
        {
            CRenderElement communityEventLogo = renderElement.ChildWithTag(14061, false);
            if( communityEventLogo != null )
            {
                communityEventLogo.SetIsVisible(false);
            }
            
            communityEventLogo = renderElement.ChildWithTag(16059, false);
            if( communityEventLogo != null )
            {
                communityEventLogo.SetIsVisible(false);
            }
            
            communityEventLogo = renderElement.ChildWithTag(16060, false);
            if( communityEventLogo != null )
            {
                communityEventLogo.SetIsVisible(false);
            }
        }
    
        /// <summary>
        /// The player's own row uses the same contributors schema as the list rows, so
        /// UpdateListElement can fill both kinds.
        /// </summary>
        void SetupPlayerPanel()
        {
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
            CRenderElement playerStatsBoard = bottomScene.ChildWithTag(14054, false);
            SCSchemaManager.Instance.LoadSceneSchemaForElement(playerStatsBoard, uiScene.renderScene, "main_ui/charity_contributors_block_swf", true);
            playerStatsBoard.SetIsVisible(true);
            playerStatsBoard.ClearGraphics();
            playerStatsBoard.SetColor(SCDefaults.SC_CLEAR_COLOR);
            
            // The player info is checked and updated before the row is filled, so the row shows
            // the latest values.
            mEventInfo.CheckAndUpdatePlayerInfo();
            
            UpdatePlayerPanel();
        }
        
        /// <summary>
        /// Refills the player's own row. UpdateListElement gives it the "me" text styles and the
        /// red flag, and shows its rank only while the player is eligible.
        /// </summary>
        void UpdatePlayerPanel()
        {
            CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
            CRenderElement playerStatsBoard = bottomScene.ChildWithTag(14054, false);
            
            UpdateListElement(playerStatsBoard, mPlayerInfo);
        }
        
        /// <summary>
        /// Undoes OnEnterTab for the tab being left. It hides that tab's panel and list, turns its
        /// tab switch off and sets its overlay back to graphic 0. Only SelectTab calls it, before
        /// the new tab is entered.
        /// </summary>
        void OnExitTab(int inTab)
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
            COnOffControl tabSwitch = null;
            CRenderElement overlay = null;
            
            switch(inTab)
            {
                case 15026:
                {
                    overlay = centerScene.ChildWithTag(14041, false);
                    
                    CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
                    leftScene.SetIsVisible(false);
                    
                    bottomScene.ChildWithTag(15053, false).SetIsVisible(false);
                }
                break;
                case 15027:
                {
                    overlay = centerScene.ChildWithTag(14042, false);
                    CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
                    rightScene.SetIsVisible(false);
                    
                    bottomScene.ChildWithTag(15171, false).SetIsVisible(false);
                    
                    CRenderElement lockedScene = centerScene.ChildWithTag(14240, false);
                    // The locked panel is visible only for players who were not eligible when the
                    // tab was entered, so it is paused and hidden only in that case.
                    if( lockedScene.IsVisible())
                    {
                        PauseLockedGlobalPanelSparkleAnimations();
                        lockedScene.SetIsVisible(false);                       
                    }
                }
                // This runs after the 15027 block, so leaving the global tab always clears the
                // split-flap animation and resets its state to None.
                RemoveContributionAnimation();
                break;
                default:
                break;
            }
            
            // The tab switch carries the same tag as the tab, so it is looked up by inTab. Tag 0
            // before the first selection normally finds nothing.
            tabSwitch = centerScene.ChildWithTag<COnOffControl>(inTab, false);
            if( tabSwitch != null )
            {
                tabSwitch.SetState(false);
            }
            
            if( overlay != null && overlay.GetGraphics().Count > 0 )
            {
                overlay.SetCurrentGraphicsIndex(0);
            }
        }
        
        /// <summary>
        /// Selecting the tab that is already current does nothing, so it neither refreshes nor
        /// resets the loader.
        /// </summary>
        void SelectTab(int inTab)
        {
            if( mSelectedTab != inTab )
            {
                // Switching tabs resets the loader's target and reload flag. The next update then
                // always sets a fresh target instead of comparing against a stale one.
                mNextProgress = 0;
                mReloadAnimation = false;
                OnExitTab(mSelectedTab);
                mSelectedTab = inTab;
                OnEnterTab(mSelectedTab);
            }
        }
        /// <summary>
        /// Shows the tab's panel, refreshes it and sets up its bottom panel, then turns the tab
        /// switch on and the overlay to graphic 1. An unknown tag only sets the switch.
        /// </summary>
        void OnEnterTab(int inTab)
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            COnOffControl tabSwitch = null;
            CRenderElement overlay = null;
            
            switch(inTab)
            {
                case 15026:
                {
                    overlay = centerScene.ChildWithTag(14041, false);

                    CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
                    leftScene.SetIsVisible(true);
                    
                    UpdatePersonalPanel();
                    
                    ShowBottomPanelForPersonalEvent();
                }
                break;
                case 15027:
                {
                    // Entering the global tab resets the refresh delta of the shared counter, as
                    // the dialog's show does.
                    SCCommunityEventManager.Instance().SetEventUISinkCountRefreshDelta(0.0f);
                    
                    overlay = centerScene.ChildWithTag(14042, false);
                    
                    // Eligibility is checked at the moment the tab is entered. A player who
                    // becomes eligible while the tab is open keeps the panel that was chosen here
                    // until the tab is entered again.
                    if(mEventInfo.IsPlayerEligibleForGlobalEvent())
                    {
                        CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
                        rightScene.SetIsVisible(true);
                    }
                    else
                    {
                        CRenderElement lockedScene = centerScene.ChildWithTag(14240, false);
                        lockedScene.SetIsVisible(true);
                        ResumeLockedGlobalPanelSparkleAnimations();
                    }
                    
                    UpdateGlobalPanel();
                    
                    ShowBottomPanelForGlobalEvent();
                }
                break;
                default:
                break;
            }
            
            tabSwitch = centerScene.ChildWithTag<COnOffControl>(inTab, false);
            if( tabSwitch != null )
            {
                tabSwitch.SetState(true);
            }
            
            // Graphic 1 needs at least two graphics, while OnExitTab's graphic 0 needs only one.
            if( overlay != null && overlay.GetGraphics().Count > 1 )
            {
                overlay.SetCurrentGraphicsIndex(1);
            }
        }
        
        /// <summary>
        /// Sets the counter's starting count from the player's stock and, when contributions after
        /// completion are allowed, sets its maximum again. It runs after each contribution, free
        /// grant and tutorial refresh, so the selection follows the changed stock.
        /// </summary>
        void SetCounterElementCount()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CCounterElement counterElement = leftScene.ChildWithTag<CCounterElement>(14166, false);
            
            int count = GetAvailableSinkItemInTheStore();
            
            if( SCGameVariablesConfigManager.Instance().CanContributeAfterCommunityEventCompletion() )
            {
                int maxAvailable = mEventConfig.GetMaxSinkCountAtATimeForLevel(mPlayerInfo.GetLevel());
                // The cap to the last goal applies only to a Completed or Claimed event and an
                // eligible player whose personal goals are not all done. Otherwise the per-level
                // maximum is set again unchanged.
                if( (mEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateCompleted || mEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed) )
                {
                    if( mEventInfo.IsPlayerEligibleForGlobalEvent() && !mEventInfo.HasPlayerCompletedPersonalGoals() )
                    {
                        SCCommunityEventConfig eventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(mEventInfo.GetId());
                        List<SCCommunityEventGoalConfig> goalConfigs = eventConfig.GetPersonalGoalConfigsForLevel(mPlayerInfo.GetLevel());
                        if( goalConfigs.Count > 0 )
                        {
                            // With post-completion contributions allowed and personal goals still
                            // open, the counter maximum is cut to exactly what remains to the last
                            // goal. For example, last goal 100, 92 donated and a per-tap max of 20
                            // gives a maximum of 8.
                            if( goalConfigs[goalConfigs.Count - 1].GetCount() <= mPlayerInfo.GetSinkCount() + maxAvailable )
                            {
                                // The cap applies only when the rest fits into one contribution.
                                // With 50 donated, the same last goal of 100 and a maximum of 20,
                                // 100 <= 70 is false and the maximum stays 20.
                                maxAvailable = goalConfigs[goalConfigs.Count - 1].GetCount() - mPlayerInfo.GetSinkCount();
                            }
                        }
                    }
                }
                // Without the post-completion setting, the maximum keeps the per-level value set
                // in SetupPersonalPanel.
                counterElement.SetMaxCount(maxAvailable);
            }

            // The counter starts at the player's stock but never below 1, matching the minimum set
            // in SetupPersonalPanel.
            counterElement.SetCount((count > 0) ? count : 1);
        }
        
        /// <summary>
        /// Returns how many of the sink item the player holds: cooked dishes for a recipe, stored
        /// ingredients for a farm item. It is 0 when absent or of another type.
        /// </summary>
        int GetAvailableSinkItemInTheStore()
        {
            int count = 0;
            SCGameEntity sinkItem = SCGameEntityManager.Instance.GetGameEntity((uint)mEventConfig.GetSinkItemId());
            if( sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
            {
                Dictionary<uint,uint> cookedRecipes = SCGameStateManager.Instance.GetCookedRecipes();
                if( cookedRecipes.ContainsKey(sinkItem.GetEntityID()) )
                {
                    // Stock counts are held unsigned and converted to int for the counter and
                    // comparisons.
                    count = (int)cookedRecipes[sinkItem.GetEntityID()];
                }
            }
            else if (sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                Dictionary<uint,uint> availableIngredients = SCGameStateManager.Instance.GetAvailableIngredients();
                if( availableIngredients.ContainsKey(sinkItem.GetEntityID()) )
                {
                    count = (int)availableIngredients[sinkItem.GetEntityID()];
                }
            }
            return count;
        }
        
        /// <summary>
        /// The dialog closes on its own only when contributions are closed and no personal goal
        /// reward is unclaimed. The claim condition must also pass, and none of the dialogs 15103,
        /// 15099 or 15101 may be open.
        /// </summary>
        bool ShouldCloseDialog()
        {
            // The claim condition holds when either CanClaimReward or CanClaimSuccessfulReward is
            // false. With both true, the dialog stays open so the reward can be claimed.
            return ((mEventInfo.CanContribute() == false) &&
                   ((mEventInfo.CanClaimReward() == false) || (mEventInfo.CanClaimSuccessfulReward() == false)) && 
                   (mEventInfo.HasPlayerUnclaimedPersonalGoalReward() == false) && 
                   (SCDialogManager.Instance.DoesDialogExists(15103) == false) &&
                   (SCDialogManager.Instance.DoesDialogExists(15099) == false) &&
                   (SCDialogManager.Instance.DoesDialogExists(15101) == false));
        }
        
        /// <summary>
        /// First step of the contribution animation chain. The large item icon bounces,
        /// ShowItemContributionMoveAnimation then flies a copy to the count row, and
        /// ShowItemContributionAnimationDidEnd bounces the count icon before
        /// ItemContributionBounceAnimEnded refreshes the panels.
        /// </summary>
        void ShowItemContributionAnimation()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CRenderElement itemIcon = null;
            
            SCGameEntity sinkItem = SCGameEntityManager.Instance.GetGameEntity((uint)mEventConfig.GetSinkItemId());
            if( sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
            {
                itemIcon = leftScene.ChildWithTag(14181, false);
            }
            else if (sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                itemIcon = leftScene.ChildWithTag(14114, false);
            }
            
            SCSchemaManager.Instance.LoadGuideAnimationForElement(itemIcon, "guide/attribute_pack_bounce", false, new AniamtionHandler(ShowItemContributionMoveAnimation));
        }
        
        /// <summary>
        /// Builds a copy of the item icon over the real one and flies it, shrinking, onto the
        /// count-row icon along a curve.
        /// </summary>
        void ShowItemContributionMoveAnimation(CAnimation animation)
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CRenderElement counterIcon = leftScene.ChildWithTag(14035, false);
            CRenderElement itemIcon = null;
            
            SCGameEntity sinkItem = SCGameEntityManager.Instance.GetGameEntity((uint)mEventConfig.GetSinkItemId());
            if( sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
            {
                itemIcon = leftScene.ChildWithTag(14181, false);
            }
            else if (sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                itemIcon = leftScene.ChildWithTag(14114, false);
            }

            // The touch rect is converted to UI coordinates, so the copy, which is added to the
            // dialog root, starts exactly over the icon.
            CRect itemFrame = SCUserInterfaceManager.Instance().GetUIRect(itemIcon.GetTouchRect());
            
            // A cloned element flies to the counter while the real icon stays in place. The clone
            // is removed in ShowItemContributionAnimationDidEnd.
            CRenderElement clonedItem = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            clonedItem.SetFrame(itemFrame, false);
            SCGameObjectManager.Instance.FillItemForElement(clonedItem, sinkItem.GetEntityType(), (int)sinkItem.GetEntityID(), true, true);
            // The copy takes the dialog's sorting layer with order 3, above the counter and icons
            // at 2 and below the reward panels at 4.
            clonedItem.UpdateSortingLayer(renderElement.SortingLayer, true);
            clonedItem.UpdateSortingOrder(3, true);
            clonedItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
            clonedItem.SetIsVisible(true);
            
            // Added to the dialog root rather than the left scene, so the copy is positioned in
            // the same UI coordinates as the two rects.
            renderElement.AddChild(clonedItem, false);
            clonedItem.Release();
            
            CRect targetFrame = SCUserInterfaceManager.Instance().GetUIRect(counterIcon.GetTouchRect());
            // Half the size difference is subtracted so the shrinking copy ends centred on the
            // counter icon. For example, an 80-wide item and a 40-wide icon shift the target left
            // by 20.
            float widthDiff = (itemFrame.size.width - targetFrame.size.width)/2.0f;
            float heightDiff = (itemFrame.size.height - targetFrame.size.height)/2.0f;
            
            targetFrame.origin = CGeometry.CPointMake(targetFrame.origin.x - widthDiff, targetFrame.origin.y - heightDiff);
            
            float duration = 1.0f;
            
            CScaleAnimation scaleAnim = new CScaleAnimation();
            // The copy shrinks to 35% while it flies. Both animations share one duration, so they
            // end together.
            scaleAnim.Init(duration, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(0.35f, 0.35f));
            clonedItem.AddAnimation(scaleAnim);
            scaleAnim.Release();
            
            CBezierCurveMoveAnimation moveAnim = new CBezierCurveMoveAnimation();
            moveAnim.Init(duration, targetFrame.origin);
            moveAnim.SetEase(new CEaseQuadIn());
            // Only the move reports its end. The scale shares its duration, so both have finished
            // when the copy is removed.
            moveAnim.SetAnimationDidEndSelector(new AniamtionHandler(ShowItemContributionAnimationDidEnd));
            clonedItem.AddAnimation(moveAnim);
            moveAnim.Release();
        }

        /// <summary>
        /// Opens the reward dialog for the first goal that is reached but not yet collected, and
        /// only while the personal tab is selected.
        /// </summary>
        void CheckAndShowPersonalGoalRewardDialogs()
        {
            if( mSelectedTab == 15026 )
            {
                CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
                CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
                for( int iter = 0; iter < mGoalConfigs.Count; ++iter )
                {
                    SCCommunityEventGoalConfig goalConfig = mGoalConfigs[iter];
                    // Goals are checked in order and at most one reward dialog is shown per call.
                    // Marking the reward as collected before the dialog opens keeps the next call
                    // from picking the same goal. PersonalGoalRewardCollectionDidFinish calls
                    // again for the next one.
                    if( mPlayerInfo.GetSinkCount() >= goalConfig.GetCount() && (mEventInfo.HasCollectedReward(goalConfig.GetId()) == false) )
                    {
                        mEventInfo.SetCollectedReward(goalConfig.GetId(), true);
                        // Reward panel 0 shows the eligibility step, so goal iter sits on panel
                        // iter + 1.
                        CRenderElement rewardPanel = leftScene.ChildWithTag(mRewardPanelTags[iter + 1], false);
                        // The position starts from the reward panel of that goal, converted to UI
                        // coordinates.
                        CPoint position = SCUserInterfaceManager.Instance().GetUIRect(rewardPanel.GetTouchRect()).origin;
                        // The panel origin is shifted by how much the dialog frame differs from
                        // the screen size. The reward dialog then grows from the panel's on-screen
                        // position.
                        position.x -= (renderElement.GetFrame().size.width - SCUserInterfaceManager.Instance().GetUIScreenSize().width);
                        position.y -= (renderElement.GetFrame().size.height - SCUserInterfaceManager.Instance().GetUIScreenSize().height);
                        List<KeyValuePair<int, int>> rewardItems = new List<KeyValuePair<int, int>>();
                        rewardItems.Add(new KeyValuePair<int, int>(goalConfig.GetRewardItemId(), goalConfig.GetRewardItemCount()));
                        // The dialog gets tag 15103, one of the tags ShouldCloseDialog checks, so
                        // the automatic close waits while the dialog is open. The near-zero start
                        // scale makes it grow out of the panel position.
                        SCEntityCollectionDialog dialog = SCDialogManager.Instance.ShowEntityCollectionDialog(rewardItems, null, 15103, 90, position);
                        dialog.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.001f, 0.001f));
                        // Collecting the reward calls PersonalGoalRewardCollectionDidFinish, which
                        // refreshes the panels and calls this method again for the next goal.
                        dialog.SetCollectionDidFinishSelector(new CSelectorWithParam(PersonalGoalRewardCollectionDidFinish));
                        
                        // The analytics event is sent as the dialog opens, not when the reward is
                        // collected.
                        SendGoalRewardEvent(goalConfig);
                        
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the split-flap phase from the shared counts. Begin runs while the displayed count
        /// lags the real count. Wait runs while contributions are still open. End runs after that.
        /// A phase is entered only when it is not already current.
        /// </summary>
        void CheckAndShowContributionAnimation()
        {
            SCCommunityEventInfo eventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
            // The counts are read from the manager's current event info. For example, a UI count
            // of 900 against a real count of 1,000 selects Begin.
            if( eventInfo.GetUISinkCount() < eventInfo.GetSinkCount() )
            {
                if( mContributionAnimationState != SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateBegin )
                {
                    CheckAndShowBeginContributionAnimation();
                }
            }
            else if( mEventInfo.CanContribute() )
            {
                if( mContributionAnimationState != SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateWait )
                {
                    CheckAndShowWaitContributionAnimation();
                }
            }
            else
            {
                if( mContributionAnimationState != SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateEnd )
                {
                    CheckAndShowEndContributionAnimation();
                }
            }
        }
        
        /// <summary>
        /// Stops every split-flap clip and resets the phase to None. OnExitTab calls it, so the
        /// next visit to the global tab starts a new chain.
        /// </summary>
        void RemoveContributionAnimation()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            CRenderElement splitFlap = rightScene.ChildWithTag(14101, false);
            
            splitFlap.RemoveAllAnimations();
            mContributionAnimationState = SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateNone;
        }
        
        /// <summary>
        /// Starts the Begin chain. The start clip plays first, then the begin clip, then the
        /// looping loop clip, each loaded by the previous clip's end callback while the phase is
        /// Begin.
        /// </summary>
        void CheckAndShowBeginContributionAnimation()
        {
            // The state is set before any animation is loaded. The end callbacks read it to choose
            // the next clip.
            mContributionAnimationState = SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateBegin;
            
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            CRenderElement splitFlap = rightScene.ChildWithTag(14101, false);
            splitFlap.RemoveAllAnimations();
            
            if( mContributionAnimationState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateWait )
            {
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_begin_anim", "assets/images/ui_graphics/charity_scene", false, new AniamtionSelector(BeginContributionAnimationEnded));
            }
            else 
            {
                // The start clip's end callback, StartContributionAnimationEnded, loads the begin
                // clip while the phase is Begin.
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_start_anim", "assets/images/ui_graphics/charity_scene", false, new AniamtionSelector(StartContributionAnimationEnded));
            }
        }

        /// <summary>
        /// Enters Wait. Coming from Begin, the running clip is allowed to finish and chains through
        /// the end clip and the start clip into the looping wait clip. From any other phase, the
        /// current clips are removed and the start clip leads straight into the wait clip.
        /// </summary>
        void CheckAndShowWaitContributionAnimation()
        {
            SCCommunityEventContributionAnimationState lastState = mContributionAnimationState;
            mContributionAnimationState = SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateWait;
            
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            CRenderElement splitFlap = rightScene.ChildWithTag(14101, false);

            // Coming from Begin, the looping clip is not cut off. Looping is turned off so that it
            // finishes its pass and then chains into the end clip.
            if( lastState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateBegin )
            {
                List<CAnimation> animations = splitFlap.Animations();
                for( int iter = 0; iter < animations.Count; ++iter )
                {
                    CSegmentedAnimation animation = animations[iter] as CSegmentedAnimation;
                    if( animation != null )
                    {
                        animation.SetLoop(false);
                        animation.SetAnimationDidEndSelector(new AniamtionHandler(LoopContributionAnimationEnded));
                        break;
                    }
                }

                // The end selector is set on the container as well, so the chain continues
                // whichever of the two reports the end.
                if( splitFlap.m_Container != null )
                {
                    splitFlap.m_Container.AnimationDidEndSelector = new AniamtionSelector(LoopContributionAnimationEnded);
                }
            }
            else
            {
                splitFlap.RemoveAllAnimations();
                
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_start_anim", "assets/images/ui_graphics/charity_scene", false, new AniamtionSelector(StartContributionAnimationEnded));
            }
        }

        /// <summary>
        /// Enters End. From Begin or Wait, the first segmented clip stops looping and its end leads
        /// to the end clip and then the looping stop clip. From any other phase, the looping stop
        /// clip is loaded at once.
        /// </summary>
        void CheckAndShowEndContributionAnimation()
        {
            SCCommunityEventContributionAnimationState lastState = mContributionAnimationState;
            mContributionAnimationState = SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateEnd;
            
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            CRenderElement splitFlap = rightScene.ChildWithTag(14101, false);

            // From Begin or Wait the current clip is allowed to finish and chain into the end
            // clip. From any other state the stop clip is loaded at once.
            if( lastState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateBegin || lastState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateWait)
            {    
                List<CAnimation> animations = splitFlap.Animations();
                for( int iter = 0; iter < animations.Count; ++iter )
                {
                    CSegmentedAnimation animation = animations[iter] as CSegmentedAnimation;
                    if( animation != null )
                    {
                        animation.SetLoop(false);
                        animation.SetAnimationDidEndSelector(new AniamtionHandler(LoopContributionAnimationEnded));
                        break;
                    }
                }
            }
            else
            {
                splitFlap.RemoveAllAnimations();
                // The stop clip loops and has no end callback. It is the resting state after
                // contributions close.
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_stop_anim", "assets/images/ui_graphics/charity_scene", true, null);
            }
        }
        
        /// <summary>
        /// Chain after the start clip: Begin or End goes to the begin clip, and Wait goes to the
        /// looping wait clip.
        /// </summary>
        void StartContributionAnimationEnded(System.Object inAnimObj)
        {
            // The callback receives the animated child, so its parent is taken to reach the
            // split-flap element whose animations are replaced.
            CRenderElement splitFlap = ((CRenderElement)inAnimObj).GetParentElement();
            splitFlap.RemoveAllAnimations();
            
            if( mContributionAnimationState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateBegin ||
               mContributionAnimationState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateEnd )
            {
                // If End was entered while the start clip played, the chain still goes through the
                // begin clip, whose callback then loads the end clip.
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_begin_anim", "assets/images/ui_graphics/charity_scene", false, new AniamtionSelector(BeginContributionAnimationEnded));
            }
            else if( mContributionAnimationState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateWait )
            {
                // The wait clip loops with no end callback, so it plays until another phase change
                // turns its looping off.
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_wait_anim", "assets/images/ui_graphics/charity_scene", true, null);
            }
            
        }
        
        /// <summary>
        /// Chain after the begin clip: Begin loops the loop clip, and End plays the end clip.
        /// </summary>
        void BeginContributionAnimationEnded(System.Object inAnimObj)
        {
            CRenderElement splitFlap = ((CRenderElement)inAnimObj).GetParentElement();
            splitFlap.RemoveAllAnimations();
            
            if( mContributionAnimationState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateBegin )
            {
                // The loop clip loops with no callback. It only ends when Wait or End turns its
                // looping off and sets a new end selector.
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_loop_anim", "assets/images/ui_graphics/charity_scene", true, null);
            }
            else if( mContributionAnimationState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateEnd )
            {
                // End reached during the begin clip leads straight to the end clip, whose callback
                // loads the stop clip.
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_end_anim", "assets/images/ui_graphics/charity_scene", false, new AniamtionSelector(EndContributionAnimationEnded));
            }
        }
        
        /// <summary>
        /// Serves as the end callback of a looping clip whose looping has been turned off. It
        /// always loads the end clip, whatever the phase, and EndContributionAnimationEnded then
        /// picks the next clip by phase.
        /// </summary>
        void LoopContributionAnimationEnded(System.Object inAnimObj)
        {
            CRenderElement splitFlap = ((CRenderElement)inAnimObj).GetParentElement();
            splitFlap.RemoveAllAnimations();
            
            CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_end_anim", "assets/images/ui_graphics/charity_scene", false, new AniamtionSelector(EndContributionAnimationEnded));
        }
        
        /// <summary>
        /// Chain after the end clip: Wait restarts from the start clip, and End settles on the
        /// looping stop clip.
        /// </summary>
        void EndContributionAnimationEnded(System.Object inAnimObj)
        {
            CRenderElement splitFlap = ((CRenderElement)inAnimObj).GetParentElement();
            splitFlap.RemoveAllAnimations();
            
            if( mContributionAnimationState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateWait )
            {
                // In Wait the chain goes back to the start clip, whose callback then loads the
                // looping wait clip.
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_start_anim", "assets/images/ui_graphics/charity_scene", false, new AniamtionSelector(StartContributionAnimationEnded));
            }
            else if( mContributionAnimationState == SCCommunityEventContributionAnimationState.SCCommunityEventContributionAnimationStateEnd )
            {
                CAnimatorHelper animHelper = SCAnimationManager.Instance.LoadCommunityContributionAnimation(splitFlap, mEventConfig.GetSinkItemId(), "ui/charity_contribution_stop_anim", "assets/images/ui_graphics/charity_scene", true, null);
            }
        }
        
        /// <summary>
        /// Scales the container when there is one, because that is the node carrying the visuals.
        /// It does nothing while any animation is running, so repeated refreshes do not stack pops.
        /// </summary>
        void ScaleElement(CRenderElement inEle)
        {
            // The pop is applied to the container when there is one, otherwise to the element
            // itself.
            CRenderElement scaleEle = inEle;
            if( inEle.m_Container != null )
            {
                scaleEle = inEle.m_Container; 
            }
            
            if( scaleEle.Animations().Count == 0 )
            {
                // The scale is reset to 1 first, so the pop always starts from a known size even
                // if an earlier scale was left behind.
                scaleEle.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
                // Pops from 1.8x down to 1x over 0.85 s with a bounce-out ease.
                CScaleAnimation scaleAnim = new CScaleAnimation().Init(0.85f, CGeometry.CPointMake(1.8f, 1.8f), CGeometry.CPointMake(1.0f, 1.0f));
                CEaseBase anim = new CEaseBounceOut();
                scaleAnim.SetEase(anim);
                scaleEle.AddAnimation(scaleAnim);
                scaleAnim.Release();
            }
        }
        
        /// <summary>
        /// Last step of the flight. It removes the copy, bounces the count icon and updates the
        /// count text. A null argument skips all of it.
        /// </summary>
        void ShowItemContributionAnimationDidEnd(System.Object inObject)
        {
            if( inObject != null )
            {
                CRenderElement clonedEle = ((CAnimation)inObject).GetAnimationReceiver();
                clonedEle.RemoveFromParent();
                
                
                CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
                CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
                CRenderElement counterIcon = leftScene.ChildWithTag(14035, false);
                // The end of this bounce runs ItemContributionBounceAnimEnded, which does the full
                // refresh after a contribution.
                SCSchemaManager.Instance.LoadGuideAnimationForElement(counterIcon, "guide/attribute_pack_bounce", false, new AniamtionHandler(ItemContributionBounceAnimEnded));
                
                // The count text is updated only when the flying item lands, so the number changes
                // with the animation.
                UpdatePersonalPanelSinkCountText();
            }
        }

        /// <summary>
        /// Ends the contribution chain. The usual refresh runs in order: the counter from the new
        /// stock, the personal panel, the player row, both lists, and then any newly reached goal
        /// reward dialog.
        /// </summary>
        public void ItemContributionBounceAnimEnded(System.Object inObject)
        {
            if( mEventInfo.IsPlayerEligibleForGlobalEvent() )
            {
                // Tutorial step 325 is still pending on the first eligible contribution. It is
                // shown after 1 s and the personal-goal analytics are sent. The usual refresh is
                // left to the tutorial flow.
                if( SCTutorialManager.Instance().IsTutorialStepCompleted(325) == false )
                {
                    CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventPersonalGoalCompleteTutorial), SCUserInterfaceManager.Instance().GetUserInterfaceScene(), 1.0f);
                    SCEventManager.Instance.SendCommunityEventPersonalGoal(mEventInfo.GetId(), mPlayerInfo.GetSinkCount());
                    SCEventManager.Instance.SetCommunityEventEligibleForGlobalEventCustomDimension();
                }
                else
                {
                    SetCounterElementCount();
                    UpdatePersonalPanel();
                    UpdatePlayerPanel();
                    UpdateAllList();
                    CheckAndShowPersonalGoalRewardDialogs();
                }
            }
            else
            {
                SetCounterElementCount();
                UpdatePersonalPanel();
                UpdatePlayerPanel();
                UpdateAllList();
                CheckAndShowPersonalGoalRewardDialogs();
            }
                
            // User state is saved after every contribution, whichever path ran.
            SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
        }
        
        public virtual void HandleTouchEndEvent(CControlElement inTarget)
        {
            CRenderElement renderEle =  inTarget.renderElement;
            
            // The tutorial handler sees every tap first by tag. A tap it reports as handled is not
            // processed here at all.
            bool eventHandled = SCTutorialManager.Instance().GetTutorialHandler().CommunityEventDialogHandleButtonTappedCallback(renderEle.GetTag());
            
            if( !eventHandled)
            {
                switch( renderEle.GetTag() )
                {
                    // The close button goes through CloseDialog, which syncs pending contributions
                    // before closing.
                    case 15058:
                        CloseDialog();
                        break;
                    // Both tab buttons start a server sync when one is pending and none is
                    // running, then switch tabs. Tapping the current tab syncs but does not
                    // reselect it.
                    case 15026:
                        // A tab switch starts a server sync when one is pending and none is
                        // already running.
                        if( mEventInfo.NeedsToSyncServer() && !SCCommunityEventManager.Instance().IsSyncingEventInfoToTheServer() )
                        {
                            SCCommunityEventManager.Instance().SyncEventInfoToServer();
                        }
                        SelectTab(renderEle.GetTag());
                        break;
                    case 15027:
                        if( mEventInfo.NeedsToSyncServer() && !SCCommunityEventManager.Instance().IsSyncingEventInfoToTheServer() )
                        {
                            SCCommunityEventManager.Instance().SyncEventInfoToServer();
                        }
                        SelectTab(renderEle.GetTag());
                        break;
                    // SinkItems(false) checks the stock and opens the instant-purchase dialog when
                    // it falls short.
                    case 15043:
                        SinkItems(false);
                        break;
                    // Goal reward panels take taps but do nothing.
                    case 15106:
                    case 15107:
                    case 15108:
                        break;
                    // The claim button behaves by event state. In the Claimed state it requests
                    // the reward, in the Completed state it opens the buffer-duration dialog, and
                    // in any other state it shows the flying hint text.
                    case 15246:
                        if( mEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed )
                        {
                            // RewardCollectionDidFinish runs once the reward has been given.
                            SCCommunityEventManager.Instance().CheckAndRewardPlayer(new CSelectorWithParam(RewardCollectionDidFinish));
                            // The claim button is deactivated right after requesting the reward so
                            // a second tap cannot request it again.
                            inTarget.SetIsActive(false);
                        }
                        else if( mEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateCompleted )
                        {
                            // While the event is Completed but not yet Claimed, the claim button
                            // opens the buffer-duration dialog. In earlier states it shows the
                            // flying hint text.
                            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventBufferDurationDialog();
                        }
                        else
                        {
                            ShowFlyingTextForClaimButton();
                        }
                        break;
                    case 15053:
                    case 15171:
                        // The tapped row is found from the list's current index and then its flag
                        // element.
                        CPoint currentIndex = renderEle.gameObject.GetComponent<CListElement>().GetCurrentIndex();
                        // A negative index means no list row is under the touch.
                        if( currentIndex.x >= 0 && currentIndex.y >= 0 )
                        {
                            CRenderElement itemEle = renderEle.gameObject.GetComponent<CListElement>().GetObjectAtIndex((int)currentIndex.x, (int)currentIndex.y);
                            if( itemEle != null )
                            {
                                // The flag element tagged 15014 carries the player info that
                                // UpdateListElement stored on it.
                                CRenderElement txtEle = itemEle.ChildWithTag(15014);
                                if( txtEle != null )
                                {
                                    SCPlayerInfo playerInfo = (SCPlayerInfo)txtEle.GetInfo();
                                    // Tapping your own row does nothing. Other rows open that
                                    // player's restaurant, if the player has a game ID.
                                    if( playerInfo != null && playerInfo.GetGameID() != mPlayerInfo.GetGameID() )
                                    {
                                        // The element tagged 16018 in the row holds the text
                                        // LoadInfo wrote, which is taken as the restaurant name.
                                        CTextImageElement restName = txtEle.GetParentElement().ChildWithTag<CTextImageElement>(16018, true);
                                        string restaurantName = string.Empty;
                                        if( restName != null )
                                        {
                                            restaurantName = restName.GetText();
                                        }
                                        
                                        // The name shown in the row is preferred. The player
                                        // info's restaurant name is used only when the row text is
                                        // empty.
                                        if( restaurantName.Length == 0 )
                                        {
                                            restaurantName = playerInfo.GetRestaurantName();
                                        }

                                        if( playerInfo.GetGameID().Length > 0 )
                                        {
                                            SCUserStateManager.Instance.SetFriendName(restaurantName);
                                            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                                            uiScene.ShowFriendRestaurantWithID(playerInfo.GetGameID());
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // A tap on the flag element itself takes the same path as a tap on a list row.
                    case 15014:
                        SCPlayerInfo playerInfo2 = (SCPlayerInfo)renderEle.GetInfo();
                        if( playerInfo2 != null && playerInfo2.GetGameID() != mPlayerInfo.GetGameID() )
                        {
                            CTextImageElement restName = renderEle.GetParentElement().ChildWithTag<CTextImageElement>(16018, true);
                            string restaurantName = string.Empty;
                            if( restName != null )
                            {
                                restaurantName = restName.GetText();
                            }
                            
                            if( restaurantName.Length == 0 )
                            {
                                restaurantName = playerInfo2.GetRestaurantName();
                            }

                            if( playerInfo2.GetGameID().Length > 0 )
                            {
                                SCUserStateManager.Instance.SetFriendName(restaurantName);
                                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                                uiScene.ShowFriendRestaurantWithID(playerInfo2.GetGameID());
                            }
                        }
                        break;
                    default:
                    // Any other tag falls through to the dialog scene's own handling.
                    dialogScene.HandleTouchEndEvent(inTarget);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Closes only once. The close button's active state is the guard: it is turned off first,
        /// so UpdateScene, the event callbacks and a second tap find it inactive and do not close
        /// again.
        /// </summary>
        public void CloseDialog()
        {
            CControlElement closeBtn = renderElement.ChildWithTag<CControlElement>(15058, false);
            if( closeBtn != null && closeBtn.GetIsActive() )
            {
                closeBtn.SetIsActive(false);
                // Any open instant-purchase dialog is closed with this one, so it cannot call back
                // into a closed dialog.
                SCInstantDialog instantDialog = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCInstantDialog>((int)UserInterfaceSceneTags.eInstantDialog, false);
                if( instantDialog != null )
                {
                    instantDialog.dialogScene.CloseDialog();
                }
                
                // Pending contributions are synced on close, even if a sync is already running.
                if( mEventInfo.NeedsToSyncServer() )
                {
                    SCCommunityEventManager.Instance().SyncEventInfoToServer();
                }
                
                dialogScene.CloseDialog();
            }
        }
        
        /// <summary>
        /// Per-tick update. The base scene updates first, then the selected tab's countdown, and on
        /// the global tab the split-flap phase and the digit counter. After contributions close, it
        /// refreshes the panels once and tries the automatic close.
        /// </summary>
        public void UpdateScene(System.Object inVal)
        {
            dialogScene.UpdateScene(inVal);
            
            switch( mSelectedTab )
            {
                case 15026:
                UpdatePersonalPanelTimeText();
                break;
                case 15027:
                UpdateGlobalPanelTimeText();
                CheckAndShowContributionAnimation();
                
                if( mGlobalSinkCount != mEventInfo.GetUISinkCount() )
                {
                    UpdateGlobalPanelCounterProgress();
                }
                break;
                default:
                break;
            }
            
            // Once contributions close, the still-active sink button marks that the panels have
            // not yet been refreshed for that state. UpdatePersonalRewardPanel deactivates it, so
            // the refresh runs once.
            if( !mEventInfo.CanContribute())
            {
                CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
                CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            
                CControlElement sinkBtn = leftScene.ChildWithTag<CControlElement>(15043, false);
                if( sinkBtn.GetIsActive() )
                {
                    UpdatePersonalPanel();
                    UpdateGlobalPanel();
                }
                
                CControlElement closeBtn = renderElement.ChildWithTag<CControlElement>(15058, false);
                // An inactive close button means closing is already under way. This check keeps
                // the auto-close from firing a second time.
                if(closeBtn != null && closeBtn.GetIsActive() && ShouldCloseDialog())
                {
                    // Before the automatic close, the manager is asked to reward the player, with
                    // no completion callback.
                    SCCommunityEventManager.Instance().CheckAndRewardPlayer(null);
                    CloseDialog();
                }
            }
        }

        public void DialogShowComplete(System.Object inObject)
        {
            // The UI count's refresh delta is reset when the show finishes, just as when the
            // global tab is entered.
            SCCommunityEventManager.Instance().SetEventUISinkCountRefreshDelta(0.0f);
            
            UpdateLockedGlobalPanelSparkleAnimation(null);
            
            // The first time the dialog is shown, tutorial step 324 runs with the bottom panel and
            // event info hidden.
            if( SCTutorialManager.Instance().IsTutorialStepCompleted(324) == false )
            {
                SCTutorialManager.Instance().ShowTutorialStep(324u);
                CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
                bottomScene.SetIsVisible(false);
                
                HideCommunityEventInfo();
            }
        }
            
        /// <summary>
        /// Both leaderboards are one column with one row per player. An empty list gives 0 rows.
        /// </summary>
        public CPoint ListElementItemOrder(CListElement inListElement)
        {
            // Any other list gets a zero order, meaning no rows.
            CPoint order = CGeometry.CPointZero;
            switch( inListElement.renderElement.GetTag() )
            {
                case 15053:
                List<SCCommunityPlayerInfo> friendPlayers = mEventInfo.GetFriendPlayerInfos();
                order = CGeometry.CPointMake(1.0f, friendPlayers.Count);
                break;
                case 15171:
                List<SCCommunityPlayerInfo> leaderboardPlayers = mEventInfo.GetLeaderboardPlayerInfos();
                order = CGeometry.CPointMake(1.0f, leaderboardPlayers.Count);
                break;
                default:
                break;
            }
            return order;
        }

        /// <summary>
        /// Only the row index inY selects the player. inX is not used, since both lists have a
        /// single column.
        /// </summary>
        public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
        {
            CRenderElement ele = null;
            switch( inListElement.renderElement.GetTag() )
            {
                case 15053:
                ele = GetLocalLeaderboardElementAtIndex(inX, inY);
                break;
                case 15171:
                ele = GetGlobalLeaderboardElementAtIndex(inX, inY);
                break;
                default:
                break;
            }
            return ele;
        }

        /// <summary>
        /// Rows are sized to the contributors schema, the same schema each row is built from. Any
        /// other list gets a zero size.
        /// </summary>
        public CSize ListElementItemSize(CListElement inListElement)
        {
            CSize size = CGeometry.CSizeZero;
            switch( inListElement.renderElement.GetTag() )
            {
                case 15053:
                case 15171:
                size = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/charity_contributors_block_swf");
                break;
                default:
                break;
            }
            
            return size;
        }
        
        /// <summary>
        /// Returns the premium cash that stands in for inRequiredCount missing units of the item.
        /// Recipes and farm items are priced differently. Any other entity type returns 0.
        /// </summary>
        int GetBypassCashCount(int inItemId, int inRequiredCount)
        {
            int totalCash = 0;
            SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inItemId);
            // The recipe cost has three parts: the goodies for every ingredient, the cook time of
            // any sub-recipe ingredient, and the cook time of the recipe itself. Nesting is
            // followed one level only. A sub-recipe's own ingredients are priced by goodies, not
            // expanded further.
            if( gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
            {
                if(gameEntity != null && inRequiredCount > 0)
                {
                    List<SCAssociatedItemInfo> associatedItems = gameEntity.GetAssociatedItems();
                    
                    int totalGoodies = 0;
                    int totalBypassCash = 0;
                    int tempCash = 0;
                    // For example, 4 missing dishes of a recipe that needs 2 of a farm item worth
                    // 5 goodies and 1 sub-recipe whose ingredients total 6 goodies: the farm item
                    // adds 8 * 5 = 40 and the sub-recipe 4 * 6 = 24. The 64 goodies are converted
                    // once, plus the cash for 4 sub-recipe cook times and 4 cook times of the
                    // recipe.
                    for(int iter = 0; iter < associatedItems.Count; ++iter)
                    {
                        SCGameEntity assocEntity = SCGameEntityManager.Instance.GetGameEntity((uint)associatedItems[iter].mItemID);
                        // This is the per-unit ingredient count scaled by the shortfall. For
                        // example, 3 of this ingredient per dish with 4 dishes missing needs 12.
                        int requiredAssocCount = associatedItems[iter].mCount * inRequiredCount;
                        if( assocEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
                        {
                            int subAssocGoodies = 0;
                            SCGameEntity subAssocEntity = SCGameEntityManager.Instance.GetGameEntity((uint)associatedItems[iter].mItemID);
                            List<SCAssociatedItemInfo> subAssociatedItems = subAssocEntity.GetAssociatedItems();
                            for( int subIter = 0; subIter < subAssociatedItems.Count; ++subIter )
                            {
                                SCGameEntity subSubAssocEntity = SCGameEntityManager.Instance.GetGameEntity((uint)subAssociatedItems[subIter].mItemID);
                                subAssocGoodies += subSubAssocEntity.GetGoodiesRequired() * subAssociatedItems[subIter].mCount;
                            }
                            // The sub-recipe's goodies are per single unit of it, so they are
                            // multiplied by how many of that ingredient are required.
                            totalGoodies += subAssocGoodies * requiredAssocCount;
                            // The sub-recipe's cook time is priced once for all requiredAssocCount
                            // units together and added straight to the cash total.
                            tempCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(subAssocEntity.GetBuildTime() * requiredAssocCount), SCTimeLinearType.eSCPurposeRecipeCook);
                            totalBypassCash += tempCash;
                        }
                        else
                        {
                            totalGoodies += assocEntity.GetGoodiesRequired() * requiredAssocCount;
                        }
                    }
                    
                    // All goodies are turned into cash in one call on the summed total, not one
                    // call per ingredient.
                    totalBypassCash += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)totalGoodies);                    
                    
                    // The recipe's own cook time is priced for all missing units together.
                    tempCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(gameEntity.GetBuildTime() * inRequiredCount), SCTimeLinearType.eSCPurposeRecipeCook);
                    
                    totalBypassCash += tempCash;
                    
                    totalCash +=totalBypassCash;
                }
            }
            else if( gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
            {
                // Farm items carry no build time here, so their cost is goodies only.
                int goodiesRequired = 0; 
                // For example, 3 missing farm items at 5 goodies each cost the cash equivalent of
                // 15 goodies.
                goodiesRequired += gameEntity.GetGoodiesRequired() * inRequiredCount;
                totalCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)goodiesRequired );
            }
            return totalCash;
        }
        
        /// <summary>
        /// Contributes the counter's selection. With enough stock, or when isInstant is set, it
        /// consumes the items, raises the personal count, raises the shared count when eligible,
        /// sends analytics, marks the sync, starts the animation chain and moves the loader.
        /// Without enough stock it prices the shortfall and opens the instant dialog.
        /// </summary>
        void SinkItems(bool isInstant)
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CCounterElement counterElement = leftScene.ChildWithTag<CCounterElement>(14166, false);
            int sinkCount = counterElement.GetCount();
            
            // A selection of 0 or less does nothing.
            if( sinkCount > 0 )
            {
                SCGameEntity sinkItem = SCGameEntityManager.Instance.GetGameEntity((uint)mEventConfig.GetSinkItemId());
                int count = GetAvailableSinkItemInTheStore();
                
                // isInstant skips the stock check, because the instant-dialog path has already
                // charged for the missing units.
                if( count >= sinkCount || isInstant)
                {
                    if( sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
                    {
                        // Recipes take cooked dishes and farm items take stored ingredients, the
                        // same stock that GetAvailableSinkItemInTheStore reads.
                        SCGameStateManager.Instance.UseRecipe(sinkItem.GetEntityID(), sinkCount);
                    }
                    else if( sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
                    {
                        SCGameStateManager.Instance.UseIngredient(sinkItem.GetEntityID(), sinkCount);
                    }
                    
                    // Eligibility is captured before the personal count is raised, because this
                    // contribution may be the one that crosses the eligibility threshold.
                    bool wasPlayerEligibleForGlobalEvent = mEventInfo.IsPlayerEligibleForGlobalEvent();
                    
                    // For example, with eligibility at 10, 8 already given and 5 more now, the
                    // player was not eligible and is at 13, so the shared count gains all 13
                    // below.
                    mPlayerInfo.SetSinkCount(mPlayerInfo.GetSinkCount() + sinkCount);
                    if( mEventInfo.IsPlayerEligibleForGlobalEvent() )
                    {
                        if( wasPlayerEligibleForGlobalEvent )
                        {
                            if( mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateCompleted && mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed )
                            {
                                // After the event is Completed or Claimed, contributions still
                                // raise the personal count but no longer raise the shared count.
                                mEventInfo.SetSinkCount(mEventInfo.GetSinkCount() + sinkCount);
                            }
                        }
                        else
                        {
                            // On the contribution that first makes the player eligible, the whole
                            // personal total is added to the shared count. Donations made before
                            // eligibility only reached the shared count at this moment.
                            mEventInfo.SetSinkCount(mEventInfo.GetSinkCount() + mPlayerInfo.GetSinkCount());
                        }
                        // Ranks are recomputed after the shared count changes. The analytics event
                        // records this contribution's count, not the personal total.
                        mEventInfo.UpdateRanks();
                        SCEventManager.Instance.SendCommunityEventGlobalContribution(mEventInfo.GetId(), sinkCount);
                    }
                    else 
                    {
                        // Before eligibility, only the personal analytics are sent, and the shared
                        // count is left as it is.
                        SCEventManager.Instance.SetCommunityEventContributedFirstItemCustomDimension();
                        SCEventManager.Instance.SendCommunityEventPersonalContribution(mEventInfo.GetId(), sinkCount);
                    }
                    
                    // Only contributions made before completion mark the event info for a server
                    // sync.
                    if( mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateCompleted && mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed )
                    {
                        mEventInfo.SetNeedsToSyncServer(true);
                    }
                    
                    // When game variables allow it, the sync starts at once in addition to the
                    // flag, even after completion.
                    if( SCGameVariablesConfigManager.Instance().CanSyncCommunityEventInfoImmediately() )
                    {
                        SCCommunityEventManager.Instance().SyncEventInfoToServer();
                    }

                    // The animation chain ends in ItemContributionBounceAnimEnded, which refreshes
                    // the panels. The count row is revealed now if this was the first
                    // contribution.
                    ShowItemContributionAnimation();
                    CheckAndShowPersonalSinkCountPanel();
                
                    // When this contribution crosses the eligibility threshold, the loader is
                    // driven straight to 200. This fills the eligibility meter instead of
                    // recomputing against the goal partitions.
                    if( wasPlayerEligibleForGlobalEvent == false && mEventInfo.IsPlayerEligibleForGlobalEvent() )
                    {
                        UpdatePersonalLoaderAnim(200);
                    }
                    else 
                    {
                        UpdatePersonalLoaderPanel();
                    }
                    
                    // Advances the contribute-tap tutorial when it is the active step.
                    CompleteContributeButtonTapTutorial();
                }
                else
                {
                    // Only the shortfall is priced. With 10 selected and 7 owned, the player pays
                    // for 3. Confirming calls DoInstantSink, which runs SinkItems with isInstant
                    // set.
                    int numOfBypassCash = GetBypassCashCount((int)sinkItem.GetEntityID(), sinkCount-count);
                    List<int> itemsToBypass = new List<int>();
                    itemsToBypass.Add((int)sinkItem.GetEntityID());
                    
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantCounterItem, (uint)numOfBypassCash, itemsToBypass, new CSelectorWithParam(DoInstantSink), null, null);
                }
            }
        }
        
        /// <summary>
        /// Runs when the instant purchase is confirmed. It reads the counter again at that moment,
        /// so the current selection is what gets contributed.
        /// </summary>
        void DoInstantSink(System.Object obj)
        {
            SinkItems(true);
        }
        
        CRenderElement GetLocalLeaderboardElementAtIndex(int inX, int inY)
        {
            CRenderElement itemEle = null;
            
            List<SCCommunityPlayerInfo> friendPlayers = mEventInfo.GetFriendPlayerInfos();
            // Returns null past the end of the player list. Each row is a fresh clone filled from
            // the contributors schema.
            if( inY < friendPlayers.Count )
            {
                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                itemEle = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                SCSchemaManager.Instance.LoadSceneSchemaForElement(itemEle, uiScene.renderScene, "main_ui/charity_contributors_block_swf");
                itemEle.SetIsVisible(true);
                itemEle.ClearGraphics();
                itemEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
                
                // UpdateListElement styles the row as the player's own when the game ids match.
                UpdateListElement(itemEle, friendPlayers[inY]);
            }
            return itemEle;
        }
        
        /// <summary>
        /// Same as the friend version, but built from the global leaderboard list. It returns null
        /// past the end.
        /// </summary>
        CRenderElement GetGlobalLeaderboardElementAtIndex(int inX, int inY)
        {
            CRenderElement itemEle = null;
            
            List<SCCommunityPlayerInfo> leaderboardPlayers = mEventInfo.GetLeaderboardPlayerInfos();
            if( inY < leaderboardPlayers.Count )
            {
                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                itemEle = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                SCSchemaManager.Instance.LoadSceneSchemaForElement(itemEle, uiScene.renderScene, "main_ui/charity_contributors_block_swf");
                itemEle.SetIsVisible(true);
                itemEle.ClearGraphics();
                itemEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
                
                UpdateListElement(itemEle, leaderboardPlayers[inY]);
            }
            return itemEle;
        }
        
        /// <summary>
        /// Fills one leaderboard row, or the player's own row, from a player info: text styles,
        /// rank badge, flag info, the fields LoadInfo fills and the sink count. A null player hides
        /// the row, and a null row does nothing.
        /// </summary>
        void UpdateListElement(CRenderElement inListItem, SCCommunityPlayerInfo inPlayerInfo)
        {
            if( inListItem != null )
            {
                if( inPlayerInfo != null )
                {
                    int count = 0;
                    inListItem.SetIsVisible(true);
                    bool rankStatus = true;

                    CRenderElement rankOrnamentBg = inListItem.ChildWithTag(14015, false);
                    CRenderElement rankBg = inListItem.ChildWithTag(14016, false);
                    CTextImageElement rankText = inListItem.ChildWithTag<CTextImageElement>(16021, false);
                    CTextImageElement rankText2 = inListItem.ChildWithTag<CTextImageElement>(16020, false);
                    CTextImageElement restNameText = inListItem.ChildWithTag<CTextImageElement>(16019, false);
                    CTextImageElement countText = inListItem.ChildWithTag<CTextImageElement>(16018, false);
                    CRenderElement flag = null;
                    CTextImageElement vipText = null;
                    // The player's own row uses graphics index 1 and the "me" text styles. Its
                    // rank shows only once the player is eligible for the global event.
                    if( inPlayerInfo.GetGameID() == mPlayerInfo.GetGameID() )
                    {
                        // count doubles as a graphics index: 1 for the player's own row and 0 for
                        // others.
                        count = 1;
                        rankStatus = mEventInfo.IsPlayerEligibleForGlobalEvent();
                        SCTextConfigManager.Instance().ApplyConfigToTextElement(restNameText, "chty_cont_blk_contribution_me");
                        SCTextConfigManager.Instance().ApplyConfigToTextElement(countText, "chty_cont_blk_rest_name_me");
                    }
                    else
                    {
                        SCTextConfigManager.Instance().ApplyConfigToTextElement(restNameText, "chty_cont_blk_contribution");
                        SCTextConfigManager.Instance().ApplyConfigToTextElement(countText, "chty_cont_blk_rest_name");
                    }
                    
                    flag = inListItem.ChildWithTag(15014, false);
                    // The flag keeps the player info, which HandleTouchEndEvent reads to open that
                    // player's restaurant.
                    flag.SetInfo(inPlayerInfo);
                    
                    if( count == 1 )
                    {
                        flag.ClearGraphics();
                        // The player's own flag swaps to the red rank graphics, normal and
                        // pressed.
                        flag.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/charity_scene/charity_rank_red.png", "assets/images/ui_graphics/charity_scene/charity_rank_red_p.png", null));
                    }
                    
                    // The flag button is disabled on the player's own row so it cannot open their
                    // own restaurant.
                    flag.gameObject.GetComponent<CControlElement>().SetIsActive(!(inPlayerInfo.GetGameID() == mPlayerInfo.GetGameID()));
                    
                    // This falls back to graphic 0 when the element has no alternate graphic for
                    // the player's row.
                    rankOrnamentBg.SetCurrentGraphicsIndex(rankOrnamentBg.GetGraphics().Count > count ? count : 0);
                    
                    rankBg.SetCurrentGraphicsIndex(rankBg.GetGraphics().Count > count ? count : 0);
                    
                    flag = inListItem.ChildWithTag(14022, false);
                    vipText = inListItem.ChildWithTag<CTextImageElement>(16018, false);
                    // LoadInfo fills the elements tagged 14022 and 16018. The tap handler later
                    // reads the text of 16018 as the restaurant name.
                    inPlayerInfo.LoadInfo(flag, vipText);
                    
                    flag = inListItem.ChildWithTag(14017, false);
                    mEventInfo.LoadSinkItemIcon(flag);
                    
                    vipText = inListItem.ChildWithTag<CTextImageElement>(16019, false);
                    // The sink count goes into 16019 and is aligned with the sink item icon in
                    // 14017.
                    vipText.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(inPlayerInfo.GetSinkCount()));
                    SCUtilities.AlignHorizontalCenter(flag, vipText);
                    
                    int rank = inPlayerInfo.GetRank();
                    // A rank of 0 or below is shown as 1.
                    if( rank <= 0 )
                    {
                        rank = 1;
                    }
                    // Both rank texts are set, and the check below shows one pair. For example,
                    // rank 150 shows the plain badge, rank 7 the ornamented one, and a false
                    // rankStatus hides both.
                    rankText.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(rank));
                    
                    rankText2.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(rank));
                    
                    // Ranks of 100 and above use the plain badge, and lower ranks use the
                    // ornamented one. Only one pair is shown.
                    if( rank >= 100 )
                    {
                        rankOrnamentBg.SetIsVisible(false);
                        rankText.renderElement.SetIsVisible(false);
                        rankBg.SetIsVisible(rankStatus);
                        rankText2.renderElement.SetIsVisible(rankStatus);
                    }
                    else
                    {
                        rankOrnamentBg.SetIsVisible(rankStatus);
                        rankText.renderElement.SetIsVisible(rankStatus);
                        rankBg.SetIsVisible(false);
                        rankText2.renderElement.SetIsVisible(false);
                    }
                }
                else 
                {
                    inListItem.SetIsVisible(false);
                }
            }
        }
        
        /// <summary>
        /// Serves as an animation end handler: it hides the element the finished animation ran on.
        /// With null it does nothing.
        /// </summary>
        void UpdateLockedGlobalPanelSparkleAnimation(System.Object inObject)
        {
            if( inObject != null )
            {
                CAnimation animation = (CAnimation)inObject;
                CRenderElement animEle = animation.GetAnimationReceiver();
                animEle.SetIsVisible(false);
            }
        }
        
        void PauseLockedGlobalPanelSparkleAnimations()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement lockedScene = centerScene.ChildWithTag(14240, false);
        }
        
        void ResumeLockedGlobalPanelSparkleAnimations()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement lockedScene = centerScene.ChildWithTag(14240, false);
        }
        
        /// <summary>
        /// Refreshes the rows the lists have already built, without reloading, so the number of
        /// rows does not change here.
        /// </summary>
        void UpdateAllList()
        {
            UpdateFriendPlayerList();
            UpdateLeaderboardPlayerList();
        }
        
        /// <summary>
        /// Rewrites each built friend row in place from the current friend list.
        /// </summary>
        void UpdateFriendPlayerList()
        {
            List<SCCommunityPlayerInfo> friendPlayers = mEventInfo.GetFriendPlayerInfos();
            
            CListElement friendList = renderElement.ChildWithTag<CListElement>(15053, true);
            
            // Only rows the list has already built are updated. This is capped by both the player
            // count and the list's row count.
            for( int iter = 0; iter < friendPlayers.Count && iter < friendList.GetItemOrder().y; ++iter )
            {
                UpdateListElement(friendList.GetObjectAtIndex(iter, 0), friendPlayers[iter]);
            }
        }
        
        void UpdateLeaderboardPlayerList()
        {
            List<SCCommunityPlayerInfo> leaderboardPlayers = mEventInfo.GetLeaderboardPlayerInfos();
            
            CListElement leaderboardList = renderElement.ChildWithTag<CListElement>(15171, true);
            
            for( int iter = 0; iter < leaderboardPlayers.Count && iter < leaderboardList.GetItemOrder().y; ++iter )
            {
                UpdateListElement(leaderboardList.GetObjectAtIndex(iter, 0), leaderboardPlayers[iter]);
            }
        }
        
        /// <summary>
        /// Called when event data changes. Both lists refresh, the personal panel refreshes only
        /// after contributions close, the selected tab's own part refreshes, and the dialog closes
        /// if the close rules hold.
        /// </summary>
        public void EventInfoDidUpdate(SCCommunityEventInfo inEventInfo)
        {
            UpdateAllList();
            switch( mSelectedTab )
            {
                case 15026:
                if( !mEventInfo.CanContribute() )
                {
                    UpdatePersonalPanel();
                }
                
                UpdatePlayerPanel();
                break;
                case 15027:
                if( !mEventInfo.CanContribute() )
                {
                    UpdatePersonalPanel();
                }

                UpdateGlobalPanel();
                break;
            }
                
            if( ShouldCloseDialog() )
            {
                CloseDialog();
            }
        }

        /// <summary>
        /// Called when the event status changes. It refreshes the player row or the global panel,
        /// depending on the tab, and then checks the close rules.
        /// </summary>
        public void EventStatusDidUpdate(SCCommunityEventInfo inEventInfo)
        {
            switch( mSelectedTab )
            {
                case 15026:
                UpdatePlayerPanel();
                break;
                case 15027:
                UpdateGlobalPanel();
                break;
            }
            
            if( ShouldCloseDialog() )
            {
                CloseDialog();
            }
        }
        
        /// <summary>
        /// For example, with 5 held and a selection of 7, the text turns red, and a tap then prices
        /// the 2 missing.
        /// </summary>
        public void CounterDidChange(System.Object inObject)
        {
            CCounterElement counter = (CCounterElement)inObject;
            CTextImageElement counterText = counter.renderElement.ChildWithTag<CTextImageElement>((int)counter.GetCountTextTag());
            if( counterText != null )
            {
                // The count text turns red when the selection is more than the player holds.
                // Tapping then leads to the instant-purchase path.
                if( GetAvailableSinkItemInTheStore() >= counter.GetCount() )
                {
                    counterText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                }
                else
                {
                    counterText.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
                }
            }
        }

        /// <summary>
        /// Runs when one goal reward dialog finishes. It refreshes the panels, opens the next
        /// uncollected goal's dialog if there is one, and may queue the global tutorial.
        /// </summary>
        void PersonalGoalRewardCollectionDidFinish(System.Object inObject)
        {
            // Runs only while dialog 15098 exists. Once that dialog is gone, the chain of personal
            // reward dialogs stops.
            if( SCDialogManager.Instance.DoesDialogExists(15098) )
            {
                UpdatePersonalPanel();
                UpdatePlayerPanel();
                CheckAndShowPersonalGoalRewardDialogs();
                
                // The global tutorial (step 328) is queued after 2 s, only while the event is
                // still running and only if not yet completed.
                if( mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateCompleted 
                    && mEventInfo.GetState() != SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed
                    && SCTutorialManager.Instance().IsTutorialStepCompleted(328) == false )
                {
                    CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventGlobalTutorial), SCUserInterfaceManager.Instance().GetUserInterfaceScene(), 2.0f);
                }
            }
        }

        /// <summary>
        /// After the global reward is collected, it sends the completion analytics, marks the
        /// successful reward as claimed, shows the top-contributor dialog or terminates the event,
        /// saves, and then either closes or refreshes.
        /// </summary>
        void RewardCollectionDidFinish(System.Object inObj)
        {	
            // The leaderboard reward is looked up by the player's rank. A non-null config means
            // the top-contributor dialog follows. Otherwise the event is terminated here.
            SCCommunityEventRewardConfig eventRewardConfig = mEventConfig.GetLeaderboardRewardConfigForLevel(mEventInfo.GetPlayerInfo().GetLevel(), mEventInfo.GetPlayerInfo().GetRank());
            double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
            double endTime = mEventConfig.GetEndTime();
            // The time difference is end minus now, positive when the reward is collected before
            // the event's end time.
            double timeDif = endTime - currentTime;
            SCEventManager.Instance.SendCommunityEventCompleted(mEventInfo.GetId(), timeDif);
            SCEventManager.Instance.SetCommunityEventGlobalCompletedCustomDimension();
            mEventInfo.SetClaimedSuccessfulReward(true);
            
            if( eventRewardConfig != null )
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventTopContributorDialog();
            }
            else 
            {
                SCCommunityEventManager.Instance().TerminateCommunityEvent();
            }
            SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
            
            if( ShouldCloseDialog() )
            {
                CloseDialog();
            }
            else
            {
                UpdatePersonalPanel();
                UpdateGlobalPanel();
            }
        }
        
        /// <summary>
        /// After the top-contributor reward, the dialog closes if the rules hold and otherwise
        /// refreshes both panels.
        /// </summary>
        public void TopContributorRewardCollectionDidFinish(System.Object inObj)
        {
            if( ShouldCloseDialog() )
            {
                CloseDialog();
            }
            else
            {
                UpdatePersonalPanel();
                UpdateGlobalPanel();
            }
        }
        
        public void SetupCommunityEventPersonalGoalCompleteTutorial()
        {
            // Step 325 is shown only when no other tutorial is active.
            if( SCTutorialManager.Instance().IsTutorialStepCompleted(325u) == false && 
                SCTutorialManager.Instance().GetIsTutorialActive() == false )
            {
                // While the step is shown, the bottom scene and the event info are hidden, as for
                // steps 324 and 328.
                SCTutorialManager.Instance().ShowTutorialStep(325u);
                CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
                bottomScene.SetIsVisible(false);
                
                HideCommunityEventInfo();
            }
        }
        
        /// <summary>
        /// Runs the same refresh as a normal contribution, saves, and after 1 s starts the
        /// contribute-button bounce through the UI scene.
        /// </summary>
        public void SetupCommunityEventContributeTapTutorial()
        {
            SetCounterElementCount();
            UpdatePersonalPanel();
            UpdatePlayerPanel();
            UpdateAllList();
            CheckAndShowPersonalGoalRewardDialogs();
            SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
            
            CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventContributeButtonBounceAnim), SCUserInterfaceManager.Instance().GetUserInterfaceScene(), 1.0f);
        }
        
        /// <summary>
        /// Shows step 328 and switches to the global tab. The bottom scene is hidden after
        /// SelectTab, because entering the tab can make it visible.
        /// </summary>
        public void SetupCommunityEventGobalTutorial()
        {
            if( SCTutorialManager.Instance().IsTutorialStepCompleted(328u) == false )
            {
                SCTutorialManager.Instance().ShowTutorialStep(328u);
                SelectTab(15027);
                CRenderElement bottomScene = renderElement.ChildWithTag(14057, false);
                bottomScene.SetIsVisible(false);
                
                HideCommunityEventInfo();
            }
        }
        
        /// <summary>
        /// Finishes the contribute-tap step through the tutorial handler and stops the button
        /// bounces.
        /// </summary>
        public void CompleteContributeButtonTapTutorial()
        {
            // This only acts while tutorial 327 is the active step, so ordinary taps do not
            // advance tutorials.
            if(SCTutorialManager.Instance().GetIsTutorialActive() == true && SCTutorialManager.Instance().GetCurrentTutorialNumber() == 327u )
            {
                SCTutorialManager.Instance().GetTutorialHandler().CommunityEventContributeButtonTappedCallback();
                RemoveContributeButtonAnimation();
            }
        }
        
        /// <summary>
        /// Turns the minus and plus buttons on or off together. The sink button and the count are
        /// unaffected.
        /// </summary>
        public void EnableCounterButton(bool inState)
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CRenderElement counter = leftScene.ChildWithTag(14166, false);
            CControlElement minusButton = counter.ChildWithTag<CControlElement>(15047, false);
            CControlElement plusButton = counter.ChildWithTag<CControlElement>(15048, false);
            minusButton.SetIsActive(inState);
            plusButton.SetIsActive(inState);
        }
        
        /// <summary>
        /// Starts looping bounces on the sink button and its tap hint, then grants exactly the
        /// items needed to reach goal 0. For example, goal 5 with 2 donated grants 3.
        /// RemoveContributeButtonAnimation stops the bounces.
        /// </summary>
        public void GiveItemToContributeForFree()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CRenderElement sinkBtn = leftScene.ChildWithTag(15043, false);
            SCSchemaManager.Instance.LoadGuideAnimationForElement(sinkBtn, "guide/charity_buttom_bounce_anim", true, null);
            CRenderElement tapAnim = leftScene.ChildWithTag(16044, false);
            SCSchemaManager.Instance.LoadGuideAnimationForElement(tapAnim, "guide/charity_buttom_bounce_anim", true, null);
            
            if( mGoalConfigs.Count > 0 )
            {
                SCCommunityEventGoalConfig goalConfig = mGoalConfigs[0];
                int goalCount = goalConfig.GetCount();
                int playerSinkCount = mPlayerInfo.GetSinkCount();
                
                // Grants exactly enough of the sink item to reach the first goal. It grants 0 when
                // the count already equals the goal.
                if( goalCount >= playerSinkCount )
                {
                    int diff = goalCount - playerSinkCount;
                    SCGameEntity sinkItem = SCGameEntityManager.Instance.GetGameEntity((uint)mEventConfig.GetSinkItemId());
                    
                    if( sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
                    {
                        SCGameStateManager.Instance.AddCookedRecipe(sinkItem.GetEntityID(), diff);
                    }
                    else if( sinkItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
                    {
                        SCGameStateManager.Instance.AddAvailableIngredient(sinkItem.GetEntityID(), diff);
                    }
                    
                    // The counter and panel are refreshed so the granted stock shows, and the
                    // count text bounces once to point at it.
                    SetCounterElementCount();
                    UpdatePersonalPanel();
                    
                    CRenderElement counter = leftScene.ChildWithTag(14166, false);
                    CRenderElement countText = counter.ChildWithTag(16050, false);
                    SCSchemaManager.Instance.LoadGuideAnimationForElement(countText, "guide/charity_buttom_bounce_anim", false, null);
                }
            }
        }
        
        /// <summary>
        /// Lets tutorial code select the personal tab through SelectTab.
        /// </summary>
        public void SelectCommunityEventPersonalTab()
        {
            SelectTab(15026);
        }
        
        /// <summary>
        /// With no goal configs, nothing happens. Otherwise the player either skips the
        /// free-contribution tutorial or is shown step 326.
        /// </summary>
        public void ShowTutorialIfCommunityEventEligibleForFreeContribution()
        {
            if( mGoalConfigs.Count > 0 )
            {
                SCCommunityEventGoalConfig goalConfig = mGoalConfigs[0];
                int goalCount = goalConfig.GetCount();
                int playerSinkCount = mPlayerInfo.GetSinkCount();

                // A player already past the first goal skips the free-contribution tutorial. Steps
                // 326 and 327 are recorded as done and the normal refresh runs.
                if( playerSinkCount >= goalCount )
                {
                    SCTutorialManager.Instance().AddToCompletedTutorialsList(326);
                    SCTutorialManager.Instance().AddToCompletedTutorialsList(327);
                    
                    SetCounterElementCount();
                    UpdatePersonalPanel();
                    UpdatePlayerPanel();
                    UpdateAllList();
                    CheckAndShowPersonalGoalRewardDialogs();
                    SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
                }
                else
                {
                    if( SCTutorialManager.Instance().IsTutorialStepCompleted(326) == false )
                    {
                        SCTutorialManager.Instance().ShowTutorialStep(326);
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes the bounce animations started by GiveItemToContributeForFree from the sink
        /// button and its tap hint.
        /// </summary>
        public void RemoveContributeButtonAnimation()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement leftScene = centerScene.ChildWithTag(14102, false);
            CRenderElement sinkBtn = leftScene.ChildWithTag(15043, false);
            sinkBtn.RemoveAllAnimations();
            CRenderElement tapAnim = leftScene.ChildWithTag(16044, false);
            tapAnim.RemoveAllAnimations();
        }
        
        /// <summary>
        /// Adds looping bounces to the claim button and its tap hint.
        /// </summary>
        void ShowClaimButtonAnimation()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            
            CRenderElement claimBtn = rightScene.ChildWithTag(15246, false);
            // Bounce animations are added only when none are running, because this runs on every
            // global panel update.
            if( claimBtn.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(claimBtn, "guide/charity_buttom_bounce_anim", true, null);
            }
            
            CRenderElement tapAnim = rightScene.ChildWithTag(16246, false);
            if( tapAnim.Animations().Count == 0)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(tapAnim, "guide/charity_buttom_bounce_anim", true, null);
            }
        }
                
        void SendGoalRewardEvent(SCCommunityEventGoalConfig inGoalConfig)
        {
            double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
            double startTime = mEventConfig.GetStartTime();
            // The day difference between now and the event start is sent with each goal event.
            int diff = SCUtilities.GetDayDifference(currentTime, startTime);
            // Goal IDs 1 to 3 map to separate analytics events. Other IDs send nothing.
            if( inGoalConfig.GetId() == 1 )
            {
                SCEventManager.Instance.SendCommunityEventAcheivedReward1(mEventInfo.GetId(), inGoalConfig.GetCount(), diff);
            }
            else if( inGoalConfig.GetId() == 2 )
            {
                SCEventManager.Instance.SendCommunityEventAcheivedReward2(mEventInfo.GetId(), inGoalConfig.GetCount(), diff);
            }
            else if( inGoalConfig.GetId() == 3 )
            {
                SCEventManager.Instance.SendCommunityEventAcheivedReward3(mEventInfo.GetId(), inGoalConfig.GetCount(), diff);
            }
        }
        
        /// <summary>
        /// Shown when claim is tapped before the event is Completed. It creates a text element,
        /// styles it, moves it over 1.5 s with a sine-out ease, and the end handler then fades and
        /// removes it.
        /// </summary>
        public void ShowFlyingTextForClaimButton()
        {
            CRenderElement centerScene = renderElement.ChildWithTag(14056, false);
            CRenderElement rightScene = centerScene.ChildWithTag(14103, false);
            CRenderElement claimBtn = rightScene.ChildWithTag(15246, false);
            
            if( claimBtn != null )
            {
                CRect claimBtnFrame = claimBtn.GetFrame();
                // A new GameObject is created on each tap, so repeated taps show separate texts at
                // the same time.
                CTextImageElement imageEle = new GameObject().AddComponent<CTextImageElement>();
                // The text box is 330 x 90 in UI-scaled units. It is centred over the claim button
                // and moves from 0.8 to 1.4 button heights above it.
                CSize size = SCUtilities.GetUIScaledSize(CGeometry.CSizeMake(330, 90));
                float posX = claimBtnFrame.origin.x + (claimBtnFrame.size.width - size.width)/2;
                imageEle.renderElement.SetFrame(CGeometry.CRectMake( posX , claimBtnFrame.origin.y - claimBtnFrame.size.height*0.8f, size.width, size.height), false);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(imageEle,"chty_cont_sce_fly_txt");
                CPoint point = CGeometry.CPointMake(posX, claimBtnFrame.origin.y - claimBtnFrame.size.height*1.4f);
                CMoveAnimation moveAnim = new CMoveAnimation();
                moveAnim.Init(1.5f, point);
                CEaseBase ease = new CEaseSineOut();
                moveAnim.SetEase(ease);
                rightScene.AddChild(imageEle.renderElement, false);
                imageEle.renderElement.AddAnimation(moveAnim);
                imageEle.renderElement.BringToFront();
                moveAnim.SetAnimationDidEndSelector(new AniamtionHandler(ShowFlyingTextForClaimButtonEnded));
                moveAnim.Release();
                // The local references are released after the element has been added to the right
                // scene and given its animation.
                imageEle.renderElement.Release();
            }
        }

        /// <summary>
        /// Fades the flying text to near-zero alpha and removes it from its parent a moment later.
        /// </summary>
        public void ShowFlyingTextForClaimButtonEnded(System.Object inAnimation)
        {
            CAnimation animation = (CAnimation)inAnimation; 
            CRenderElement animEle = animation.GetAnimationReceiver();
            if( animEle != null)
            {
                CFadeAnimation fadeAnim = new CFadeAnimation().Init(0.9f, 0.01f);
                animEle.AddAnimation(fadeAnim);
                fadeAnim.Release();
                
                // The flying text fades over 0.9 s and is removed after 1 s, once the fade has
                // finished.
                animEle.PerformSelectorAfterDelay(new CSelector(animEle.RemoveFromParent), 1.0f);
            }
        }
        
        /// <summary>
        /// Chained from the "no players" fade-in. It starts the fade-out on the same element.
        /// </summary>
        public void FadeInAnimationEnded(System.Object inObject)
        {
            if( inObject != null )
            {
                CAnimation animation = (CAnimation)inObject; 
                CRenderElement animEle = animation.GetAnimationReceiver();
                
                // Fades the text out over 1 s after a 2 s delay. The end handler hides it and
                // restores alpha for the next showing.
                SCUtilities.Fade(animEle, 1.0f, 2.0f, 0.0f, null, new AniamtionHandler(FadeOutAnimationEnded));
            }
        }
        
        /// <summary>
        /// Ends the "no players" fade cycle by hiding the element.
        /// </summary>
        public void FadeOutAnimationEnded(System.Object inObject)
        {
            if( inObject != null )
            {
                CAnimation animation = (CAnimation)inObject; 
                CRenderElement animEle = animation.GetAnimationReceiver();
                
                animEle.SetIsVisible(false);
                // Alpha is reset after hiding so the next fade-in starts from a known value.
                animEle.SetAlpha(1.0f);
            }
        }
    }
}
