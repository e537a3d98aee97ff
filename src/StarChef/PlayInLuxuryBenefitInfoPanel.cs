/*
 * Shows a sliding benefit badge for the luxury subscription inside a host dialog, with an info
 * panel that explains the benefit and sits in one of three positions. Initialize stores the
 * direction, benefit type and host scene id. It then resets the holder, binds the private panel
 * fields to the top, left or right tag set, swaps the button for scenes 50005 and 50003, clears
 * old listeners, wires new ones and starts the slide-in tween. With an active subscription the
 * button works as press-and-hold over the active panel. Otherwise a click opens the inactive
 * panel, whose activate button closes the host scene, logs an event and opens the in-app scene.
 * StartSlideOutAnimForPilButton tweens the holder away and destroys it, and OnDestroy cancels any
 * tween still running on it.
 */
using UnityEngine;
using StarChef;
using Neuron;
using UnityEngine.UI;
using Singular;
using UnityEngine.EventSystems;

namespace StarChef
{
	public class PlayInLuxuryBenefitInfoPanel : DialogScene 
	{
		/// <summary>
		/// Holds the slide-in target read at the start of StartSlideInAnimForPilButton.
		/// StartSlideOutAnimForPilButton overwrites it with the off-screen target, so it means the
		/// resting position only between those two calls.
		/// </summary>
		private Vector3 originalPilButtonPosition;

		/// <summary>
		/// Root of the badge: it is reset, tweened, hidden and finally destroyed by the methods
		/// below, and it is the only object whose tweens OnDestroy cancels.
		/// </summary>
		public GameObject mPIlInfoButtonHolder;
		/// <summary>
		/// One tag set per panel direction. AssignGameObjectsBasedOnPanelDirection copies the six
		/// members of the chosen set into the private fields below and activates the matching
		/// holder.
		/// </summary>
		public PILBenefitInfoPanelTags mTopPanel;
		public PILBenefitInfoPanelTags mSidePanel;
		public PILBenefitInfoPanelTags mRightSideDirection;
		public Button mPilDefaultButton;
		public Button mPILExtraSlotButton;
		public Image mPilDefaultIconImage;
		public Image mPilExtraSlotIconImage;
		public Image mPilBenefitIcon;
		public Text mPilBenefitPercentText;
		public Text mPilOneWordBenefitText;
		/// <summary>
		/// Two full-screen click catchers. AssignGameObjectsBasedOnPanelDirection picks
		/// mHiddenBgForIAPScene when the display scene is 28000 and mHiddenBg otherwise.
		/// </summary>
		public Button mHiddenBg;
		public Button mHiddenBgForIAPScene;
		public GameObject mStarGlow;
		public GameObject mTopPanelHolder;
		public GameObject mSidePanelHolder;
		public GameObject mRightSidePanelHolder;

		/// <summary>
		/// Set only by Initialize and read by every later call, so the handlers and the slide
		/// methods depend on Initialize having run first.
		/// </summary>
		private PlayInLuxuryBenifitType mPilBenefitType;
		private int mDisplayScene;
		private PILBenefitInfoPanelPosition mPanelDirection;
		/// <summary>
		/// Bound from the chosen tag set. They stay null until
		/// AssignGameObjectsBasedOnPanelDirection runs, and they keep their earlier values if the
		/// direction matches none of its three cases.
		/// </summary>
		private GameObject mPilActiveInfoPanel;
		private Text mPilActiveBenefitDesc;
		private GameObject mPilInactiveInfoPanel;
		private Text mPilInactiveBenefitDesc;
		private Button mPilActivateButton;
		private Text mPilActivateBtnText;
		/// <summary>
		/// The button that receives the listeners. It is mPilDefaultButton by default and is
		/// replaced by mPILExtraSlotButton for scenes 50005 and 50003 when there is no active
		/// subscription.
		/// </summary>
		private Button mPilButton;
		private Button mHiddenBackGround;

