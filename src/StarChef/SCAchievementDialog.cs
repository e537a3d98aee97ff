/*
 * Drives a scrolling list of achievement groups inside a dialog, with one cloned thumbnail per
 * group. The list delegate methods build each thumbnail from the "main_ui/achievement_list"
 * schema, and UpdateThumbnail then fills it from the group's first achievement that is not yet
 * both completed and rewarded. Tapping an active claim button pays out cash and XP, marks the
 * achievement rewarded and plays bounce animations. When the button animation ends, the thumbnail
 * is refreshed, so it moves on to the group's next achievement with fades and moves. On setup and
 * again once the dialog has shown, the list pans toward the first thumbnail whose claim button is
 * active.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
  //
  // Achievement Dialog
  //
  [RequireComponent( typeof( SCDialogScene ) )]
  public class SCAchievementDialog : MonoBehaviour, CListElementDelegate
  {
    //
    // Element tags
    //
    private const int kSCAchievementListTagBackground = 9221;
    /// <summary>
    /// Tags identify child elements of the dialog and list-item schemas through ChildWithTag. Some
    /// share a value: the plate background and cash icon, the banner and XP icon, and the three
    /// button tags. A lookup with a shared tag is told apart only by the element the search starts
    /// from.
    /// </summary>
    private const int kSCAchievementListTagCharacter = 9223;
    private const int kSCAchievementListTagList = 9224;
    private const int kSCAchievementListTagIcon = 9225;
    private const int kSCAchievementListTagProgress = 9227;
    private const int kSCAchievementListTagPlateBg = 9228;
    private const int kSCAchievementListTagCashIcon = 9228;
    private const int kSCAchievementListTagDecorativeBanner = 9230;
    private const int kSCAchievementListTagXPIcon = 9230;
    private const int kSCAchievementListTagColorBg = 9232;
    private const int kSCAchievementListTagCompletedBg = 9243;
    /// <summary>
    /// The claim and next-claim tags are equal, so the button UpdateThumbnail activates is the one
    /// GetIndexOfAchievementWithReward inspects and the one HandleClaimButtonTouchEndEvent matches
    /// in its switch.
    /// </summary>
    private const int kSCAchievementListTagClaimButton = 10225;
    private const int kSCAchievementListTagNextClaimButton = 10225;
    private const int kSCAchievementListTagLoginButton = 10225;
    private const int kSCAchievementListTagTitle = 11221;
    private const int kSCAchievementListTagProgressCount = 11224;
    private const int kSCAchievementListTagNextClaimText = 11225;
    private const int kSCAchievementListTagCashReward = 11226;
    private const int kSCAchievementListTagXPReward = 11227;
    private const int kSCAchievementListTagHeader = 11228;
    private const int kSCAchievementListTagDescription = 11229;

    //
    // Member data
    //
    internal CRenderElement renderElement = null;
    internal SCDialogScene dialogScene = null;

    /// <summary>
    /// Set once a reward is claimed; OnDestroy reads it to decide whether to show an interstitial
    /// when the dialog goes away.
    /// </summary>
    private bool mCanShowAd;

    //
    // Update Thumbnail
    //
    private void UpdateThumbnail( CRenderElement inThumbnail, SCAchievementInfo inInfo )
    {
      // The previous info is read before SetInfo replaces it. A non-null old info that differs
      // from the new one triggers the text fades below. Any non-null old info makes the
      // celebration moves animate instead of snapping.
      if( ( inThumbnail != null ) && ( inInfo != null ) )
      {   
        // Grab the old info
        SCAchievementInfo oldInfo = (SCAchievementInfo)inThumbnail.GetInfo( );

        // Update the info
        inThumbnail.SetInfo( inInfo );

        // Grab the user achievement
        SCUserAchievementInfo userAchievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId( inInfo.GetId( ) );
        // Without a user record for this achievement, the thumbnail keeps its info but none of its
        // children are refreshed.
        if ( userAchievementInfo != null )
        {
          // Determine if we group is completed
          bool groupCompleted = ( userAchievementInfo.HasRewarded( ) && SCUserDetailsManager.Instance.IsAchievementGroupCompleted( inInfo.GetGroupId( ) ) );

          // Local Members
          CRenderElement renderElement = null;
          CControlElement controlElement = null;
          CTextImageElement textElement = null;
          CProgressElement progressElement = null;

          // Determine a user's progress
          int cappedValue = ( userAchievementInfo.GetValue( ) <= inInfo.GetMaxCount( ) ) ? userAchievementInfo.GetValue( ) : inInfo.GetMaxCount( );
          // The default is full progress. Only an unfinished achievement with a positive maximum
          // gets a computed fraction, which also avoids dividing by zero. For example, 3 of 10
          // gives 30.
          float progressPercent = 100.0f;
          if ( ( 0 < inInfo.GetMaxCount( ) ) && ( false == userAchievementInfo.IsCompleted( ) ) )
          {
            progressPercent = (cappedValue * 100.0f ) / inInfo.GetMaxCount();
          }

          // Get the thumbanil icon
          renderElement = inThumbnail.ChildWithTag( kSCAchievementListTagIcon );
          // With an image path the icon shows that graphic tinted opaque white; with an empty path
          // its graphics are cleared.
          if ( inInfo.GetImagePath( ).Length > 0 )
          {
            List<string> iconGraphics = new List<string>( );
            iconGraphics.Add( inInfo.GetImagePath( ) );
            renderElement.SetGraphics( iconGraphics );
            renderElement.SetColor( CGeometry.CRectMake( 1.0f, 1.0f, 1.0f, 1.0f ) );
          }
          else
          {
            renderElement.ClearGraphics( );
          }

          // Update the background color
          renderElement = inThumbnail.ChildWithTag( kSCAchievementListTagColorBg );
          // Several parts are shown only while the group is unfinished: colour background,
          // progress bar, plate, banner, claim button, claim text, cash and XP labels. They are
          // hidden once its last achievement has been rewarded.
          renderElement.SetIsVisible( !groupCompleted );

          // Update the group completed message
          progressElement = inThumbnail.ChildWithTag<CProgressElement>( kSCAchievementListTagProgress, true );
          progressElement.SetValue( progressPercent );
          progressElement.renderElement.SetIsVisible( !groupCompleted );

          // Update the check mark
          renderElement = inThumbnail.ChildWithTag( kSCAchievementListTagCompletedBg );
          // Check if we are updating and need to play the awesome animation
          if ( ( false == renderElement.IsVisible( ) ) && ( true == groupCompleted ) )
          {
            // The check mark bounces in only on the hidden-to-visible transition. Its scale is
            // reset to 1, then it shrinks from 1.8 to 1.0 over 0.85 seconds.
            renderElement.SetScaleValue( CGeometry.CPointMake( 1.0f, 1.0f ) );

            CScaleAnimation scaleAnimation = new CScaleAnimation( ).Init( 0.85f, CGeometry.CPointMake( 1.8f, 1.8f ), CGeometry.CPointMake( 1.0f, 1.0f ) );
            CEaseBase ease = new CEaseBounceOut( );
            scaleAnimation.SetEase( ease );
            renderElement.AddAnimation( scaleAnimation );
            scaleAnimation.Release( );
          }
          renderElement.SetIsVisible( groupCompleted );

          // Update the plate background
          renderElement = inThumbnail.ChildWithTag( kSCAchievementListTagPlateBg );          
          renderElement.SetIsVisible( !groupCompleted );

          // Update the decorative banner
          renderElement = inThumbnail.ChildWithTag( kSCAchievementListTagDecorativeBanner );
          renderElement.SetIsVisible( !groupCompleted );

          // Update the next claim button
          controlElement = inThumbnail.ChildWithTag<CControlElement>( kSCAchievementListTagNextClaimButton, false );
          controlElement.renderElement.SetIsVisible( !groupCompleted );

          // Update the next claim text
          textElement = inThumbnail.ChildWithTag<CTextImageElement>( kSCAchievementListTagNextClaimText, true );
          textElement.renderElement.SetIsVisible( !groupCompleted );
          // The button is active and its label brown only in the claimable state, completed but
          // not yet rewarded. Every other state leaves the button inactive with grey text.
          if ( ( userAchievementInfo.IsCompleted( ) == true ) && ( userAchievementInfo.HasRewarded( ) == false ) )
          {
            // Highlight the text color
            textElement.SetFgColor( SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR );

            // Show the button
            controlElement.SetIsActive( true );
          }
          else
          {
            controlElement.SetIsActive( false );

            // Highlight the text color
            textElement.SetFgColor( SCDefaults.SC_UI_GREY_TEXT_FONT_COLOR );
          }

          // Update the achievement name         
          textElement = inThumbnail.ChildWithTag<CTextImageElement>( kSCAchievementListTagHeader, true );
          // The header always comes from the achievement's header key, whatever its completion
          // state.
          string nameString = CLocalizationManager.Instance( ).GetLocalizedStringForKey( inInfo.GetHeaderId( ) );
          textElement.SetText( nameString );
          // Check if we are updating and need to play the awesome animation
          if ( ( null != oldInfo ) && ( oldInfo != inInfo ) )
          {
            textElement.renderElement.RemoveAllAnimations( );
            textElement.renderElement.SetAlpha( 0.25f );
            SCUtilities.Fade( textElement.renderElement, 0.65f, 0.0f, 1.0f, null, null );
          }

          // Update the achievement description
          textElement = inThumbnail.ChildWithTag<CTextImageElement>( kSCAchievementListTagDescription, true );
          string achievementString = null;
          // Completed achievements show their achieved description, others their unachieved one.
          if ( userAchievementInfo.IsCompleted( ) == true )
          {
            achievementString = CLocalizationManager.Instance( ).GetLocalizedStringForKey( inInfo.GetAchievedDescriptionId( ) );
          }
          else
          {
            achievementString = CLocalizationManager.Instance( ).GetLocalizedStringForKey( inInfo.GetUnachievedDescriptionId( ) );
          }
          textElement.SetText( achievementString );

          // Check if we are updating and need to play the awesome animation
          if ( ( null != oldInfo ) && ( oldInfo != inInfo ) )
          {
            textElement.renderElement.RemoveAllAnimations( );
            textElement.renderElement.SetAlpha( 0.25f );
            SCUtilities.Fade( textElement.renderElement, 0.65f, 0.0f, 1.0f, null, null );
          }

          // Update the achievement progress
          textElement = inThumbnail.ChildWithTag<CTextImageElement>( kSCAchievementListTagProgressCount, true );
          // The count reads clamped value over maximum, for example "3/10". It is hidden once the
          // achievement is completed.
          textElement.SetText( CUtilities.CStringWithFormat( "%d/%d", cappedValue, inInfo.GetMaxCount( ) ) );
          textElement.renderElement.SetIsVisible( !userAchievementInfo.IsCompleted( ) );          

          // Check if we are updating and need to play the awesome animation
          if ( ( null != oldInfo ) && ( oldInfo != inInfo ) )
          {
            textElement.renderElement.RemoveAllAnimations( );
            textElement.renderElement.SetAlpha( 0.25f );
            SCUtilities.Fade( textElement.renderElement, 0.65f, 0.0f, 1.0f, null, null );
          }

          // Update the achievement cash amount          
          textElement = inThumbnail.ChildWithTag<CTextImageElement>( kSCAchievementListTagCashReward, true );
          // Cash and XP labels show the reward amounts as whole numbers; the same fade-in runs on
          // them when the achievement changes.
          textElement.SetText( CUtilities.CStringWithFormat( "%d", inInfo.GetCash( ) ) );
          textElement.renderElement.SetIsVisible( !groupCompleted );

          // Check if we are updating and need to play the awesome animation
          if ( ( null != oldInfo ) && ( oldInfo != inInfo ) )
          {
            textElement.renderElement.RemoveAllAnimations( );
            textElement.renderElement.SetAlpha( 0.25f );
            SCUtilities.Fade( textElement.renderElement, 0.65f, 0.0f, 1.0f, null, null );
          }

          // Update the achievement xp amount          
          textElement = inThumbnail.ChildWithTag<CTextImageElement>( kSCAchievementListTagXPReward, true );
          textElement.SetText( CUtilities.CStringWithFormat( "%d", inInfo.GetXP( ) ) );
          textElement.renderElement.SetIsVisible( !groupCompleted );

          // Check if we are updating and need to play the awesome animation
          if ( ( null != oldInfo ) && ( oldInfo != inInfo ) )
          {
            textElement.renderElement.RemoveAllAnimations( );
            textElement.renderElement.SetAlpha( 0.25f );
            SCUtilities.Fade( textElement.renderElement, 0.65f, 0.0f, 1.0f, null, null );
          }

          // Should play the celebration animation
          if ( groupCompleted == true )
          {
            // Grab the text elements
            CTextImageElement nameTextRender = inThumbnail.ChildWithTag<CTextImageElement>( kSCAchievementListTagHeader, true );
            // The header and description are looked up again here because textElement now points
            // at the XP label.
            CTextImageElement descriptionTextRender = inThumbnail.ChildWithTag<CTextImageElement>( kSCAchievementListTagDescription, true );
            
            // Get the current frame rectangle
            CRect groupFrame = inThumbnail.GetFrame( );
            
            // Calculate the middle offset between the top and the bottom
            float vertCenter = groupFrame.size.height;
            float totalMinHeight = descriptionTextRender.renderElement.GetFrame( ).origin.y + descriptionTextRender.renderElement.GetFrame( ).size.height;            
            // Half the space left after the text block fills the thumbnail height. Example: height
            // 100, header at y 10, description at y 40 with height 20. The block spans 60 - 10 =
            // 50, so the offset is (100 - 50) / 2 = 25, and the scaling that follows cuts it to
            // about 19.25.
            float heightOffset = ( vertCenter - ( totalMinHeight - nameTextRender.renderElement.GetFrame( ).origin.y ) ) / 2.0f;

            // Move back slightly from the middle
            heightOffset = heightOffset * 0.77011494252873563218390804597701f;

            // Update the positions of the text labels
            CRect textFrame = nameTextRender.renderElement.GetFrame( ); 
            // Both labels move down by the same offset. On a refresh (old info present) the move
            // is animated over 0.6 seconds with a cubic ease-out; on first fill the frame is set
            // directly.
            textFrame.origin.y += heightOffset;
            if ( oldInfo != null )
            {
              CMoveAnimation nameMoveAnimation = new CMoveAnimation( ).Init( 0.6f, textFrame.origin );
              nameMoveAnimation.SetEase( new CEaseCubicOut( ) );
              nameTextRender.renderElement.AddAnimation( nameMoveAnimation );
              nameMoveAnimation.Release( );
            }
            else
            {
              nameTextRender.renderElement.SetFrame( textFrame );
            }

            // The description gets the same shift as the header so the two keep their spacing.
            textFrame = descriptionTextRender.renderElement.GetFrame( );
            textFrame.origin.y += heightOffset;
            if ( oldInfo != null )
            {
              CMoveAnimation descMoveAnimation = new CMoveAnimation( ).Init( 0.6f, textFrame.origin );
              descMoveAnimation.SetEase( new CEaseCubicOut( ) );
              descriptionTextRender.renderElement.AddAnimation( descMoveAnimation );
              descMoveAnimation.Release( );
            }
            else
            {
              descriptionTextRender.renderElement.SetFrame( textFrame );
            }

            // Fade out the background and the progress
            if ( oldInfo != null )
            {
              // Update the background color
              renderElement = inThumbnail.ChildWithTag( kSCAchievementListTagColorBg );
              // The colour background was hidden a few steps above, so this test holds. It is
              // shown again only to fade out over 0.15 seconds, and FadeOutAnimDidEnd hides it for
              // good when the fade ends.
              if ( renderElement.IsVisible( ) == false )
              {
                renderElement.SetIsVisible( true );
                SCUtilities.Fade( renderElement, 0.15f, 0.0f, 0.0f, null, FadeOutAnimDidEnd );
              }

              // Update the group completed message
              renderElement = inThumbnail.ChildWithTag<CRenderElement>( kSCAchievementListTagProgress, true );
              if ( renderElement.IsVisible( ) == false )
              {
                renderElement.SetIsVisible( true );
                SCUtilities.Fade( renderElement, 0.15f, 0.0f, 0.0f, null, FadeOutAnimDidEnd );
              }
            }
          }
        }
      }
    }

    //
    // Update Thumbnail
    //
    private void UpdateThumbnail( CRenderElement inThumbnail, int inGroupId )
    {
      // Get the group list
      List<SCAchievementInfo> achievementGroupArray = SCGameCenterConfig.Instance.GetAchievementGroupInfos( )[ inGroupId ];
      // The group id indexes the config's group collection directly. An empty group, or a null
      // thumbnail, leaves the thumbnail untouched.
      if ( ( null != inThumbnail ) && ( achievementGroupArray.Count > 0 ) )
      {
        // Determine which index to render
        SCAchievementInfo info = null;
        // Picks the first achievement that is unfinished or unclaimed. For [claimed A,
        // completed-unclaimed B, C] it stops at B. If every entry is claimed the loop runs out
        // with info on the last entry, which then renders as group completed.
        for ( int i = 0; i < achievementGroupArray.Count; i++ )
        {
          // Grab the info
          info = achievementGroupArray[ i ];

          // Grab the userInfo;
          SCUserAchievementInfo userInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId( info.GetId( ) );
          if ( ( userInfo.IsCompleted( ) == false ) || ( userInfo.HasRewarded( ) == false ) )
          {
            // Found our achievement, break
            break;
          }
        }

        // Update the thumbnail
        if ( null != info )
        {
          // info is set by the loop whenever the group is non-empty, so this passes the chosen
          // achievement on to the per-achievement overload.
          UpdateThumbnail( inThumbnail, info );
        }
      }
    }

    //
    // Get Index of the next collectable achievement
    //
    public int GetIndexOfAchievementWithReward( )
    {
      // Local Members
      int returnValue = -1;

      // Get the achievement list
      CListElement achievementList = renderElement.ChildWithTag<CListElement>( kSCAchievementListTagList, true );
      // The loop walks the list's columns (one per group, see ListElementItemOrder) on row 0 and
      // skips indices with no thumbnail object. It stops at the first thumbnail whose claim button
      // is active.
      for ( int i = 0; i < achievementList.GetItemOrder( ).x; ++i )
      {
        // Grab the element
        CRenderElement thumbnail = achievementList.GetObjectAtIndex( i, 0 );

        // Grab the claim button and set is active
        if ( null != thumbnail )
        {
          // Grab the claim butotn
          CControlElement claimButton = thumbnail.ChildWithTag<CControlElement>( kSCAchievementListTagClaimButton, false );
          if ( ( null != claimButton ) && ( true == claimButton.GetIsActive( ) ) )
          {
            // Claimable Achievement
            returnValue = i;

            // Break the loop
            break;
          }
        }
      }

      // Returns the index of the first claimable group, or -1 when none is claimable.
      return returnValue;
    }

    //
    // Pan to the passed index
    //
    public void PanContentsToIndex( int inIndex, bool shouldAnimate )
    {
      // Local Members
      float contentPosition = 0.0f;

      // Grab the achievement list
      CListElement achievementList = renderElement.ChildWithTag<CListElement>( kSCAchievementListTagList, true );

      // Grab the number of cells
      float numOfCells = achievementList.GetItemOrder( ).x;

      // Determine the center offset
      float height, cellHeight, verticalPadding, maxContentHeight, maxContentOffset;
      // Frame height, item height from the schema and padding give the total content height and
      // the top edge of the target cell.
      height = achievementList.renderElement.GetFrame( ).size.height;
      cellHeight = ListElementItemSize( achievementList ).height;
      verticalPadding = achievementList.GetVerticalPadding( );
      // Content is n cells with padding above, between and below. Example: 10 cells of 150 with
      // padding 10 give 11 * 10 + 10 * 150 = 1610.
      maxContentHeight = ( ( float )numOfCells + 1.0f ) * verticalPadding + ( ( float )numOfCells * cellHeight );
      // Top of the cell at inIndex: index 5 with the numbers above gives 6 * 10 + 5 * 150 = 810.
      maxContentOffset = (inIndex + 1) * verticalPadding + (inIndex * cellHeight );

      // Play Animation
      if ( shouldAnimate )
      {
        // The flourish sound plays only for animated pans; the silent setup pan skips it.
        SCAudioManager.SC_PLAY_SFX( "smooth_flourish_02_48k" );
      }

      // Determine if we need to pan up, and how many items we actually need to pan up for
      if ( maxContentOffset > ( height / 2.0f ) )
      {
        // Subtracting half the frame minus half a cell centres the cell. With a 600-high frame,
        // 810 becomes 810 - (300 - 75) = 585. Cells whose top lies within the upper half of the
        // frame give offset 0.
        maxContentOffset -= ( height / 2.0f ) - ( cellHeight / 2.0f );
      }
      else
      {
        maxContentOffset = 0;
      }

      // Determine if the offset is too high
      if ( maxContentOffset > ( maxContentHeight - height ) )
      {
        // The offset is capped at the scrollable range, 1610 - 600 = 1010 in the example, so the
        // pan cannot pass the end of the content.
        maxContentOffset = maxContentHeight -  height;
      }

      // Determine the percentage
      contentPosition = ( ( float )maxContentOffset * 100.0f ) / ( maxContentHeight - height );

      // Pan to the achievement
      achievementList.PanContentsBy( contentPosition, shouldAnimate );
    }

    //
    // MonoBehavior Methods
    //

    //
    // Awake
    //
    void Awake( )
    {
      // Grab render element
      renderElement = GetComponent<CRenderElement>( );
      // Wires this component into the sibling dialog scene. Show completion is added to an event,
      // while scene setup replaces the scene's setup callback.
      dialogScene = GetComponent<SCDialogScene>( );
      dialogScene.m_DialogShowComplete += DialogShowComplete;
      dialogScene.m_SetupScene = SetupScene;
      // A tap outside the dialog may close it.
      dialogScene.CanCloseDialogForOutsideTap = true;

      // No ad is pending until a reward is claimed.
      mCanShowAd = false;
    }

    public void OnDestroy()
    {
      // A native-ad interstitial is requested on destruction only if at least one reward was
      // claimed while the dialog existed.
      if (mCanShowAd)
      {
        SCAdManager.Instance.ShowFBInterstitialWithPlacement((int)(SCNativeAdInfoIds.eSCNativeAdAsInterstitialAchievementClaim));
      }
    }
    //
    // Scene Methods
    //

    //
    // Setup Scene from schema
    //
    public void SetupScene( )
    {
      // The dialog scene's own setup runs first, before the schema children below are looked up.
      dialogScene.SetupScene( );

      // Local Members
      CRenderElement renderElement = null;
      // These locals shadow the field names; the field is reached through this.renderElement.
      CTextImageElement textElement = null;

      // Grab the title element
      textElement = this.renderElement.ChildWithTag<CTextImageElement>( kSCAchievementListTagTitle, true );
      SCTextConfigManager.Instance( ).ApplyConfigToTextElement( textElement, "ach_dlg_head" );

      // Grab the list element
      CListElement list = this.renderElement.ChildWithTag<CListElement>( kSCAchievementListTagList, true );
      // The list is made transparent and takes this object as its delegate before ReloadData. Its
      // items come from the ListElementItem methods below.
      list.renderElement.ClearGraphics( );
      list.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
      list.SetDelegate( this );
      list.SetAutoLoad( false );
      list.ReloadData( false, 500.0f );

      // Grab the login button and determine if the user is logged in or out
      renderElement = this.renderElement.ChildWithTag( kSCAchievementListTagLoginButton, false );
      // The login button shares the claim-button tag value but is looked up from the dialog root.
      // It gets the platform game-service icon and is visible only while Social.localUser is
      // authenticated.
      string loginIconPath = "assets/images/ui_graphics/common/";
      loginIconPath += SCDefaults.kSCGameCenterIconImage;
      renderElement.SetGraphics( SCUtilities.GetStringArray( new string[] { loginIconPath, null } ) );
      renderElement.SetIsVisible( Social.localUser.authenticated );

      // Scroll to the achievement that has a cash collection active
      int cashIndex = this.GetIndexOfAchievementWithReward( );

      // Add a little offset so the user sees the next few achievements
      cashIndex -= 2;

      // Finally scroll there
      if ( cashIndex > 0 )
      {
        // Only a result above zero pans, so a claimable index of 3 or more. Index 5 pans to 3
        // without animation or sound; indices 0 to 2 and -1 leave the list at the top.
        PanContentsToIndex( cashIndex, false );
      }

      // Grab the character path
      CRenderElement characterPath = this.renderElement.ChildWithTag( kSCAchievementListTagCharacter, false );
      // The character show animation is installed only when the schema has a character element.
      if ( null != characterPath )
      {
        // Character Dialog Animation
        SCCharacterDialogAnimator animator = new SCCharacterDialogAnimator( );
        animator.SetCharacterTag( kSCAchievementListTagCharacter );
        animator.SetDialogBGTag( kSCAchievementListTagBackground );

        // Set the show animator
        dialogScene.SetShowAnimator( animator );
      }
    }

    //
    // Handle dialog showing complete
    //
    public void DialogShowComplete( System.Object inObject )
    {
      // Grab the achievement list
      CListElement achievementList = this.renderElement.ChildWithTag<CListElement>( kSCAchievementListTagList, true );
      // Once the dialog is fully shown, the list pans with animation straight to the claimable
      // index, without the two-cell offset used during setup.
      if ( null != achievementList )
      {
        // Scroll to the achievement that has a cash collection active
        int cashIndex = this.GetIndexOfAchievementWithReward( );

        if ( 0 <= cashIndex )
        {
          // Make sure it is a valid index
          if ( cashIndex < achievementList.GetItemOrder( ).x )
          {
            // Finally scroll there
            PanContentsToIndex( cashIndex, true );
          }
        }
      }
    }

    //
    // Update Scene
    //
    public void UpdateScene( System.Object inObject )
    {
      // Re-syncs the login icon with the current authentication state whenever the scene is
      // updated.
      CRenderElement gcIcon = renderElement.ChildWithTag( kSCAchievementListTagLoginButton, false );
      if ( null != gcIcon )
      {
        gcIcon.SetIsVisible( Social.localUser.authenticated );
      }
    }

    //
    // Animation Callbacks
    //
    public void ClaimButtonAnimationDidEnd( System.Object inObject )
    {
      if ( null != inObject )
      {
        // The button is recovered from the animation's receiver, and its parent is the list
        // thumbnail whose info names the group.
        CControlElement buttonElement = ((CAnimation)inObject).GetAnimationReceiver( ).gameObject.GetComponent<CControlElement>( );
        CRenderElement groupElement = buttonElement.renderElement.GetParentElement( );
        SCAchievementInfo itemInfo = (SCAchievementInfo)groupElement.GetInfo( );
        // The achievement was marked rewarded before this animation started. The group refresh
        // therefore advances to the group's next unclaimed achievement, which triggers the fades
        // and moves in UpdateThumbnail.
        this.UpdateThumbnail( groupElement, itemInfo.GetGroupId( ) );
      }
    }

    public void FadeOutAnimDidEnd( System.Object inObject )
    {
      if ( null != inObject )
      {
        // Ends a fade-out by hiding the faded element, so it stays invisible once its alpha
        // animation is done.
        CRenderElement icon = ((CAnimation)inObject).GetAnimationReceiver( );
        icon.SetIsVisible( false );
      }
    }

    //
    // HandleClaimButtonTouchEndEvent
    //
    public void HandleClaimButtonTouchEndEvent( CControlElement inObject )
    {
      // Grab the event
      CControlElement touchObject = inObject;

      // Only the claim-button tag is handled; any other tag falls through the switch and does
      // nothing.
      int tag = touchObject.renderElement.GetTag( );
      switch ( tag )
      {
      case kSCAchievementListTagClaimButton:
        {
          // Taps are ignored while the button still has animations running. Together with the
          // completed-and-unrewarded check, this stops one achievement from paying twice.
          if ( 0 == touchObject.renderElement.Animations( ).Count )
          {
            SCAudioManager.SC_PLAY_SFX( "tap" );

            // Grab the scene
            SCUserInterfaceScene scene = SCUserInterfaceManager.Instance( ).GetUserInterfaceScene( );

            // Grab the button parent
            CRenderElement groupObject = touchObject.renderElement.GetParentElement( );
            // The tapped button's parent thumbnail carries the achievement currently shown for its
            // group.
            SCAchievementInfo itemInfo = (SCAchievementInfo)groupObject.GetInfo( );

            // Grab the user achievement
            SCUserAchievementInfo userAchievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId( itemInfo.GetId( ) );
            if ( ( userAchievementInfo.IsCompleted( ) == true ) && ( userAchievementInfo.HasRewarded( ) == false ) )
            {
              // Cash Reward
              int cash = itemInfo.GetCash( );
              int xp = itemInfo.GetXP( );

              // Cash is added only when positive. The collect animation starts from the cash
              // icon's touch rect converted to UI coordinates.
              if ( 0 < cash )
              {
                // Collect the cash
                SCUserDetailsManager.Instance.AddToCashCount( cash );

                scene.ShowCashCollectingAnimation( SCUserInterfaceManager.Instance( ).GetUIRect( groupObject.ChildWithTag( kSCAchievementListTagCashIcon ).GetTouchRect( ) ), cash );
              }

              // XP follows the same pattern, starting from the XP icon's rect.
              if ( 0 < xp )
              {
                // Collect the xp
                SCUserDetailsManager.Instance.AddXP( xp );

                scene.ShowXpCollectingAnimation( SCUserInterfaceManager.Instance( ).GetUIRect( groupObject.ChildWithTag( kSCAchievementListTagXPIcon ).GetTouchRect( ) ), xp ); 
              }

              // Mark as rewarded
              userAchievementInfo.SetRewarded( true );

              // Show the animation
              touchObject.renderElement.SetScaleValue( CGeometry.CPointMake( 1, 1 ) );

              // Scale Animation
              CScaleAnimation scaleAnimation = new CScaleAnimation( ).Init( 0.84f, CGeometry.CPointMake( 0.8f, 0.8f ), CGeometry.CPointMake( 1.0f, 1.0f ) );
              // The button shrinks from 0.8 back to 1.0 over 0.84 seconds with a bounce. Its end
              // callback refreshes the thumbnail to the next achievement.
              CEaseBase ease = new CEaseBounceOut( );
              scaleAnimation.SetEase( ease );
              scaleAnimation.SetAnimationDidEndSelector( this.ClaimButtonAnimationDidEnd );
              touchObject.renderElement.AddAnimation( scaleAnimation );
              scaleAnimation.Release( );

              // Text Icon Animation
              CTextImageElement textElement = groupObject.ChildWithTag<CTextImageElement>( kSCAchievementListTagNextClaimText, true );
              // The claim label and the achievement icon get the same bounce, without an end
              // callback.
              textElement.renderElement.SetScaleValue( CGeometry.CPointMake( 1, 1 ) );

              scaleAnimation = new CScaleAnimation( ).Init( 0.84f, CGeometry.CPointMake( 0.8f, 0.8f ), CGeometry.CPointMake( 1.0f, 1.0f ) );
              ease = new CEaseBounceOut( );
              scaleAnimation.SetEase( ease );
              textElement.renderElement.AddAnimation( scaleAnimation );
              scaleAnimation.Release( );

              // Text Icon Animation
              CRenderElement iconElement = groupObject.ChildWithTag( kSCAchievementListTagIcon );
              iconElement.SetScaleValue( CGeometry.CPointMake( 1, 1 ) );

              scaleAnimation = new CScaleAnimation( ).Init( 0.84f, CGeometry.CPointMake( 0.8f, 0.8f ), CGeometry.CPointMake( 1.0f, 1.0f ) );
              ease = new CEaseBounceOut( );
              scaleAnimation.SetEase( ease );
              iconElement.AddAnimation( scaleAnimation );
              scaleAnimation.Release( );

              // Records that a claim happened so OnDestroy will request the interstitial.
              mCanShowAd = true;
            }
          }
        }
        // Leaves the claim-button case after a tap, whether or not anything was paid out.
        break;
      }
    }
 
    //
    // CListElementDelegate Methods
    //

    //
    // Get the item order size of the list
    //
    public CPoint ListElementItemOrder( CListElement inListElement )
    {
      // Local Members
      CPoint returnPoint = CGeometry.CPointMake( 0, 0 );

      // The list is one row with one column per achievement group, which is what the index loops
      // in this class count over.
      returnPoint = CGeometry.CPointMake( SCGameCenterConfig.Instance.GetAchievementGroupInfos( ).Count, 1 );

      return returnPoint;
    }

    //
    // Get the item at the given index
    //
    public CRenderElement ListElementItemAtIndex( CListElement inListElement, int inX, int inY )
    {
      // Local Members
      CRenderElement returnElement = null;

      // Grab the user interface scene
      SCUserInterfaceScene scene = SCUserInterfaceManager.Instance( ).GetUserInterfaceScene( );

      // Grab the schema
      returnElement = SCUnityAnimationController.Instance( ).GetClonedRenderElement( false );
      // Each item is a freshly cloned element loaded with the achievement list schema in the user
      // interface scene.
      SCSchemaManager.Instance.LoadSceneSchemaForElement( returnElement, scene.renderScene, "main_ui/achievement_list" );

      // Update any children
      returnElement.UpdateChildList( this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler );

      // Set Visible
      returnElement.SetIsVisible( true );

      // Clear the color
      returnElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
      // The item root and its icon are cleared to transparent. The icon gets its real graphic
      // later from UpdateThumbnail.
      returnElement.ClearGraphics( );

      // Local Members
      CRenderElement groupElement = null;
      CControlElement buttonElement = null;
      CTextImageElement textElement = null;

      groupElement = returnElement.ChildWithTag( kSCAchievementListTagIcon );
      groupElement.ClearGraphics( );
      groupElement.SetColor( SCDefaults.SC_CLEAR_COLOR );

      groupElement = returnElement.ChildWithTag( kSCAchievementListTagProgress );
      // The progress element's texture is sized to its texture.
      groupElement.SetTextureSizeToTex( true );

      // Grab the claim button und add an event
      buttonElement = returnElement.ChildWithTag<CControlElement>( kSCAchievementListTagClaimButton, false );
      // Claim taps on this item are routed to HandleClaimButtonTouchEndEvent on touch end.
      buttonElement.AddTarget( this.HandleClaimButtonTouchEndEvent, CTouchEventType.CTouchEnd );
      
      // Get the generic text elements from schema

      textElement = returnElement.ChildWithTag<CTextImageElement>( kSCAchievementListTagHeader, true );
      // Header, description, count, cash and XP labels start empty and get their text styles;
      // UpdateThumbnail fills them in afterwards.
      textElement.SetText( string.Empty );
      SCTextConfigManager.Instance( ).ApplyConfigToTextElement( textElement, "ach_itm_head" );
      textElement.SetShouldDisplayAsTexImage( false );

      textElement = returnElement.ChildWithTag<CTextImageElement>( kSCAchievementListTagDescription, true );
      textElement.SetText( string.Empty );
      SCTextConfigManager.Instance( ).ApplyConfigToTextElement( textElement, "ach_itm_desc" );
      textElement.SetShouldDisplayAsTexImage( false );

      textElement = returnElement.ChildWithTag<CTextImageElement>( kSCAchievementListTagProgressCount, true );
      textElement.SetText( string.Empty );
      SCTextConfigManager.Instance( ).ApplyConfigToTextElement( textElement, "ach_itm_prgs" );
      textElement.SetShouldDisplayAsTexImage( false );

      // The claim label keeps its schema text and only receives its style.
      textElement = returnElement.ChildWithTag<CTextImageElement>( kSCAchievementListTagNextClaimText, true );
      SCTextConfigManager.Instance( ).ApplyConfigToTextElement( textElement, "ach_itm_btn" );
      textElement.SetShouldDisplayAsTexImage( false );

      textElement = returnElement.ChildWithTag<CTextImageElement>( kSCAchievementListTagCashReward, true );
      textElement.SetText( string.Empty );
      SCTextConfigManager.Instance( ).ApplyConfigToTextElement( textElement, "ach_itm_csh" );
      textElement.SetShouldDisplayAsTexImage( false );

      textElement = returnElement.ChildWithTag<CTextImageElement>( kSCAchievementListTagXPReward, true );
      textElement.SetText( string.Empty );
      SCTextConfigManager.Instance( ).ApplyConfigToTextElement( textElement, "ach_itm_xp" );
      textElement.SetShouldDisplayAsTexImage( false );

      // Update the item
      this.UpdateThumbnail( returnElement, SCGameCenterConfig.Instance.GetGroupIdAtIndex( inX ) );

      // By now the item has been filled for the group at column inX through the group-based
      // UpdateThumbnail.
      return returnElement;
    }

    //
    // Return the size of the item
    //
    public CSize ListElementItemSize( CListElement inListElement )
    {
      // Local Members
      CSize returnValue = CGeometry.CSizeMake( 0, 0 );

      // Get the item size
      returnValue = SCSchemaManager.Instance.GetSizeForSceneSchema( "main_ui/achievement_list" );

      // The item size comes from the same schema the items are built from. PanContentsToIndex uses
      // its height as the cell height.
      return returnValue;
    }
  }
}
