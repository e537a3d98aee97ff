/*
 * Flies icons for collected rewards (XP, chef hats, collectibles, decor points, booster packs and
 * goal stars) from where they were earned to the tagged element that receives them, and opens the
 * dialogs that report collections, servings upgrades and speedy service. Each flight clones a
 * pooled render element, adds it as a child of this scene's element, attaches a Bézier move
 * animation and releases the local reference. The element is reached again only through the
 * animation receiver in a completion handler. Per-flight data rides on the element's info slot or
 * on the entity's tag, and the handlers read it, update the display, clear it and remove the
 * element. Most flight durations are distance divided by GetCollectAnimDuration(), which works as
 * a speed.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Neuron;

namespace StarChef
{
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		// XP Animation
		public void ShowXpCollectingAnimation(CRect inXpFrame, int inXpVal, bool inShouldPopup = false, float starDelay = 0)
		{
			// The icon is 82×82 on iPad and 42×42 on other devices. Only the size replaces the
			// frame's size; the caller's origin is kept as the start point.
			CSize iconSize = CGeometry.CSizeMake (82, 82);
			if (SCUtilities.IsDeviceIPad () == false) {
				iconSize = CGeometry.CSizeMake(42,42);
			}

			CRect xpIconRect = inXpFrame; 
			xpIconRect.size = iconSize;

			CRenderElement xpRenderElement = SCUnityAnimationController.Instance( ).GetClonedRenderElement( false );
			List<string>  xpImageList = new List<string>( );
			xpImageList.Add("assets/images/ui_graphics/gameplay_scene/xp_icon.png");
			xpRenderElement.SetGraphics( xpImageList );
			xpRenderElement.SetFrame( xpIconRect, false );
			xpRenderElement.SetZOrder( 150 );
			
			renderElement.AddChild( xpRenderElement, false );
			CTextImageElement xpValText = new GameObject( ).AddComponent<CTextImageElement>();

			// The label covers the left half of the icon, a sixth of the way down. For an 82 icon
			// that gives (0, 13.67, 41, 41); for a 42 icon it gives (0, 7, 21, 21).
			CRect  textRect = CGeometry.CRectMake(0, xpIconRect.size.height / 6, xpIconRect.size.width/2, xpIconRect.size.height/2 );
			
			xpValText.renderElement.SetFrame( textRect, false );
			
			SCTextConfigManager.Instance( ).ApplyConfigToTextElement( xpValText , "top_menu_xp" );
			xpValText.SetFontWithSize( "Helvetica-Bold", xpValText.GetFontSize() + 2, true );
			xpValText.SetText(string.Format("+{0}", inXpVal)); 
			xpValText.renderElement.SetIsVisible( true );
			xpValText.renderElement.SetZOrder( 2 );
			xpRenderElement.AddChild( xpValText.renderElement, false );
			xpValText.renderElement.BringToFront(); 
			// The label is released only after it is added to the icon, so the icon keeps it and
			// it is removed with the icon when the flight ends.
			xpValText.renderElement.Release( );
			
			// Disabling Touch for a second, Until the XP is Collected 
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				// Touch is blocked only in the player's own scene, but the completion handler clears
				// the flag in every scene.
				mDontHandleTouch = true; 
			}
			
			int xpValue=0;
			xpValue =  inXpVal;
			// The XP amount is stored on the element, and XpMoveAnimationDidComplete clears it to
			// null before removing the element.
			xpRenderElement.SetInfo(xpValue);
			
			CRect xpIconClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(1001, false).ChildWithTag(19050).GetTouchRect( ) );			
			// The target sits up and to the left of the tagged rect by 40% of its size. A rect at
			// (100, 50) sized 50×50 gives (80, 30).
			CPoint destIconPos = CGeometry.CPointMake(xpIconClbkRect.origin.x - xpIconClbkRect.size.width*0.4f, xpIconClbkRect.origin.y - xpIconClbkRect.size.height*0.4f);
						
			// GetCollectAnimDuration() divides the distance, so it acts as a speed. If it returned
			// 300, a 600-unit flight would last 2 seconds.
			float animDuration = CGeometry.CDistanceBetweenPoints(destIconPos, xpIconRect.origin) / GetCollectAnimDuration();
			CBezierCurveMoveAnimation xpMoveAnim = new CBezierCurveMoveAnimation( );
			xpMoveAnim.Init(animDuration, destIconPos );
			// The 0.5 s delay belongs to the move itself, so in the popup branch it runs after the
			// scale step inside the sequence.
			xpMoveAnim.SetDelay(0.5f);
			CEaseBase ease = new CEaseCubicInOut( );
			xpMoveAnim.SetEase(ease);

			if( inShouldPopup == true )
			{
				// The icon grows from 30% to full size in 0.2 s before it flies.
				CScaleAnimation popupAnim = new CScaleAnimation().Init(0.2f, CGeometry.CPointMake(0.3f, 0.3f), CGeometry.CPointMake(1.0f, 1.0f));
				popupAnim.SetEase(new CEaseCubicIn());

				CAnimationSequence animSeq = new CAnimationSequence();
				animSeq.Init(new List<CAnimation>() {popupAnim, xpMoveAnim});
				animSeq.SetHandlerTarget(this);
				// The end selector goes on the sequence, not on the move, so cleanup runs once
				// after both steps finish.
				animSeq.SetAnimationDidEndSelector(XpMoveAnimationDidComplete);
				xpRenderElement.AddAnimation(animSeq);
				animSeq.SetDelay(starDelay);
				if ( starDelay > 0 )
				{
					// With a start delay the icon stays almost invisible while it waits.
					// XpMoveAnimationStarted makes it fully opaque when the sequence starts. With
					// no delay, no start selector is set and the alpha is left unchanged.
					xpRenderElement.SetAlpha(0.03f);
					animSeq.SetAnimationWillStartSelector(XpMoveAnimationStarted);
				}
			}
			else
			{
				// Without a popup, the move animation carries the handler and end selector itself.
				xpMoveAnim.SetHandlerTarget(this);
				xpMoveAnim.SetAnimationDidEndSelector(XpMoveAnimationDidComplete);
				xpRenderElement.AddAnimation( xpMoveAnim );
			}

			xpRenderElement.UpdateSortingLayer("CollectionAnimTop", true);
			xpRenderElement.Release( );
		}

		public void XpMoveAnimationStarted(System.Object inElement)
		{
			// The receiver is the cloned icon the sequence runs on. It is null-checked because the
			// element may already be gone when the start selector fires.
			CRenderElement xpRenderElement = (inElement as CAnimation).GetAnimationReceiver();
			if (xpRenderElement != null)
			{
				xpRenderElement.SetAlpha(1.0f);
			}
		}

		public void XpMoveAnimationDidComplete( System.Object inElement )
		{
			// The touch flag is cleared first, whatever scene set it. The level-up check runs
			// before the icon goes, so it sees the XP that AddXP credited earlier.
			mDontHandleTouch = false;
			CRenderElement xpElement = (inElement as CAnimation).GetAnimationReceiver();
			SCUserDetailsManager.Instance.CheckForLevelUp( );
			xpElement.SetInfo( null );
			xpElement.RemoveFromParent( );
		}

		// Chef Hat Updates
		public void ShowChefHatsUpdateAnimation(int inOperation, int inChefHatsId, int inVal)
		{
			// The panel is found by tag, and nothing happens when it is absent. Add raises the
			// stored count and plays a collection pulse; reduce lowers it and plays a deduction
			// effect. The stored count is adjusted here, inside the animation call, so callers
			// must not also change the panel count.
			SCChefHatsPanel panel = renderElement.ChildWithTag<SCChefHatsPanel>(12057, false);
			if( panel != null )
			{
				if( inOperation == (int)ChefHatsUpdateOperation.eOperationAdd )
				{
					// The panel count is read and written back with the change. A count of 3 with
					// inVal 2 becomes 5.
					panel.SetChefHats( inChefHatsId , panel.GetChefHats(inChefHatsId) + inVal );
					ShowCollectionAnimation( renderElement.ChildWithTag(12053, false)); 
				}
				else if( inOperation == (int)ChefHatsUpdateOperation.eOperationReduce )
				{
					panel.SetChefHats( inChefHatsId , panel.GetChefHats(inChefHatsId) - inVal );
					
					// The deduction effect needs the hat's icon path, so with no config entry for
					// the id the count still drops but no effect is shown.
					SCChefHatsInfo chefInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(inChefHatsId);
					if( chefInfo != null )
					{
						if( panel != null)
						{
							CRenderElement chefHatCountElement = panel.renderElement.ChildWithTag(11104);
							if( chefHatCountElement != null  )
							{
								// The effect is sized from the panel's count label frame and shows
								// inVal as text over the hat icon.
								ShowDeductionAnimation(renderElement.ChildWithTag(12053, false) , chefHatCountElement.GetFrame().size , chefInfo.GetIconPath() , inVal.ToString () , 10 );
							}
						}
					}
				}
			}
		}

		public void ShowChefHatsCollectionAnimation(CRect inChefHatsFrame, int inChefHatsId, int inVal )
		{
			SCChefHatsInfo chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(inChefHatsId);
			if( chefHatsInfo != null )
			{
				CRenderElement chefIconElement = SCUnityAnimationController.Instance( ).GetClonedRenderElement( false );
				
				// The start frame is used unchanged, so the hat flies at the size it was given.
				chefIconElement.SetGraphics( SCUtilities.GetStringArray( chefHatsInfo.GetIconPath( ) ) );
				chefIconElement.SetFrame( inChefHatsFrame, false );
				chefIconElement.SetZOrder( 130 );
				renderElement.AddChild( chefIconElement, false );
				
				chefIconElement.UpdateSortingLayer("CollectionAnimTop", true);
				chefIconElement.Release( );
				
				// The hat id and amount are packed as a pair in the info slot.
				// ChefHatsCollectionMoveAnimationDidEnd casts it back, so the info must hold
				// exactly a KeyValuePair<int,int> when the flight ends.
				KeyValuePair<int,int> chefsInfo = new KeyValuePair<int, int>(inChefHatsId , inVal);
				chefIconElement.SetInfo(chefsInfo);
				
				CRect chefIconClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(12053).GetTouchRect( ) );			
				// The hat flies to the target rect's origin with no offset, unlike the XP and star
				// targets.
				CPoint destIconPos = CGeometry.CPointMake(chefIconClbkRect.origin.x , chefIconClbkRect.origin.y );
				
				float animDuration = CGeometry.CDistanceBetweenPoints(destIconPos, inChefHatsFrame.origin) / GetCollectAnimDuration();
				CBezierCurveMoveAnimation chefIconMoveAnim = new CBezierCurveMoveAnimation( );
				chefIconMoveAnim.Init(animDuration, destIconPos );
				chefIconMoveAnim.SetDelay(0.5f);
				CEaseBase ease = new CEaseCubicInOut( );
				chefIconMoveAnim.SetEase(ease);
				chefIconMoveAnim.SetAnimationDidEndSelector(ChefHatsCollectionMoveAnimationDidEnd);
				chefIconElement.AddAnimation( chefIconMoveAnim );
			}
		}

		public void ChefHatsCollectionMoveAnimationDidEnd( CAnimation inObject  )
		{
			CRenderElement chefIconElement = inObject.GetAnimationReceiver( );    
			KeyValuePair<int,int>  chefsInfo = (KeyValuePair<int,int>)chefIconElement.GetInfo();
			// The panel is credited only when the flight lands, through
			// ShowChefHatsUpdateAnimation with operation code 1 and the unpacked id and amount.
			ShowChefHatsUpdateAnimation(1, chefsInfo.Key, chefsInfo.Value);
			
			chefIconElement.SetInfo( null );
			chefIconElement.RemoveFromParent( );
		}

		public void ShowStandardAndPremiumChefHatCollectionAnimation(int inStdCnt, int inPremCnt, int inTutorialHatCollTag)
		{
			// Standard and premium counts are passed to the dialog as two (id, count) pairs. A
			// zero count is still added to the list.
			List<KeyValuePair<int,int>> chefHatsList = new List<KeyValuePair<int, int>>( );
			chefHatsList.Add(new KeyValuePair<int, int>(15004, inStdCnt));
			chefHatsList.Add(new KeyValuePair<int, int>(15005, inPremCnt));

			SCEntityCollectionDialog collectionDialog = SCDialogManager.Instance.ShowEntityCollectionDialog(chefHatsList, renderElement, inTutorialHatCollTag, 30);
			if( collectionDialog != null )
			{
				// The finish selector is set only when the dialog manager returns a dialog.
				collectionDialog.SetCollectionDidFinishSelector(StandardAndPremiumChefHatCollectionDidFinish);
				collectionDialog.dialogScene.SetBGColor(CGeometry.CRectMake(0, 0, 0, 0.55f));
			}
		}

		public void StandardAndPremiumChefHatCollectionDidFinish( System.Object inObject )
		{
			SCEntityCollectionDialog collectionDialog = (SCEntityCollectionDialog)inObject;
			// The tutorial advances to step 213 only when the finished dialog carries tag 41101,
			// so other collection dialogs finish without a tutorial step.
			if( collectionDialog != null && collectionDialog.renderElement.GetTag() == 41101 )
			{
				SCTutorialManager.Instance( ).ShowTutorialStep(213);
			}
		}

		// Animate TopMenu Star UI after Daily Goal completion
		public void ShowGoalAchievementAnimation(String inImagePath)
		{
			CRenderElement startIconElement = SCUnityAnimationController.Instance( ).GetClonedRenderElement( false );
			List<string> trophyIconImgPath = new List<string>();
			trophyIconImgPath.Add(inImagePath);
			startIconElement.SetGraphics( trophyIconImgPath );
			// The image is marked for a localized texture, so the caller's path can resolve to a
			// per-language version.
			startIconElement.UseLocalizedTexture(true);
			
			CSize screenSize = SCUserInterfaceManager.Instance( ).GetUIScreenSize( );
			CPoint center = CGeometry.CPointMake(screenSize.width/2, screenSize.height/2);
			
			// The frame origin is placed at the screen midpoint, and its size is 100 UI units
			// scaled per axis.
			startIconElement.SetFrame(CGeometry.CRectMake(center.x, center.y, SCUtilities.GetUIScaledX(100), SCUtilities.GetUIScaledY(100)), false);
			startIconElement.SetZOrder(130);
			renderElement.AddChild( startIconElement, false );
			
			CRect starClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(1001, false).ChildWithTag(5002).GetTouchRect( ) );			
			// The destination drops below the target's origin by 19/64 of its width. A 64-wide
			// rect moves 19 down.
			CPoint destStarPos = CGeometry.CPointMake(starClbkRect.origin.x, starClbkRect.origin.y + (starClbkRect.size.width*19/64));
			
			CBezierCurveMoveAnimation starCurveMoveAnim = new CBezierCurveMoveAnimation( );
			// Unlike the other flights, this one always takes a fixed 2 seconds, whatever the
			// distance.
			starCurveMoveAnim.Init(2.0f, destStarPos);
			CEaseBase ease = new CEaseCubicInOut( );
			starCurveMoveAnim.SetEase(ease);
			starCurveMoveAnim.SetHandlerTarget(this);
			starCurveMoveAnim.SetAnimationDidEndSelector(GoalAchievementMoveAnimationDidComplete);
			startIconElement.AddAnimation( starCurveMoveAnim );
			
			startIconElement.UpdateSortingLayer("CollectionAnimTop", true);
			startIconElement.Release( );
		}
		
		public void GoalAchievementMoveAnimationDidComplete( System.Object inElement  )
		{
			// Update Top Menu star count
			UpdateTopMenuDecorValues();
		
			// Blink the Star in Top Menu
			ShowTopMenuStarAnimation( );
			
			// Set GoalAchievement as shown
			SCUserDetailsManager.Instance.SetIsThereAnyGoalAchievementToShow(false);
			
			// The cast assumes the handler gets the finished CAnimation. Its receiver is the flown
			// star, which is removed only after the menu is refreshed and the pending flag is
			// cleared.
			CRenderElement starElement = (inElement as CAnimation).GetAnimationReceiver();
			
			starElement.RemoveFromParent( );
		}


		// Collectibles Collecting Animation
		public void ShowDailyLoginRewardCollectDialog(uint inType, int inColledCount)
		{
			// The dialog is reused if already present under tag 28013. Otherwise it is loaded, set
			// up under that tag, initialised and released to its parent.
			SCCollectibleCollectedScene dialogScene = renderElement.ChildWithTag<SCCollectibleCollectedScene>(28013, false);
			if (dialogScene == null)
			{
				dialogScene = SCDialogManager.Instance.LoadDialogFor<SCCollectibleCollectedScene>("main_ui/collectable", 90, null, HandleTouchEndEvent);

				SCDialogManager.Instance.SetupAndShowDialog(dialogScene.dialogScene, renderScene, renderElement, 28013, 90);
				dialogScene.InitializeCollectibleCollectedScene( );
				dialogScene.renderElement.Release();
			}
			// The only difference from the video-ad version is the third argument, true here and
			// false there, with a 3-second value as the last argument.
			dialogScene.ShowCollectibleCollectedDialog(inType, inColledCount, true, 3); 
		}

		public void ShowVideoAdRewardCollectDialog(uint inType, int inColledCount)
		{
			SCCollectibleCollectedScene dialogScene = renderElement.ChildWithTag<SCCollectibleCollectedScene>(28013, false);
			if (dialogScene == null)
			{
				dialogScene = SCDialogManager.Instance.LoadDialogFor<SCCollectibleCollectedScene>("main_ui/collectable", 90, null, HandleTouchEndEvent);

				SCDialogManager.Instance.SetupAndShowDialog(dialogScene.dialogScene, renderScene, renderElement, 28013, 90);
				dialogScene.InitializeCollectibleCollectedScene( );
				dialogScene.renderElement.Release();
			}
			// Shares tag 28013 with the daily login dialog, so whichever call comes first creates
			// the dialog and the other reuses it.
			dialogScene.ShowCollectibleCollectedDialog(inType, inColledCount, false, 3); 
		}

		// On done in collectible collected panel
		public void ShowCollectibleCollectedDialog(uint inType, int inColledCount, bool isDailyLoginBonus = false, bool shouldHideAuto = false, int inAutoHideDuration = 3)
		{
			// The lookup uses the enum tag, while a newly loaded dialog is set up under tag 28005.
			SCCollectibleCollectedScene dialogScene = renderElement.ChildWithTag<SCCollectibleCollectedScene>((int)UserInterfaceSceneTags.eCollectibleCollectedDialog, false);
			if (dialogScene == null)
			{
				dialogScene = SCDialogManager.Instance.LoadDialogFor<SCCollectibleCollectedScene>("main_ui/collectable", 90, null, HandleTouchEndEvent);
				
				SCDialogManager.Instance.SetupAndShowDialog(dialogScene.dialogScene, renderScene, renderElement, 28005,  90);
				dialogScene.InitializeCollectibleCollectedScene( );
				dialogScene.renderElement.Release();
			}
			
			// A zero count means derive the amount from the entity subtype. Any nonzero count is
			// shown as given and sends no events.
			int colledCount = inColledCount;
			if (colledCount == 0)
			{
				SCGameEntity activeCollectible = SCGameEntityManager.Instance.GetGameEntity( inType );
				switch (activeCollectible.GetEntitySubType( ))
				{
				case (uint)GameEntitySubType.eGameEntitySubTypeStarRecipe:
				case (uint)GameEntitySubType.eGameEntitySubTypeRecipe:
				case (uint)GameEntitySubType.eGameEntitySubTypePartialRecipe:
				case (uint)GameEntitySubType.eGameEntitySubTypeExotic:
				case (uint)GameEntitySubType.eGameEntitySubTypeVideoRecipe:
				case (uint)GameEntitySubType.eGameEntitySubTypeStarVideoRecipe:
					// Recipe-like subtypes always count as one item.
					colledCount = 1;
					if (isDailyLoginBonus == true)
					{
						SCEventManager.Instance.SendDailyLoginBonusReceivedEvent( activeCollectible.GetEntityName( ), colledCount );
					}
					break;
				case (uint)GameEntitySubType.eGameEntitySubTypeCash:
					colledCount = (int)SCCollectiblesConfigManager.Instance( ).GetCashToCredit( );
					// Cash also stamps the current game time as the last gift time before the
					// currency event is sent.
					SCUserDetailsManager.Instance.SetCashCreditAsGiftTime(SCGameTimeManager.Instance( ).GetCurrentTime( ));
					SCEventManager.Instance.SendCurrencyGivenEvent("cash", colledCount);
					if (isDailyLoginBonus == true)
					{
						SCEventManager.Instance.SendDailyLoginBonusReceivedEvent("cash", colledCount);
					}
					break;
				case (uint)GameEntitySubType.eGameEntitySubTypeCoin:
					// Coins prefer an amount from the tutorial handler and fall back to the
					// collectibles config only when that amount is 0.
					colledCount = SCTutorialManager.Instance( ).GetTutorialHandler( ).GetCollectibleCoinsToCredit( );
					if (colledCount == 0)
					{
						colledCount = SCCollectiblesConfigManager.Instance( ).GetCoinsToCredit( );
					}
					SCEventManager.Instance.SendCurrencyGivenEvent("coins", colledCount);
					if (isDailyLoginBonus == true)
					{
						SCEventManager.Instance.SendDailyLoginBonusReceivedEvent("coins", colledCount);
					}
					break;
				case (uint)GameEntitySubType.eGameEntitySubGoodies:
					colledCount = (int)SCCollectiblesConfigManager.Instance( ).GetGoodiesToCredit( );
					SCEventManager.Instance.SendCurrencyGivenEvent("goodies", colledCount);
					if (isDailyLoginBonus == true)
					{
						SCEventManager.Instance.SendDailyLoginBonusReceivedEvent("goodies", colledCount);
					}
					break;
				// Other subtypes keep the count at 0 and send no events.
				default:
					break;
				}
			}

			dialogScene.ShowCollectibleCollectedDialog(inType, colledCount, shouldHideAuto, inAutoHideDuration);
		}

		public void ShowCollectiblesCollectingAnimation(CRect inCollectibleRect, uint inEntityId, int inCollectibleVal)
		{
			HideDailyLoginBonusText();
			ShowFBLoginBonusText(false);

			SCGameEntity collectible = SCGameEntityManager.Instance.GetGameEntity( inEntityId );
			string iconPath = SCGameEntityManager.Instance.GetImagePath(collectible.GetEntityType( ), (int)collectible.GetEntitySubType( ));
			// The collected amount is parked in the entity's tag.
			// CollectiblesMoveAnimationDidComplete reads it for the menu update and then resets it
			// to 0.
			collectible.SetTag( (uint)inCollectibleVal );
			
			CRenderElement collectibleIconElement = SCUnityAnimationController.Instance( ).GetClonedRenderElement( false );
			List<string> collIconList = new List<string>();
			collIconList.Add(iconPath + "/" + collectible.GetImageName(0));
			collectibleIconElement.SetGraphics( collIconList );
			collectibleIconElement.SetZOrder( 140 );
			CSize collIconSize = SCUtilities.GetUIScaledSize(collectible.GetImageSize(0));
			
			// The icon is centred in the source rect. A rect at (100, 200) sized 60×60 with a
			// 40×40 icon gives (110, 210).
			collectibleIconElement.SetFrame(CGeometry.CRectMake(inCollectibleRect.origin.x + inCollectibleRect.size.width / 2 - collIconSize.width / 2, inCollectibleRect.origin.y + inCollectibleRect.size.height / 2 - collIconSize.height / 2, collIconSize.width, collIconSize.height), false);
			
			renderElement.AddChild( collectibleIconElement, false );
			// The parent is re-sorted so the new child's z-order of 140 takes effect against its
			// siblings.
			collectibleIconElement.GetParentElement( ).Sort( );

			collectibleIconElement.SetInfo( collectible );

			CRect collIconClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(1002, false).ChildWithTag(5010, false).GetTouchRect( ) );			
			// This is the default target. It is kept for recipe types, for other players' scenes
			// and for chef hats with no config entry.
			CPoint destIconPos = collIconClbkRect.origin;

			// This is also a speed divisor, used on the recipe path and outside the player's own scene.
			// A 900-unit flight at 300 takes 3 seconds. Currency, goodies and chef hat branches
			// replace it with GetCollectAnimDuration().
			uint animDuration = 300;
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == (int)SCUserSceneTag.eSCUserSceneSelf )
			{
				// In the player's own scene the amount is credited to the user right away, at
				// launch. The top menu figures are only refreshed when the icon lands.
				switch (collectible.GetEntitySubType( ))
				{
				case (uint)GameEntitySubType.eGameEntitySubTypeStarRecipe:
				case (uint)GameEntitySubType.eGameEntitySubTypeRecipe:
				case (uint)GameEntitySubType.eGameEntitySubTypePartialRecipe:
				case (uint)GameEntitySubType.eGameEntitySubTypeExotic:
				case (uint)GameEntitySubType.eGameEntitySubTypeVideoRecipe:
				case (uint)GameEntitySubType.eGameEntitySubTypeStarVideoRecipe:
					SCUserDetailsManager.Instance.AddToCollectibleItemCount( inEntityId , inCollectibleVal );
					break;
				case (uint)GameEntitySubType.eGameEntitySubTypeCash:
					{
						animDuration = (uint)GetCollectAnimDuration();

						// Variable to represent cash 
						CRect cashIconClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(1001, false).ChildWithTag(4004).GetTouchRect( ) );			
						// The cash target is centred horizontally on its rect, since 41/82 is one
						// half.
						destIconPos = CGeometry.CPointMake(cashIconClbkRect.origin.x + cashIconClbkRect.size.width*41/82, -cashIconClbkRect.origin.y);
						SCUserDetailsManager.Instance.AddToCashCount(inCollectibleVal, false);

						// Store the cash source
						SCEventManager.Instance.SendCashSourcesByLevel( 2 , inCollectibleVal);
					}
					break;
				case (uint)GameEntitySubType.eGameEntitySubTypeCoin:
					{
						animDuration = (uint)GetCollectAnimDuration();

						// Variable to represent coin 
						CRect coinIconClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(1001, false).ChildWithTag(4003).GetTouchRect( ) );			
						// The coin target's offsets are in 82ths of the rect size. An 82×82 rect
						// gives +39 and +40.
						destIconPos = CGeometry.CPointMake(coinIconClbkRect.origin.x + coinIconClbkRect.size.width*39/82, coinIconClbkRect.origin.y + coinIconClbkRect.size.height*40/82);
						SCUserDetailsManager.Instance.AddToCoinsCount(inCollectibleVal, false);

						// Store the coin source					
						SCEventManager.Instance.SendCoinSourcesByLevelEvent(6, inCollectibleVal );
					}
					break;
				case (uint)GameEntitySubType.eGameEntitySubGoodies:
						{
						animDuration = (uint)GetCollectAnimDuration();
						// Variable to represent Goodies 
						CRect goodiesIconClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(1001, false).ChildWithTag(4580).GetTouchRect( ) );			
						destIconPos = CGeometry.CPointMake(goodiesIconClbkRect.origin.x + goodiesIconClbkRect.size.width*48.25f/82, goodiesIconClbkRect.origin.y + goodiesIconClbkRect.size.height*34/82);
						SCUserDetailsManager.Instance.AddToPurchasedGoodies(inCollectibleVal, false);
						}
						break;
				case (uint)GameEntitySubType.eGameEntitySubXPToken:
					// XP tokens keep the fixed 300 speed rather than GetCollectAnimDuration().
					animDuration = 300;
					CRect xpClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(1001, false).ChildWithTag(4001).GetTouchRect( ) );			
					destIconPos = CGeometry.CPointMake(xpClbkRect.origin.x + xpClbkRect.size.width*40/82, xpClbkRect.origin.y + xpClbkRect.size.height*30/82);
					SCUserDetailsManager.Instance.AddXP(inCollectibleVal);
					break;
				case (uint)GameEntitySubType.eGameEntitySubTypeChefHat:
					animDuration = (uint)GetCollectAnimDuration();
					// The config is looked up by the collectible's entity id. Without a match, the
					// speed still changes but nothing is credited and the default target is kept.
					SCChefHatsInfo chefsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithCollectibleEntityId((int)collectible.GetEntityID());
					if( chefsInfo != null )
					{
						SCUserDetailsManager.Instance.AddChefHats(chefsInfo.GetId() , inCollectibleVal);
						CRect chefIconClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(12053).GetTouchRect( ) );			
						destIconPos = CGeometry.CPointMake(chefIconClbkRect.origin.x , chefIconClbkRect.origin.y );
						// The chef hats button is raised while the hat flies and is lowered again
						// in the completion handler.
						BringChefHatsButtonToFront( true );
					}
					break;
				default:
					break;
				}
			}
			else
			{
				// We are in another player Digital Cookbook Scene
				SCUserStateManager.Instance.AddToCollectibleCollectedFromFriendItemCount( inEntityId , inCollectibleVal );
			}

			CTextImageElement scoreText = null;

			// A zero or negative amount gets no "+n" label.
			if (inCollectibleVal > 0)
			{
				scoreText = new GameObject( ).AddComponent<CTextImageElement>();
				// The label takes the icon's left half, a fifth of the way down. A 60×60 icon
				// gives (0, 12, 30, 30). An icon with no graphics moves the label to 50% across
				// and 80% down.
				CRect textRect = CGeometry.CRectMake( 0, collIconSize.height / 5, collIconSize.width/2, collIconSize.height/2 );
				if (collectibleIconElement.GetGraphics().Count == 0)
				{
					textRect.origin = CGeometry.CPointMake(collIconSize.width * 0.5f, collIconSize.height * 0.8f);
				}
				scoreText.renderElement.SetFrame( textRect, false );
				
				SCTextConfigManager.Instance( ).ApplyConfigToTextElement( scoreText , "top_menu_cash" );
				scoreText.SetFontWithSize( "Helvetica-Bold", scoreText.GetFontSize() + 2, true );
				scoreText.SetText(string.Format("+{0}", inCollectibleVal)); 
				scoreText.renderElement.SetIsVisible( true );
				scoreText.renderElement.SetZOrder( 20 );
				collectibleIconElement.AddChild( scoreText.renderElement, false );
				scoreText.renderElement.BringToFront(); 
				scoreText.renderElement.Release( );
			}

			// Float distance is divided by the uint speed. The casts above drop any fraction of
			// GetCollectAnimDuration(), so 250.7 becomes 250.
			float animDurationForDistance = CGeometry.CDistanceBetweenPoints(destIconPos, collectibleIconElement.GetFrame( ).origin) / animDuration;
			CBezierCurveMoveAnimation collIconMoveAnim = new CBezierCurveMoveAnimation( );
			collIconMoveAnim.Init(animDurationForDistance, destIconPos);
			collIconMoveAnim.SetDelay(0.5f);
			CEaseBase ease = new CEaseCubicInOut( );
			collIconMoveAnim.SetEase(ease);
			collIconMoveAnim.SetHandlerTarget(this);
			collIconMoveAnim.SetAnimationDidEndSelector(CollectiblesMoveAnimationDidComplete);
			collectibleIconElement.AddAnimation( collIconMoveAnim );

			// Collectibles use the "AnimationElement" sorting layer, while the other flights here
			// use "CollectionAnimTop".
			collectibleIconElement.UpdateSortingLayer("AnimationElement", true);
			collectibleIconElement.Release( );
		}

		public void CollectiblesMoveAnimationDidComplete( System.Object inElement  )
		{
			CRenderElement collectibleIconElement = (inElement as CAnimation).GetAnimationReceiver();
			// The info must be the SCGameEntity set at launch. A null info skips the menu refresh
			// and the tag reset.
			SCGameEntity collectibleEntity = (SCGameEntity)collectibleIconElement.GetInfo();
			if (collectibleEntity != null)
			{
				switch (collectibleEntity.GetEntitySubType( ))
				{
				case (uint)GameEntitySubType.eGameEntitySubTypeCash:
					// The menu is refreshed with the amount parked in the entity tag, using
					// operation 1.
					UpdateTopMenuCash(1, collectibleEntity.GetTag(), true);
					break;
				case (uint)GameEntitySubType.eGameEntitySubTypeCoin:
					UpdateTopMenuCoin(1, collectibleEntity.GetTag(), true);
					break;
				case (uint)GameEntitySubType.eGameEntitySubGoodies:
					UpdateTopMenuGoodiesUI(1, collectibleEntity.GetTag(), true);
					break;
				case (uint)GameEntitySubType.eGameEntitySubXPToken:
					UpdateTopMenuXPValue( );
					// The level-up check runs only in gameplay UI mode. In other modes the XP
					// figure updates without it.
					if (mUIMode == SCUserInterfaceMode.eUIModeGamePlay)
					{	
						SCUserDetailsManager.Instance.CheckForLevelUp( );
					}
					break;
				case (uint)GameEntitySubType.eGameEntitySubTypeChefHat:
					SCChefHatsInfo chefsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithCollectibleEntityId((int)collectibleEntity.GetEntityID());
					if( chefsInfo != null )
					{
						ShowChefHatsUpdateAnimation( (int)ChefHatsUpdateOperation.eOperationAdd, chefsInfo.GetId(), collectibleEntity.GetTag());
						BringChefHatsButtonToFront( false );
					}
					break;
				}
				// The tag is reset so a later collection of the same entity starts from 0.
				collectibleEntity.SetTag(0);
			}

			collectibleIconElement.RemoveFromParent( );
			// When either daily calendar dialog is open, an XP token landing schedules the entity
			// collection dialog to close, after 1.5 s on iPad and 0.5 s elsewhere.
			SCDailyCalenderGoalScene dailyGiftDialogElement = renderElement.ChildWithTag<SCDailyCalenderGoalScene>(15096, false);
			SCDailyCalendarGoalCompletedScene dailyGiftCompletedDialogElement = renderElement.ChildWithTag<SCDailyCalendarGoalCompletedScene>(15093, false);
			if( dailyGiftDialogElement != null || dailyGiftCompletedDialogElement != null)
			{
				SCEntityCollectionDialog entityCollectionDialog = renderElement.ChildWithTag<SCEntityCollectionDialog>((int)UserInterfaceSceneTags.eEntityCollectionDialog, true);
				if (entityCollectionDialog != null && collectibleEntity.GetEntitySubType( ) == (uint)GameEntitySubType.eGameEntitySubXPToken)
				{
					if (SCUtilities.IsDeviceIPad())
					{
						renderElement.PerformSelectorAfterDelay(entityCollectionDialog.CloseDialogAfterAnimationCompletes, 1.5f);
					}
					else
					{
						renderElement.PerformSelectorAfterDelay(entityCollectionDialog.CloseDialogAfterAnimationCompletes, 0.5f);
					}
				}
			}
		}

		// Animate Decor points icon
		public void ShowDecorPointsCollectingAnimation(CPoint inDecorPointPos, int inDecorVal)
		{
			// Decor points fly only when the star rating is at least 1 and the amount is positive.
			// Otherwise nothing is shown.
			if( SCUserDetailsManager.Instance.GetStarRating() >= 1 && inDecorVal > 0 )
			{
				CRenderElement starIconElement = SCUnityAnimationController.Instance( ).GetClonedRenderElement( false );
				List<string>  starIconImgList = new List<string>( );
				starIconImgList.Add("assets/images/ui_graphics/common/deco_icon.png");
				starIconElement.SetGraphics( starIconImgList );
				
				starIconElement.SetFrame( CGeometry.CRectMake(inDecorPointPos.x, inDecorPointPos.y , SCUtilities.GetUIScaledX(82), SCUtilities.GetUIScaledY(82)), false );
				renderElement.AddChild( starIconElement, false );
				
				int starVal = 0;
				starVal =  inDecorVal;
				starIconElement.SetInfo(starVal);
				
				// Variable to represent Star Icon 
				CRect starIconClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(1001, false).ChildWithTag(5002).GetTouchRect( ) );			
				// The target sits slightly left of the rect, -5/64 of its width, and 29/64 of its
				// height down. A 64×64 rect gives (x-5, y+29).
				CPoint destIconPos = CGeometry.CPointMake(starIconClbkRect.origin.x+starIconClbkRect.size.width*-5/64, starIconClbkRect.origin.y + starIconClbkRect.size.height*29/64);
				
				float animDuration = CGeometry.CDistanceBetweenPoints(destIconPos, inDecorPointPos) / GetCollectAnimDuration();
				CBezierCurveMoveAnimation starIconMoveAnim = new CBezierCurveMoveAnimation( );
				starIconMoveAnim.Init(animDuration, destIconPos);
				CEaseBase ease = new CEaseCubicInOut( );
				starIconMoveAnim.SetEase(ease);
				starIconMoveAnim.SetHandlerTarget(this);
				starIconMoveAnim.SetAnimationDidEndSelector(DecorPointsMoveAnimationDidComplete);
				starIconElement.AddAnimation( starIconMoveAnim );
				
				starIconElement.Release( );
			}
		}
		
		public void DecorPointsMoveAnimationDidComplete( System.Object inElement  )
		{
			// Check if any DailyCookingGoals become active
			SCUserDetailsManager.Instance.UpdatedStarUpGoals( );
			
			// Top Menu is updated with star - Hide the star image			
			CRenderElement starElement = (inElement as CAnimation).GetAnimationReceiver();
			starElement.SetInfo( null );
			
			starElement.RemoveFromParent( );
		}

		// booster pack
		public void ShowBoosterPackCollectionAnimation(SCUserBoosterPackInfo inBoosterPackInfo, CRect inBoosterIconRect)
		{
			if(inBoosterPackInfo != null)
			{
				// Clone the render element 
				CRenderElement boosterIconElement = SCUnityAnimationController.Instance( ).GetClonedRenderElement( false );
				boosterIconElement.SetGraphics( SCUtilities.GetStringArray(inBoosterPackInfo.GetIconPath()) );
				boosterIconElement.SetFrame( inBoosterIconRect, false );
				boosterIconElement.SetZOrder( 130 );
				renderElement.AddChild( boosterIconElement, false );
				
				boosterIconElement.UpdateSortingLayer("CollectionAnimTop", true);
				boosterIconElement.Release( );
				
				// Clbk Rect for Booster Pack Panel
				CRect boosterIconClbkRect = SCUserInterfaceManager.Instance( ).GetUIRect( renderElement.ChildWithTag(7200, false).ChildWithTag(9791).GetTouchRect( ) );
				// The speed is multiplied by 5, so a booster icon covers the same distance in a
				// fifth of the time of other collections.
				float animDuration = CGeometry.CDistanceBetweenPoints(boosterIconClbkRect.origin, inBoosterIconRect.origin) / (GetCollectAnimDuration()*5);
				CBezierCurveMoveAnimation boosterIconMoveAnim = new CBezierCurveMoveAnimation( );
				boosterIconMoveAnim.Init(animDuration, boosterIconClbkRect.origin);
				CEaseBase ease = new CEaseCubicInOut( );
				boosterIconMoveAnim.SetEase(ease);
				boosterIconMoveAnim.SetHandlerTarget(this);
				boosterIconMoveAnim.SetAnimationDidEndSelector(BoosterPackCollectionAnimationDidEnd);
				boosterIconElement.AddAnimation( boosterIconMoveAnim );
			}
		}
		
		public void BoosterPackCollectionAnimationDidEnd(System.Object inObject)
		{
			// The panel is refreshed even when the receiver is null, as long as an animation
			// object arrives.
			if(inObject != null)
			{
				CRenderElement boosterIconElement = (inObject as CAnimation).GetAnimationReceiver();
				if(boosterIconElement != null)
				{
					boosterIconElement.RemoveFromParent();
				}
				UpdateBoosterPackPanel();
			}

		}

		// Upgrade cash for servings 
		public void ShowServingsUpgradeDialog(int inSelectedSlot, int inCash, int inServingsCount, int inReductionPercent)
		{
			// An existing dialog is only made visible again, and its values are not updated from
			// these arguments. Only a newly loaded dialog gets the slot, cash, count and reduction
			// before it is shown.
			SCServingsUpgradeDialog upgradeDialog = renderElement.ChildWithTag<SCServingsUpgradeDialog>((int)UserInterfaceSceneTags.eServingsUpgradeDialog, false);
			if (upgradeDialog != null)
			{
				upgradeDialog.renderElement.SetIsVisible(true);
			}
			else
			{
				upgradeDialog = SCDialogManager.Instance.LoadDialogFor<SCServingsUpgradeDialog>("main_ui/upgrade_dialog", 77, null, HandleTouchEndEvent);
				upgradeDialog.SetUpgradeCashForServingsCount(inSelectedSlot, inCash, inServingsCount, inReductionPercent);
				SCDialogManager.Instance.SetupAndShowDialog(upgradeDialog.dialogScene, renderScene, renderElement, 15065, 77);
				upgradeDialog.renderElement.Release();
			}
		}

		// Active Speedy Service
		public void ShowSpeedyServiceActiveDialog(int inServiceCoun)
		{
			// Check if dialog is already shown
			SCSpeedyServiceActive boostersUnlockedDialog = renderElement.ChildWithTag<SCSpeedyServiceActive>(15072, false);
			// The count is applied only when the dialog is created. If it is already shown, this
			// call does nothing.
			if (boostersUnlockedDialog == null)
			{
				boostersUnlockedDialog = SCDialogManager.Instance.LoadDialogFor<SCSpeedyServiceActive>("main_ui/speedy_boost_dialog", 90, null, HandleTouchEndEvent);
				boostersUnlockedDialog.SetServiceCount(inServiceCoun);
				SCDialogManager.Instance.SetupAndShowDialog(boostersUnlockedDialog.dialogScene, renderScene, renderElement, 15072, 90, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0);
				boostersUnlockedDialog.renderElement.Release();
			}
		}
	}
}