		/// <summary>
		/// The order of calls matters. The reset sets the holder's local position to zero before
		/// the slide-in reads it as its target. The direction binding must set mPilButton and
		/// mHiddenBackGround before the academy/workshop setup may replace mPilButton. Listeners
		/// are cleared before new ones are added, so reusing the panel does not stack handlers.
		/// </summary>
		public void Initialize(PILBenefitInfoPanelPosition panelDirection, PlayInLuxuryBenifitType benefitType, int displayScene = (int)UserInterfaceSceneTags.eTerrainConstructSceneTag)
		{
			mPanelDirection = panelDirection;
			mPilBenefitType = benefitType;
			mDisplayScene = displayScene;

			ResetTransformValues();

			AssignGameObjectsBasedOnPanelDirection();
			SetUpSceneForAcademyOrWorkshopUI();

			// Runs after mPilButton is final, so listeners and the EventTrigger are cleared on the
			// same button that AddButtonListenersToPilButton wires next.
			RemoveAllPilButtonListeners();

			AddButtonListenersToPilButton();

			StartSlideInAnimForPilButton();
		}

		public override void OnDestroy()
		{
			//Cancel all tweens on Destroy
			if(mPIlInfoButtonHolder != null)
			{
				// Cancels any slide tween on the holder. The null check covers a holder the
				// slide-out has already destroyed.
				LeanTween.cancel(mPIlInfoButtonHolder);
			}

			base.OnDestroy ();
		}

		/// <summary>
		/// Picks the hidden background by scene id and the info panel set by direction. Only the
		/// chosen holder is activated; the other two are left as they are.
		/// </summary>
		public void AssignGameObjectsBasedOnPanelDirection()
		{
			mPilButton = mPilDefaultButton;

			if(mDisplayScene == 28000)
			{
				mHiddenBackGround = mHiddenBgForIAPScene;
			}
			else
			{
				mHiddenBackGround = mHiddenBg;
			}

			switch(mPanelDirection)
			{
			case PILBenefitInfoPanelPosition.eTopPosition:
				mTopPanelHolder.SetActive(true);
				mPilActiveInfoPanel = mTopPanel.m_PilActiveInfoPanel;
				mPilActiveBenefitDesc = mTopPanel.m_PilActiveBenefitDesc;
				mPilInactiveInfoPanel = mTopPanel.m_PilInactiveInfoPanel;
				mPilInactiveBenefitDesc = mTopPanel.m_PilInactiveBenefitDesc;
				mPilActivateButton = mTopPanel.m_PilActivateButton;
				mPilActivateBtnText = mTopPanel.m_PilActivateBtnText;
				break;
				
			case PILBenefitInfoPanelPosition.eLeftPosition:
				mSidePanelHolder.SetActive(true);
				mPilActiveInfoPanel = mSidePanel.m_PilActiveInfoPanel;
				mPilActiveBenefitDesc = mSidePanel.m_PilActiveBenefitDesc;
				mPilInactiveInfoPanel = mSidePanel.m_PilInactiveInfoPanel;
				mPilInactiveBenefitDesc = mSidePanel.m_PilInactiveBenefitDesc;
				mPilActivateButton = mSidePanel.m_PilActivateButton;
				mPilActivateBtnText = mSidePanel.m_PilActivateBtnText;
				break;
				
			case PILBenefitInfoPanelPosition.eRightPosition:
				mRightSidePanelHolder.SetActive(true);
				mPilActiveInfoPanel = mRightSideDirection.m_PilActiveInfoPanel;
				mPilActiveBenefitDesc = mRightSideDirection.m_PilActiveBenefitDesc;
				mPilInactiveInfoPanel = mRightSideDirection.m_PilInactiveInfoPanel;
				mPilInactiveBenefitDesc = mRightSideDirection.m_PilInactiveBenefitDesc;
				mPilActivateButton = mRightSideDirection.m_PilActivateButton;
				mPilActivateBtnText = mRightSideDirection.m_PilActivateBtnText;
				break;

			}
		}
		
		/// <summary>
		/// Zero position and unit scale give the slide-in a known resting point. Because the
		/// position becomes zero, originalPilButtonPosition is read as (0,0,0) afterwards.
		/// </summary>
		public void ResetTransformValues()
		{
			mPIlInfoButtonHolder.transform.localPosition = Vector3.zero;
			mPIlInfoButtonHolder.transform.localScale 	 = Vector3.one;
		}
		
