/*
 * Runs the catering order dialog for one truck. The owner or a visiting friend picks a recipe from
 * a list. They fill up to three containers per recipe with cooked dishes or pay cash to skip the
 * missing dishes. They can ask for or give help on single containers, and finally collect the
 * overall bonus. SetTruckId must run before SetupScene, because mEventName and the per-truck
 * manager lookups are keyed by mTruckId. Awake hooks SetupScene, DialogShowComplete and
 * CloseDialog into the sibling SCDialogScene. Taps reach HandleTouchEndEvent, which sells into a
 * container and refreshes the list and help slots. Animation end callbacks then release
 * mCanSelectRecipeOrContainer, the lock held during a sale.
 */
using System.Collections.Generic;
using System.Linq;
using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Unity adds an SCDialogScene alongside this component, so the GetComponent call for it in
	/// Awake finds one; the CRenderElement fetched there is not covered by this attribute.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCateringOrderScene : MonoBehaviour, CListElementDelegate
	{
		#region Constants

		/// <summary>
		/// Child tags passed to ChildWithTag; they must match the tags in the loaded scene schemas.
		/// Two pairs share a value (TAG_FIRST_CONTAINER with TAG_RECIPE_NORMAL_CHECK_MARK,
		/// TAG_CATERING_UI_HEADER_TEXT with TAG_RECIPE_NORMAL_ITEM_TEXT), so a change to one should
		/// be checked against the parent element each is searched from.
		/// </summary>
		private const int TAG_CLOSE_BUTTON = 10750;
		private const int TAG_DOOR_OPENING_CURTAIN = 9752;
		private const int TAG_CATERING_HEADER = 9811;
		private const int TAG_CATERING_ORDER_DETAILS = 9751;
		private const int TAG_RECIPE_LIST = 9760;
		private const int TAG_OVERALL_BONUS_DETAILS = 9761;
		private const int TAG_CLOSED_DOOR_LEFT = 9796;
		private const int TAG_CLOSED_DOOR_RIGHT = 9797;
		private const int TAG_EVENT_NAME_TEXT = 11750;
		private const int TAG_CATERING_UI_HEADER_TEXT = 11755;
		private const int TAG_RECIPE_NAME_TEXT = 11751;
		private const int TAG_TIMER_TEXT = 11754;
		private const int TAG_TIMER_DESC_TEXT = 11789;
		private const int TAG_EXTEND_TIMER_BUTTON = 10895;
		private const int TAG_ORDERED_RECIPE_IMAGE = 9773;
		private const int TAG_LEFT_BANNER = 9755;
		private const int TAG_RIGHT_BANNER = 9756;
		private const int TAG_FINISH_BUTTON = 10754;
		private const int TAG_CANCEL_BUTTON = 10894;
		private const int TAG_FINISH_BUTTON_TEXT = 11760;
		private const int TAG_CANCEL_BUTTON_TEXT = 11894;
		private const int TAG_ORDER_PAPER_BLOCKER = 10755;
		private const int TAG_OVERALL_CHEF_HAT_BONUS_IMAGE = 11135;
		private const int TAG_ORDER_BONUS_HAT_LABEL = 11052;
		private const int TAG_ORDER_BONUS_HAT_IMAGE = 11051;
		private const int TAG_ORDER_BONUS_HAT_TEXT = 13051;
		private const int TAG_ORDER_BONUS_LABEL = 11757;
		private const int TAG_ORDER_BONUS_XP_TEXT = 11758;
		private const int TAG_ORDER_BONUS_COIN_TEXT = 11759;
		private const int TAG_OVERALL_XP_ICON = 9767;
		private const int TAG_OVERALL_COIN_ICON = 9768;
		private const int TAG_CONTAINER_LIST = 9759;
		/// <summary>
		/// Container groups carry consecutive tags starting here; a container's index is its group
		/// tag minus this value, as computed in HandleTouchEndEvent, SellRecipe and DoInstantServe.
		/// </summary>
		private const int TAG_FIRST_CONTAINER = 9775;
		private const int TAG_CONTAINER_BACKGROUND = 1877;
		private const int TAG_CONTAINER_FILLED_IMAGE = 9778;
		private const int TAG_CONTAINER_HELP_CALLOUT = 10787;
		private const int TAG_HELP_CALLOUT_TEXT = 11780;
		private const int TAG_HELP_CALLOUT_PROFILE_MASK = 9781;
		private const int TAG_CONTAINER_COMPLETE_BUTTON = 10788;
		private const int TAG_PUT_FOOD_INTO_CONTAINER_OVERLAY = 10786;
		private const int TAG_CONTAINER_INTERACTION_OVERLAY = 9812;
		private const int TAG_HELP_BUTTON_INSIDE_CONTAINER = 9819;
		private const int TAG_CONTAINER_NEED_TEXT = 11762;
		private const int TAG_CONTAINER_HAVE_TEXT = 11761;
		private const int TAG_CONTAINER_XP_TEXT = 11752;
		private const int TAG_CONTAINER_COIN_TEXT = 11753;
		private const int TAG_CONTAINER_XP_IMAGE = 9758;
		private const int TAG_CONTAINER_COIN_IMAGE = 9757;
		private const int TAG_CONTAINER_TEXTURE = 43401;
		private const int TAG_ATTRIBUTE_CONSUMED_CONTAINER = 6026;
		private const int TAG_ATTRIBUTE_CONSUMED_TEXT = 8026;
		private const int TAG_RECIPE_PRESSED_ITEM_IMAGE = 9765;
		private const int TAG_RECIPE_PRESSED_ITEM_TEXT = 11756;
		private const int TAG_RECIPE_PRESSED_CHECK_MARK = 9776;
		private const int TAG_RECIPE_PRESSED_EMERGENCY_ICON = 9857;
		private const int TAG_RECIPE_NORMAL_ITEM_IMAGE = 9763;
		private const int TAG_RECIPE_NORMAL_ITEM_TEXT = 11755;
		private const int TAG_RECIPE_NORMAL_CHECK_MARK = 9775;
		private const int TAG_RECIPE_NORMAL_EMERGENCY_ICON = 9856;
		/// <summary>
		/// The three help slots use this tag plus 0, 1 and 2; HandleButtonAction and
		/// HelpButtonTapped map those offsets to slot indexes 0 to 2.
		/// </summary>
		private const int TAG_FIRST_HELP_ITEM = 10771;
		private const int TAG_HELP_COUNT_TEXT = 11491;
		private const int TAG_HELP_REQUESTED_ICON = 9493;
		private const int TAG_HELP_SHARED_ICON = 9507;
		private const int TAG_HELP_WAITING_ICON = 9502;
		private const int TAG_HELP_BUTTON = 10521;
		private const int TAG_HELPED_FRIEND_BUTTON = 10492;

		/// <summary>
		/// A recipe counts as complete when its filled container count equals this value; the
		/// container and help loops that are written with a literal 3 assume the same count.
		/// </summary>
		private const int CONTAINER_COUNT_PER_RECIPE = 3;

		/// <summary>
		/// Truck ids as stored by SCCateringOrderManager; CloseDialog maps ids 0, 1 and 2 to the
		/// vehicle entity ids below so the matching vehicle can be parked.
		/// </summary>
		private const int LEASED_TRUCK_ID = 0;
		private const int SCHOOL_BUS_TRUCK_ID = 1;
		private const int SCHOOL_BUS_TRUCK_ID_2 = 2;
		/// <summary>
		/// Entity ids of the vehicle game objects paired with truck ids 0, 1 and 2 respectively.
		/// </summary>
		private const int MOBILE_CATERING_ENTITY_ID = 10107;
		private const int KID_BUS_ENTITY_ID = 10113;
		private const int KID_BUS_03_ENTITY_ID = 10114;

		#endregion
		#region Members

		/// <summary>
		/// Key for the per-truck manager and help-request lookups; Awake sets it to 0, which is
		/// LEASED_TRUCK_ID, until SetTruckId replaces it.
		/// </summary>
		private int mTruckId;
		/// <summary>
		/// Resolved from the truck in SetTruckId; used as the localization key of the header, to
		/// pick banner images, to size the recipe list and as the name in events sent through
		/// SCEventManager.
		/// </summary>
		private string mEventName;
		/// <summary>
		/// Container index kept while the instant-serve dialog is open, because the DoInstantServe
		/// callback receives no index of its own.
		/// </summary>
		private int mContainerIndexForInstantComplete;
		/// <summary>
		/// Recipe and slot saved before the share dialog opens; ShareHelpRequestComplete reads both
		/// and resets them to 0.
		/// </summary>
		private int mTempRecipeIdForFB;
		private int mTempSlotIdForFB;
		/// <summary>
		/// Position of the selected recipe in the truck's recipe order; set to -1 when a list tap
		/// hits no item.
		/// </summary>
		private int mSelectedRecipeListIndex;
		/// <summary>
		/// Set by the finish button so UpdateEvent does not activate the finish button again
		/// afterwards.
		/// </summary>
		private bool mHasCollectedOverallBonus;
		/// <summary>
		/// Stays false until a coin image's skew animation ends; UpdateContainerInfo bakes the
		/// grayscale friend-view snapshot only after that, so the snapshot holds the skewed layout.
		/// </summary>
		private bool mIsTextSkewed;
		/// <summary>
		/// Lock held from the start of a sale until RecipeFadeAnimationEnded; while it is false,
		/// list taps, container taps, DoInstantServe and CloseDialog do nothing.
		/// </summary>
		private bool mCanSelectRecipeOrContainer;
		/// <summary>
		/// Number of timer extensions made through this component; sent with each extend event and
		/// reset on completion or cancel.
		/// </summary>
		private int mExtendTimeCount;

		/// <summary>
		/// Root element of the dialog; tag lookups start here or under one of its descendants.
		/// </summary>
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		#endregion
		#region Unity Methods

		/// <summary>
		/// Wires the dialog callbacks and resets all state. Outside taps and background taps both
		/// go to CloseDialog, which refuses to close while a sale is animating or after the finish
		/// button has turned CanCloseDialogForOutsideTap off.
		/// </summary>
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			// The show-complete handler is added with +=, while m_SetupScene, m_CloseDialog and
			// m_BGTapHandle are plain assignments that replace any earlier handler.
			dialogScene.m_DialogShowComplete += DialogShowComplete;
			dialogScene.m_SetupScene = SetupScene;
			dialogScene.m_CloseDialog = CloseDialog;

			mTruckId = 0;
			mEventName = string.Empty;
			mContainerIndexForInstantComplete = 0;
			mTempRecipeIdForFB = 0;
			mTempSlotIdForFB = 0;
			mSelectedRecipeListIndex = 0;
			mHasCollectedOverallBonus = false;
			dialogScene.CanCloseDialogForOutsideTap = true;
			mIsTextSkewed = false;
			mCanSelectRecipeOrContainer = true;
			mExtendTimeCount = 0;

			dialogScene.m_BGTapHandle = CloseDialog;
		}

		#endregion
		#region Public Methods 

		/// <summary>
		/// Builds the dialog in its closed-door state. It loads the door, container and help
		/// schemas and hides the panels that OpenDoor later shows. It styles the texts, swaps the
		/// banner images for the event, and then fills the recipe, event and help info. It expects
		/// SetTruckId to have run first.
		/// </summary>
		public void SetupScene()
		{
			// Base dialog setup runs first so that the children looked up below exist.
			dialogScene.SetupScene();

			// Order matters: SetupContainer loads the container schemas that UpdateRecipeInfo
			// fills at the end, and SetupHelp loads the help slots that UpdateHelpScene fills.
			SetupRightDoor();
			SetupLeftDoor();
			SetupContainer();
			SetupHelp();

			// The curtain is mirrored through a -1 x scale and hidden until OpenDoor shows it.
			CRenderElement doorOpeningCurtain = renderElement.ChildWithTag(TAG_DOOR_OPENING_CURTAIN);
			doorOpeningCurtain.SetScaleValue(CGeometry.CPointMake(-1.0f, 1.0f));
			doorOpeningCurtain.SetIsVisible(false);
			doorOpeningCurtain.SetRotationAngle(0.0f);

			CRenderElement cateringHeader = renderElement.ChildWithTag(TAG_CATERING_HEADER);
			cateringHeader.SetIsVisible(false);

			CRenderElement orderDetails = renderElement.ChildWithTag(TAG_CATERING_ORDER_DETAILS);
			orderDetails.SetIsVisible(false);

			// The list stays hidden but is reloaded now, so its items from ListElementItemAtIndex
			// exist before OpenDoor calls SelectRecipeListIndex, which reaches them through
			// GetObjectAtIndex.
			CListElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST).GetComponent<CListElement>();
			recipeList.renderElement.SetIsVisible(false);
			recipeList.renderElement.ClearGraphics();
			recipeList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			recipeList.SetDelegate(this);
			recipeList.ReloadData(false, 500.0f, false, 0.3f);
			recipeList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true);
			recipeList.renderElement.UpdateSortingOrder(2, true);

			// Pan amount 80 goes to PanTheContent, which does nothing unless the list holds more
			// than 2 recipes.
			PanTheContent(80, false);
			
			CRenderElement overallBonusDetails = renderElement.ChildWithTag(TAG_OVERALL_BONUS_DETAILS);
			overallBonusDetails.SetIsVisible(false);
			CRenderElement closeButton = renderElement.ChildWithTag(TAG_CLOSE_BUTTON);
			closeButton.SetIsVisible(false);

			// Outside the IsDeviceIPad case, the close button is pinned 5 units from the right
			// screen edge, measured relative to the dialog's own x origin. Example: screen width
			// 1136, dialog origin x 100 and button width 60 give x = 1136 - 100 - 60 - 5 = 971.
			if (!SCUtilities.IsDeviceIPad())
			{
				CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
				CRect doorCurtainFrame = renderElement.GetFrame();
				CRect closeButtonFrame = closeButton.GetFrame();
				closeButtonFrame.origin.x = screenSize.width - doorCurtainFrame.origin.x - closeButtonFrame.size.width - 5f;
				closeButton.SetFrame(closeButtonFrame, false);
			}

			CTextImageElement headerText = renderElement.ChildWithTag(TAG_EVENT_NAME_TEXT).GetComponent<CTextImageElement>();
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, "cat_evnt_name");
			// The event name itself is the localization key for the header text.
			headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(mEventName));
			headerText = renderElement.ChildWithTag<CTextImageElement>(TAG_CATERING_UI_HEADER_TEXT, false);
			// The generic lookup returns null when the schema has no UI header, and the check
			// skips styling in that case.
			if (headerText != null)
			{
				SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, "catering_ui_hdr");
			}
			
			headerText = renderElement.ChildWithTag(TAG_RECIPE_NAME_TEXT).GetComponent<CTextImageElement>();
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, "cat_evnt_recipe_name");
			
			headerText = renderElement.ChildWithTag(TAG_TIMER_TEXT).GetComponent<CTextImageElement>();
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, "cat_evnt_time");

			headerText = renderElement.ChildWithTag(TAG_TIMER_DESC_TEXT).GetComponent<CTextImageElement>();
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, "cat_evnt_time_desc");

			// In the friend scene the extend button is hidden.
			int currentScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
			if (currentScene == (int)SCUserSceneTag.eSCUserSceneFriend)
			{
				CRenderElement timerExtendButton = renderElement.ChildWithTag(TAG_EXTEND_TIMER_BUTTON);
				timerExtendButton.SetIsVisible(false);
			}

			// Shows the first recipe's icon up front; an id of 0 or less means no recipe and skips
			// the entity lookup. UpdateRecipeInfo at the end may replace the icon with the
			// selected recipe's.
			int recipeIdCatIndex = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, 0);
			SCGameEntity recipeEntity = null;
			if (recipeIdCatIndex > 0)
			{
				recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeIdCatIndex);
			}
			if (recipeEntity != null)
			{
				CRenderElement orderItemIcon = renderElement.ChildWithTag(TAG_ORDERED_RECIPE_IMAGE);
				if (orderItemIcon != null)
				{
					orderItemIcon.RemoveAllChilds(false);
					orderItemIcon.ClearGraphics();
					orderItemIcon.SetIsVisible(true);
					FillElement(recipeEntity, orderItemIcon);
				}
			}

			// Each banner graphic keeps its directory (everything up to and including the last
			// '/') and takes the file name for the event from config. Example:
			// 'ui/cat/banner_l.png' with config name 'x.png' becomes 'ui/cat/x.png'. A path
			// without '/' gives LastIndexOf -1, so the prefix is empty and only the config name
			// remains.
			CRenderElement leftBanner = renderElement.ChildWithTag(TAG_LEFT_BANNER);
			List<string> leftBannerGfx = leftBanner.GetGraphics().ToList();
			List<string> graphicsList = new List<string>();
			foreach (string gfx in leftBannerGfx)
			{
				int nameStartIndex = gfx.LastIndexOf("/");
				string mainGfx = gfx.Substring(0, nameStartIndex + 1);
				mainGfx += SCCateringOrderConfigManager.Instance.GetLeftBannerForEventName(mEventName);
				graphicsList.Add(mainGfx);
			}
			leftBanner.ClearGraphics();
			leftBanner.SetGraphics(graphicsList);

			CRenderElement rightBanner = renderElement.ChildWithTag(TAG_RIGHT_BANNER);
			// leftBannerGfx was built with ToList, so clearing it leaves the left banner
			// untouched; the variable is then rebound to the right banner's graphics.
			leftBannerGfx.Clear();
			leftBannerGfx = rightBanner.GetGraphics();
			graphicsList.Clear();
			foreach (string gfx in leftBannerGfx)
			{
				int nameStartIndex = gfx.LastIndexOf("/");
				string mainGfx = gfx.Substring(0, nameStartIndex + 1);
				mainGfx += SCCateringOrderConfigManager.Instance.GetRightBannerForEventName(mEventName);
				graphicsList.Add(mainGfx);
			}
			rightBanner.ClearGraphics();
			rightBanner.SetGraphics(graphicsList);

			// These refreshes rely on the schemas loaded above; UpdateRecipeInfo does nothing yet
			// if the list has no current index.
			UpdateRecipeInfo();
			UpdateEvent();
			UpdateHelpScene();
		}
		
		/// <summary>
		/// Runs when the dialog's show animation ends: OpenDoor is scheduled after a 0.5 delay, and
		/// the tutorial handler is told that the catering UI opened.
		/// </summary>
		public void DialogShowComplete(object inObject)
		{
			renderElement.PerformSelectorAfterDelay(new CSelector(OpenDoor), 0.5f);

			SCTutorialManager.Instance().GetTutorialHandler().CateringUIOpenedCallback();
		}

		/// <summary>
		/// Swaps the closed-door pieces for the open panels and then chooses which recipe to
		/// select; CloseDoor reverses the visibility changes.
		/// </summary>
		public void OpenDoor()
		{
			CRenderElement closeButton = renderElement.ChildWithTag(TAG_CLOSE_BUTTON);
			closeButton.SetIsVisible(true);
			CRenderElement doorOpeningCurtain = renderElement.ChildWithTag(TAG_DOOR_OPENING_CURTAIN);
			doorOpeningCurtain.SetIsVisible(true);
			CRenderElement cateringHeader = renderElement.ChildWithTag(TAG_CATERING_HEADER);
			cateringHeader.SetIsVisible(true);

			CRenderElement orderDetails = renderElement.ChildWithTag(TAG_CATERING_ORDER_DETAILS);
			orderDetails.SetIsVisible(true);

			CRenderElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST);
			recipeList.SetIsVisible(true);

			CRenderElement overallBonusDetails = renderElement.ChildWithTag(TAG_OVERALL_BONUS_DETAILS);
			overallBonusDetails.SetIsVisible(true);

			CRenderElement closedDoorLeft = renderElement.ChildWithTag(TAG_CLOSED_DOOR_LEFT);
			closedDoorLeft.SetIsVisible(false);

			CRenderElement closedDoorRight = renderElement.ChildWithTag(TAG_CLOSED_DOOR_RIGHT);
			closedDoorRight.SetIsVisible(false);

			// Selection runs last, so the list refresh and any pan act on the list that was just
			// made visible.
			SelectRecipeListIndex();
		}
		
		/// <summary>
		/// Reverses OpenDoor and switches the dialog to an animated hide lasting 0.6. It queues the
		/// completion dialog for this event and truck on the UI scene and closes after 0.5.
		/// CloseDialog checks its guards again at that time, so the dialog stays open if a sale is
		/// animating then.
		/// </summary>
		public void CloseDoor()
		{
			CRenderElement closeButton = renderElement.ChildWithTag(TAG_CLOSE_BUTTON);
			closeButton.SetIsVisible(false);
			CRenderElement doorOpeningCurtain = renderElement.ChildWithTag(TAG_DOOR_OPENING_CURTAIN);
			doorOpeningCurtain.SetIsVisible(false);
			CRenderElement cateringHeader = renderElement.ChildWithTag(TAG_CATERING_HEADER);
			cateringHeader.SetIsVisible(false);
			CRenderElement orderDetails = renderElement.ChildWithTag(TAG_CATERING_ORDER_DETAILS);
			orderDetails.SetIsVisible(false);
			CRenderElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST);
			recipeList.SetIsVisible(false);
			CRenderElement overallBonusDetails = renderElement.ChildWithTag(TAG_OVERALL_BONUS_DETAILS);
			overallBonusDetails.SetIsVisible(false);

			CRenderElement closedDoorLeft = renderElement.ChildWithTag(TAG_CLOSED_DOOR_LEFT);
			closedDoorLeft.SetIsVisible(true);
			CRenderElement closedDoorRight = renderElement.ChildWithTag(TAG_CLOSED_DOOR_RIGHT);
			closedDoorRight.SetIsVisible(true);

			dialogScene.SetAnimateShowHide(true);
			dialogScene.SetHideAnimDuration(0.6f);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetCateringOrderCompletionDialog(mEventName, mTruckId);
			renderElement.PerformSelectorAfterDelay(new CSelector(CloseDialog), 0.5f);
		}

		/// <summary>
		/// Re-enables outside-tap closing, which CateringOrderComplete turned off, so the delayed
		/// CloseDialog started by CloseDoor can pass its guard. The truck state is set to 0 before
		/// the door closes.
		/// </summary>
		public void CloseDoorAndLeave()
		{
			dialogScene.CanCloseDialogForOutsideTap = true;
			SCCateringOrderManager.Instance.SetStateOfTruckWithId(mTruckId, 0);
			CloseDoor();
		}

		#endregion
		#region Catering animation

		/// <summary>
		/// Counts one more completed order and lets the manager update. It resets the extension
		/// counter, sends the completion event under the event name read back from the manager, and
		/// then closes the door and resets the truck state.
		/// </summary>
		public void CateringEventCompletedSuccessfully()
		{
			SCUserDetailsManager.Instance.SetCompletedCateringOrderCount(SCUserDetailsManager.Instance.GetCompletedCateringOrderCount() + 1);
			SCCateringOrderManager.Instance.CateringOrderCompleteUpdate();
			mExtendTimeCount = 0;

			string eventName = SCCateringOrderManager.Instance.GetCateringOrderEventNameForTruckId(mTruckId);
			SCEventManager.Instance.SendCateringCompleteEvent(eventName);
			CloseDoorAndLeave();
		}
		
		/// <summary>
		/// Pans only when the item order x, the recipe count, is above 2.
		/// </summary>
		public void PanTheContent(int inPercent, bool inShouldAnimate)
		{
			CListElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST).GetComponent<CListElement>();
			if (recipeList.GetItemOrder().x > 2)
			{
				recipeList.PanContentsBy(inPercent, inShouldAnimate, null);
			}
		}
		
		#endregion
		#region Public Updates

		/// <summary>
		/// Refreshes the timer text. remaining = duration - (now - start); example: duration 3600,
		/// start 1000 and now 2000 give 2600 seconds shown through GetTimeStringWithHHMMSSFormat. A
		/// start time of 0 or less leaves remaining at 0, and a remaining value of 0 or less
		/// removes the truck and closes the dialog.
		/// </summary>
		public void UpdateScene(object inVal)
		{
			dialogScene.UpdateScene(inVal);

			CTextImageElement timerText = renderElement.ChildWithTag(TAG_TIMER_TEXT).GetComponent<CTextImageElement>();
			double duration = SCCateringOrderManager.Instance.GetCateringEventDurationForTruckId(mTruckId);
			double eventStartTime = SCCateringOrderManager.Instance.GetEventStartTimeForTruckId(mTruckId);
			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
			
			double diff = 0;
			if (eventStartTime > 0)
			{
				diff = duration - (currentTime - eventStartTime);
			}

			if (diff > 0)
			{
				// The int cast truncates the fraction, so 2599.7 is shown as 2599.
				timerText.SetText(SCUtilities.GetTimeStringWithHHMMSSFormat((int)diff, false));
			}
			else
			{
				RemoveTruckInfo();
			}
		}

		/// <summary>
		/// Selects the first recipe that still needs work. For the owner, that is the first recipe
		/// whose filled count is not CONTAINER_COUNT_PER_RECIPE. For a friend, it is the first
		/// recipe with a container that has an unserved help request and is not yet filled. A match
		/// refreshes the list, recipe, scroll and help slots; with no match the selection stays as
		/// it was and only the scroll check runs.
		/// </summary>
		public void SelectRecipeListIndex()
		{
			int recipeCount = SCCateringOrderConfigManager.Instance.GetEventCategoryCountForEvent(mEventName);
			bool recipeAtIndexToSelectNotFound = true;
			int userSceneType = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
			// The bound is the event's category count from config, the same count that
			// ListElementItemOrder reports to the list.
			for (int i = 0; i < recipeCount; i++)
			{
				int recipeId = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, i);
				if (userSceneType == (int)SCUserSceneTag.eSCUserSceneSelf)
				{
					int recipeFilledSlotCount = SCCateringOrderManager.Instance.GetFilledContainerCountForTruckIdAndRecipeId(mTruckId, recipeId);
					if (recipeFilledSlotCount != CONTAINER_COUNT_PER_RECIPE)
					{
						recipeAtIndexToSelectNotFound = false;
						mSelectedRecipeListIndex = i;
						UpdateListInfo();
						UpdateRecipeInfo();
						ShowRecipeInListIfHidden();
						UpdateHelpScene();
						break;
					}
				}
				else
				{
					List<int> filledContainerIds = SCCateringOrderManager.Instance.GetFilledContainerIndexListForTruckIdAndRecipeId(mTruckId, recipeId);
					bool isFound = false;
					// The break inside this loop only leaves the container loop; isFound then
					// breaks the recipe loop.
					for (int j = 0; j < CONTAINER_COUNT_PER_RECIPE; j++)
					{
						SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mTruckId, j, recipeId);
						if (helpRequest != null && helpRequest.mRequestState != SCHelpRequestState.eSCHelpRequestStateServed && !filledContainerIds.Contains(j))
						{
							recipeAtIndexToSelectNotFound = false;
							isFound = true;
							mSelectedRecipeListIndex = i;
							UpdateListInfo();
							UpdateRecipeInfo();
							ShowRecipeInListIfHidden();
							UpdateHelpScene();
							break;
						}
					}
					if (isFound)
					{
						break;
					}
				}
			}

			if (recipeAtIndexToSelectNotFound)
			{
				ShowRecipeInListIfHidden();
			}
		}

		/// <summary>
		/// Runs when the timer has run out: sends the truck back to get an order, drops its stored
		/// info, sets its state to 0 and closes. CloseDialog's guard can keep the dialog up during
		/// a sale animation or after the finish button.
		/// </summary>
		public void RemoveTruckInfo()
		{
			SCCateringOrderManager.Instance.SendTruckToGetOrderForId(mTruckId);
			SCCateringOrderManager.Instance.RemoveTruckInfoForId(mTruckId);
			SCCateringOrderManager.Instance.SetStateOfTruckWithId(mTruckId, 0);
			CloseDialog();
		}

		/// <summary>
		/// Owner scene only. The first time every order of the truck is filled while the bonus is
		/// uncollected, the finish button is activated. The cancel button is disabled and the
		/// extend button hidden. The finish button, its text and the hat image get the resize guide
		/// animation. The GetIsActive check keeps later calls from loading those animations again.
		/// </summary>
		public void UpdateEvent()
		{
			int userSceneType = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
			CRenderElement overallBonusDetails = renderElement.ChildWithTag(TAG_OVERALL_BONUS_DETAILS);
			CControlElement finishCateringButton = overallBonusDetails.ChildWithTag<CControlElement>(TAG_FINISH_BUTTON, true);
			if (userSceneType == (int)SCUserSceneTag.eSCUserSceneSelf)
			{
				if (!mHasCollectedOverallBonus && SCCateringOrderManager.Instance.HasFilledAllOrdersForTruckId(mTruckId) && !finishCateringButton.GetIsActive())
				{
					finishCateringButton.SetIsActive(true);
					CControlElement cancelCateringButton = overallBonusDetails.ChildWithTag<CControlElement>(TAG_CANCEL_BUTTON, true);
					cancelCateringButton.SetIsActive(false);
					CRenderElement timerExtendButton = renderElement.ChildWithTag(TAG_EXTEND_TIMER_BUTTON);
					timerExtendButton.SetIsVisible(false);

					SCSchemaManager.Instance.LoadGuideAnimationForElement(finishCateringButton.renderElement, "guide/button_resize_anim", true);
					CRenderElement finishButtonText = overallBonusDetails.ChildWithTag(TAG_FINISH_BUTTON_TEXT);
					SCSchemaManager.Instance.LoadGuideAnimationForElement(finishButtonText, "guide/button_resize_anim", true);

					CRenderElement overallHatCurrencyImage = overallBonusDetails.ChildWithTag(TAG_OVERALL_CHEF_HAT_BONUS_IMAGE);
					if (overallHatCurrencyImage != null)
					{
						overallHatCurrencyImage.SetIsVisible(true);
						SCSchemaManager.Instance.LoadGuideAnimationForElement(overallHatCurrencyImage, "guide/button_resize_anim", true);
					}
				}
			}
		}

		#endregion
		#region Parsing Logic

		/// <summary>
		/// Must run before SetupScene, since the event name drives the list size, banners and
		/// header.
		/// </summary>
		public void SetTruckId(int inTruckId)
		{
			mTruckId = inTruckId;
			mEventName = SCCateringOrderManager.Instance.GetCateringOrderEventNameForTruckId(mTruckId);
		}
	
		/// <summary>
		/// Loads the right-door schema into the bonus panel. The finish button stays inactive until
		/// UpdateEvent enables it, and the overall hats, xp and coin texts and the button labels
		/// are filled in. The hat row shows only when the truck's overall hats id maps to chef hat
		/// info.
		/// </summary>
		public void SetupRightDoor()
		{
			CRenderElement overallBonusDetails = renderElement.ChildWithTag(TAG_OVERALL_BONUS_DETAILS);
			if (overallBonusDetails != null)
			{
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				SCSchemaManager.Instance.LoadSceneSchemaForElement(overallBonusDetails, userInterfaceScene.renderScene, "main_ui/catering_van_door_r", true);
				// Passes the dialog's touch begin and end handlers to the children the schema just
				// loaded.
				overallBonusDetails.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				overallBonusDetails.SetIsVisible(true);
				overallBonusDetails.SetColor(SCDefaults.SC_CLEAR_COLOR);
				overallBonusDetails.ClearGraphics();

				CControlElement finishCateringButton = overallBonusDetails.ChildWithTag<CControlElement>(TAG_FINISH_BUTTON, true);
				finishCateringButton.SetIsActive(false);

				CRenderElement overallHatCurrencyImage = overallBonusDetails.ChildWithTag(TAG_OVERALL_CHEF_HAT_BONUS_IMAGE);
				if (overallHatCurrencyImage != null)
				{
					overallHatCurrencyImage.SetIsVisible(false);
					overallHatCurrencyImage.SetTextureSizeToTex(true);
					// The hat image keeps its texture size and is scaled to 2 in x and 1 in y.
					overallHatCurrencyImage.SetScaleValue(CGeometry.CPointMake(2.0f, 1.0f));
				}
				int currentScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
				if (currentScene == (int)SCUserSceneTag.eSCUserSceneFriend)
				{
					// In the friend scene the cancel button is disabled.
					CControlElement cancelCateringButton = overallBonusDetails.ChildWithTag<CControlElement>(TAG_CANCEL_BUTTON, true);
					cancelCateringButton.SetIsActive(false);
				}

				CRenderElement overallHatImage = null;
				CTextImageElement overallHatText = null;

				// When no chef hat info exists for the id, the hat label, image and count are
				// hidden together.
				SCChefHatsInfo chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(SCCateringOrderManager.Instance.GetOverAllChefHatsIdForTruckId(mTruckId));

				CRenderElement orderBonusHatLabel = overallBonusDetails.ChildWithTag(TAG_ORDER_BONUS_HAT_LABEL);
				
				overallHatImage = overallBonusDetails.ChildWithTag(TAG_ORDER_BONUS_HAT_IMAGE);
				overallHatText = overallBonusDetails.ChildWithTag(TAG_ORDER_BONUS_HAT_TEXT).GetComponent<CTextImageElement>();
				SCTextConfigManager.Instance().ApplyConfigToTextElement(overallHatText, "cat_evnt_chf_hats");
				if (chefHatsInfo != null)
				{
					overallHatImage.SetGraphics(SCUtilities.GetStringArray(chefHatsInfo.GetIconPath()));
					overallHatImage.SetIsVisible(true);
					overallHatText.SetText(SCCateringOrderManager.Instance.GetOverAllChefHatsForTruckId(mTruckId).ToString());
					overallHatText.renderElement.SetIsVisible(true);
					orderBonusHatLabel.SetIsVisible(true);
				}
				else
				{
					overallHatImage.SetIsVisible(false);
					overallHatText.renderElement.SetIsVisible(false);
					orderBonusHatLabel.SetIsVisible(false);
				}

				// overallHatText is reused for the remaining labels, which are unrelated to hats.
				overallHatText = overallBonusDetails.ChildWithTag(TAG_ORDER_BONUS_LABEL).GetComponent<CTextImageElement>();
				SCTextConfigManager.Instance().ApplyConfigToTextElement(overallHatText, "cat_evnt_bnus");

				overallHatText = overallBonusDetails.ChildWithTag(TAG_ORDER_BONUS_XP_TEXT).GetComponent<CTextImageElement>();
				SCTextConfigManager.Instance().ApplyConfigToTextElement(overallHatText, "cat_evnt_bnus_xp");
				overallHatText.SetText(SCCateringOrderManager.Instance.GetOverAllXpForTruckId(mTruckId).ToString());

				overallHatText = overallBonusDetails.ChildWithTag(TAG_ORDER_BONUS_COIN_TEXT).GetComponent<CTextImageElement>();
				SCTextConfigManager.Instance().ApplyConfigToTextElement(overallHatText, "cat_evnt_bnus_coin");
				overallHatText.SetText(SCCateringOrderManager.Instance.GetOverAllCoinsForTruckId(mTruckId).ToString());

				overallHatText = overallBonusDetails.ChildWithTag(TAG_FINISH_BUTTON_TEXT).GetComponent<CTextImageElement>();
				SCTextConfigManager.Instance().ApplyConfigToTextElement(overallHatText, "cat_evnt_fnsh");

				overallHatText = overallBonusDetails.ChildWithTag(TAG_CANCEL_BUTTON_TEXT).GetComponent<CTextImageElement>();
				SCTextConfigManager.Instance().ApplyConfigToTextElement(overallHatText, "cat_evnt_cacl");
			}
		}

		/// <summary>
		/// Configures the recipe list: a clear background, and paddings of 20 UI-scaled units in x
		/// and y with border paddings equal to them. It turns scrolling on and auto-load off and
		/// matches the dialog's sorting layer at order 2. Touch-end goes to HandleTouchEndEvent,
		/// where the list's own tag selects the recipe branch.
		/// </summary>
		public void SetupLeftDoor()
		{
			CListElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST).GetComponent<CListElement>();
			recipeList.renderElement.ClearGraphics();
			recipeList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			recipeList.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(20.0f));
			recipeList.SetHorizontalBorderPadding(recipeList.GetHorizontalPadding());
			recipeList.SetVerticalPadding((int)SCUtilities.GetUIScaledY(20.0f));
			recipeList.SetVerticalBorderPadding(recipeList.GetVerticalPadding());
			recipeList.SetDelegate(this);
			recipeList.SetCanScroll(true);
			recipeList.SetAutoLoad(false);
			recipeList.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true);
			recipeList.renderElement.UpdateSortingOrder(2, true);
			recipeList.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
		}
		
		/// <summary>
		/// Draws an entity's picture into an element. Recipes are filled by the object manager in
		/// their complete cook state on a clear background. Farm items get one graphic: the
		/// ingredients image path for index 0, a '/', and the entity's ingredient image name. Other
		/// entity types leave the element unchanged.
		/// </summary>
		public void FillElement(SCGameEntity inEntity, CRenderElement inElement)
		{
			if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
			{
				inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCGameObjectManager.Instance.FillRecipeForElement(inElement, (int)inEntity.GetEntityID(), SCCookStates.eSCCookStateComplete, true);
			}
			else if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
			{
				string imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);

				string itemImagePath = imagePath + "/" + inEntity.GetIngredientImageName();
				List<string> graphicsList = new List<string>();
				graphicsList.Add(itemImagePath);
				inElement.SetGraphics(graphicsList);
			}
		}
		
		/// <summary>
		/// Loads the container list schema and then, for each of the three consecutive container
		/// tags, the package schema, the help callout and the touch targets. The labels and icons
		/// get the skew guide animation; the coin image's copy ends in SkewTextEnded, so that
		/// handler can run once per loaded group.
		/// </summary>
		public void SetupContainer()
		{
			CRenderElement containerList = renderElement.ChildWithTag(TAG_CONTAINER_LIST);
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCSchemaManager.Instance.LoadSceneSchemaForElement(containerList, userInterfaceScene.renderScene, "main_ui/catering_food_package_list", true);
			containerList.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			containerList.SetColor(SCDefaults.SC_CLEAR_COLOR);
			containerList.ClearGraphics();

			int currentTag = TAG_FIRST_CONTAINER;
			for (int i = 0; i < 3; i++)
			{
				CRenderElement containerGroup = containerList.ChildWithTag(currentTag + i);
				// A missing group is skipped here, while UpdateContainerInfo and SellRecipe expect
				// all three groups to exist.
				if (containerGroup != null)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(containerGroup, userInterfaceScene.renderScene, "main_ui/catering_food_package", true);
					containerGroup.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					containerGroup.SetIsVisible(true);
					containerGroup.SetColor(SCDefaults.SC_CLEAR_COLOR);
					containerGroup.ClearGraphics();

					CRenderElement container = containerGroup.ChildWithTag(TAG_CONTAINER_BACKGROUND);
					container.SetIsVisible(false);

					CRenderElement helpButton = containerGroup.ChildWithTag(TAG_CONTAINER_HELP_CALLOUT);
					if (helpButton != null)
					{
						SCSchemaManager.Instance.LoadSceneSchemaForElement(helpButton, userInterfaceScene.renderScene, "main_ui/catering_callout", true);
						helpButton.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
						helpButton.SetIsVisible(false);
						helpButton.SetColor(SCDefaults.SC_CLEAR_COLOR);
						helpButton.ClearGraphics();
						
						CTextImageElement helpButtonText = helpButton.ChildWithTag(TAG_HELP_CALLOUT_TEXT).GetComponent<CTextImageElement>();
						helpButtonText.SetShouldDisplayAsTexImage(true);
						SCTextConfigManager.Instance().ApplyConfigToTextElement(helpButtonText, "help_callout_name");
					}

					CControlElement containerCompleteButton = containerGroup.ChildWithTag(TAG_CONTAINER_COMPLETE_BUTTON).GetComponent<CControlElement>();
					containerCompleteButton.renderElement.SetIsVisible(false);
					// The complete button and the put-food overlay both route to
					// HandleTouchEndEvent, which derives the container index from their parent's
					// tag.
					containerCompleteButton.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);

					CControlElement containerPutFoodButton = containerGroup.ChildWithTag(TAG_PUT_FOOD_INTO_CONTAINER_OVERLAY).GetComponent<CControlElement>();
					containerPutFoodButton.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);

					CRenderElement foodPackageAddSprite = containerGroup.ChildWithTag(TAG_CONTAINER_FILLED_IMAGE);
					foodPackageAddSprite.SetIsVisible(false);

					containerGroup.ChildWithTag(TAG_CONTAINER_INTERACTION_OVERLAY).SetIsVisible(false);
                    containerGroup.ChildWithTag(TAG_HELP_BUTTON_INSIDE_CONTAINER).SetIsVisible(false);

					CTextImageElement foodPackageAddNeedsReqText = containerGroup.ChildWithTag(TAG_CONTAINER_NEED_TEXT).GetComponent<CTextImageElement>();
					SCTextConfigManager.Instance().ApplyConfigToTextElement(foodPackageAddNeedsReqText, "cat_evnt_add_sup_need");
					foodPackageAddNeedsReqText.renderElement.SetRotationAngle(0f);
					CRect frame = foodPackageAddNeedsReqText.renderElement.GetFrame();
					// Only the need text is moved, 5 units along y, before its skew animation
					// starts.
					frame.origin.y += 5f;
					foodPackageAddNeedsReqText.renderElement.SetFrame(frame, false);
					SCSchemaManager.Instance.LoadGuideAnimationForElement(foodPackageAddNeedsReqText.renderElement, "guide/skewed_text2", false);
					
					CTextImageElement foodPackageAddHaveReqText = containerGroup.ChildWithTag(TAG_CONTAINER_HAVE_TEXT).GetComponent<CTextImageElement>();
					SCTextConfigManager.Instance().ApplyConfigToTextElement(foodPackageAddHaveReqText, "cat_evnt_add_sup_have");
					foodPackageAddHaveReqText.renderElement.SetRotationAngle(0f);
					SCSchemaManager.Instance.LoadGuideAnimationForElement(foodPackageAddHaveReqText.renderElement, "guide/skewed_text2", false);

					CTextImageElement foodPackageXpReqText = containerGroup.ChildWithTag(TAG_CONTAINER_XP_TEXT).GetComponent<CTextImageElement>();
					SCTextConfigManager.Instance().ApplyConfigToTextElement(foodPackageXpReqText, "cat_evnt_recipe_xp");
					foodPackageXpReqText.renderElement.SetRotationAngle(0f);
					SCSchemaManager.Instance.LoadGuideAnimationForElement(foodPackageXpReqText.renderElement, "guide/skewed_text2", false);

					CTextImageElement currencyTypeText = containerGroup.ChildWithTag(TAG_CONTAINER_COIN_TEXT).GetComponent<CTextImageElement>();
					SCTextConfigManager.Instance().ApplyConfigToTextElement(currencyTypeText, "cat_evnt_recipe_coin");
					currencyTypeText.renderElement.SetRotationAngle(0f);
					SCSchemaManager.Instance.LoadGuideAnimationForElement(currencyTypeText.renderElement, "guide/skewed_text2", false);

					CRenderElement orderXpBouns = containerGroup.ChildWithTag(TAG_CONTAINER_XP_IMAGE);
					orderXpBouns.SetRotationAngle(0.0f);
					SCSchemaManager.Instance.LoadGuideAnimationForElement(orderXpBouns, "guide/skewed_text2", false);

					CRenderElement orderCoinBonus = containerGroup.ChildWithTag(TAG_CONTAINER_COIN_IMAGE);
					orderCoinBonus.SetRotationAngle(0.0f);
					// This coin image animation is the only one here with an end handler.
					SCSchemaManager.Instance.LoadGuideAnimationForElement(orderCoinBonus, "guide/skewed_text2", false, new AniamtionHandler(SkewTextEnded));
				}
			}
		}

		/// <summary>
		/// Marks the skew as done and redraws, so UpdateContainerInfo can now bake the friend-view
		/// grayscale snapshots.
		/// </summary>
		public void SkewTextEnded(object obj)
		{
			mIsTextSkewed = true;
			UpdateRecipeInfo();
		}

		/// <summary>
		/// Refreshes the recipe name, the ordered recipe icon and the three containers for
		/// mSelectedRecipeListIndex. It does nothing when the list has no current index (x or y is
		/// -1) or the recipe id is 0 or less. A missing entity skips the name and icon, and
		/// UpdateContainerInfo then returns without drawing.
		/// </summary>
		public void UpdateRecipeInfo()
		{
			CListElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST).GetComponent<CListElement>();
			CPoint currentIndex = recipeList.GetCurrentIndex();
			if (currentIndex.x != -1 && currentIndex.y != -1)
			{
				int recipeId = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, mSelectedRecipeListIndex);
				if (recipeId > 0)
				{
					SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeId);
					if (recipeEntity != null)
					{
						CTextImageElement recipeName = renderElement.ChildWithTag(TAG_RECIPE_NAME_TEXT).GetComponent<CTextImageElement>();
						recipeName.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(recipeEntity.GetEntityName()));

						CRenderElement orderItemIcon = renderElement.ChildWithTag(TAG_ORDERED_RECIPE_IMAGE);
						if (orderItemIcon != null)
						{
							orderItemIcon.RemoveAllChilds(false);
							orderItemIcon.ClearGraphics();
							orderItemIcon.SetIsVisible(true);
							FillElement(recipeEntity, orderItemIcon);
						}
					}

					UpdateContainerInfo(recipeId);
				}
			}
		}

		/// <summary>
		/// Redraws the three containers of a recipe. Filled containers show the filled image, hide
		/// the requirement, xp and coin labels and disable the put-food overlay. Unfilled ones show
		/// 'have' and '/need' and color 'have' red when short and brown otherwise. They show the
		/// complete button only when enough dishes are cooked. For friends, an open unserved help
		/// request adds a bouncing overlay and help button; other containers become grayscale
		/// snapshots. For the owner, a served request shows the helper's name.
		/// </summary>
		public void UpdateContainerInfo(int inRecipeId)
		{
			SCGameEntity recipeEntity = null;
			if (inRecipeId > 0)
			{
				recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeId);
			}
			if (recipeEntity != null)
			{
				CRenderElement containerList = renderElement.ChildWithTag(TAG_CONTAINER_LIST);
				int currentTag = TAG_FIRST_CONTAINER;
				List<int> filledIndexList = SCCateringOrderManager.Instance.GetFilledContainerIndexListForTruckIdAndRecipeId(mTruckId, inRecipeId);
				for (int i = 0; i < 3; i++)
				{
					CRenderElement containerGroup = containerList.ChildWithTag(currentTag + i);
					// Each pass first hides the filled image, complete button, callout, overlay
					// and inner help button, then shows again what the container's state needs.
					CRenderElement container = containerGroup.ChildWithTag(TAG_CONTAINER_FILLED_IMAGE);
					container.SetIsVisible(false);
					CRenderElement containerCompleteButton = containerGroup.ChildWithTag(TAG_CONTAINER_COMPLETE_BUTTON);
					containerCompleteButton.SetIsVisible(false);

					// These values do not depend on i, so all three containers of a recipe show
					// the same requirement and rewards.
					int requiredCount = SCCateringOrderManager.Instance.GetRecipePerContainerCountForTruckIdAndRecipeId(mTruckId, inRecipeId);
					int availableCount = 0;

					// Cooked recipes are keyed by uint id; a missing key counts as 0 available.
					if (SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)inRecipeId))
					{
						availableCount = (int)SCGameStateManager.Instance.GetCookedRecipes()[(uint)inRecipeId];
					}

					CTextImageElement foodPackageAddNeedsReqText = containerGroup.ChildWithTag(TAG_CONTAINER_NEED_TEXT).GetComponent<CTextImageElement>();
					// Example: required 4 with 2 cooked shows '2' beside '/4', colored red, with
					// no complete button.
					foodPackageAddNeedsReqText.SetText("/" + requiredCount.ToString());

					CTextImageElement foodPackageAddHaveReqText = containerGroup.ChildWithTag(TAG_CONTAINER_HAVE_TEXT).GetComponent<CTextImageElement>();
					foodPackageAddHaveReqText.SetText(availableCount.ToString());

					int xp = SCCateringOrderManager.Instance.GetXpPerContainerCountForTruckIdAndRecipeId(mTruckId, inRecipeId);
					int coin = SCCateringOrderManager.Instance.GetCoinsPerContainerCountForTruckIdAndRecipeId(mTruckId, inRecipeId);

					CTextImageElement orderContainerParXp = containerGroup.ChildWithTag(TAG_CONTAINER_XP_TEXT).GetComponent<CTextImageElement>();
					orderContainerParXp.SetText(xp.ToString());

					orderContainerParXp = containerGroup.ChildWithTag(TAG_CONTAINER_COIN_TEXT).GetComponent<CTextImageElement>();
					orderContainerParXp.SetText(coin.ToString());

					CRenderElement helpButton = containerGroup.ChildWithTag(TAG_CONTAINER_HELP_CALLOUT);
					helpButton.SetIsVisible(false);

                    CRenderElement containerInteractionOverlay = containerGroup.ChildWithTag(TAG_CONTAINER_INTERACTION_OVERLAY);
                    // Records whether the overlay was already showing before it is hidden below,
                    // so the bounce animation restarts only when the overlay newly appears.
                    bool containerInteractionOverlayCheck = false;
                    if (containerInteractionOverlay.IsVisible())
                    {
                        containerInteractionOverlayCheck = true;
                    }
					containerInteractionOverlay.SetIsVisible(false);

					CRenderElement helpButtonInsideContainer = containerGroup.ChildWithTag(TAG_HELP_BUTTON_INSIDE_CONTAINER);
					helpButtonInsideContainer.SetIsVisible(false);

					if (filledIndexList.Contains(i))
					{
						container.SetIsVisible(true);
						foodPackageAddNeedsReqText.renderElement.SetIsVisible(false);
						foodPackageAddHaveReqText.renderElement.SetIsVisible(false);
						containerGroup.ChildWithTag(TAG_CONTAINER_XP_TEXT).SetIsVisible(false);
						containerGroup.ChildWithTag(TAG_CONTAINER_COIN_TEXT).SetIsVisible(false);
						containerGroup.ChildWithTag(TAG_CONTAINER_XP_IMAGE).SetIsVisible(false);
						containerGroup.ChildWithTag(TAG_CONTAINER_COIN_IMAGE).SetIsVisible(false);

						containerGroup.ChildWithTag(TAG_PUT_FOOD_INTO_CONTAINER_OVERLAY).GetComponent<CControlElement>().SetIsActive(false);
					}
					else
					{
						foodPackageAddNeedsReqText.renderElement.SetIsVisible(true);
						foodPackageAddHaveReqText.renderElement.SetIsVisible(true);
						containerGroup.ChildWithTag(TAG_CONTAINER_XP_TEXT).SetIsVisible(true);
						containerGroup.ChildWithTag(TAG_CONTAINER_COIN_TEXT).SetIsVisible(true);
						containerGroup.ChildWithTag(TAG_CONTAINER_XP_IMAGE).SetIsVisible(true);
						containerGroup.ChildWithTag(TAG_CONTAINER_COIN_IMAGE).SetIsVisible(true);
						containerGroup.ChildWithTag(TAG_PUT_FOOD_INTO_CONTAINER_OVERLAY).GetComponent<CControlElement>().SetIsActive(true);
						if (availableCount < requiredCount)
						{
							containerCompleteButton.SetIsVisible(false);
							foodPackageAddHaveReqText.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
						}
						else
						{
							containerCompleteButton.SetIsVisible(true);
							foodPackageAddHaveReqText.SetFgColor(SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR);
						}
					}

					// In the friend scene a container starts marked for a grayscale snapshot; an
					// open, unserved, unfilled help request clears the mark.
					bool sellRecipeForInstantOrderExpensive = false;

					int currentScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
					if (currentScene == (int)SCUserSceneTag.eSCUserSceneFriend)
					{
						// Friends get no complete button; they fill through the put-food overlay,
						// subject to the checks in SellRecipe.
						containerCompleteButton.SetIsVisible(false);
						sellRecipeForInstantOrderExpensive = true;
					}

					// The list holds container indexes that have a help request for this truck and
					// recipe.
					List<int> helpRequestIds = SCCateringOrderManager.Instance.GetHelpRequestIndexListForTruckIdAndRecipeId(mTruckId, inRecipeId);
					if (helpRequestIds.Contains(i))
					{
						SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mTruckId, i, inRecipeId);
						if (currentScene == (int)SCUserSceneTag.eSCUserSceneFriend)
						{
							if (helpRequest != null && helpRequest.mRequestState != SCHelpRequestState.eSCHelpRequestStateServed && !filledIndexList.Contains(i))
							{
								sellRecipeForInstantOrderExpensive = false;
                                containerInteractionOverlay.SetIsVisible(true);
								helpButtonInsideContainer.SetIsVisible(true);
                                if (!containerInteractionOverlayCheck)
                                {
                                    containerInteractionOverlay.RemoveAllAnimations();
                                    helpButtonInsideContainer.RemoveAllAnimations();
                                    SCSchemaManager.Instance.LoadGuideAnimationForElement(containerInteractionOverlay, "guide/attribute_tutorial_bounce", true);
                                    SCSchemaManager.Instance.LoadGuideAnimationForElement(helpButtonInsideContainer, "guide/attribute_tutorial_bounce", true);
                                }
							}
						}
						else
						{
							if (helpRequest != null && helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed)
							{
								helpButton.SetIsVisible(true);
								CTextImageElement friendName = helpButton.ChildWithTag(TAG_HELP_CALLOUT_TEXT).GetComponent<CTextImageElement>();
								CRenderElement friendMask = helpButton.ChildWithTag(TAG_HELP_CALLOUT_PROFILE_MASK);

								// A known friend shows a shortened name with the mask graphic left
								// as is; an unknown helper shows the name stored in the request
								// with the default photo.
								SCFriendInfo friendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(helpRequest.mServedFriendId);
								if (friendInfo != null)
								{
									string enteredName = SCUtilities.MakeFriendNameShort(friendInfo.mFriendName);
									friendName.SetText(enteredName);
								}
								else
								{
									friendName.SetText(helpRequest.mServedFriendName);
									friendMask.ClearGraphics();
									List<string> graphics = new List<string>();
									graphics.Add("assets/images/ui_graphics/social_scene/default_photo.png");
									friendMask.SetGraphics(graphics);
								}
							}
						}
					}

					// Any earlier snapshot child is removed first, so redraws do not stack
					// snapshots.
					CRenderElement containerTexture = containerGroup.ChildWithTag(TAG_CONTAINER_TEXTURE);
					if (containerTexture != null)
					{
						containerGroup.RemoveChild(containerTexture);
					}

					if (sellRecipeForInstantOrderExpensive)
					{
						// The snapshot waits for the skew animation, so the baked image matches
						// the final label layout.
						if (mIsTextSkewed)
						{
							CRect containerGroupFrame = containerGroup.GetFrame();

							// Cache name is '<entity name>_<index>', for example 'Pie_2' for
							// container 2; a texture already loaded under that name is reused
							// instead of rendering again.
							string textureName = CUtilities.CStringWithFormat("%s_%d", new object[2] { recipeEntity.GetEntityName(), i });
							Texture2D containerTextureLoaded = CTextureManager.Instance().LoadTextureWithFile(textureName, TextureAlpha.TextureAlphaHigh);
							if (containerTextureLoaded == null)
							{
								// To render the group on its own, it is detached, placed at 0,0
								// inside a temporary clear element of its own size, and rendered
								// to a texture. It is then reattached to its old parent with its
								// original frame. The texture name is added to
								// dialogScene.mLoadedTextureNames.
								CRenderElement groupContainerParent = containerGroup.GetParentElement();
								containerGroup.SetParentElement(null);

								CRenderElement newTextureLoadElement = (new GameObject()).AddComponent<CRenderElement>();
								newTextureLoadElement.SetFrame(CGeometry.CRectMake(0.0f, 0.0f, containerGroupFrame.size.width, containerGroupFrame.size.height), false);
								containerGroup.SetFrame(CGeometry.CRectMake(0.0f, 0.0f, containerGroupFrame.size.width, containerGroupFrame.size.height), false);
								newTextureLoadElement.AddChild(containerGroup, false);
								newTextureLoadElement.SetAnchorPoint(CGeometry.CPointMake(0.0f, 0.0f));
								newTextureLoadElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

								CRect cacheSquareRect = CGeometry.CRectMake(0.0f, 0.0f, 1.0f, 1.0f);
								float textureCacheScaleFactor = 1.0f;
								dialogScene.mLoadedTextureNames.Add(textureName);
								containerTextureLoaded = CRenderElement.GetTextureForRenderElement(containerGroup, cacheSquareRect, textureName, textureCacheScaleFactor, true);

								newTextureLoadElement.SetAnchorPoint(CGeometry.CPointMake(0.0f, 0.0f));
								newTextureLoadElement.SetColor(SCDefaults.SC_WHITE_COLOR);
								newTextureLoadElement.RemoveAllChilds(false);
								
								containerGroup.UpdateLayerMask(containerGroup.mParGameObject.transform, 0);
								newTextureLoadElement.Release();
								containerGroup.SetParentElement(groupContainerParent);
								containerGroup.SetFrame(containerGroupFrame, false);
							}

							// The snapshot is added as a grayscale child at z 0 under
							// TAG_CONTAINER_TEXTURE, which is how the next redraw finds and
							// removes it.
							containerTexture = (new GameObject()).AddComponent<CRenderElement>();
							containerTexture.SetFrame(CGeometry.CRectMake(0.0f, 0.0f, containerGroupFrame.size.width, containerGroupFrame.size.height), false);
							containerTexture.SetTextureSizeToTex(false);
							containerTexture.SetTag(TAG_CONTAINER_TEXTURE);
							containerTexture.UseTexture(containerTextureLoaded);
							containerTexture.SetGrayScale(true);
							containerTexture.SetZOrder(0.0f);
							containerGroup.AddChild(containerTexture, false);
							containerGroup.SetZOrder(0.0f);
							containerTexture.Release();
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills container inContainerIndex of the selected recipe. A friend may fill only a
		/// container with an unserved help request that is not filled; without enough dishes they
		/// get the help alert instead. If the container is unfilled and enough dishes are cooked,
		/// or isInstantOrder is set, dishes are consumed, xp and coins awarded and events sent. The
		/// fill is recorded and the deduction animation started. Otherwise the instant-serve dialog
		/// opens, priced by GetBypassCashCount.
		/// </summary>
		public void SellRecipe(int inContainerIndex, bool isInstantOrder = false)
		{
			CListElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST).GetComponent<CListElement>();
			CPoint currentIndex = recipeList.GetCurrentIndex();
			if (currentIndex.x != -1 && currentIndex.y != -1)
			{
				int recipeId = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, mSelectedRecipeListIndex);
				if (recipeId > 0)
				{
					int requiredCount = SCCateringOrderManager.Instance.GetRecipePerContainerCountForTruckIdAndRecipeId(mTruckId, recipeId);
					int availableCount = 0;
					if (SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)recipeId))
					{
						availableCount = (int)SCGameStateManager.Instance.GetCookedRecipes()[(uint)recipeId];
					}
					List<int> filledIndexList = SCCateringOrderManager.Instance.GetFilledContainerIndexListForTruckIdAndRecipeId(mTruckId, recipeId);
					int currentScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
					List<int> helpRequestIds = SCCateringOrderManager.Instance.GetHelpRequestIndexListForTruckIdAndRecipeId(mTruckId, recipeId);
					if (currentScene == (int)SCUserSceneTag.eSCUserSceneFriend)
					{
						SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mTruckId, inContainerIndex, recipeId);
						if (helpRequest != null && helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed)
						{
							// Friend checks in order: a served request returns first, then a
							// container with no request or one already filled.
							return;
						}

						if (!helpRequestIds.Contains(inContainerIndex) || filledIndexList.Contains(inContainerIndex))
						{
							return;
						}

						// A friend short of dishes gets the help alert and no instant-serve offer.
						if (requiredCount > availableCount)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringHelpAlertDialog(mTruckId, recipeId);
							return;
						}
					}
				
					if (!filledIndexList.Contains(inContainerIndex))
					{
						// isInstantOrder skips the count check, so UseRecipe is asked for
						// requiredCount even when fewer are cooked.
						if (requiredCount <= availableCount || isInstantOrder)
						{
							
							// The lock is taken before any state changes; RecipeFadeAnimationEnded
							// releases it, so a second tap cannot sell again while the animation
							// runs.
							mCanSelectRecipeOrContainer = false;
							SCGameStateManager.Instance.UseRecipe((uint)recipeId, requiredCount);
							SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();

							int xp = SCCateringOrderManager.Instance.GetXpPerContainerCountForTruckIdAndRecipeId(mTruckId, recipeId);
							int coin = SCCateringOrderManager.Instance.GetCoinsPerContainerCountForTruckIdAndRecipeId(mTruckId, recipeId);
							SCUserDetailsManager.Instance.AddXP(xp);
							SCUserDetailsManager.Instance.AddToCoinsCount(coin, false);

							SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeId);
							if (recipeEntity != null)
							{
								// When the recipe entity is missing, the events use fixed names
								// instead of the entity name.
								SCEventManager.Instance.SetBypassGlobalVariables(recipeEntity.GetEntityName(), (int)EventTags.BYPASSREASON_CATERING);
								SCEventManager.Instance.SendBypassWithCashEvents((int)EventTags.BYPASSWITHCANCEL_NOCANCEL);
								SCEventManager.Instance.SendCateringDishCompleteEvent(recipeEntity.GetEntityName(), requiredCount);
							}
							else
							{
								SCEventManager.Instance.SetBypassGlobalVariables("Catering_OrderBypass", (int)EventTags.BYPASSREASON_CATERING);
								SCEventManager.Instance.SendBypassWithCashEvents((int)EventTags.BYPASSWITHCANCEL_NOCANCEL);
								SCEventManager.Instance.SendCateringDishCompleteEvent("recipe", requiredCount);
							}

							CRenderElement containerList = renderElement.ChildWithTag(TAG_CONTAINER_LIST);
							CRenderElement containerGroup = containerList.ChildWithTag(TAG_FIRST_CONTAINER + inContainerIndex);

							// Owner fills are recorded directly, and any help request on that
							// container is cleared.
							if (currentScene == (int)SCUserSceneTag.eSCUserSceneSelf)
							{
								SCCateringOrderManager.Instance.SetFillRecipeCountForTruckIdAndRecipeId(mTruckId, recipeId);
								SCCateringOrderManager.Instance.SetFilledRecipeIndexForTruckIdAndRecipeId(mTruckId, recipeId, inContainerIndex);

								SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mTruckId, inContainerIndex, recipeId);
								if (helpRequest != null)
								{
									SCHelpRequestManager.Instance.ClearAnyHelpRequestFor((uint)mTruckId, inContainerIndex, recipeId);
								}
							}
							else
							{
								SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mTruckId, inContainerIndex, recipeId);
								if (helpRequest != null && helpRequest.mRequestState != SCHelpRequestState.eSCHelpRequestStateServed)
								{
									SCCateringOrderManager.Instance.SetFillRecipeCountForTruckIdAndRecipeId(mTruckId, recipeId);
									SCCateringOrderManager.Instance.SetFilledRecipeIndexForTruckIdAndRecipeId(mTruckId, recipeId, inContainerIndex);
									SCHelpRequestManager.Instance.DoHelpForObject((uint)mTruckId, inContainerIndex, recipeId);

									SCFriendInfoManager.Instance.AddHelpedCount(SCUserStateManager.Instance.GetGameId(), (int)helpRequest.mRequestType);

									// Maps truck id 0 or 1 to its vehicle entity to remove the
									// catering help icon from that game object; any other id
									// leaves gameTruckId at 0 and skips the removal.
									int gameTruckId = 0;
									if (mTruckId == LEASED_TRUCK_ID)
									{
										gameTruckId = MOBILE_CATERING_ENTITY_ID;
									}
									else if (mTruckId == SCHOOL_BUS_TRUCK_ID)
									{
										gameTruckId = KID_BUS_ENTITY_ID;
									}
									if (gameTruckId > 0)
									{
										SCGameObjectManager objectManager = SCGameObjectManager.Instance;
										List<SCGameObject> hastTruckList = objectManager.GetGameObjectsOfEntityId((uint)gameTruckId);
										if (hastTruckList.Count > 0)
										{
											SCGameObject gameObject = hastTruckList[0];
											if (gameObject != null)
											{
												objectManager.RemoveCateringHelpIcon(gameObject.GetObjectID());
											}
										}
									}
									SCHelpRequestManager.Instance.CheckAndUpdateGameObjectForHelpRequests();
								}
							}

							CRenderElement containerCompleteButton = containerGroup.ChildWithTag(TAG_CONTAINER_COMPLETE_BUTTON);
							CRenderElement orderItemIcon = renderElement.ChildWithTag(TAG_ORDERED_RECIPE_IMAGE);
							CRect orderItemIconRect;
							orderItemIconRect = new CRect();
							// The animation starts at the complete button's on-screen position,
							// sized like the ordered recipe icon, or 50 by 40 when that icon is
							// missing.
							orderItemIconRect.origin = SCUserInterfaceManager.Instance().GetUIRect(containerCompleteButton.GetTouchRect()).origin;
							if (orderItemIcon != null)
							{
								orderItemIconRect.size = orderItemIcon.GetFrame().size;
							}
							else
							{
								orderItemIconRect.size = CGeometry.CSizeMake(50.0f, 40.0f);
							}

							containerCompleteButton.SetIsVisible(false);
							CRenderElement.UpdateElement(containerCompleteButton);

							// The badge is drawn 5 above the complete button's z order.
							ShowDeductionAnimation(recipeId, requiredCount, orderItemIconRect, containerCompleteButton.GetZorder() + 5);
						}
						else
						{
							// Not enough dishes: the index is stored for DoInstantServe, which is
							// handed to the instant dialog as its callback along with the bypass
							// price.
							mContainerIndexForInstantComplete = inContainerIndex;
							List<int> skipDialogTag = new List<int>();
							skipDialogTag.Add(recipeId);
							int bypassCashCount = GetBypassCashCount(recipeId);
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantCateringServe, (uint)bypassCashCount, skipDialogTag, new CSelectorWithParam(DoInstantServe), null, null);
						}
					} 
				}
			}
		}

		/// <summary>
		/// Callback of the instant-serve dialog. It runs SellRecipe again for the stored container
		/// with isInstantOrder true, then refreshes the selected list item and the help slots. It
		/// does nothing while a sale is animating.
		/// </summary>
		public void DoInstantServe(object inObject = null)
		{
			if (mCanSelectRecipeOrContainer)
			{
				CRenderElement containerList = renderElement.ChildWithTag(TAG_CONTAINER_LIST);
				CRenderElement containerGroup = containerList.ChildWithTag(TAG_FIRST_CONTAINER + mContainerIndexForInstantComplete);
				CRenderElement containerCompleteButton = containerGroup.ChildWithTag(TAG_CONTAINER_COMPLETE_BUTTON);
				CRenderElement.UpdateElement(containerCompleteButton);
				SellRecipe(mContainerIndexForInstantComplete, true);

				UpdateCurrentListItemInfo();
				UpdateHelpScene();
			}
		}

		/// <summary>
		/// Cash price to cover the dishes still missing for one container. missing = required -
		/// cooked; a value of 0 or less, or a non-recipe entity, costs 0. The price adds cash for
		/// the goodies of all ingredients (sub-recipe ingredients expanded one level), cash for
		/// each sub-recipe's cook time times its adjusted count, and cash for the recipe's own cook
		/// time times missing.
		/// </summary>
		private int GetBypassCashCount(int inRecipeId)
		{
			int cashToBypass = 0;
			SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeId);
			int requiredCount = SCCateringOrderManager.Instance.GetRecipePerContainerCountForTruckIdAndRecipeId(mTruckId, inRecipeId);
			int availableCount = 0;
			if (SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)inRecipeId))
			{
				availableCount = (int)SCGameStateManager.Instance.GetCookedRecipes()[(uint)inRecipeId];
			}

			int missingCount = requiredCount - availableCount;
			if (recipeEntity != null && recipeEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe && missingCount > 0)
			{
				List<SCAssociatedItemInfo> recipeAssociatedItemInfoArray = recipeEntity.GetAssociatedItems();
				int totalIngrediants = 0;
				int equivalentCash = 0;
				int equivalentPayCaseh = 0;
				foreach (SCAssociatedItemInfo itemInfo in recipeAssociatedItemInfoArray)
				{
					SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItemID);
					// Example: 2 of an ingredient per dish with 3 dishes missing gives
					// adjustedSlotCount 6.
					int adjustedSlotCount = itemInfo.mCount * missingCount;
					if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
					{
						int totalGoodiesOfAssociatedEntity = 0;
						SCGameEntity recipeOfAssociatedEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItemID);
						List<SCAssociatedItemInfo> associatedItemInfoArrayOfAssociatedEntity = recipeOfAssociatedEntity.GetAssociatedItems();
						foreach (SCAssociatedItemInfo itemInfoOfAssociatedEntity in associatedItemInfoArrayOfAssociatedEntity)
						{
							SCGameEntity associatedEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfoOfAssociatedEntity.mItemID);
							// Only one level is expanded: a sub-recipe's own items add their
							// goodies, not their cook time.
							totalGoodiesOfAssociatedEntity += associatedEntity.GetGoodiesRequired() * itemInfoOfAssociatedEntity.mCount;
						}
						totalIngrediants += totalGoodiesOfAssociatedEntity * adjustedSlotCount;
						// The sub-recipe's cook time is priced for adjustedSlotCount batches, for
						// example build time 60 times 6 prices 360 of time.
						equivalentPayCaseh = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(recipeOfAssociatedEntity.GetBuildTime() * adjustedSlotCount), SCTimeLinearType.eSCPurposeRecipeCook);
						equivalentCash += equivalentPayCaseh;
					}
					else
					{
						totalIngrediants += entity.GetGoodiesRequired() * adjustedSlotCount;
					}
				}
				// All goodies gathered in the loop are priced in one call.
				equivalentCash += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)totalIngrediants);

				// Example: build time 120 with 3 missing prices 360 of cook time for the recipe
				// itself.
				equivalentPayCaseh = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(recipeEntity.GetBuildTime() * missingCount), SCTimeLinearType.eSCPurposeRecipeCook);
				equivalentCash += equivalentPayCaseh;

				cashToBypass += equivalentCash;
			}
			return cashToBypass;
		}

		/// <summary>
		/// Floats a '-count' badge with the recipe picture near the container. The picture pops up
		/// to 1.33 over 0.22 and back down over 0.23. The badge moves 120 scaled units over 1.6
		/// after a 0.44 delay and fades over 0.8 after a 1.2 delay. The end of the fade calls
		/// RecipeFadeAnimationEnded, which removes the badge and releases the sale lock.
		/// </summary>
		public void ShowDeductionAnimation(int inRecipeId, int inRecipeCount, CRect inRect, int inZOrder)
		{
			CRenderElement deductedRecipeElement = (new GameObject()).AddComponent<CRenderElement>();
			renderElement.AddChild(deductedRecipeElement, false);
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCSchemaManager.Instance.LoadSceneSchemaForElement(deductedRecipeElement, userInterfaceScene.renderScene, "main_ui/attribute_consumed");
			CRenderElement deductedRecipeItemImage = deductedRecipeElement.ChildWithTag(TAG_ATTRIBUTE_CONSUMED_CONTAINER, false);
			CRect cRect = deductedRecipeElement.GetFrame();
			CRect imageTouchRect = SCUserInterfaceManager.Instance().GetUIRect(deductedRecipeItemImage.GetTouchRect());

			deductedRecipeElement.SetIsVisible(true);
			deductedRecipeElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			deductedRecipeElement.ClearGraphics();
			deductedRecipeElement.SetZOrder(inZOrder);
			if (SCUtilities.IsDeviceIPad())
			{
				// Centers the badge on the target rect, offset by its own schema origin. Outside
				// the IsDeviceIPad case, x moves a further 50 or 20 scaled units depending on the
				// device checks. Example: target x 300 and width 60 with badge origin 0 and width
				// 100 give 300 + 30 - 0 - 50 = 280 when IsDeviceIPad is true.
				cRect.origin.x = inRect.origin.x + inRect.size.width / 2.0f - cRect.origin.x - cRect.size.width / 2.0f;
			}
			else if (SCUtilities.IsDeviceIPhone5() || SCUtilities.IsDeviceIPhone6() || SCUtilities.IsDeviceIPhone6Plus())
			{
				cRect.origin.x = inRect.origin.x + inRect.size.width / 2.0f - cRect.origin.x - cRect.size.width / 2.0f - SCUtilities.GetUIScaledX(50.0f);
			}
			else
			{
				cRect.origin.x = inRect.origin.x + inRect.size.width / 2.0f - cRect.origin.x - cRect.size.width / 2.0f - SCUtilities.GetUIScaledX(20.0f);
			}
			// Centered vertically the same way and then offset by -100 scaled units in y.
			cRect.origin.y = inRect.origin.y + inRect.size.height / 2.0f - cRect.origin.y - cRect.size.height / 2.0f - SCUtilities.GetUIScaledY(100.0f);

			deductedRecipeElement.SetFrame(cRect, false);
			deductedRecipeElement.Release();

			deductedRecipeItemImage.ClearGraphics();
			SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeId);
			CRect itemRect = deductedRecipeItemImage.GetFrame();
			// The picture is shrunk to 60 percent of its schema size, so 80 by 80 becomes 48 by
			// 48.
			itemRect.size.width = itemRect.size.width * 0.6f;
			itemRect.size.height = itemRect.size.height * 0.6f;
			deductedRecipeItemImage.SetFrame(itemRect, false);
			FillElement(recipeEntity, deductedRecipeItemImage);

			CTextImageElement recipeDeductedText = deductedRecipeElement.ChildWithTag<CTextImageElement>(TAG_ATTRIBUTE_CONSUMED_TEXT, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(recipeDeductedText, "cat_evnt_deduct");
			recipeDeductedText.SetText("-" + inRecipeCount.ToString());
			recipeDeductedText.SetIsNeedToUpdate();

			CScaleAnimation scaleUpDeductedItemAnimation = new CScaleAnimation().Init(0.22f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(1.33f, 1.33f));
			CEaseBase scaleUpDeductedItemEase = new CEaseCubicIn();
			scaleUpDeductedItemAnimation.SetEase(scaleUpDeductedItemEase);
			// 0.7518797 is 1/1.33, so the second step brings the popped picture back to its
			// original scale.
			CScaleAnimation scaleDownDeductedItemAnimation = new CScaleAnimation().Init(0.23f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(0.7518797f, 0.7518797f));
			CEaseBase scaleDownDeductedItemEase = new CEaseQuadOut();
			scaleDownDeductedItemAnimation.SetEase(scaleDownDeductedItemEase);
			List<CAnimation> deductedItemAnimations = new List<CAnimation>();
			deductedItemAnimations.Add(scaleUpDeductedItemAnimation);
			deductedItemAnimations.Add(scaleDownDeductedItemAnimation);
			CAnimationSequence deductedItemAnimationSequence = new CAnimationSequence();
			deductedItemAnimationSequence.Init(deductedItemAnimations);
			
			deductedRecipeItemImage.AddAnimation(deductedItemAnimationSequence);

			CMoveAnimation deductedRecipeItemMoveAnimation = new CMoveAnimation();
			float timeSegment = 1.6f;
			// Only y changes, by 120 scaled units from the badge's current origin.
			deductedRecipeItemMoveAnimation.Init(timeSegment, CGeometry.CPointMake(deductedRecipeElement.GetFrame().origin.x, deductedRecipeElement.GetFrame().origin.y + SCUtilities.GetUIScaledY(120.0f)));
			deductedRecipeItemMoveAnimation.SetDelay(0.44f); 
			CEaseBase deductedRecipeItemMoveEase = new CEaseCubicOut();
			deductedRecipeItemMoveAnimation.SetEase(deductedRecipeItemMoveEase);
			deductedRecipeElement.AddAnimation(deductedRecipeItemMoveAnimation);
			
			CFadeAnimation deductedRecipeFadeOutAnimation = new CFadeAnimation();
			deductedRecipeFadeOutAnimation.Init(0.8f, 0.0f);
			deductedRecipeFadeOutAnimation.SetDelay(1.2f);
			CEaseBase deductedRecipeFadeOutEase = new CEaseCubicIn();
			deductedRecipeFadeOutAnimation.SetEase(deductedRecipeFadeOutEase);
			deductedRecipeFadeOutAnimation.SetHandlerTarget(this);
			deductedRecipeFadeOutAnimation.SetAnimationDidEndSelector(RecipeFadeAnimationEnded);
			deductedRecipeElement.AddAnimation(deductedRecipeFadeOutAnimation);
		}
		/// <summary>
		/// End of the deduction fade: removes the badge and opens the per-container collection
		/// scene with the selected recipe's coins and xp. It then releases the sale lock and
		/// refreshes the containers and the finish button state. The rewards are read from the
		/// recipe selected now, which the lock kept unchanged during the animation.
		/// </summary>
		public void RecipeFadeAnimationEnded(object inEle)
		{
			CAnimation deductedRecipeFadeOutAnimation = (CAnimation) inEle;
			CRenderElement deductedRecipeElement = deductedRecipeFadeOutAnimation.GetAnimationReceiver();
			if (deductedRecipeElement != null)
			{
				deductedRecipeElement.RemoveFromParent();
			}
			int recipeId = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, mSelectedRecipeListIndex);
			int xpResearchCount = SCCateringOrderManager.Instance.GetXpPerContainerCountForTruckIdAndRecipeId(mTruckId, recipeId);
			int coinsCount = SCCateringOrderManager.Instance.GetCoinsPerContainerCountForTruckIdAndRecipeId(mTruckId, recipeId);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringContainerCollectionScene(coinsCount, xpResearchCount);
			mCanSelectRecipeOrContainer = true;
			UpdateRecipeInfo();
			UpdateEvent();
		}

		/// <summary>
		/// Flies a currency icon from inRect to the top menu xp or coin icon, chosen by inTag,
		/// after the same 1.33 pop used for the deduction badge. The tag and count are stored on
		/// the element in an SCCollectionInfo, so CollectionFadeAnimationEnded can apply them.
		/// </summary>
		public void ShowCollectionAnimation(List<string> inIconPath, int inCount, CRect inRect, int inZOrder, int inTag)
		{
			CRenderElement collectedCurrency = (new GameObject()).AddComponent<CRenderElement>();
			collectedCurrency.SetColor(SCDefaults.SC_CLEAR_COLOR);
			collectedCurrency.ClearGraphics();
			collectedCurrency.SetZOrder(120);
			collectedCurrency.SetFrame(inRect, false);
			renderElement.AddChild(collectedCurrency, false);
			collectedCurrency.Release();

			SCCollectionInfo collectionInfo = new SCCollectionInfo();
			collectionInfo.mTag = inTag;
			collectionInfo.mValue = inCount;
			collectedCurrency.SetInfo(collectionInfo);

			collectedCurrency.SetGraphics(inIconPath);

			CScaleAnimation scaleUpAnimation = new CScaleAnimation().Init(0.22f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(1.33f, 1.33f));
			CEaseBase scaleUpEase = new CEaseCubicIn();
			scaleUpAnimation.SetEase(scaleUpEase);

			CScaleAnimation scaleDownAnimation = new CScaleAnimation().Init(0.23f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(0.7518797f, 0.7518797f));
			CEaseBase scaleDownEase = new CEaseQuadOut();
			scaleDownAnimation.SetEase(scaleDownEase);

			// A tag not listed below leaves the target at CRectZero, so the icon flies toward
			// point 0,0.
			CRect cRect = CGeometry.CRectZero;

			switch (inTag)
			{
				case TAG_CONTAINER_XP_IMAGE:
				case TAG_OVERALL_XP_ICON:
				{
					cRect = SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetTopMenuXpIconTouchRect();
				} break;

				case TAG_CONTAINER_COIN_IMAGE:
				case TAG_OVERALL_COIN_ICON:
				{
					cRect = SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetTopMenuCoinIconTouchRect();
				}
				break;
			}

			// Aims at a point inside the top icon, at 39/82 of its width and 40/82 of its height;
			// an 82 by 82 rect at (10,10) gives (49,50).
			CPoint finalPoint = CGeometry.CPointMake(cRect.origin.x + cRect.size.width * 39 / 82, cRect.origin.y + cRect.size.height * 40 / 82);

			// Duration is distance divided by GetCollectAnimDuration, so that value works as a
			// speed: 400 units at 800 gives 0.5.
			float duration = CGeometry.CDistanceBetweenPoints(finalPoint, inRect.origin) / SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetCollectAnimDuration();

			CBezierCurveMoveAnimation moveAnimation = new CBezierCurveMoveAnimation();
			moveAnimation.Init(duration, finalPoint);
			CEaseBase moveEase = new CEaseQuadIn();
			moveAnimation.SetEase(moveEase);

			List<CAnimation> animations = new List<CAnimation>();
			animations.Add(scaleUpAnimation);
			animations.Add(scaleDownAnimation);
			animations.Add(moveAnimation);
			CAnimationSequence animationSequence = new CAnimationSequence();
			animationSequence.Init(animations);
			animationSequence.SetHandlerTarget(this);
			animationSequence.SetAnimationDidEndSelector(CollectionFadeAnimationEnded);
			collectedCurrency.AddAnimation(animationSequence);
		}

		/// <summary>
		/// Applies a finished collection. Container xp checks for level-up and refreshes the xp
		/// counter. Overall xp closes the door and leaves. Both coin tags add currencyCount to the
		/// top menu coins. With no receiver, iconTag stays 0 and nothing happens.
		/// </summary>
		public void CollectionFadeAnimationEnded(object inEle)
		{
			CAnimation collectedCurrencyAnimation = (CAnimation) inEle;
			CRenderElement collectedCurrency = collectedCurrencyAnimation.GetAnimationReceiver();
			int iconTag = 0;
			int currencyCount = 0;
			if (collectedCurrency != null)
			{
				SCCollectionInfo collectionInfo = (SCCollectionInfo) collectedCurrency.GetInfo();
				iconTag = collectionInfo.mTag;
				currencyCount = collectionInfo.mValue;
				collectedCurrency.SetInfo(null);
				collectedCurrency.RemoveFromParent();
			}
			switch(iconTag)
			{
				case TAG_CONTAINER_XP_IMAGE:
				{
					CheckForLevelUp();
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateTopMenuXPValue();
				}
				break;

				case TAG_OVERALL_XP_ICON:
				{
					CloseDoorAndLeave();
				}
				break;

				case TAG_CONTAINER_COIN_IMAGE:
				case TAG_OVERALL_COIN_ICON:
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateTopMenuCoin(1, currencyCount, true);
				}
				break;
			}
		}

		/// <summary>
		/// Owner scene only. XP is read before the manager's level check; if it has already reached
		/// the current level's goal, the dialog is closed.
		/// </summary>
		public void CheckForLevelUp()
		{
			int currentScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
			if (currentScene == (int)SCUserSceneTag.eSCUserSceneSelf)
			{
				int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				SCGameLevel gameLevel = SCGameLevelConfigManager.Instance().GetDetailsOfLevel((uint)currentLevelNumber);
				if (gameLevel != null)
				{
					int currentXp = SCUserDetailsManager.Instance.GetXpCount();
					uint goalXp = gameLevel.GetGoalXP();
					SCUserDetailsManager.Instance.CheckForLevelUp();
					if (currentXp >= goalXp)
					{
						CloseDialog();
					}
				}
			}
		}

		#endregion
		#region Touch Control

		/// <summary>
		/// Dispatches button taps by tag. The order paper blocker matches and does nothing, and the
		/// help slot tags map to slots 0 to 2 as in HelpButtonTapped. Other tags do nothing.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
				case TAG_CLOSE_BUTTON:
				{
					CloseDialog();
				} break;

				case TAG_FINISH_BUTTON:
				{
					CateringOrderComplete();
				} break;

				case TAG_CANCEL_BUTTON:
				{ 
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringCancelEventDialog();
				} break;
				case TAG_EXTEND_TIMER_BUTTON:
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringExtendTimeDialog();
				} break;
				case TAG_ORDER_PAPER_BLOCKER:
				{ 
				} break;
				case TAG_FIRST_HELP_ITEM:
				{
					Slot1HelpTapped();
				} break;
				case TAG_FIRST_HELP_ITEM + 1:
				{
					Slot2HelpTapped();
				} break;
				case TAG_FIRST_HELP_ITEM + 2:
				{
					Slot3HelpTapped();
				} break;
			}
		}
		
		/// <summary>
		/// Touch-end handler for the recipe list, the container buttons and the help buttons,
		/// chosen by the touched control's tag.
		/// </summary>
		public void HandleTouchEndEvent(object target)
		{
			CControlElement control = (CControlElement)target;
			switch (control.renderElement.GetTag())
			{
				case TAG_RECIPE_LIST:
				{
					if (mCanSelectRecipeOrContainer)
					{
						SCAudioManager.SC_PLAY_SFX("tap");

						CListElement recipeList = control.gameObject.GetComponent<CListElement>();
						CPoint currentIndex = recipeList.GetCurrentIndex();
						if (currentIndex.x != -1 && currentIndex.y != -1)
						{
							// The list has one row with y at 0, so x + y is the item index;
							// tapping the already selected item changes nothing.
							if (mSelectedRecipeListIndex != (currentIndex.x + currentIndex.y))
							{
								mSelectedRecipeListIndex = (int)(currentIndex.x + currentIndex.y);
								UpdateListInfo();
								UpdateRecipeInfo();
								ShowRecipeInListIfHidden();
								UpdateHelpScene();
							}
						}
						else
						{
							// A tap that hits no item sets the selection to -1, and the recipe and
							// help views are not refreshed.
							mSelectedRecipeListIndex = -1;
						}
					}
				} break;
				case TAG_CONTAINER_COMPLETE_BUTTON:
				case TAG_PUT_FOOD_INTO_CONTAINER_OVERLAY:
				{
					SCAudioManager.SC_PLAY_SFX("tap");

					CRenderElement parentElement = control.renderElement.GetParentElement();
					if (parentElement != null && mCanSelectRecipeOrContainer)
					{
						int containerTag = parentElement.GetTag();
						// Container index comes from the parent group's tag, so
						// TAG_FIRST_CONTAINER + 2 gives 2.
						int index = containerTag - TAG_FIRST_CONTAINER;
						SellRecipe(index);

						UpdateCurrentListItemInfo();
						UpdateHelpScene();
					}
				} break;
				case TAG_HELP_BUTTON:
				{
					CRenderElement parentElement = control.renderElement.GetParentElement();
					if (parentElement != null)
					{
						// The help button's parent is its slot, tagged TAG_FIRST_HELP_ITEM plus
						// the slot index.
						HelpButtonTapped(parentElement.GetTag());
					}
				} break;
			}
		}

		#region ShowRecipeInListIfHidden

		/// <summary>
		/// Scrolls when the selected item is not fully inside the list's touch rect, that is when
		/// its origin corner or its far corner lies outside. The pan is (index / (count - 1)) *
		/// 100; with 5 recipes and index 2 that is 2 / 4 * 100 = 50.
		/// </summary>
		public void ShowRecipeInListIfHidden()
		{
			CListElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST).GetComponent<CListElement>();
			CPoint currentIndex = recipeList.GetCurrentIndex();
			CPoint order = recipeList.GetItemOrder();
			CRenderElement recipeListItemSelected = recipeList.GetObjectAtIndex((int)currentIndex.x, (int)currentIndex.y);
			CRect recipeListTouchRect = recipeList.renderElement.GetTouchRect();
			CRect cateringRecipeRect = recipeListItemSelected.GetTouchRect();
			
			if (!CGeometry.CRectContainsPoint(recipeListTouchRect, CGeometry.CPointMake(cateringRecipeRect.origin.x + cateringRecipeRect.size.width, cateringRecipeRect.origin.y + cateringRecipeRect.size.height)) ||
				!CGeometry.CRectContainsPoint(recipeListTouchRect, CGeometry.CPointMake(cateringRecipeRect.origin.x, cateringRecipeRect.origin.y )))
			{
				recipeList.PanContentsBy((mSelectedRecipeListIndex / (order.x-1)) * 100, true, null);
			}
		}

		#endregion

		/// <summary>
		/// Closes only while outside-tap closing is allowed and no sale is animating. Before
		/// closing, it parks the first game object of the vehicle entity that matches the truck id;
		/// other truck ids close without parking.
		/// </summary>
		public void CloseDialog()
		{
			if (dialogScene.CanCloseDialogForOutsideTap && mCanSelectRecipeOrContainer)
			{
				if(mTruckId == LEASED_TRUCK_ID)
				{
					List<SCGameObject> mobileCateringTruck = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(MOBILE_CATERING_ENTITY_ID); if (mobileCateringTruck.Count > 0) {
						SCVehicle truck = (SCVehicle)mobileCateringTruck[0]; if (truck != null) {
							truck.SetParkOn();
						}
					}
				}
				else if(mTruckId == SCHOOL_BUS_TRUCK_ID)
				{
					List<SCGameObject> schoolBusTruck = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(KID_BUS_ENTITY_ID); if (schoolBusTruck.Count > 0) {
						SCVehicle truck = (SCVehicle)schoolBusTruck[0]; if (truck != null) {
							truck.SetParkOn();
						}
					}
				}
				else if(mTruckId == SCHOOL_BUS_TRUCK_ID_2)
				{
					List<SCGameObject> schoolBusTruck = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(KID_BUS_03_ENTITY_ID); if (schoolBusTruck.Count > 0) {
						SCVehicle truck = (SCVehicle)schoolBusTruck[0]; if (truck != null) {
							truck.SetParkOn();
						}
					}
				}
				dialogScene.CloseDialog();
			}
		}

		/// <summary>
		/// Finish button handler. It locks the dialog by disabling the close button and outside
		/// taps, stops the finish-button and hat animations and marks the bonus as collected. It
		/// then starts the blast animation. The outside-tap lock is lifted in CloseDoorAndLeave,
		/// reached when the overall xp icon's collection animation ends.
		/// </summary>
		public void CateringOrderComplete()
		{
			CControlElement closeButton = renderElement.ChildWithTag(TAG_CLOSE_BUTTON).GetComponent<CControlElement>();
			closeButton.SetIsActive(false);
			dialogScene.CanCloseDialogForOutsideTap = false;
			CRenderElement overallBonusDetailsElement = renderElement.ChildWithTag(TAG_OVERALL_BONUS_DETAILS);
			CControlElement finishCateringButton = overallBonusDetailsElement.ChildWithTag<CControlElement>(TAG_FINISH_BUTTON, true);
			finishCateringButton.renderElement.RemoveAllAnimations();
			finishCateringButton.SetIsActive(false);
			overallBonusDetailsElement.ChildWithTag(TAG_FINISH_BUTTON_TEXT).RemoveAllAnimations();
			mHasCollectedOverallBonus = true;

			CRenderElement overallHatCurrencyImage = overallBonusDetailsElement.ChildWithTag(TAG_OVERALL_CHEF_HAT_BONUS_IMAGE);
			if (overallHatCurrencyImage != null)
			{
				overallHatCurrencyImage.RemoveAllAnimations();
				overallHatCurrencyImage.SetIsVisible(false);
			}
			ShowEventCompletionBlastAnimation();
		}

		/// <summary>
		/// Extends the truck timer and counts the extension for the event sent. It then moves the
		/// end time of the truck's help requests to start plus the new duration.
		/// </summary>
		public void ExtendCateringEventDuration()
		{
			SCCateringOrderManager.Instance.SetExtendedEventDurationForTruckId(mTruckId);
			SCCateringOrderManager.Instance.UpdateTruckDuration(mTruckId);
			mExtendTimeCount += 1;
			SCEventManager.Instance.SendCateringEventTimeExtendEvent(mEventName, mExtendTimeCount);
			double duration = SCCateringOrderManager.Instance.GetCateringEventDurationForTruckId(mTruckId);
			double endTime = SCCateringOrderManager.Instance.GetEventStartTimeForTruckId(mTruckId) + duration;
			SCHelpRequestManager.Instance.ResetEndTimeOfAllHelpRequestForObjectId(mTruckId, endTime);
		}

		/// <summary>
		/// Cancels by moving the start back by the remaining time. Example: duration 3600, start
		/// 1000 and now 2000 leave 2600, so the new start is -1600. UpdateScene then treats the
		/// start as not above 0, gets a remaining time of 0 and removes the truck.
		/// </summary>
		public void CancelCateringEvent()
		{
			mExtendTimeCount = 0;
			SCEventManager.Instance.SendCateringEventCancelEvent(mEventName);
			double duration = SCCateringOrderManager.Instance.GetCateringEventDurationForTruckId(mTruckId);
			double eventStartTime = SCCateringOrderManager.Instance.GetEventStartTimeForTruckId(mTruckId);
			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();

			double diff = 0;
			if (eventStartTime > 0)
			{
				diff = duration - (currentTime - eventStartTime);
			}
			if (diff > 0)
			{
				SCCateringOrderManager.Instance.SetCateringStartTimeForTruckId(mTruckId, eventStartTime - diff);
				SCCateringOrderManager.Instance.UpdateTruckDuration(mTruckId);
			}
		}

		#region Event Finished Animation

		/// <summary>
		/// Plays the blast on the overall xp icon if it exists; 1.0 later it opens the overall
		/// collection scene with the totals read at that time.
		/// </summary>
		public void ShowEventCompletionBlastAnimation()
		{
			CRenderElement overallBonusPages = renderElement.ChildWithTag(TAG_OVERALL_BONUS_DETAILS);
			CRenderElement overallXpIcon = overallBonusPages.ChildWithTag(TAG_OVERALL_XP_ICON);

			if (overallXpIcon != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialAnimForElement(overallXpIcon, "terrain/blast_anim", string.Empty, null);
			}

			renderElement.PerformSelectorAfterDelay(new CSelector(ShowEventCompletionBlastAnimationEnd), 1.0f);
		}

		public void ShowEventCompletionBlastAnimationEnd()
		{
			int overallXpEarned = SCCateringOrderManager.Instance.GetOverAllXpForTruckId(mTruckId);
			int overallCoinEarned = SCCateringOrderManager.Instance.GetOverAllCoinsForTruckId(mTruckId);
			int overallHatCount = SCCateringOrderManager.Instance.GetOverAllChefHatsForTruckId(mTruckId);
			int overallHatId = SCCateringOrderManager.Instance.GetOverAllChefHatsIdForTruckId(mTruckId);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringCollectionScene(overallCoinEarned, overallXpEarned, overallHatId, overallHatCount, mTruckId);
		}

		#endregion
		#endregion
		#region Queue List Delegate

		/// <summary>
		/// Builds one recipe list item from the pressed or normal panel schema. It shows the recipe
		/// picture and, for the owner, the filled count as 'filled/3'. The check mark is hidden
		/// unless the filled count equals CONTAINER_COUNT_PER_RECIPE. For friends, an emergency
		/// icon shows when some container has an unserved help request and is not filled.
		/// </summary>
		public void FillListItem(CRenderElement listItem, int inIndex, bool inIsSelectedIndex)
		{
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if (inIsSelectedIndex)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(listItem, userInterfaceScene.renderScene, "main_ui/order_panel_p");
			}
			else
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(listItem, userInterfaceScene.renderScene, "main_ui/order_panel_n");
			}
			listItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			// Sets the item's layer mask to its own GameObject layer.
			listItem.UpdateLayerMask(listItem.gameObject.transform, listItem.gameObject.layer);
			listItem.SetIsVisible(true);
			listItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
			listItem.ClearGraphics();

			CRenderElement itemImage = null;
			CTextImageElement requiredContainerCount = null;
			CRenderElement recipeCompleted = null;
			CRenderElement requestHelpIcon = null;
			if (inIsSelectedIndex)
			{
				itemImage = listItem.ChildWithTag(TAG_RECIPE_PRESSED_ITEM_IMAGE);
				requiredContainerCount = listItem.ChildWithTag(TAG_RECIPE_PRESSED_ITEM_TEXT).GetComponent<CTextImageElement>();
				recipeCompleted = listItem.ChildWithTag(TAG_RECIPE_PRESSED_CHECK_MARK);
				requestHelpIcon = listItem.ChildWithTag(TAG_RECIPE_PRESSED_EMERGENCY_ICON);
			}
			else
			{
				itemImage = listItem.ChildWithTag(TAG_RECIPE_NORMAL_ITEM_IMAGE);
				requiredContainerCount = listItem.ChildWithTag(TAG_RECIPE_NORMAL_ITEM_TEXT).GetComponent<CTextImageElement>();
				recipeCompleted = listItem.ChildWithTag(TAG_RECIPE_NORMAL_CHECK_MARK);
				requestHelpIcon = listItem.ChildWithTag(TAG_RECIPE_NORMAL_EMERGENCY_ICON);
			}
			requestHelpIcon.SetIsVisible(false);

			int recipeId = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, inIndex);
			int currentScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
			if (currentScene == (int)SCUserSceneTag.eSCUserSceneFriend)
			{
				List<int> filledContainerIds = SCCateringOrderManager.Instance.GetFilledContainerIndexListForTruckIdAndRecipeId(mTruckId, recipeId);
				for (int i = 0; i < CONTAINER_COUNT_PER_RECIPE; i++)
				{
					SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mTruckId, i, recipeId);
					if (helpRequest != null && helpRequest.mRequestState != SCHelpRequestState.eSCHelpRequestStateServed && !filledContainerIds.Contains(i))
					{
						requestHelpIcon.SetIsVisible(true);
						break;
					}
				}
			}

			SCTextConfigManager.Instance().ApplyConfigToTextElement(requiredContainerCount, "cat_fill_cnt");
			int filledRecipeCount = SCCateringOrderManager.Instance.GetFilledContainerCountForTruckIdAndRecipeId(mTruckId, recipeId);
			// Example: one filled container shows '1/3'.
			requiredContainerCount.SetText(string.Format("{0}/{1}", filledRecipeCount, CONTAINER_COUNT_PER_RECIPE));
			if (SCUserSceneManager.Instance().GetCurrentUserScene() != (int)SCUserSceneTag.eSCUserSceneSelf)
			{
				requiredContainerCount.renderElement.SetIsVisible(false);
			}
			if (filledRecipeCount != CONTAINER_COUNT_PER_RECIPE)
			{
				recipeCompleted.SetIsVisible(false);
			}
			
			SCGameEntity recipeEntity = null;
			if (recipeId > 0)
			{
				recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeId);
			}
			if (recipeEntity != null)
			{
				itemImage.ClearGraphics();
				itemImage.SetIsVisible(true);
				FillElement(recipeEntity, itemImage);
			}
		}

		/// <summary>
		/// Rebuilds the selected list item in place, saving and restoring its frame around
		/// FillListItem, which reloads the item's schema. It returns when no item exists at the
		/// index, for example when the selection is -1.
		/// </summary>
		public void UpdateCurrentListItemInfo()
		{
			CListElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST).GetComponent<CListElement>();
			CRenderElement objectAtIndex = recipeList.GetObjectAtIndex(mSelectedRecipeListIndex, 0);
			if (objectAtIndex == null)
			{
				return;
			}
			CRect objectAtIndexFrame = objectAtIndex.GetFrame();
			FillListItem(objectAtIndex, mSelectedRecipeListIndex, true);
			objectAtIndex.SetFrame(objectAtIndexFrame, false);
		}

		/// <summary>
		/// Rebuilds each item with the pressed schema for the selection and the normal schema for
		/// the rest, keeping their frames. The selected item's container gets a paper shake guide
		/// animation and an anchor x of half the item width, for example 60 for a 120-wide item.
		/// </summary>
		public void UpdateListInfo()
		{
			CListElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST).GetComponent<CListElement>();

			CPoint order = recipeList.GetItemOrder();
			int cateringRecipeCount = (int)order.x;
			for (int i = 0; i < cateringRecipeCount; i++)
			{
				CRenderElement objectAtIndex = recipeList.GetObjectAtIndex(i, 0);
				bool isSelectedIndex = false;
				if (i == mSelectedRecipeListIndex)
				{
					isSelectedIndex = true;
				}
				CRect objectAtIndexFrame = objectAtIndex.GetFrame();
				FillListItem(objectAtIndex, i, isSelectedIndex);
				objectAtIndex.SetFrame(objectAtIndexFrame, false);

				if(isSelectedIndex)
				{
					CRenderElement leftOrderPaper = objectAtIndex.m_Container;
					SCSchemaManager.Instance.LoadGuideAnimationForElement(leftOrderPaper, "guide/paper_shake_anim", false);
					CRect leeftOrderPaperFrame = objectAtIndex.Frame;
					leftOrderPaper.SetAnchorPoint(CGeometry.CPointMake(leeftOrderPaperFrame.size.width/2, 0));
				}
			}
		}

		#endregion
		#region Request Help
		/// <summary>
		/// When help requests are enabled, loads the help schema into each of the three slots and
		/// resizes them to the schema while keeping them centered on their old frame. Icons start
		/// hidden, the help button goes to HandleTouchEndEvent, and the friend profile button is
		/// cleared and disabled.
		/// </summary>
		public void SetupHelp()
		{
			int tag = TAG_FIRST_HELP_ITEM; 
			for (int i = 0; i < 3; i++)
			{
				CRenderElement helpItem = renderElement.ChildWithTag(tag + i); 
				helpItem.ClearGraphics(); 
				helpItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
				if (helpItem != null && SCGameVariablesConfigManager.Instance().IsHelpRequestEnabled())
				{
					CSize schemaSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/catering_help");
					SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					SCSchemaManager.Instance.LoadSceneSchemaForElement(helpItem, userInterfaceScene.renderScene, "main_ui/catering_help", true);
					helpItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					helpItem.ClearGraphics();
					helpItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
					CRect cRect = helpItem.GetFrame();
					// Example: old height 100 at y 40 with schema height 60 moves y to 40 + (100 -
					// 60) / 2 = 60.
					cRect.origin.y += (cRect.size.height - schemaSize.height) / 2.0f;
					cRect.size = schemaSize;
					helpItem.SetFrame(cRect, false);
					CTextImageElement helpCountText = helpItem.ChildWithTag(TAG_HELP_COUNT_TEXT).GetComponent<CTextImageElement>();
					SCTextConfigManager.Instance().ApplyConfigToTextElement(helpCountText, "request_help_count");
					helpCountText.renderElement.SetIsVisible(true);
					CRenderElement requestedIcon = helpItem.ChildWithTag(TAG_HELP_REQUESTED_ICON);
					requestedIcon.SetIsVisible(false);
					CRenderElement sharedIcon = helpItem.ChildWithTag(TAG_HELP_SHARED_ICON);
					sharedIcon.SetIsVisible(false);
					CRenderElement waitingIcon = helpItem.ChildWithTag(TAG_HELP_WAITING_ICON);
					waitingIcon.SetIsVisible(false);
					CControlElement helpButton = helpItem.ChildWithTag(TAG_HELP_BUTTON).GetComponent<CControlElement>();
					helpButton.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
					CControlElement friendProfileButton = helpItem.ChildWithTag(TAG_HELPED_FRIEND_BUTTON).GetComponent<CControlElement>();
					friendProfileButton.renderElement.ClearGraphics();
					friendProfileButton.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					friendProfileButton.SetIsActive(false);
				}
			}
		}

		/// <summary>
		/// Refreshes the three help slots for the selected recipe. For the owner, a slot hides when
		/// its request is served or the container filled. A shared request, or a requested one with
		/// Facebook off, shows both icons and a disabled button. A request that is only requested
		/// shows the waiting icon and an active button. With no request, a new one is offered while
		/// the sent count is below the friends' limit. Friends see no slots.
		/// </summary>
		public void UpdateHelpScene()
		{
			int helpRequestSentCount = SCHelpRequestManager.Instance.GetTotalCaterReqSentForTruckId(mTruckId);
			int containerForHelpRequestByFriends = SCGameVariablesConfigManager.Instance().GetCountOfContainersForHelpByFriends();
			int tag = TAG_FIRST_HELP_ITEM; 
			int recipeId = GetCurrentRecipeId();
			List<int> helpRequestIds = SCCateringOrderManager.Instance.GetHelpRequestIndexListForTruckIdAndRecipeId(mTruckId, recipeId);
			List<int> filledContainerIds = SCCateringOrderManager.Instance.GetFilledContainerIndexListForTruckIdAndRecipeId(mTruckId, recipeId);
			bool isFacebookEnabled = SCGameStateManager.Instance.IsFacebookEnabled();
			for (int i = 0; i < 3; i++)
			{
				CRenderElement helpItem = renderElement.ChildWithTag(tag + i); 
				if (helpItem != null && SCGameVariablesConfigManager.Instance().IsHelpRequestEnabled())
				{
					int currentScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
					if (currentScene == (int)SCUserSceneTag.eSCUserSceneSelf)
					{
						SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mTruckId, i, recipeId);
						if (helpRequest != null && helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed)
						{
							helpItem.SetIsVisible(false);
							continue;
						}

						if(filledContainerIds.Contains(i))
						{
							helpItem.SetIsVisible(false);
							continue;
						}

						if(helpRequestIds.Contains(i))
						{
							if (helpRequest != null && (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateShared ||
								(helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested && !isFacebookEnabled)))
							{
								helpItem.SetIsVisible(true);

								CTextImageElement helpItemText = helpItem.ChildWithTag(TAG_HELP_COUNT_TEXT).GetComponent<CTextImageElement>();
								// The count text shows sent over limit, for example '(1/3)'.
								helpItemText.SetText(string.Format("({0}/{1})", helpRequestSentCount, containerForHelpRequestByFriends));
								helpItemText.renderElement.SetIsVisible(true);
								CRenderElement sharedIcon = helpItem.ChildWithTag(TAG_HELP_SHARED_ICON);
								sharedIcon.SetIsVisible(true);
								CRenderElement requestedIcon = helpItem.ChildWithTag(TAG_HELP_REQUESTED_ICON);
								requestedIcon.SetIsVisible(true);
								CRenderElement waitingIcon = helpItem.ChildWithTag(TAG_HELP_WAITING_ICON);
								waitingIcon.SetIsVisible(false);
								CControlElement helpButton = helpItem.ChildWithTag(TAG_HELP_BUTTON).GetComponent<CControlElement>();
								helpButton.SetIsActive(false);
								continue;
							}

							// Only reached with Facebook enabled, because a requested request with
							// Facebook off already took the branch above; the active button then
							// leads to sharing.
							if (helpRequest != null && helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested)
							{
								helpItem.SetIsVisible(true);

								CTextImageElement helpItemText = helpItem.ChildWithTag(TAG_HELP_COUNT_TEXT).GetComponent<CTextImageElement>();
								helpItemText.SetText(string.Format("({0}/{1})", helpRequestSentCount, containerForHelpRequestByFriends));
								helpItemText.renderElement.SetIsVisible(true);
								CRenderElement sharedIcon = helpItem.ChildWithTag(TAG_HELP_SHARED_ICON);
								sharedIcon.SetIsVisible(false);
								CRenderElement requestedIcon = helpItem.ChildWithTag(TAG_HELP_REQUESTED_ICON);
								requestedIcon.SetIsVisible(false);
								CRenderElement waitingIcon = helpItem.ChildWithTag(TAG_HELP_WAITING_ICON);
								waitingIcon.SetIsVisible(true);
								CControlElement helpButton = helpItem.ChildWithTag(TAG_HELP_BUTTON).GetComponent<CControlElement>();
								helpButton.SetIsActive(true);
							}
						}
						else
						{
							// The limit applies across the truck: once the sent count reaches it,
							// slots without a request hide.
							if (helpRequestSentCount < containerForHelpRequestByFriends)
							{
								helpItem.SetIsVisible(true);

								CTextImageElement helpItemText = helpItem.ChildWithTag(TAG_HELP_COUNT_TEXT).GetComponent<CTextImageElement>();
								helpItemText.SetText(string.Format("({0}/{1})", helpRequestSentCount, containerForHelpRequestByFriends));
								helpItemText.renderElement.SetIsVisible(true);

								CRenderElement requestedIcon = helpItem.ChildWithTag(TAG_HELP_REQUESTED_ICON);
								requestedIcon.SetIsVisible(true);
					
								CRenderElement sharedIcon = helpItem.ChildWithTag(TAG_HELP_SHARED_ICON);
								sharedIcon.SetIsVisible(false);
								CRenderElement waitingIcon = helpItem.ChildWithTag(TAG_HELP_WAITING_ICON);
								waitingIcon.SetIsVisible(false);
								CControlElement helpButton = helpItem.ChildWithTag(TAG_HELP_BUTTON).GetComponent<CControlElement>();
								helpButton.SetIsActive(true);
							}
							else
							{
								helpItem.SetIsVisible(false);
							}
						}
					}
					else
					{
						helpItem.SetIsVisible(false);
						CRenderElement helpItemText = helpItem.ChildWithTag(TAG_HELP_COUNT_TEXT);
						helpItemText.SetIsVisible(false);
						CRenderElement requestedIcon = helpItem.ChildWithTag(TAG_HELP_REQUESTED_ICON);
						requestedIcon.SetIsVisible(false);
						CRenderElement sharedIcon = helpItem.ChildWithTag(TAG_HELP_SHARED_ICON);
						sharedIcon.SetIsVisible(false);
						CRenderElement waitingIcon = helpItem.ChildWithTag(TAG_HELP_WAITING_ICON);
						waitingIcon.SetIsVisible(false);
						CRenderElement helpButton = helpItem.ChildWithTag(TAG_HELP_BUTTON);
						helpButton.SetIsVisible(false);
					}
				}
			}
		}

		/// <summary>
		/// Maps a help slot tag to its slot handler; other tags do nothing.
		/// </summary>
		public void HelpButtonTapped(int inButtonTag)
		{
			switch (inButtonTag)
			{
				case TAG_FIRST_HELP_ITEM:
				{
					Slot1HelpTapped();
				} break;
				case TAG_FIRST_HELP_ITEM + 1:
				{
					Slot2HelpTapped();
				} break;
				case TAG_FIRST_HELP_ITEM + 2:
				{
					Slot3HelpTapped();
				} break;
			}
		}

		/// <summary>
		/// The three slot handlers pass slot indexes 0, 1 and 2 to DoHelpRequestFroSlot.
		/// </summary>
		public void Slot1HelpTapped()
		{
			DoHelpRequestFroSlot(0);
		}

		public void Slot2HelpTapped()
		{
			DoHelpRequestFroSlot(1);
		}

		public void Slot3HelpTapped()
		{
			DoHelpRequestFroSlot(2);
		}

		/// <summary>
		/// Handles a help-slot tap for the selected recipe. A shared request, or a requested one
		/// with Facebook off, only shows the waiting text. A requested one with Facebook on stores
		/// the recipe and slot and opens the share dialog. With no request, a requested help
		/// request is created that ends with the event. The slot is recorded, user state saved at
		/// once, the 'sent' text shown and the help event sent.
		/// </summary>
		public void DoHelpRequestFroSlot(int inSlotId)
		{
			int recipeId = GetCurrentRecipeId();
			if (recipeId > 0)
			{
				bool isAlreadyRequested = false;
				SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mTruckId, inSlotId, recipeId);
				if (helpRequest != null && (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateShared ||
					(helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested && !SCGameStateManager.Instance.IsFacebookEnabled())))
				{
					ShowHelpTextAnimation(inSlotId, 0);
					isAlreadyRequested = true;
				}

				if (!isAlreadyRequested)
				{
					if (helpRequest != null && helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested)
					{
						mTempRecipeIdForFB = recipeId;
						mTempSlotIdForFB = inSlotId;
						ShareHelpRequest();
						UpdateHelpScene();
					}
					else
					{
						double duration = SCCateringOrderManager.Instance.GetCateringEventDurationForTruckId(mTruckId);
						double endTime = SCCateringOrderManager.Instance.GetEventStartTimeForTruckId(mTruckId) + duration;
						// End time is event start plus duration, matching the end of the catering
						// event.
						SCHelpRequestManager.Instance.DoHelpRequestFor((uint)mTruckId, inSlotId, SCHelpRequestState.eSCHelpRequestStateRequested, 1, SCHelpRequestType.eSCHelpRequestTypeCatering, recipeId, endTime);
						SCCateringOrderManager.Instance.SetHelpRequestIndexForTruckIdAndRecipeId(mTruckId, recipeId, inSlotId);
						UpdateHelpScene();
						SCUserStateManager.Instance.DoImmediateSave();
						SCUserStateManager.Instance.SaveUserStateForPlayer(true, true);
						ShowHelpTextAnimation(inSlotId, 1);
						SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeId);
						SCEventManager.Instance.SendSocialRequestForHelpEvent((int)SocialScene.EventSpecialRules.eSocialSceneEventTypeCatering, recipeEntity.GetEntityName());
					}
				}
			}
		}

		/// <summary>
		/// Shows a floating message at help slot inSlotId: inState 1 is 'sent', 2 is 'shared', and
		/// any other value is 'waiting'. Sent and shared start at the slot's y plus its height and
		/// move to y minus 0.3 of its height over 2.0, then fade through HelpRequestTexAnimEnd.
		/// Waiting only fades over 2.0 and is removed.
		/// </summary>
		public void ShowHelpTextAnimation(int inSlotId, int inState)
		{
			int tag = TAG_FIRST_HELP_ITEM + inSlotId;
			CRenderElement selectedHelpItem = renderElement.ChildWithTag(tag);
			if (selectedHelpItem != null)
			{
				CRect helpItemFrame = selectedHelpItem.GetFrame();
				CRect helpTextWaitFrame;
				if (inState == 1 || inState == 2)
				{
					// The text box is twice the slot width, shifted left by half a width so it is
					// centered on the slot, and 30 tall.
					helpTextWaitFrame = CGeometry.CRectMake(helpItemFrame.origin.x - helpItemFrame.size.width / 2, helpItemFrame.origin.y + helpItemFrame.size.height, helpItemFrame.size.width * 2, 30.0f);
				}
				else
				{
					helpTextWaitFrame = CGeometry.CRectMake(helpItemFrame.origin.x - helpItemFrame.size.width / 2, helpItemFrame.origin.y - helpItemFrame.size.height * 0.3f, helpItemFrame.size.width * 2, 30.0f);
				}

				CPoint helpTextWaitFinalPoint = CGeometry.CPointMake(helpItemFrame.origin.x - helpItemFrame.size.width / 2, helpItemFrame.origin.y - helpItemFrame.size.height * 0.3f);
				// Outside the IsDeviceIPad case, the start y becomes the slot's y minus 0.28 of
				// its height, and the final point equals the start, so the text fades without
				// visible movement.
				if (!SCUtilities.IsDeviceIPad())
				{
					helpTextWaitFrame.origin.y = helpItemFrame.origin.y - helpItemFrame.size.height * 0.28f;
					helpTextWaitFinalPoint.x = helpTextWaitFrame.origin.x;
					helpTextWaitFinalPoint.y = helpTextWaitFrame.origin.y;
				}
				
				CTextImageElement helpInfoText = (new GameObject()).AddComponent<CTextImageElement>();
				helpInfoText.renderElement.SetFrame(helpTextWaitFrame, false);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(helpInfoText, "request_help_sent");
				CMoveAnimation moveAnimation = new CMoveAnimation();
				moveAnimation.Init(2.0f, helpTextWaitFinalPoint);
				CEaseBase moveEase = new CEaseSineOut();
				moveAnimation.SetEase(moveEase);
				moveAnimation.SetHandlerTarget(this);
				bool showAnim = true;
				if(inState == 1)
				{
					helpInfoText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_SENT"));
				}
				else if (inState == 2)
				{
					helpInfoText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_SHARED"));
				}
				else
				{
					helpInfoText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_WAITING"));
					showAnim = false;
				}
				
				if (showAnim)
				{
					renderElement.AddChild(helpInfoText.renderElement, false);
					helpInfoText.renderElement.AddAnimation(moveAnimation);
					moveAnimation.SetAnimationDidEndSelector(HelpRequestTexAnimEnd);
				}
				else
				{
					renderElement.AddChild(helpInfoText.renderElement, false);
					CFadeAnimation fadeAnimation = new CFadeAnimation().Init(2.0f, 0.01f);
					helpInfoText.renderElement.AddAnimation(fadeAnimation);
					helpInfoText.renderElement.PerformSelectorAfterDelay(new CSelector(helpInfoText.renderElement.RemoveFromParent), 2.0f);
				}
				moveAnimation.Release();
				helpInfoText.renderElement.Release();
			}
		}

		/// <summary>
		/// After the move ends, fades the message over 0.9 and removes it after 1.0.
		/// </summary>
		public void HelpRequestTexAnimEnd(object inAnimation)
		{
			CAnimation messageAnimation = (CAnimation)inAnimation;
			CRenderElement messageElement = messageAnimation.GetAnimationReceiver();
			if (messageElement != null)
			{
				CFadeAnimation fadeAnimation = new CFadeAnimation().Init(0.9f, 0.01f);
				messageElement.AddAnimation(fadeAnimation);
				messageElement.PerformSelectorAfterDelay(new CSelector(messageElement.RemoveFromParent), 1.0f);
			}
		}
		#region FB share
		/// <summary>
		/// Opens the Facebook feed dialog with the localized header, caption and description, the
		/// configured share link and a fixed image, reporting to ShareHelpRequestComplete or
		/// ShareHelpRequestFailed. mTempRecipeIdForFB and mTempSlotIdForFB must be set before this
		/// call.
		/// </summary>
		public void ShareHelpRequest()
		{
			string eventText = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_CAT_FB_SHARE_HDR");
			string fbFeedShareCaption = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_CAT_FB_SHARE_CAPT");
			string fbFeedShareDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_CAT_FB_SHARE_DESC");
			string imageUrl = "http://www.studio.example/sc/share/level_up_icon.png";
			Dictionary<string, object> param = new Dictionary<string, object>();
			param.Add(CFacebookHandler.kFBShareLink, SCGameVariablesConfigManager.Instance().GetFBShareLink());
			param.Add(CFacebookHandler.kFBShareName, eventText);
			param.Add(CFacebookHandler.kFBShareCaption, fbFeedShareCaption);
			param.Add(CFacebookHandler.kFBShareDescription, fbFeedShareDesc);
			param.Add(CFacebookHandler.kFBShareImageURL, imageUrl);

			CFacebookHandler.SharedManager().ShareUsingFeedDialog(param, this, new CSelectorWithParam(ShareHelpRequestComplete), new CSelectorWithParam(ShareHelpRequestFailed));
		}

		/// <summary>
		/// Marks the stored request as shared, with the event's end time, and shows the 'shared'
		/// text. It resets the stored slot and recipe to 0, refreshes the slots and sends the share
		/// events.
		/// </summary>
		public void ShareHelpRequestComplete(object inObject)
		{
			double duration = SCCateringOrderManager.Instance.GetCateringEventDurationForTruckId(mTruckId);
			double endTime = SCCateringOrderManager.Instance.GetEventStartTimeForTruckId(mTruckId) + duration;
			SCHelpRequestManager.Instance.DoHelpRequestFor((uint)mTruckId, mTempSlotIdForFB, SCHelpRequestState.eSCHelpRequestStateShared, 0, SCHelpRequestType.eSCHelpRequestTypeCatering, mTempRecipeIdForFB, endTime);
			ShowHelpTextAnimation(mTempSlotIdForFB, 2);
			mTempRecipeIdForFB = 0;
			mTempSlotIdForFB = 0;
			UpdateHelpScene();

			SCEventManager.Instance.SendFacebookOpenGraphShareEvent((int)FBOpenGraphShareType.eFB_OPENGRAPH_REQ_FOR_HELP);
			SCFacebookHandler.Instance.PostShareAchievements();
		}

		/// <summary>
		/// Reports the failure with the handler's error code; nothing here changes the request, so
		/// the slot stays in its requested state.
		/// </summary>
		public void ShareHelpRequestFailed(object inObject)
		{
			SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent((int)FBOpenGraphShareType.eFB_OPENGRAPH_REQ_FOR_HELP, SCFacebookHandler.Instance.GetErrorCode(inObject));
		}

		#endregion
		#endregion
		#region Utilities

		/// <summary>
		/// Returns 0 when the list has no current index; callers treat 0 or less as no recipe.
		/// </summary>
		public int GetCurrentRecipeId()
		{
			int recipeId = 0;
			CListElement recipeList = renderElement.ChildWithTag(TAG_RECIPE_LIST).GetComponent<CListElement>();
			CPoint currentIndex = recipeList.GetCurrentIndex();
			if (currentIndex.x != -1 && currentIndex.y != -1)
			{
				recipeId = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, mSelectedRecipeListIndex);
			}
			return recipeId;
		}

		/// <summary>
		/// Creates a new element for the list and fills it with the pressed schema when x + y
		/// equals the current selection.
		/// </summary>
		private CRenderElement GetItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			CRenderElement inItem = null;
			int selectedIndex = inX + inY;
			bool isSelectedIndex = false;
			if (selectedIndex == mSelectedRecipeListIndex)
			{
				isSelectedIndex = true;
			}
			inItem = (new GameObject()).AddComponent<CRenderElement>();
			FillListItem(inItem, selectedIndex, isSelectedIndex);

			return inItem;
		}

		#region CListElementDelegate 
        
		/// <summary>
		/// Reports (recipe count, 1); the x value is what PanTheContent, ShowRecipeInListIfHidden
		/// and UpdateListInfo read back as the item count.
		/// </summary>
		public CPoint ListElementItemOrder (CListElement inListElement)
		{
			CPoint inPoint = CGeometry.CPointMake(0, 0);
			
			int eventCategoryCount = 0;
			eventCategoryCount = SCCateringOrderConfigManager.Instance.GetEventCategoryCountForEvent(mEventName);
			inPoint = CGeometry.CPointMake(eventCategoryCount, 1);

			return inPoint;
		}

		public CRenderElement ListElementItemAtIndex (CListElement inListElement, int inX, int inY)
		{
			CRenderElement inElement = null;
			inElement = GetItemAtIndex(inListElement, inX, inY);
			return inElement;
		}

		/// <summary>
		/// Items are sized from the normal panel schema, which also sizes the pressed ones.
		/// </summary>
		public CSize ListElementItemSize (CListElement inListElement)
		{
			CSize inSize = CGeometry.CSizeMake(0, 0);
			inSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/order_panel_n");
			return inSize;
		}

		#endregion

		#endregion
	}
}
