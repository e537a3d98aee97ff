/*
 * Drives a calendar dialog scene: a scrolling grid of day blocks, a mystery box with up to four
 * locks, and a row of key buttons that are bought with chef hats. SetupScene reads the event state
 * from SCDailyCalendarEventManager into fields, and the rest of the code then builds its layout
 * from those fields: text, list rows, mystery box and key buttons. DialogShowComplete either runs
 * the mystery box tutorial or shrinks the layout to the small sticker board. AnimateToShowScene
 * slides the whole layout off-screen or back, and the moves finish by opening the reward or goal
 * scene. A key purchase runs in this order: SpendCurrency stores an index, PurchasedKeyWithChefHat
 * spends the hats and animates the key into its lock, and the lock animation's end callback either
 * refreshes the keys or closes the dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Unity adds SCDialogScene to the GameObject if it is missing, so the GetComponent call in
	/// Awake always finds one to hook into.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCDailyCalendarScene : MonoBehaviour ,CListElementDelegate
	{
		/// <summary>
		/// Both durations are fixed when the instance is created: 0.26 s when IsDeviceIPad is true,
		/// otherwise 0.2 s.
		/// </summary>
		private float SC_DLY_CAL_STICKER_FADE_DUR = SCUtilities.IsDeviceIPad() ? 0.26f : 0.2f;
		/// <summary>
		/// Duration used by every CMoveAnimation in this class, both the tutorial lift in
		/// MoveToDest and every slide in AnimateToShowScene.
		/// </summary>
		private float SC_DLY_CAL_MOVE_CENTER_ANIM_DUR = SCUtilities.IsDeviceIPad() ? 0.26f : 0.2f;
		/// <summary>
		/// Vertical distance in frame units by which MoveMysteryBoxForTutorial shifts the mystery
		/// box and the four key buttons. A positive value lowers origin.y by 60, and the reverse
		/// call raises it by the same 60.
		/// </summary>
		private int SC_DLY_CAL_MYSTERY_BOX_TUT_MOVE_OFFSET = 60;
		
		/// <summary>
		/// Number of day blocks per list row. FillRowWithItem and ListElementItemOrder both depend
		/// on it, so the row count and the day numbering stay in step only while they share this
		/// value.
		/// </summary>
		private int NUMBER_OF_ITEMS_IN_EACH_ROW = 6;
		private int CELL_GAP_IPAD = 6;
		private int CELL_GAP_IPHONE = 4;
		/// <summary>
		/// Downward shift that FillRowWithItem applies to each day block inside its row: 3 units
		/// when IsDeviceIPad is true and 2 otherwise, giving origin.y = 0 - 3 or 0 - 2.
		/// </summary>
		private int CELL_DISP_Y_IPAD = 3;
		private int CELL_DISP_Y_IPHONE = 2;
		/// <summary>
		/// Z order given to each day block inside its row container.
		/// </summary>
		private int LIST_ITEM_ZORDER = 100;
		
		/// <summary>
		/// Event id read in SetupScene. Every config lookup (days, header text, image, reward
		/// assets, hat type) is keyed on it, so SetupScene must run before anything that builds the
		/// list or the keys.
		/// </summary>
		private int mEventId = 0;
		/// <summary>
		/// Number of key/lock slots in use. Only the values 2 and 4 are mapped by GetKeyViewTag,
		/// GetIndexOfKeyView, GetIndexForLock and GetLockForIndex. Any other value makes them
		/// return 0, -1, 0 and 0.
		/// </summary>
		private int mNoOfBlocks;
		/// <summary>
		/// Gate for the locked-day flying text. It is cleared when the text starts fading in and
		/// set again when the fade ends, so taps during the fade-in are ignored.
		/// </summary>
		private bool mCanShowFlyingText;
        /// <summary>
        /// Read in SetupScene. In SetUpMysteryBox it chooses between the looping star glow
        /// animation on the mystery button and a static star glow image.
        /// </summary>
        private bool mCanCollect;
		/// <summary>
		/// Records that MoveMysteryBoxForTutorial(true) has lifted the box and keys.
		/// AnimateToShowScene uses it to undo the lift exactly once.
		/// </summary>
		private bool mMystryBoxMovedForTutorial;
		
		/// <summary>
		/// Key index picked in SpendCurrency and used by PurchasedKeyWithChefHat. It holds -1 when
		/// no purchase is pending.
		/// </summary>
		private int mChefHatKeyPurchaseIndex;
        
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		/// <summary>
		/// Running day counter shared across FillRowWithItem calls. It is reset only when row (0,0)
		/// is built, so the numbering comes out right only when the list builds rows in order from
		/// the first one.
		/// </summary>
		int dayNum;
        /// <summary>
        /// Map from a friend key to the day that friend has reached. GetCalendarEventStartDate
        /// searches it by value to put an avatar on a day block.
        /// </summary>
        Dictionary<string, int> mFbFriendsProgress;
		
		/// <summary>
		/// Wires this component into SCDialogScene: the dialog calls SetupScene to build the
		/// content and DialogShowComplete once its show animation finishes.
		/// </summary>
		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_DialogShowComplete += new AniamtionHandler(DialogShowComplete);
			dialogScene.m_SetupScene = SetupScene;
			
			mEventId = 0;
			// -1 marks that no key purchase is pending until SpendCurrency picks one.
			mChefHatKeyPurchaseIndex = -1;
			mMystryBoxMovedForTutorial = false;
			mCanShowFlyingText = true;
		}
		
		~SCDailyCalendarScene()
		{
			mEventId = 0;
		}
		
		/// <summary>
		/// Builds the whole scene. The manager values are copied into fields first because
		/// SetUpCalendarList (through the list delegate), SetUpMysteryBox and SetUpKeyButtons all
		/// read mEventId, mNoOfBlocks, mCanCollect and mFbFriendsProgress. The tutorial check then
		/// moves elements off-screen so that DialogShowComplete can slide them in.
		/// </summary>
		public void SetupScene()
		{
			// Lets the dialog do its own setup before this scene changes its children.
			dialogScene.SetupScene();
			
			mEventId = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();
			mNoOfBlocks = SCDailyCalendarEventManager.Instance.GetDailyCalendarBlockToCollectCount();
			mCanCollect = SCDailyCalendarEventManager.Instance.IsKeyAvailableToCollect();
			mFbFriendsProgress = SCDailyCalendarEventManager.Instance.GetFbFriendsProgress();
			SetUpTextInfo();
			SetUpCalendarList();
			
			CRenderElement panelPin = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_EVENT_IMG_TAG);
			panelPin.ClearGraphics();
			// Replaces the panel pin graphic with the image configured for the current event.
			// ClearGraphics runs first so the previous event's image is not kept alongside it.
			panelPin.SetGraphics(new List<string>{SCDailyCalendarEventConfigManager.Instance.GetCalendarEventImagePath(mEventId)});
			
			// reset state from previous instance of scene
			CRenderElement tapArrow = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_CALENDAR_TUT_TAP_ARROW);
			tapArrow.SetIsVisible(false);
			
			// Mystery box setup must come before SetUpKeyButtons and SetUIElementInitialPosition,
			// which both move or show elements that it loads from the schema.
			SetUpMysteryBox();
			// setup key buttons
			SetUpKeyButtons();
			
			// Only while the mystery box tutorial's first step is incomplete are the list, boards
			// and close button pushed off-screen. DialogShowComplete's AnimateToShowScene(false,
			// 3) then slides them back to their original frames.
			if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.DailyCalendarSceneMysteryBoxTutorialStart))
			{
				SetUIElementInitialPosition();
			}
			
			CRenderElement lockedDayText = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCKED_DAY);
			lockedDayText.SetIsVisible(false);
			
			// With at most two reward days, when IsDeviceIPhone4 is true, the locked-day text is
			// raised by one key button height. For example, a button 80 high moves a text frame at
			// y 500 to y 420.
			int numberOfDays = SCDailyCalendarEventConfigManager.Instance.GetRewardDayCount(mEventId);
			if(SCUtilities.IsDeviceIPhone4() && numberOfDays <= 2)
			{
				CRenderElement firstKeyButton = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY1_BTN_TAG);
				if(firstKeyButton!=null)
				{
					CRect keyButtonFrame = firstKeyButton.GetFrame();
					CRect lockedDayFrame = lockedDayText.GetFrame();
					lockedDayFrame.origin.y = lockedDayFrame.origin.y - keyButtonFrame.size.height;
					lockedDayText.SetFrame(lockedDayFrame, false);
				}
			}
		}
		
		/// <summary>
		/// Runs when the dialog's show animation ends. Animated show/hide is switched off first. If
		/// the mystery box tutorial is still pending, the scene enters tutorial mode; otherwise it
		/// only applies the small sticker board layout when the event is short.
		/// </summary>
		public void DialogShowComplete(object inObject)
		{
			dialogScene.SetAnimateShowHide(false);
			
			if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.DailyCalendarSceneMysteryBoxTutorialStart))
			{
				// Tutorial mode hides the close button and the large sticker board and locks the
				// list against scrolling, so only the tutorial's tap targets stay usable.
				SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.DailyCalendarSceneMysteryBoxTutorialStart);
				
				CRenderElement closeButton = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.DIALOG_CLOSEBUTTON_CONTAINER);
				closeButton.SetIsVisible(false);
				
				CRenderElement stickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_STICKER_BOARD_CONTAINER);
				stickerBoard.SetIsVisible(false);
				
				
				CRenderElement smallStickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER);
				smallStickerBoard.SetIsVisible(true);
				CRenderElement calendarList = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.LIST_ELEMENT);
				CRect calendarListFrame = calendarList.GetFrame();
				CRect stickerFrame = stickerBoard.GetFrame();
				CRect smallStickerFrame = smallStickerBoard.GetFrame();
				
				// Shrinks the list by the same amount the small board is shorter than the large
				// one, keeping the large board's margin. Example: board 400, list 360, small board
				// 250 gives 250 - (400 - 360) = 210. The current frames are used here, not the
				// original ones.
				calendarListFrame.size.height = smallStickerFrame.size.height - (stickerFrame.size.height - calendarListFrame.size.height);
				
				calendarList.SetFrame(calendarListFrame, false);

                CListElement calendarListItem = renderElement.ChildWithTag<CListElement>((int)SCDailyCalendarSceneTags.LIST_ELEMENT, true);
                calendarListItem.SetCanScroll(false);
				
				// The delayed lift of the mystery box and keys only happens when neither
				// IsDeviceIPad nor IsDeviceIPhone4 is true. The flag is set inside the delayed
				// block, so AnimateToShowScene undoes the lift only if the delay has already
				// fired.
				if(!SCUtilities.IsDeviceIPad() && !SCUtilities.IsDeviceIPhone4())
				{
					renderElement.PerformSelectorAfterDelay(delegate()
					                                        {
						mMystryBoxMovedForTutorial = true;
						MoveMysteryBoxForTutorial(true);
					}, 1.0f);
				}
				
				// The mystery box is set up again here, after its layout changed for the tutorial.
				SetUpMysteryBox();
				
				// Scene type 3 with shouldShow false moves every element back to its original
				// frame without the reset steps in AnimateToShowScene. This reverses the
				// off-screen offsets set in SetupScene.
				AnimateToShowScene(false, 3);

                var upString = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_UPSTRING_TXT, true);
                upString.renderElement.SetIsVisible(false);
			}
			else
			{
				UpdateStickerBoardAndListElement();
			}
		}
		
		/// <summary>
		/// Same lift as the delayed block in DialogShowComplete. It sets the flag first so that
		/// AnimateToShowScene can later undo the move.
		/// </summary>
		public void MoveMysteryBoxAfterDelay()
		{
			mMystryBoxMovedForTutorial = true;
			MoveMysteryBoxForTutorial(true);
		}
		
		/// <summary>
		/// Places the tutorial tap arrow above the first row of the calendar list. The arrow's
		/// bottom ends up two arrow heights above the row's UI-space top: a row at y 300 with an
		/// arrow 40 high gives arrow y 220. If the list has no row at (0,0), posY stays 0.
		/// </summary>
		public void ShowTutorialArrow()
		{
			CListElement list = renderElement.ChildWithTag<CListElement>((int)SCDailyCalendarSceneTags.LIST_ELEMENT, true);
			CRenderElement dateBlock = list.GetObjectAtIndex(0,0);
			float posY = 0;
			if(dateBlock)
			{
				CRect dateBlockTouchRect = SCUserInterfaceManager.Instance().GetUIRect(dateBlock.GetTouchRect());
				posY = dateBlockTouchRect.origin.y;
			}
			
			CRenderElement tutArrow = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_CALENDAR_TUT_TAP_ARROW);
			CRect tutArrowFrame = tutArrow.GetFrame();
			tutArrowFrame.origin.y = posY - tutArrowFrame.size.height * 2;
			tutArrow.SetFrame(tutArrowFrame, false);
			tutArrow.SetIsVisible(true);
			
			SCSchemaManager.Instance.LoadGuideAnimationForElement(tutArrow, "guide/attribute_tutorial_bounce", true);
		}
		
		/// <summary>
		/// Events of 12 days or fewer use the small sticker board. At six blocks per row, that is
		/// at most two rows.
		/// </summary>
		public bool ShouldShowSmallStickerBoard()
		{
			bool showSmallBoard = false;
			int day = SCDailyCalendarEventConfigManager.Instance.GetNumberOfDaysOfEvent(mEventId);	
			if(day <= 12)
			{
				showSmallBoard = true;
			}
			
			return showSmallBoard;
		}
		
		/// <summary>
		/// Returns the current frame of the sticker board that ShouldShowSmallStickerBoard selects,
		/// not its original frame.
		/// </summary>
		public CRect GetStickerBoardFrame()
		{
			CRect frame = CGeometry.CRectZero;
			if(ShouldShowSmallStickerBoard())
			{
				CRenderElement smallStickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER);
				frame = smallStickerBoard.GetFrame();
			}
			else
			{
				CRenderElement stickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_STICKER_BOARD_CONTAINER);
				frame = stickerBoard.GetFrame();
			}
			
			return frame;
		}
		
		/// <summary>
		/// Switches to the small sticker board for short events and centres it and the list
		/// vertically. Only original frames are used, so calling it again gives the same layout.
		/// Example: large 400, small 250, list 360 gives small y + 75, list height 210, and list y
		/// = small y + 20.
		/// </summary>
		public void UpdateStickerBoardAndListElement()
		{
			if(ShouldShowSmallStickerBoard())
			{
				CRenderElement stickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_STICKER_BOARD_CONTAINER);
				stickerBoard.SetIsVisible(false);
				CRenderElement smallStickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER);
				smallStickerBoard.SetIsVisible(true);
				CRenderElement calendarList = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.LIST_ELEMENT);
				CRect calendarListFrame = calendarList.GetOriginalFrame();
				CRect stickerFrame = stickerBoard.GetOriginalFrame();
				CRect smallStickerFrame = smallStickerBoard.GetOriginalFrame();
				
				// Moves the small board down by half the height difference so it is centred where
				// the large board sat.
				smallStickerFrame.origin.y += (stickerFrame.size.height - smallStickerFrame.size.height)/2.0f;
				smallStickerBoard.SetFrame(smallStickerFrame, false);
				
				calendarListFrame.size.height = smallStickerFrame.size.height - (stickerFrame.size.height - calendarListFrame.size.height);
				
				// Centres the shrunk list inside the small board: (250 - 210) / 2 = 20 below the
				// board's top.
				calendarListFrame.origin.y = smallStickerFrame.origin.y + (smallStickerFrame.size.height - calendarListFrame.size.height)/2.0f;
				calendarList.SetFrame(calendarListFrame, false);
				
				CListElement calendarListItem = renderElement.ChildWithTag<CListElement>((int)SCDailyCalendarSceneTags.LIST_ELEMENT, true);
				calendarListItem.SetCanScroll(false);
			}
		}
		
		/// <summary>
		/// Undoes the small board layout by restoring the list height from current frames with the
		/// reverse formula. Example: small 250, list 210, large 400 gives 400 - (250 - 210) = 360.
		/// It does nothing unless the small board is visible.
		/// </summary>
		public void ResetStickerBoard()
		{
			CRenderElement smallStickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER);
			if(smallStickerBoard.IsVisible())
			{
				CRenderElement stickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_STICKER_BOARD_CONTAINER);
				stickerBoard.SetIsVisible(true);
				smallStickerBoard.SetIsVisible(false);
				CRenderElement calendarList = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.LIST_ELEMENT);
				CRect calendarListFrame = calendarList.GetFrame();
				CRect stickerFrame = stickerBoard.GetFrame();
				CRect smallStickerFrame = smallStickerBoard.GetFrame();
				
				calendarListFrame.size.height = stickerFrame.size.height - (smallStickerFrame.size.height - calendarListFrame.size.height);
				
				calendarList.SetFrame(calendarListFrame, false);
				CListElement listElement = renderElement.ChildWithTag<CListElement>((int)SCDailyCalendarSceneTags.LIST_ELEMENT, true);
				
				// The list is reloaded after its height changes so its rows are laid out again for
				// the taller frame.
				listElement.ReloadData();
			}
		}
		
		/// <summary>
		/// Lifts (true) or lowers (false) the mystery box, its button and the four key buttons by
		/// the tutorial offset. Lifting animates; lowering snaps at once with a negative offset, so
		/// false exactly reverses an earlier true.
		/// </summary>
		public void MoveMysteryBoxForTutorial(bool inState)
		{
			CRenderElement mysteryBoxContainer = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_IMG_TAG);
			CRenderElement mysteryBoxButton = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_BTN_TAG);
			
			int offset = SC_DLY_CAL_MYSTERY_BOX_TUT_MOVE_OFFSET;
			bool shouldAnimate = true;
			if(!inState)
			{
				offset = -offset;
				shouldAnimate = false;
			}
			MoveToDest(mysteryBoxContainer, offset, shouldAnimate);
			MoveToDest(mysteryBoxButton, offset, shouldAnimate);
            // Every integer from the KEY1 tag to the KEY4 tag is treated as a key button tag, so
            // these tags must be consecutive values.
            for (int i = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY1_BTN_TAG; i <= (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY4_BTN_TAG; i++)
            {
                CRenderElement key = renderElement.ChildWithTag(i);				
				MoveToDest(key, offset, shouldAnimate);
			}
		}
		
		/// <summary>
		/// Shifts an element's origin.y down by offset, either at once or through a tagged quad-in
		/// CMoveAnimation of SC_DLY_CAL_MOVE_CENTER_ANIM_DUR. Before the new animation is created,
		/// any animation on the element with the same tag is looked up and passed to
		/// renderElement.RemoveAnimation.
		/// </summary>
		public void MoveToDest(CRenderElement element, int offset, bool inShouldAnimate)
		{
			if(inShouldAnimate)
			{
				CMoveAnimation moveAnim = null;
				moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(element.Animations(), (int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
				if(moveAnim != null)
				{
					renderElement.RemoveAnimation(moveAnim);
					moveAnim = null;
				}
				
				CRect frame = element.GetFrame();
				// The target is worked out from the current frame, so an offset of 60 on an
				// element at y 400 targets y 340 whatever the element's original position.
				CPoint destOrigin = CGeometry.CPointMake(frame.origin.x, element.GetFrame().origin.y - offset);
				moveAnim = new CMoveAnimation().Init(SC_DLY_CAL_MOVE_CENTER_ANIM_DUR, destOrigin);
				moveAnim.SetEase(new CEaseQuadIn());
				moveAnim.SetTag((int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
				moveAnim.SetHandlerTarget(this);
				element.AddAnimation(moveAnim);
				// The element's AddAnimation call comes before Release, so the animation is
				// released only after it has been handed over.
				moveAnim.Release();
			}
			else
			{
				CRect frame = element.GetFrame();
				frame.origin.y -= offset;
				element.SetFrame(frame, false);
			}
		}
		
		
		/// <summary>
		/// Fills the header title and the upper hint text. The title style depends on IsDeviceIPad,
		/// and its localization key is taken from the event config for mEventId.
		/// </summary>
		public void SetUpTextInfo()
		{
			//Header
			CTextImageElement titleText = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_EVENT_TITLE_TXT, true);
			if(SCUtilities.IsDeviceIPad())
			{
				SCTextConfigManager.Instance().ApplyConfigToTextElement(titleText, "dly_cal_title_txt");
			}
			else
			{
				SCTextConfigManager.Instance().ApplyConfigToTextElement(titleText, "dly_cal_title_txt_ip");
			}
			titleText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(SCDailyCalendarEventConfigManager.Instance.GetCalendarEventHeaderText(mEventId)));
			
			//UpString
			CTextImageElement upString = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_UPSTRING_TXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(upString, "dly_cal_upstring_txt");
			upString.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("DLY_CAL_UPSTRING_TXT"));
		}
		
		public void UpdateBlockCollectionText()
		{

		}
		/// <summary>
		/// Rebuilds every row of the calendar list through the list delegate methods, including
		/// FillRowWithItem's day numbering from (0,0).
		/// </summary>
		public void RefreshDailyCalendarScene() //RELOAD ALL THE ITEMS IN THE LIST
		{
			UpdateBlockCollectionText();
			
			CListElement calendarGoalListElem = renderElement.ChildWithTag<CListElement>((int)SCDailyCalendarSceneTags.LIST_ELEMENT, true);
			calendarGoalListElem.ReloadData();
		}
		
		/// <summary>
		/// Shows or hides the header bar, its background, the event panel pin and the title
		/// together. AnimateToShowScene passes the opposite of its own flag.
		/// </summary>
		public void ShowHeader(bool shouldShow = true)
		{
			CRenderElement headerBar = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_HEADER_BAR_IMG_TAG);
			headerBar.SetIsVisible(shouldShow);
			CRenderElement headerBarBg = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_HEADER_BAR_BG_TAG);
			headerBarBg.SetIsVisible(shouldShow);
			CRenderElement panelPin = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_EVENT_IMG_TAG);
			panelPin.SetIsVisible(shouldShow);
			CTextImageElement titleText = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_EVENT_TITLE_TXT, true);
			titleText.renderElement.SetIsVisible(shouldShow);
		}
		
		public void ShowText(bool shouldShow = true)
		{
			CTextImageElement upString = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_UPSTRING_TXT, true);
			upString.renderElement.SetIsVisible(shouldShow);
		}
		
		/// <summary>
		/// Loads the mystery box schema and prepares each lock's open animation. Each lock's
		/// Animator is frozen and PlayMysteryBoxUnlockAnimation is queued after 0.25 s to start it,
		/// and segmented animations go to their end or start segments by reward state. The star
		/// glow on the mystery button loops only while mCanCollect is true.
		/// </summary>
		public void SetUpMysteryBox()
		{
			CRenderElement mysteryBoxContainer = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_IMG_TAG);
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if(mysteryBoxContainer != null)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(mysteryBoxContainer, uiScene.renderScene, "main_ui/daily_calendar_mystery_box", true);
				mysteryBoxContainer.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				mysteryBoxContainer.ClearGraphics();
				mysteryBoxContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
				// Every integer from LOCK_1 to LOCK_4 is treated as a lock tag. With two blocks,
				// LOCK_1 and LOCK_4 are cleared but skipped, so only the middle two locks get
				// animations, matching the indices that GetIndexForLock gives them.
				for(int i = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_1_IMG_TAG; i <= (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_4_IMG_TAG; i++)
				{
					CRenderElement lockImg = mysteryBoxContainer.ChildWithTag(i);	
					lockImg.ClearGraphics();
					lockImg.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					if(mNoOfBlocks == 2 && (i == (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_1_IMG_TAG
						                        || i == (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_4_IMG_TAG))
					{
						continue;
					}
					
					// DailyCalendarLockOpenAnimEnded is passed in as the end callback for each
					// lock's open animation.
					CAnimatorHelper lock_open_anim = SCSchemaManager.Instance.LoadAnimationForElement(lockImg,
						                                                                                   uiScene.renderScene,
						                                                                                   "ui/daily_calendar_lock_open_anim",
						                                                                                   string.Empty,
						                                                                                   "assets/images/ui_graphics/calendar_scene",
						                                                                                   false,
						                                                                                   1,
						                                                                                   DailyCalendarLockOpenAnimEnded);
					lock_open_anim.AlwaysPlay = true;

					GameObject animGameObject = lockImg.m_Container.gameObject;
					Animator currentAnimator = animGameObject.GetComponent<Animator>();
					if(currentAnimator != null)
					{
						CRenderElement currentElement = animGameObject.GetComponent<CRenderElement>();
						currentAnimator.enabled = true;
						// Speed 0 holds the Animator on its first frame until the delayed
						// PlayMysteryBoxUnlockAnimation sets speed 1. That method handles every
						// lock itself, so it is queued once for each lock that has an Animator.
						currentAnimator.speed = 0.0f;
						renderElement.PerformSelectorAfterDelay(()=>{PlayMysteryBoxUnlockAnimation(); }, 0.25f);
					}
					
					List<CAnimation> lockAnimations = lockImg.Animations();
					if(lockAnimations != null)
					{
						for(int i2 = 0; i2 < lockAnimations.Count; i2++)
						{
							CSegmentedAnimation animation = lockAnimations[i2] as CSegmentedAnimation;
							if(animation != null)
							{
								animation.UpdateToNextFrame();
								
								string animId = "";
								string animId2 = "";
								
								// The reward state is read with the lock's key index rather than
								// its tag, so with two blocks LOCK_2 reads index 0 and LOCK_3
								// reads index 1.
								int openState = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardState(GetIndexForLock(i));
								if(openState == (int)SCDailyCalendarEventManager.RewardState.RedeemedOrDecorAdded)
								{
									// A redeemed lock is shown on its end segment, paused and not
									// looping. Any other state plays start then loop.
									animId = "end";
									animId2 = "stop";
									animation.SetLoop(false);
									animation.SetIsPaused(true);
								}
								else
								{
									animId = "start";
									animId2 = "loop";
									animation.SetIsPaused(false);
								}
								
								animation.PlayAnimation(animId, animId2, true);
								animation.StartNamedAniamtion();
							}
						}
						
					}
				}
			}
			
			// loop star_glow_overlay
			CRenderElement mysteryButton = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_BTN_TAG);
			
			if( mysteryButton != null )
			{
				if( mCanCollect )
				{
					CAnimatorHelper starGlowAnim = SCSchemaManager.Instance.LoadAnimationForElement(mysteryButton,
					                                                                                 uiScene.renderScene,
					                                                                                 "ui/star_glow_anim",
					                                                                                 string.Empty,
					                                                                                 "assets/images/ui_graphics/level_up",
					                                                                                 true);
					starGlowAnim.AlwaysPlay = true;
					
				}
				else
				{
					mysteryButton.SetGraphics(new List<string>{"assets/images/ui_graphics/level_up/star_glow.png"});
				}
			}
		}
		
		/// <summary>
		/// Loads the key button schema into each of the four key slots and hides each slot and
		/// every child. UpdateKeyButtons then shows only the slots that GetKeyViewTag maps for
		/// mNoOfBlocks, so slots outside the mapping stay hidden.
		/// </summary>
		public void SetUpKeyButtons()
		{
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            for (int i = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY1_BTN_TAG; i <= (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY4_BTN_TAG; i++)
            {
                CRenderElement keyButtonContainer = renderElement.ChildWithTag(i);				
				if(keyButtonContainer)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(keyButtonContainer, uiScene.renderScene, "main_ui/daily_calendar_scene_key_button", true);
					keyButtonContainer.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					keyButtonContainer.ClearGraphics();
					keyButtonContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
					keyButtonContainer.SetIsVisible(false);
					
					CRenderElement graphic = keyButtonContainer.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_REWARD_GRAPHIC);
					graphic.SetIsVisible(false);
					graphic = keyButtonContainer.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_REDEEMED_CHECK);
					graphic.SetIsVisible(false);
					graphic = keyButtonContainer.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_GRAPHIC);
					graphic.SetIsVisible(false);
					graphic = keyButtonContainer.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SHOP_GRAPHIC);
					graphic.SetIsVisible(false);
					
					CTextImageElement text = keyButtonContainer.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_HAT_COUNT_TXT, true);
					text.renderElement.SetIsVisible(false);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "dly_cal_key_hat_txt");
				}
			}
			
			UpdateKeyButtons();
		}
		
		/// <summary>
		/// Refreshes each active key slot from its reward state. All four child graphics and the
		/// hat text are hidden first, and each state case then turns on only what it needs. A state
		/// outside the three handled cases leaves the slot visible with no child shown.
		/// </summary>
		public void UpdateKeyButtons()
		{
			for(int i = 0; i < mNoOfBlocks; i++)
			{
				CRenderElement keyButtonContainer = renderElement.ChildWithTag(GetKeyViewTag(i));	
				if(keyButtonContainer)
				{
					keyButtonContainer.SetIsVisible(true);
					int state = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardState(i);
					CRenderElement graphic = keyButtonContainer.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_REWARD_GRAPHIC);
					graphic.SetIsVisible(false);
					CRenderElement check = keyButtonContainer.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_REDEEMED_CHECK);
					check.SetIsVisible(false);
					CRenderElement lock_gfx = keyButtonContainer.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_GRAPHIC);
					lock_gfx.SetIsVisible(false);
					CRenderElement shop = keyButtonContainer.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SHOP_GRAPHIC);
					shop.SetIsVisible(false);
					
					CTextImageElement text = keyButtonContainer.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_HAT_COUNT_TXT, true);
					text.renderElement.SetIsVisible(false);
					
					switch(state)
					{
					case (int)SCDailyCalendarEventManager.RewardState.Locked:
					{
						graphic.SetIsVisible(true);
						
						// The reward graphic comes from the event's asset list at the key index.
						// If the list is shorter than the index, the graphic is made visible
						// without new graphics being set.
						List<string> keyAssetList = SCDailyCalendarEventConfigManager.Instance.GetRewardAssetList(mEventId);
						if(i < keyAssetList.Count)
						{
							string keyAsset = keyAssetList[i];
							graphic.SetGraphics(SCUtilities.GetStringArray(keyAsset));
							graphic.SetGrayScale(true);
						}
						
						lock_gfx.SetIsVisible(true);
						text.renderElement.SetIsVisible(true);
						// Locked keys show "?" instead of a price and are drawn at 0.7 alpha with
						// a greyscale reward image.
						text.SetText("?");
						keyButtonContainer.SetAlpha(0.7f);
					}
						break;
					case (int)SCDailyCalendarEventManager.RewardState.Unlocked:
					{
						keyButtonContainer.SetAlpha(1.0f);

						graphic.SetIsVisible(true);
						
						List<string> keyAssetList = SCDailyCalendarEventConfigManager.Instance.GetRewardAssetList(mEventId);
						if(i < keyAssetList.Count)
						{
							string keyAsset = keyAssetList[i];
							graphic.SetGraphics(SCUtilities.GetStringArray(keyAsset));
						}
						
						lock_gfx.SetIsVisible(true);
						
						text.renderElement.SetIsVisible(true);
						// Unlocked keys show how many chef hats SpendCurrency will charge for this
						// index.
						text.SetText(string.Format("{0}", SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardChefHatToSpend(i)));
						
						// The first time an unlocked key is seen, the highlight tutorial step
						// starts and a bounce animation is attached to the graphic.
						// DisableKeyHighlight removes it later.
						if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint) SCTutorialNumbers.CalendarSceneKeysHighlightTutorial))
						{
							SCTutorialManager.Instance().ShowTutorialStep((uint) SCTutorialNumbers.CalendarSceneKeysHighlightTutorial);
							SCSchemaManager.Instance.LoadGuideAnimationForElement(graphic, "guide/charity_buttom_bounce_anim", true);
						}
					}	
						break;
					case (int)SCDailyCalendarEventManager.RewardState.RedeemedOrDecorAdded:
					{
						keyButtonContainer.SetAlpha(1.0f);
						check.SetIsVisible(true);
						shop.SetIsVisible(true);
					}
						break;
					default:
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Maps a key index to a key button tag. With four blocks, index n maps to KEY(n+1). With
		/// two blocks, keys use KEY1/KEY2 when IsDeviceIPhone4 is true and KEY2/KEY3 otherwise.
		/// Unmapped combinations return 0.
		/// </summary>
		public int GetKeyViewTag(int inIndex)
		{
			int tag = 0;
			if(mNoOfBlocks == 2)
			{
				switch(inIndex)
				{
				case 0:
				{
					if(SCUtilities.IsDeviceIPhone4())
					{
						tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY1_BTN_TAG;
					}
					else
					{
						tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY2_BTN_TAG;
					}
				}
					break;
				case 1:
				{
					if(SCUtilities.IsDeviceIPhone4())
					{
						tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY2_BTN_TAG;
					}
					else
					{
						tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY3_BTN_TAG;
					}
				}
					break;
				default:
					break;
				}
			}
			else if(mNoOfBlocks == 4)
			{
				switch(inIndex)
				{
				case 0:
				{
					tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY1_BTN_TAG;
				}
					break;
				case 1:
				{
					tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY2_BTN_TAG;
				}
					break;
				case 2:
				{
					tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY3_BTN_TAG;
				}
					break;
				case 3:
				{
					tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY4_BTN_TAG;
				}
					break;
				default:
					break;
				}
			}
			return tag;
		}
		/// <summary>
		/// Inverse of GetKeyViewTag under the same device rule. Returns -1 for a tag outside the
		/// current mapping; HandleButtonAction checks for that.
		/// </summary>
		public int GetIndexOfKeyView(int inTag)
		{
			int index = -1;
			if(mNoOfBlocks == 2)
			{
				if(SCUtilities.IsDeviceIPhone4())
				{
				switch(inTag)
				{
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY1_BTN_TAG:
					{
						index = 0;
					}
					break;
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY2_BTN_TAG:
					{
						index = 1;
					}
					break;
				default:
					break;
				}
				}
				else
				{
				switch(inTag)
				{
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY2_BTN_TAG:
					{
						index = 0;
					}
					break;
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY3_BTN_TAG:
					{
						index = 1;
					}
					break;
				default:
					break;
				}
				}
			}
			else if(mNoOfBlocks == 4)
			{
				switch(inTag)
				{
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY1_BTN_TAG:
				{
					index = 0;
				}
					break;
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY2_BTN_TAG:
				{
					index = 1;
				}
					break;
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY3_BTN_TAG:
				{
					index = 2;
				}
					break;
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY4_BTN_TAG:
				{
					index = 3;
				}
					break;
				default:
					break;
				}
			}
			return index;
		}
		
		/// <summary>
		/// Starts each active lock's Animator at speed 1. A redeemed lock jumps into its
		/// "&lt;controller name&gt;_end" state at normalized time 0.971831; others play
		/// "&lt;controller name&gt;_start" from the beginning. The same LOCK_1/LOCK_4 skip as
		/// SetUpMysteryBox applies when there are two blocks.
		/// </summary>
		public void PlayMysteryBoxUnlockAnimation()
		{
			CRenderElement mysteryBoxContainer = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_IMG_TAG);
			if(mysteryBoxContainer != null)
			{
				for(int i = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_1_IMG_TAG; i <= (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_4_IMG_TAG; i++)
				{
					if(mNoOfBlocks == 2 && (i == (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_1_IMG_TAG 
						                        || i == (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_4_IMG_TAG))
					{
						continue;
					}
					
					CRenderElement lockContainer = mysteryBoxContainer.ChildWithTag(i);
					GameObject animGameObject = lockContainer.m_Container.gameObject;
					Animator currentAnimator = animGameObject.GetComponent<Animator>();
					if(currentAnimator != null)
					{
						CRenderElement currentElement = animGameObject.GetComponent<CRenderElement>();
						currentAnimator.enabled = true;
						currentAnimator.speed = 1.0f;
						
						int key = 0;
						int state = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardState(GetIndexForLock(i));
						if(state == (int)SCDailyCalendarEventManager.RewardState.RedeemedOrDecorAdded)
						{
							key = Animator.StringToHash(currentElement.BaseController.name + "_" + "end");
							currentAnimator.Play(key, 0, 0.971831f);
						}
						else
						{
							key = Animator.StringToHash(currentElement.BaseController.name + "_" + "start");
							currentAnimator.Play(key, 0); 
						}
					}
				}
			}			
		}
		
		
		/// <summary>
		/// Maps a lock tag to its key index: with two blocks LOCK_2→0 and LOCK_3→1, with four
		/// LOCK_n→n-1. Unlike GetIndexOfKeyView, an unmatched tag gives 0, not -1.
		/// </summary>
		private int GetIndexForLock(int lockTag)
		{
			int index = 0;
			if(mNoOfBlocks == 2)
			{
				switch(lockTag)
				{
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_2_IMG_TAG:
					{
						index = 0;
					}
					break;
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_3_IMG_TAG:
					{
						index = 1;
					}
					break;
				default:
					break;
				}
			}
			else if(mNoOfBlocks == 4)
			{
				switch(lockTag)
				{
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_1_IMG_TAG:
					{
						index = 0;
					}
					break;
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_2_IMG_TAG:
					{
						index = 1;
					}
					break;
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_3_IMG_TAG:
					{
						index = 2;
					}
					break;
				case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_4_IMG_TAG:
					{
						index = 3;
					}
					break;
				default:
					break;
				}
			}
			return index;
		}
		
		/// <summary>
		/// Inverse of GetIndexForLock. Returns 0 for an unmapped index, and MoveKeyToLockAnimation
		/// treats 0 as "no lock".
		/// </summary>
		public int GetLockForIndex(int inIndex)
		{
			int tag = 0;
			if(mNoOfBlocks == 2)
			{
				switch(inIndex)
				{
				case 0:
					{
						tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_2_IMG_TAG;
					}
					break;
				case 1:
					{
						tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_3_IMG_TAG;
					}
					break;
				default:
					break;
				}
			}
			else if(mNoOfBlocks == 4)
			{
				switch(inIndex)
				{
				case 0:
				{
					tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_1_IMG_TAG;
				}
					break;
				case 1:
				{
					tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_2_IMG_TAG;
				}
					break;
				case 2:
				{
					tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_3_IMG_TAG;
				}
					break;
				case 3:
				{
					tag = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCK_4_IMG_TAG;
				}
					break;
				default:
					break;
				}
			}
			return tag;
		}

		
		/// <summary>
		/// Prepares both sticker board containers (the small one hidden) and configures the day
		/// list. The list's delegate is this object, so the reload at the end goes through
		/// ListElementItemOrder, ListElementItemSize and ListElementItemAtIndex.
		/// </summary>
		public void SetUpCalendarList()
		{	
			CRenderElement calendarListContainer = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_STICKER_BOARD_CONTAINER);
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if(calendarListContainer != null)
			{
				// this will have large sticker board, offer container and others
				calendarListContainer.ClearGraphics();
				calendarListContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCSchemaManager.Instance.LoadSceneSchemaForElement(calendarListContainer,uiScene.renderScene, "main_ui/daily_calendar_scene_board", true);
				calendarListContainer.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			}
			
			CRenderElement smallCalendarListContainer = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER);
			if(smallCalendarListContainer != null)
			{
				smallCalendarListContainer.ClearGraphics();
				smallCalendarListContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCSchemaManager.Instance.LoadSceneSchemaForElement(smallCalendarListContainer,uiScene.renderScene, "main_ui/daily_calendar_scene_board_small", true);
				smallCalendarListContainer.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				smallCalendarListContainer.SetIsVisible(false);
			}
			
			// setup listElement
			CListElement dayListElement = renderElement.ChildWithTag<CListElement>((int)SCDailyCalendarSceneTags.LIST_ELEMENT, true);
			dayListElement.renderElement.ClearGraphics();
			dayListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			dayListElement.SetHorizontalPadding(0);
			// Border paddings are copied from the inner paddings: horizontal 0, vertical 10 when
			// IsDeviceIPad is true and 6 otherwise.
			dayListElement.SetHorizontalBorderPadding(dayListElement.GetHorizontalPadding());
			if(SCUtilities.IsDeviceIPad())
			{
				dayListElement.SetVerticalPadding(10);
			}
			else
			{
				dayListElement.SetVerticalPadding(6);
			}
			dayListElement.SetVerticalBorderPadding(dayListElement.GetVerticalPadding());
			
			dayListElement.SetDelegate(this);
			dayListElement.SetCanScroll(true);
			dayListElement.SetAutoLoad(false);
			dayListElement.ReloadData();
		}
		
		/// <summary>
		/// Handles a tap on a day block's invisible button. Locked or missed days show the flying
		/// text. An unlocked day only acts when it is today: it opens the goal scene if the
		/// tutorial handler allows the tap, and while a tutorial is active it also hides the arrow
		/// and brings back the close button.
		/// </summary>
		public void HandleDayElementTapped(object target)
		{
			CControlElement control = (CControlElement) target;
			if(control != null)
			{
				// day number is the tag of the day block minus the base block tag
				int day = control.renderElement.GetParentElement().GetTag() - (int)SCDailyCalendarSceneTags.SC_BASE_DAILY_CALENDAR_BLOCK_TAG;
				int status = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalStatusForDay(day);
				if(status == (int)SCDailyCalendarEventManager.GoalStatus.Locked || status == (int)SCDailyCalendarEventManager.GoalStatus.MissedGoal)
				{
					ShowFlyingTextForLockedItem(control, day);
				}
				else if(status == (int)SCDailyCalendarEventManager.GoalStatus.Unlocked)
				{
					if(day == SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber())
					{
						if(SCTutorialManager.Instance().GetTutorialHandler().DailyCalendarSceneCanHandleTap())
						{
							AnimateToShowScene(true, 1);
						}
						// if tutorial is active hide tutorial arrow
						if(SCTutorialManager.Instance().GetIsTutorialActive())
						{
							CRenderElement tapArrow = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_CALENDAR_TUT_TAP_ARROW);
							tapArrow.SetIsVisible(false);

                            renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.DIALOG_CLOSEBUTTON_CONTAINER).SetIsVisible(true);
							SCTutorialManager.Instance().GetTutorialHandler().DailyCalendarDaySceneCallback();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Dispatches dialog button taps by tag. Tapping the sticker board slides the scene away
		/// with type 1, which opens the goal scene when the move ends. Key taps first turn the
		/// button tag into a key index and then act on that key's reward state.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{	
			switch(inButtonTag)
			{
			case (int)SCDailyCalendarSceneTags.DIALOG_CLOSEBUTTON_CONTAINER:
				{
					dialogScene.CloseDialog();
				}
				break;
			case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_IMG_TAG:
				{
				}
				break;
			case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_STICKER_BOARD_CONTAINER:
				{
					AnimateToShowScene(true, 1);
				}
				break;
			case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY1_BTN_TAG:
            case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY2_BTN_TAG:
            case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY3_BTN_TAG:
            case (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY4_BTN_TAG:
				{
					int index = GetIndexOfKeyView(inButtonTag);
					if(index >= 0)
					{
						// A redeemed key matches neither branch, so tapping it does nothing.
						int keyState = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardState(index);
						if(keyState == (int)SCDailyCalendarEventManager.RewardState.Unlocked)
						{
							SpendCurrency(index);
						}
						else if(keyState == (int)SCDailyCalendarEventManager.RewardState.Locked)
						{
							ShowLockedKeyUnlocksAtLevel(index);
						}
					}
					
				}
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Pushes the layout off-screen before the tutorial slide-in. The list and the large board
		/// move left by the scene width, the close button (or the small board when the close button
		/// is hidden) moves right by a third of it, and both mystery box elements are centred
		/// horizontally. Example: scene width 960, box width 200 gives x = 480 - 100 = 380.
		/// </summary>
		public void SetUIElementInitialPosition()
		{
			// we offset the transitions by one screen width on left, right side
			CControlElement calendarList = renderElement.ChildWithTag<CControlElement>((int)SCDailyCalendarSceneTags.LIST_ELEMENT, true);
			CRect frame;
			
			// calendar list offset x
			frame = calendarList.renderElement.GetFrame();
			frame.origin.x -= renderElement.GetFrame().size.width;
			CRect calFrame = calendarList.renderElement.GetFrame();
			frame.origin.y = calFrame.origin.y;
			calendarList.renderElement.SetFrame(frame, false);
			
			// close button x
			CRenderElement board = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.DIALOG_CLOSEBUTTON_CONTAINER);
			if(!board.IsVisible())
			{
				board = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER);
			}
			frame = board.GetFrame();
			frame.origin.x += renderElement.GetFrame().size.width/3.0f;
			CRect frame5 = board.GetFrame();
			frame.origin.y = frame5.origin.y;
			board.SetFrame(frame, false);
			
			// sticker board offset x
			CRenderElement bookButton = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_STICKER_BOARD_CONTAINER);
			frame = bookButton.GetFrame();
			frame.origin.x -= renderElement.GetFrame().size.width;
			CRect frame4 = bookButton.GetFrame();
			frame.origin.y = frame4.origin.y;
			bookButton.SetFrame(frame, false);
			
			// mystery box offset x
			CControlElement mysteryButton = renderElement.ChildWithTag<CControlElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_IMG_TAG, true);
			frame = mysteryButton.renderElement.GetFrame();
			
			// fit it in the middle
			frame.origin.x = renderElement.GetFrame().size.width/2.0f - frame.size.width/2.0f;
			mysteryButton.renderElement.SetFrame(frame, false);
			
			CRenderElement mysteryBox = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_BTN_TAG);
			frame = mysteryBox.GetFrame();
			frame.origin.x = renderElement.GetFrame().size.width/2.0f - frame.size.width/2.0f;
			mysteryBox.SetFrame(frame, false);

		}
		
		/// <summary>
		/// Slides the list, close button or small board, sticker board, mystery box and keys
		/// off-screen (shouldShow true) or back (false). inSceneType picks the mystery box target
		/// and the scene opened at the end: 0 goes to reward redeem, 1 and 2 go to the goal scene,
		/// and type 3 centres the box for the tutorial. Type 2's return keeps the box's current y.
		/// Each element's earlier tagged move is looked up and passed to RemoveAnimation first.
		/// </summary>
		public void AnimateToShowScene(bool shouldShow, int inSceneType)
		{
			ShowText(!shouldShow);
			ShowHeader(!shouldShow);
			// The reset steps run only on a return that is not the tutorial's type 3: restore the
			// large board for long events, show the hint text and dialog background, and undo the
			// tutorial lift if it happened.
			if(!shouldShow && inSceneType != 3)
			{
				if(!ShouldShowSmallStickerBoard())
				{
					ResetStickerBoard();
				}
				CTextImageElement upString = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_UPSTRING_TXT, true);
				upString.renderElement.SetIsVisible(true);
				ShowDialogBg(true);
				
				if(mMystryBoxMovedForTutorial)
				{
					MoveMysteryBoxForTutorial(false);
					mMystryBoxMovedForTutorial = false;
				}
			}
			CMoveAnimation moveAnim = null;
			
			CRenderElement stickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_STICKER_BOARD_CONTAINER);
			CRenderElement smallStickerBoard = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER);
			CRenderElement calendarList = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.LIST_ELEMENT);
			
			CRect calendarListDefaultFrame = calendarList.GetOriginalFrame();
			CRect stickerDefaultFrame = stickerBoard.GetOriginalFrame();
			CRect smallStickerDefaultFrame = smallStickerBoard.GetOriginalFrame();
			
			// Works out the small board layout from original frames with the same arithmetic as
			// UpdateStickerBoardAndListElement. While a tutorial is active this only happens when
			// IsDeviceIPad is true; otherwise the unadjusted original frames stay as targets.
			if(ShouldShowSmallStickerBoard())
			{
				// while the tutorial is active the list keeps its expanded layout on the small sticker board, except on iPad
				if(SCTutorialManager.Instance().GetIsTutorialActive())
				{
					if(SCUtilities.IsDeviceIPad())
					{
						// sticker board x
						smallStickerDefaultFrame.origin.y += (stickerDefaultFrame.size.height - smallStickerDefaultFrame.size.height)/2.0f;
						
						calendarListDefaultFrame.size.height = smallStickerDefaultFrame.size.height - (stickerDefaultFrame.size.height - calendarListDefaultFrame.size.height);
						
						calendarListDefaultFrame.origin.y = smallStickerDefaultFrame.origin.y + (smallStickerDefaultFrame.size.height - calendarListDefaultFrame.size.height)/2.0f;
					}
				}
				else
				{
					smallStickerDefaultFrame.origin.y += (stickerDefaultFrame.size.height - smallStickerDefaultFrame.size.height)/2.0f;
					calendarListDefaultFrame.size.height = smallStickerDefaultFrame.size.height - (stickerDefaultFrame.size.height - calendarListDefaultFrame.size.height);
					calendarListDefaultFrame.origin.y = smallStickerDefaultFrame.origin.y + (smallStickerDefaultFrame.size.height - calendarListDefaultFrame.size.height)/2.0f;
				}
			}
			
			CControlElement listElement = renderElement.ChildWithTag<CControlElement>((int)SCDailyCalendarSceneTags.LIST_ELEMENT, true);
			moveAnim = null;
			moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(listElement.renderElement.Animations(), (int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			if(moveAnim != null)
			{
				renderElement.RemoveAnimation(moveAnim);
				moveAnim = null;
			}
			
			CRect defaultDest;
			// On show, the list targets its current frame moved one scene width to the left. On
			// return, it targets the small board layout or its original frame.
			if(shouldShow)
			{
				defaultDest = listElement.renderElement.GetFrame();
				defaultDest.origin.x -= renderElement.GetFrame().size.width;
				CRect frame7 = listElement.renderElement.GetFrame();
				defaultDest.origin.y = frame7.origin.y;
			}
			else
			{
				if(ShouldShowSmallStickerBoard())
				{
					defaultDest = calendarListDefaultFrame;
				}
				else
				{
					defaultDest = listElement.renderElement.GetOriginalFrame();
				}
			}
			moveAnim = new CMoveAnimation().Init(SC_DLY_CAL_MOVE_CENTER_ANIM_DUR, defaultDest.origin);
			moveAnim.SetTag((int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			moveAnim.SetHandlerTarget(this);
			moveAnim.SetEase(new CEaseCubicIn());
			listElement.renderElement.AddAnimation(moveAnim);
			moveAnim.Release();
			
			CRenderElement bookElem = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.DIALOG_CLOSEBUTTON_CONTAINER);
			// When the close button is hidden, the small sticker board is the element moved by a
			// third of the width in its place. This matches SetUIElementInitialPosition.
			if(!bookElem.IsVisible())
			{
				bookElem = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER);
			}
			moveAnim = null;
			moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(bookElem.Animations(), (int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			if(moveAnim != null)
			{
				renderElement.RemoveAnimation(moveAnim);
				moveAnim = null;
			}
			
			if(shouldShow)
			{
				defaultDest = bookElem.GetFrame();
				defaultDest.origin.x += renderElement.GetFrame().size.width/3.0f;
				CRect frame3 = bookElem.GetFrame();
				defaultDest.origin.y = frame3.origin.y;
			}
			else
			{
				defaultDest = bookElem.GetOriginalFrame();
			}
			moveAnim = new CMoveAnimation().Init(SC_DLY_CAL_MOVE_CENTER_ANIM_DUR, defaultDest.origin);
			moveAnim.SetTag((int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			moveAnim.SetHandlerTarget(this);
			moveAnim.SetEase(new CEaseCubicIn());
			bookElem.AddAnimation(moveAnim);
			moveAnim.Release();
			
			// sticker board
			CRenderElement dayList = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_STICKER_BOARD_CONTAINER);
			// Whichever sticker board is visible is the one moved, since only one of the two is
			// shown at a time.
			if(!dayList.IsVisible())
			{
				dayList = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SMALL_STICKER_BOARD_CONTAINER);
			}
			moveAnim = null;
			moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(dayList.Animations(), (int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			if(moveAnim != null)
			{
				renderElement.RemoveAnimation(moveAnim);
				moveAnim = null;
			}
			
			if(shouldShow)
			{
				defaultDest = dayList.GetFrame();
				defaultDest.origin.x -= renderElement.GetFrame().size.width;
				CRect frame2 = dayList.GetFrame();
				defaultDest.origin.y = frame2.origin.y;
			}
			else if(ShouldShowSmallStickerBoard())
			{
				defaultDest = smallStickerDefaultFrame;
			}
			else
			{
				defaultDest = dayList.GetOriginalFrame();
			}
			moveAnim = new CMoveAnimation().Init(SC_DLY_CAL_MOVE_CENTER_ANIM_DUR, defaultDest.origin);
			moveAnim.SetTag((int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			moveAnim.SetHandlerTarget(this);
			moveAnim.SetEase(new CEaseCubicIn());
			dayList.AddAnimation(moveAnim);
			moveAnim.Release();
			
			// mystery box and key buttons
			CControlElement mysteryButton = renderElement.ChildWithTag<CControlElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_IMG_TAG, true);
			moveAnim = null;
			moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(mysteryButton.renderElement.Animations(), (int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			if(moveAnim != null)
			{
				renderElement.RemoveAnimation(moveAnim);
				moveAnim = null;
			}
			
			if(shouldShow)
			{
				switch(inSceneType)
				{
				case 0:
				case 3: // opening mystryy box directly for tutorial
					{
						defaultDest = mysteryButton.renderElement.GetFrame();
						defaultDest.origin.x = renderElement.GetFrame().size.width/2.0f - defaultDest.size.width/2.0f;
					}
					break;
				case 1:
				case 2:
					{
						defaultDest = mysteryButton.renderElement.GetFrame();
						defaultDest.origin.x += renderElement.GetFrame().size.width/2.0f;
					}
					break;
				default:
					break;
				}
				
			}
			else
			{
				switch(inSceneType)
				{
				case 0:
				case 1:
				case 3: // opening mystryy box directly for tutorial
					{
						defaultDest = mysteryButton.renderElement.GetOriginalFrame();
					}
					break;
				case 2:
					{
						defaultDest = mysteryButton.renderElement.GetOriginalFrame();
						CRect frame1 = mysteryButton.renderElement.GetFrame();
						defaultDest.origin.y = frame1.origin.y;
					}
					break;
				default:
					break;
				}
				
			}
			
			moveAnim = new CMoveAnimation().Init(SC_DLY_CAL_MOVE_CENTER_ANIM_DUR, defaultDest.origin);
			moveAnim.SetTag((int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			moveAnim.SetHandlerTarget(this);
			// Only the mystery button's move carries an end selector, so the next scene opens once
			// that move completes. On return, or for types 3 and 4 and above, nothing is opened.
			if(shouldShow)
			{
				switch(inSceneType)
				{
				case 0:
					{
						moveAnim.SetAnimationDidEndSelector(ShowRewardRedeemScene);
					}
					break; 
				case 1:
				case 2:
					{
						moveAnim.SetAnimationDidEndSelector(ShowCalendarGoalScene);
					}
					break;
				default:
					break;
				}
				
			}
			moveAnim.SetEase(new CEaseCubicIn());
			mysteryButton.renderElement.AddAnimation(moveAnim);
			moveAnim.Release();
			
			// Keys move half a scene width right on show and back to their original frames on
			// return. Their moves have no handler target or end selector.
			for(int i = (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY1_BTN_TAG; i <= (int)SCDailyCalendarSceneTags.CALENDAR_SCENE_KEY4_BTN_TAG; i++)
			{
				CControlElement key = renderElement.ChildWithTag<CControlElement>(i, true);
				moveAnim = null;
				moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(key.renderElement.Animations(), (int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
				if(moveAnim != null)
				{
					renderElement.RemoveAnimation(moveAnim);
					moveAnim = null;
				}
				
				if(shouldShow)
				{
					defaultDest = key.renderElement.GetFrame();
					defaultDest.origin.x += renderElement.GetFrame().size.width/2.0f;
				}
				else
				{
					defaultDest = key.renderElement.GetOriginalFrame();
				}
				
				moveAnim = new CMoveAnimation().Init(SC_DLY_CAL_MOVE_CENTER_ANIM_DUR, defaultDest.origin);
				moveAnim.SetTag((int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
				moveAnim.SetEase(new CEaseCubicIn());
				key.renderElement.AddAnimation(moveAnim);
				moveAnim.Release();
			}
			
			CRenderElement mysteryBox = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_BTN_TAG);
			moveAnim = null;
			moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(mysteryBox.Animations(), (int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			if(moveAnim != null)
			{
				renderElement.RemoveAnimation(moveAnim);
				moveAnim = null;
			}
			
			if(shouldShow)
			{
				switch(inSceneType)
				{
				case 0:
				case 3: // opening mystryy box directly for tutorial
					{
						defaultDest = mysteryBox.GetFrame();
						defaultDest.origin.x = renderElement.GetFrame().size.width/2.0f - defaultDest.size.width/2.0f;
					}
						break;
				case 1:
				case 2:
					{
						defaultDest = mysteryBox.GetFrame();
						defaultDest.origin.x += renderElement.GetFrame().size.width/2.0f;
					}
						break;
				default:
					break;
				}
				
			}
			else
			{
				switch(inSceneType)
				{
				case 0:
				case 1:
				case 3: // opening mystryy box directly for tutorial
					{
						defaultDest = mysteryBox.GetOriginalFrame();
					}
						break;
				case 2:
					{
						defaultDest = mysteryBox.GetOriginalFrame();
						CRect frame = mysteryBox.GetFrame();
						defaultDest.origin.y = frame.origin.y;
					}
						break;
				default:
					break;
				}
				
			}
			
			moveAnim = new CMoveAnimation().Init(SC_DLY_CAL_MOVE_CENTER_ANIM_DUR, defaultDest.origin);
			moveAnim.SetTag((int)SCDefaults.SCAnimationTags.DLY_CAL_MYS_BOX_TUT_MOVE_TAG);
			moveAnim.SetHandlerTarget(this);
			moveAnim.SetEase(new CEaseCubicIn());
			mysteryBox.AddAnimation(moveAnim);
			moveAnim.Release();
			
		}
		/// <summary>
		/// End selector for type 0: opens the reward redeem scene through the UI scene.
		/// </summary>
		public void ShowRewardRedeemScene(object inObject)
		{
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			uiScene.ShowDlyCalRewardRedeemScene(false);
		}
		
		/// <summary>
		/// End selector for types 1 and 2. The default null argument also lets
		/// CalendarSceneOkButtonTapped call it directly.
		/// </summary>
		public void ShowCalendarGoalScene(object inObject = null)
		{
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			uiScene.ShowDailyCalendarGoalScene(false);
		}
		
		public void ShowDialogBg(bool inState)
		{
			CRenderElement dialogBg = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.DIALOG_SCENE_BG_CONTAINER);
			dialogBg.SetIsVisible(inState);
		}
		
		/// <summary>
		/// Opens the goal scene before closing this dialog.
		/// </summary>
		public void CalendarSceneOkButtonTapped()
		{
			ShowCalendarGoalScene();
			dialogScene.CloseDialog();
		}
		
		/// <summary>
		/// Builds one list row of up to six day blocks, numbering days from the shared dayNum
		/// counter. Each block is tagged base + day, positioned by slot, and gets a tap target, an
		/// optional friend avatar and an unlock animation. Its look is then set from the day's goal
		/// status. An unlocked day not yet marked as shown plays its unlock once and is marked, and
		/// UnlockAnimationDidEnd reloads the list so it is redrawn in the already-shown state.
		/// </summary>
		private CRenderElement FillRowWithItem(int inX, int inY)
		{
			CRenderElement rewardBlockRow = null;
			int curItemIndex = 0;
			
			// Row (0,0) restarts numbering, so a full reload begins at day 1 again.
			if(inX == 0 && inY == 0)
			{
				dayNum = 0;
			}
			rewardBlockRow = new GameObject().AddComponent<CRenderElement>();
			rewardBlockRow.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCSchemaManager.Instance.LoadSceneSchemaForElement(rewardBlockRow, uiScene.renderScene, "main_ui/daily_calendar_date_block_row", false);
			
			CSize unitSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/daily_calendar_date_block");
			int cellGap;
			int cellDispY;
			// check platform, add platform dependentconstant
			if(SCUtilities.IsDeviceIPad())
			{
				cellGap = 0;
				cellDispY = CELL_DISP_Y_IPAD;
			}
			else
			{
				cellGap = 0;
				cellDispY = CELL_DISP_Y_IPHONE;
			}
			
			int noOfDays = SCDailyCalendarEventConfigManager.Instance.GetNumberOfDaysOfEvent(mEventId);
			
			// Stops at six blocks or at the event's last day. With 14 days the third row holds
			// only days 13 and 14.
			while(curItemIndex < NUMBER_OF_ITEMS_IN_EACH_ROW && dayNum < noOfDays)
			{
				dayNum++;

				bool isRewardDay = SCDailyCalendarEventManager.Instance.IsDailyCalendarRewardDay(dayNum);
				curItemIndex++;
				// find frame
				string blockSceneSchemaName = "main_ui/daily_calendar_date_block";
				int itemIndex = curItemIndex;
				
				CRenderElement dayBlock = new GameObject().AddComponent<CRenderElement>();
				dayBlock.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				SCSchemaManager.Instance.LoadSceneSchemaForElement(dayBlock, uiScene.renderScene, blockSceneSchemaName, false);
				dayBlock.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				CRect frame = dayBlock.GetFrame();
				// cellGap is 0 on both device paths, so x = unit width × (slot - 1). With a block
				// 50 wide, the third slot sits at x = 100.
				frame.origin.x = cellGap + (unitSize.width + cellGap) * (itemIndex - 1);
				frame.origin.y = cellGap - cellDispY;
				dayBlock.SetFrame(frame, false);
				dayBlock.SetZOrder(LIST_ITEM_ZORDER);
				rewardBlockRow.AddChild(dayBlock, false);
				dayBlock.SetTag((int)SCDailyCalendarSceneTags.SC_BASE_DAILY_CALENDAR_BLOCK_TAG + dayNum);
				CControlElement dayBlockControl = dayBlock.ChildWithTag<CControlElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_DAY_BLOCK_BTN, true);
				
				CTextImageElement day = dayBlock.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_DAY_TXT, true);
				
				// tags
				CRenderElement gradientPanel = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_GRADIENT_PANNEL);
				CRenderElement tickImg = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_REDEEMED_GRAPHIC);
				CRenderElement missedImg = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MISSED_GRAPHIC);
				CRenderElement todayGradientPanel = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_TODAY_GRADIENT_PANNEL);
				
				CRenderElement specialIndicator = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SPECIAL_INDICATOR);
				CRenderElement specialIndicatorCover = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_SPECIAL_INDICATOR_COVER);
				
				CRenderElement collectedMysteryBlockBg = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_COLLECTED_MYSTERY_BLOCK_CLOSED_BG);
				
				CRenderElement avatarBorder = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_AVATAR_BORDER);
				CRenderElement avatarImg = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_AVATAR_IMAGE);
				
				CRenderElement checkMysteryBlockOverlay = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_COLLECTED_MYSTERY_BLOCK_OVERLAY);
				
				CRenderElement specialBckBkg = null;
				
				CControlElement dayBlockInvisiblebtn = dayBlockControl;
				dayBlockInvisiblebtn.AddTarget(HandleDayElementTapped, CTouchEventType.CTouchEnd);
				// The tap button starts inactive and is only enabled for unlocked, locked or
				// missed days, so completed days ignore taps.
				dayBlockInvisiblebtn.SetIsActive(false);
				
				SCTextConfigManager.Instance().ApplyConfigToTextElement(day, "dly_cal_date_txt");
				day.SetText(dayNum.ToString());
				
				// hide till its dealt
				gradientPanel.SetIsVisible(false);
				tickImg.SetIsVisible(false);
				todayGradientPanel.SetIsVisible(false);
				missedImg.SetIsVisible(false);
				specialIndicator.SetIsVisible(false);
				checkMysteryBlockOverlay.SetIsVisible(false);
				collectedMysteryBlockBg.SetIsVisible(false);
				
				if(isRewardDay)
				{
					specialIndicatorCover.SetIsVisible(true);
				}
				else
				{
					specialIndicatorCover.SetIsVisible(false);
				}
				
				// show the avatar of a friend who is on this day
				string friendId = GetCalendarEventStartDate(dayNum);
				if(friendId.Length > 0)
				{
					avatarImg.SetIsVisible(true);
					avatarBorder.SetIsVisible(true);
					Texture2D profileImage = GetProfileImageRef(friendId);
					if(profileImage != null)
					{
						avatarImg.ClearGraphics();
						avatarImg.UseTexture(profileImage);
					}
				}
				else
				{
					avatarImg.SetIsVisible(false);
					avatarBorder.SetIsVisible(false);
				}

				// make imageView clear and use animator
				CRenderElement animContainer = dayBlock.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_DAY_UNLOCK_ANIM_CONTAINER);
				CAnimatorHelper unlock_anim = SCSchemaManager.Instance.LoadAnimationForElement(animContainer,
				                                                uiScene.renderScene,
				                                                                              "ui/daily_calendar_date_lock_anim",
				                                                string.Empty,
				                                                                              "assets/images/ui_graphics/calendar_scene",
				                                                false,
				                                                1,
				                                                                              UnlockAnimationDidEnd);
				unlock_anim.AlwaysPlay = true;

                GameObject animGameObject = animContainer.m_Container.gameObject;
                Animator currentAnimator = animGameObject.GetComponent<Animator>();
                if (currentAnimator != null)
                {
                    currentAnimator.enabled = true;
                    // The Animator is frozen at speed 0 while the segmented animation is set to
                    // start/loop. The container stays hidden unless the status below shows it.
                    currentAnimator.speed = 0.0f;
                }
				
				// show the animation
				List<CAnimation> anims = animContainer.Animations();
                for(int i = 0; i < anims.Count; i++)
                {
                    CSegmentedAnimation animation = anims[i] as CSegmentedAnimation;
                    if(animation != null)
                    {
                        animation.UpdateToNextFrame();
                        animation.PlayAnimation("start", "loop", true);
                        animation.StartNamedAniamtion();
                        animation.SetIsPaused(false);
                    }
                }
				
				animContainer.SetIsVisible(false);
				
				int status = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalStatusForDay(dayNum);
				
				switch(status)
				{
				case (int)SCDailyCalendarEventManager.GoalStatus.Unlocked:
				{
					dayBlockInvisiblebtn.SetIsActive(true);
					specialIndicator.SetIsVisible(true);
							   
					// The unlock plays only once per day: the Animator is released to speed 1 and
					// the segment runs loop then end without looping. The day is then marked so
					// that later rebuilds take the flipping background branch instead.
					if(!SCDailyCalendarEventManager.Instance.HasShownDailyCalendarGoalDayUnlockForDay(dayNum))
					{
						animContainer.SetIsVisible(true);
						
						if(currentAnimator != null)
                        {
                            currentAnimator.enabled = true;
                            currentAnimator.speed = 1.0f;
                        }
						for(int i = 0; i < anims.Count; i++)
						{
						    CSegmentedAnimation animation2 = anims[i] as CSegmentedAnimation;
						    if(animation2 != null)
						    {
						        animation2.UpdateToNextFrame();
						        animation2.PlayAnimation("loop", "end", true);
						        animation2.EndNamedAniamtion();
						        animation2.SetLoop(false);
						        animation2.SetIsPaused(false);
							}
						}
						SCDailyCalendarEventManager.Instance.SetDailyCalendarGoalDayUnlockAnimShownForDay(dayNum);
					}
					else
					{
						collectedMysteryBlockBg.SetIsVisible(true);
						CAnimatorHelper flipBgImage = SCSchemaManager.Instance.LoadAnimationForElement(collectedMysteryBlockBg,
						                                                                              uiScene.renderScene,
						                                                                              "ui/daily_calendar_date_block_flipping_anim",
						                                                                              string.Empty,
						                                                                              "assets/images/ui_graphics/calendar_scene",
						                                                                              true,
						                                                                              0);
						
						Animator anim_ = flipBgImage.gameObject.GetComponent<Animator>();
						anim_.cullingMode = AnimatorCullingMode.AlwaysAnimate;
						anim_.updateMode = AnimatorUpdateMode.Normal;
						flipBgImage.AlwaysPlay = true;
						if(!SCUtilities.IsDeviceIPad())
						{
							// The flipping background is drawn at half scale when IsDeviceIPad is
							// false.
							collectedMysteryBlockBg.SetScaleValue(CGeometry.CPointMake(0.5f,0.5f));
						}
					}
					if(specialBckBkg != null)
					{
						specialIndicator.SetColor(SCDefaults.SC_DAILY_CALENDAR_SPECIAL_ACTIVE);
						dayBlockInvisiblebtn.renderElement.SetColor(SCDefaults.SC_DAILY_CALENDAR_SPECIAL_ACTIVE);
						day.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_SPECIAL_ACTIVE_TXT);
					}
					else
					{
						specialIndicator.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE);
						dayBlockInvisiblebtn.renderElement.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE);
						day.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE_TXT);
					}
				}
				break;
				case (int)SCDailyCalendarEventManager.GoalStatus.Locked:
				case (int)SCDailyCalendarEventManager.GoalStatus.MissedGoal:
				{
					// Locked and missed days keep their tap button active so
					// HandleDayElementTapped can show the locked-day text, and they show the
					// frozen lock animation.
					if(isRewardDay)
					{
						specialIndicatorCover.SetGrayScale(true);
					}
					dayBlockInvisiblebtn.SetIsActive(true);
					animContainer.SetIsVisible(true);
					if(specialBckBkg != null)
					{
						specialIndicator.SetColor(SCDefaults.SC_DAILY_CALENDAR_SPECIAL_LOCKED);
						dayBlockInvisiblebtn.renderElement.SetColor(SCDefaults.SC_DAILY_CALENDAR_SPECIAL_LOCKED);
						day.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_SPECIAL_LOCKED_TXT);
					}
					else
					{
						specialIndicator.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_LOCKED);
						dayBlockInvisiblebtn.renderElement.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_LOCKED);
						day.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_LOCKED_TXT);
					}
				}
				break;
				case (int)SCDailyCalendarEventManager.GoalStatus.AlreadyCompleted:
				{
					gradientPanel.SetIsVisible(true);
					
					specialIndicator.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_DISABLE);
					dayBlockInvisiblebtn.renderElement.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_DISABLE);
					day.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_DISABLE_TXT);
				}
				break;
				case (int)SCDailyCalendarEventManager.GoalStatus.AlreadyCompletedForReward: 
				case (int)SCDailyCalendarEventManager.GoalStatus.AlreadyCompletedForRewardRedeemed: 
					{
					// Reward days skip the tick on completed-for-reward days; their reward cover
					// already marks them.
					if(!isRewardDay)
					{
						tickImg.SetIsVisible(true);
					}
					specialIndicator.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_DISABLE);
					dayBlockInvisiblebtn.renderElement.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_DISABLE);
					day.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_DISABLE_TXT);
					}
					break;
				default:
				break;
				}
				
				// The row was given the block through AddChild before this Release.
				dayBlock.Release();
			}
			return rewardBlockRow;
		}
		
		private string GetProfileURLPathForId(string inId)
		{
			return SCFriendInfoManager.Instance.GetProfileURLPathForId(inId);
		}
		
		private Texture2D GetProfileImageRef(string inId)
		{
			return SCFriendInfoManager.Instance.GetProfileImageRef(inId);
		}
		
		/// <summary>
		/// Linear search over mFbFriendsProgress by value. When several entries share a day, the
		/// first one in dictionary enumeration order is returned.
		/// </summary>
		private string GetCalendarEventStartDate(int day)
		{
			string startDate = string.Empty;
			
			foreach(KeyValuePair<string, int> fbFriend in mFbFriendsProgress)
			{
				if(fbFriend.Value == day)
				{
					startDate = fbFriend.Key;
					break;
				}
			}
			
			return startDate;
		}
		
		//*********LIST ELEMENT DELEGATE*******//
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			CPoint order = CGeometry.CPointZero;
			int numberOfDaysOfEvent = SCDailyCalendarEventConfigManager.Instance.GetNumberOfDaysOfEvent(mEventId);
			float noOfRows = (float) System.Math.Ceiling((double)numberOfDaysOfEvent/ (double) NUMBER_OF_ITEMS_IN_EACH_ROW);
			order = CGeometry.CPointMake(noOfRows, 1.0f);
			return order;
		}
		/// <summary>
		/// Each call builds a fresh row object. Row contents depend on the shared dayNum counter,
		/// not on inX.
		/// </summary>
		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			CRenderElement container = null;
			
			container = FillRowWithItem(inX, inY);
			
			return container;
		}
		/// <summary>
		/// Each list item is a whole row, so the row schema's size is used, not a single block's
		/// size.
		/// </summary>
		public CSize ListElementItemSize(CListElement inListElement)
		{
			CSize itemSize = CGeometry.CSizeZero;
			
			itemSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/daily_calendar_date_block_row");
			return itemSize;
		}
		
		/// <summary>
		/// Shows "locked" text for a day, formatted with the day number, and fades it from 0.1 to
		/// full alpha over 0.5 s. The flag blocks new text until the fade-in ends.
		/// ShowFlyingTextForLockedItemEnded then schedules hiding after 2 s.
		/// </summary>
		public void ShowFlyingTextForLockedItem(object target, int day)
		{
			CControlElement control = (CControlElement) target;
			
			if(control != null && mCanShowFlyingText)
			{
				CRect rect = control.renderElement.GetTouchRect();
				
				CTextImageElement flyingText =  renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCKED_DAY, true);
				flyingText.renderElement.SetIsVisible(true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(flyingText, "dl_cal_locked_text");
				string origStr = CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_LOCKED_TEXT");
				string lockedTxt = CUtilities.CStringWithFormat(origStr, day);
				flyingText.SetText(lockedTxt);
				
				flyingText.renderElement.SetAlpha(0.1f);
				CFadeAnimation fade_in = new CFadeAnimation().Init(0.5f, 1.0f);
				flyingText.renderElement.AddAnimation(fade_in);
				fade_in.SetAnimationDidEndSelector(ShowFlyingTextForLockedItemEnded);
				mCanShowFlyingText = false;
				
				fade_in.Release();
			}
		}
		
		/// <summary>
		/// End callback for a day's one-time unlock animation. It reloads the list so the day is
		/// rebuilt in its already-shown state.
		/// </summary>
		public void UnlockAnimationDidEnd(object inObj)
		{
			CListElement calendarGoalListElem = renderElement.ChildWithTag<CListElement>((int)SCDailyCalendarSceneTags.LIST_ELEMENT, true);
			calendarGoalListElem.ReloadData();
		}
		
		/// <summary>
		/// Schedules the hide on the animated element and re-enables the flying text at once, so a
		/// new tap can show text again during the 2 s wait.
		/// </summary>
		public void ShowFlyingTextForLockedItemEnded(CAnimation inAnimation)
		{
			CAnimation anim = inAnimation;
			CRenderElement element = anim.GetAnimationReceiver();
			CRenderElement container = element;
			if(container != null)
			{
				container.PerformSelectorAfterDelay(()=>{ RemoveFlyingTextForLockedItem(); }, 2.0f);
				mCanShowFlyingText = true;
			}
		}
		
		public void RemoveFlyingTextForLockedItem()
		{
			CRenderElement flyingText =  renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCKED_DAY);
			flyingText.SetIsVisible(false);
		}
		
		/// <summary>
		/// Reuses the locked-day text element to show the reward day at which this key unlocks. It
		/// needs the reward day list to have an entry at index. The text stays at full alpha for 1
		/// s, then ShowLockedKeyUnlocksAtLevelEnded fades it out over 0.9 s, and
		/// LockedKeyFadeAnimationEnded hides it.
		/// </summary>
		public void ShowLockedKeyUnlocksAtLevel(int index)
		{
			List<int> rewardDayList = SCDailyCalendarEventConfigManager.Instance.GetRewardDayList(mEventId);
			CTextImageElement keyUnlocksAtTxt =  renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCKED_DAY, true);
			keyUnlocksAtTxt.renderElement.SetAlpha(1.0f);
			keyUnlocksAtTxt.renderElement.SetIsVisible(true);
			
			SCTextConfigManager.Instance().ApplyConfigToTextElement(keyUnlocksAtTxt, "dl_cal_key_lock_txt");
			string origStr = CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_KEY_LOCK_TXT");
			string lockedTxt = CUtilities.CStringWithFormat(origStr, rewardDayList[index]);
			keyUnlocksAtTxt.SetText(lockedTxt);
			
			renderElement.PerformSelectorAfterDelay(()=>{ ShowLockedKeyUnlocksAtLevelEnded(); }, 1.0f);
		}
		
		public void ShowLockedKeyUnlocksAtLevelEnded()
		{
			CRenderElement keyUnlocksAt = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_LOCKED_DAY);
			if(keyUnlocksAt)
			{
				CFadeAnimation fade_out = new CFadeAnimation().Init(0.9f, 0.0f);
				keyUnlocksAt.AddAnimation(fade_out);
				fade_out.SetAnimationDidEndSelector(LockedKeyFadeAnimationEnded);
				fade_out.Release();
			}
		}
		
		public void LockedKeyFadeAnimationEnded(CAnimation inAnimation)
		{
			CAnimation anim = inAnimation;
			CRenderElement element = anim.GetAnimationReceiver();
			element.SetIsVisible(false);
		}
		
		/// <summary>
		/// Compares the key's hat price with the player's hats of the event's hat type. If there
		/// are enough, it stores the index and shows an OK/Cancel alert with id 168;
		/// PurchasedKeyWithChefHat relies on that stored index. If there are too few, it opens the
		/// chef hat in-app scene and closes this dialog.
		/// </summary>
		public void SpendCurrency(int inIndex)
		{
			int chefHatTypeUsed = SCDailyCalendarEventConfigManager.Instance.GetCalendarEventChefHatType(mEventId);
			int chefHatsToSpend = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardChefHatToSpend(inIndex);
			int availableHats = SCUserDetailsManager.Instance.GetChefHats(chefHatTypeUsed);
			if(chefHatsToSpend <= availableHats)
			{
				mChefHatKeyPurchaseIndex = inIndex;
				string hat_desc = CLocalizationManager.Instance().GetLocalizedStringForKey("DLY_CAL_HAT_DESC");
				string hat_desc_args = CUtilities.CStringWithFormat(hat_desc, chefHatsToSpend );
				SCUtilities.ShowAlertDialogForStringOKCancel("DLY_CAL_HAT_HEAD", hat_desc_args, 168, "OK", "CANCEL");
			}
			else
			{
				SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				uiScene.ShowInAppScene(SCCurrencyType.eSCCurrencyChefHats);
				dialogScene.CloseDialog();
			}
		}
		
		/// <summary>
		/// Flies a copy of the key's reward graphic to its lock. The copy is placed at the key's UI
		/// rect with z order 120, and a sequence scales it three times and then moves it along a
		/// bezier path. The sequence carries the lock so PlayUnlockAnimation can start it, and the
		/// original key graphic is hidden at once. Nothing is animated when the index has no lock
		/// tag or no key graphic.
		/// </summary>
		public void MoveKeyToLockAnimation(int inIndex)
		{
			int tag = GetLockForIndex(inIndex);
			CRenderElement keyContainer = renderElement.ChildWithTag(GetKeyViewTag(inIndex));
			CRenderElement keyGfx = null;
			
			if(keyContainer)
			{
				keyGfx = keyContainer.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_REWARD_GRAPHIC);
			}
			
			if(tag != 0 && keyGfx != null)
			{
				CRenderElement mysteryBox = renderElement.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_MYSTERY_BOX_IMG_TAG);
				
				CRenderElement specElement = new GameObject().AddComponent<CRenderElement>();
				specElement.SetZOrder(120.0f);
				specElement.SetGraphics(keyGfx.GetGraphics());
				specElement.SetFrame(SCUserInterfaceManager.Instance().GetUIRect(keyGfx.GetTouchRect()), false);
				specElement.UpdateSortingOrder(2, true);
				renderElement.AddChild(specElement, false);
				specElement.Release();
				
				CRenderElement curLock = mysteryBox.ChildWithTag(tag);
				
				CRect endRect = SCUserInterfaceManager.Instance().GetUIRect(curLock.GetTouchRect());
				CRect startRect = SCUserInterfaceManager.Instance().GetUIRect(keyGfx.GetTouchRect());
					
				// The end point is the lock's horizontal centre minus half the key's width, at the
				// lock's origin y. For example, a lock at x 200 and 40 wide, with a key 60 wide,
				// gives x = 200 + 20 - 30 = 190.
				CPoint ctrl_pt_1 = CGeometry.CPointMake(endRect.origin.x + endRect.size.width/2.0f - startRect.size.width/2.0f, endRect.origin.y);	
				CPoint ctrl_pt_2 = CGeometry.CPointMake(startRect.origin.x, startRect.origin.y);
				
				// Speed is path length over the UI scene's collect duration. For example, 300
				// units over 0.6 s gives 500.
				float speed = (CGeometry.CDistanceBetweenPoints(ctrl_pt_1, ctrl_pt_2)/SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetCollectAnimDuration());
				
				CBezierCurveMoveAnimation lineMove = new CBezierCurveMoveAnimation();
				lineMove.Init(speed, ctrl_pt_1);
				CEaseBase easing = new CEaseQuadIn();
				lineMove.SetEase(easing);
				
				CScaleAnimation scale_anim_1 = new CScaleAnimation().Init(0.22f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(1.33f, 1.33f));
				scale_anim_1.SetEase(new CEaseCubicIn());
				
				CScaleAnimation scale_anim_2 = new CScaleAnimation().Init(0.23f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(0.7518797f, 0.7518797f));
				scale_anim_2.SetEase(new CEaseQuadOut());
				CScaleAnimation scale_anim_3 = new CScaleAnimation().Init(0.23f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(0.5f, 0.5f));
				scale_anim_3.SetEase(new CEaseQuadOut());
				CFadeAnimation fade_out = new CFadeAnimation().Init(0.23f, 0.1f);
				fade_out.SetEase(new CEaseQuadOut());
				
				CAnimationSequence animSequence = new CAnimationSequence();
				// Scales run first (0.22 s, then 0.23 s twice), then the bezier move; the end
				// selector fires after all four.
				animSequence.Init(new List<CAnimation>{scale_anim_1, scale_anim_2, scale_anim_3, lineMove});
				animSequence.SetInfo(curLock);
				animSequence.SetAnimationDidEndSelector(PlayUnlockAnimation);
				specElement.AddAnimation(animSequence);
				animSequence.Release();
				
				scale_anim_1.Release();
				scale_anim_2.Release();
				scale_anim_3.Release();
				fade_out.Release();
				lineMove.Release();
			}
			if(keyGfx!=null)
			{
				keyGfx.SetIsVisible(false);
			}
		}
		
		/// <summary>
		/// End selector of the key flight. It removes the flying copy and plays the lock's
		/// "&lt;controller name&gt;_stop" Animator state from its start.
		/// </summary>
		public void PlayUnlockAnimation(CAnimation inAnimation)
		{
			CRenderElement curLock = inAnimation.GetInfo();
			CRenderElement keyImage = inAnimation.GetAnimationReceiver();
			if(keyImage != null)
			{
				keyImage.RemoveFromParent();
			}
			GameObject animGameObject = curLock.m_Container.gameObject;
			Animator currentAnimator = animGameObject.GetComponent<Animator>();
			if(currentAnimator != null)
			{
				CRenderElement currentElement = animGameObject.GetComponent<CRenderElement>();
				currentAnimator.enabled = true;
				currentAnimator.speed = 1.0f;
				
				int key = Animator.StringToHash(currentElement.BaseController.name + "_" + "stop");
				currentAnimator.Play(key, 0); 
			}
		}
		
		/// <summary>
		/// Lock open animation end callback. Once every decor or mystery reward is unlocked, it
		/// shows the event completed dialog and closes this one; otherwise it refreshes the key
		/// buttons.
		/// </summary>
		public void DailyCalendarLockOpenAnimEnded(object inObj)
		{
			if(SCDailyCalendarEventManager.Instance.CheckAllDecorOrMystryRewardUnlocked())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyCalendarEventCompletedDialog();
				dialogScene.CloseDialog();
			}
			else
			{
				UpdateKeyButtons();
			}
		}

		
		public void UnlockAnimationEnded(CAnimation inAnimation)
		{
			// if all levels are unlocked, show daily event end dialog
			if(SCDailyCalendarEventManager.Instance.CheckAllDecorOrMystryRewardUnlocked())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyCalendarEventCompletedDialog();
				dialogScene.CloseDialog();
			}
			else
			{
				UpdateKeyButtons();
			}		
		}
		
		/// <summary>
		/// Removes every animation from the reward graphic of the key at index 0, including the
		/// tutorial bounce attached in UpdateKeyButtons.
		/// </summary>
		public void DisableKeyHighlight()
		{
			CRenderElement keyButton = renderElement.ChildWithTag(GetKeyViewTag(0));
			if(keyButton != null)
			{
				CRenderElement graphic = keyButton.ChildWithTag((int)SCDailyCalendarSceneTags.CALENDAR_SCENE_REWARD_GRAPHIC); 
				if(graphic != null)
				{
					graphic.RemoveAllAnimations();
				}
			}
		}
		
		/// <summary>
		/// Completes the purchase for the index saved by SpendCurrency. It spends the hats, sends
		/// the sink and collection events, adds one collected block and marks the reward redeemed.
		/// It then reloads the list and flies the key to its lock before clearing the index,
		/// because MoveKeyToLockAnimation reads it. The user state is saved last.
		/// </summary>
		public void PurchasedKeyWithChefHat()
		{
			// spend chef hat
			int chefHatType = SCDailyCalendarEventConfigManager.Instance.GetCalendarEventChefHatType(mEventId);
			int chefHatsToSpend = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardChefHatToSpend(mChefHatKeyPurchaseIndex); 
			SCUserDetailsManager.Instance.SpendChefHats(chefHatType, chefHatsToSpend);
			
			SCEventManager.Instance.SendChefHatSinkEvent((int)SCChefHatTransactionInfo.CSCChefHatTransactionInfo_BuyingCharityKey, chefHatsToSpend, chefHatType, 0, string.Empty);
			SCEventManager.Instance.SendDailyCalendarDecorOrKeyCollectedEvent(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());
			
			SCDailyCalendarEventManager.Instance.AddToDailyCalendarBlockCollectedCount(1);
			SCDailyCalendarEventManager.Instance.UpdateDailyCalendarDecorOrMystryRewardState(mChefHatKeyPurchaseIndex, (int)SCDailyCalendarEventManager.RewardState.RedeemedOrDecorAdded);
			
			RefreshDailyCalendarScene();
			MoveKeyToLockAnimation(mChefHatKeyPurchaseIndex);
			mChefHatKeyPurchaseIndex = -1;
			
			SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
		}
	}
}