		/// <summary>
		/// Needs mPilButton, mPilActivateButton and mHiddenBackGround already bound, so it must
		/// follow AssignGameObjectsBasedOnPanelDirection.
		/// </summary>
		public void RemoveAllPilButtonListeners()
		{
			mPilButton.onClick.RemoveAllListeners ();
			mPilActivateButton.onClick.RemoveAllListeners ();
			mHiddenBackGround.onClick.RemoveAllListeners ();

			//We have to do this because anim listeners are dynamically added to this button.
			Destroy(mPilButton.gameObject.GetComponent<EventTrigger>());
		}
		
		/// <summary>
		/// Moves the holder off its resting x by twice its width, then tweens x back over 0.75 s
		/// after a 0.5 s delay with a cubic ease-out. Example: a resting x of 0 and a width of 80
		/// start the badge at 160, or at -160 for scene 28000. Scenes 50005 and 50003 get no
		/// offset, so the tween does not move the holder and only the start callback has an effect.
		/// </summary>
		public void StartSlideInAnimForPilButton()
		{
			originalPilButtonPosition		   = mPIlInfoButtonHolder.GetComponent<RectTransform>().localPosition;

			//Slide out of the way initially
			if(mDisplayScene == 28000)
			{
				mPIlInfoButtonHolder.GetComponent<RectTransform>().localPosition = new Vector3((originalPilButtonPosition.x - (mPIlInfoButtonHolder.GetComponent<RectTransform>().sizeDelta.x * 2.0f)) , originalPilButtonPosition.y, originalPilButtonPosition.z);
			}
			else if (mDisplayScene != 50005 && mDisplayScene != 50003)
			{
				mPIlInfoButtonHolder.GetComponent<RectTransform>().localPosition = new Vector3((originalPilButtonPosition.x + (mPIlInfoButtonHolder.GetComponent<RectTransform>().sizeDelta.x * 2.0f)) , originalPilButtonPosition.y, originalPilButtonPosition.z);
			}
			
			LeanTween.moveLocalX(mPIlInfoButtonHolder.gameObject, originalPilButtonPosition.x,  0.75f)
				.setEase(LeanTweenType.easeOutCubic)
				.setDelay(0.5f)
				.setOnStart(()=>
				            {
					// The holder is shown and its content filled only when the tween starts. The
					// subscription state is therefore checked again here, half a second after the
					// listeners were chosen from it.
					mPIlInfoButtonHolder.gameObject.SetActive(true);

					// Active subscribers see the localized ACTIVE label with the star glow
					// animation instead of a value.
					if(SCPlayInLuxuryManager.Instance().IsSubscriptionActive())
					{
						mPilBenefitPercentText.gameObject.SetActive(false);
						mPilOneWordBenefitText.gameObject.SetActive(true);
						mPilOneWordBenefitText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ACTIVE_CAP"));
						mStarGlow.SetActive(true);
						AnimationManager.Instance().LoadAnimationForElement(mStarGlow, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true);
					}
					else
					{
						// Without a subscription the badge shows the benefit's value or one-word
						// label, plus its icon.
						mPilOneWordBenefitText.gameObject.SetActive(false);
						SetPILBenefitShortDescDetails();
						FillPilBenefitImage();
						mStarGlow.SetActive(false);
					}

				} );
		}
		
		/// <summary>
		/// Pushes the holder further away by its width times 3.0 on iPad or 1.5 elsewhere, to the
		/// right, or to the left for scene 28000. It then destroys the holder when the 0.75 s tween
		/// completes. Example: x of 0, width of 80, not an iPad: the target is 120, or -120 for
		/// scene 28000.
		/// </summary>
		public void StartSlideOutAnimForPilButton()
		{
			Vector3 tempPosition				= mPIlInfoButtonHolder.GetComponent<RectTransform>().localPosition;

			float mMagnifyValue = 3.0f;
			if(!SCUtilities.IsDeviceIPad())
			{
				mMagnifyValue = 1.5f;
			}

			originalPilButtonPosition		   = new Vector3((tempPosition.x + (mPIlInfoButtonHolder.GetComponent<RectTransform>().sizeDelta.x * mMagnifyValue)) , tempPosition.y, tempPosition.z);
			//iap scene so make it slide out to the left
			if(mDisplayScene == 28000)
			{
				originalPilButtonPosition		   = new Vector3((tempPosition.x - (mPIlInfoButtonHolder.GetComponent<RectTransform>().sizeDelta.x * mMagnifyValue)) , tempPosition.y, tempPosition.z);
			}

			LeanTween.moveLocalX(mPIlInfoButtonHolder.gameObject, originalPilButtonPosition.x,  0.75f)
				.setEase(LeanTweenType.easeOutCubic)
				.setOnComplete(()=>
				               {
					// After this the holder is gone, so a later Initialize or HidePilInfoPanel
					// would reach a destroyed object.
					Destroy(mPIlInfoButtonHolder);
				});

		}
		
