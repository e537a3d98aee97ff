/*
 * Runs the transient overlays of the user interface scene: the daily and social login bonus texts,
 * a reusable general text label, a store icon, tutorial dialogs chosen by dialog type, and the
 * settings, language, notification, profile and restaurant name dialogs, plus checks that query or
 * refresh child scenes. Every element is created as a child of renderElement under a numeric tag
 * and later found again with ChildWithTag, so those tags are the state shared between methods.
 * Several methods only look up an element that another method created: SetUpTextElement must run
 * before SetGeneralTextElement and RemoveGeneralTextElement, and SetStoreElement before
 * ShowStoreElement and HideStoreElement. The daily login text runs as a chain:
 * ShowDailyLoginBonusText slides it in, the animation end calls DailyLoginBonusTextEntered, a
 * delayed HideDailyLoginBonusText slides it out, and DailyLoginBonusTextExited removes it.
 */
using UnityEngine;
using System.Collections.Generic;

using Neuron;

namespace StarChef
{
// SCUserInterfaceScene Class
public partial class SCUserInterfaceScene : MonoBehaviour
{
	#region daily login bonus

	/// <summary>
	/// Shows the daily login bonus text only while the user details flag says it has not been
	/// shown. This method does not set the flag; HideDailyLoginBonusText sets it at the end of the
	/// chain. The text starts just beyond the screen height and moves to its resting height over
	/// one second.
	/// </summary>
	public void ShowDailyLoginBonusText()
	{
		if( !SCUserDetailsManager.Instance.GetHasShownLoginBonusText() )
		{
			CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();

			CRect textFrame = new CRect();
			textFrame.size = SCUtilities.GetUIScaledSize(new CSize(500,100));
			// Centres the frame horizontally and places it 100 scaled units past the screen
			// height. For example, a 1024 wide screen with a scaled width of 500 gives x = (1024 -
			// 500) / 2 = 262.
			textFrame.origin = CGeometry.CPointMake( (screenSize.width - textFrame.size.width)/2, screenSize.height + SCUtilities.GetUIScaledY(100) );

			CTextImageElement imageElement = new GameObject().AddComponent<CTextImageElement>();
			// Tag 16002 is how HideDailyLoginBonusText and DailyLoginBonusTextExited find this
			// element again.
			imageElement.renderElement.SetTag( 16002 );
			imageElement.renderElement.SetFrame( textFrame, false );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( imageElement, "daily_login_msg_text" );
			imageElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "DAILY_LOGIN_BONUS_TEXT" ) );
			imageElement.renderElement.SetIsVisible( true );
			imageElement.renderElement.SetZOrder( 100 );
			renderElement.AddChild( imageElement.renderElement, false );
			imageElement.renderElement.BringToFront();

			CMoveAnimation moveAnimation = new CMoveAnimation();
			// The x position stays the same and only y changes. The target y is 568/768 of the
			// screen height, so a 768 high screen gives y = 568 and a 1536 high screen gives y =
			// 1136.
			moveAnimation.Init( 1.0f, CGeometry.CPointMake( textFrame.origin.x, screenSize.height*568/768 ) );
			moveAnimation.SetHandlerTarget( this );
			// When the slide-in ends, DailyLoginBonusTextEntered runs and schedules the hide.
			moveAnimation.SetAnimationDidEndSelector( inAnimation => DailyLoginBonusTextEntered() );
			imageElement.renderElement.AddAnimation( moveAnimation );

