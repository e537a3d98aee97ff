/*
 * Shows the progress of a terrain plot under construction and sells an instant finish for cash.
 * SetupScene stores the object ID and picks the progress bar. Update then recomputes the remaining
 * time every frame, eases the bar toward its target, refreshes the price and closes the dialog
 * once time runs out. The instant button goes through an optional two-tap confirmation before
 * InstantConstructButtonTapped charges the price that Update last computed.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef {

	public class TerrainConstructingScene : DialogScene {

		public Image m_Icon;
		public Text mConstructingText;
		public Text mTimeRemainingText;
		public Text mInstantConstructText;
		public Image mDefaultProgressBar;
		public Button mInstantButton;

		/// <summary>
		/// Object ID set by SetupScene and read every frame, cast to uint for lookups.
		/// </summary>
		int mSelectedTerrainObjectID;
		/// <summary>
		/// Cash price for finishing now; Update rewrites it each frame, and it is 0 while the free
		/// skip reward is enabled.
		/// </summary>
		uint mCashRequired = 0;

		public GameObject mPilHolder;
		public GameObject mStarGlow;
		public Text mPilActiveText;
		public Image mPilProgressBar;

		/// <summary>
		/// Set by the first confirming tap and cleared by the second; Awake resets it for each new
		/// dialog.
		/// </summary>
		bool mHasTappedOnce = false;
		/// <summary>
		/// Points at either the luxury bar or the default bar, as chosen in SetupScene, which must
		/// run before Update reaches the bar code.
		/// </summary>
		private Image mProgressBar;

		public TerrainConstructingScene () {

			// Uses a transparent background rect and lets an outside tap close the dialog;
			// SetupScene sets the same rect again.
			CanCloseDialogForOutsideTap = true;
			mBGColor = CGeometry.CRectMake( 0f, 0f, 0f, 0f );
		}

		public override void Awake()
		{
			base.Awake ();
			mHasTappedOnce = false;
		}

		private void Update () {

			SCGameObject tempGameObject = SCGameObjectManager.Instance.GetGameObjectFromId( (uint)mSelectedTerrainObjectID );
			if( tempGameObject != null ) {

				double tempCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
				string tempRemainingConstructionTime = string.Empty;
				// A start time of 0 or less means construction has not begun, so nothing is
				// updated.
				if( tempGameObject.GetObjectStateStartTime() > 0 ) {

					int tempTotalConstructionTime = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionTimeForTerrainPlot( tempGameObject.GetTerrainGroupID());
					// Remaining seconds are the configured total minus the time since the state
					// started; a total of 300, a start of 1000 and a current time of 1100 give
					// 200.
					int tempRemainingConstructionTimeInt = tempTotalConstructionTime - (int)(tempCurrentTime - tempGameObject.GetObjectStateStartTime());
					tempRemainingConstructionTime = SCUtilities.GetShortStringForTime( tempRemainingConstructionTimeInt, false );
					
					// Once time is up it stops the hammer loop, hands the object to the unlock
					// manager as under construction and closes.
					if( tempRemainingConstructionTimeInt <= 0 ) {
						
						SCAudioManager.SC_STOP_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
						
						SCTerrainUnlockManager.Instance.AddUnderConstructionTerrainObjectID( tempGameObject.GetObjectID());
						CloseDialog();
					}else {

						mTimeRemainingText.SetText( tempRemainingConstructionTime );
						int actualConstructingTime = SCTerrainPlotConfigManager.Instance().GetActualConstructionTimeForPlot( tempGameObject.GetTerrainGroupID());

						// The target fraction uses the actual construction time, which can differ
						// from the total used above; with 300 actual and 200 remaining it is 1/3.
						// Lerp by deltaTime*1.2 moves the bar only part of the way each frame, so
						// it eases toward the target rather than jumping.
						var desiredProgress = (actualConstructingTime - tempRemainingConstructionTimeInt) / (float)actualConstructingTime;

						var currentValue = Mathf.Lerp(mProgressBar.fillAmount, desiredProgress, Time.deltaTime * 1.2f);
						mProgressBar.fillAmount = currentValue;

						// While the free skip reward is enabled the price is 0 and the button
						// reads FREE; otherwise the remaining seconds are converted to cash and
						// shown with group separators.
						if (SCRevChefChallengeEventManager.Instance().IsEnabledRewardFreeSkipOrSpeedup())
						{
							mCashRequired = 0;
							mInstantConstructText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FREE"));
						}
						else
						{
							mCashRequired = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime(
								((uint)tempRemainingConstructionTimeInt),
								SCTimeLinearType.eSCPurposeTerrainConstruction);

							mInstantConstructText.SetText(
								string.Format("{0:n0}", mCashRequired));
						}
					}
				}
			}
		}

		/// <summary>
		/// Must run before the first Update: it stores the object, styles the text, wires the
		/// instant button and loads the icon. An active luxury subscription shows the star glow and
		/// the luxury bar; otherwise the default bar is used. The chosen bar starts empty.
		/// </summary>
		public void SetupScene( int inTerrainObjectID ) {

			mSelectedTerrainObjectID = inTerrainObjectID;
			
			mBGColor = CGeometry.CRectMake( 0f, 0f, 0f, 0f );
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mConstructingText, "tcing_const", false, true, false );
			mConstructingText.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "TERRAIN_CONSTRUCTING" ));
			
			mInstantConstructText.SetText("INSTANT");
			
			mInstantButton.onClick.AddListener( () => OnInstantConstructButtonTapped());

			UIUtilities.FillImage (m_Icon, "assets/images/ui_graphics/common/callout_maintenance.png", (Texture2D texObj) => {
				if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains (texObj.name))
					mLoadedTextureNames.Add (texObj.name);
			}, "gen_texture/", true);


			var tempGameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint) mSelectedTerrainObjectID);

			if (SCPlayInLuxuryManager.Instance().IsSubscriptionActive())
			{
				mPilHolder.SetActive(true);
				mStarGlow.SetActive(true);
				AnimationManager.Instance().LoadAnimationForElement(mStarGlow, "ui/star_glow_anim", string.Empty,
					"assets/images/ui_graphics/level_up");
				mPilActiveText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ACTIVE_CAP"));

				mPilProgressBar.gameObject.SetActive(true);
				mDefaultProgressBar.gameObject.SetActive(false);
				mProgressBar = mPilProgressBar;
			}
			else
			{
				mProgressBar = mDefaultProgressBar;
				mPilHolder.SetActive(false);
			}

			mProgressBar.fillAmount = 0;
		}

		public void OnInstantConstructButtonTapped()
		{
			// A second confirming tap is needed only when the player setting asks for it, the skip
			// is not free and the player can afford it. Every other tap goes straight through, so
			// with too little cash the store opens on the first tap.
			if (PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer()
				&& !SCRevChefChallengeEventManager.Instance().IsEnabledRewardFreeSkipOrSpeedup()
				&& SCUserDetailsManager.Instance.GetCashCount() >= mCashRequired)
			{
				if (mHasTappedOnce)
				{
					mHasTappedOnce = false;
					InstantConstructButtonTapped();
				}
				else
				{
					mHasTappedOnce = true;
					// Show flying text
					SCUtilities.ShowFlyingTextForObject(mInstantButton.gameObject, "TAP_TO_CONFIRM");
					AnimationManager.Instance().LoadGuideAnimationForElement(mInstantButton.gameObject, "guide/button_resize_anim");
				}
			}
			else
			{
				InstantConstructButtonTapped();
			}
		}
		
		public void InstantConstructButtonTapped(){

			// Checks the balance against the price from the last frame.
			if( SCUserDetailsManager.Instance.GetCashCount() >= mCashRequired) {

				SCGameObject tempGameObject = SCGameObjectManager.Instance.GetGameObjectFromId( (uint)mSelectedTerrainObjectID );

				string temp = string.Empty;

					temp = CUtilities.CStringWithFormat( "TerrainPlot_%d", tempGameObject.GetTerrainGroupID() );

				SCEventManager.Instance.SendInstantOptionUsedEvent(3, temp, (int)mCashRequired);
									
				// Money back applies only to a paid skip and goes to the first collectible entity
				// the list query returns.
				if (SCVIPManager.Instance.IsBenefitAvailable(SCVIPBenefit.mSpeedUpTimeMoneyBack) && mCashRequired > 0)
				{
					int moneyBack = SCVIPManager.Instance.GetMoneyBackValue(
					                                                  SCVIPManager.Instance.GetCurrentVIPBenefit(SCVIPBenefit.mSpeedUpTimeMoneyBack), (int)mCashRequired );

					SCUserInterfaceScene tempScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

					List<SCGameEntity> tempGameEntityList = SCGameEntityManager.Instance.GetGameEntityList( SCGameEntityTypes.eSCGameEntityTypeCollectible, 7 );
					if( tempGameEntityList.Count > 0 ) {
						SCGameEntity tempGameEntity = tempGameEntityList[ 0 ];
						if( tempGameEntity != null ) {
							SCVIPManager.Instance.SetAndShowVIPRewardAfterDelay( tempGameEntity.GetEntityID(), moneyBack);
						}
					}

				}
							
				
				// Cash is spent before the free skip is counted and the terrain completes.
				SCUserDetailsManager.Instance.SpendCash((int)mCashRequired);

				if (SCRevChefChallengeEventManager.Instance().IsEnabledRewardFreeSkipOrSpeedup())
				{
					SCRevChefChallengeEventManager.Instance().AddToFreeSkipOrSpeedupCount();
				}

				SCTerrainUnlockManager.Instance.ConstructTerrainInstantly( mSelectedTerrainObjectID );


				SCEventManager.Instance.SendCashSinksByLevelEvent( 9, (int)mCashRequired);
				
				SCAudioManager.SC_STOP_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
				
				SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
				
			}else {
				////show out of cash scene
				SCAudioManager.SC_PLAY_SFX("tap");
				// Without enough cash, open dialogs are hidden before the cash store opens.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideActiveUIDialogs();
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene( SCCurrencyType.eSCCurrencyCash);
			}
		}
	}
}
