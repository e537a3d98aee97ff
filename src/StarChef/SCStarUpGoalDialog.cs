/*
 * Runs a dialog that lists the goals a player must meet to move from one star rating to the next,
 * and the rewards the next rating unlocks. Awake attaches the component to its SCDialogScene
 * through override delegates and hides the main UI buttons; OnDestroy shows them again. SetupScene
 * styles the goal list and the reward panel. LoadStarLevelDetailsFor then builds the goals with
 * the static GetGoalsFor, fills the reward panel, sorts mGoalList by goal index and reloads the
 * list, whose rows come from the CListElementDelegate methods. For star rating 0, a
 * tutorial-driven chain of list pans, a tick animation and a blinking highlight runs after the
 * dialog has finished showing.
 */
using UnityEngine;
using System.Linq;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{	
	/// <summary>
	/// Awake reads SCDialogScene with GetComponent and uses it at once without a null check, so
	/// this attribute keeps Unity adding a scene component wherever this one is added.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCStarUpGoalDialog : MonoBehaviour, CListElementDelegate
	{
		/// <summary>
		/// Goals shown as list rows, in list order; the delegate methods index it directly by row
		/// position. From Awake until LoadStarLevelDetailsFor replaces it, it is an empty list, so
		/// a reload before then shows no rows.
		/// </summary>
		List<SCStarGoalInfo> mGoalList;

        /// <summary>
        /// Counts blink steps in HighlightSelectedGoal, which stops rescheduling itself once the
        /// count reaches 8. Only Awake and the initializer set it to zero, so the blink sequence
        /// runs its full length once per dialog instance.
        /// </summary>
        int mGlowCount = 0;

		/// <summary>
		/// Root element of the dialog. Every child lookup by tag in this class starts here, and
		/// delayed calls are scheduled through its PerformSelectorAfterDelay.
		/// </summary>
		internal CRenderElement renderElement;
		/// <summary>
		/// The scene component that owns open, close and button behaviour. This class plugs into it
		/// through delegates and also calls its base SetupScene, CloseDialog and
		/// HandleButtonAction.
		/// </summary>
		internal SCDialogScene dialogScene;

		/// <summary>
		/// Registers SetupScene, CloseDialog and DialogShowComplete as the scene's override
		/// callbacks, so the scene calls into this class at those points instead of using only its
		/// own behaviour.
		/// </summary>
		private void Awake () 
		{
			renderElement = gameObject.GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			// The scene keeps a delegate to this method. When the scene runs its setup, this
			// class's SetupScene runs, and that method in turn calls the scene's own SetupScene
			// first.
			dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
			dialogScene.m_CloseDialog = new CloseDialogOverride(CloseDialog);
			dialogScene.m_DialogShowComplete += DialogShowComplete;
            // Later schema loads in SetupScene and ListElementItemAtIndex pass
            // dialogScene.mParentScene, so they all receive null as the parent scene.
            dialogScene.mParentScene = null;

			mGoalList = new List<SCStarGoalInfo>();
			
            mGlowCount = 0;

			// Outside taps may close the dialog only when no tutorial is active, so a tap outside
			// the dialog does not close it during a tutorial. The background tap handler below is
			// set in both cases.
			if (!SCTutorialManager.Instance().GetIsTutorialActive())
			{
				dialogScene.CanCloseDialogForOutsideTap = true;	
			}
			// Background taps go through the same CloseDialog path as the close button, so the
			// tutorial handler is notified and the list is hidden either way.
			dialogScene.m_BGTapHandle = new DialogBGTapHandleOverrride(CloseDialog);	
            
            // Hides the main UI buttons and top menu while the dialog is open. OnDestroy restores
            // both with the same second argument, so the two blocks must stay matched. Both are
            // skipped when no user interface scene exists.
            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
            }
		}

		/// <summary>
		/// Teardown when the component is destroyed. It clears the goal list and restores the main
		/// UI that Awake hid.
		/// </summary>
		public void OnDestroy()
		{
			// The coroutine is started through the shared CCoroutineCreator instance rather than
			// on this component, which is being destroyed and so could not keep running a
			// coroutine of its own.
			CCoroutineCreator.Instance().MakeCoroutine(dialogScene.DelayedCanRenderForClose());
			mGoalList.Clear();

            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
            }
		}

		/// <summary>
		/// Prepares the fixed parts of the dialog: list styling and delegate, header text, the
		/// reward panel loaded from its schema, and layout that depends on the tutorial. It must
		/// run before LoadStarLevelDetailsFor, because ShowRewardPanelFor looks up children that
		/// only exist after the reward panel schema is loaded here.
		/// </summary>
		public void SetupScene()
		{	
			// call the parent version too
			dialogScene.SetupScene();

			// The element tagged 9074 is the goal list used by every later method. Setting this
			// class as its delegate is what makes a reload call ListElementItemOrder,
			// ListElementItemSize and ListElementItemAtIndex.
			CListElement goalList = renderElement.ChildWithTag<CListElement>(9074, true);

			// The list's own background graphics are cleared and its colour set to clear, so only
			// the row elements built by ListElementItemAtIndex show.
			goalList.renderElement.ClearGraphics();
			goalList.SetDelegate(this);
            goalList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            // A negative vertical padding of 3 draws neighbouring rows three units closer than
            // their schema size alone would place them.
            goalList.SetVerticalPadding(-3);

			CTextImageElement newHeaderTI = renderElement.ChildWithTag<CTextImageElement>(11076, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(newHeaderTI, "star_up_goal_ui_header_txt");

			// The reward panel's children come from the main_ui/reward_panel schema loaded into
			// the element tagged 9075. Its z order is then set one below its current value.
			CRenderElement rewardPanel = renderElement.ChildWithTag(9075);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(rewardPanel, dialogScene.mParentScene, "main_ui/reward_panel", true);
			rewardPanel.ClearGraphics();
			rewardPanel.SetColor(SCDefaults.SC_CLEAR_COLOR);
			rewardPanel.SetZOrder(rewardPanel.GetZorder() - 1);

			// The grey star icon, new star icon, outline and decor icon all start with no
			// graphics. ShowRewardPanelFor assigns their images, or hides them when a reward is
			// missing.
			CRenderElement starIconGrey = rewardPanel.ChildWithTag(9078, false);
			starIconGrey.ClearGraphics();			
		
			CRenderElement newStarIcon = rewardPanel.ChildWithTag(9122, false);
			newStarIcon.ClearGraphics();
			CRenderElement newStarIconOutline = rewardPanel.ChildWithTag(9080, false);
			newStarIconOutline.ClearGraphics();			

			// Each text element gets its style from a named text config. The text itself is
			// written later by ShowRewardPanelFor or by the config.
			CTextImageElement utilityRewardTitleTI = rewardPanel.ChildWithTag<CTextImageElement>(11108, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(utilityRewardTitleTI, "star_up_goal_ui_reward_util_txt");

            CRenderElement decorIcon = rewardPanel.ChildWithTag(9081, false);
			decorIcon.ClearGraphics();			

			CTextImageElement decorRewardTitleTI = rewardPanel.ChildWithTag<CTextImageElement>(11109, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(decorRewardTitleTI, "star_up_goal_ui_reward_decor_txt");

			CTextImageElement newLevelTI = rewardPanel.ChildWithTag<CTextImageElement>(11078, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(newLevelTI, "star_up_goal_ui_reward_txt");

			CTextImageElement newStarLevelTI = rewardPanel.ChildWithTag<CTextImageElement>(11079, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(newStarLevelTI, "star_up_goal_ui_star_txt");
			// Shows 0 until ShowRewardPanelFor writes the next rating's number into this same
			// element, tagged 11079.
			newStarLevelTI.SetText("0");

			CTextImageElement utilityUnlockedRewardTitleTI = rewardPanel.ChildWithTag<CTextImageElement>(11111, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(utilityUnlockedRewardTitleTI, "star_up_goal_ui_reward_util_un_txt");

			CTextImageElement decorUnlockedRewardTitleTI = rewardPanel.ChildWithTag<CTextImageElement>(11112, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(decorUnlockedRewardTitleTI, "star_up_goal_ui_reward_decor_un_txt");


			// Tag 9075 is the reward panel fetched above. It is moved by its own height from its
			// schema position and hidden. ShowSubBgAnimation later moves it back by that height
			// and makes it visible. Example: origin y 300 and height 120 give y 180 here, and the
			// animation returns it to 300.
			CRenderElement headerStarIcon = renderElement.ChildWithTag(9075);
			CRect headerStarFrame = headerStarIcon.GetFrame();
			headerStarIcon.SetFrame(CGeometry.CRectMake(headerStarFrame.origin.x, (headerStarFrame.origin.y - headerStarFrame.size.height), headerStarFrame.size.width, headerStarFrame.size.height), false);
			headerStarIcon.SetIsVisible(false);


			// While the tutorial hides the close button, iPad layouts shift five elements by 40 in
			// y. ResetBgDisplacement moves the same tags by -40, so the two tag lists must match.
			// ShowCloseButton brings the button back.
			if (SCTutorialManager.Instance().GetTutorialHandler().StarUpGoalShouldHideCloseButton())
			{
				CRenderElement closeButton = renderElement.ChildWithTag(10076);
				closeButton.SetIsVisible(false);

				if (SCUtilities.IsDeviceIPad())
				{
					// The same offset of 40 is added to each element's current origin, so elements
					// that were already moved, such as tag 9075 above, end up offset by both
					// amounts.
					int displacementY = 40;
					CRenderElement menuSideBarTop = renderElement.ChildWithTag(9073);
					headerStarFrame = menuSideBarTop.GetFrame();
					menuSideBarTop.SetFrame(CGeometry.CRectMake(headerStarFrame.origin.x, headerStarFrame.origin.y + displacementY, headerStarFrame.size.width, headerStarFrame.size.height), false);
					
					CRenderElement menuSideBarMid = renderElement.ChildWithTag(9074);
					headerStarFrame = menuSideBarMid.GetFrame();
					menuSideBarMid.SetFrame(CGeometry.CRectMake(headerStarFrame.origin.x, headerStarFrame.origin.y + displacementY, headerStarFrame.size.width, headerStarFrame.size.height), false);

					CRenderElement menuHeaderPanel = renderElement.ChildWithTag(9075);
					headerStarFrame = menuHeaderPanel.GetFrame();
					menuHeaderPanel.SetFrame(CGeometry.CRectMake(headerStarFrame.origin.x, headerStarFrame.origin.y + displacementY, headerStarFrame.size.width, headerStarFrame.size.height), false);			
					
					CRenderElement menuBottomPanel = renderElement.ChildWithTag(9076);
					headerStarFrame = menuBottomPanel.GetFrame();
					menuBottomPanel.SetFrame(CGeometry.CRectMake(headerStarFrame.origin.x, headerStarFrame.origin.y + displacementY, headerStarFrame.size.width, headerStarFrame.size.height), false);		

					CRenderElement headerUITextTI = renderElement.ChildWithTag(11076);
					headerStarFrame = headerUITextTI.GetFrame();
					headerUITextTI.SetFrame(CGeometry.CRectMake(headerStarFrame.origin.x, headerStarFrame.origin.y + displacementY, headerStarFrame.size.width, headerStarFrame.size.height), false);		
				}
			}
		}

		/// <summary>
		/// Entry point for showing one rating's goals. The user details manager refreshes its
		/// star-up goal data before the goals are read. The new list then replaces mGoalList, and
		/// ShowRewardPanelFor fills in the rewards, sorts the list and reloads it. The sort has to
		/// come after this assignment because GetGoalsFor returns goals in the order it builds
		/// them, not in goal-index order.
		/// </summary>
		public void LoadStarLevelDetailsFor(int inStarLevel)
		{
			// UPDATED STAR UP GOALS BEFORE DISPLAYING
			SCUserDetailsManager.Instance.UpdatedStarUpGoals();

			mGoalList = GetGoalsFor(inStarLevel);
			ShowRewardPanelFor(inStarLevel);
		}

		/// <summary>
		/// The goals that lead from the star rating inStarLevel to the next, each with what the
		/// player has reached of it.
		/// </summary>
		public static List<SCStarGoalInfo> GetGoalsFor(int inStarLevel)
		{
			// Fetched for every level but read only in the branch for non-zero levels. Each rule
			// getter there is called on it without a null check, so a rating above 0 must have
			// details.
			SCStarRating starRating = SCStarRatingConfigManager.Instance().GetStarRatingDetails((uint)inStarLevel);
			// Holds the counts recorded at the last star-up. Most generic-count goals below
			// subtract one of these, so only growth since then counts toward the goal.
			SCStarUpState starUpState = SCUserDetailsManager.Instance.GetStarUpState();
			// The player's level number, cast to int. It decides the level-10 goal and is the
			// unlock level for the in-stock decor lookups.
			int userScore = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			List<SCStarGoalInfo> goalList = new List<SCStarGoalInfo>();

			// INITIAL GOALS
			if (inStarLevel == 0)
			{
				// Rating 0 uses a fixed goal list instead of configured rules. Each goal
				// hard-codes its mGoalIndex. After sorting, index 1 sits at list position 0, index
				// 2 at position 1, and so on, and ShouldDisableListItemAtIndex, ShowGoalHighlight
				// and HighlightSelectedGoal all rely on those positions.
				SCStarGoalInfo placeTableGoal = new SCStarGoalInfo();
				placeTableGoal.mGoalString = "SC_STAR_GOAL_TABLE_PLACE_1";
				placeTableGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/utilities_n.png";
				placeTableGoal.mGoalIsDecor = false;
				placeTableGoal.mGoalSpecialString = string.Empty;
				placeTableGoal.mGoalIndex = 1;
				// This is the only initial goal with a non-zero target. The others use 0, so their
				// rows hide the progress text and show the plain localized description.
				placeTableGoal.mGoalTarget = 2;
				placeTableGoal.mIsGoalComplete = false;

				List < SCGameObject > checkForTablePlacementList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1);
				int objectGoalComplete = checkForTablePlacementList.Count;
				
				// Completion needs more than one decorative object of subtype 1, which matches the
				// target of 2. With one object the row shows 1/2; with two it shows the tick.
				placeTableGoal.mGoalAchieved = objectGoalComplete;
				if (objectGoalComplete > 1)
				{
					placeTableGoal.mIsGoalComplete = true;
				}

				goalList.Add(placeTableGoal);
				
				SCStarGoalInfo purchaseTomatoSoupGoal = new SCStarGoalInfo();
				purchaseTomatoSoupGoal.mGoalString = "SC_STAR_GOAL_TOMATO_SOUP";
				purchaseTomatoSoupGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/harvest_cook_tomato_soup_n.png";
				purchaseTomatoSoupGoal.mGoalIsDecor = false;
				purchaseTomatoSoupGoal.mGoalSpecialString = string.Empty;
				purchaseTomatoSoupGoal.mGoalIndex = 2;
				purchaseTomatoSoupGoal.mGoalTarget = 0;
				purchaseTomatoSoupGoal.mIsGoalComplete = false;

				// Recipes cooked at least once. Both config branches below reuse this one list for
				// their recipe-based goals.
				List<int> cookedOnceList = SCGameStateManager.Instance.GetCookedOnceRecipes();
				// A recipe goal counts as complete as soon as the recipe id appears in the
				// cooked-once list, no matter how many times it was cooked.
				if (cookedOnceList.Contains(7001))
				{
					purchaseTomatoSoupGoal.mIsGoalComplete = true;
				}
				
				goalList.Add(purchaseTomatoSoupGoal);
				
				SCStarGoalInfo placeDecoGoal = new SCStarGoalInfo();
				placeDecoGoal.mGoalString = "SC_STAR_GOAL_CHEF_CIRCLE";
                placeDecoGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/chef_circle_icon_n.png";
                placeDecoGoal.mGoalIsDecor = false;
				placeDecoGoal.mGoalSpecialString = string.Empty;
				placeDecoGoal.mGoalIndex = 3;
				placeDecoGoal.mGoalTarget = 0;
				placeDecoGoal.mIsGoalComplete = false;
				// This goal is complete once tutorial step 92 is recorded. Its target stays 0, so
				// no progress text is shown.
				if (SCTutorialManager.Instance().IsTutorialStepCompleted(92))
				{
					placeDecoGoal.mIsGoalComplete = true;
				}
				
				goalList.Add(placeDecoGoal);

				// Config id 4 gets eight initial goals with indexes 1 to 8: it adds the level-6
				// BBQ and salad goals and places BBQ before French cuisine. Any other config gets
				// seven goals with indexes 1 to 7, French cuisine first. The later switches on the
				// same config id must follow these positions.
				if(SCGameConfigManager.Instance().GetConfigId() == 4)
				{
					SCStarGoalInfo cookBBQChickenGoal = new SCStarGoalInfo();
					cookBBQChickenGoal.mGoalString = "SC_STAR_GOAL_BBQ_CHICKEN_LVL_6";
					cookBBQChickenGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/appliance_n.png";
					cookBBQChickenGoal.mGoalIsDecor = false;
					cookBBQChickenGoal.mGoalSpecialString = string.Empty;
					cookBBQChickenGoal.mGoalIndex = 4;
					cookBBQChickenGoal.mGoalTarget = 0;
					cookBBQChickenGoal.mIsGoalComplete = false;
					
					if (cookedOnceList.Contains(7019))
					{
						cookBBQChickenGoal.mIsGoalComplete = true;
					}

					goalList.Add(cookBBQChickenGoal);
					
					SCStarGoalInfo deliverStaffSaladGoal = new SCStarGoalInfo();
					deliverStaffSaladGoal.mGoalString = "SC_STAR_GOAL_SALAD_STATION";
					deliverStaffSaladGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/salad_bar_n.png";
					deliverStaffSaladGoal.mGoalIsDecor = false;
					deliverStaffSaladGoal.mGoalSpecialString = string.Empty;
					deliverStaffSaladGoal.mGoalIndex = 5;
					deliverStaffSaladGoal.mGoalTarget = 0;
					deliverStaffSaladGoal.mIsGoalComplete = false;

					if (cookedOnceList.Contains(7021))
					{
						deliverStaffSaladGoal.mIsGoalComplete = true;
					}

					goalList.Add(deliverStaffSaladGoal);

					
					SCStarGoalInfo deliverDinnerGoal = new SCStarGoalInfo();
					deliverDinnerGoal.mGoalString = "SC_STAR_GOAL_FRENCH_CUISINE_LVL_8";
					deliverDinnerGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/french_onion_soup_n.png";
					deliverDinnerGoal.mGoalIsDecor = false;
					deliverDinnerGoal.mGoalSpecialString = string.Empty;
					deliverDinnerGoal.mGoalIndex = 6;
					deliverDinnerGoal.mGoalTarget = 0;
					deliverDinnerGoal.mIsGoalComplete = false;

					if (cookedOnceList.Contains(7034))
					{
						deliverDinnerGoal.mIsGoalComplete = true;
					}

					goalList.Add(deliverDinnerGoal);
					
					
					SCStarGoalInfo openStoreGoal = new SCStarGoalInfo();
					openStoreGoal.mGoalString = "SC_STAR_GOAL_CHEF_STORE";
					openStoreGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/chef_store_icon_n.png";
					openStoreGoal.mGoalIsDecor = false;
					openStoreGoal.mGoalSpecialString = string.Empty;
					openStoreGoal.mGoalIndex = 7;
					openStoreGoal.mGoalTarget = 0;
					openStoreGoal.mIsGoalComplete = false;
					
					// The store goal is driven by tutorial step 132, the same step that
					// ShouldDisableListItemAtIndex checks for this goal's position.
					if (SCTutorialManager.Instance().IsTutorialStepCompleted(132))
					{
						openStoreGoal.mIsGoalComplete = true;
					}
					
					goalList.Add(openStoreGoal);

					SCStarGoalInfo reachLevel10Goal = new SCStarGoalInfo();
					reachLevel10Goal.mGoalString = "SC_STAR_GOAL_LEVEL_10";
					reachLevel10Goal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/level_10_icon.png";
					reachLevel10Goal.mGoalIsDecor = false;
					reachLevel10Goal.mGoalSpecialString = string.Empty;
					reachLevel10Goal.mGoalIndex = 8;
					reachLevel10Goal.mGoalTarget = 0;
					reachLevel10Goal.mIsGoalComplete = false;

					// Complete at level 10 or above, using the level number read at the top of the
					// method.
					if (userScore >= 10)
					{
						reachLevel10Goal.mIsGoalComplete = true;
					}

					goalList.Add(reachLevel10Goal);
				} else
				{
					// Same goals as the config-4 branch without the salad station, with French
					// cuisine moved ahead of BBQ. The indexes run 4 to 7 here instead of 4 to 8.
					SCStarGoalInfo deliverDinnerGoal = new SCStarGoalInfo();
					deliverDinnerGoal.mGoalString = "SC_STAR_GOAL_FRENCH_CUISINE";
					deliverDinnerGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/french_onion_soup_n.png";
					deliverDinnerGoal.mGoalIsDecor = false;
					deliverDinnerGoal.mGoalSpecialString = string.Empty;
					deliverDinnerGoal.mGoalIndex = 4;
					deliverDinnerGoal.mGoalTarget = 0;
					deliverDinnerGoal.mIsGoalComplete = false;

					if (cookedOnceList.Contains(7034))
					{
						deliverDinnerGoal.mIsGoalComplete = true;
					}

					goalList.Add(deliverDinnerGoal);

					SCStarGoalInfo cookBBQChickenGoal = new SCStarGoalInfo();
					cookBBQChickenGoal.mGoalString = "SC_STAR_GOAL_BBQ_CHICKEN";
					cookBBQChickenGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/appliance_n.png";
					cookBBQChickenGoal.mGoalIsDecor = false;
					cookBBQChickenGoal.mGoalSpecialString = string.Empty;
					cookBBQChickenGoal.mGoalIndex = 5;
					cookBBQChickenGoal.mGoalTarget = 0;
					cookBBQChickenGoal.mIsGoalComplete = false;
					
					if (cookedOnceList.Contains(7019))
					{
						cookBBQChickenGoal.mIsGoalComplete = true;
					}

					goalList.Add(cookBBQChickenGoal);
					

					SCStarGoalInfo openStoreGoal = new SCStarGoalInfo();
					openStoreGoal.mGoalString = "SC_STAR_GOAL_CHEF_STORE";
					openStoreGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/chef_store_icon_n.png";
					openStoreGoal.mGoalIsDecor = false;
					openStoreGoal.mGoalSpecialString = string.Empty;
					openStoreGoal.mGoalIndex = 6;
					openStoreGoal.mGoalTarget = 0;
					openStoreGoal.mIsGoalComplete = false;
					
					if (SCTutorialManager.Instance().IsTutorialStepCompleted(132))
					{
						openStoreGoal.mIsGoalComplete = true;
					}
					
					goalList.Add(openStoreGoal);

					SCStarGoalInfo reachLevel10Goal = new SCStarGoalInfo();
					reachLevel10Goal.mGoalString = "SC_STAR_GOAL_LEVEL_10";
					reachLevel10Goal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/level_10_icon.png";
					reachLevel10Goal.mGoalIsDecor = false;
					reachLevel10Goal.mGoalSpecialString = string.Empty;
					reachLevel10Goal.mGoalIndex = 7;
					reachLevel10Goal.mGoalTarget = 0;
					reachLevel10Goal.mIsGoalComplete = false;

					if (userScore >= 10)
					{
						reachLevel10Goal.mIsGoalComplete = true;
					}

					goalList.Add(reachLevel10Goal);
				}
				
				
				// Runs only when rating 0 goals are built, and it records tutorial progress as a
				// side effect of building the list.
				CheckForTutorialCompletion();
			}
			
			// UNITY GOALS
			else
			{
				// Ratings above 0 build goals from configured rules. A rule gives a generic
				// mLimitCount, a specific mObjectList mapping entity id to required count, and for
				// decor a point target in mLimitPoint. A goal is added only when its rule has
				// something to check, and its mGoalIndex comes from the rule's mListIndex, so the
				// later sort follows the configuration.
				SCPlacementRule placeTableRule = starRating.GetTablePlacements();
				if (placeTableRule.mLimitCount > 0 || placeTableRule.mObjectList.Count > 0)
				{
					// Do we have a specific item to place, or a generic target count?
					// If there is a generic target then we need to work out the numbers.
					// if there are specific items in the list to place (either instead or in additon to the generic target) then we need to work out how many of the list have been placed by the user

					SCStarGoalInfo placeTableGoal = new SCStarGoalInfo();
					placeTableGoal.mGoalString = "SC_STAR_GOAL_TABLE_PLACE";
					placeTableGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/utilities_n.png";
					placeTableGoal.mGoalIsDecor = false;
					placeTableGoal.mGoalSpecialString = string.Empty;
					placeTableGoal.mGoalIndex = placeTableRule.mListIndex;
					
					// Generic count: purchased tables of decorative subtype 1, minus the table
					// count recorded at star-up. Example: limit 3, 7 purchased tables and 5
					// recorded give achieved 2, shown as 2/3 and not complete. The result is
					// negative if fewer tables exist than were recorded.
					if (placeTableRule.mLimitCount > 0 && placeTableRule.mObjectList.Count == 0)
					{
						List < SCGameObject > checkForTablePlacementList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1);
						// Takes unpurchased objects out of the list in place, through the ref
						// parameter, before it is counted.
						SCGameObjectManager.Instance.RemoveNonPurchasedItems(ref checkForTablePlacementList);

						// Just the generic number of tables, minus the starting tables
						placeTableGoal.mGoalTarget = placeTableRule.mLimitCount;
						int currentCount = checkForTablePlacementList.Count;
                        placeTableGoal.mGoalAchieved = currentCount - starUpState.mInstalledTableCount;
					}
					else if (placeTableRule.mLimitCount == 0 && placeTableRule.mObjectList.Count > 0)
					{
						// We have a list of items, we now need to achieve THIS amount, which is the count of each specific item added together
						// achieved number is the number of placed items which are in the list
						int listTotalCount = 0;
						int listCurrentCount = 0;
						// Specific list: the target is the sum of the required counts, and
						// achieved is the number of existing objects with each listed entity id,
						// with no purchase filter and no cap per entry. Example: {A:2, B:1} with
						// three A objects and no B gives 3/3, which counts as complete.
						foreach (KeyValuePair<int, int> entry in placeTableRule.mObjectList)
						{
							listTotalCount += entry.Value;

							// now we need to find out how many are currently placed in game
							List<SCGameObject> itemList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entry.Key);
							listCurrentCount += itemList.Count;
						}

						placeTableGoal.mGoalTarget = listTotalCount;
						placeTableGoal.mGoalAchieved = listCurrentCount;
					}
					
					// A rule that has both a limit and an object list matches neither branch
					// above, so the goal keeps the target and achieved values of a newly created
					// SCStarGoalInfo. Completion means achieved at or above the target.
					placeTableGoal.mIsGoalComplete = placeTableGoal.mGoalAchieved >= placeTableGoal.mGoalTarget;
					goalList.Add(placeTableGoal);
				}
				
				SCPlacementRule placeApplianceRule = starRating.GetApplianceAdditions();
				if (placeApplianceRule.mLimitCount > 0 || placeApplianceRule.mObjectList.Count > 0)
				{
					SCStarGoalInfo placeApplianceGoal = new SCStarGoalInfo();
					placeApplianceGoal.mGoalString = "SC_STAR_GOAL_APPLIANCE_ADDITION";
					placeApplianceGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/appliance_n.png";
					placeApplianceGoal.mGoalIsDecor = false;
					placeApplianceGoal.mGoalSpecialString = string.Empty;
					placeApplianceGoal.mGoalIndex = placeApplianceRule.mListIndex;
					
					// count up all PROD and PLACED appliances
					if (placeApplianceRule.mLimitCount > 0 && placeApplianceRule.mObjectList.Count == 0)
					{
						int currentCount = 0;
						
						// Placed and production appliance lists are merged. An object counts only
						// when its state ordinal is at least the placed state. Unlike tables,
						// nothing recorded at star-up is subtracted.
						List<SCGameObject> placedApplianceList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (int)SCEntityApplianceType.EntityApplianceType_Placed, false);
						List<SCGameObject> prodApplianceList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (int)SCEntityApplianceType.EntityApplianceType_Prod, false);

						placedApplianceList.AddRange(prodApplianceList);

						foreach (SCGameObject appliance in placedApplianceList)
						{
							// The check relies on the enum order: any state at or after Placed
							// counts, so reordering SCGameEntityObjectState would change this
							// count.
							if ((int)appliance.GetObjectState() >= (int)SCGameEntityObjectState.eSCGameEntityObjectStatePlaced) // Placed or Prod
							{
								currentCount++;
							}
						}

						placeApplianceGoal.mGoalTarget = placeApplianceRule.mLimitCount;
						placeApplianceGoal.mGoalAchieved = currentCount;
					}
					else if (placeApplianceRule.mLimitCount == 0 && placeApplianceRule.mObjectList.Count > 0)
					{
						int listTotalCount = 0;
						int listCurrentCount = 0;
						foreach (KeyValuePair<int, int> entry in placeApplianceRule.mObjectList)
						{
							listTotalCount += entry.Value;

							// now we need to find out how many are currently placed in game
							List<SCGameObject> itemList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entry.Key);
							// The specific appliance list applies the same state filter, unlike
							// the other specific lists, which count every object of the listed id.
							foreach (SCGameObject appliance in itemList)
							{
								if ((int)appliance.GetObjectState() >= (int)SCGameEntityObjectState.eSCGameEntityObjectStatePlaced) // Placed or Prod
								{
									listCurrentCount++;
								}
							}
						}

						placeApplianceGoal.mGoalTarget = listTotalCount;
						placeApplianceGoal.mGoalAchieved = listCurrentCount;
					}
					
					placeApplianceGoal.mIsGoalComplete = placeApplianceGoal.mGoalAchieved >= placeApplianceGoal.mGoalTarget;
					goalList.Add(placeApplianceGoal);
				}
				
				SCPlacementRule placeRestaurantDecorRule = starRating.GetDecoPlacements(SCDecoTypes.eSCDecoTypeRestaurent);
				// Decor rules can also carry a point target. When the object list is empty and
				// both limits are set, mLimitCount wins over mLimitPoint. The specific-list branch
				// further down runs only when both limits are zero.
				if (placeRestaurantDecorRule.mLimitCount > 0 || placeRestaurantDecorRule.mObjectList.Count > 0 || placeRestaurantDecorRule.mLimitPoint > 0)
				{
					SCStarGoalInfo placeRestaurantDecorGoal = new SCStarGoalInfo();
					placeRestaurantDecorGoal.mGoalString = "SC_STAR_GOAL_REST_DECOR_PLACE";
					placeRestaurantDecorGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/restaurant_n.png";
					placeRestaurantDecorGoal.mGoalIsDecor = false;
					placeRestaurantDecorGoal.mGoalSpecialString = string.Empty;
					placeRestaurantDecorGoal.mGoalIndex = placeRestaurantDecorRule.mListIndex;
					
					if (placeRestaurantDecorRule.mLimitCount > 0 || placeRestaurantDecorRule.mLimitPoint > 0)
					{
						if (placeRestaurantDecorRule.mObjectList.Count == 0)
						{
							// first find out the current number of restaurant deco items placed
							List<SCGameObject> checkForRestaurantCount = new List<SCGameObject>();
							// Placed objects come from decorative subtypes 10, 22, 12, 9, 8, 1, 4
							// and 5 and are then filtered to purchased items. The in-stock lookups
							// below use subtypes 10, 22, 12, 9, 8, 4, 5, 3, 2 and 1, a different
							// set, so editing one set does not change the other.
							checkForRestaurantCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 10, false));
							checkForRestaurantCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 22, false));
							checkForRestaurantCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 12, false));
							checkForRestaurantCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 9, false));
							checkForRestaurantCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 8, false));
							checkForRestaurantCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, false));
							checkForRestaurantCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 4, false));
							checkForRestaurantCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 5, false));
							SCGameObjectManager.Instance.RemoveNonPurchasedItems(ref checkForRestaurantCount);

							// Entities of a subtype that are unlocked up to the player's level.
							// Each one adds its stock count from the game state manager, so items
							// that are owned but not placed also count.
							List<SCGameEntity> checkForRestaurantCountInStock = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 10, userScore);
							List<SCGameEntity> checkForRestaurantCountInStockA1 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 22, userScore);
							List<SCGameEntity> checkForRestaurantCountInStockA2 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 12, userScore);
							List<SCGameEntity> checkForRestaurantCountInStockA3 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 9, userScore);
							List<SCGameEntity> checkForRestaurantCountInStockA4 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 8, userScore);
							List<SCGameEntity> checkForRestaurantCountInStockA5 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 4, userScore);
							List<SCGameEntity> checkForRestaurantCountInStockA6 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 5, userScore);

							List<SCGameEntity> checkForRestaurantCountInStockB1 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 3, userScore);
							List<SCGameEntity> checkForRestaurantCountInStockB2 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 2, userScore);
							List<SCGameEntity> checkForRestaurantCountInStockB3 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, userScore);

							checkForRestaurantCountInStock.AddRange(checkForRestaurantCountInStockA1);
							checkForRestaurantCountInStock.AddRange(checkForRestaurantCountInStockA2);
							checkForRestaurantCountInStock.AddRange(checkForRestaurantCountInStockA3);
							checkForRestaurantCountInStock.AddRange(checkForRestaurantCountInStockA4);
							checkForRestaurantCountInStock.AddRange(checkForRestaurantCountInStockA5);
							checkForRestaurantCountInStock.AddRange(checkForRestaurantCountInStockA6);


							checkForRestaurantCountInStock.AddRange(checkForRestaurantCountInStockB1);
							checkForRestaurantCountInStock.AddRange(checkForRestaurantCountInStockB2);
							checkForRestaurantCountInStock.AddRange(checkForRestaurantCountInStockB3);

							if (placeRestaurantDecorRule.mLimitCount > 0)
							{
								// Just the generic number of objects, minus the starting objs
								placeRestaurantDecorGoal.mGoalTarget = placeRestaurantDecorRule.mLimitCount;
								// Count mode adds placed purchased objects, in-stock counts, and
								// wall and floor pattern counts, then subtracts the restaurant
								// decor count recorded at star-up.
								int currentCount = checkForRestaurantCount.Count;
								foreach (SCGameEntity listObj in checkForRestaurantCountInStock)
								{
									if (listObj != null)
									{
										// The null check guards entries of the unlocked list
										// itself. The stock count is looked up by entity id cast
										// to int.
										currentCount += SCGameStateManager.Instance.GetCountInStock((int)listObj.GetEntityID());
									}
								}

								// plot/floor deco group
								Dictionary<int, int> plotRestDeco = SCWallManager.Instance.GetBasePatterenList(0);
								foreach (KeyValuePair<int, int> entry in plotRestDeco)
								{
									currentCount += entry.Value;
								}	

								Dictionary<int, int> floorRestDeco = SCFloorManager.Instance.GetBasePatterenList(0);
								foreach (KeyValuePair<int, int> entry in floorRestDeco)
								{
									currentCount += entry.Value;
								}

                                // Example: 6 placed purchased objects, 4 in stock, 2 wall and 3
                                // floor patterns give 15. With 10 recorded at star-up the row
                                // shows 5 against the limit.
                                placeRestaurantDecorGoal.mGoalAchieved = currentCount - starUpState.mInstalledRestDecoCount;
							}
							else if (placeRestaurantDecorRule.mLimitPoint > 0)
							{
								// Points mode weighs each counted item by its entity's decor point
								// value: placed objects through their entity reference, stock as
								// count times points, and patterns as count times the points of
								// the entity with that key, skipping keys with no entity. Example:
								// two placed items worth 5 and three stocked items worth 2 give
								// 16.
								int currentPoint = 0;

								foreach (SCGameObject listObj in checkForRestaurantCount)
								{
									currentPoint += listObj.GetGameEntityRef().GetDecorPoint();
								}

								foreach (SCGameEntity listObj in checkForRestaurantCountInStock)
								{
									if (listObj != null)
									{
										currentPoint += (SCGameStateManager.Instance.GetCountInStock((int)listObj.GetEntityID()) * (listObj.GetDecorPoint()));
									}
								}

								// plot/floor deco group
								Dictionary<int, int> plotRestDeco = SCWallManager.Instance.GetBasePatterenList(0);
								foreach (KeyValuePair<int, int> entry in plotRestDeco)
								{
									SCGameEntity tempRef = SCGameEntityManager.Instance.GetGameEntity((uint)entry.Key);
									if (tempRef != null)
									{
										currentPoint += entry.Value * tempRef.GetDecorPoint();
									}
								}

								Dictionary<int, int> floorRestDeco = SCFloorManager.Instance.GetBasePatterenList(0);
								foreach (KeyValuePair<int, int> entry in floorRestDeco)
								{
									SCGameEntity tempRef = SCGameEntityManager.Instance.GetGameEntity((uint)entry.Key);
									if (tempRef != null)
									{
										currentPoint += entry.Value * tempRef.GetDecorPoint();
									}
								}

								placeRestaurantDecorGoal.mGoalTarget = placeRestaurantDecorRule.mLimitPoint;
                                // Points mode subtracts the same restaurant decor count field that
                                // count mode subtracts.
                                placeRestaurantDecorGoal.mGoalAchieved = currentPoint - starUpState.mInstalledRestDecoCount;

								// Points mode switches to the _VAL description key and sets
								// mGoalIsDecor, which makes ListElementItemAtIndex show the hex
								// decor outline on this row.
								placeRestaurantDecorGoal.mGoalString = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
								placeRestaurantDecorGoal.mGoalIsDecor = true;


							}
						}
					}

					// The specific list counts every existing object of each listed id, with no
					// purchase filter, against the summed required counts.
					if (placeRestaurantDecorRule.mLimitCount == 0 && placeRestaurantDecorRule.mObjectList.Count > 0 && placeRestaurantDecorRule.mLimitPoint == 0)
					{
						int listTotalCount = 0;
						int listCurrentCount = 0;
						foreach (KeyValuePair<int, int> entry in placeRestaurantDecorRule.mObjectList)
						{
							listTotalCount += entry.Value;

							// now we need to find out how many are currently placed in game
							List<SCGameObject> itemList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entry.Key);
							listCurrentCount += itemList.Count;
						}
						
						placeRestaurantDecorGoal.mGoalTarget = listTotalCount;
						placeRestaurantDecorGoal.mGoalAchieved = listCurrentCount;
					}
					
					placeRestaurantDecorGoal.mIsGoalComplete = placeRestaurantDecorGoal.mGoalAchieved >= placeRestaurantDecorGoal.mGoalTarget;

					goalList.Add(placeRestaurantDecorGoal);
				}
				
				// Same structure as the restaurant goal, using kitchen decor subtypes 18, 20, 19,
				// 21, 17 and 15, wall and floor group 1, and the kitchen count recorded at
				// star-up. The in-stock lookups add subtypes 16 and 14, which the placed list does
				// not include.
				SCPlacementRule placeKitchenDecorRule = starRating.GetDecoPlacements(SCDecoTypes.eSCDecoTypeKitchen);
				if (placeKitchenDecorRule.mLimitCount > 0 || placeKitchenDecorRule.mObjectList.Count > 0 || placeKitchenDecorRule.mLimitPoint > 0)
				{
					SCStarGoalInfo placeKitchenDecorGoal = new SCStarGoalInfo();
					placeKitchenDecorGoal.mGoalString = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE";
					placeKitchenDecorGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/kitchen_n.png";
					placeKitchenDecorGoal.mGoalIsDecor = false;
					placeKitchenDecorGoal.mGoalSpecialString = string.Empty;
					placeKitchenDecorGoal.mGoalIndex = placeKitchenDecorRule.mListIndex;
					
					if (placeKitchenDecorRule.mLimitCount > 0 || placeKitchenDecorRule.mLimitPoint > 0)
					{
						if (placeKitchenDecorRule.mObjectList.Count == 0)
						{
							// first find out the current number of kitchen deco items placed
							List<SCGameObject> checkForKitchenCount = new List<SCGameObject>();
							checkForKitchenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 18, false));
							checkForKitchenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 20, false));
							checkForKitchenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 19, false));
							checkForKitchenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 21, false));
							checkForKitchenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 17, false));
							checkForKitchenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 15, false));
							SCGameObjectManager.Instance.RemoveNonPurchasedItems(ref checkForKitchenCount);

							List<SCGameEntity> checkForKitchenCountInStock = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 18, userScore);
							List<SCGameEntity> checkForKitchenCountInStockA1 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 20, userScore);
							List<SCGameEntity> checkForKitchenCountInStockA2 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 19, userScore);
							List<SCGameEntity> checkForKitchenCountInStockA3 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 21, userScore);
							List<SCGameEntity> checkForKitchenCountInStockA4 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 17, userScore);
							List<SCGameEntity> checkForKitchenCountInStockA5 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 15, userScore);

							List<SCGameEntity> checkForKitchenCountInStockB1 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 16, userScore);
							List<SCGameEntity> checkForKitchenCountInStockB2 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 14, userScore);

							checkForKitchenCountInStock.AddRange(checkForKitchenCountInStockA1);
							checkForKitchenCountInStock.AddRange(checkForKitchenCountInStockA2);
							checkForKitchenCountInStock.AddRange(checkForKitchenCountInStockA3);
							checkForKitchenCountInStock.AddRange(checkForKitchenCountInStockA4);
							checkForKitchenCountInStock.AddRange(checkForKitchenCountInStockA5);

							checkForKitchenCountInStock.AddRange(checkForKitchenCountInStockB1);
							checkForKitchenCountInStock.AddRange(checkForKitchenCountInStockB2);


							if (placeKitchenDecorRule.mLimitCount > 0)
							{
								// Just the generic number of objects, minus the starting objs
								placeKitchenDecorGoal.mGoalTarget = placeKitchenDecorRule.mLimitCount;
								int currentCount = checkForKitchenCount.Count;
								foreach (SCGameEntity listObj in checkForKitchenCountInStock)
								{
									if (listObj != null)
									{
										currentCount += SCGameStateManager.Instance.GetCountInStock((int)listObj.GetEntityID());
									}
								}

								// plot/floor deco group
								Dictionary<int, int> plotRestDeco = SCWallManager.Instance.GetBasePatterenList(1);
								foreach (KeyValuePair<int, int> entry in plotRestDeco)
								{
									currentCount += entry.Value;
								}	

								Dictionary<int, int> floorRestDeco = SCFloorManager.Instance.GetBasePatterenList(1);
								foreach (KeyValuePair<int, int> entry in floorRestDeco)
								{
									currentCount += entry.Value;
								}

                                placeKitchenDecorGoal.mGoalAchieved = currentCount - starUpState.mInstalledKitcDecoCount;
							}
							else if (placeKitchenDecorRule.mLimitPoint > 0)
							{
								int currentPoint = 0;

								foreach (SCGameObject listObj in checkForKitchenCount)
								{
									currentPoint += listObj.GetGameEntityRef().GetDecorPoint();
								}

								foreach (SCGameEntity listObj in checkForKitchenCountInStock)
								{
									if (listObj != null)
									{
										currentPoint += (SCGameStateManager.Instance.GetCountInStock((int)listObj.GetEntityID()) * (listObj.GetDecorPoint()));
									}
								}

								// plot/floor deco group
								Dictionary<int, int> plotRestDeco = SCWallManager.Instance.GetBasePatterenList(1);
								foreach (KeyValuePair<int, int> entry in plotRestDeco)
								{
									SCGameEntity tempRef = SCGameEntityManager.Instance.GetGameEntity((uint)entry.Key);
									if (tempRef != null)
									{
										currentPoint += entry.Value * tempRef.GetDecorPoint();
									}
								}

								Dictionary<int, int> floorRestDeco = SCFloorManager.Instance.GetBasePatterenList(1);
								foreach (KeyValuePair<int, int> entry in floorRestDeco)
								{
									SCGameEntity tempRef = SCGameEntityManager.Instance.GetGameEntity((uint)entry.Key);
									if (tempRef != null)
									{
										currentPoint += entry.Value * tempRef.GetDecorPoint();
									}
								}

								placeKitchenDecorGoal.mGoalTarget = placeKitchenDecorRule.mLimitPoint;
                                placeKitchenDecorGoal.mGoalAchieved = currentPoint - starUpState.mInstalledKitcDecoCount;

                                placeKitchenDecorGoal.mGoalString = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
								placeKitchenDecorGoal.mGoalIsDecor = true;

							}
						}
					}

					if (placeKitchenDecorRule.mLimitCount == 0 && placeKitchenDecorRule.mObjectList.Count > 0 && placeKitchenDecorRule.mLimitPoint == 0)
					{
						int listTotalCount = 0;
						int listCurrentCount = 0;
						foreach (KeyValuePair<int, int> entry in placeKitchenDecorRule.mObjectList)
						{
							listTotalCount += entry.Value;

							// now we need to find out how many are currently placed in game
							List<SCGameObject> itemList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entry.Key);
							listCurrentCount += itemList.Count;
						}
						
						placeKitchenDecorGoal.mGoalTarget = listTotalCount;
						placeKitchenDecorGoal.mGoalAchieved = listCurrentCount;
					}
					
					placeKitchenDecorGoal.mIsGoalComplete = placeKitchenDecorGoal.mGoalAchieved >= placeKitchenDecorGoal.mGoalTarget;

					goalList.Add(placeKitchenDecorGoal);
				}
				
				// Same structure again for farm decor from subtypes 11 and 24, but neither mode
				// adds wall or floor patterns.
				SCPlacementRule placeFarmDecorRule = starRating.GetDecoPlacements(SCDecoTypes.eSCDecoTypeFarm);
				if (placeFarmDecorRule.mLimitCount > 0 || placeFarmDecorRule.mObjectList.Count > 0 || placeFarmDecorRule.mLimitPoint > 0)
				{
					SCStarGoalInfo placeFarmDecorGoal = new SCStarGoalInfo();
					placeFarmDecorGoal.mGoalString = "SC_STAR_GOAL_FARM_DECOR_PLACE";
					placeFarmDecorGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/backyard_n.png";
					placeFarmDecorGoal.mGoalIsDecor = false;
					placeFarmDecorGoal.mGoalSpecialString = string.Empty;
					placeFarmDecorGoal.mGoalIndex = placeFarmDecorRule.mListIndex;
					
					if (placeFarmDecorRule.mLimitCount > 0 || placeFarmDecorRule.mLimitPoint > 0)
					{
						if (placeFarmDecorRule.mObjectList.Count == 0)
						{
							// first find out the current number of farm deco items placed
							List<SCGameObject> checkForFarmCount = new List<SCGameObject>();
							checkForFarmCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 11, false));
							checkForFarmCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 24, false));
							SCGameObjectManager.Instance.RemoveNonPurchasedItems(ref checkForFarmCount);

							List<SCGameEntity> checkForFarmCountInStock = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 11, userScore);
							List<SCGameEntity> checkForFarmCountInStock2 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 24, userScore);

							checkForFarmCountInStock.AddRange(checkForFarmCountInStock2);

							if (placeFarmDecorRule.mLimitCount > 0)
							{
								// Just the generic number of objects, minus the starting objs
								placeFarmDecorGoal.mGoalTarget = placeFarmDecorRule.mLimitCount;
								int currentCount = checkForFarmCount.Count;
								foreach (SCGameEntity listObj in checkForFarmCountInStock)
								{
									if (listObj != null)
									{
										currentCount += SCGameStateManager.Instance.GetCountInStock((int)listObj.GetEntityID());
									}
								}

                                // Example: 3 placed purchased farm items and 2 in stock, with 4
                                // recorded at star-up, give achieved 1.
                                placeFarmDecorGoal.mGoalAchieved = currentCount - starUpState.mInstalledFarmDecoCount;
							}
							else if (placeFarmDecorRule.mLimitPoint > 0)
							{
								int currentPoint = 0;

								foreach (SCGameObject listObj in checkForFarmCount)
								{
									currentPoint += listObj.GetGameEntityRef().GetDecorPoint();
								}

								foreach (SCGameEntity listObj in checkForFarmCountInStock)
								{
									if (listObj != null)
									{
										currentPoint += (SCGameStateManager.Instance.GetCountInStock((int)listObj.GetEntityID()) * (listObj.GetDecorPoint()));
									}
								}

                                placeFarmDecorGoal.mGoalTarget = placeFarmDecorRule.mLimitPoint;
                                placeFarmDecorGoal.mGoalAchieved = currentPoint - starUpState.mInstalledFarmDecoCount;

                                placeFarmDecorGoal.mGoalString = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
								placeFarmDecorGoal.mGoalIsDecor = true;


							}
						}
					}

					if (placeFarmDecorRule.mLimitCount == 0 && placeFarmDecorRule.mObjectList.Count > 0 && placeFarmDecorRule.mLimitPoint == 0)
					{
						int listTotalCount = 0;
						int listCurrentCount = 0;
						foreach (KeyValuePair<int, int> entry in placeFarmDecorRule.mObjectList)
						{
							listTotalCount += entry.Value;

							// now we need to find out how many are currently placed in game
							List<SCGameObject> itemList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entry.Key);
							listCurrentCount += itemList.Count;
						}
						
						placeFarmDecorGoal.mGoalTarget = listTotalCount;
						placeFarmDecorGoal.mGoalAchieved = listCurrentCount;
					}
					
					placeFarmDecorGoal.mIsGoalComplete = placeFarmDecorGoal.mGoalAchieved >= placeFarmDecorGoal.mGoalTarget;

					goalList.Add(placeFarmDecorGoal);
				}
				
				// Garden decor follows the same structure with wall and floor group 2. The
				// in-stock lookups also include subtypes 27 and 25, which the placed list does
				// not.
				SCPlacementRule placeGardenDecorRule = starRating.GetDecoPlacements(SCDecoTypes.eSCDecoTypeGarden);
				if (placeGardenDecorRule.mLimitCount > 0 || placeGardenDecorRule.mObjectList.Count > 0 || placeGardenDecorRule.mLimitPoint > 0)
				{
					SCStarGoalInfo placeGardenDecorGoal = new SCStarGoalInfo();
					placeGardenDecorGoal.mGoalString = "SC_STAR_GOAL_GARDEN_DECOR_PLACE";
					placeGardenDecorGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/garden_restaurant_n.png";
					placeGardenDecorGoal.mGoalIsDecor = false;
					placeGardenDecorGoal.mGoalSpecialString = string.Empty;
					placeGardenDecorGoal.mGoalIndex = placeGardenDecorRule.mListIndex;

					// Garden unlocks are measured from when the garden was built: the player's
					// level is reduced by the constructed level minus one. Example: player level
					// 20 and a garden built at level 15 give 14 and an unlock level of 6 for the
					// in-stock lookups below.
					int gardenContructedLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
					int unlockDecoUserScore = userScore - gardenContructedLevel;
					
					if (placeGardenDecorRule.mLimitCount > 0 || placeGardenDecorRule.mLimitPoint > 0)
					{
						if (placeGardenDecorRule.mObjectList.Count == 0)
						{
							// first find out the current number of garden deco items placed
							List<SCGameObject> checkForGardenCount = new List<SCGameObject>();
							checkForGardenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 29, false));
							checkForGardenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 31, false));
							checkForGardenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 30, false));
							checkForGardenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 28, false));
							checkForGardenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 26, false));
							checkForGardenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 32, false));
							checkForGardenCount.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 34, false));
							SCGameObjectManager.Instance.RemoveNonPurchasedItems(ref checkForGardenCount);

							List<SCGameEntity> checkForGardenCountInStock = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 29, unlockDecoUserScore);
							List<SCGameEntity> checkForGardenCountInStockA1 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 31, unlockDecoUserScore);
							List<SCGameEntity> checkForGardenCountInStockA2 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 30, unlockDecoUserScore);
							List<SCGameEntity> checkForGardenCountInStockA3 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 28, unlockDecoUserScore);
							List<SCGameEntity> checkForGardenCountInStockA4 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 26, unlockDecoUserScore);
							List<SCGameEntity> checkForGardenCountInStockA5 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 32, unlockDecoUserScore);

							List<SCGameEntity> checkForGardenCountInStockB1 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 27, unlockDecoUserScore);
							List<SCGameEntity> checkForGardenCountInStockB2 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 25, unlockDecoUserScore);

							List<SCGameEntity> checkForGardenCountInStockC1 = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 34, unlockDecoUserScore);
							
							checkForGardenCountInStock.AddRange(checkForGardenCountInStockA1);
							checkForGardenCountInStock.AddRange(checkForGardenCountInStockA2);
							checkForGardenCountInStock.AddRange(checkForGardenCountInStockA3);
							checkForGardenCountInStock.AddRange(checkForGardenCountInStockA4);
							checkForGardenCountInStock.AddRange(checkForGardenCountInStockA5);

							checkForGardenCountInStock.AddRange(checkForGardenCountInStockB1);
							checkForGardenCountInStock.AddRange(checkForGardenCountInStockB2);

							checkForGardenCountInStock.AddRange(checkForGardenCountInStockC1);
						
							if (placeGardenDecorRule.mLimitCount > 0)
							{
								// Just the generic number of objects, minus the starting objs
								placeGardenDecorGoal.mGoalTarget = placeGardenDecorRule.mLimitCount;
								int currentCount = checkForGardenCount.Count;
								foreach (SCGameEntity listObj in checkForGardenCountInStock)
								{
									if (listObj != null)
									{
										currentCount += SCGameStateManager.Instance.GetCountInStock((int)listObj.GetEntityID());
									}
								}

								// plot/floor deco group
								Dictionary<int, int> plotRestDeco = SCWallManager.Instance.GetBasePatterenList(2);
								foreach (KeyValuePair<int, int> entry in plotRestDeco)
								{
									currentCount += entry.Value;
								}	

								Dictionary<int, int> floorRestDeco = SCFloorManager.Instance.GetBasePatterenList(2);
								foreach (KeyValuePair<int, int> entry in floorRestDeco)
								{
									currentCount += entry.Value;
								}

                                placeGardenDecorGoal.mGoalAchieved = currentCount - starUpState.mInstalledGardenDecoCount;
							}
							else if (placeGardenDecorRule.mLimitPoint > 0)
							{
								int currentPoint = 0;

								foreach (SCGameObject listObj in checkForGardenCount)
								{
									currentPoint += listObj.GetGameEntityRef().GetDecorPoint();
								}

								foreach (SCGameEntity listObj in checkForGardenCountInStock)
								{
									if (listObj != null)
									{
										currentPoint += (SCGameStateManager.Instance.GetCountInStock((int)listObj.GetEntityID()) * (listObj.GetDecorPoint()));
									}
								}

								// plot/floor deco group
								Dictionary<int, int> plotRestDeco = SCWallManager.Instance.GetBasePatterenList(2);
								foreach (KeyValuePair<int, int> entry in plotRestDeco)
								{
									SCGameEntity tempRef = SCGameEntityManager.Instance.GetGameEntity((uint)entry.Key);
									if (tempRef != null)
									{
										currentPoint += entry.Value * tempRef.GetDecorPoint();
									}
								}

								Dictionary<int, int> floorRestDeco = SCFloorManager.Instance.GetBasePatterenList(2);
								foreach (KeyValuePair<int, int> entry in floorRestDeco)
								{
									SCGameEntity tempRef = SCGameEntityManager.Instance.GetGameEntity((uint)entry.Key);
									if (tempRef != null)
									{
										currentPoint += entry.Value * tempRef.GetDecorPoint();
									}
								}

                                placeGardenDecorGoal.mGoalTarget = placeGardenDecorRule.mLimitPoint;
                                placeGardenDecorGoal.mGoalAchieved = currentPoint - starUpState.mInstalledGardenDecoCount;

                                placeGardenDecorGoal.mGoalString = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
								placeGardenDecorGoal.mGoalIsDecor = true;

								// Points mode only: achieved is forced to 0 when the constructed
								// level is 1 or lower, overriding the computed points.
								gardenContructedLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
								if (gardenContructedLevel <= 0)
								{
									placeGardenDecorGoal.mGoalAchieved = 0;
								}
							}
						}
					}

					if (placeGardenDecorRule.mLimitCount == 0 && placeGardenDecorRule.mObjectList.Count > 0 && placeGardenDecorRule.mLimitPoint == 0)
					{
						int listTotalCount = 0;
						int listCurrentCount = 0;
						foreach (KeyValuePair<int, int> entry in placeGardenDecorRule.mObjectList)
						{
							listTotalCount += entry.Value;

							// now we need to find out how many are currently placed in game
							List<SCGameObject> itemList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entry.Key);
							listCurrentCount += itemList.Count;
						}
						
						placeGardenDecorGoal.mGoalTarget = listTotalCount;
						placeGardenDecorGoal.mGoalAchieved = listCurrentCount;
					}
					
					placeGardenDecorGoal.mIsGoalComplete = placeGardenDecorGoal.mGoalAchieved >= placeGardenDecorGoal.mGoalTarget;

					goalList.Add(placeGardenDecorGoal);
				}

				// Generic count: actors of the staff and player user subtypes, minus the chef
				// count recorded at star-up. The player subtype is counted along with the staff.
				SCPlacementRule hireStaffRule = starRating.GetStaffHires();
				if (hireStaffRule.mLimitCount > 0 || hireStaffRule.mObjectList.Count > 0)
				{
					SCStarGoalInfo hireStaffGoal = new SCStarGoalInfo();
					hireStaffGoal.mGoalString = "SC_STAR_GOAL_STAFF_HIRE";
					hireStaffGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/chef_n.png";
					hireStaffGoal.mGoalIsDecor = false;
					hireStaffGoal.mGoalSpecialString = string.Empty;
					hireStaffGoal.mGoalIndex = hireStaffRule.mListIndex;
					
					if (hireStaffRule.mLimitCount > 0 && hireStaffRule.mObjectList.Count == 0)
					{
						List<SCGameObject> hiredStaffList = new List<SCGameObject>();
						hiredStaffList.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeActor, (int)SCEntityUserType.EntityUserType_Staff, false));
						hiredStaffList.AddRange(SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeActor, (int)SCEntityUserType.EntityUserType_Player, false));

						hireStaffGoal.mGoalTarget = hireStaffRule.mLimitCount;
						hireStaffGoal.mGoalAchieved = hiredStaffList.Count - starUpState.mHiredCheffCount;
					}
					else if (hireStaffRule.mLimitCount == 0 && hireStaffRule.mObjectList.Count > 0)
					{
						int listTotalCount = 0;
						int listCurrentCount = 0;
						foreach (KeyValuePair<int, int> entry in hireStaffRule.mObjectList)
						{
							listTotalCount += entry.Value;

							// now we need to find out how many are currently placed in game
							List<SCGameObject> itemList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entry.Key);
							listCurrentCount += itemList.Count;
						}
						
						hireStaffGoal.mGoalTarget = listTotalCount;
						hireStaffGoal.mGoalAchieved = listCurrentCount;
					}
					
					hireStaffGoal.mIsGoalComplete = hireStaffGoal.mGoalAchieved >= hireStaffGoal.mGoalTarget;
					goalList.Add(hireStaffGoal);
				}

				SCPlacementRule plotConstructionRule = starRating.GetPlotConstructions();
				if (plotConstructionRule.mLimitCount > 0 || plotConstructionRule.mObjectList.Count > 0)
				{
					SCStarGoalInfo plotConstructionGoal = new SCStarGoalInfo();
					plotConstructionGoal.mGoalString = "SC_STAR_GOAL_PLOT_CONSTRUCT";
					plotConstructionGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/plot_n.png";
					plotConstructionGoal.mGoalIsDecor = false;
					plotConstructionGoal.mGoalSpecialString = string.Empty;
					plotConstructionGoal.mGoalIndex = plotConstructionRule.mListIndex;

					// Generic count: unlocked terrain groups, minus the plots recorded at star-up,
					// minus the unlocked groups that utility rules list. Groups unlocked by
					// utility rules are therefore not counted as plots.
					if (plotConstructionRule.mLimitCount > 0 && plotConstructionRule.mObjectList.Count == 0)
					{
						// count the unlocked unloacted plots

						List<int> allUnlockedTerrainGroups = SCTerrainUnlockManager.Instance.GetUnlockedTerrainGroup();

						allUnlockedTerrainGroups.Sort();
						allUnlockedTerrainGroups.Distinct().ToList();

						// Starts at 1, so one more group is always removed beyond the matched
						// utility keys.
						int starRatingCheckUtilities = 1;
						int starLevelToCheckIndex = (int)SCStarRatingConfigManager.Instance().GetMaxStarRating();
						SCStarRating starLevelDetails = SCStarRatingConfigManager.Instance().GetStarRatingDetails((uint)starLevelToCheckIndex);

						// Walks every rating from the maximum down to 1 and counts each utility
						// rule key that is an unlocked group; rating 0 is never read. A key listed
						// in several ratings is counted once per listing. The maximum rating must
						// have details, since the first pass reads it without a check.
						do
						{
							List< SCPlacementRule > tempRuleList = starLevelDetails.GetUtitilityConstructions();
							for( int i = 0; i < tempRuleList.Count; i ++ )
							{
								SCPlacementRule tempRule = tempRuleList[i];
								
								Dictionary<int, int> plotConstructObjectList = tempRule.mObjectList;
								foreach (KeyValuePair<int, int> entry in plotConstructObjectList)
								{
									if (allUnlockedTerrainGroups.Contains(entry.Key))
									{
										starRatingCheckUtilities ++;
									}
								}
							}
							
							starLevelToCheckIndex -= 1;
							starLevelDetails = SCStarRatingConfigManager.Instance().GetStarRatingDetails((uint)starLevelToCheckIndex);
						}
						while (starLevelToCheckIndex > 0 && starLevelDetails != null);

						// Just the generic number of plots, minus the starting plots
						plotConstructionGoal.mGoalTarget = plotConstructionRule.mLimitCount;
						// Example: 9 unlocked groups, 3 starting plots and 2 unlocked utility keys
						// give 9 - 3 - (1 + 2) = 3.
						plotConstructionGoal.mGoalAchieved = allUnlockedTerrainGroups.Count - starUpState.mUnlockedTerrainPlotsCount - starRatingCheckUtilities;
					}
					else if (plotConstructionRule.mLimitCount == 0 && plotConstructionRule.mObjectList.Count > 0)
					{
						int listTotalCount = 0;
						int listCurrentCount = 0;
						foreach (KeyValuePair<int, int> entry in plotConstructionRule.mObjectList)
						{
							listTotalCount += entry.Value;

							// Each listed terrain group adds one when unlocked, while the target
							// adds its configured count. Example: {g1:1, g2:1} with only g1
							// unlocked shows 1/2.
							bool isTerrainIdUnlocked = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(entry.Key);
							if (isTerrainIdUnlocked)
							{
								listCurrentCount++;
							}
						}
						
						plotConstructionGoal.mGoalTarget = listTotalCount;
						plotConstructionGoal.mGoalAchieved = listCurrentCount;
					}
					
					plotConstructionGoal.mIsGoalComplete = plotConstructionGoal.mGoalAchieved >= plotConstructionGoal.mGoalTarget;
					goalList.Add(plotConstructionGoal);
				}

				// Each utility rule becomes its own goal, while every other category gives at most
				// one. Progress uses the same terrain-unlock check as the plot list branch.
				List<SCPlacementRule> utilityConstructionRuleList = starRating.GetUtitilityConstructions();
				for( int i = 0; i < utilityConstructionRuleList.Count; i ++ )
				{	
					SCPlacementRule utilityConstructionRule = utilityConstructionRuleList[i];
					
					if (utilityConstructionRule.mLimitCount > 0 || utilityConstructionRule.mObjectList.Count > 0)
					{
						SCStarGoalInfo utilityConstructionGoal = new SCStarGoalInfo();
						utilityConstructionGoal.mGoalString = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
						utilityConstructionGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/";
						utilityConstructionGoal.mGoalIsDecor = false;
						utilityConstructionGoal.mGoalSpecialString = string.Empty;
						utilityConstructionGoal.mGoalIndex = utilityConstructionRule.mListIndex;
						
						if (utilityConstructionRule.mLimitCount > 0 && utilityConstructionRule.mObjectList.Count == 0)
						{
							// Don't have generic list of utilities, only specific ones, so this code shouldn't be triggered
						}
						else if (utilityConstructionRule.mLimitCount == 0 && utilityConstructionRule.mObjectList.Count > 0)
						{
							int listTotalCount = 0;
							int listCurrentCount = 0;
							foreach (KeyValuePair<int, int> entry in utilityConstructionRule.mObjectList)
							{
								listTotalCount += entry.Value;

								bool isTerrainIdUnlocked = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(entry.Key);
								if (isTerrainIdUnlocked)
								{
									listCurrentCount++;
								}
							}
							
							utilityConstructionGoal.mGoalTarget = listTotalCount;
							utilityConstructionGoal.mGoalAchieved = listCurrentCount;
						}
						
						// A rule with a limit and no object list leaves target and achieved at
						// their initial values, and completion is computed from those values.
						utilityConstructionGoal.mIsGoalComplete = utilityConstructionGoal.mGoalAchieved >= utilityConstructionGoal.mGoalTarget;
						
						// For utility rules, mLimitPoint holds an entity id. The entity's name
						// becomes mGoalSpecialString, which ListElementItemAtIndex localizes and
						// formats into the goal text, and its first image name completes the icon
						// path. Example: image name X gives
						// assets/images/ui_graphics/gameplay_scene/X_n.png.
						SCGameEntity entityRef = SCGameEntityManager.Instance.GetGameEntity((uint)utilityConstructionRule.mLimitPoint);
						if (entityRef != null)
						{
							utilityConstructionGoal.mGoalSpecialString = entityRef.GetEntityName();
							utilityConstructionGoal.mGoalIconPath = utilityConstructionGoal.mGoalIconPath + entityRef.GetImageName(0) + "_n.png";
						}
						else
						{
							// An empty icon path makes ListElementItemAtIndex leave the row icon
							// without graphics.
							utilityConstructionGoal.mGoalIconPath = string.Empty;
						}

						goalList.Add(utilityConstructionGoal);
					}
				}
				
				// Friend goals are built from a plain count, not from a placement rule. Achieved
				// is the friend count held in the star-up state, with no other subtraction.
				int friendRuleCount = starRating.GetFriendAdditions();
				if (friendRuleCount > 0)
				{
					SCStarGoalInfo addFriendGoal = new SCStarGoalInfo();
					addFriendGoal.mGoalString = "SC_STAR_GOAL_FRIEND_ADD";
					addFriendGoal.mGoalIconPath = "assets/images/ui_graphics/gameplay_scene/invite_chef_n.png";
					addFriendGoal.mGoalIsDecor = false;
					addFriendGoal.mGoalSpecialString = string.Empty;
					addFriendGoal.mGoalIndex = starRating.GetFriendAdditionsIndex();
					addFriendGoal.mGoalTarget = friendRuleCount;
					addFriendGoal.mGoalAchieved = starUpState.mAddedFriendCount;
					addFriendGoal.mIsGoalComplete = addFriendGoal.mGoalAchieved >= addFriendGoal.mGoalTarget;
					goalList.Add(addFriendGoal);
				}
			}
			return goalList;
		}

		/// <summary>
		/// Fills the reward panel from the next rating's details, then sorts mGoalList and reloads
		/// the list. The sort and reload also run when no next rating exists; the panel then keeps
		/// what SetupScene left.
		/// </summary>
		private void ShowRewardPanelFor(int inStarLevel)
		{

			SCStarRating nextStarRatingDetails = SCStarRatingConfigManager.Instance().GetStarRatingDetails(((uint)inStarLevel + 1));
			if (nextStarRatingDetails != null)
			{
				// Five icons, one per rating. The current rating, not the next one, picks the
				// entry, so inStarLevel must be between 0 and 4 here.
				List<string> starIconList = new List<string>();
				starIconList.Add("assets/images/ui_graphics/common/station_chef_icon.png");
				starIconList.Add("assets/images/ui_graphics/common/sous_chef_icon.png");
				starIconList.Add("assets/images/ui_graphics/common/head_chef_icon.png");
				starIconList.Add("assets/images/ui_graphics/common/executive_chef_icon.png");
				starIconList.Add("assets/images/ui_graphics/common/star_chef_icon.png");

				CRenderElement rewardPanel = renderElement.ChildWithTag(9075);
				
				CTextImageElement newLevelTI = rewardPanel.ChildWithTag<CTextImageElement>(11079, true);
				// Shows the next rating's star number, replacing the 0 set in SetupScene.
				newLevelTI.SetText(CUtilities.CStringWithFormat("%d", new object[] {nextStarRatingDetails.GetStarRating()}));

				CRenderElement starIconGrey = rewardPanel.ChildWithTag(9078, false);
				starIconGrey.SetColor(SCDefaults.SC_WHITE_COLOR);
				starIconGrey.ClearGraphics();
				List<string> convertList = new List<string>();
				// The same single-path list supplies both the grey icon and the new star icon, so
				// both show the current rating's icon.
				convertList.Add(starIconList[inStarLevel]);
				starIconGrey.SetGraphics(convertList);
				starIconGrey.UseLocalizedTexture(true);

				CRenderElement newStarIcon = rewardPanel.ChildWithTag(9122, false);
				newStarIcon.SetColor(SCDefaults.SC_WHITE_COLOR);
				newStarIcon.ClearGraphics();
				newStarIcon.SetGraphics(convertList);
				
				// The outline element shows the utility reward item. When that item exists, the
				// plain star icon is hidden so only the item image shows. When it does not, the
				// reward text and grey icon are hidden instead, leaving the star icon.
				CRenderElement newStarIconOutline = rewardPanel.ChildWithTag(9080, false);
				newStarIconOutline.SetColor(SCDefaults.SC_CLEAR_COLOR);

				CTextImageElement newRewardTI = rewardPanel.ChildWithTag<CTextImageElement>(11108, true);
				SCGameEntity utilityRewardEntity = SCGameEntityManager.Instance.GetGameEntity( nextStarRatingDetails.GetUnlockedItemID() );
				if (utilityRewardEntity != null)
				{
					SCGameObjectManager.Instance.FillItemForElement(newStarIconOutline, utilityRewardEntity.GetEntityType(), (int)utilityRewardEntity.GetEntityID(), true, true);
					newRewardTI.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(utilityRewardEntity.GetEntityName()));

					newStarIcon.SetIsVisible(false);
				}
				else
				{
					newRewardTI.renderElement.SetIsVisible(false);
					starIconGrey.SetIsVisible(false);
				}

				CTextImageElement unlockRewardTitleTI = rewardPanel.ChildWithTag<CTextImageElement>(11111, true);
				// Both unlock titles use the localized UNLOCK key, overriding any text their
				// config applied.
				unlockRewardTitleTI.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCK"));

				CTextImageElement newDecorRewardTI = rewardPanel.ChildWithTag<CTextImageElement>(11109, true);
				CRenderElement decorIcon = rewardPanel.ChildWithTag(9081, false);
				decorIcon.SetColor(SCDefaults.SC_CLEAR_COLOR);
				// The decor reward works like the utility reward. When the entity is missing, only
				// the text is hidden; the icon stays clear-coloured with no item filled in.
				SCGameEntity decorRewardEntity = SCGameEntityManager.Instance.GetGameEntity( nextStarRatingDetails.GetUnlockedDecoItemID() );
				if (decorRewardEntity != null)
				{
					SCGameObjectManager.Instance.FillItemForElement(decorIcon, decorRewardEntity.GetEntityType(), (int)decorRewardEntity.GetEntityID(), true, true);
					newDecorRewardTI.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(decorRewardEntity.GetEntityName()));
				}
				else
				{
					newDecorRewardTI.renderElement.SetIsVisible(false);
				}

				CTextImageElement unlockDecorRewardTitleTI = rewardPanel.ChildWithTag<CTextImageElement>(11112, true);
				unlockDecorRewardTitleTI.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCK"));
			}

			// sort the list
			if (mGoalList.Count > 0)
			{
				// List<T>.Sort is not stable, so goals that share an mGoalIndex may come out in
				// any order.
				mGoalList.Sort(SCStarGoalListSort);
			}

			CListElement goalList = renderElement.ChildWithTag<CListElement>(9074, true);
			// Reloading calls back into ListElementItemOrder, ListElementItemSize and
			// ListElementItemAtIndex, so mGoalList must already be sorted at this point.
			goalList.ReloadData(false, 500f, false, 0.3f);
		}

		/// <summary>
		/// Comparison used by the sort, ascending by mGoalIndex. Example: indexes 3, 1, 2 become 1,
		/// 2, 3.
		/// </summary>
		public int SCStarGoalListSort(SCStarGoalInfo g1, SCStarGoalInfo g2)        
		{
		    return g1.mGoalIndex.CompareTo(g2.mGoalIndex);
		}

		/// <summary>
		/// Records tutorial steps as complete based on the current game state while rating 0 goals
		/// are built. For any config other than 4, once recipe 7019 has been cooked, steps 192 and
		/// 191 are both recorded. Step 201 is recorded whenever step 134 is already complete.
		/// </summary>
		private static void CheckForTutorialCompletion()
		{
			if (!SCTutorialManager.Instance().IsTutorialStepCompleted(192)
				&& SCGameConfigManager.Instance().GetConfigId() != 4)
			{
				List<int> cookedOnceList = SCGameStateManager.Instance.GetCookedOnceRecipes();
				if (cookedOnceList.Contains(7019))
				{
					SCTutorialManager.Instance().AddToCompletedTutorialsList(192);
					SCTutorialManager.Instance().AddToCompletedTutorialsList(191);
				}
			}

			if (!SCTutorialManager.Instance().IsTutorialStepCompleted(201))
			{
				if( SCTutorialManager.Instance().IsTutorialStepCompleted( 134 ) )
				{
					SCTutorialManager.Instance().AddToCompletedTutorialsList(201);
				}
			}
		}

		/// <summary>
		/// Runs once the scene reports that the dialog has finished showing. It may slide out the
		/// reward panel, then either starts the tutorial tick chain (ShowPreviousGoalTick,
		/// GoalTickListPanComplete, GoalTickAnimEnded, ShowGoalHighlight, HighlightSelectedGoal)
		/// or, for rating 0, only scrolls to the next goal.
		/// </summary>
		public void DialogShowComplete(object inObject)
		{
			bool shouldShowSubBG = SCTutorialManager.Instance().GetTutorialHandler().ShouldShowSubAnimation(2);
			if (shouldShowSubBG)
			{
				ShowSubBgAnimation();
			}

			if( SCTutorialManager.Instance().GetTutorialHandler().CanShowStarUPGoalAnimation() )
			{
				// The 0.5 delay lets the show transition settle before the list pans to the last
				// completed goal.
				renderElement.PerformSelectorAfterDelay(ShowPreviousGoalTick, 0.5f);
			}
            else if (SCUserDetailsManager.Instance.GetStarRating() == 0)
            {
                // Outside the animated tutorial path, rating 0 dialogs only scroll to the first
                // incomplete goal.
                PanToNextGoalItem();
            }
		}
		
		/// <summary>
		/// Shared close path for the close button, outside taps and the background tap handler. The
		/// tutorial handler is notified first, and the list is hidden before the scene's own close
		/// runs.
		/// </summary>
		public void CloseDialog()
		{
			SCTutorialManager.Instance().GetTutorialHandler().StarUpGoalDlgCloseTappedCallback();
			
			// hide the goal list before we close
			renderElement.ChildWithTag(9074).SetIsVisible(false);
			
			dialogScene.CloseDialog();
		}		
		
		/// <summary>
		/// For the close button, the tutorial handler may take the tap by returning true, which
		/// keeps the dialog open. Every tag, including the close button, is then passed on to the
		/// scene.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			if( inButtonTag == 10076 )
			{
				bool dialogCloseTappedCallback = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(10076);
				if (!dialogCloseTappedCallback)
				{
					CloseDialog();
				}
			}

			dialogScene.HandleButtonAction(inButtonTag);
		}
		public void UpdateScene()
		{
		}
		
		
		/// <summary>
		/// One row of mGoalList.Count columns, so ListElementItemAtIndex reads the goal position
		/// from inX and ignores inY.
		/// </summary>
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			return CGeometry.CPointMake(mGoalList.Count, 1);
		}
		
		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			int index = inX;
			// Indexes mGoalList directly, so the list must not change between a reload and the
			// calls it makes here.
			SCStarGoalInfo tempGoalInfo = mGoalList[index];
			
			CRenderElement re = null;
			
			// config main dialog for adding a new item
			if (tempGoalInfo != null)
			{
				re = (new GameObject()).AddComponent<CRenderElement>();

				// The row schema depends on the player's current star rating, not on the level
				// passed to LoadStarLevelDetailsFor. ListElementItemSize makes the same choice,
				// and the two must agree.
				if (SCUserDetailsManager.Instance.GetStarRating() == 0)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(re, dialogScene.mParentScene, "main_ui/goal_initial_list");
				}
				else
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(re, dialogScene.mParentScene, "main_ui/goal_list");
				}

				re.SetIsVisible(true);
				re.SetColor(SCDefaults.SC_CLEAR_COLOR);
				re.ClearGraphics();
				
				CRenderElement iconImg = re.ChildWithTag(9086);
				iconImg.ClearGraphics();
				// An empty icon path, as set for utility goals without an entity, leaves the icon
				// cleared.
				if (tempGoalInfo.mGoalIconPath.Length > 0)
				{
					List<string> iconPathList = new List<string>();
					iconPathList.Add( tempGoalInfo.mGoalIconPath );
					iconImg.SetGraphics(iconPathList);
					iconImg.UseLocalizedTexture(true);
				}

				CRenderElement goalCompleteTick = re.ChildWithTag(9088);
				// GoalTickListPanComplete later looks up this tick by tag 9088 to animate it.
				goalCompleteTick.SetIsVisible(tempGoalInfo.mIsGoalComplete);

				// Only some schemas include the decor outline, so it is null-checked. It shows for
				// point-based decor goals.
				CRenderElement hexDecorOutline = re.ChildWithTag(9087);
				if (hexDecorOutline != null)
				{
					hexDecorOutline.SetIsVisible(tempGoalInfo.mGoalIsDecor);
				}
				
				CTextImageElement goalAchievedTI = re.ChildWithTag<CTextImageElement>(11085, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(goalAchievedTI, "star_up_goal_ui_achieve_txt");
				goalAchievedTI.renderElement.SetColor(SCDefaults.SC_WHITE_COLOR);

				CTextImageElement goalDescTI = re.ChildWithTag<CTextImageElement>(11084, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(goalDescTI, "star_up_goal_ui_item_desc_txt");
				
				// The glow frame starts hidden on every row. ShowGoalHighlight shows it on the
				// highlighted row, and HighlightSelectedGoal hides it again.
				CRenderElement goalFrame = re.ChildWithTag(11104);
				if (goalFrame != null)
				{
					goalFrame.SetIsVisible(false);
				}

				// Progress text is hidden for complete goals and for a target of 0; otherwise it
				// reads achieved/target, for example 2/5.
				if (tempGoalInfo.mIsGoalComplete)
				{
					goalAchievedTI.renderElement.SetIsVisible(false);
				}
				else if (tempGoalInfo.mGoalTarget > 0)
				{
					// check for a goal target in this goal, if there is number use it in the format
					goalAchievedTI.SetText(CUtilities.CStringWithFormat("%d/%d", new object[] {tempGoalInfo.mGoalAchieved, tempGoalInfo.mGoalTarget}));
					goalAchievedTI.SetFrameWidthToBound();
				}
				else
				{
					goalAchievedTI.renderElement.SetIsVisible(false);
				}

				// add the item name to the goal description, if it exists.
				string localizedGoalText = CLocalizationManager.Instance().GetLocalizedStringForKey(tempGoalInfo.mGoalString);
				// The description uses one of three forms: with a special string, the localized
				// goal text is formatted with the localized entity name; with a positive target,
				// it is formatted with the target number; otherwise it is the plain localized
				// text.
				if (tempGoalInfo.mGoalSpecialString.Length > 0)
				{
					goalDescTI.SetText(CUtilities.CStringWithFormat(localizedGoalText, new object[] {CLocalizationManager.Instance().GetLocalizedStringForKey(tempGoalInfo.mGoalSpecialString)} ));
					goalDescTI.SetFrameWidthToBound();
				}
				else
				{
					if (tempGoalInfo.mGoalTarget > 0)
					{
						goalDescTI.SetText(CUtilities.CStringWithFormat(localizedGoalText, new object[] {tempGoalInfo.mGoalTarget} ));
					}
					else
					{
						goalDescTI.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tempGoalInfo.mGoalString));
					}
					goalDescTI.SetFrameWidthToBound();
				}

                // The left margin is added after the width has been set to the text bounds.
                goalDescTI.addMarginLeft(10);

				if( SCUserDetailsManager.Instance.GetStarRating() == 0 )
				{
					int completedGoalCount = SCUserDetailsManager.Instance.GetStarUpCompletedGoalCount();
					// When the tutorial animation may run, the tick of the last completed goal is
					// hidden so GoalTickListPanComplete can animate it in. Example: with 3
					// completed goals, the tick at position 2 is hidden.
					if( index == (completedGoalCount - 1) )
					{
						if( tempGoalInfo.mIsGoalComplete && SCTutorialManager.Instance().GetTutorialHandler().CanShowStarUPGoalAnimation())
						{
							goalCompleteTick.SetIsVisible(false);
						}
					}

					// if goal is disable gray out
					if( ShouldDisableListItemAtIndex(index) && !tempGoalInfo.mIsGoalComplete )
					{
						// Rows whose tutorial step has not been reached and whose goal is not
						// complete get a grayscale copy laid over them. The copy is rendered once
						// into a texture named GoalList plus the position, such as GoalList3, and
						// later rebuilds reuse that texture from the texture manager without
						// rendering again.
						string goalListTextureId = "GoalList" + index;

						CRect reFrame = re.GetFrame();
						
						goalDescTI.renderElement.SetAlpha(0.3f);

						Texture2D mask  = CTextureManager.Instance().LoadTextureWithFile(goalListTextureId, TextureAlpha.TextureAlphaHigh);
						if (mask == null)
						{
							// To render the copy, the row is briefly parented under a sizer
							// matching its frame size, drawn into the named texture, and detached
							// again. The texture name is added to the dialog scene's loaded
							// texture names.
							CRenderElement maskSizer = (new GameObject()).AddComponent<CRenderElement>();
							maskSizer.SetFrame(CGeometry.CRectMake(0, 0, reFrame.size.width, reFrame.size.height), false);
							maskSizer.AddChild(re, false);
							maskSizer.SetAnchorPoint(CGeometry.CPointMake(0, 0));
							maskSizer.SetColor(SCDefaults.SC_CLEAR_COLOR);
							
							CRect renderRect = CGeometry.CRectMake(0, 0, 1, 1);
							float scale = 1;

							dialogScene.mLoadedTextureNames.Add(goalListTextureId);
							mask = CRenderElement.GetTextureForRenderElement(re, renderRect, goalListTextureId, scale, true);
							maskSizer.SetAnchorPoint(CGeometry.CPointMake(0.0f, 0.0f));
							maskSizer.SetColor(SCDefaults.SC_WHITE_COLOR);
							maskSizer.RemoveAllChilds(false);
							maskSizer.Release();

						}
			
						CRenderElement greyRe = (new GameObject()).AddComponent<CRenderElement>();
						
						greyRe.SetFrame(CGeometry.CRectMake(0, 0, reFrame.size.width, reFrame.size.height), false);
						greyRe.SetTextureSizeToTex(false);
						// Tag 77880 is how ShowGoalHighlight finds this overlay and hides it when
						// the row becomes the highlighted goal.
						greyRe.SetTag(77880);
						greyRe.UseTexture(mask);
						greyRe.SetGrayScale(true);
							
						re.AddChild(greyRe, false);
					
						// Brought to the front so the grey copy covers the row's own children.
						greyRe.BringToFront();
						
						greyRe.Release();
					}
				}
			}
			
			return re;
		}

		/// <summary>
		/// Row size comes from the same schema that ListElementItemAtIndex loads, chosen by the
		/// same star rating test.
		/// </summary>
		public CSize ListElementItemSize(CListElement inListElement)
		{
			CSize retSize = CGeometry.CSizeZero;

			if (SCUserDetailsManager.Instance.GetStarRating() == 0)
			{
				retSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/goal_initial_list");
			}
			else
			{
				retSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/goal_list");
			}

			return retSize;
		}

		/// <summary>
		/// Maps list positions of the rating 0 goals to the tutorial steps that enable them.
		/// Positions assume the sorted order that GetGoalsFor builds for the same config id.
		/// Positions past the listed cases are never disabled.
		/// </summary>
		private bool ShouldDisableListItemAtIndex(int inIndex)
		{	
			bool shouldDisable = false;

			if( SCGameConfigManager.Instance().GetConfigId() == 4 )
			{
				switch( inIndex )
				{
					case 0: // PLACE TABLE (2)
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(161) )
						{
							shouldDisable = true;
						}
						break;
					case 1: // COOK TOMATO SOUP (7001)
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(40) )
						{
							shouldDisable = true;
						}
						break;
					case 2: // PLACE CHEFS CIRCLE SET
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(1005) )
						{
							shouldDisable = true;
						}
						break;
					case 3: // COOK BBQ CHICKEN (7019)
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(181) )
						{
							shouldDisable = true;
						}
						break;
					case 4: // PLACE SALAD STATION (7021)
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(301) )
						{
							shouldDisable = true;
						}
						break;
					case 5: // COOK FRENCH ONION SOUP (7034)
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(191) )
						{
							shouldDisable = true;
						}
						break;
					// This position needs step 191 and recipe 7019 cooked; if either is missing,
					// the row is disabled.
					case 6:
						List<int> cookedOnceList = SCGameStateManager.Instance.GetCookedOnceRecipes();
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(191) || !cookedOnceList.Contains(7019) )
						{
							shouldDisable = true;
						}
						break;
					case 7: // OPEN FOR BUSINESS
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(132) )
						{
							shouldDisable = true;
						}
						break;
					default:
						break;
	            }
			}
			else
			{
				switch( inIndex )
				{
					case 0: // PLACE TABLE
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(161) )
						{
							shouldDisable = true;
						}
						break;
					case 1: // COOK TOMATO SOUP
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(40) )
						{
							shouldDisable = true;
						}
						break;
					case 2: // PLACE CHEFS CIRCLE SET
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(1005) )
						{
							shouldDisable = true;
						}
						break;
					case 3:
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(181) )
						{
							shouldDisable = true;
						}
						break;
					case 4:
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(191) )
						{
							shouldDisable = true;
						}
						break;
					// For other configs the same two-part check applies one position earlier,
					// because no salad station goal is present.
					case 5:
						List<int> cookedOnceList = SCGameStateManager.Instance.GetCookedOnceRecipes();
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(191) || !cookedOnceList.Contains(7019) )
						{
							shouldDisable = true;
						}
						break;
					case 6:
						if( !SCTutorialManager.Instance().IsTutorialStepCompleted(132) )
						{
							shouldDisable = true;
						}
						break;
					default:
						break;
				}
	        }
			
			return shouldDisable;
		}

		/// <summary>
		/// Scrolls to the first incomplete goal, whose position equals the number of completed
		/// goals. The pan amount is that position divided by the last position, times 100. Example:
		/// 8 goals with 3 completed pans by 3 / 7 * 100. When every goal is complete, the position
		/// is past the end and nothing happens.
		/// </summary>
		private void PanToNextGoalItem()
		{
            CListElement goalList = renderElement.ChildWithTag<CListElement>(9074, true);
            CPoint itemOrder = goalList.GetItemOrder();

            // scroll the list to the first incomplete goal
            int completedGoalCount = SCUserDetailsManager.Instance.GetStarUpCompletedGoalCount();
            int displayGoalIndex = completedGoalCount;

            if( displayGoalIndex >= 0 && displayGoalIndex < itemOrder.x )
            {
              goalList.PanContentsBy((displayGoalIndex / (itemOrder.x - 1)) * 100, true, null);
            }
		}

		/// <summary>
		/// Pans to the last completed goal, one before the first incomplete one, and shows its tick
		/// when the pan finishes. With no completed goals nothing happens, and the chain stops
		/// here.
		/// </summary>
		private void ShowPreviousGoalTick()
		{
			int completedGoalCount = SCUserDetailsManager.Instance.GetStarUpCompletedGoalCount();
			
			// if goals have been completed, display the previous one (the last achieved)
			int displayGoalIndex = completedGoalCount - 1;
			if( displayGoalIndex >= 0 )
			{
                CListElement goalList = renderElement.ChildWithTag<CListElement>(9074, true);
                CPoint itemOrder = goalList.GetItemOrder();

                goalList.PanContentsBy((displayGoalIndex / (itemOrder.x - 1)) * 100, true, GoalTickListPanComplete);
			}
		}

		/// <summary>
		/// Pan completion callback. It recomputes the last completed position and animates that
		/// row's tick, which ListElementItemAtIndex had hidden.
		/// </summary>
		private void GoalTickListPanComplete()
		{
			int completedGoalCount = SCUserDetailsManager.Instance.GetStarUpCompletedGoalCount();
			
			// if goals have been completed, display the previous one (the last achieved)
			int displayGoalIndex = completedGoalCount - 1;
			if( displayGoalIndex >= 0 )
			{
				CListElement goalList = renderElement.ChildWithTag<CListElement>(9074, true);
               	
				CRenderElement goalListItem = goalList.GetObjectAtIndex(displayGoalIndex, 0);
				CRenderElement goalCompleteTick = goalListItem.ChildWithTag(9088);
				goalCompleteTick.SetScaleValue(CGeometry.CPointMake(1,1));
				CScaleAnimation tickScaleUpAnim = new CScaleAnimation();
			   	// Runs a 0.85 scale animation with a bounce-out ease between 1.8 and 1. Its end
			   	// handler continues the chain into ShowGoalHighlight.
			   	tickScaleUpAnim.Init(0.85f, CGeometry.CPointMake(1.8f,1.8f), CGeometry.CPointMake(1,1));
			   	CEaseBase tickBounceOut = new CEaseBounceOut();
			   	tickScaleUpAnim.SetEase(tickBounceOut);
			   	tickScaleUpAnim.SetHandlerTarget(this);
				tickScaleUpAnim.SetAnimationDidEndSelector(GoalTickAnimEnded);
			   	goalCompleteTick.AddAnimation(tickScaleUpAnim);
			   	tickScaleUpAnim.Release();
				// The tick is made visible after the animation is attached, so it appears already
				// scaling.
				goalCompleteTick.SetIsVisible(true);
			}
		}

		private void GoalTickAnimEnded(object inObj)
		{
			ShowGoalHighlight();
		}

		/// <summary>
		/// Picks the row for the current tutorial step, pans to it where the case calls for it,
		/// then removes its grey overlay, restores full text alpha and starts the looping glow.
		/// Steps 40 and 1005 highlight at once without a pan. Steps not listed leave no row
		/// selected, and nothing more happens.
		/// </summary>
		public void ShowGoalHighlight()
		{
			// scroll the list to the goal of the current tutorial step
			CListElement goalList = renderElement.ChildWithTag<CListElement>(9074, true);
			CPoint itemOrder = goalList.GetItemOrder();

			uint currentTuturial = SCTutorialManager.Instance().GetCurrentTutorialNumber();

            CRenderElement goalListItem = null;

            // The two switches differ because config 4 inserts the salad station at position 4,
            // which moves steps 191, 201 and 221 one position later. HighlightSelectedGoal repeats
            // this mapping and must be kept in step with it.
            if (SCGameConfigManager.Instance().GetConfigId() == 4)
            {
                switch (currentTuturial)
                {
                    case 31:    // PLACE TABLE (2)
                        goalListItem = goalList.GetObjectAtIndex(0, 0);
                        // HighlightSelectedGoal runs as the pan's completion callback and looks
                        // the row up again from the same tutorial number.
                        goalList.PanContentsBy((0 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                    case 40:    // COOK TOMATO SOUP (7001)
                        goalListItem = goalList.GetObjectAtIndex(1, 0);
                        HighlightSelectedGoal();
                        break;
                    case 1005:   // PLACE THE CHEFS CIRCLE 
                        goalListItem = goalList.GetObjectAtIndex(2, 0);
                        HighlightSelectedGoal();
                        break;
                    case 181:   // COOK BBQ CHICKEN (7019)
                        goalListItem = goalList.GetObjectAtIndex(3, 0);
                        goalList.PanContentsBy((3 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                    case 301:    // PLACE SALAD STATION
                        goalListItem = goalList.GetObjectAtIndex(4, 0);
                        goalList.PanContentsBy((4 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                    case 191:    // COOK FRENCH ONION SOUP (7034)
                        goalListItem = goalList.GetObjectAtIndex(5, 0);
                        goalList.PanContentsBy((5 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                    case 201:
                        goalListItem = goalList.GetObjectAtIndex(6, 0);
                        goalList.PanContentsBy((6 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                    case 221:
                        goalListItem = goalList.GetObjectAtIndex(7, 0);
                        goalList.PanContentsBy((7 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                }
            }
            else
            {
                switch (currentTuturial)
                {
                    case 31:    // PLACE TABLE (2)
                        goalListItem = goalList.GetObjectAtIndex(0, 0);
                        goalList.PanContentsBy((0 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                    case 40:    // COOK TOMATO SOUP (7001)
                        goalListItem = goalList.GetObjectAtIndex(1, 0);
                        HighlightSelectedGoal();
                        break;
                    case 1005:   // PLACE THE CHEFS CIRCLE
                        goalListItem = goalList.GetObjectAtIndex(2, 0);
                        HighlightSelectedGoal();
                        break;
                    case 181:
                        goalListItem = goalList.GetObjectAtIndex(3, 0);
                        goalList.PanContentsBy((3 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                    case 191:
                        goalListItem = goalList.GetObjectAtIndex(4, 0);
                        goalList.PanContentsBy((4 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                    case 201:
                        goalListItem = goalList.GetObjectAtIndex(5, 0);
                        goalList.PanContentsBy((5 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                    case 221:
                        goalListItem = goalList.GetObjectAtIndex(6, 0);
                        goalList.PanContentsBy((6 / (itemOrder.x - 1) * 100), true, HighlightSelectedGoal);
                        break;
                }
            }

			if( goalListItem != null )
			{
				// remove the grey overlay and highlight the correct goal item
				CRenderElement goalBgGlow = goalListItem.ChildWithTag(77880);
				if( goalBgGlow != null )
				{
					goalBgGlow.SetIsVisible(false);
				}

				CTextImageElement goalDescTI = goalListItem.ChildWithTag<CTextImageElement>(11084, true);
				goalDescTI.renderElement.SetAlpha(1.0f);

				// show the glow in the goal list
				CRenderElement goalListGlow = goalListItem.ChildWithTag(11104);
				if( goalListGlow != null )
				{
					goalListGlow.SetIsVisible(true);
					goalListGlow.ClearGraphics();
					// The glow animation is loaded only when the element has none, so calling this
					// again does not stack animations. It loops until HighlightSelectedGoal
					// removes it.
					if (goalListGlow.Animations().Count == 0)
					{
						CAnimatorHelper starUPGlowListAnimator = SCSchemaManager.Instance.LoadAnimationForElement(goalListGlow, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/highlight_glow_anim", string.Empty, "assets/images/ui_graphics/tutorials", true, 1, null);
						starUPGlowListAnimator.AlwaysPlay = true;
					}
				}
			}
		}

		/// <summary>
		/// Blinks the highlighted row's description by switching its background graphic between
		/// indexes 0 and 1 and its text colour between light cream and white. It reschedules itself
		/// every 0.4 until mGlowCount reaches 8. Example: the first call makes the count 1; the
		/// eighth call, about 2.8 later, resets to white and index 0 and removes the glow.
		/// </summary>
		private void HighlightSelectedGoal()
		{
			CListElement goalList = renderElement.ChildWithTag<CListElement>(9074, true);

			uint currentTuturial = SCTutorialManager.Instance().GetCurrentTutorialNumber();

            CRenderElement goalListItem = null;

            if (SCGameConfigManager.Instance().GetConfigId() == 4)
            {
                switch (currentTuturial)
                {
                    case 31:    // PLACE TABLE (2)
                        goalListItem = goalList.GetObjectAtIndex(0, 0);
                        break;
                    case 40:    // COOK TOMATO SOUP (7001)
                        goalListItem = goalList.GetObjectAtIndex(1, 0);
                        break;
                    case 1005:   // PLACE THE CHEFS CIRCLE 
                        goalListItem = goalList.GetObjectAtIndex(2, 0);
                        break;
                    case 181:   // COOK BBQ CHICKEN (7019)
                        goalListItem = goalList.GetObjectAtIndex(3, 0);
                        break;
                    case 301:    // PLACE SALAD STATION
                        goalListItem = goalList.GetObjectAtIndex(4, 0);
                        break;
                    case 191:    // COOK FRENCH ONION SOUP (7034)
                        goalListItem = goalList.GetObjectAtIndex(5, 0);
                        break;
                    case 201:
                        goalListItem = goalList.GetObjectAtIndex(6, 0);
                        break;
                    case 221:
                        goalListItem = goalList.GetObjectAtIndex(7, 0);
                        break;
                }
            }
            else
            {
                switch (currentTuturial)
                {
                    case 31:    // PLACE TABLE (2)
                        goalListItem = goalList.GetObjectAtIndex(0, 0);
                        break;
                    case 40:    // COOK TOMATO SOUP (7001)
                        goalListItem = goalList.GetObjectAtIndex(1, 0);
                        break;
                    case 1005:   // PLACE THE CHEFS CIRCLE
                        goalListItem = goalList.GetObjectAtIndex(2, 0);
                        break;
                    case 181:
                        goalListItem = goalList.GetObjectAtIndex(3, 0);
                        break;
                    case 191:
                        goalListItem = goalList.GetObjectAtIndex(4, 0);
                        break;
                    case 201:
                        goalListItem = goalList.GetObjectAtIndex(5, 0);
                        break;
                    case 221:
                        goalListItem = goalList.GetObjectAtIndex(6, 0);
                        break;
                }
            }

			if( goalListItem != null )
			{
				float delay = 0.4f;
				CRenderElement itemDescText = goalListItem.ChildWithTag(11084);
				CRenderElement itemDescRe = goalListItem.ChildWithTag(9084);
				if (itemDescText != null)
				{
					// The background graphic index tracks the blink phase, so each call moves to
					// the other state.
					int currentIndex = itemDescRe.GetCurrentGraphicsIndex();
					if( currentIndex == 0 )
					{
						itemDescText.SetColor(SCDefaults.SC_LIGHT_CREAM_COLOR);
						itemDescRe.SetCurrentGraphicsIndex(1);
					}else
					{
						itemDescText.SetColor(SCDefaults.SC_WHITE_COLOR);
						itemDescRe.SetCurrentGraphicsIndex(0);
					}
				}
				mGlowCount ++;
                // Seven reschedules follow the first call, so the blink toggles eight times in
                // total.
                if (mGlowCount < 8)
                {
                    renderElement.PerformSelectorAfterDelay(HighlightSelectedGoal, delay);
                }
                else
                {
					if (itemDescText != null)
					{
						 itemDescText.SetColor(SCDefaults.SC_WHITE_COLOR);
					}
                    itemDescRe.SetCurrentGraphicsIndex(0);

                    CRenderElement goalListGlow = goalListItem.ChildWithTag(11104);
                    if (goalListGlow != null)
                    {
                        goalListGlow.RemoveAllAnimations();
                        goalListGlow.SetIsVisible(false);
                    }
                }
			}
		}

		/// <summary>
		/// Slides the panel tagged 9075 by its own height: forward by default, undoing the offset
		/// from SetupScene, or back when shouldHide is true. It becomes visible at once, before the
		/// move runs.
		/// </summary>
		public void ShowSubBgAnimation(bool shouldHide = false)
		{
			// Move the second BG out
			CRenderElement starUpGoalBgSub = renderElement.ChildWithTag(9075);
			CRect starUpGoalUIBgFrame = starUpGoalBgSub.GetFrame();

			CMoveAnimation starUpGoalBgSubMoveOutAnim = new CMoveAnimation();
			if (shouldHide)
			{
				starUpGoalBgSubMoveOutAnim.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(starUpGoalUIBgFrame.origin.x, starUpGoalUIBgFrame.origin.y - starUpGoalUIBgFrame.size.height));
			}
			else
			{

				starUpGoalBgSubMoveOutAnim.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(starUpGoalUIBgFrame.origin.x, starUpGoalUIBgFrame.origin.y + starUpGoalUIBgFrame.size.height));
			}
			starUpGoalBgSub.AddAnimation(starUpGoalBgSubMoveOutAnim);
			starUpGoalBgSub.SetIsVisible(true);
		}

		/// <summary>
		/// Counterpart to hiding the close button in SetupScene while the tutorial requires it.
		/// </summary>
		public void ShowCloseButton()
		{
			CRenderElement closeButton = renderElement.ChildWithTag(10076);
			closeButton.SetIsVisible(true);
		}

		/// <summary>
		/// Undoes the iPad shift from SetupScene by moving the same five tags by -40. Calling it
		/// without that earlier shift, or calling it twice, leaves the elements 40 off.
		/// </summary>
		public void ResetBgDisplacement()
		{
			if (SCUtilities.IsDeviceIPad())
			{
				int displacementY = -40;
				CRenderElement menuSideBarTop = renderElement.ChildWithTag(9073);
				CRect starUpGoalUIBgFrame = menuSideBarTop.GetFrame();
				menuSideBarTop.SetFrame(CGeometry.CRectMake(starUpGoalUIBgFrame.origin.x, starUpGoalUIBgFrame.origin.y + displacementY, starUpGoalUIBgFrame.size.width, starUpGoalUIBgFrame.size.height), false);
				
				CRenderElement menuSideBarMid = renderElement.ChildWithTag(9074);
				starUpGoalUIBgFrame = menuSideBarMid.GetFrame();
				menuSideBarMid.SetFrame(CGeometry.CRectMake(starUpGoalUIBgFrame.origin.x, starUpGoalUIBgFrame.origin.y + displacementY, starUpGoalUIBgFrame.size.width, starUpGoalUIBgFrame.size.height), false);

				CRenderElement menuHeaderPanel = renderElement.ChildWithTag(9075);
				starUpGoalUIBgFrame = menuHeaderPanel.GetFrame();
				menuHeaderPanel.SetFrame(CGeometry.CRectMake(starUpGoalUIBgFrame.origin.x, starUpGoalUIBgFrame.origin.y + displacementY, starUpGoalUIBgFrame.size.width, starUpGoalUIBgFrame.size.height), false);			
				
				CRenderElement menuBottomPanel = renderElement.ChildWithTag(9076);
				starUpGoalUIBgFrame = menuBottomPanel.GetFrame();
				menuBottomPanel.SetFrame(CGeometry.CRectMake(starUpGoalUIBgFrame.origin.x, starUpGoalUIBgFrame.origin.y + displacementY, starUpGoalUIBgFrame.size.width, starUpGoalUIBgFrame.size.height), false);		

				CRenderElement headerUITextTI = renderElement.ChildWithTag(11076);
				starUpGoalUIBgFrame = headerUITextTI.GetFrame();
				headerUITextTI.SetFrame(CGeometry.CRectMake(starUpGoalUIBgFrame.origin.x, starUpGoalUIBgFrame.origin.y + displacementY, starUpGoalUIBgFrame.size.width, starUpGoalUIBgFrame.size.height), false);		
			}
		}
	}
}