		/// <summary>
		/// Chooses the interaction once, from the subscription state when Initialize runs. Active:
		/// an EventTrigger added to the button shows the active panel on pointer down and hides it
		/// on pointer up, while the onClick, background and activate listeners stay empty.
		/// Inactive: a click opens the inactive panel, a background click closes it, and the
		/// activate button starts the in-app flow. RemoveAllPilButtonListeners destroys the added
		/// EventTrigger on the next Initialize.
		/// </summary>
		public void AddButtonListenersToPilButton()
		{
			if(SCPlayInLuxuryManager.Instance().IsSubscriptionActive())
			{
				EventTrigger trigger 				= mPilButton.gameObject.AddComponent<EventTrigger>();
				EventTrigger.Entry entryPointerDown = new EventTrigger.Entry();
				entryPointerDown.eventID 			= EventTriggerType.PointerDown;
				entryPointerDown.callback.AddListener((data)=>
				                              		  {
					OnPointerDownForPilButton();
				});
				trigger.triggers.Add(entryPointerDown);

				EventTrigger.Entry entryPointerUp   = new EventTrigger.Entry();
				entryPointerUp.eventID 				= EventTriggerType.PointerUp;
				entryPointerUp.callback.AddListener((data)=>
				                              		{
					OnPointerUpForPilButton();
				});
				trigger.triggers.Add(entryPointerUp);	
			}
			else
			{
				mPilButton.onClick.AddListener(ShowPilInfoPanelForInactiveState);
				mHiddenBackGround.onClick.AddListener (HidePilInactiveInfoPanel);
				mPilActivateButton.onClick.AddListener (()=>{OnClickPilActivateButton();});
			}
		}

		/// <summary>
		/// Fills the description on every pointer down, so values such as the used free-service
		/// count are current at that moment.
		/// </summary>
		private void OnPointerDownForPilButton()
		{
			mPilActiveInfoPanel.SetActive(true);
			SetPILBenefitDescAfterActivation ();
		}
		
		private void OnPointerUpForPilButton()
		{
			mPilActiveInfoPanel.SetActive(false);
		}
		
		/// <summary>
		/// Closes the host scene before opening the in-app scene. Scene 5202 is closed through its
		/// SCOrderViewScene's CloseOrderView rather than CloseDialogScene. The analytics event is
		/// sent before the in-app scene is shown.
		/// </summary>
		public void OnClickPilActivateButton()
		{
			HidePilInactiveInfoPanel ();

			if(mDisplayScene == 5202)
			{
				SCOrderViewScene orderView = SceneHandler.Instance().GetDialogScene<SCOrderViewScene>(mDisplayScene);
				orderView.CloseOrderView();
			}
			else
			{
				SceneHandler.Instance().CloseDialogScene(mDisplayScene);
			}

			//SUL event to track pil benefit activated from scenes
			SendPILActivateButtonClickEvents();
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().mInterfaceScene.ShowPlayInLuxuryInAppScene();
		}

		/// <summary>
		/// Makes the popup modal: the background catcher turns on and the badge button is disabled
		/// until HidePilInactiveInfoPanel undoes both.
		/// </summary>
		private void ShowPilInfoPanelForInactiveState()
		{
			mPilActiveInfoPanel.SetActive (false);
			mHiddenBackGround.gameObject.SetActive (true);
			mPilButton.interactable = false;

			mPilInactiveInfoPanel.SetActive (true);
			mPilActivateBtnText.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey("ACTIVATE"));

