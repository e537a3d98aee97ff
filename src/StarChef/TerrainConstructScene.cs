/*
 * Shows the purchase dialog for unlocking a terrain plot. SetupInfo looks up the game object by ID
 * and maps its terrain group ID to a localized title, description, cover art and character
 * picture, then shows the coin cost from the plot config. If the asset updater can supply the
 * cover art, SetupInfo requests the download, shows the loading background and falls back after
 * five seconds; the download callbacks reload the cover and swap the backgrounds. BuyButtonTapped
 * rereads the cost and either spends coins and starts unlocking or opens the out-of-currency
 * dialog, whose buy callback retries the purchase. SetupInfo must run first, since it stores the
 * object and plot IDs that the later methods read.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef {

	public class TerrainConstructScene : DialogScene {

		public Text mHeader;
		public Text mDescription;
		public Text mCoinValue;
		public Button mBuyButton;
		public Image mBG;
		public Image mLoadingBG;
		public Image mCoverImage;
		public Image mCharacter;
		public Image mLockImage;
		public Image mBowImage;
		public Button mCloseButton;

		public GameObject mPilHolder;
		public GameObject mPilInfoPanelPrefab;

		/// <summary>
		/// ID of the plot's game object, set by SetupInfo; BuyButtonTapped ignores taps while it is
		/// 0.
		/// </summary>
		uint mObjectID;
		/// <summary>
		/// Cover art path chosen in SetupInfo, kept so the download callbacks can reload the same
		/// image after the asset arrives or the wait times out.
		/// </summary>
		string mImagePath = string.Empty;
		/// <summary>
		/// Terrain group ID of the plot, read by SetUpPILInfoButton to pick the benefit type; it
		/// keeps its previous value when SetupInfo finds no game object.
		/// </summary>
		int mTerrainPlotID;

		public TerrainConstructScene () {

		}

		public override void OnDestroy () {

			// Cancels the five-second fallback timer and any other tweens on this object, and
			// unregisters the download callbacks, so neither can call into this scene after it is
			// destroyed.
			LeanTween.cancel( gameObject );

			SCAssetUpdater.Instance().RemoveDownloadSelectors( new CSelector( FileDownloadDidStart ), new CSelector( FileDownloadDidComplete ), new CSelector( FileDownloadDidFail ));

			base.OnDestroy();
		}

		/// <summary>
		/// Fills the dialog for one plot object; inTilePosition is not read. Text styles are
		/// applied before the texts are set, and the cover image is configured before any image is
		/// loaded into it.
		/// </summary>
		public void SetupInfo( uint inObjectID, CPoint inTilePosition ) {

			string tempName = string.Empty;
			string tempDesc = string.Empty;

			mCoinValue.text = string.Empty;

			mObjectID = inObjectID;

			// Resets the lock, bow and buy button states for a fresh display.
			mLockImage.gameObject.SetActive( false );
			mBowImage.gameObject.SetActive( true );

			mBuyButton.gameObject.SetActive( true );

			SCTextConfigManager.Instance().ApplyTextToTextComponent( mHeader, "tc_header", false, true, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mDescription, "tc_const", false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mCoinValue, "tc_coin", true, false, false );

			mBuyButton.onClick.AddListener( () => BuyButtonTapped());
			mCloseButton.onClick.AddListener( () => CloseDialog());

			// A vertical fill from the top (origin 1) with an amount of 0.99 trims the bottom one
			// percent of the cover art while keeping its aspect ratio.
			mCoverImage.preserveAspect = true;
			mCoverImage.type = Image.Type.Filled;
			mCoverImage.fillMethod = Image.FillMethod.Vertical;
			mCoverImage.fillAmount = 0.99f;
			mCoverImage.fillOrigin = 1;

			// Stays 0 when the object is not found, so the dialog then shows a cost of 0.
			int tempCoinsToBuy = 0;

			SCGameObject tempGameObject = SCGameObjectManager.Instance.GetGameObjectFromId( mObjectID );
			if( tempGameObject != null ) {
			
				mTerrainPlotID = tempGameObject.GetTerrainGroupID();
				// BuyButtonTapped looks this cost up again at tap time rather than reusing the
				// value shown here.
				tempCoinsToBuy = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionCostForTerrainPlot( mTerrainPlotID );

				string tempPath = string.Empty;
				string tempCharacterPath = string.Empty;
				// Each listed terrain group ID selects a name key, a description key, a cover
				// image and a character picture; the comments on the cases give the plot each one
				// is for.
				switch(mTerrainPlotID){
				     
					//Restaurant
				    case 4:
						
						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_01");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_01_CNSTRCT");
						
						tempPath = "assets/images/ui_graphics/common/buy_restaurant_01.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/m_mascot.png";

						break;

						//Restaurant 3
					case 7:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_02");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_02_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_restaurant_02.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/m_mascot.png";

						break;

						//Restaurant Kitchen
					case 5:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_01");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_01_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_restaurant_kitchen_01.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/m_mascot.png";

					break;

						//Restaurant Kitchen 3
					case 13:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_02");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_02_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_restaurant_kitchen_02.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/m_mascot.png";

					break;

					// Community Truck 
					case 35:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("CHARITY_BOX_CS");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("CHARITY_BOX_CS_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_community_truck.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/f_kathy.png";
						break;

						//Wine Counter
					case 1:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COUNTER");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COUNTER_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_wine_counter.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/m_mascot.png";

						break;

					case 33:
						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_CNSTRCT");
						tempPath = "assets/images/ui_graphics/common/buy_catering_truck_01.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/f_kathy.png";
						break;

					case 34:
						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_02");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_02_CNSTRCT");
						tempPath = "assets/images/ui_graphics/common/buy_catering_truck_02.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/f_kathy.png";
						break;

						//BackYard 1
					case 10:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_01");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_01_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_backyard_01.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/gardener.png";

						break;

						//BackYard 2
					case 11:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_02");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_02_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_backyard_02.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/gardener.png";

					break;

					//Garden Restaurant
				case 20:
					
					tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("GARDEN_RESTAURANT");
					tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("GARDEN_RESTAURANT_CNSTRCT");
					
					tempPath = "assets/images/ui_graphics/common/buy_garden_restaurant_01.png";
					tempCharacterPath = "assets/images/ui_graphics/tutorials/m_mascot.png";
					
					break;

						//Parking Lot
					case 18:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PARKING_LOT");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PARKING_LOT_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_car_parking.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/m_mascot.png";

						break;

						//Pool Party
					case 21:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("POOL_PARTY");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("POOL_PARTY_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_poolparty.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/f_kathy.png";

						break;

						//Kitchen 1
					case 9:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_01");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_01_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_kitchen_01.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/french_chef.png";
						break;

						//Kitchen 2
					case 12:

						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_02");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_02_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_kitchen_02.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/french_chef.png";

						break;

						//Kitchen 3
					case 17:
						tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_03");
						tempDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_03_CNSTRCT");

						tempPath = "assets/images/ui_graphics/common/buy_kitchen_03.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/french_chef.png";

					break;

					case 24:
					
						tempName = CLocalizationManager.Instance ().GetLocalizedStringForKey ("ACADEMY_SCENE_HEADER");
						tempDesc = CLocalizationManager.Instance ().GetLocalizedStringForKey ("PLOT_ADMY_CNSTRCT");
						tempPath = "assets/images/ui_graphics/common/buy_academy.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/french_chef.png";

						break;

					case 25:

						tempName = CLocalizationManager.Instance ().GetLocalizedStringForKey ("WRKSHP_SCENE_HEADER");
						tempDesc = CLocalizationManager.Instance ().GetLocalizedStringForKey ("PLOT_WRKSHP_CNSTRCT");
						tempPath = "assets/images/ui_graphics/common/buy_workshop.png";
						tempCharacterPath = "assets/images/ui_graphics/tutorials/french_chef.png";

						break;

				// Unlisted plot IDs get a generic name with the first restaurant's art and no
				// description key, so the description is not set further down.
				default:
				
					tempName = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_PLOT");
					tempPath = "assets/images/ui_graphics/common/buy_restaurant_01.png";
					tempCharacterPath = "assets/images/ui_graphics/tutorials/m_mascot.png";

					break;
				
				
				}

				// Stored before loading so that FileDownloadDidComplete and FileDownloadDidFail
				// reload the same path; the check below then reads whatever sprite the cover
				// currently holds.
				mImagePath = tempPath;
				LoadCoverImage( mImagePath );

				// The bare file name, e.g. buy_restaurant_01 for
				// assets/images/ui_graphics/common/buy_restaurant_01.png, is the content name the
				// asset updater is queried with.
				string fileName = System.IO.Path.GetFileNameWithoutExtension(mImagePath);

				string filePathSprite = string.Empty;

				if(mCoverImage.sprite != null){

					filePathSprite = System.IO.Path.GetFileNameWithoutExtension(mCoverImage.sprite.name);

				}

				CAssetInfo assetInfo = SCAssetUpdater.Instance().GetAvailableAssetInfoWithContentName( fileName );
					
				// An available asset entry is used first; the downloadable list is consulted only
				// when none is available and the current sprite's name does not already contain
				// the file name.
				if(assetInfo == null && !filePathSprite.Contains(fileName)){

					assetInfo = SCAssetUpdater.Instance().GetDownloadableAssetInfoWithContentName( fileName );

				}

				// Any entry found starts a download: the loading background replaces the normal
				// one, and a five-second delayed call on this object forces the fail path, which
				// reloads the cover and restores the backgrounds, unless the complete callback
				// cancels it first.
				if( assetInfo != null ) {

					SCAssetUpdater.Instance().DownloadAsset( assetInfo, new CSelector( FileDownloadDidStart ), new CSelector( FileDownloadDidComplete ), new CSelector( FileDownloadDidFail ));

					mLoadingBG.gameObject.SetActive(true);
					mBG.gameObject.SetActive(false);

					LeanTween.delayedCall(gameObject, 5f, ()=>
					                      {
					                      
						FileDownloadDidFail();
					
				});

				}else{

					// With no asset entry nothing is fetched, and the normal background shows
					// straight away.
					mLoadingBG.gameObject.SetActive(false);
					mBG.gameObject.SetActive(true);


				}

				// The character picture is optional in the prefab and is loaded from gen_texture/
				// without the cover's loaded-texture tracking.
				if(mCharacter != null){

					UIUtilities.FillImage( mCharacter, tempCharacterPath, null, "gen_texture/", true);
					mCharacter.preserveAspect = true;
				}
			
			}

			mHeader.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( tempName ));

			// An empty description key, as in the default case or when the object is missing,
			// leaves the description text untouched.
			if(!string.IsNullOrEmpty(tempDesc)){
				
				mDescription.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( tempDesc ));
				
			}

			// The n0 format adds group separators and drops decimals; 12500 becomes 12,500 under a
			// culture that groups with commas.
			mCoinValue.SetText(string.Format("{0:n0}", tempCoinsToBuy));

			// Runs last because it reads mTerrainPlotID, which the lookup above sets.
			SetUpPILInfoButton ();
		}

		public void LoadCoverImage( string inImagePath ) {

			// Loads the cover from the TerrainConstructScene subfolder of gen_texture, and records
			// each newly loaded texture's name once in mLoadedTextureNames when that list exists.
			UIUtilities.FillImage( mCoverImage, inImagePath, texObj => { if( mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains( texObj.name ))
						mLoadedTextureNames.Add( texObj.name );
				}, "gen_texture/TerrainConstructScene/");
		}

		/// <summary>
		/// Rereads the object and its unlock cost at tap time. With enough coins it reports the
		/// purchase, begins unlocking, grants any VIP plot money-back, spends the coins, reports
		/// the coin sink and closes; otherwise it opens the out-of-currency dialog.
		/// </summary>
		public void BuyButtonTapped() {

			SCAudioManager.SC_PLAY_SFX("tap");

			// An object ID of 0 means SetupInfo has not set a plot, so the tap only plays the
			// sound.
			if( mObjectID > 0 ) {
				SCGameObject tempGameObject = SCGameObjectManager.Instance.GetGameObjectFromId( mObjectID );
				int tempTerrainPlotId;
				uint tempCoinsToBuy = 0;
				if( tempGameObject != null ) {

					tempTerrainPlotId = tempGameObject.GetTerrainGroupID();
					tempCoinsToBuy = (uint)SCTerrainPlotConfigManager.Instance().GetUnlockConstructionCostForTerrainPlot( tempTerrainPlotId );
				}

				// The plot ID is reset and read again so it holds a value on every path below; it
				// stays 0 when the object is missing.
				tempTerrainPlotId = 0;

				if( tempGameObject != null ) {

					tempTerrainPlotId = tempGameObject.GetTerrainGroupID();

				}

				// When the object is missing the cost stays 0, so this check passes and only the
				// unlock call below is skipped.
				if( SCUserDetailsManager.Instance.GetCoinsCount() >= tempCoinsToBuy ) {

					string tempName = string.Empty;

					// The event item name is built from the plot ID, so reports for different
					// plots can be told apart.
					tempName = CUtilities.CStringWithFormat( "TerrainPlot_%d", tempTerrainPlotId );
					SCEventManager.Instance.SendVirtualItemPurchaseEvent( tempName, SCEventNames.VIRTUAL_CURRENCY_COINS, (int)tempCoinsToBuy, 1 );
					SCEventManager.Instance.SendSimplePurchaseEvent( 10, tempName );

					if( tempGameObject != null ) {
						SCTerrainUnlockManager.Instance.BeginTerrainUnlocking( tempGameObject.GetObjectID() );
					}

					// The money-back amount is worked out from the full cost before the coins are
					// spent, and is attached to the first collectible entity the list query
					// returns; with an empty list no reward is shown.
					if( SCVIPManager.Instance.IsBenefitAvailable( SCVIPBenefit.ePlotExpansionMoneyBack )) {

						int moneyBack = SCVIPManager.Instance.GetMoneyBackValue( SCVIPManager.Instance.GetCurrentVIPBenefit( SCVIPBenefit.ePlotExpansionMoneyBack ), (int)tempCoinsToBuy );

						SCUserInterfaceScene tempScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

						List<SCGameEntity> tempGameEntityList = SCGameEntityManager.Instance.GetGameEntityList( SCGameEntityTypes.eSCGameEntityTypeCollectible, 8 );
						if( tempGameEntityList.Count > 0 ) {
							SCGameEntity tempGameEntity = tempGameEntityList[ 0 ];
							if( tempGameEntity != null ) {
								SCVIPManager.Instance.SetAndShowVIPRewardAfterDelay( tempGameEntity.GetEntityID(), moneyBack );
							}
						}
					}

					// Coins are deducted only after the events are sent and the unlock has begun.
					SCUserDetailsManager.Instance.SpendCoins( (int)tempCoinsToBuy );

					SCHintSystemManager.Instance().ResetUnlockPlotHintCount();

					// Plots 24 and 25 report their own coin-sink categories plus a named analytics
					// event; all other plots share one category.
					if( tempTerrainPlotId == 24 ) {
						SCEventManager.Instance.SendCoinSinksByLevelEvent( 18, (int)tempCoinsToBuy );

						SingularSDK.Event("AcademyBuilt");

					} else if( tempTerrainPlotId == 25 ) {
						SCEventManager.Instance.SendCoinSinksByLevelEvent( 19, (int)tempCoinsToBuy );

						SingularSDK.Event("WorkshopBuilt");

					} else {
						SCEventManager.Instance.SendCoinSinksByLevelEvent( 5, (int)tempCoinsToBuy );

				}

					// Starts the repeating hammer sound that the constructing dialog stops when
					// construction ends or is finished instantly.
					SCAudioManager.SC_PLAY_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
					
					// Calls the base close directly, so this class's CloseDialog override and its
					// SceneHandler call do not run after a purchase.
					base.CloseDialog();
					
				}else {

					string temp = string.Empty;

					// Records the plot name with the event manager before the out-of-currency
					// dialog opens; that dialog gets the full cost and a buy callback that retries
					// this method.
					temp = CUtilities.CStringWithFormat( "TerrainPlot_%d", tempTerrainPlotId );
					SCEventManager.Instance.SetBypassGlobalVariables( temp, 7 );

					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog( SCCurrencyType.eSCCurrencyCoins, tempCoinsToBuy, new CSelectorWithParam( OutOfCurrencyDialogBuyDelegate ), null );
				}
				
			}
		}

		/// <summary>
		/// Re-entering BuyButtonTapped rechecks the cost and the coin balance, so the
		/// out-of-currency dialog opens again if coins are still short.
		/// </summary>
		public void OutOfCurrencyDialogBuyDelegate( object inObject ) {
			
			BuyButtonTapped();
		}

		public void FileDownloadDidStart() {

		}

		/// <summary>
		/// Reloads the cover now that the asset is present, restores the normal background and
		/// cancels the pending five-second fallback so FileDownloadDidFail does not also run.
		/// </summary>
		public void FileDownloadDidComplete() {

		
			LoadCoverImage( mImagePath );

			mLoadingBG.gameObject.SetActive(false);
			mBG.gameObject.SetActive(true);
			LeanTween.cancel(gameObject);

		}

		/// <summary>
		/// Reached from the updater or from the five-second timeout; it loads whatever cover is at
		/// the path and restores the normal background, but cancels no tweens.
		/// </summary>
		public void FileDownloadDidFail() {

			LoadCoverImage( mImagePath );

			mLoadingBG.gameObject.SetActive(false);
			mBG.gameObject.SetActive(true);

		}

		public override void CloseDialog() {
			
			// Closes the scene registered under 28001 through the SceneHandler before the base
			// close runs.
			SceneHandler.Instance().CloseDialogScene( 28001 );
			
			base.CloseDialog();
		}

		public void SetUpPILInfoButton()
		{
			// Adds the luxury benefit panel only when the device is not an iPhone 4 and the player
			// has reached the intro level from the game variables. The panel sits at the left on
			// iPad and at the top elsewhere; plots 24, 25 and 18 show the faster building-plot
			// benefit, and every other plot shows the faster plot benefit.
			if (!SCUtilities.IsDeviceIPhone4 () && SCUserDetailsManager.Instance.GetCurrentUserLevelNumber () >= SCGameVariablesConfigManager.Instance ().GetPlayInLuxuryIntroLevel ()) {
				var pilInfoButtom = Instantiate (mPilInfoPanelPrefab);
				pilInfoButtom.transform.SetParent (mPilHolder.transform);
				var pilInfoPanel = pilInfoButtom.GetComponent<PlayInLuxuryBenefitInfoPanel> ();
				var position = PILBenefitInfoPanelPosition.eTopPosition;
				if (SCUtilities.IsDeviceIPad ()) {
					position = PILBenefitInfoPanelPosition.eLeftPosition;
				}
				switch (mTerrainPlotID) {
				case 24:
				case 25:
				case 18:
					pilInfoPanel.Initialize (position, PlayInLuxuryBenifitType.eFasterBuildingPlotConstruction);
					break;
				default:
					pilInfoPanel.Initialize (position, PlayInLuxuryBenifitType.eFasterPlotConstruction);
					break;
				}
			}
		}
	}

}