			imageElement.renderElement.UpdateSortingLayer("CollectionAnim", true);
			imageElement.renderElement.Release();
		}
	}

	/// <summary>
	/// With show true and the flag unset, this adds the social login bonus text under tag 30000.
	/// With show false and the flag unset, it sets the flag and removes that text. Once the flag is
	/// set, both branches do nothing, so the text can no longer be shown or removed here. Unlike
	/// the daily text, it does not animate.
	/// </summary>
	public void ShowFBLoginBonusText( bool show )
	{
		if( show && !SCUserDetailsManager.Instance.GetHasShownFBLoginBonusText() )
		{
			CTextImageElement imageElement = new GameObject().AddComponent<CTextImageElement>();
			if(imageElement != null)
			{
				CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();

				CSize textFrameSize = SCUtilities.GetUIScaledSize( new CSize(300,100) );
				imageElement.renderElement.SetTag( 30000 );
				// The frame is centred horizontally, and y is 208/668 of the space left below the
				// frame. For example, a screen height of 768 and a frame height of 100 give y =
				// 208 * (768 - 100) / 668 = 208.
				imageElement.renderElement.SetFrame( CGeometry.CRectMake((screenSize.width-textFrameSize.width)/2.0f, (208.0f*(screenSize.height-textFrameSize.height))/668.0f, textFrameSize.width, textFrameSize.height), false );
				SCTextConfigManager.Instance().ApplyConfigToTextElement( imageElement, "fb_login_bonus_text" );
				imageElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "PLAY_WITH_FRIENDS_LOGIN_BONUS" ) );
				imageElement.renderElement.SetIsVisible( true );
				imageElement.renderElement.SetZOrder( 100 );
				renderElement.AddChild( imageElement.renderElement, false );

				imageElement.renderElement.UpdateSortingLayer("CollectionAnim", true);
				imageElement.renderElement.Release();
			}
		}
		else if( !show && !SCUserDetailsManager.Instance.GetHasShownFBLoginBonusText() )
		{
			// The flag is set before the lookup, so the text counts as shown even when no element
			// with tag 30000 is found.
			SCUserDetailsManager.Instance.SetHasShownFBLoginBonusText( true );

			CTextImageElement imageElement = renderElement.ChildWithTag<CTextImageElement>( 30000, false );
			if( imageElement != null )
			{
				imageElement.renderElement.RemoveFromParent();
			}
		}
	}

	/// <summary>
	/// Sets the daily flag first and then slides the text to 1.1 times the screen height over one
	/// second, keeping its x. For example, a 768 high screen gives y = 844.8. A second call finds
	/// the flag already set and does nothing, so the exit animation starts at most once.
	/// </summary>
	public void HideDailyLoginBonusText()
	{
		if( !SCUserDetailsManager.Instance.GetHasShownLoginBonusText() )
		{
			SCUserDetailsManager.Instance.SetHasShownLoginBonusText( true );

			CTextImageElement imageElement = renderElement.ChildWithTag<CTextImageElement>( 16002, false );
			if( imageElement != null )
			{
				CMoveAnimation moveAnimation = new CMoveAnimation();
				moveAnimation.Init( 1.0f, CGeometry.CPointMake( imageElement.renderElement.GetFrame().origin.x, SCUserInterfaceManager.Instance().GetUIScreenSize().height*1.1f ) );
				moveAnimation.SetHandlerTarget( this );
				// When the exit animation ends, DailyLoginBonusTextExited removes the element.
				moveAnimation.SetAnimationDidEndSelector( DailyLoginBonusTextExited );
				imageElement.renderElement.AddAnimation( moveAnimation );
			}
		}
	}

	/// <summary>
	/// Called when the entry animation ends; the hide is scheduled 2 seconds after
	/// the text has slid in.
	/// </summary>
	public void DailyLoginBonusTextEntered()
	{
		renderElement.PerformSelectorAfterDelay( HideDailyLoginBonusText, 2.0f );
	}

	/// <summary>
	/// Handler for the end of the exit animation. It ignores inObject and removes the element
	/// tagged 16002, so it expects that element to still be a child of renderElement.
	/// </summary>
	public void DailyLoginBonusTextExited( object inObject )
	{
		CTextImageElement imageElement = renderElement.ChildWithTag<CTextImageElement>( 16002, false );
		imageElement.renderElement.RemoveFromParent();
	}
	#endregion daily login bonus

	#region general text element

	/// <summary>
	/// Creates the single shared general text label under tag 16001. It starts hidden with
	/// placeholder text so that SetGeneralTextElement can reuse it.
	/// </summary>
	public void SetUpTextElement()
	{
		// The ratios scale a layout designed for 1024 by 768 to the current UI size. For example,
		// a 2048 by 1536 screen gives ratios (2, 2), so the frame becomes (660, 100, 800, 200).
		CPoint ratios = CGeometry.CPointMake( SCUserInterfaceManager.Instance().GetUIScreenSize().width/1024.0f, SCUserInterfaceManager.Instance().GetUIScreenSize().height/768.0f );

		CTextImageElement imageElement = new GameObject().AddComponent<CTextImageElement>();
		imageElement.renderElement.SetTag( 16001 );
		imageElement.renderElement.SetFrame( CGeometry.CRectMake(330*ratios.x, 50*ratios.y, 400*ratios.x, 100*ratios.y), false );
		imageElement.SetFgColor( SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR );
		// The font size is scaled by ratios.y and then cast to uint, so only the final size is
		// truncated.
		imageElement.SetFontWithSize( SCDefaults.SC_UI_ITEM_DESC_FONT_NAME, (uint)(SCDefaults.SC_UI_FONT_SIZE_30*ratios.y), true );
		// RemoveGeneralTextElement restores this same placeholder, so the label always returns to
		// this state when hidden.
		imageElement.SetText("Hai!!!");
		imageElement.renderElement.SetIsVisible( false );
		renderElement.AddChild( imageElement.renderElement, false );
		imageElement.renderElement.Release();
	}

	/// <summary>
	/// Reuses the label tagged 16001: it sets the text and a colour, passed in as a CRect, shows
	/// the label, and schedules RemoveGeneralTextElement for one second later. Each call schedules
	/// its own removal, and nothing here cancels an earlier one.
	/// </summary>
	public void SetGeneralTextElement( string inText, CRect inColor )
	{
		CTextImageElement imageElement = renderElement.ChildWithTag<CTextImageElement>( 16001, false );
		imageElement.SetText( inText );
		imageElement.SetFgColor( inColor );
		imageElement.renderElement.SetIsVisible( true );

		renderElement.PerformSelectorAfterDelay( RemoveGeneralTextElement, 1.0f );
	}

	/// <summary>
	/// Hides the label and resets its text but keeps the element, so a later SetGeneralTextElement
	/// can find it again by tag.
	/// </summary>
	public void RemoveGeneralTextElement()
	{
		CTextImageElement imageElement = renderElement.ChildWithTag<CTextImageElement>( 16001, false );
		imageElement.SetText("Hai!!!");
		imageElement.renderElement.SetIsVisible( false );
	}

	#endregion general text element

	/// <summary>
	/// Creates the store icon under tag 4273 only if it is not already a child, so repeated calls
	/// add one icon at most. The icon is 60 by 64 scaled units at x = 0. Its y is 700/768 of the
	/// screen height, so a 768 high screen gives y = 700. It starts hidden at z order 130.
	/// </summary>
	public void SetStoreElement()
	{
		CRenderElement imageElement = renderElement.ChildWithTag(4273, false);
		if ( imageElement == null)
		{
			CRect frame = new CRect();
			frame.size = SCUtilities.GetUIScaledSize(new CSize(60,64));
			frame.origin = CGeometry.CPointMake(0,SCUserInterfaceManager.Instance().GetUIScreenSize().height*700/768);
			// The element comes from SCUnityAnimationController rather than from a new GameObject,
			// and its graphic is then replaced with the single store image.
			imageElement =	SCUnityAnimationController.Instance().GetClonedRenderElement(false);
			imageElement.SetFrame(frame, false);
			imageElement.SetZOrder(130);
			imageElement.SetTag(4273);
			imageElement.SetIsVisible(false);
			List<string> imageNames = new List<string>();
			imageNames.Add("assets/images/ui_graphics/gameplay_scene/store_n.png");
			imageElement.SetGraphics(imageNames);
			renderElement.AddChild(imageElement, false);
			imageElement.Release();
			imageElement.UpdateSortingLayer("CollectionAnimTop", true);
		}

	}

	/// <summary>
	/// Expects SetStoreElement to have created the tagged icon. The sorting layer is applied again
	/// before the icon is made visible.
	/// </summary>
	public void ShowStoreElement()
	{
		CRenderElement imageElement = renderElement.ChildWithTag(4273, false);
		imageElement.UpdateSortingLayer("CollectionAnimTop", true);
		imageElement.SetIsVisible(true);

	}

	public void HideStoreElement()
	{
		CRenderElement imageElement = renderElement.ChildWithTag(4273, false);
		imageElement.SetIsVisible(false);
	}

	/// <summary>
	/// Shows the tutorial dialog that matches the dialog type of the given tutorial step. Each case
	/// uses its own prefab path and tag, reuses a child that already has that tag, or loads and
	/// sets up a new one. Types 1, 4, 5, 6, 7 and 9 pass the tutorial number to the component on
	/// every call. Types 2, 3, 8, 10 and 11 pass it only through SetTutorialNumber when the dialog
	/// is created. Unknown type ids add nothing, but the children are still sorted.
	/// </summary>
	public void ShowTutorialDialogFor( uint inTutorialNumber )
	{
		SCTutorialStep tutorialDetails = SCTutorialManager.Instance().GetDetailsOfTutorial(inTutorialNumber) ;
		CRenderElement dialogElement = null;

		// Closes every tutorial dialog tag before choosing the new one, including a dialog of the
		// same type.
		HideTutorialDialog();

		switch(tutorialDetails.mDialogTypeID)
		{
		// Type 1 uses tag 25000, which is shared with type 7. HideTutorialDialog therefore closes
		// both with its single lookup on that tag.
		case 1 :// It is Big sized Dialog
			{
				dialogElement = renderElement.ChildWithTag(25000, false);
				if(  dialogElement == null )
				{
				
					SCTutorialBigDialog tutorialBigDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialBigDialog>("main_ui/tutorial_dialog_0001",80, null, HandleTouchEndEvent );
					// The tag given here is what ChildWithTag uses to find the dialog later. The
					// 80 repeats the value given to LoadDialogFor.
					SCDialogManager.Instance.SetupAndShowDialog(tutorialBigDialog.dialogScene, renderScene, renderElement, 25000,  80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0 );
					tutorialBigDialog.InitializeBigTutorialDialog();
					dialogElement = tutorialBigDialog.renderElement;
					tutorialBigDialog.renderElement.Release();
				}
				
				// Runs for both a new and a reused dialog, so the big dialog's content always
				// reflects the requested tutorial number.
				SCTutorialBigDialog bigDialog = dialogElement.gameObject.GetComponent<SCTutorialBigDialog>();
				bigDialog.ShowBigTutorialDialogFor(inTutorialNumber);
				SCAudioManager.SC_PLAY_SFX( "notifier_02_48k" );
			}
			break;
		// Type 2 is the small bottom dialog under tag 25002. Its tutorial number is set before
		// setup and only when the dialog is created.
		case 2 :
			{
				dialogElement = renderElement.ChildWithTag(25002, false);
				if(  dialogElement == null )
				{
					SCTutorialSmallBottomDialog bottomSmallDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialSmallBottomDialog>("main_ui/tutorial_dialog_0002",80, null, HandleTouchEndEvent );
					
					bottomSmallDialog.SetTutorialNumber(inTutorialNumber);
					
					SCDialogManager.Instance.SetupAndShowDialog(bottomSmallDialog.dialogScene, renderScene, renderElement, 25002, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0 );
					dialogElement = bottomSmallDialog.renderElement;
					bottomSmallDialog.renderElement.Release();
				}
			}
			break;
		// Type 3 is the small top dialog under tag 25001. Like type 2, its number is given only
		// when it is created.
		case 3 :
			{
				dialogElement = renderElement.ChildWithTag(25001, false);
				if(  dialogElement == null )
				{
					SCTutorialSmallTopDialog topSmallDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialSmallTopDialog>("main_ui/tutorial_dialog_0003",80,null, HandleTouchEndEvent );
					
					topSmallDialog.SetTutorialNumber(inTutorialNumber);
					
					SCDialogManager.Instance.SetupAndShowDialog(topSmallDialog.dialogScene, renderScene, renderElement, 25001, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0 );
					dialogElement = topSmallDialog.renderElement;
					topSmallDialog.renderElement.Release();
				}
			}
			break;
		// Type 4 uses tag 25003. It is initialized once on creation and then told the tutorial
		// number on every call.
		case 4 :
			{
				dialogElement = renderElement.ChildWithTag(25003, false);
				if(  dialogElement == null )
				{
					SCTutorialSmallMiddleDialog tutorialBigDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialSmallMiddleDialog>("main_ui/tutorial_dialog_0004",80,null, HandleTouchEndEvent );
					
					SCDialogManager.Instance.SetupAndShowDialog(tutorialBigDialog.dialogScene, renderScene, renderElement, 25003, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0 );
					tutorialBigDialog.InitializeSmallMiddleTutorialDialog();
					dialogElement = tutorialBigDialog.renderElement;
					tutorialBigDialog.renderElement.Release();
				}
				
				SCTutorialSmallMiddleDialog bigDialog = dialogElement.gameObject.GetComponent<SCTutorialSmallMiddleDialog>();
				bigDialog.ShowSmallMiddleTutorialDialogFor(inTutorialNumber);
			}
			break;
		// Type 5 is the ingredient store tutorial under tag 25004. It is initialized on creation
		// and updated with the number on every call.
		case 5 :
			{
				dialogElement = renderElement.ChildWithTag(25004, false);
				if(  dialogElement == null )
				{
					SCTutorialIngredientStoreDialog tutorialIngredientStoreDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialIngredientStoreDialog>("main_ui/tutorial_dialog_0005",80,null, HandleTouchEndEvent );
					
					SCDialogManager.Instance.SetupAndShowDialog(tutorialIngredientStoreDialog.dialogScene, renderScene, renderElement, 25004, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0 );
					tutorialIngredientStoreDialog.InitializeIngStoreTutorialDialog();
					dialogElement = tutorialIngredientStoreDialog.renderElement;
					tutorialIngredientStoreDialog.renderElement.Release();
				}
				
				SCTutorialIngredientStoreDialog ingStoreDialog = dialogElement.gameObject.GetComponent<SCTutorialIngredientStoreDialog>();
				ingStoreDialog.ShowIngStoreTutorialDialogFor(inTutorialNumber);
			}
			break;
		// Type 6 loads the mascot dialog prefab under tag 25005 and needs no initialize call
		// before ShowIntroSceneFor.
		case 6 :
			{
				dialogElement = renderElement.ChildWithTag(25005, false);
				if(  dialogElement == null )
				{
					SCTutorialIntroScene tutorialBigDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialIntroScene>("main_ui/mascot_dialog_0001",80,null, HandleTouchEndEvent );
					
					SCDialogManager.Instance.SetupAndShowDialog(tutorialBigDialog.dialogScene, renderScene, renderElement, 25005, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0 );
					dialogElement = tutorialBigDialog.renderElement;
					tutorialBigDialog.renderElement.Release();
				}
				
				SCTutorialIntroScene bigDialog = dialogElement.gameObject.GetComponent<SCTutorialIntroScene>();
				bigDialog.ShowIntroSceneFor(inTutorialNumber);
			}
			break;
		// Type 7 shares tag 25000 with type 1 but loads a different prefab and component.
		case 7 ://Goodie Box Tutorial Screen
			{
				dialogElement = renderElement.ChildWithTag(25000, false);
				if( dialogElement == null )
				{
					SCTutorialGoodieDialog tutorialBigDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialGoodieDialog>("main_ui/tutorial_dialog_0006",80,null, HandleTouchEndEvent );
					SCDialogManager.Instance.SetupAndShowDialog(tutorialBigDialog.dialogScene, renderScene, renderElement, 25000, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0 );
					dialogElement = tutorialBigDialog.renderElement;
					tutorialBigDialog.InitializeGoodieTutorialDialog();
					tutorialBigDialog.renderElement.Release();
				}
				
				SCTutorialGoodieDialog bigDialog = dialogElement.gameObject.GetComponent<SCTutorialGoodieDialog>();
				bigDialog.ShowGoodieTutorialDialogFor(inTutorialNumber);
				SCAudioManager.SC_PLAY_SFX( "notifier_02_48k" );
			}
			break;
		// Type 8 uses tag 25006. It takes the tutorial number as an int at creation and plays no
		// sound.
		case 8 :
			{
				dialogElement = renderElement.ChildWithTag(25006, false);
				if(  dialogElement == null )
				{
					SCTutorialCalloutDialog tutorialBigDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialCalloutDialog>("main_ui/tutorial_dialog_0007",80,null, HandleTouchEndEvent );
					tutorialBigDialog.SetTutorialNumber((int)inTutorialNumber); 
					SCDialogManager.Instance.SetupAndShowDialog(tutorialBigDialog.dialogScene, renderScene, renderElement, 25006, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0 );
					dialogElement = tutorialBigDialog.renderElement;
					tutorialBigDialog.renderElement.Release();
				}
			}
			break;
		// Type 9 uses tag 25007. It follows the same create, initialize, show and sound steps as
		// type 1.
		case 9 :
			{
				dialogElement = renderElement.ChildWithTag(25007, false);
				if( dialogElement == null )
				{
					SCTutorialNewBigDialog tutorialBigDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialNewBigDialog>("main_ui/tutorial_dialog_0008",80,null, HandleTouchEndEvent );
					SCDialogManager.Instance.SetupAndShowDialog(tutorialBigDialog.dialogScene, renderScene, renderElement, 25007, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0 );
					dialogElement = tutorialBigDialog.renderElement;
					tutorialBigDialog.InitializeBigTutorialDialog();
					tutorialBigDialog.renderElement.Release();
				}
				
				SCTutorialNewBigDialog bigDialog = dialogElement.gameObject.GetComponent<SCTutorialNewBigDialog>();
				bigDialog.ShowBigTutorialDialogFor(inTutorialNumber);
				SCAudioManager.SC_PLAY_SFX( "notifier_02_48k" );
			}
			break;
		// Type 10 uses tag 25008. When HideTutorialDialog closes it, it shrinks toward the goal
		// button instead of closing without animation.
		case 10 :// Goal Button Dialog
			{
				dialogElement = renderElement.ChildWithTag(25008, false);
				if(  dialogElement == null )
				{
					SCTutorialGoalDialog tutorialBigDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialGoalDialog>("main_ui/tutorial_dialog_0009",80,null, HandleTouchEndEvent );
					tutorialBigDialog.SetTutorialNumber( (int)inTutorialNumber );
					SCDialogManager.Instance.SetupAndShowDialog(tutorialBigDialog.dialogScene, renderScene, renderElement, 25008, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0 );
					dialogElement = tutorialBigDialog.renderElement;
					tutorialBigDialog.renderElement.Release();
				}
				SCAudioManager.SC_PLAY_SFX( "notifier_02_48k" );
			}
			break;
		// Type 11 loads the chef hat intro prefab under tag 25009 and gives it the tutorial number
		// at creation.
		case 11 :
			{
				dialogElement = renderElement.ChildWithTag(25009, false);
				if(  dialogElement == null )
				{
					SCTutorialChefHatDialog tutorialBigDialog = SCDialogManager.Instance.LoadDialogFor<SCTutorialChefHatDialog>("main_ui/chef_hat_intro_dialog",80,null, HandleTouchEndEvent );
					tutorialBigDialog.SetTutorialNumber( (int)inTutorialNumber );
					SCDialogManager.Instance.SetupAndShowDialog(tutorialBigDialog.dialogScene, renderScene, renderElement, 25009, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0 );
					dialogElement = tutorialBigDialog.renderElement;
					tutorialBigDialog.renderElement.Release();
				}
				SCAudioManager.SC_PLAY_SFX( "notifier_02_48k" );
			}
			break;
		default :
			break;
		}
		// Re-sorts the children of renderElement after a dialog may have been added.
		renderElement.Sort();
	}

	/// <summary>
	/// Closes any open dialog under the ten tutorial tags: 25000 to 25009. Every one except 25008
	/// has its show and hide animation turned off first, so it closes without animating.
	/// </summary>
	public void HideTutorialDialog()
	{
		CRenderElement dialogElement = renderElement.ChildWithTag(25005, false);
		SCDialogScene dialogScene = null;

		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			dialogScene.SetAnimateShowHide( false );
			dialogScene.CloseDialog();
		}

		dialogElement = renderElement.ChildWithTag(25000, false);
		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			dialogScene.SetAnimateShowHide( false );
			dialogScene.CloseDialog();
		}
		
		dialogElement = renderElement.ChildWithTag(25007, false);
		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			dialogScene.SetAnimateShowHide( false );
			dialogScene.CloseDialog();
		}

		dialogElement = renderElement.ChildWithTag(25002, false);
		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			dialogScene.SetAnimateShowHide( false );
			dialogScene.CloseDialog();
		}

		dialogElement = renderElement.ChildWithTag(25001, false);
		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			dialogScene.SetAnimateShowHide( false );
			dialogScene.CloseDialog();
		}
		dialogElement = renderElement.ChildWithTag(25003, false);
		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			dialogScene.SetAnimateShowHide( false );
			dialogScene.CloseDialog();
		}
		dialogElement = renderElement.ChildWithTag(25004, false);
		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			dialogScene.SetAnimateShowHide( false );
			dialogScene.CloseDialog();
		}
		dialogElement = renderElement.ChildWithTag(25006, false);
		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			dialogScene.SetAnimateShowHide( false );
			dialogScene.CloseDialog();
		}
		dialogElement = renderElement.ChildWithTag(25008, false);
		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			// The goal dialog shrinks toward the goal button's touch rect, found under tags 1001
			// and 5582 and converted with GetUIRect, so both children must exist whenever tag
			// 25008 is open.
			CRect goalRegionRect = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(1001, false).ChildWithTag(5582).GetTouchRect());
			// The target point is a quarter of the way across the rect and at half its height. For
			// example, origin (100, 200) and size (80, 40) give (120, 220).
			CPoint goalStartPoint = CGeometry.CPointMake(goalRegionRect.origin.x+(goalRegionRect.size.width/4),(goalRegionRect.origin.y+(goalRegionRect.size.height/2)));
			dialogScene.SetDialogShowStartPoint(goalStartPoint);
			// A scale of 0.001 makes the dialog shrink to nearly nothing at that point over the
			// 0.5 second hide.
			dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.001f,0.001f));
			dialogScene.SetHideAnimDuration(0.5f);
			dialogScene.CloseDialog();
		}
		dialogElement = renderElement.ChildWithTag(25009, false);
		if( dialogElement != null )
		{
			dialogScene = dialogElement.gameObject.GetComponent<SCDialogScene>();
			dialogScene.SetAnimateShowHide( false );
			dialogScene.CloseDialog();
		}
	}
	#region Local Notification

	/// <summary>
	/// Only the top menu's goodies notification is added, and only when the top menu popup is
	/// present.
	/// </summary>
	public void AddAllUILocalNotification()
	{
		SCTopMenu topMenu = renderElement.ChildWithTag<SCTopMenu>(SCUITags.SC_TOP_MENU_POPUP_TAG, true);
		if(topMenu != null)
		{
			topMenu.AddGoodiesGeneratedNotification();
		}
	}

	#endregion Local Notification


	/// <summary>
	/// Opens the settings dialog only when none is already present. Its show position is the origin
	/// of the settings button's touch rect, converted with GetUIPoint, so the dialog appears from
	/// the button. UpdateButtonStatus runs after setup.
	/// </summary>
	public void ShowSettingsScene()
	{
		SCSettingsScene settingsScene = renderElement.ChildWithTag<SCSettingsScene>( SCUITags.SC_SETTINGS_SCENE_TAG, true );
		if( settingsScene == null )
		{
			CPoint dialogShowPosition = SCUserInterfaceManager.Instance().GetUIPoint(renderElement.ChildWithTag(SCUITags.SC_SETTINGS_BUTTON_TAG).GetTouchRect().origin  );
			settingsScene = SCDialogManager.Instance.LoadDialogFor<SCSettingsScene>( "main_ui/settings", 75, null, HandleTouchEndEvent );
			SCDialogManager.Instance.SetupAndShowDialog(settingsScene.dialogScene, renderScene, renderElement, SCUITags.SC_SETTINGS_SCENE_TAG, 75, dialogShowPosition, 0, 0);
			settingsScene.UpdateButtonStatus();
			settingsScene.renderElement.Release();
		}
	}

	/// <summary>
	/// Same create-only-if-absent pattern for the language dialog, using value 80 and the default
	/// show point.
	/// </summary>
	public void ShowChangeLanguageScene()
	{
		SCLanguageSelectionDialog changeLanguageScene = renderElement.ChildWithTag<SCLanguageSelectionDialog>( SCUITags.SC_CHANGE_LANGUAGE_SCENE_TAG, true );
		if( changeLanguageScene == null )
		{
			changeLanguageScene = SCDialogManager.Instance.LoadDialogFor<SCLanguageSelectionDialog>( "main_ui/language", 80, null, HandleTouchEndEvent );
			SCDialogManager.Instance.SetupAndShowDialog(changeLanguageScene.dialogScene, renderScene, renderElement, SCUITags.SC_CHANGE_LANGUAGE_SCENE_TAG, 80, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
			changeLanguageScene.renderElement.Release();
		}
	}

	/// <summary>
	/// Same pattern for the notification selection dialog, using value 95.
	/// </summary>
	public void ShowLocalNotificationSelectionDialog()
	{
		SCLocalNotificationSelectionDialog nofificationSelectionDialog = renderElement.ChildWithTag<SCLocalNotificationSelectionDialog>( SCUITags.SC_NOTIFICATION_SELECTION_SCENE_TAG, true );
		if( nofificationSelectionDialog == null )
		{
			nofificationSelectionDialog = SCDialogManager.Instance.LoadDialogFor<SCLocalNotificationSelectionDialog>( "main_ui/notification", 95, null, HandleTouchEndEvent );
			SCDialogManager.Instance.SetupAndShowDialog(nofificationSelectionDialog.dialogScene, renderScene, renderElement, SCUITags.SC_NOTIFICATION_SELECTION_SCENE_TAG, 95, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
			nofificationSelectionDialog.renderElement.Release();
		}
	}

	/// <summary>
	/// Same pattern for the profile dialog, using value 90.
	/// </summary>
	public void ShowProfileVisitorDialog()
	{
		SCProfileVisitorDialog profileVisitorDlg = renderElement.ChildWithTag<SCProfileVisitorDialog>( SCUITags.SC_PROFILE_DIALOG_TAG, true );
		
		if( profileVisitorDlg == null )
		{
			profileVisitorDlg = SCDialogManager.Instance.LoadDialogFor<SCProfileVisitorDialog>( "main_ui/stats_dialog", 90, null, HandleTouchEndEvent );
			
			SCDialogManager.Instance.SetupAndShowDialog(profileVisitorDlg.dialogScene, renderScene, renderElement, SCUITags.SC_PROFILE_DIALOG_TAG, 90, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
			profileVisitorDlg.renderElement.Release();
		}
	}

	/// <summary>
	/// When game loading is complete, the rename dialog opens at once and cannot be dismissed by
	/// tapping outside. Otherwise the request is only recorded in mAskUserToEnterRestaurantName.
	/// </summary>
	public void AskUserToEnterRestaurantName()
	{
		if( SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted() )
		{
			ShowChangeRestaurantNameDialog( false );
		}
		else
		{
			mAskUserToEnterRestaurantName = true;
		}
	}

	/// <summary>
	/// The outside-tap setting is applied only when the dialog is created. ShowDialog runs for both
	/// a new and an existing dialog, so an existing one keeps the setting it was created with.
	/// </summary>
	public void ShowChangeRestaurantNameDialog( bool shouldCloseDlgForOutsideTap )
	{
		SCChangeRestaurantNameDialog changeRestaurantNameDlg = renderElement.ChildWithTag<SCChangeRestaurantNameDialog>( SCUITags.SC_CHANGE_RESTAURANT_NAME_TAG, true );
		if( changeRestaurantNameDlg == null )
		{
			changeRestaurantNameDlg = SCDialogManager.Instance.LoadDialogFor<SCChangeRestaurantNameDialog>( "main_ui/change_name_dialog", 75, null, HandleTouchEndEvent );
			changeRestaurantNameDlg.dialogScene.SetCloseDialogForOutsideTap( shouldCloseDlgForOutsideTap );
			SCDialogManager.Instance.SetupAndShowDialog(changeRestaurantNameDlg.dialogScene, renderScene, renderElement, SCUITags.SC_CHANGE_RESTAURANT_NAME_TAG, 75, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0);
			changeRestaurantNameDlg.renderElement.Release();
		}
		changeRestaurantNameDlg.ShowDialog();
	}

	/// <summary>
	/// Each of the three scenes is refreshed only if it exists and is visible. Missing or hidden
	/// scenes are skipped.
	/// </summary>
	public void RefreshWoodenCabinetScene()
	{
		//Check and refresh Wooden Cabinet Scene is present or not?
		SCStoreWoodenCabinetScene woodenCabinetScene = renderElement.ChildWithTag<SCStoreWoodenCabinetScene>(SCUITags.SC_WOODEN_CABINET_SCENE_TAG, true);
		if( woodenCabinetScene != null && woodenCabinetScene.renderElement.IsVisible() )
		{
			woodenCabinetScene.RefreshWoodenCabinet();
		}
		SCRecipeCookScene recipeCookScene = renderElement.ChildWithTag<SCRecipeCookScene>( SCUITags.SC_RECIPE_BOOK_SCENE_COOK_SCENE_TAG, true );
		if( recipeCookScene != null && recipeCookScene.renderElement.IsVisible() )
		{
			recipeCookScene.RefreshRecipeCookScene();
		}
		SCWineCounterUIScene wineCounterScene = renderElement.ChildWithTag<SCWineCounterUIScene>( SCUITags.SC_WINE_COUNTER_UI_SCENE_TAG, true );
		if( wineCounterScene != null && wineCounterScene.renderElement.IsVisible() )
		{
			wineCounterScene.UpdateUIForCurrentState();
		}
	}

	/// <summary>
	/// Always returns false; no child scene is checked.
	/// </summary>
	public bool IsShowingSocialScene()
	{
		bool isShowingSocialScene = false;
		return isShowingSocialScene;
	}

	/// <summary>
	/// True only when the chef circle scene exists as a child and is visible.
	/// </summary>
	public bool IsShowingChefCircleScene()
	{
		bool isShowingChefCircleScene = false;
		SCChefCircleScene chefCircleScene = renderElement.ChildWithTag<SCChefCircleScene>( SCUITags.SC_CHEF_CIRCLE_BUTTON_SCENE_TAG, true );
		if( chefCircleScene != null && chefCircleScene.renderElement.IsVisible() )
		{
			isShowingChefCircleScene = true;
		}
		return isShowingChefCircleScene;
	}

	/// <summary>
	/// Looks for the star-up goal dialog under tag 17308 and reports true only when it is present
	/// and visible.
	/// </summary>
	public bool IsShowingStarUpGoalDialog()
	{
		bool showingStarUpScene = false;

		SCStarUpGoalDialog starUpGoalDialog = renderElement.ChildWithTag<SCStarUpGoalDialog>( 17308, false );
		if( starUpGoalDialog != null && starUpGoalDialog.renderElement.IsVisible() )
		{
			showingStarUpScene = true;
		}

		return showingStarUpScene;
	}

	/// <summary>
	/// Returns null when no chef store scene is found under its tag.
	/// </summary>
	public SCChefStoreScene GetChefStoreControl()
	{
		return renderElement.ChildWithTag<SCChefStoreScene>( SCUITags.SC_CHEF_STORE_SCENE_TAG, false );
	}

	/// <summary>
	/// Each of these three getters converts a button's touch rect with GetUIRect. The XP and coin
	/// icons are looked up under the top menu popup, with the coin icon under tag 4003. Each getter
	/// expects its elements to exist.
	/// </summary>
	public CRect GetTopMenuXpIconTouchRect()
	{
		return SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(SCUITags.SC_TOP_MENU_POPUP_TAG).ChildWithTag(SCUITags.SC_SCORE_BUTTON_TAG).GetTouchRect());
	}
	public CRect GetTopMenuCoinIconTouchRect()
	{
		return SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(SCUITags.SC_TOP_MENU_POPUP_TAG).ChildWithTag(4003).GetTouchRect());
	}

	public CRect GetChefHatsButtonTouchRect()
	{
		return SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(SCUITags.SC_TOP_MENU_CHEFHATBUTTON_WITHNC, false).GetTouchRect());
	}

	/// <summary>
	/// Shortcut that switches the UI to game play mode.
	/// </summary>
	public void ShowGamePlayMode()
	{
		ShowUIMode( SCUserInterfaceMode.eUIModeGamePlay );
	}

	/// <summary>
	/// This and the following toggles act only on a scene that exists and is visible, and otherwise
	/// do nothing.
	/// </summary>
	public void ShowRecipeSceneClose( bool inState )
	{
		SCRecipeCookScene recipeScene = renderElement.ChildWithTag<SCRecipeCookScene>( SCUITags.SC_RECIPE_BOOK_SCENE_COOK_SCENE_TAG, true );
		if( recipeScene != null && recipeScene.renderElement.IsVisible() )
		{
			recipeScene.ShowCloseButton( inState );
		}
	}

	public void HighlightRecipeSceneIngredients( bool inState )
	{
		SCRecipeCookScene recipeScene = renderElement.ChildWithTag<SCRecipeCookScene>( SCUITags.SC_RECIPE_BOOK_SCENE_COOK_SCENE_TAG, true );
		if( recipeScene != null && recipeScene.renderElement.IsVisible() )
		{
			recipeScene.HighlightRecipeSceneIngredients( inState );
		}
	}

	public void ShowOrderViewClose( bool inState )
	{
		SCOrderViewScene orderViewScene = renderElement.ChildWithTag<SCOrderViewScene>( SCUITags.SC_ORDER_VIEW_SCENE_TAG, true );
		if( orderViewScene != null && orderViewScene.renderElement.IsVisible() )
		{
			orderViewScene.ShowCloseButton( inState );
		}
	}

	public void HighlightOrderViewOrders( bool inState )
	{
		SCOrderViewScene orderViewScene = renderElement.ChildWithTag<SCOrderViewScene>( SCUITags.SC_ORDER_VIEW_SCENE_TAG, true );
		if( orderViewScene != null && orderViewScene.renderElement.IsVisible() )
		{
			orderViewScene.HighlightCurrentOrders( inState );
		}
	}

	public void ShowChefCircleSceneClose( bool inState )
	{
		SCChefCircleScene chefCircleScene = renderElement.ChildWithTag<SCChefCircleScene>( SCUITags.SC_CHEF_CIRCLE_BUTTON_SCENE_TAG, true );
		if( chefCircleScene != null && chefCircleScene.renderElement.IsVisible() )
		{
			chefCircleScene.ShowCloseButton( inState );
		}
	}

	/// <summary>
	/// The pop animation plays only when shouldAniamte is true and the button is currently hidden.
	/// It resets the scale to 1, then animates between 1.8 and 1 over 0.85 seconds with bounce-out
	/// easing. Visibility is then set to inState, and the button ends on the BottomMenu sorting
	/// layer.
	/// </summary>
	public void ShowHelpButton( bool inState, bool shouldAniamte = false )
	{
		CRenderElement helpButton = renderElement.ChildWithTag(SCUITags.SC_HELP_BUTTON_TAG);
		helpButton.SortingLayer = "Hud";
		if(helpButton != null && !helpButton.IsVisible() && shouldAniamte)
		{
			helpButton.SetScaleValue(CGeometry.CPointMake(1,1));
			CScaleAnimation scaleAnim = new CScaleAnimation().Init(.85f,CGeometry.CPointMake(1.8f,1.8f),CGeometry.CPointMake(1,1));
			CEaseBase easing = new CEaseBounceOut();
			scaleAnim.SetEase(easing);
			helpButton.AddAnimation(scaleAnim);
		}

		helpButton.SetIsVisible(inState);
		helpButton.UpdateSortingLayer("BottomMenu", true);
	}
}
// SCUserInterfaceScene Class
}
