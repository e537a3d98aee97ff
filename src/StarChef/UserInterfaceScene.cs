/*
 * Drives a set of Unity UI buttons that stand in for controls of an engine-drawn interface scene.
 * AssignBtnActionListeners connects each button to a handler. Most handlers find the Neuron
 * control with a matching tag and replay a touch end on it, so the engine scene's own logic runs.
 * Other handlers open dialog scenes through ShowDialogScene, which loads a dialog only when
 * SceneHandler has none open with that id. A stored chef entity id links two purchase callbacks,
 * so the store button stays disabled until the purchased chef arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Facebook.Unity;

namespace StarChef
{
	public partial class UserInterfaceScene : MonoBehaviour
	{
		/// <summary>
		/// AssignBtnActionListeners reads every reference declared from here through mPILStausBtn,
		/// so each must be assigned in the inspector before it runs, or it throws a
		/// NullReferenceException.
		/// </summary>
		public Button mCaterTruckButton, mSettingButton, mSocialButton, mBottomMenuStoreButton, mBottomMenuCloseButton, mMailToUsButton;
		public Button mNewsLetterButton, mHelpButton, mFBShareButton, mReferFriendButton, mVIPStatusButton;
		public Button mStoreAppliancesButton, mStoreFarmItemButton, mStoreTableSetButton, mStoreStaffsButton, mStoreDecorativesButton;
		/// <summary>
		/// These are GameObjects, not Buttons; AssignBtnActionListeners calls
		/// GetComponent&lt;Button&gt;() on each and uses the result, so each object needs a Button
		/// component.
		/// </summary>
		public GameObject mDailyCalendarControl, mSplEventGoalControl;
		public GameObject mDailyCalendarComingSoonCntrl;
		public Button mCommunityEventTruckButton;
		public GameObject mOfferPackControl;
		public GameObject mBoosterPackPanel;
		public Button mSCChefHatsButton;
		public Button mRedesignControlOk, mRedesignControlCancel, mRedesignControlFlip, mRedesignControlStore, mUpgradeCancelControlElement, mRedesignBtn, mRedesignDone;
		public ChefHatsPanel mChefHatsPanel;
		public GameObject mHintAlertControl;
		public Button mVIPIntroDlgBtn, mRemyCrossPromoBtn, mPILStausBtn;

		//The 0 Entity Id cannt be used elsewhere
		private uint mNewlyAddedChefEntityId = 0;

		public void ShowGDPRDialog()
		{
			// Both conditions must hold: the config must allow the dialog and the player must not
			// have accepted the privacy policy. The && short-circuits, so the acceptance check
			// runs only when the config allows the dialog.
			bool canShow = SCGameVariablesConfigManager.Instance().ShouldShowGDPRDialogToPlayer() &&
				!SCUserDetailsManager.Instance.HasPlayerAcceptedPrivaryPolicy();
			if(canShow)
			{
				GDPRDialog gdprDialogScene = (GDPRDialog) SceneHandler.Instance().GetDialogScene ((int)UserInterfaceSceneTags.eGDPRDialog);

				//Show the Dialog Scene only if it does not exist already
				if (gdprDialogScene == null)
				{
					// This dialog loads and shows at high priority, while ShowDialogScene uses
					// priority 0 for every other dialog here.
					gdprDialogScene = SCDialogManager.Instance.LoadDialogFor<GDPRDialog> ((int)UserInterfaceSceneTags.eGDPRDialog, (int)SCDialogManager.Priority.PRIORITY_HIGH);
					SCDialogManager.Instance.SetupAndShowDialog (gdprDialogScene, (int)SCDialogManager.Priority.PRIORITY_HIGH);
				}
			}
		}

		public void CheckForAnyIntroDialogs()
		{
			// Only activates the VIP intro button; the dialog itself opens later, when that button
			// is clicked.
			CheckAndShowVIPIntroDlgControl();

			// Each of these three opens its intro dialog unless a dialog with the same id is
			// already open, so calling this method again does not stack duplicates.
			ShowAcademyIntroDialog ();
			ShowWorkShopIntroDialog ();
			ShowPlayInLuxuryIntroDialog ();
			
			//Show Apple Music Intro dialogs if either apple music or dailay recommendations level
			if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() == SCMusicConfigManager.Instance.GetAppleMusicLevel() 
				|| SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() == SCMusicConfigManager.Instance.GetAppleMusicDailyRecommendationsLevel() )
			{
				// Example: if the current level is 10 and either configured music level is 10, the
				// intro (not the access dialog) is shown; at any other level nothing is shown.
				CheckAndShowAppleMusic(false);
			}
		}

		public void OnDidPurchaseNewChef(uint chefEntityId)
		{
			// 0 means no purchased chef is pending. A second purchase before the first chef
			// arrives overwrites the id, and then only the newer chef's arrival re-enables the
			// store button.
			mNewlyAddedChefEntityId = chefEntityId;

			// The engine scene toggles its store menu bar first. The Unity store button is then
			// locked until OnDidNewlyPurchasedChefReachedAppliance reports this same id.
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowHideStoreMenuBar();
			// now disabled and wait for the chef to reach his reception
			mBottomMenuStoreButton.interactable = false;
		}

		public void OnDidNewlyPurchasedChefReachedAppliance(uint chefEntityId)
		{
			// Example: after buying chef 42, an arrival report for 17 changes nothing; a report
			// for 42 clears the id and re-enables the button.
			if(mNewlyAddedChefEntityId == chefEntityId)
			{
				// we can reset the entity Id to its default value
				mNewlyAddedChefEntityId = 0;
				mBottomMenuStoreButton.interactable = true;
			}
		}

		public void AssignBtnActionListeners()
		{
			// UnityEvent.AddListener does not remove earlier listeners, so calling this method
			// twice makes every click run its handler twice.
			mCaterTruckButton.onClick.AddListener(
				() => { OnClickCaterTruckButton (); }
			);
			mSettingButton.onClick.AddListener(
				() => 
				{ 
					OnClickSettingButton ();
				}
			);
			mSocialButton.onClick.AddListener(
				() => 
				{ 
					OnClickSocialButton (); 
				}
			);
			mBottomMenuStoreButton.onClick.AddListener(
				() => 
				{ 
					OnClickBottomMenuStoreButton (); 
				}
			);
			mBottomMenuCloseButton.onClick.AddListener(
				() => 
				{ 
					OnClickBottomMenuCloseButton (); 
				}
			);
			mMailToUsButton.onClick.AddListener(
				() => 
				{ 
					OnClickMailToUsButton (); 
				}
			);
			mHelpButton.onClick.AddListener(
				() => 
				{ 
					OnClickHelpButton (); 
				}
			);
			mFBShareButton.onClick.AddListener(
				() => 
				{ 
					OnClickFBShareButton (); 
				}
			);
			mReferFriendButton.onClick.AddListener(
				() => 
				{ 
					OnClickReferFriendButton (); 
				}
			);
			mStoreAppliancesButton.onClick.AddListener(
				() => 
				{ 
					OnClickStoreAppliancesButton (); 
				}
			);
			mStoreFarmItemButton.onClick.AddListener(
				() => 
				{ 
					OnClickStoreFarmItemButton (); 
				}
			);
			mStoreTableSetButton.onClick.AddListener(
				() => 
				{ 
					OnClickStoreTableSetButton (); 
				}
			);
			mStoreStaffsButton.onClick.AddListener(
				() => 
				{ 
					OnClickStoreStaffsButton (); 
				}
			);
			mStoreDecorativesButton.onClick.AddListener(
				() => 
				{ 
					OnClickStoreDecorativesButton (); 
				}
			);
			mDailyCalendarControl.GetComponent<Button>().onClick.AddListener(
				() => 
				{ 
					OnClickDailyCalendarControl (); 
				}
			);
			mSplEventGoalControl.GetComponent<Button> ().onClick.AddListener(
				() => 
				{ 
					OnClickSplEventGoalControl (); 
				}
			);
			mDailyCalendarComingSoonCntrl.GetComponent<Button>().onClick.AddListener(
				() => 
				{ 
					OnClickDailyCalendarComingSoonCntrl (); 
				}
			);
			mCommunityEventTruckButton.onClick.AddListener(
				() => 
				{
					OnClickCommunityEventTruckButton ();
				}
			);
			mOfferPackControl.GetComponent<Button>().onClick.AddListener(
				() => 
				{ 
					OnClickOfferPackControl (); 
				}
			);
			mBoosterPackPanel.GetComponent<Button>().onClick.AddListener(
				() => 
				{ 
					OnClickBoosterPackPanel (); 
				}
			);
			mHintAlertControl.GetComponent<Button>().onClick.AddListener(
				() => 
				{ 
					OnClickHintAlertControl (); 
				}
			);
			mSCChefHatsButton.onClick.AddListener(
				() => 
				{
					OnClickSCChefHatsButton ();
				}
			);
			mRedesignControlOk.onClick.AddListener(
				() => 
				{
					OnClickRedesignControlOk ();
				}
			);
			mRedesignControlCancel.onClick.AddListener(
				() => 
				{
					OnClickRedesignControlCancel ();
				}
			);
			mRedesignControlFlip.onClick.AddListener(
				() => 
				{
					OnClickRedesignControlFlip ();
				}
			);
			mRedesignControlStore.onClick.AddListener(
				() => 
				{
					OnClickRedesignControlStore ();
				}
			);
			mUpgradeCancelControlElement.onClick.AddListener(
				() => 
				{
					OnClickUpgradeCancelControlElement ();
				}
			);
			mRedesignBtn.onClick.AddListener(
				() => 
				{
					OnClickRedesignBtn ();
				}
			);
			mRedesignDone.onClick.AddListener(
				() =>
				{
				OnClickRedesignDone ();
			});
			// This button sits inside the chef hats panel and is reached through its
			// m_HatsPanel.m_Button chain; it forwards with the panel tag rather than the hats
			// button tag.
			mChefHatsPanel.m_HatsPanel.m_Button.GetComponent<Button>().onClick.AddListener(
				() =>
				{
					OnClickChefHatsPanelButton();
				}
			);
			// Unlike the tag-forwarding buttons, this one and the refer-friend button call methods
			// on the engine scene directly.
			mNewsLetterButton.GetComponent<Button>().onClick.AddListener(
				() => 
				{ 
					OnClickMailBoxButton ();
				}
			);

			mVIPStatusButton.onClick.AddListener(
				() => 
				{ 
					OnClickVIPStatusButton ();
				}
			);

			// These three open dialogs directly instead of forwarding a tap to the engine scene.
			mVIPIntroDlgBtn.onClick.AddListener(
				() => 
				{ 
					CheckAndShowVIPSystemIntroDialog ();
				}
			);

			mRemyCrossPromoBtn.onClick.AddListener(
				() => 
				{
					ShowRemyCrossPromoDialog ();
				}
			);

			mPILStausBtn.onClick.AddListener(
				() => 
				{
					ShowPlayInLuxuryDialog ();
				}
			);
		}

		/// <summary>
		/// These buttons do what the Neuron interface scene does when its control of the same tag
		/// is tapped; nothing happens where that scene shows no such control.
		/// </summary>
		private void TapUserInterfaceControl(SCUserInterfaceSceneTags inTag)
		{
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			// Looks up the control under the engine scene's render element by its integer tag; the
			// Unity button and the engine control are tied only through this shared tag value.
			Neuron.CControlElement control = Neuron.CRenderElement_Ext.ChildWithTag<Neuron.CControlElement>(userInterfaceScene.renderElement, (int)inTag, true);
			if (control != null)
			{
				// Replays the end of a touch, so the engine scene runs the same handling a real
				// tap on its control would trigger.
				userInterfaceScene.HandleTouchEndEvent(control);
			}
		}

		/// <summary>
		/// Shows the engine UI dialog of the scene id, unless one is already open.
		/// </summary>
		private void ShowDialogScene(UserInterfaceSceneTags inSceneID)
		{
			// The check makes repeated clicks harmless: while a dialog with this id is open,
			// nothing new is loaded.
			if (SceneHandler.Instance().GetDialogScene((int)inSceneID) == null)
			{
				DialogScene dialogScene = SCDialogManager.Instance.LoadDialogFor<DialogScene>((int)inSceneID, 0);
				SCDialogManager.Instance.SetupAndShowDialog(dialogScene, 0);
			}
		}

		public void CheckAndShowVIPIntroDlgControl()
		{
			// Activates the button without any condition; its click listener opens the VIP system
			// intro dialog.
			mVIPIntroDlgBtn.gameObject.SetActive(true);
		}

		public void CheckAndShowVIPSystemIntroDialog()
		{
			ShowDialogScene(UserInterfaceSceneTags.eVIPSystemIntroDialog);
		}

		public void OnClickVIPStatusButton()
		{
			ShowDialogScene(UserInterfaceSceneTags.eVIPSystemSceneTag);
		}

		public void ShowAcademyIntroDialog()
		{
			ShowDialogScene(UserInterfaceSceneTags.eAcademyIntroDialog);
		}

		public void ShowWorkShopIntroDialog()
		{
			ShowDialogScene(UserInterfaceSceneTags.eWorkShopIntroDialog);
		}

		public void ShowPlayInLuxuryIntroDialog()
		{
			ShowDialogScene(UserInterfaceSceneTags.ePlayInLuxuryIntroDialog);
		}

		/// <summary>
		/// The status button shows the active subscription, or the offer to take one.
		/// </summary>
		public void ShowPlayInLuxuryDialog()
		{
			if (SCPlayInLuxuryManager.Instance().IsSubscriptionActive())
			{
				// An active subscription shows its status dialog; otherwise the purchase offer
				// opens instead.
				ShowDialogScene(UserInterfaceSceneTags.ePlayInLuxuryActiveDialog);
			}
			else
			{
				ShowPlayInLuxuryInAppScene();
			}
		}

		public void ShowPlayInLuxuryInAppScene()
		{
			ShowDialogScene(UserInterfaceSceneTags.ePlayInLuxuryInAppDialog);
		}

		public void ShowRemyCrossPromoDialog()
		{
			ShowDialogScene(UserInterfaceSceneTags.eRemyCrossPromoDialog);
		}

		/// <summary>
		/// The music intro, or with inShowAccess the dialog asking for access to the music library.
		/// </summary>
		public void CheckAndShowAppleMusic(bool inShowAccess)
		{
			// false shows the intro, true shows the access request; both go through the same
			// open-once check.
			ShowDialogScene(inShowAccess ? UserInterfaceSceneTags.eAppleMusicAccessDialog : UserInterfaceSceneTags.eAppleMusicIntroDialog);
		}

		/// <summary>
		/// A tap dismisses the hint alert.
		/// </summary>
		public void OnClickHintAlertControl()
		{
			// Only deactivates the object, and nothing in this file activates it again.
			mHintAlertControl.SetActive(false);
		}

		public void OnClickReferFriendButton()
		{
			// Calls the engine scene's own method directly instead of replaying a tap on a tagged
			// control.
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInviteFriendsScene();
		}

		public void OnClickMailBoxButton()
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowNewsDisplayScene();
		}

		/// <summary>
		/// Each handler from here through OnClickRedesignDone only forwards its own tag to
		/// TapUserInterfaceControl, so changing what a button does means changing the engine
		/// control with that tag.
		/// </summary>
		public void OnClickCaterTruckButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eCaterTruckButton);
		}

		public void OnClickSettingButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eSettingButton);
		}

		public void OnClickSocialButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eSocialButton);
		}

		public void OnClickBottomMenuStoreButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eBottomMenuStoreButton);
		}

		public void OnClickBottomMenuCloseButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eBottomMenuCloseButton);
		}

		public void OnClickMailToUsButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eMailToUsButton);
		}

		public void OnClickHelpButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eHelpButton);
		}

		public void OnClickFBShareButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eFBShareButton);
		}

		public void OnClickStoreAppliancesButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eStoreAppliancesButton);
		}

		public void OnClickStoreFarmItemButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eStoreFarmItemButton);
		}

		public void OnClickStoreTableSetButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eStoreTableSetButton);
		}

		public void OnClickStoreStaffsButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eStoreStaffsButton);
		}

		public void OnClickStoreDecorativesButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eStoreDecorativesButton);
		}

		public void OnClickDailyCalendarControl()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eDailyCalendarControl);
		}

		public void OnClickSplEventGoalControl()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eSplEventGoalControl);
		}

		public void OnClickDailyCalendarComingSoonCntrl()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eDailyCalendarComingSoonCntrl);
		}

		public void OnClickCommunityEventTruckButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eCommunityEventTruckButton);
		}

		public void OnClickOfferPackControl()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eOfferPackControl);
		}

		public void OnClickBoosterPackPanel()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eBoosterPackPanel);
		}

		public void OnClickSCChefHatsButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eSCChefHatsButton);
		}

		/// <summary>
		/// Uses the panel tag, separate from the tag OnClickSCChefHatsButton forwards.
		/// </summary>
		public void OnClickChefHatsPanelButton()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eSCChefHatsPanel);
		}

		public void OnClickRedesignControlOk()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eRedesignControlOk);
		}

		public void OnClickRedesignControlCancel()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eRedesignControlCancel);
		}

		public void OnClickRedesignControlFlip()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eRedesignControlFlip);
		}

		public void OnClickRedesignControlStore()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eRedesignControlStore);
		}

		public void OnClickUpgradeCancelControlElement()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eUpgradeCancelControlElement);
		}

		public void OnClickRedesignBtn()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eRedesignBtn);
		}

		public void OnClickRedesignDone()
		{
			TapUserInterfaceControl(SCUserInterfaceSceneTags.eRedesignDone);
		}

		/// <summary>
		/// Chosen once, when the class is first initialised, from SCUtilities.IsDeviceIPad.
		/// Example: when that returns true, show takes 0.48 and hide 0.54; otherwise 0.32 and 0.29.
		/// </summary>
		public static readonly float SC_BOTTOM_UI_SHOW_ANIM_DURATION = (SCUtilities.IsDeviceIPad() == true ? 0.48f : 0.32f);
		public static readonly float SC_BOTTOM_UI_HIDE_ANIM_DURATION = (SCUtilities.IsDeviceIPad() == true ? 0.54f : 0.29f);

		/// <summary>
		/// Uses the same device check, giving 0.14 or 0.11.
		/// </summary>
		public static readonly float SC_COLLECT_ANIMATION_DURATION_MULTIPLIER = (SCUtilities.IsDeviceIPad() == true ? 0.14f : 0.11f);

		/// <summary>
		/// Static, so every instance shares the same value; it starts at 0.
		/// </summary>
		public static int topMenuZOrder = 0;

		/// <summary>
		/// Callback signature for handlers that receive an engine render element.
		/// </summary>
		public delegate void UICallBackHandler(Neuron.CRenderElement inElement);
	}
}
