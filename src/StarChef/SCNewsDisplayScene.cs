/*
 * Drives the news dialog by hooking its own setup and close into the sibling SCDialogScene. It
 * fills a horizontal list with one cell per news letter from SCNewsLetterManager. It also routes
 * the dialog's button tags to closing, social pages or a letter's own links. The list pulls its
 * cells through the CListElementDelegate methods once SetupScene calls ReloadData. The Go button
 * reads the list's current index back to find the same letter. Closing through CloseDialog stores
 * the latest letter id as read before the dialog's own close runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent( typeof( SCDialogScene ) ) ] 
	public class SCNewsDisplayScene : MonoBehaviour, CListElementDelegate
	{
		internal CRenderElement 	renderElement;        
		internal SCDialogScene		dialogScene;       	

		private void Awake()
		{
			renderElement  = gameObject.GetComponent<CRenderElement>();
			dialogScene	   = gameObject.GetComponent<SCDialogScene>();
			
			// Both hooks point at this class's methods, which in turn call the dialog's own
			// SetupScene and CloseDialog, so the shared dialog behaviour still runs.
			dialogScene.m_SetupScene = new SetupSceneOverride( this.SetupScene );
			dialogScene.m_CloseDialog = new CloseDialogOverride( this.CloseDialog );
		}
		
		public void SetupScene()
		{
			dialogScene.SetupScene();

			CListElement listElement = renderElement.ChildWithTag<CListElement>( (int)SCNewsDisplaySceneTags.News_List_Element, true );
			listElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			// Cells get 4 units of padding on iPad and 2 elsewhere, on both axes.
			if( SCUtilities.IsDeviceIPad() )
			{
				listElement.SetHorizontalPadding( 4 );
				listElement.SetVerticalPadding( 4 );
			} 
			else
			{
				listElement.SetHorizontalPadding( 2 );
				listElement.SetVerticalPadding( 2 );
			}
			
			// The delegate is set before ReloadData so the reload can ask this class for item
			// order, item size and each cell.
			listElement.SetDelegate( this );
			listElement.controlElement.AddTarget(new CControlElement.TouchHandler(HandleTouchEndEvent), CTouchEventType.CTouchEnd);
			listElement.ReloadData( false , 500 , false , 0.3f );

			CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>( (int)SCNewsDisplaySceneTags.News_Header_Text, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "ns_hdr_txt" );

			textElement = renderElement.ChildWithTag<CTextImageElement>( (int)SCNewsDisplaySceneTags.Social_Short_Text, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "ns_social_txt" );

			textElement = renderElement.ChildWithTag<CTextImageElement>( (int)SCNewsDisplaySceneTags.No_News_Text, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "ns_no_news_txt" );
			// The no-news label is localized here and then shown only when the manager holds zero
			// letters; for example, 0 letters shows it and 3 letters hide it.
			textElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey("NS_NO_NEWS") ); 

			int c = SCNewsLetterManager.Instance.GetNewsLetters().Count;
			textElement.renderElement.SetIsVisible( c==0 );
		}
		
		protected void HandleTouchEndEvent(CControlElement target)
		{

		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch( inButtonTag )
			{
				case (int)SCNewsDisplaySceneTags.Close_Btn:
				{
					// Closes first, then sends only the first news artwork object to its end
					// state, and only if the list is non-empty and that entry is non-null; any
					// further artworks are left as they are.
					CloseDialog();

					// Dismiss news artwork...
					List<SCGameObject> newsArtworks = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( (uint)SCGameEntities.eSCNewsArtwork );
					
					if( newsArtworks.Count > 0 )
					{			
						SCGameObject artwork = newsArtworks[0];

						if( artwork != null )
							artwork.GotoEndState();
					}
					break;
				}

				case (int)SCNewsDisplaySceneTags.Like_Fb_Btn:
				{
					if( SCUtilities.CanOpenURL( SCGameVariablesConfigManager.Instance().GetFbAppPageURL() ) )
					{
						SCUtilities.OpenURL( SCGameVariablesConfigManager.Instance().GetFbLikeURL() );
					}
					else
					{
						SCUtilities.OpenURL( SCGameVariablesConfigManager.Instance().GetFbLikeURL() );
					}

					SCEventManager.Instance.SendSocialConnectEvent(1); // 1 - FB Connection
					break;
				}

				case (int)SCNewsDisplaySceneTags.Share_Tweet_Btn:
				{
					// Tweet
					SCEventManager.Instance.SendSocialConnectEvent(2); // 2 - Twitter Connection

					// For Twitter, YouTube and Instagram, a passing CanOpenURL check on the
					// configured app page URL picks the fixed SCDefaults page link; otherwise the
					// configured URL for that service is opened.
					if( SCUtilities.CanOpenURL( SCGameVariablesConfigManager.Instance().GetTwitterAppPageURL() ) )
					{
						SCUtilities.OpenURL( SCDefaults.SC_TWITTER_PAGE_LINK );
					}
					else
					{
						SCUtilities.OpenURL( SCGameVariablesConfigManager.Instance().GetTwitterShareLink() );
					}
					break;
				}

				case (int)SCNewsDisplaySceneTags.Yt_Btn:
				{
					if( SCUtilities.CanOpenURL( SCGameVariablesConfigManager.Instance().GetYoutubeAppPageURL() ) )
					{
						SCUtilities.OpenURL( SCDefaults.SC_YOUTUBE_PAGE_LINK );
					}
					else
					{
						SCUtilities.OpenURL( SCGameVariablesConfigManager.Instance().GetYoutubePageURL() );
					}
					break;
				}

				case (int)SCNewsDisplaySceneTags.Instagram_Btn:
				{
					if( SCUtilities.CanOpenURL( SCGameVariablesConfigManager.Instance().GetInstagramAppPageURL() ) )
					{
						SCUtilities.OpenURL( SCDefaults.SC_INSTAGRAM_PAGE_LINK );
					}
					else
					{
						SCUtilities.OpenURL( SCGameVariablesConfigManager.Instance().GetInstagramPageURL() );
					}
					break;
				}
				
				case (int)SCNewsDisplaySceneTags.Go_Btn:
				{
					CListElement listElement = renderElement.ChildWithTag<CListElement>( (int)SCNewsDisplaySceneTags.News_List_Element, true );
					CPoint curIndex = listElement.GetCurrentIndex();

					// Item order is (letter count, 1), so y stays 0 and x alone is the letter
					// index; for example, the third cell gives (2,0) and index 2.
					int index = (int)curIndex.x + (int)curIndex.y;
					List<SCNewsLetter> mNewsLetterList = SCNewsLetterManager.Instance.GetNewsLetters();
					
					// An index past the letter count does nothing.
					if( index < mNewsLetterList.Count )
					{
						SCNewsLetter letter = mNewsLetterList[index];

						if( letter.mNsAction == "link" )
						{
							// Opens only the first link that CanOpenURL accepts; the Go event
							// below is sent whether or not any link opened.
							for( int j=0; j < letter.mNsLinks.Count; j++ )
							{
								if( SCUtilities.CanOpenURL( letter.mNsLinks[j] ) )
								{
									SCUtilities.OpenURL( letter.mNsLinks[j] );
									break;
								}
							}

							SCEventManager.Instance.SendSocialConnectEvent(3); // 3 - Go
						}
					}	

					break;
				}
			}
		}
		
		public void CloseDialog()
		{
			// Stores the newest letter id as the last read one before the dialog closes.
			int newsItemId = (int)SCNewsLetterManager.Instance.GetLatestNewsLetterId();
			SCNewsLetterManager.Instance.SetLastReadNewsId( newsItemId );
			
			dialogScene.CloseDialog();
		}
		
		#region CListElementDelegate Methods
		
		public CPoint ListElementItemOrder( CListElement inListElement )
		{
			CPoint itemOrder = CGeometry.CPointMake(0.0f,0.0f);
			
			int countNews = SCNewsLetterManager.Instance.GetNewsLetters().Count;
			// Lays the letters out as count columns by one row; with 0 letters the list gets
			// (0,1).
			itemOrder = CGeometry.CPointMake( countNews, 1.0f );
			
			return itemOrder;
		}
		
		public CRenderElement ListElementItemAtIndex( CListElement inListElement, int inX, int inY )
		{
			// Same x + y mapping as the Go button, which holds because y stays 0.
			int index = inX + inY;
			// Starts from a hidden, clear cell so an index past the letter count returns an empty
			// cell rather than null.
			CRenderElement returnTableViewCell = new GameObject().AddComponent<CRenderElement>();
			returnTableViewCell.SetIsVisible(false);
			returnTableViewCell.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			List<SCNewsLetter> listNews = SCNewsLetterManager.Instance.GetNewsLetters();
			
			if( index < listNews.Count )
			{
				returnTableViewCell = new GameObject().AddComponent<CRenderElement>();
				
				SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				// Each cell is built from the main_ui/news_list schema, the same one
				// ListElementItemSize measures, so the content and the slot size agree;
				// UpdateChildList passes the dialog's touch handlers to the new children.
				SCSchemaManager.Instance.LoadSceneSchemaForElement( returnTableViewCell, UIScene.renderScene, "main_ui/news_list" );
				returnTableViewCell.UpdateChildList( dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				returnTableViewCell.SetIsVisible(true);
				returnTableViewCell.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				SCNewsLetter item = listNews[index];

				CRenderElement listItem = returnTableViewCell.ChildWithTag( (int)SCNewsDisplaySceneTags.News_Image );

				// A letter with a null or empty icon path falls back to the general news icon;
				// either way the existing graphic list is cleared, so exactly one graphic remains.
				if( !string.IsNullOrEmpty( item.mNsIconImage ) )
				{
					// Set the logo icon...
					List<string> listIconImage = listItem.GetGraphics();
					listIconImage.Clear();
					listIconImage.Add( item.mNsIconImage );
					listItem.SetGraphics( listIconImage );
				}
				else
				{
					// Set the general news icon...
					List<string> listIconImage = listItem.GetGraphics();
					listIconImage.Clear();
					listIconImage.Add( "assets/images/ui_graphics/gameplay_scene/general_news_icon.png" );
					listItem.SetGraphics( listIconImage );
				}

				// Set the description...
				CTextImageElement textElement = returnTableViewCell.ChildWithTag<CTextImageElement>( (int)SCNewsDisplaySceneTags.News_Item_Text, true );
				SCTextConfigManager.Instance().ApplyConfigToTextElement( textElement, "ns_item_msg_txt" );
				// mNsDesc is used as a localization key, not as display text.
				textElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey(item.mNsDesc) );

				// Set the go button text and show/hide the button...
				CTextImageElement btnTextElement = returnTableViewCell.ChildWithTag<CTextImageElement>( (int)SCNewsDisplaySceneTags.Go_Btn_Text, true );
				SCTextConfigManager.Instance().ApplyConfigToTextElement( btnTextElement, "ns_item_btn_txt" );
				btnTextElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey("NS_BTN_GO") ); 

				CRenderElement btnElement = returnTableViewCell.ChildWithTag( (int)SCNewsDisplaySceneTags.Go_Btn );

				// The Go button and its label are hidden unless the letter's action is link and it
				// has at least one link, which is the only case the Go handler acts on.
				if( item.mNsAction != "link" || item.mNsLinks.Count == 0 )
				{
					btnTextElement.renderElement.SetIsVisible(false);
					btnElement.SetIsVisible( false );
				}
			}
			
			return returnTableViewCell;
		}
		
		public CSize ListElementItemSize( CListElement inListElement )
		{
			CSize itemSize = CGeometry.CSizeMake(0,0);
			
			itemSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/news_list");
			
			return itemSize;
		}
		
		#endregion
	}
}