			// The help-request text has two placeholders: this benefit's value, and the free
			// cooking-skip value formatted as a time string. All other types use the manager's
			// plain description.
			if(mPilBenefitType == PlayInLuxuryBenifitType.eExtraDailyHelpRequests)
			{
				string tTimeString = SCUtilities.GetStringForTime(SCPlayInLuxuryManager.Instance().GetBenifitValueForBenifitType(PlayInLuxuryBenifitType.eFreeSkipOnCookingTime));
				string tHelpReqString = CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_BNFT_HELP_COOK");

				mPilInactiveBenefitDesc.SetText(Neuron.CUtilities.CStringWithFormat(tHelpReqString, new object[]{SCPlayInLuxuryManager.Instance().GetBenifitValueForBenifitType(mPilBenefitType), tTimeString}));
			}
			else
			{
				mPilInactiveBenefitDesc.SetText(SCPlayInLuxuryManager.Instance().GetDescForBenifitType(mPilBenefitType));
			}
		}
		
		/// <summary>
		/// Mirrors ShowPilInfoPanelForInactiveState step for step, so changes to one need the
		/// matching change in the other.
		/// </summary>
		private void HidePilInactiveInfoPanel()
		{
			mPilButton.interactable = true;
			mPilInactiveInfoPanel.SetActive (false);
			mHiddenBackGround.gameObject.SetActive (false);
		}
		
		/// <summary>
		/// Shows the percent text by default, then either swaps to a one-word label or writes the
		/// value. Examples with a value of 20: plot or delivery types give "-20%", goodie limit or
		/// XP give "+20%", and help requests give "+20" with no percent sign. Types not listed keep
		/// the percent text visible with whatever it held before.
		/// </summary>
		private void SetPILBenefitShortDescDetails()
		{
			mPilBenefitPercentText.gameObject.SetActive (true);

			switch(mPilBenefitType)
			{
			case PlayInLuxuryBenifitType.eFreeJoeServicesForDay:
				mPilBenefitPercentText.gameObject.SetActive(false);
				mPilOneWordBenefitText.gameObject.SetActive(true);
				mPilOneWordBenefitText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FREE_CAP"));
				break;

			case PlayInLuxuryBenifitType.eEnhancedDailyBonus:
				mPilBenefitPercentText.gameObject.SetActive(false);
				mPilOneWordBenefitText.gameObject.SetActive(true);
				mPilOneWordBenefitText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("EXTRA_CAP"));
				break;

			case PlayInLuxuryBenifitType.eFreeSkatingWaiters:
				mPilBenefitPercentText.gameObject.SetActive(false);
				mPilOneWordBenefitText.gameObject.SetActive(true);
				mPilOneWordBenefitText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("UNLIMITED_CAP"));
				break;

			case PlayInLuxuryBenifitType.eFasterPlotConstruction:
			case PlayInLuxuryBenifitType.eFasterBuildingPlotConstruction:
			case PlayInLuxuryBenifitType.eFasterApplianceDelivery:
				mPilBenefitPercentText.SetText("-" + SCPlayInLuxuryManager.Instance().GetBenifitValueForBenifitType(mPilBenefitType) + "%");
				break;

			case PlayInLuxuryBenifitType.eIncreasedMaxGoodieLimit:
			case PlayInLuxuryBenifitType.eXPBoostForOrders:
				mPilBenefitPercentText.SetText("+" + SCPlayInLuxuryManager.Instance().GetBenifitValueForBenifitType(mPilBenefitType) + "%");
				break;

