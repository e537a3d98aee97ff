/*
 * Turns the end of a touch on a tagged control into the action that control stands for.
 * HandleTouchEndEvent reads the tag from the control's renderElement and lets a set flag or the
 * tutorial handler stop the tap early. It then runs two independent switches on that tag: the
 * first only plays the shared tap sound, and the second does the work. Most work cases fetch a
 * child scene or dialog from this scene's renderElement with ChildWithTag and, when it exists
 * (and, in many cases, is also visible), pass it the tag or the whole control. A few cases act
 * directly here by changing the UI mode, pausing the restaurant, saving user state or opening
 * scenes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using Kochava;
using Neuron;

namespace StarChef
{
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		/// <summary>
		/// Handles one finished tap on target. Nothing is returned; every result is a side effect
		/// on scenes, dialogs or managers. The tag is read again at each use rather than stored, so
		/// each branch sees the value the renderElement reports at that moment. Callers must pass a
		/// control whose renderElement is set, because it is used from the first step on.
		/// </summary>
		public void HandleTouchEndEvent (CControlElement target)
		{
			// While mDontHandleTouch is set, every tap is dropped before the tutorial, the sound
			// or any routing sees it.
			if (mDontHandleTouch) {
				return;
			}
		
			CControlElement control = target;

			/*	The UI event has been handled in the tutorial manager. So we need to return
			*	from here.
			*/
			bool isUIEventHandled = SCTutorialManager.Instance ().GetTutorialHandler ().UserInterfaceSceneButtonTappedCallback ((uint)(control.renderElement.GetTag ()));
			if (isUIEventHandled) {
				return;
			}

			// Play tap SFX first.

			switch (control.renderElement.GetTag ()) {
			// Sound and routing are kept apart. A tag gets the tap sound only when it is listed
			// here, and the routing below does not depend on this list. For example, 13015 is
			// routed to the upgrade cleanup below but is not listed here, so it acts without a
			// sound. Tag 5010 appears in both, so it plays the sound before the store menu bar
			// toggles.
			case 10020:
			case 10021:
			case 10022:
			case 10027:
			case 10028:
			case 10030:
			case 10031:
			case 10032:
			case 10033:
			case 10034:
			case 10035:
			case 10042:
			case 10043:
			case 10044:
			case 10047:
			case 10048:
			case 10049:
			case 5002:
			case 5003:
			case 5004:
			case 5005:
			case 5010:
			case 5011:
			case 5012:
			case 5013:
			case 5014:
			case 5015:
			case 5016:
			case 5025:
			case 5026:
			case 9911:
			case 9912:
			case 9913:
			case 9914:
			case 9915:
			case 9921:
			case 9922:
			case 9923:
			case 10270:
			case 10271:
			case 10272:
			case 10273:
			case 10274:
			case 10275:
			case 10276:
			case 10278:
			case 10282:
			case 5140:
			case 5141:
			case 5142:
			case 5143:
			case 5144:
			case 5150:
			case 5151:
			case 10510:
			case 10511:
			case 10512:
			case 10513:
			case 10515:
			case 10521:
			case 5101:
			case 5102:
			case 5105:
			case 5106:
			case 5107:
			case 5110:
			case 12167:
			case 12168:
			case 12171:
			case 12172:
			case 12176:
			case 10894:
			case 10895:
			case 10898:
			case 10900:
			case 10901:
			case 10902:
			case 12245:
			case 12246:
			case 12247:
			case 12248:
			case 12249:
			case 12252:
			case 5085:
			case 5086:
			case 5088:
			case 5089:
			case 5090:
			case 5091:
			case 63861:
			case 63862:
			case 63863:
			case 63864:
			case 63865:
			case 63866:
			case 63867:
			case 10207:
			case 10211:
			case 10212:
			case 10320:
			case 10321:
			case 10325:
			case 10350:
			case 10351:
			case 10355:
			case 10750:
			case 10752:
			case 10754:
			case 10755:
			case 10801:
			case 10802:
			case 10803:
			case 10804:
			case 10805:
			case 10806:
			case 10911:
			case 10912:
			case 10915:
			case 10916:
			case 5540:
			case 5541:
			case 5544:
			case 13312:
			case 13315:
			case 13316:
			case 13325:
			case 13326:
			case 13329:
			case 2003:
			case 2004:
			case 2006:
			case 5066:
			case 5068:
			case 5069:
			case 5201:
			case 5202:
			case 5203:
			case 5204:
			case 5281:
			case 5284:
			case 5530:
			case 5531:
			case 5532:
			case 5533:
			case 10430:
			case 10433:
			case 13011:
			case 13012:
			case 13013:
			case 13014:
			case 13280:
			case 13283:
			case 20000:
			case 20001:
			case 20002:
			case 20003:
			case 5560:
			case 5561:
			case 5562:
			case 7084:
			case 7086:
			case 10246:
			case 10248:
			case 10380:
			case 10382:
			case 10398:
			case 10400:
			case 10492:
			case 10494:
			case 10530:
			case 10531:
			case 10532:
			case 10771:
			case 10772:
			case 10773:
			case 10975:
			case 10976:
			case 10977:
			case 12000:
			case 12001:
			case 12002:
			case 15106:
			case 15107:
			case 15108:
			case 5221:
			case 5222:
			case 5492:
			case 5493:
			case 9901:
			case 9902:
			case 10360:
			case 10361:
			case 10483:
			case 10484:
			case 10545:
			case 10546:
			case 10570:
			case 10571:
			case 10990:
			case 10991:
			case 12087:
			case 12088:
			case 13297:
			case 13298:
			case 13400:
			case 13401:
			case 15026:
			case 15027:
			case 15152:
			case 15153:
			case 2077:
			case 2084:
			case 4601:
			case 5185:
			case 5191:
			case 5212:
			case 5290:
			case 5300:
			case 5312:
			case 5401:
			case 5498:
			case 5574:
			case 5582:
			case 5609:
			case 5649:
			case 7100:
			case 7200:
			case 9289:
			case 9804:
			case 10001:
			case 10174:
			case 10221:
			case 10225:
			case 10290:
			case 10305:
			case 10310:
			case 10404:
			case 10441:
			case 10450:
			case 10469:
			case 10821:
			case 10852:
			case 10859:
			case 10864:
			case 11242:
			case 12040:
			case 12129:
			case 12205:
			case 12215:
			case 12233:
			case 12265:
			case 12310:
			case 12320:
			case 12340:
			case 12346:
			case 12403:
			case 12410:
			case 12436:
			case 12440:
			case 12450:
			case 12490:
			case 12509:
			case 12520:
			case 12820:
			case 13100:
			case 13108:
			case 13203:
			case 13209:
			case 13304:
			case 13388:
			case 13421:
			case 13480:
			case 13900:
			case 13917:
			case 15014:
			case 15053:
			case 15058:
			case 15122:
			case 15129:
			case 15138:
			case 15171:
			case 15178:
			case 15197:
			case 15246:
			case 27400:
			case 60404:
				// The sound starts before any routing, so it plays even if the dialog the tag
				// targets turns out to be missing or hidden.
				SCAudioManager.SC_PLAY_SFX ("tap");
				break;
			// Unlisted tags play nothing and still go on to the routing switch.
			default:
				{
					break;
				}
			}

			// A second pass over the same tag does the actual work, and tags missing from this
			// switch are ignored. Many cases follow one pattern: look up the owning scene by its
			// tag, skip it if it is null or not visible, then pass the tap on, so a tap whose
			// dialog is closed does nothing. Where several dialogs share one tag, each candidate
			// is tried in turn and every matching one receives the tap.
			switch (control.renderElement.GetTag ()) {
			
			// Both tags toggle the store menu bar without hiding open dialogs, unlike the store
			// category cases that follow.
			case 5010:
			case 5011: {
					ShowHideStoreMenuBar ();
					break;
				}
			
			// Each store category case hides the active dialogs before showing its own scene, so
			// the new scene is the only dialog left open.
			case 5012: {
					HideActiveUIDialogs ();
					ShowApplicancesScene ();
					break;
				}
			
			case 5016: {
					HideActiveUIDialogs ();
					ShowDecorativesScene ();
					break;
				}
			
			case 5014: {
					HideActiveUIDialogs ();
					ShowTableSetScene ();
					break;
				}
			
			case 5015: {
					HideActiveUIDialogs ();
					ShowStaffsScene (0);
					break;
				}
			
			case 5013: {
					HideActiveUIDialogs ();
					ShowBackyardItemsScene ();
					break;
				}
			
			// Enters rearrange mode. A fun-nuggets event is sent, the UI mode switches and the
			// restaurant is paused. Tag 2006 is the matching exit that unpauses it, so entering
			// without a later 2006 leaves the restaurant paused.
			case 2003:
				{
					SCEventManager.Instance.SendFunNuggetsEvent (25, 0, 0);
					ShowUIMode (SCUserInterfaceMode.eUIModeRearrange);
					SCRestaurentManager.Instance.SetIsPaused (true);
					break;
				}
			
			// Leaves rearrange mode for gameplay. The restaurant is unpaused and the user state is
			// saved, and only after that is the forced level-up check run.
			case 2006:
				{
					ShowUIMode (SCUserInterfaceMode.eUIModeGamePlay);
					SCRestaurentManager.Instance.SetIsPaused (false);
					SCUserStateManager.Instance.SaveUserStateForPlayer (true, false);

					//Forcefully check if an user is capable to level up.
					SCUserDetailsManager.Instance.CheckForLevelUp ();
					break;
				}
			
			// Tags 13011 to 13014 act on the object being placed: they place it, cancel placement,
			// flip it, or hide dialogs and store it.
			case 13011: {
					PlaceObject ();
					break;
				}
			
			case 13012: {
					CancelObjectPlacement ();
					break;
				}
			
			case 13013: {
					FlipSelectedObject ();
					break;
				}
			
			case 13014: {
					HideActiveUIDialogs ();
					StoreSelectedObject (null);

					break;
				}
			
			case 27400: {
					// The control's info payload is cast directly to SCGameObject. A null payload
					// skips the upgrade preparation.
					SCGameObject gameObject = (SCGameObject)(control.renderElement.GetInfo ());
					if (gameObject != null) {
						SCGameObjectManager.Instance.PrepareForUpgradeGameObject (gameObject);
					}

					break;
				}
			
			// Cancels every pending upgrade and returns to gameplay. The keys of mUpgradeControls
			// are object ids, cast to uint and resolved to game objects through
			// SCGameObjectManager.
			case 13015: {
					// Objects are gathered into a list first and released in a second loop. This
					// way mUpgradeControls is not being enumerated while RemoveFromUpgrade runs,
					// so any change that call makes to the collection cannot break the iteration.
					List<SCGameObject> indexlist = new List<SCGameObject> ();
					foreach (KeyValuePair<int, CRenderElement> kvp in mUpgradeControls) {
						SCGameObject gameobject = SCGameObjectManager.Instance.GetGameObjectFromId ((uint)kvp.Key);
						indexlist.Add (gameobject);
					}

					foreach (SCGameObject gameobject in indexlist) {
						// Ids with no matching object come back null from the first loop and are
						// skipped only here.
						if (gameobject != null)
							gameobject.RemoveFromUpgrade ();
					}

					ShowUIMode (SCUserInterfaceMode.eUIModeGamePlay);
					break;
				}

			// Confirms an add-new session. The add type matters only in eUIModeAddNew: the four
			// wall and floor types confirm their replaced objects, and the seed type finishes seed
			// placement. Any other mode or type simply returns to gameplay.
			case 13108: {
					if (mUIMode == SCUserInterfaceMode.eUIModeAddNew) {
						if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseWall ||
						    mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialWall ||
						    mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewBaseFloor ||
						    mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSpecialFloor) {
							ConfirmAllReplacedObjects ();
						} else if (mUIModeAddNewType == SCUIModeAddNewType.eUIAddNewSeed) {
							SeedPlacementDone ();
						}
					}
					ShowUIMode (SCUserInterfaceMode.eUIModeGamePlay);

					break;
				}
			
			// Appliance buttons reach SCAppliancesScene only while it is visible.
			case 5025:
			case 5026: {
					SCAppliancesScene applianceScene = renderElement.ChildWithTag<SCAppliancesScene> (15012, false);
					if (applianceScene != null && applianceScene.renderElement.IsVisible ()) {
						applianceScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// These tags are shared by three store scenes. The recipe store, refrigerator and
			// wooden cabinet scenes are each looked up in that order, and every one that is
			// visible receives the tag.
			case 9911:
			case 9912:
			case 9913:
			case 9914:
			case 9915:
			case 9921:
			case 9922:
			case 9923:
			case 5492:
			case 5493:
			case 5494:
			case 10246:
			case 9901:
			case 9902:
			case 5300:
			case 5312:
			case 114401: {
					SCRecipeStoreScene recipeStoreScene = renderElement.ChildWithTag<SCRecipeStoreScene> ((int)UserInterfaceSceneTags.eRecipeStoreSceneTag, false);
					if (recipeStoreScene != null && recipeStoreScene.renderElement.IsVisible ()) {
						recipeStoreScene.HandleButtonAction (control.renderElement.GetTag ());
					}

					SCStoreRefrigeratorScene storeRefrigeratorScene = renderElement.ChildWithTag<SCStoreRefrigeratorScene> ((int)UserInterfaceSceneTags.eStoreRefrigeratorSceneTag, false);
					if (storeRefrigeratorScene != null && storeRefrigeratorScene.renderElement.IsVisible ()) {
						storeRefrigeratorScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					
					SCStoreWoodenCabinetScene storeWoodenCabinetScene = renderElement.ChildWithTag<SCStoreWoodenCabinetScene> ((int)UserInterfaceSceneTags.eStoreWoodenCabinetSceneTag, false);
					if (storeWoodenCabinetScene != null && storeWoodenCabinetScene.renderElement.IsVisible ()) {
						storeWoodenCabinetScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					
					break;
				}
			
			// Table set, backyard, staff and decoratives buttons follow the same
			// lookup-then-forward pattern, each against its own scene tag.
			case 10380:
			case 10382:
			case 10310:
			case 5221:
			case 5222: {
					SCTableSetScene tableSetScene = renderElement.ChildWithTag<SCTableSetScene> (15014, false);
					if (tableSetScene != null && tableSetScene.renderElement.IsVisible ()) {
						tableSetScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 5066:
			case 5068:
			case 5069:
			case 5609: {
					SCBackyardItemsScene backyardItemsScene = renderElement.ChildWithTag<SCBackyardItemsScene> (15013, false);
					if (backyardItemsScene != null && backyardItemsScene.renderElement.IsVisible ()) {
						backyardItemsScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 12167:
			case 12168:
			case 12171:
			case 12172:
			case 10305:
			case 5185:
			case 5186: {
					SCStaffsScene staffsScene = renderElement.ChildWithTag<SCStaffsScene> (15015, false);
					if (staffsScene != null && staffsScene.renderElement.IsVisible ()) {
						staffsScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 5085:
			case 5086:
			case 5088:
			case 5089:
			case 5090:
			case 5091:
			case 10306:
			case 5201:
			case 5202:
			case 5203:
			case 5204:
			{
					SCDecorativesScene decorativesScene = renderElement.ChildWithTag<SCDecorativesScene> (15016, false);
					if (decorativesScene != null && decorativesScene.renderElement.IsVisible ()) {
						decorativesScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Tag 12040 is shared by the appliances and decoratives scenes. Both are tried,
			// appliances first, and each visible one receives it.
			case 12040:
			{
					SCAppliancesScene applianceScene = renderElement.ChildWithTag<SCAppliancesScene> (15012, false);
					if (applianceScene != null && applianceScene.renderElement.IsVisible ()) {
						applianceScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					
					SCDecorativesScene decorativesScene = renderElement.ChildWithTag<SCDecorativesScene> (15016, false);
					if (decorativesScene != null && decorativesScene.renderElement.IsVisible ()) {
						decorativesScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// Recipe cooking buttons go to SCRecipeCookScene, but only while it is visible.
			case 5140:
			case 5141:
			case 5142:
			case 5143:
			case 5144:
			case 5150:
			case 5151:
			case 5498:
			case 2084:
			case 4601:
			case 5401: {
					SCRecipeCookScene recipeCookScene = renderElement.ChildWithTag<SCRecipeCookScene> (15018, false);
					if (recipeCookScene != null && recipeCookScene.renderElement.IsVisible ()) {
						recipeCookScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
				
			case 5191: {
					SCCropStatusScene cropStatusScene = renderElement.ChildWithTag<SCCropStatusScene> ((int)UserInterfaceSceneTags.eCropStatusScene, false);
					if (cropStatusScene != null && cropStatusScene.renderElement.IsVisible ()) {
						cropStatusScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 5281: {
					SCTerrainConstructScene terrainConstructScene = renderElement.ChildWithTag<SCTerrainConstructScene> ((int)UserInterfaceSceneTags.eTerrainConstructSceneTag, false);
					if (terrainConstructScene != null && terrainConstructScene.renderElement.IsVisible ()) {
						terrainConstructScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 5212: {
					SCApplianceDeliveryStatusScene applianceDeliveryStatusScene = renderElement.ChildWithTag<SCApplianceDeliveryStatusScene> ((int)UserInterfaceSceneTags.eApplianceDeliveryStatusScene, false);
					if (applianceDeliveryStatusScene != null && applianceDeliveryStatusScene.renderElement.IsVisible ()) {
						applianceDeliveryStatusScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 5284: {
					SCTerrainConstructingScene terrainConstructingScene = renderElement.ChildWithTag<SCTerrainConstructingScene> (15021, false);
					if (terrainConstructingScene != null && terrainConstructingScene.renderElement.IsVisible ()) {
						terrainConstructingScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// Ingredient buttons go to SCIngredientsScene while it is visible. Tag 5101 also saves
			// user state.
			case 12252:
			case 5101:
			case 5102:
			case 5105:
			case 5106:
			case 5107:
			case 5110:
			case 5560:
			case 5561:
			case 5562: {
					SCIngredientsScene ingredientsScene = renderElement.ChildWithTag<SCIngredientsScene> (15017, false);
					if (ingredientsScene != null && ingredientsScene.renderElement.IsVisible ()) {
						ingredientsScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					// The save runs whether or not the ingredients scene was visible. It comes
					// after forwarding, so it records whatever the scene just changed.
					if (control.renderElement.GetTag () == 5101) {
		                    SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
					}
					break;
				}
			
			// Store item pick buttons, forwarded only while that scene is visible.
			case 10270:
			case 10271:
			case 10272:
			case 10273:
			case 10274:
			case 10275:
			case 10276:
			case 10278: {
					SCStoreItemPickScene storeItemPickScene = renderElement.ChildWithTag<SCStoreItemPickScene> ((int)UserInterfaceSceneTags.eStoreItemPickScene, false);
					if (storeItemPickScene != null && storeItemPickScene.renderElement.IsVisible ()) {
						storeItemPickScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Tags 5004, 5003 and 5005 open the in-app purchase scene for cash, coins and goodies
			// respectively. Each opens only when the tutorial handler allows in-app UI, and the
			// active dialogs are hidden first.
			case 5004:
			{
					if (SCTutorialManager.Instance ().GetTutorialHandler ().CanShowInAppUI ()) {
						HideActiveUIDialogs ();
						SCInAppPurchaseScene inAppPurchaseScene = ShowInAppScene (SCCurrencyType.eSCCurrencyCash);
						// When a combo offer pack is available, the combo offer tab is selected in
						// the opened scene. A null scene from ShowInAppScene skips this step.
						if (inAppPurchaseScene != null && SCOfferManager.Instance.IsComboOfferPackAvailable ()) {
							inAppPurchaseScene.SelectTab (SCInAppTabNames.eSCInAppTabComboOfferPack, true);
						}
					}
					break;
				}

			case 5003:
			{
					if (SCTutorialManager.Instance ().GetTutorialHandler ().CanShowInAppUI ()) {
						HideActiveUIDialogs ();
						SCInAppPurchaseScene inAppPurchaseScene = ShowInAppScene (SCCurrencyType.eSCCurrencyCoins);
						if (inAppPurchaseScene != null && SCOfferManager.Instance.IsComboOfferPackAvailable ()) {
							inAppPurchaseScene.SelectTab (SCInAppTabNames.eSCInAppTabComboOfferPack, true);
						}
					}
					break;
				}

			case 5005:
			{
					if (SCTutorialManager.Instance ().GetTutorialHandler ().CanShowInAppUI ()) {
						HideActiveUIDialogs ();
						SCInAppPurchaseScene inAppPurchaseScene = ShowInAppScene (SCCurrencyType.eSCCurrencyGoodies);
						if (inAppPurchaseScene != null && SCOfferManager.Instance.IsComboOfferPackAvailable ()) {
							inAppPurchaseScene.SelectTab (SCInAppTabNames.eSCInAppTabComboOfferPack, true);
						}
					}
					break;
				}

			// Chef hats open the same purchase scene behind the same tutorial gate, but no combo
			// tab is selected.
			case 11105:
			{
					if (SCTutorialManager.Instance ().GetTutorialHandler ().CanShowInAppUI ()) {
						HideActiveUIDialogs ();
						ShowInAppScene (SCCurrencyType.eSCCurrencyChefHats);
					}
					break;
				}

			// Picks a star dialog from the star rating and goal count, behind the in-app UI gate.
			// A nonzero rating with goals above zero, or a zero rating, shows the star-up goal
			// dialog. A rating of 5 with a goal count of zero or less shows the five-star status
			// dialog. For example, rating 3 with goal count 0 matches no branch, so nothing opens.
			case 5002:
			case 5582:
			case 12057:
			{
					if (SCTutorialManager.Instance ().GetTutorialHandler ().CanShowInAppUI ()) {
						if (SCUserDetailsManager.Instance.GetStarRating () != 0u && SCUserDetailsManager.Instance.GetStarUpGoalCount () > 0) {
							ShowStarUpGoalDialogUI (false);
						} else if (SCUserDetailsManager.Instance.GetStarRating () == 0u) {
							ShowStarUpGoalDialogUI (false);
						} else if (SCUserDetailsManager.Instance.GetStarRating () == 5u) {
							ShowStarFiveStatusDialog ();
						}
					}
					break;
				}

			// Purchase-related tags may belong to the in-app purchase scene or to the native ad
			// dialog. Both are tried, and each visible one receives the tag.
			case 5544:
			case 5530:
			case 5531:
			case 5532:
			case 5533:
			case 12087:
			{
					SCInAppPurchaseScene inAppPurchaseScene = renderElement.ChildWithTag<SCInAppPurchaseScene> (28000, false);
					if (inAppPurchaseScene != null && inAppPurchaseScene.renderElement.IsVisible ()) {
						// The in-app scene's handler takes the tag as uint, unlike the int
						// HandleButtonAction used by most dialogs.
						inAppPurchaseScene.HandleButtonTapped ((uint)control.renderElement.GetTag ());
					}

					SCFBNativeAdDialog nativeAdDialog = renderElement.ChildWithTag<SCFBNativeAdDialog> ((int)UserInterfaceSceneTags.eFBNativeAdDialog, false);
					if (nativeAdDialog != null && nativeAdDialog.renderElement.IsVisible ()) {
						nativeAdDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// The in-app purchase scene must exist when this tag arrives, because it is used
			// without a null or visibility test.
			case 12820:
			{
					SCInAppPurchaseScene inAppPurchaseScene = renderElement.ChildWithTag<SCInAppPurchaseScene> (28000, false);
					inAppPurchaseScene.HandleButtonTapped ((uint)control.renderElement.GetTag ());
					break;
				}

			case 12176:
			{
					SCFBNativeAdDialog nativeAdDialog = renderElement.ChildWithTag<SCFBNativeAdDialog> ((int)UserInterfaceSceneTags.eFBNativeAdDialog, false);
					if (nativeAdDialog != null && nativeAdDialog.renderElement.IsVisible ()) {
						nativeAdDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Chef circle buttons, including 60404, go to SCChefCircleScene while it is visible.
			case 10033:
			case 10034:
			case 10035:
			case 10042:
			case 10043:
			case 10044:
			case 10047:
			case 10048:
			case 10049:
			case 10990:
			case 10207:
			case 10975:
			case 10976:
			case 10483:
			case 10108:
			case 60404:
			{
					SCChefCircleScene chefCircleScene = renderElement.ChildWithTag<SCChefCircleScene> ((int)UserInterfaceSceneTags.eChefCircleScene, false);
					if (chefCircleScene != null && chefCircleScene.renderElement.IsVisible ()) {
						chefCircleScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Chef store, food truck and order now buttons each reach their single owning scene
			// only while it is visible.
			case 10248:
			{
					SCChefStoreScene chefStoreScene = renderElement.ChildWithTag<SCChefStoreScene> ((int)UserInterfaceSceneTags.eChefStoreScene, false);
					if (chefStoreScene != null && chefStoreScene.renderElement.IsVisible ()) {
						chefStoreScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10282:
			case 9289:
			case 10290:
			{
					SCFoodTruckScene foodTruckScene = renderElement.ChildWithTag<SCFoodTruckScene> ((int)UserInterfaceSceneTags.eFoodTruckScene, false);
					if (foodTruckScene != null && foodTruckScene.renderElement.IsVisible ()) {
						foodTruckScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 63861:
			case 63862:
			case 63863:
			case 63864:
			case 63865:
			case 63866:
			case 63867:
			case 10430:
			case 10433:
			case 10494:
			{
					SCOrderNowScene orderNowScene = renderElement.ChildWithTag<SCOrderNowScene> ((int)UserInterfaceSceneTags.eOrderNowScene, false);
					if (orderNowScene != null && orderNowScene.renderElement.IsVisible ()) {
						orderNowScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10441:
			case 10450:
			{
					SCOrderDeliveredScene orderDeliveredScene = renderElement.ChildWithTag<SCOrderDeliveredScene> ((int)UserInterfaceSceneTags.eOrderDeliveredScene, false);
					if (orderDeliveredScene != null && orderDeliveredScene.renderElement.IsVisible ()) {
						orderDeliveredScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Catering order buttons go to the catering order scene. The tag groups that follow
			// each map to one catering dialog: cool-down, completion, help, extend time and
			// cancel.
			case 10894:
			case 10895:
			case 10750:
			case 10754:
			case 10755:
			case 10771:
			case 10772:
			case 10773:
			{
					SCCateringOrderScene cateringOrderScene = renderElement.ChildWithTag<SCCateringOrderScene> ((int)UserInterfaceSceneTags.eCateringOrderScene, false);
					if (cateringOrderScene != null && cateringOrderScene.renderElement.IsVisible ()) {
						cateringOrderScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10859:
			case 10864:
			{
					SCCateringCoolDownScene cateringCoolDownScene = renderElement.ChildWithTag<SCCateringCoolDownScene> ((int)UserInterfaceSceneTags.eCateringCoolDownScene, false);
					if (cateringCoolDownScene != null && cateringCoolDownScene.renderElement.IsVisible ()) {
						cateringCoolDownScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10821:
			{
					SCCateringOrderCompletionDialog cateringOrderCompletionDialog = renderElement.ChildWithTag<SCCateringOrderCompletionDialog> ((int)UserInterfaceSceneTags.eCateringOrderCompletionDialog, false);
					if (cateringOrderCompletionDialog != null && cateringOrderCompletionDialog.renderElement.IsVisible ()) {
						cateringOrderCompletionDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10852:
			{
					SCCateringHelpAlertDialog cateringHelpAlertDialog = renderElement.ChildWithTag<SCCateringHelpAlertDialog> ((int)UserInterfaceSceneTags.eCateringHelpAlertDialog, false);
					if (cateringHelpAlertDialog != null && cateringHelpAlertDialog.renderElement.IsVisible ()) {
						cateringHelpAlertDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10898:
			case 10900:
			{
					SCCateringExtendTimeDialog cateringExtendTimeDialog = renderElement.ChildWithTag<SCCateringExtendTimeDialog> ((int)UserInterfaceSceneTags.eCateringExtendTimeDialog, false);
					if (cateringExtendTimeDialog != null && cateringExtendTimeDialog.renderElement.IsVisible ()) {
						cateringExtendTimeDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10901:
			case 10902:
			{
					SCCateringCancelEventDialog cateringCancelEventDialog = renderElement.ChildWithTag<SCCateringCancelEventDialog> ((int)UserInterfaceSceneTags.eCateringCancelEventDialog, false);
					if (cateringCancelEventDialog != null && cateringCancelEventDialog.renderElement.IsVisible ()) {
						cateringCancelEventDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10440:
			{
					SCOrderDeliveryBreakScene orderDeliveryBreakScene = renderElement.ChildWithTag<SCOrderDeliveryBreakScene> ((int)UserInterfaceSceneTags.eOrderDeliveryBreakScene, false);
					if (orderDeliveryBreakScene != null && orderDeliveryBreakScene.renderElement.IsVisible ()) {
						orderDeliveryBreakScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Tag 10325 reaches only the add-water scene. Tags 10521 and 10492 below try the
			// add-water scene and then the recipe cook scene, and each visible one receives the
			// tag.
			case 10325:
			{
					SCAddWaterScene addWaterScene = renderElement.ChildWithTag<SCAddWaterScene> ((int)UserInterfaceSceneTags.eAddWaterScene, false);
					if (addWaterScene != null && addWaterScene.renderElement.IsVisible ()) {
						addWaterScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10521:
			case 10492:
			{
					SCAddWaterScene addWaterScene = renderElement.ChildWithTag<SCAddWaterScene> ((int)UserInterfaceSceneTags.eAddWaterScene, false);
					if (addWaterScene != null && addWaterScene.renderElement.IsVisible ()) {
						addWaterScene.HandleButtonAction (control.renderElement.GetTag ());
					}

					SCRecipeCookScene recipeCookScene = renderElement.ChildWithTag<SCRecipeCookScene> (15018, false);
					if (recipeCookScene != null && recipeCookScene.renderElement.IsVisible ()) {
						recipeCookScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Invite friend buttons, forwarded while that scene is visible.
			case 10030:
			case 10031:
			case 10032:	{
					SCInviteFriendScene inviteFriendScene = renderElement.ChildWithTag<SCInviteFriendScene> ((int)UserInterfaceSceneTags.eInviteFriendScene, false);
					if (inviteFriendScene != null && inviteFriendScene.renderElement.IsVisible ()) {
						inviteFriendScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Game center login alert buttons, forwarded while the alert is visible.
			case 5911:
			case 5915:
			case 5916:
				{
					SCGameCenterLoginAlertDialog gameCenterLoginAlertDialog = renderElement.ChildWithTag<SCGameCenterLoginAlertDialog> ((int)UserInterfaceSceneTags.eGameCenterLoginAlertScene, false);
					if (gameCenterLoginAlertDialog != null && gameCenterLoginAlertDialog.renderElement.IsVisible ()) {
						gameCenterLoginAlertDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
				
			// Tags 10410 and 10411 are shared by the sync alert and the play-current alert. Both
			// are tried in that order.
			case 10410:
			case 10411: {
					SCGCSyncAlertDialog gameCenterSyncAlertDialog = renderElement.ChildWithTag<SCGCSyncAlertDialog> (15045, false);
					if (gameCenterSyncAlertDialog != null && gameCenterSyncAlertDialog.renderElement.IsVisible ()) {
						gameCenterSyncAlertDialog.HandleButtonAction (control.renderElement.GetTag ());
					}

					SCGCPlayCurrentAlertDialog gameCenterPlayCurrentAlertDialog = renderElement.ChildWithTag<SCGCPlayCurrentAlertDialog> (15046, false);
					if (gameCenterPlayCurrentAlertDialog != null && gameCenterPlayCurrentAlertDialog.renderElement.IsVisible ()) {
						gameCenterPlayCurrentAlertDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10415: {
					SCIncreasedGoodiesMaxCount increasedGoodiesMaxCount = renderElement.ChildWithTag<SCIncreasedGoodiesMaxCount> (15047, false);
					if (increasedGoodiesMaxCount != null && increasedGoodiesMaxCount.renderElement.IsVisible ()) {
						increasedGoodiesMaxCount.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case SCDefines.SC_STORAGE_FULL_OK_BUTTON_TAG:
			case SCDefines.SC_STORAGE_FULL_CANCEL_BUTTON_TAG: {
					// Unlike most cases, the storage-full dialog gets the tag whenever it exists,
					// visible or not.
					SCStorageFullDialog storageFullDialog = renderElement.ChildWithTag<SCStorageFullDialog> ((int)UserInterfaceSceneTags.eStorageFullDialogScene, false);
					
					if (storageFullDialog != null) {
						storageFullDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Confirms a purchase through whichever of the out-of-currency and instant dialogs
			// exist. Neither is checked for visibility, so if both exist both act, and
			// HideActiveUIDialogs runs after each one.
			case 5540: {
					SCOutOfCurrencyDialog outOfCurrencyDialog = renderElement.ChildWithTag<SCOutOfCurrencyDialog> ((int)UserInterfaceSceneTags.eOutOfCurrencyDialog, false);
					if (outOfCurrencyDialog != null) {
						outOfCurrencyDialog.BuyButtonTapped ();
						/* Close the out of currency dialog upon purchasing the currency */
						outOfCurrencyDialog.CloseDialog ();
						/* Close all the other dialog UIs associated with this one*/
						HideActiveUIDialogs ();
					}
					
					// The instant dialog path runs even after the out-of-currency path has closed
					// its own dialog.
					SCInstantDialog instantDialog = renderElement.ChildWithTag<SCInstantDialog> ((int)UserInterfaceSceneTags.eInstantDialog, false);
					if (instantDialog != null) {
						instantDialog.InstantButtonTapped ();
						
						/* Close other dialog uis associated with this one */
						HideActiveUIDialogs ();
					}

					break;
				}

			// The cancel counterpart of 5540. It closes the out-of-currency dialog and tells the
			// instant dialog it closed, and both are skipped if absent. The bypass reset below
			// runs in every case.
			case 5541: {
					SCOutOfCurrencyDialog outOfCurrencyDialog = renderElement.ChildWithTag<SCOutOfCurrencyDialog> ((int)UserInterfaceSceneTags.eOutOfCurrencyDialog, false);
					if (outOfCurrencyDialog != null) {
						outOfCurrencyDialog.CloseDialog ();
					}
					
					SCInstantDialog instantDialog = renderElement.ChildWithTag<SCInstantDialog> ((int)UserInterfaceSceneTags.eInstantDialog, false);
					if (instantDialog != null) {
						instantDialog.InstantDialogClosed ();
						
						/* Close other dialog uis associated with this one */
						HideActiveUIDialogs ();
					}
					
					// Reset the bypass variable to empty, cannot depend on this again.
					SCEventManager.Instance.SetBypassGlobalVariables (string.Empty, 0);
					break;
				}
			
			// These tags are shared by the special object scene and the wine counter scene. Each
			// one that exists, visible or not, handles the tag, and the active dialogs are hidden
			// afterwards.
			case 10985:
			case 10986:
			case 10938:
			case 10939:
			case 10940:
			case 5686:
			case 5687:
			case 10844:
			case 10845:
			case 4706:
			case 9948:
			case 10950: {
					SCSpecialObjectUIScene specialObjectScene = renderElement.ChildWithTag<SCSpecialObjectUIScene> (17003, false);
					if (specialObjectScene != null) {
						specialObjectScene.HandleButtonAction (control.renderElement.GetTag ());
						
						/* Close all the other dialog UIs associated with this one*/
						HideActiveUIDialogs ();
					}
					
					// This runs even when the special object scene above already handled the tag.
					SCWineCounterUIScene wineCounterScene = renderElement.ChildWithTag<SCWineCounterUIScene> ((int)UserInterfaceSceneTags.eWineCounterUISceneTag, false);
					if (wineCounterScene != null) {
						wineCounterScene.HandleButtonAction (control.renderElement.GetTag ());
						
						/* Close all the other dialog UIs associated with this one*/
						HideActiveUIDialogs ();
					}
					
					break;
				}

			// Closes the out-of-currency dialog if present, then opens the goodies purchase scene
			// in every case, with no tutorial gate.
			case 5574:
			{
					SCOutOfCurrencyDialog outOfCurrencyDialog = renderElement.ChildWithTag<SCOutOfCurrencyDialog> ((int)UserInterfaceSceneTags.eOutOfCurrencyDialog, false);
					if (outOfCurrencyDialog != null) {
						outOfCurrencyDialog.CloseDialog ();
					}
					ShowInAppScene (SCCurrencyType.eSCCurrencyGoodies);
					break;
				}
			
			// Opens the settings scene directly. Tags handled inside that scene are routed to it
			// further down.
			case 2004: {
					ShowSettingsScene ();
					break;
				}
			
			// Profile visitor dialog button, forwarded only while the dialog is visible.
			case 12000: {
					SCProfileVisitorDialog profileVisitorDialog = renderElement.ChildWithTag<SCProfileVisitorDialog> ((int)UserInterfaceSceneTags.eProfileVisitorDialog, false);
					if (profileVisitorDialog != null && profileVisitorDialog.renderElement.IsVisible ()) {
						profileVisitorDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Daily login bonus buttons, forwarded only while that scene is visible.
			case 10510:
			case 10511:
			case 10512:
			case 10513:
			case 10515:{
					SCDailyLoginBonusScene dailyLoginBonus = renderElement.ChildWithTag<SCDailyLoginBonusScene> ((int)UserInterfaceSceneTags.eDailyLoginBonusScene, false);
					if(dailyLoginBonus != null && dailyLoginBonus.renderElement.IsVisible()){
						dailyLoginBonus.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Community event dialogs take the whole control through HandleTouchEndEvent rather
			// than just the tag.
			case 15138:
			{
					SCCommunityEventIntroDialog communityEventIntroDialog = renderElement.ChildWithTag<SCCommunityEventIntroDialog> ((int)UserInterfaceSceneTags.eCommunityEventIntroDialog, false);
					if (communityEventIntroDialog != null && communityEventIntroDialog.renderElement.IsVisible()) {
							communityEventIntroDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 15232: 
			{
					SCCommunityEventStatusDialog communityEventStatusDialog = renderElement.ChildWithTag<SCCommunityEventStatusDialog> ((int)UserInterfaceSceneTags.eCommunityEventStatusDialog, false);
					if (communityEventStatusDialog != null && communityEventStatusDialog.renderElement.IsVisible()) {
						communityEventStatusDialog.HandleTouchEndEvent (control);
					}
					break;
			}

		// These tags belong to SCCommunityEventDialog and are forwarded only while it is visible.
		case 15106:
		case 15107:
		case 15108:
		case 15026:
		case 15027:
		case 15014:
		case 15043:
		case 15053:
		case 15058:
		case 15171:
		case 15246:
			{
					SCCommunityEventDialog communityEventDialog = renderElement.ChildWithTag<SCCommunityEventDialog> ((int)UserInterfaceSceneTags.eCommunityEventDialog, false);
					if (communityEventDialog != null && communityEventDialog.renderElement.IsVisible()) {
							communityEventDialog.HandleTouchEndEvent (control);
					} //end if
					break;
			} //end case
			
			// Tag 15122 is used by more than one community event dialog, so the owner is found
			// from the tapped control's parent element. Parent tag 15099 means the success dialog,
			// and 15101 means the top contributor dialog. Any other parent, or no parent, does
			// nothing.
			case 15122:
			{
					CRenderElement superParentElement = control.renderElement.GetParentElement ();
					if (superParentElement != null) {
							int parentElementTag = superParentElement.GetTag ();
							switch (parentElementTag) {
							case 15099:
								{
									// The dialog component is taken from the parent's game object
									// instead of being looked up by tag from this scene.
									SCCommunityEventSuccessDialog communityEventSuccessDialog = superParentElement.gameObject.GetComponent <SCCommunityEventSuccessDialog> ();
									if (communityEventSuccessDialog != null && communityEventSuccessDialog.renderElement.IsVisible()) {
										communityEventSuccessDialog.HandleTouchEndEvent (control);
									} //end if
									break;
								} //end case

							case 15101:
								{
									SCCommunityEventTopContributorDialog communityEventTopContributorDialog = superParentElement.gameObject.GetComponent<SCCommunityEventTopContributorDialog> ();
									if (communityEventTopContributorDialog != null && communityEventTopContributorDialog.renderElement.IsVisible()) {
										communityEventTopContributorDialog.HandleTouchEndEvent (control);
									}//end if

									break;
								}//end case

							default:
								{
									break;
								}//end default
							} //end switch
					} //end if

					break;
			} //end case

			// Failure and info community event dialogs also take the control, and only while
			// visible.
			case 15129:
			{
					SCCommunityEventFailureDialog communityEventFailureDialog = renderElement.ChildWithTag<SCCommunityEventFailureDialog> ((int)UserInterfaceSceneTags.eCommunityEventFailureDialog, false);
					if (communityEventFailureDialog != null && communityEventFailureDialog.renderElement.IsVisible()) {
							communityEventFailureDialog.HandleTouchEndEvent (control);
					}

					break;
			} //end case

			case 15153:
			{
					SCCommunityEventInfoDialog communityEventInfoDialog = renderElement.ChildWithTag<SCCommunityEventInfoDialog> ((int)UserInterfaceSceneTags.eCommunityEventInfoDialog, false);
					if (communityEventInfoDialog != null && communityEventInfoDialog.renderElement.IsVisible()) {
							communityEventInfoDialog.HandleTouchEndEvent (control);
					}

					break;
			} //end case

			// Settings scene buttons, forwarded while the settings scene is visible.
			case 5900:
			case 5901:
			case 5902:
			case 5903:
			case 5905:
			case 5906:
			case 5907:
			case 5908:
			case 10375:
			case 12510:
			case 10333:
				{
					SCSettingsScene settingsScene = renderElement.ChildWithTag<SCSettingsScene> ((int)UserInterfaceSceneTags.eSettingsScene, false);
					if (settingsScene != null && settingsScene.renderElement.IsVisible ()) {
						settingsScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Video ad and offer wall tags are offered to three dialogs in turn. None is checked
			// for visibility, so each one that exists receives the tag.
			case 10545:
			case 10546:
				{
					SCVideoAdBeginDialog videoAdBeginDialog = renderElement.ChildWithTag<SCVideoAdBeginDialog> ((int)UserInterfaceSceneTags.eVideoAdBeginDialog, false);
					if (videoAdBeginDialog != null) {
						videoAdBeginDialog.HandleButtonAction (control.renderElement.GetTag ());
					}

					SCOfferWallRewardDialog offerWallRewardDialog = renderElement.ChildWithTag<SCOfferWallRewardDialog> ((int)UserInterfaceSceneTags.eOfferWallRewardDialog, false);
					if (offerWallRewardDialog != null) {
						offerWallRewardDialog.HandleButtonAction (control.renderElement.GetTag ());
					}

					SCVideoAdEndDialog videoAdEndDialog = renderElement.ChildWithTag<SCVideoAdEndDialog> ((int)UserInterfaceSceneTags.eVideoAdEndDialog, false);
					if (videoAdEndDialog != null) {
						videoAdEndDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10338:
				{
					SCLanguageSelectionDialog languageSelectionDialog = renderElement.ChildWithTag<SCLanguageSelectionDialog> (28011, false);
					if (languageSelectionDialog != null && languageSelectionDialog.renderElement.IsVisible ()) {
						languageSelectionDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10376:
				{
					SCLocalNotificationSelectionDialog localNotificationSelectionDialog = renderElement.ChildWithTag<SCLocalNotificationSelectionDialog> (28012, false);
					if (localNotificationSelectionDialog != null && localNotificationSelectionDialog.renderElement.IsVisible ()) {
						localNotificationSelectionDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Change restaurant name buttons use the uint HandleButtonTapped of that dialog.
			case 5918:
			case 5919:
			case 6917:
				{
					SCChangeRestaurantNameDialog changeRestaurantNameDialog = renderElement.ChildWithTag<SCChangeRestaurantNameDialog> ((int)UserInterfaceSceneTags.eChangeRestaurantNameDialog, false);
					if (changeRestaurantNameDialog != null && changeRestaurantNameDialog.renderElement.IsVisible ()) {
						changeRestaurantNameDialog.HandleButtonTapped ((uint)control.renderElement.GetTag ());
					}
					break;
				}

			case 10903:
			case 10904:
				{
					SCServingsUpgradeDialog servingsUpgradeDialog = renderElement.ChildWithTag<SCServingsUpgradeDialog> ((int)UserInterfaceSceneTags.eServingsUpgradeDialog, false);
					if (servingsUpgradeDialog != null && servingsUpgradeDialog.renderElement.IsVisible ()) {
						servingsUpgradeDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 12262:
				{
					SCSpeedyServiceActive speedyServiceActive = renderElement.ChildWithTag<SCSpeedyServiceActive> (15072, false);
					if (speedyServiceActive != null && speedyServiceActive.renderElement.IsVisible ()) {
						speedyServiceActive.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Opens the chef circle once the player's level reaches SC_LEVEL_TO_UNLOCK_SOCIAL.
			// Below that level the tap does nothing.
			case 5649:
				{
					uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();
					if (levelNumber >= SCDefaults.SC_LEVEL_TO_UNLOCK_SOCIAL) {
						// An alert replaces the scene only when all three conditions hold: play is
						// from the local save, no tutorial is active, and the server is
						// unreachable. For example, with the local save, no tutorial and a
						// reachable server, the scene opens.
						if (SCGameTimeManager.Instance ().IsInLocalSave () && !SCTutorialManager.Instance ().GetIsTutorialActive () && !SCNetworkInterface.Instance ().IsServerReachable ()) {
							SCUtilities.ShowAlertDialogForString ("NO_CHEF_CIRCLE", CLocalizationManager.Instance ().GetLocalizedStringForKey ("NO_CHEF_CIRCLE_DESC"), 100, "RETRY_LATER", string.Empty);
						} else {
							ShowChefCircleScene (1, 0);
						}

						// This runs after either branch above, so the friends permission can be
						// requested even when the alert was shown. The request needs Facebook
						// enabled, an open session, and a permission that is neither granted nor
						// declined, so a player who declined is not asked again.
						if (SCGameStateManager.Instance.IsFacebookEnabled () && CFacebookHandler.SharedManager ().IsSessionOpen ()) {
							List<string> friendPermissions = new List<string> ();
							friendPermissions.Add (CFacebookHandler.kFBPermissionUserFriends);
							if (!CFacebookHandler.SharedManager ().HasGrantedPermission (CFacebookHandler.kFBPermissionUserFriends) && !CFacebookHandler.SharedManager ().HasDeclinedPermission (CFacebookHandler.kFBPermissionUserFriends)) {
								// The outcome arrives later through
								// SCFacebookFriend.FBUserFriendsReadPermissionRequestComplete, not
								// in this method.
								CFacebookHandler.SharedManager ().RequestReadPermissions (friendPermissions, SCFacebookFriend.Instance, new CSelectorWithParam (SCFacebookFriend.Instance.FBUserFriendsReadPermissionRequestComplete), null);
							}
						}
					}
					break;
				}

			// Below SC_LEVEL_TO_HIDE_HELP_DIALOG, the help button shows dialog two when the
			// tutorial handler allows it and dialog one otherwise, and sends the matching number
			// (2 or 1) in the tapped event. At or above that level it does nothing.
			case 10174:
				{
					uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();
					if (levelNumber < SCDefaults.SC_LEVEL_TO_HIDE_HELP_DIALOG) {
						if (SCTutorialManager.Instance ().GetTutorialHandler ().CanShowHelpDialogTwo ()) {
							ShowHelpDialogTwo ();
							SCEventManager.Instance.SendTutorialHelpDialogTappedEvent (2);
						} else {
							ShowHelpDialogOne ();
							SCEventManager.Instance.SendTutorialHelpDialogTappedEvent (1);
						}
					}
					break;
				}

			// The arrived truck id is read and focused before it is reset to 0, so the reset must
			// stay after the focus. The truck button is then hidden.
			case 13100:
				{
					int truckEntityId = SCCateringOrderManager.Instance.GetArrivedTruckEntityID ();
					FocusCateringTruck (truckEntityId);
					// The button is fetched by the same tag 13100 it was tapped with and must
					// exist, because it is hidden without a null test.
					CControlElement truckButton = renderElement.ChildWithTag<CControlElement> (13100, false);
					SCCateringOrderManager.Instance.SetArrivedTruckEntityID (0);
					truckButton.renderElement.SetIsVisible (false);
					break;
				}

			case 10404:
				{
					ShowFBStarUpShareDialog ();
					break;
				}

			// Focuses the catering truck with a fixed id, then moves the animated button
			// identified by this same tag.
			case 15152:
				{
					FocusCateringTruck (10180);
					MoveAnimBtn (false, true, 15152u);
					break;
				}
			
			// Leaves a visited restaurant. The user state is unloaded,
			// ReturnFromOthersProfileVisit runs, and the friend restaurant is removed, in that
			// order.
			case 2077:
			{
					SCUserStateManager.Instance.UnloadUserState (true);
					SCUserStateManager.Instance.ReturnFromOthersProfileVisit ();
					RemoveFriendRestaurant ();
					break;
				}
			
			// Neighbour menu tags go to the HUD whenever it exists, with no visibility test.
			case 10020:
			case 10530:
			case 10484:
			case 10469: {
					SCNeighbourMenuHud neighbourHud = renderElement.ChildWithTag<SCNeighbourMenuHud> ((int)UserInterfaceSceneTags.eNeighbourMenuHud, false);
					if (neighbourHud != null) {
						neighbourHud.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// About, feedback note, game reminder and five-star status buttons each reach their
			// dialog only while it is visible.
			case 7010:
			case 7011: {
					SCAboutScene aboutScene = renderElement.ChildWithTag<SCAboutScene> ((int)UserInterfaceSceneTags.eAboutScene, false);
					if (aboutScene != null && aboutScene.renderElement.IsVisible ()) {
						aboutScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 7061: {
					SCFeedbackNoteDialog feedbackNoteDialog = renderElement.ChildWithTag<SCFeedbackNoteDialog> (17306, false);
					if (feedbackNoteDialog != null && feedbackNoteDialog.renderElement.IsVisible ()) {
						feedbackNoteDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10066: {
					SCGameReminderDialog gameReminderDialog = renderElement.ChildWithTag<SCGameReminderDialog> (17307, false);
					if (gameReminderDialog != null && gameReminderDialog.renderElement.IsVisible ()) {
						gameReminderDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// After the star-up goal dialog handles the tap, a placement defect check runs whether
			// or not the dialog was found or visible.
			case 10076: {
					SCStarUpGoalDialog starUpGoalDialog = renderElement.ChildWithTag<SCStarUpGoalDialog> (17308, false);
					if (starUpGoalDialog != null && starUpGoalDialog.renderElement.IsVisible ()) {
						starUpGoalDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					
					CheckAndShowObjectPlacementDefect ();
					break;
				}
			
			case 12025: {
					SCStarFiveStatusDialog starFiveStatusDialog = renderElement.ChildWithTag<SCStarFiveStatusDialog> (17310, false);
					if (starFiveStatusDialog != null && starFiveStatusDialog.renderElement.IsVisible ()) {
						starFiveStatusDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10096: {
					SCCuisineIntroDialog cuisineIntroDialog = renderElement.ChildWithTag<SCCuisineIntroDialog> ((int)UserInterfaceSceneTags.eCuisineIntroDialogSceneTag, false);
					if (cuisineIntroDialog != null && cuisineIntroDialog.renderElement.IsVisible ()) {
						cuisineIntroDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
				
			// New-recipe-cooked buttons, forwarded only while that scene is visible.
			case 10991:
			case 10977:
			case 5290:{
					SCNewRecipeCookedScene newRecipeCookedScene = renderElement.ChildWithTag<SCNewRecipeCookedScene> (17001, false);
					if (newRecipeCookedScene != null && newRecipeCookedScene.renderElement.IsVisible ()) {
						newRecipeCookedScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10320:
			case 10321: {
					SCChefStoreItemRemoveDialog chefStoreItemDialog = renderElement.ChildWithTag<SCChefStoreItemRemoveDialog> (15043, false);
					if (chefStoreItemDialog != null && (chefStoreItemDialog != null) && chefStoreItemDialog.renderElement.IsVisible ()) {
						chefStoreItemDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// In-app offer and general offer scene buttons, each forwarded only while its scene is
			// visible.
			case 7084:
			case 7086: {
					SCInAppOfferScene inAppOfferScene = renderElement.ChildWithTag<SCInAppOfferScene> (15027, false);
					if (inAppOfferScene != null && inAppOfferScene.renderElement.IsVisible ()) {
						inAppOfferScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10211:
			case 10212: {
					SCInAppGeneralOfferScene inAppGeneralOfferScene = renderElement.ChildWithTag<SCInAppGeneralOfferScene> (15038, false);
					if (inAppGeneralOfferScene != null && inAppGeneralOfferScene.renderElement.IsVisible ()) {
						inAppGeneralOfferScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// Shows the chef hats panel, then slides out the special event panel and both daily
			// calendar panels. The panel is fetched under tag 12057 and must exist, because it is
			// used without a null test.
			case 12053: {
					// Purchase wall for the chef hats.
					SCChefHatsPanel chefHatsPanel = renderElement.ChildWithTag<SCChefHatsPanel> (12057, false);
					chefHatsPanel.Show (true, true);
					
					SlideOutSpecialEventPanel ();
					SlideOutDailyCalendarCmngSoonPanel ();
					SlideOutDailyCalendarEventPanel ();

					break;
				}
			
			case 7100: {
					// The control's info must hold the offer pack name as a string, since it is
					// cast directly.
					string offerPackName = (string)(control.renderElement.GetInfo ());
					
					// Check if it is coins pack or combo pack or small combo pack.
					int offerType = 0;
					bool bIsComboOffer = false;
					// The offer type and combo flag come from the stored in-app offer info when
					// present, and otherwise from the offer config looked up by pack name.
					SCOfferStore offerInfo = SCUserDetailsManager.Instance.GetInAppOfferInfo ();
					if (offerInfo != null) {
						offerType = (int)offerInfo.GetOfferType ();
						bIsComboOffer = offerInfo.IsComboOffer ();
					} else {
						offerType = (int)SCInAppOfferConfigManager.Instance.GetOfferPackTpye (offerPackName);
						bIsComboOffer = SCInAppOfferConfigManager.Instance.IsComboOffer (offerPackName);
					}
				
					// Type 0 and combo offers open ShowOfferPackScene, and every other type opens
					// ShowGeneralOfferPackScene. Without stored info the source is 0 and the id is
					// -1; with info, both come from it. For example, no info with config type 2
					// and no combo gives ShowGeneralOfferPackScene(name, 0, -1).
					if (offerType == 0) {
						if (offerInfo == null) {
							ShowOfferPackScene (offerPackName, 0, -1);
						} else {
							ShowOfferPackScene (offerPackName, offerInfo.GetOfferSource (), offerInfo.GetOfferSourceId ());
						}
					} else if (bIsComboOffer == true) {
						if (offerInfo == null) {
							ShowOfferPackScene (offerPackName, 0, -1);
						} else {
							ShowOfferPackScene (offerPackName, offerInfo.GetOfferSource (), offerInfo.GetOfferSourceId ());
						}
					} else {
						if (offerInfo == null) {
							ShowGeneralOfferPackScene (offerPackName, 0, -1);
						} else {
							ShowGeneralOfferPackScene (offerPackName, offerInfo.GetOfferSource (), offerInfo.GetOfferSourceId ());
						}
					}
					break;
				}
			
			// The booster pack dialog opens when the pack can display and is inactive. The status
			// dialog opens when it cannot display and is active. The other two combinations open
			// nothing.
			case 7200: {
					if (SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo ().CanDisplay () == true && SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo ().IsActive () == false) {
						/* Called only if booster pack is not active */
						ShowBoosterPackDialog ();
					} else if (SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo ().CanDisplay () == false && SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo ().IsActive () == true) {
						/* Called only if booster pack is active */
						ShowBoosterPackStatusDialog ();
					}
					break;
				}
			
			case 10570:
			case 10571:	{
					// Booster pack and booster status dialogs receive the tag whenever they exist,
					// visible or not.
					SCBoosterPackDialog boosterPackDialog = renderElement.ChildWithTag<SCBoosterPackDialog> ((int)UserInterfaceSceneTags.eBoosterPackDialog, false);
					if (boosterPackDialog != null) {
						boosterPackDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10752: {
					SCBoosterPackStatusDialog boosterPackStatusDialog = renderElement.ChildWithTag<SCBoosterPackStatusDialog> ((int)UserInterfaceSceneTags.eBoosterPackStatusDialog, false);
					if (boosterPackStatusDialog != null) {
						boosterPackStatusDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			// Rate now, play-with-friend and gift dialog buttons, each forwarded only while its
			// dialog is visible.
			case 10010:
			case 10011:
			case 10012: {
					SCRateNowScene rateNowScene = renderElement.ChildWithTag<SCRateNowScene> ((int)UserInterfaceSceneTags.eRateNowScene, false);
					if (rateNowScene != null && rateNowScene.renderElement.IsVisible ()) {
						rateNowScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10021:
			case 10022: {
					SCPlayWithFriendDialog playWithFriendDialog = renderElement.ChildWithTag<SCPlayWithFriendDialog> ((int)UserInterfaceSceneTags.ePlayWithFriendScene, false);
					if (playWithFriendDialog != null && playWithFriendDialog.renderElement.IsVisible ()) {
						playWithFriendDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10027:
			case 10028: {
					SCYouHaveAGiftDialog youHaveAGiftDialog = renderElement.ChildWithTag<SCYouHaveAGiftDialog> ((int)UserInterfaceSceneTags.eYouHaveAGiftScene, false);
					if (youHaveAGiftDialog != null && youHaveAGiftDialog.renderElement.IsVisible ()) {
						youHaveAGiftDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// Tags 5631 and 5632 are shared by three credit or defect dialogs. Each visible one
			// receives the tag, in the order written.
			case 5631:
			case 5632: {
					SCServerDownCreditDialog serverDownCreditDialog = renderElement.ChildWithTag<SCServerDownCreditDialog> ((int)UserInterfaceSceneTags.eServerDownCreditDialog, false);
					if (serverDownCreditDialog != null && serverDownCreditDialog.renderElement.IsVisible ()) {
						serverDownCreditDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					
					SCPlacementDefectDialog placementDefectDialog = renderElement.ChildWithTag<SCPlacementDefectDialog> ((int)UserInterfaceSceneTags.ePlacementDefectDialog, false);
					if (placementDefectDialog != null && placementDefectDialog.renderElement.IsVisible ()) {
						placementDefectDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					
					SCWineCounterUpgradeCreditDialog wineCounterUpgradeCreditDialog = renderElement.ChildWithTag<SCWineCounterUpgradeCreditDialog> (15033, false);
					if (wineCounterUpgradeCreditDialog != null && wineCounterUpgradeCreditDialog.renderElement.IsVisible ()) {
						wineCounterUpgradeCreditDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// Push notification and help dialog buttons, each forwarded only while its dialog is
			// visible.
			case 10071:
			case 10072: {
					SCPushNotificationDialog pushNotificationDialog = renderElement.ChildWithTag<SCPushNotificationDialog> ((int)UserInterfaceSceneTags.ePushNotificationDialog, false);
					if (pushNotificationDialog != null && pushNotificationDialog.renderElement.IsVisible ()) {
						pushNotificationDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10176: {
					SCHelpDialog helpDialog = renderElement.ChildWithTag<SCHelpDialog> (15035, false);
					if (helpDialog != null && helpDialog.renderElement.IsVisible ()) {
						helpDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10186: {
					SCHelpDialogTwo helpDialogTwo = renderElement.ChildWithTag<SCHelpDialogTwo> ((int)UserInterfaceSceneTags.eHelpDialogTwo, false);
					if (helpDialogTwo != null && helpDialogTwo.renderElement.IsVisible ()) {
						helpDialogTwo.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// News display buttons, including 9804, forwarded only while that scene is visible.
			case 10801:
			case 10802:
			case 10803:
			case 10804:
			case 10805:
			case 10806:
			case 9804: {
					SCNewsDisplayScene newsDisplayScene = renderElement.ChildWithTag<SCNewsDisplayScene> ((int)UserInterfaceSceneTags.eNewsDisplayScene, false);
					if (newsDisplayScene != null && newsDisplayScene.renderElement.IsVisible ()) {
						newsDisplayScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			// In-app collect and Facebook login alert buttons, forwarded while visible.
			case 12233: {
					SCInAppCollectDialog inAppCollectDialog = renderElement.ChildWithTag<SCInAppCollectDialog> ((int)UserInterfaceSceneTags.eInAppCollectDialog, false);
					if (inAppCollectDialog != null && inAppCollectDialog.renderElement.IsVisible ()) {
						inAppCollectDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}
			
			case 10915:
			case 10916: {
					SCFacebookLoginAlertDialog facebookLoginAlertScene = renderElement.ChildWithTag<SCFacebookLoginAlertDialog> ((int)UserInterfaceSceneTags.eFacebookLoginAlertDialog, false);
					if (facebookLoginAlertScene != null && facebookLoginAlertScene.renderElement.IsVisible ()) {
						facebookLoginAlertScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 13152:
			case 13153:
			case 13154:{
		    		// The reminder dialog is looked up under tag 15189 and receives the tag only
		    		// while visible.
		    		SCGPGSorFacebookReminderDialog scGPGSorFacebookReminderDialog = renderElement.ChildWithTag<SCGPGSorFacebookReminderDialog> (15189, false);
		    		if (scGPGSorFacebookReminderDialog != null && scGPGSorFacebookReminderDialog.renderElement.IsVisible ()) {
		    			scGPGSorFacebookReminderDialog.HandleButtonAction (control.renderElement.GetTag ());
					}//end if
					break;
				}

			// Tag 101909 is shared by several dialogs, so the handler is chosen by the tapped
			// control's parent tag. 17002 hides the star-up scene, 15068 goes to the booster pack
			// collect dialog, the three entity collection tags go to SCEntityCollectionDialog, and
			// 30007 goes to the fortune hut. Any other parent, or no parent, does nothing.
			case 101909: {
					CRenderElement parentElement = control.renderElement.GetParentElement ();
					if (parentElement != null) {
							int parentElementTag = parentElement.GetTag ();
							switch (parentElementTag) {
							case 17002:
								{
									// In each branch the component must be on the parent's game
									// object, because it is called without a null test.
									SCStarUpScene scStarUpScene = parentElement.gameObject.GetComponent<SCStarUpScene> ();
									scStarUpScene.HideDialog (null);
									break;
								}
				
							case 15068:
								{
									SCBoosterPackCollectDialog boosterPackCollectDialog = parentElement.gameObject.GetComponent<SCBoosterPackCollectDialog> ();
									boosterPackCollectDialog.HandleButtonAction (control.renderElement.GetTag ());
									break;
								}

							// Three parent tags share the entity collection component. The tag
							// 15103 parent is the community event's goal reward, per the note
							// beside it.
							case SCDialogManager.kSCDialogEntityCollection:
							case 30008:
							case 15103: // the community event's goal reward (SCCommunityEventDialog)
								{
									SCEntityCollectionDialog entityCollectionDialog = parentElement.gameObject.GetComponent<SCEntityCollectionDialog> ();
									entityCollectionDialog.HandleButtonAction (control.renderElement.GetTag ());
									break;
								}

							case 30007:
							{
									SCFortuneHutDialog fortuneHutDialog = parentElement.gameObject.GetComponent<SCFortuneHutDialog> ();
									fortuneHutDialog.HandleTouchEndEvent (control);
									break;
							}

							default:
								{
									break;
								}
							} //end switch
					} //end if

					break;
			} //end case

			// Opens support only with a network connection, and offline it shows a no-internet
			// alert. The game variables config decides between the Freshdesk support screen and
			// the in-app mail window.
			case 10001: {
					if (SCNetworkInterface.Instance ().IsConnectedToNetwork ()) {
						if (SCGameVariablesConfigManager.Instance ().ShouldShowFreshDeskSupportPage ()) {
							// Before the support screen opens, music stops, both the unread count
							// over the icon and the listener's _fdCount are set to 0, and custom
							// game data is sent.
							SCAudioManager.SC_STOP_MUSIC ();
							ShowTalkTousUnreadCountOverIcon (0);
							FreshDeskEventListener._instance._fdCount = 0;
							SCStarChefDelegate.Instance ().sendCustomGameDataforAnalysis ();
							FreshdeskSupport.Instance.showSupportScreen ();
						} else {
							CInAppMailManager mailManager = CInAppMailManager.Instance;
							mailManager.DisplayTalkToUsMailWindow ();
						}
					} else {
						SCUtilities.ShowAlertDialogForKey ("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
					}
					break;
				}

			case 10911:
			case 10912:
			case 12001:
			case 12002: {
					// Restaurant like dialog tags are forwarded whenever the dialog exists,
					// visible or not.
					SCRestaurantLikeDialog scRestaurantLikeDialog = renderElement.ChildWithTag<SCRestaurantLikeDialog> ((int)UserInterfaceSceneTags.eRestaurantLikeDialog, false);
					if (scRestaurantLikeDialog != null) {
						scRestaurantLikeDialog.HandleButtonAction (control.renderElement.GetTag ());
					}//end if
					break;
				}

			case 12088:
			case 12080:
			case 12129:
			{
					// Fortune hut tags pass the whole control, again without a visibility test.
					SCFortuneHutDialog scFortuneHutDialog = renderElement.ChildWithTag<SCFortuneHutDialog> ((int)UserInterfaceSceneTags.eFortuneHutDialog, false);
					if (scFortuneHutDialog != null) {
							scFortuneHutDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12240:
			case 12245:
			case 12246:
			case 12247:
			case 12248:
			case 12249:
			case 12265:
			case 11242:
			case 12346:{
					// Pool party dialogs take the control through HandleTouchEndEvent, as do the
					// special goal and daily challenge dialogs that follow, and each is called
					// whenever it exists, visible or not.
					SCPoolPartyRecipePickDialog scPoolPartyRecipePickDialog = renderElement.ChildWithTag<SCPoolPartyRecipePickDialog> ((int)UserInterfaceSceneTags.ePoolPartyRecipePickDialog, false);
					if (scPoolPartyRecipePickDialog != null) {
							scPoolPartyRecipePickDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12340:{
					SCPoolPartyRewardDialog scPoolPartyRewardDialog = renderElement.ChildWithTag<SCPoolPartyRewardDialog> ((int)UserInterfaceSceneTags.ePoolPartyRewardDialog, false);
					if (scPoolPartyRewardDialog != null) {
							scPoolPartyRewardDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12320: {
					SCPoolPartyInfoDialog scPoolPartyInfoDialog = renderElement.ChildWithTag<SCPoolPartyInfoDialog> ((int)UserInterfaceSceneTags.ePoolPartyInfoDialog, false);
					if (scPoolPartyInfoDialog != null) {
							scPoolPartyInfoDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12509:{
					SCPoolPartyIntroDialog scPoolPartyIntroDialog = renderElement.ChildWithTag<SCPoolPartyIntroDialog> ((int)UserInterfaceSceneTags.ePoolPartyIntroDialog, false);
					if (scPoolPartyIntroDialog != null) {
							scPoolPartyIntroDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12310:{
					SCPoolPartyStatusDialog scPoolPartyStatusDialog = renderElement.ChildWithTag<SCPoolPartyStatusDialog> ((int)UserInterfaceSceneTags.ePoolPartyStatusDialog, false);
					if (scPoolPartyStatusDialog != null) {
							scPoolPartyStatusDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12237:{
					SCPoolPartyDirtyDialog scPoolPartyDirtyDialog = renderElement.ChildWithTag<SCPoolPartyDirtyDialog> ((int)UserInterfaceSceneTags.ePoolPartyDirtyDialog, false);
					if (scPoolPartyDirtyDialog != null) {
							scPoolPartyDirtyDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12387:{
					SCPoolPartyMaintenanceDialog scPoolPartyMaintenanceDialog = renderElement.ChildWithTag<SCPoolPartyMaintenanceDialog> ((int)UserInterfaceSceneTags.ePoolPartyMaintenanceDialog, false);
					if (scPoolPartyMaintenanceDialog != null) {
							scPoolPartyMaintenanceDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12440:{
					// Special goal event dialogs are looked up by fixed tags 15087, 15080 and
					// 15081 rather than enum tags.
					SCSpecialGoalEventParticipateDialog scSpecialGoalEventParticipateDialog = renderElement.ChildWithTag<SCSpecialGoalEventParticipateDialog> (15087, false);
					if (scSpecialGoalEventParticipateDialog != null) {
							scSpecialGoalEventParticipateDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12403:{
					SCSpecialGoalEventIntroDialog scSpecialGoalEventIntroDialog = renderElement.ChildWithTag<SCSpecialGoalEventIntroDialog> (15080, false);
					if (scSpecialGoalEventIntroDialog != null) {
							scSpecialGoalEventIntroDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12410:{
					SCSpecialGoalEventScene scSpecialGoalEventScene = renderElement.ChildWithTag<SCSpecialGoalEventScene> (15081, false);
					if (scSpecialGoalEventScene != null) {
							scSpecialGoalEventScene.HandleTouchEndEvent (control);
					}
					break;
			}

			case 13906:{
					// Daily challenge dialogs follow the same pattern: they are found by tag and
					// given the control if present.
					SCDailyChallengeCompletionCreditDialog scDailyChallengeCompletionCreditDialog = renderElement.ChildWithTag<SCDailyChallengeCompletionCreditDialog> (15182, false);
					if (scDailyChallengeCompletionCreditDialog != null) {
							scDailyChallengeCompletionCreditDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 13919: {
					SCDailyChallengeGoalIntroDialog scDailyChallengeGoalIntroDialog = renderElement.ChildWithTag<SCDailyChallengeGoalIntroDialog> (15180, false);
					if (scDailyChallengeGoalIntroDialog != null) {
							scDailyChallengeGoalIntroDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 13917: {
				SCDailyChallengeGoalScene scDailyChallengeGoalScene = renderElement.ChildWithTag<SCDailyChallengeGoalScene> ((int)UserInterfaceSceneTags.eDailyChallengeGoalScene, false);
				if (scDailyChallengeGoalScene != null) {
					scDailyChallengeGoalScene.HandleTouchEndEvent (control);
				}
				break;
			}

			case 13926:{
					SCDailyChallengeFailureDialog scDailyChallengeFailureDialog = renderElement.ChildWithTag<SCDailyChallengeFailureDialog> ((int)UserInterfaceSceneTags.eDailyChallengeFailureScene, false);
					if (scDailyChallengeFailureDialog != null) {
						scDailyChallengeFailureDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 13930:{
					SCDailyChallengeFailureWithRewardDialog scDailyChallengeFailureWithRewardDialog = renderElement.ChildWithTag<SCDailyChallengeFailureWithRewardDialog> ((int)UserInterfaceSceneTags.eDailyChallengeFailureWithRewardScene, false);
					if (scDailyChallengeFailureWithRewardDialog != null) {
							scDailyChallengeFailureWithRewardDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12436:{
					// Special event completion and failure dialogs, given the control whenever
					// present.
					SCSpecialEventCompletionCreditDialog scSpecialEventCompletionCreditDialog = renderElement.ChildWithTag<SCSpecialEventCompletionCreditDialog> (15082, false);
					if (scSpecialEventCompletionCreditDialog != null) {
							scSpecialEventCompletionCreditDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12490:{
					SCSpecialEventFailureDialog scSpecialEventFailureDialog = renderElement.ChildWithTag<SCSpecialEventFailureDialog> ((int)UserInterfaceSceneTags.eSpecialEventFailureScene, false);
					if (scSpecialEventFailureDialog != null) {
							scSpecialEventFailureDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 12520:{
					SCSpecialEventFailureWithRewardDialog scSpecialEventFailureWithRewardDialog = renderElement.ChildWithTag<SCSpecialEventFailureWithRewardDialog> ((int)UserInterfaceSceneTags.eSpecialEventFailureWithRewardScene, false);
					if (scSpecialEventFailureWithRewardDialog != null) {
							scSpecialEventFailureWithRewardDialog.HandleTouchEndEvent (control);
					}
					break;
			}

			case 10225: {
				
				// Shows achievements at once when already authenticated. Otherwise it starts
				// authentication and shows them from the callback only on success, so a failed
				// sign-in shows nothing.
				if (SCGameCenterManager.Instance.Authenticated == true) {
					SCGameCenterManager.Instance.ShowAchievementsUI ();
				} else {
					SCGameCenterManager.Instance.Authenticate ((bool success) => {
						if (success == true) {
							SCGameCenterManager.Instance.ShowAchievementsUI ();
						}
					});
				}//end if

				break;
			}

			case 10221:{
					SCAchievementDialog scAchievementDialog = renderElement.ChildWithTag<SCAchievementDialog> ((int)UserInterfaceSceneTags.eAchievementDialog, false);
					if (scAchievementDialog != null) {
							// The achievement dialog is closed through its dialogScene rather than
							// by a method of its own.
							scAchievementDialog.dialogScene.CloseDialog ();
					}
					break;
			}

			case 10350:
			case 10351:
			case 10355: {
					// Reward claim tags go to both the special reward and Facebook reward dialogs
					// through their dialogScene, whenever each exists.
					SCSpecialRewardClaimDialog scSpecialRewardClaimDialog = renderElement.ChildWithTag<SCSpecialRewardClaimDialog> (30005, false);
					if (scSpecialRewardClaimDialog != null) {
							scSpecialRewardClaimDialog.dialogScene.HandleButtonAction (control.renderElement.GetTag ());
					}

					SCFBRewardClaimDialog scfbRewardClaimDialog = renderElement.ChildWithTag<SCFBRewardClaimDialog> (30001, false);
					if (scfbRewardClaimDialog != null) {
							scfbRewardClaimDialog.dialogScene.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
			}

			case 10360:
			case 10361: {
					SCFBLikeDialog scfbLikeDialog = renderElement.ChildWithTag<SCFBLikeDialog> ((int)UserInterfaceSceneTags.eFBLikeDialog, false);
					if (scfbLikeDialog != null) {
							scfbLikeDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
			}

			case 10398:
			case 10400: 
				{
					// Share tags go to both the star-up and level-up share dialogs, each whenever
					// it exists.
					SCFBStarUpShareDialog scfbStarupCreditFBShareDialog = renderElement.ChildWithTag<SCFBStarUpShareDialog> ((int)UserInterfaceSceneTags.eFBStarUpShareDialog, false);
					if (scfbStarupCreditFBShareDialog != null)
					{
							scfbStarupCreditFBShareDialog.HandleButtonAction (control.renderElement.GetTag ());
					}

					SCFBLevelUpShareDialog scfbLevelupCreditFBShareDialog = renderElement.ChildWithTag<SCFBLevelUpShareDialog> ((int)UserInterfaceSceneTags.eFBLevelUpShareDialog, false);
					if (scfbLevelupCreditFBShareDialog != null)
					{
							scfbLevelupCreditFBShareDialog.HandleButtonAction (control.renderElement.GetTag ());
					}
					break;
				}

			case 10531:
			case 10532: {
					SCSpecialRewardClaimDialog scSpecialRewardClaimDialog = renderElement.ChildWithTag<SCSpecialRewardClaimDialog> (30005, false);
					// The special reward claim dialog takes priority. The Android gift dialog is
					// tried only when the claim dialog is missing or hidden, so at most one of
					// them handles the tap.
					if (scSpecialRewardClaimDialog != null && scSpecialRewardClaimDialog.renderElement.IsVisible ()) {
							scSpecialRewardClaimDialog.HandleButtonAction (control.renderElement.GetTag ());
					} else {
							SCAndroidGiftDialog scAndroidGiftDialog = renderElement.ChildWithTag<SCAndroidGiftDialog> ((int)UserInterfaceSceneTags.eAndroidGiftDialog, false);
							if (scAndroidGiftDialog != null && scAndroidGiftDialog.renderElement.IsVisible ()) {
									scAndroidGiftDialog.HandleButtonAction (control.renderElement.GetTag ());
							} //end if
					} //end if
					break;
				}

			case 12450:
				{
					// A nonzero special event goal id opens the special goal event scene and
					// leaves the case early. Otherwise the daily challenge goal scene opens; for
					// example, id 0 leads to the daily challenge scene.
					if (SCSpecialEventGoalManager.Instance.GetSpecialEventGoalId () != 0) {
						ShowSpecialGoalEventScene (false);
						break;
					}
					ShowDailyChallengeGoalScene (false);
					break;
				}

			case 13900:
				{
					// The participate dialog gets the control only while visible.
					SCDailyChallengeGoalParticipateDialog scDailyChallengeGoalParticipateDialog = renderElement.ChildWithTag<SCDailyChallengeGoalParticipateDialog> (15187, false);
					if (scDailyChallengeGoalParticipateDialog != null && scDailyChallengeGoalParticipateDialog.renderElement.IsVisible ()) {
						scDailyChallengeGoalParticipateDialog.HandleTouchEndEvent (control);
					}
					break;
				}

		case 13421:
			{
			// Tags 13421 and 15197 open daily calendar scenes directly, with no lookup.
			ShowDailyCalendarScene ();
			break;
			}

	case 15197:
		{
			ShowDailyCalendarCmngSoonScene ();
			break;
		}

    case 20000:
		case 20001:
		case 20002:
		case 20003:
		case 12205:
		case 12215:
		case 13203:
		case 13388:
			{
				// Daily calendar buttons, forwarded only while the calendar scene is visible.
				SCDailyCalendarScene scDailyCalendarScene = renderElement.ChildWithTag<SCDailyCalendarScene> ((int)UserInterfaceSceneTags.eDailyCalendarScene, false);
				if (scDailyCalendarScene != null && scDailyCalendarScene.renderElement.IsVisible ()) {
					scDailyCalendarScene.HandleButtonAction (control.renderElement.GetTag ());
				}
				break;
			}

		case 13251:
		case 13480:
		case 13485:
			{
				// Redeem reward and brief scenes each receive their tags only while visible.
				SCDailyCalendarRedeemRewardScene scDailyCalendarRedeemRewardScene = renderElement.ChildWithTag<SCDailyCalendarRedeemRewardScene> (15090, false);
				if (scDailyCalendarRedeemRewardScene != null && scDailyCalendarRedeemRewardScene.renderElement.IsVisible ()) {
					scDailyCalendarRedeemRewardScene.HandleButtonAction (control.renderElement.GetTag ());
				}
				break;
			}	
			
		case 13280:
		case 13283:
			{
				SCDailyCalendarBriefScene scDailyCalendarBriefScene = renderElement.ChildWithTag<SCDailyCalendarBriefScene> (15091, false);
				if (scDailyCalendarBriefScene != null && scDailyCalendarBriefScene.renderElement.IsVisible ()) {
					scDailyCalendarBriefScene.HandleButtonAction (control.renderElement.GetTag ());
				}
				break;
			}

		case 13209:
			{
				// Tag 13209 goes to the goal scene found under tag 15096 as a whole control,
				// visible or not.
				SCDailyCalenderGoalScene scDailyCalendarEventFailureReferalDialog = renderElement.ChildWithTag<SCDailyCalenderGoalScene> (15096, false);
				if (scDailyCalendarEventFailureReferalDialog != null) 
				{
					scDailyCalendarEventFailureReferalDialog.HandleTouchEndEvent (control);
				}
				break;
			}

		case 13298:
		case 13304:
			{
				// Completed, failure, crop reward and goal completed dialogs each receive their
				// tags only while visible.
				SCDailyCalendarEventCompletedDialog scDailyCalendarEventCompletedDialog = renderElement.ChildWithTag<SCDailyCalendarEventCompletedDialog> ((int)UserInterfaceSceneTags.eDailyCalendarEventCompletedDialog, false);
				if (scDailyCalendarEventCompletedDialog != null && scDailyCalendarEventCompletedDialog.renderElement.IsVisible ()) {
					scDailyCalendarEventCompletedDialog.HandleButtonAction (control.renderElement.GetTag ());
				}
				break;
			}

		case 13325:
		case 13329:
			{
				SCDailyCalendarEventFailureDialog scDailyCalendarEventFailureDialog = renderElement.ChildWithTag<SCDailyCalendarEventFailureDialog> ((int)UserInterfaceSceneTags.eDailyCalendarEventFailureDialog, false);
				if (scDailyCalendarEventFailureDialog != null && scDailyCalendarEventFailureDialog.renderElement.IsVisible ()) {
					scDailyCalendarEventFailureDialog.HandleButtonAction (control.renderElement.GetTag ());
				}
				break;
			}

		case 13400:
		case 13401:
			{
				SCDailyCalendarRedeemCropRewardDialog scDailyCalendarRedeemCropRewardCropDialog = renderElement.ChildWithTag<SCDailyCalendarRedeemCropRewardDialog> (15095, false);
				if (scDailyCalendarRedeemCropRewardCropDialog != null && scDailyCalendarRedeemCropRewardCropDialog.renderElement.IsVisible ()) {
					scDailyCalendarRedeemCropRewardCropDialog.HandleButtonAction (control.renderElement.GetTag ());
				}
				break;
			}

		case 13297:
			{
				SCDailyCalendarGoalCompletedScene scDailyCalendarGoalCompletedDialog = renderElement.ChildWithTag<SCDailyCalendarGoalCompletedScene> (15093, false);
				if (scDailyCalendarGoalCompletedDialog != null && scDailyCalendarGoalCompletedDialog.renderElement.IsVisible ()) {
					scDailyCalendarGoalCompletedDialog.HandleButtonAction (control.renderElement.GetTag ());
				}
				break;
			}

		case 13312:
		case 13315:
		case 13316:
		case 13326:
			{
				SCDailyCalendarShareYourSuccessDialog dailyCalendarShareYourSuccessDialog = renderElement.ChildWithTag<SCDailyCalendarShareYourSuccessDialog> ((int)UserInterfaceSceneTags.eDailyCalendarShareYourSuccessDialog, false);
				// The share-your-success dialog receives its tags whenever it exists, with no
				// visibility test.
				if (dailyCalendarShareYourSuccessDialog != null) {
						dailyCalendarShareYourSuccessDialog.HandleButtonAction (control.renderElement.GetTag ());
				}
				break;
			}
			
			case 15178: {  
				SCDailyCalendarComingSoonDialog dailyCalendarComingSoonDialog = renderElement.ChildWithTag<SCDailyCalendarComingSoonDialog> ((int)UserInterfaceSceneTags.eDailyCalendarComingSoonDialog, false);  
				// The coming-soon dialog must exist when this tag arrives, because it is called
				// without a null test.
				dailyCalendarComingSoonDialog.HandleButtonAction (control.renderElement.GetTag ());  
				break;  
      }  
			
		}
	}
}
}