			case PlayInLuxuryBenifitType.eExtraDailyHelpRequests:			
				mPilBenefitPercentText.SetText("+" + SCPlayInLuxuryManager.Instance().GetBenifitValueForBenifitType(mPilBenefitType));
				break;
			}
		}
		
		/// <summary>
		/// Each value-bearing key is formatted with the benefit value as its only argument. Skating
		/// waiters, workshop slot and academy slot use fixed text.
		/// </summary>
		private void SetPILBenefitDescAfterActivation()
		{
			mPilActiveBenefitDesc.gameObject.SetActive (true);
			int tPLIBenefitValue = SCPlayInLuxuryManager.Instance().GetBenifitValueForBenifitType(mPilBenefitType);

			switch(mPilBenefitType)
			{
			case PlayInLuxuryBenifitType.eFreeJoeServicesForDay:
				string tTempActiveDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_JOE_BENE_DESC");
				int tJoeFreeSrvcPilValue = SCPlayInLuxuryManager.Instance().GetBenifitValueForBenifitType(PlayInLuxuryBenifitType.eFreeJoeServicesForDay);
				int tJoeFreeSvcCount = SCUserDetailsManager.Instance.GetPILJoeFreeServiceCount();

				// Example: with a benefit value of 4 and 4 free services already used, the
				// max-limit text replaces the normal one. With 3 used, the normal text stays.
				if(tJoeFreeSvcCount >= tJoeFreeSrvcPilValue)
				{
					tTempActiveDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_JOE_MAX_LMT_BENE_DESC");
				}
				mPilActiveBenefitDesc.SetText (Neuron.CUtilities.CStringWithFormat(tTempActiveDesc, new object[]{tPLIBenefitValue}));
				break;
				
			case PlayInLuxuryBenifitType.eFasterPlotConstruction:
			case PlayInLuxuryBenifitType.eFasterBuildingPlotConstruction:
				tTempActiveDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_PLOT_BENE_DESC");
				mPilActiveBenefitDesc.SetText (Neuron.CUtilities.CStringWithFormat(tTempActiveDesc, new object[]{tPLIBenefitValue}));
				break;
				
			case PlayInLuxuryBenifitType.eFasterApplianceDelivery:
				tTempActiveDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_DELVRY_BENE_DESC");
				mPilActiveBenefitDesc.SetText (Neuron.CUtilities.CStringWithFormat(tTempActiveDesc, new object[]{tPLIBenefitValue}));
				break;
				
			case PlayInLuxuryBenifitType.eExtraDailyHelpRequests:
				tTempActiveDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_HELP_COOK_BENE_DESC");
				mPilActiveBenefitDesc.SetText (Neuron.CUtilities.CStringWithFormat(tTempActiveDesc, new object[]{tPLIBenefitValue}));
				break;
				
			case PlayInLuxuryBenifitType.eEnhancedDailyBonus:
				tTempActiveDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_DLY_BONUS_BENE_DESC");
				mPilActiveBenefitDesc.SetText (Neuron.CUtilities.CStringWithFormat(tTempActiveDesc, new object[]{tPLIBenefitValue}));
				break;
				
			case PlayInLuxuryBenifitType.eFreeSkatingWaiters:
				mPilActiveBenefitDesc.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_SKT_WTR_BENE_DESC"));
				break;
				
			case PlayInLuxuryBenifitType.eFreeWorkshopSlot:
				mPilActiveBenefitDesc.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_WORKSP_BENE_DESC"));
				break;

			case PlayInLuxuryBenifitType.eFreeAcademySlot:
				mPilActiveBenefitDesc.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_ACADY_BENE_DESC"));
				break;

			case PlayInLuxuryBenifitType.eXPBoostForOrders:
				tTempActiveDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_XP_BST_BENE_DESC");
				mPilActiveBenefitDesc.SetText (Neuron.CUtilities.CStringWithFormat(tTempActiveDesc, new object[]{tPLIBenefitValue}));
				break;

			case PlayInLuxuryBenifitType.eIncreasedMaxGoodieLimit:
				tTempActiveDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PIL_ACT_MAX_GOODIE_BENE_DESC");
				mPilActiveBenefitDesc.SetText (Neuron.CUtilities.CStringWithFormat(tTempActiveDesc, new object[]{tPLIBenefitValue}));
				break;
			}
		}

		/// <summary>
		/// Only the listed types change the icon, and the XP and help icons are also scaled to 1.4
		/// on x and y. Other types keep the sprite and scale already set.
		/// </summary>
		private void FillPilBenefitImage()
		{
			switch(mPilBenefitType)
			{
			case PlayInLuxuryBenifitType.eIncreasedMaxGoodieLimit:
				UIUtilities.FillImage (mPilBenefitIcon, "assets/images/ui_graphics/in_app_scene/goodies_icon_n.png", null, "gen_texture/", true);
				break;
				
			case PlayInLuxuryBenifitType.eFasterPlotConstruction:
			case PlayInLuxuryBenifitType.eFasterBuildingPlotConstruction:
			case PlayInLuxuryBenifitType.eFasterApplianceDelivery:
				UIUtilities.FillImage (mPilBenefitIcon, "assets/images/ui_graphics/charity_scene/charity_clock_01.png", null, "gen_texture/", true);
				break;
				
			case PlayInLuxuryBenifitType.eXPBoostForOrders:
				UIUtilities.FillImage (mPilBenefitIcon, "assets/images/ui_graphics/gameplay_scene/xp_icon.png", null, "gen_texture/", true);
				mPilBenefitIcon.transform.localScale = new Vector3(1.4f, 1.4f, 1.0f);
				break;
				
			case PlayInLuxuryBenifitType.eExtraDailyHelpRequests:
				UIUtilities.FillImage (mPilBenefitIcon, "assets/images/ui_graphics/gameplay_scene/help_icon.png", null, "gen_texture/", true);
				mPilBenefitIcon.transform.localScale = new Vector3(1.4f, 1.4f, 1.0f);
				break;
			}
		}
		
		/// <summary>
		/// Hides the badge unless SCUtilities reports an iPhone 4 device, in which case it stays
		/// visible.
		/// </summary>
		public void HidePilInfoPanel() 
		{
			if(!SCUtilities.IsDeviceIPhone4())
			{
				mPIlInfoButtonHolder.SetActive(false);
			}
		}

		/// <summary>
		/// Runs after AssignGameObjectsBasedOnPanelDirection so its button swap is not overwritten.
		/// For these same two scenes, the slide-in also skips its offset.
		/// </summary>
		private void SetUpSceneForAcademyOrWorkshopUI()
		{
			if(mDisplayScene == 50005 || mDisplayScene == 50003)
			{
				if(SCPlayInLuxuryManager.Instance().IsSubscriptionActive ())
				{
					mPilDefaultIconImage.gameObject.SetActive(true);
					mPilExtraSlotIconImage.gameObject.SetActive(false);
					mPilOneWordBenefitText.transform.GetComponent<Text>().gameObject.SetActive(true);
				}
				else
				{
					mPilButton = mPILExtraSlotButton;
					mPilDefaultIconImage.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Maps the host scene id to a feature label, keeping Academy_Slot for scenes that match no
		/// case. It sends the label with the player's level padded to three digits. Example: level
		/// 7 gives Level_007, and level 1234 gives Level_1234.
		/// </summary>
		public void SendPILActivateButtonClickEvents()
		{
			string mFeatureType = "Academy_Slot";
			
			switch (mDisplayScene)
			{
			case (int)UserInterfaceSceneTags.eAcademyUISCeneTag:
				mFeatureType = "Academy_Slot";		
				break;
				
			case (int)UserInterfaceSceneTags.eApplianceCookScene:
				mFeatureType = "CookingTime_Help_Requests";		
				break;
				
			case (int)UserInterfaceSceneTags.eDailyLoginBonusScene:
				mFeatureType = "DailyBonus_4X_Winnings";		
				break;
				
			case (int)UserInterfaceSceneTags.eOrderNowScene:
				mFeatureType = "4Free_JoeService";
				break;			
				
			case (int)UserInterfaceSceneTags.eInAppBigUIScene:
				mFeatureType = "Goodie_Limit";		
				break;

			case (int)UserInterfaceSceneTags.eStoreAppliancesScene:
				mFeatureType = "Appliances";
				break;
				
			case (int)UserInterfaceSceneTags.eStoreStaffsScene:
				mFeatureType = "Waiters_Speedy_Service";		
				break;
				
			case (int)UserInterfaceSceneTags.eTerrainConstructSceneTag:
				mFeatureType = "Plot_Expansion";		
				break;
				
			case (int)UserInterfaceSceneTags.eOrderView:
				mFeatureType = "OrderWheel";		
				break;
				
			case (int)UserInterfaceSceneTags.eWorkshopUISceneTag:
				mFeatureType = "Workshop_Slot";		
				break;
			}

			string displayCurrentLevelNumber = string.Format("{0:000}",(int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
			SingularSDK.Event(SCEventNames.PLAY_IN_LUXURY_ACTIVATE, mFeatureType, "Level_" + displayCurrentLevelNumber );
		}
	}
}
