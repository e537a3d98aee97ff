/*
 * Runs a two-tab dialog on a shared SCDialogScene: one tab lists the players who liked the
 * restaurant, and the other shows three visitor counts. Awake hooks SetupScene and
 * DialogShowComplete into the dialog scene. SetupScene reads the likers and the previously liked
 * IDs, fills the header texts, sets this object as the delegate of both list elements and ends by
 * selecting tab 0. The lists then call back through ListElementItemOrder, ListElementItemSize and
 * ListElementItemAtIndex, which route on the list's tag to the admirer or stats row builders. Draw
 * refreshes existing admirer rows only after SetNeedsToUpdateList(true), and HandleButtonAction
 * switches tabs, visits the selected liker's restaurant or closes the dialog.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef {
	/// <summary>
	/// SCDialogScene must sit on the same GameObject because Awake fetches it with GetComponent and
	/// hooks its setup and show callbacks into it.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCRestaurantLikeDialog : MonoBehaviour, Neuron.CListElementDelegate
	{
		/// <summary>
		/// Likers loaded in SetupScene and null until then. Row x of the admirer list maps directly
		/// to index x here, and Count is the item count the list reports.
		/// </summary>
		List<SCPlayerInfo> mLikedPlayerInfos;
		/// <summary>
		/// Set from outside through SetNeedsToUpdateList and consumed by the next Draw, which
		/// refreshes the rows once and then clears it.
		/// </summary>
		bool mNeedsToUpdateList;

		/// <summary>
		/// Starts true in Awake and is cleared in SetupScene when the admirer list must not be
		/// shown. It gates the admirer list's ReloadData and sets the visibility of the message
		/// text in UpdateAdmirersInfo.
		/// </summary>
		bool mCanShowAdmirerList;
		/// <summary>
		/// Localization key for the admirer tab's message. When it is empty there is no message,
		/// and UpdateAdmirersInfo makes the list visible instead.
		/// </summary>
		string mRecentAdmirerErrStr;
		/// <summary>
		/// Selected tab: 0 is admirers and 1 is stats. RestorePreviousTab reads it to switch the
		/// old tab off before SelectTab overwrites it.
		/// </summary>
		int mCurrTab;

		/// <summary>
		/// Game IDs of likers already recorded. In UpdateListItem, rows for players not in this
		/// list show the element tagged 9998.
		/// </summary>
		List<string> mPreviouslyLikedPlayerGameIDs;

		public void SetNeedsToUpdateList(bool inVal) {
			mNeedsToUpdateList = inVal;
		}

		/// <summary>
		/// Linear search, called once per row from UpdateListItem to set the visibility of that
		/// row's 9998 element.
		/// </summary>
		public bool HasPlayerLikedPreviously(string inGameID) {
			return mPreviouslyLikedPlayerGameIDs.Contains(inGameID);
		}

		/// <summary>
		/// Looked up in Awake from the same GameObject; every tagged-child lookup in this class
		/// starts from here.
		/// </summary>
		internal Neuron.CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		/// <summary>
		/// DialogShowComplete is added to the scene's show handlers, but SetupScene is assigned
		/// outright, replacing any earlier setup callback. The state fields get their start values
		/// here, before SetupScene runs.
		/// </summary>
		private void Awake()
		{
			renderElement = GetComponent<Neuron.CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_DialogShowComplete += DialogShowComplete;

			dialogScene.m_SetupScene = SetupScene;
			mNeedsToUpdateList = false;
			dialogScene.CanCloseDialogForOutsideTap = true;

			mCurrTab = 0;
			mCanShowAdmirerList = true;
			mRecentAdmirerErrStr = string.Empty;
			mPreviouslyLikedPlayerGameIDs = new List<string>();
		}

		public void Draw()
		{
			// Draw is a polled hook; the flag makes the row refresh run once per request, not
			// every call.
			if (mNeedsToUpdateList) {
				UpdateList();
				mNeedsToUpdateList = false;
			}
		}

		/// <summary>
		/// The base scene setup runs first. The admirer-list decision must come before the
		/// ReloadData gate below, and the closing SelectTab(0) reads mRecentAdmirerErrStr.
		/// </summary>
		public void SetupScene()
		{
			dialogScene.SetupScene();
			mLikedPlayerInfos = SCRestaurantLikeManager.Instance.GetLikersInfos();
			// The offline check wins because the second condition sits in an else-if. Example for
			// the second branch: online, 1 liker, 20 stored likes and a maximum list size of 20
			// gives 1 <= 1 and 20 >= 20, so the list is barred with RES_LKE_EMPTY.
			if (SCGameTimeManager.Instance().IsInLocalSave() == true && SCNetworkInterface.Instance().IsServerReachable() == false)
			{
				mCanShowAdmirerList = false;
				mRecentAdmirerErrStr = "RES_LKE_LCL_SVE_ALRT";
			} else if (mLikedPlayerInfos.Count <= 1 && SCUserDetailsManager.Instance.GetRestaurantLikes() >= SCGameVariablesConfigManager.Instance().GetRestaurantLikeMaximumListSize())
			{
				mCanShowAdmirerList = false;
				mRecentAdmirerErrStr = "RES_LKE_EMPTY";
			}

			mPreviouslyLikedPlayerGameIDs = SCUserDetailsManager.Instance.GetPreviouslyLikedPlayerGameIDs();
			SCRestaurantLikeManager.Instance.FetchPlayerExtraInfos(); // Command to get player extra info.

			Neuron.CRenderElement crownElement = null;
			Neuron.CTextImageElement textElement = null;
            
            crownElement = renderElement.ChildWithTag(9963);

            int lLevel = 0;
            lLevel = SCUserDetailsManager.Instance.GetRestaurantLikeLevel();
            // The like level picks a crown frame only when it indexes an existing graphic;
            // otherwise the frame is left as it is. Example: with 3 graphics, level 2 selects
            // frame 2 and level 3 changes nothing.
            if (0 <= lLevel && lLevel < crownElement.GetGraphics().Count)
            {
                crownElement.SetCurrentGraphicsIndex(lLevel);
            }

			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11911, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "res_lke_dlg_hd");
			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11962, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "res_lke_dlg_s_hd");

			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11920, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "res_lke_dlg_alt");

			// The like-count text; this reference is kept for the margins, rotation, guide
			// animation and count set below.
			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11990, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "res_lke_dlg_cnt");

			// Both branches add the same bottom margin and differ only in the left shift.
			if (SCUtilities.IsDeviceIPad()) {
				textElement.addMarginBottom(2);
				textElement.addMarginLeft(-10);
			} else {
				textElement.addMarginBottom(2);
				textElement.addMarginLeft(-6);
			}

			textElement.renderElement.SetRotationAngle(0);
			SCSchemaManager.Instance.LoadGuideAnimationForElement(textElement.renderElement, "guide/skewed_text", false, null);

			// Shows the larger of the fetched likers count and the stored like count, using the
			// stored count on a tie. Example: 7 likers fetched and 5 stored displays 7.
			if (SCRestaurantLikeManager.Instance.GetLikersInfos().Count > SCUserDetailsManager.Instance.GetRestaurantLikes()) {
				textElement.SetText(Neuron.CUtilities.CStringWithFormat("%d", SCRestaurantLikeManager.Instance.GetLikersInfos().Count));
			} else {
				textElement.SetText(Neuron.CUtilities.CStringWithFormat("%d", SCUserDetailsManager.Instance.GetRestaurantLikes()));
			}

			// The horizontal border takes the schema's item padding before the item padding is
			// zeroed. The vertical border copies the value 5 because it is read after being set.
			// The list starts hidden, and SelectTab decides its visibility.
			Neuron.CListElement admirerListElement = renderElement.ChildWithTag<Neuron.CListElement>(9912, true);
			admirerListElement.renderElement.ClearGraphics();
			admirerListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			admirerListElement.SetHorizontalBorderPadding(admirerListElement.GetHorizontalPadding());
			admirerListElement.SetHorizontalPadding(0);
			admirerListElement.SetVerticalPadding(5);
			admirerListElement.SetVerticalBorderPadding(admirerListElement.GetVerticalPadding());
			// With this object as delegate, ReloadData calls back into the ListElement methods
			// below, which tell the two lists apart by tag.
			admirerListElement.SetDelegate(this);
			admirerListElement.renderElement.SetIsVisible(false);

			// Rows are built only when the admirer list may be shown; otherwise none are created
			// here.
			if (mCanShowAdmirerList == true) {
				admirerListElement.ReloadData(false, 500, false, 0.3f);
			}

			Neuron.CListElement statsListElement = renderElement.ChildWithTag<Neuron.CListElement>(11008, true);
			statsListElement.renderElement.ClearGraphics();
			statsListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			// Unlike the admirer list, the item padding is zeroed before the border copies it, so
			// the horizontal border ends at 0.
			statsListElement.SetHorizontalPadding(0);
			statsListElement.SetVerticalPadding(SCUtilities.IsDeviceIPad() ? 8 : 5);
			statsListElement.SetHorizontalBorderPadding(statsListElement.GetHorizontalPadding());
			statsListElement.SetVerticalBorderPadding(statsListElement.GetVerticalPadding());
			statsListElement.SetDelegate(this);
			statsListElement.renderElement.SetIsVisible(false);
			
			int lCountOverall = 0;
			lCountOverall = SCUserDetailsManager.Instance.GetVisitorCountOverAll();
			// With no visitors overall the stats list is neither shown nor filled. Even when it is
			// shown here, SelectTab(0) below calls HideAllList, which hides it again.
			if (lCountOverall > 0)
			{
				statsListElement.renderElement.SetIsVisible(true);
				statsListElement.ReloadData(false, 500, false, 0.3f);
			}
						
			// RestorePreviousTab first switches off whichever tab mCurrTab names, and then the
			// admirer tab is switched on.
			SelectTab(0);
		}

		/// <summary>
		/// Runs after the dialog has been shown. A first-ever showing, or any recent like, triggers
		/// the trophy reset. A recent like also saves the current likers' IDs as previously liked,
		/// so a later SetupScene reads them back.
		/// </summary>
		public void DialogShowComplete(object inObject) {
			bool lShouldResetTrophy = false;
			if (SCUserDetailsManager.Instance.HasShownRestaurantLikeDialog() == false) {
				SCUserDetailsManager.Instance.SetHasShownRestaurantLikeDialog(true);
				lShouldResetTrophy = true;
			}

			if (SCRestaurantLikeManager.Instance.HasAnyPlayerLikedRecently() == true) {
				SCUserDetailsManager.Instance.SetPreviouslyLikedPlayerGameIDs(SCRestaurantLikeManager.Instance.GetLikersGameIDs());
				lShouldResetTrophy = true;
			}

			if (lShouldResetTrophy == true) {
				// This has to be called to clear out the overly big crown button.
				SCGameObjectManager.Instance.ShowRestaurantLikeTrophy(false);
			}
		}
		
		/// <summary>
		/// Tags not handled in this switch fall through to the dialog scene's own handler.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
				case 10911:
					dialogScene.CloseDialog();
				break;

				case 10912:
					VisitRestaurant();
					break;
				
				case 12001:
					// First tab... profile.
					SelectTab(0);
					break;

				case 12002:
					// Second tab... stats.
					SelectTab(1);
					break;

				default:
					dialogScene.HandleButtonAction(inButtonTag);
				break;
			}
		}

		#region CListElementDelegate implementation
		
		/// <summary>
		/// Builds a new row GameObject from the likers_list schema for index inX; inY is unused.
		/// Returns null past the end of mLikedPlayerInfos. Here the texts get their style config
		/// and are blanked, and then UpdateListItem fills them, the same routine UpdateList uses.
		/// </summary>
		private Neuron.CRenderElement GetAdmirerElementAtIndex(int inX, int inY) {
			Neuron.CRenderElement lElement = null;

			if (inX < mLikedPlayerInfos.Count)
			{
				SCUserInterfaceScene lUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				Neuron.CTextImageElement lTextImageElement = null;

				lElement = new GameObject().AddComponent<Neuron.CRenderElement>();
				SCSchemaManager.Instance.LoadSceneSchemaForElement(lElement, lUserInterfaceScene.renderScene, "main_ui/likers_list");
				// Passes the dialog scene's touch begin and end handlers to the row's children.
				lElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				lElement.SetIsVisible(true);
				lElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				lElement.ClearGraphics();
				
				lTextImageElement = lElement.ChildWithTag<Neuron.CTextImageElement>(11913, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextImageElement, "res_lke_itm_nm");
				lTextImageElement.SetText(string.Empty);		// This will update if localized or GC/FB text available.
				lTextImageElement.SetText(string.Empty);
				
				Neuron.CRenderElement lInnerShadow = lElement.ChildWithTag(9998);
				if (lInnerShadow != null)
				{
					lInnerShadow.UseLocalizedTexture(true);
				}
				
				lTextImageElement = lElement.ChildWithTag<Neuron.CTextImageElement>(11912, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextImageElement, "res_lke_itm_vt");
				
				lTextImageElement = lElement.ChildWithTag<Neuron.CTextImageElement>(11960, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextImageElement, "res_lke_dsgn");
				lTextImageElement.SetText(string.Empty);
				lTextImageElement = lElement.ChildWithTag<Neuron.CTextImageElement>(11961, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextImageElement, "res_lke_str_val");
				lTextImageElement.SetText(string.Empty);
				lTextImageElement = lElement.ChildWithTag<Neuron.CTextImageElement>(11962, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextImageElement, "res_lke_lvl");
				lTextImageElement = lElement.ChildWithTag<Neuron.CTextImageElement>(11963, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextImageElement, "res_lke_lvl_val");
				lTextImageElement.SetText(string.Empty);
				
				UpdateListItem(lElement, mLikedPlayerInfos[inX]);
			}
			
			return lElement;
		}

		/// <summary>
		/// Builds one of three stats rows, each pairing a localized label with a visitor count: 0
		/// is today, 1 is this week and 2 is overall. Any inX of 3 or more returns null, matching
		/// the count of 3 reported by ListElementItemOrder.
		/// </summary>
		private Neuron.CRenderElement GetStatsElementAtIndex(int inX, int inY) {
			Neuron.CRenderElement lElement = null;

			if (inX < 3)
			{
				SCUserInterfaceScene lUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

				lElement = new GameObject().AddComponent<Neuron.CRenderElement>();
				SCSchemaManager.Instance.LoadSceneSchemaForElement(lElement, lUserInterfaceScene.renderScene, "main_ui/stats_list");
				lElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				lElement.SetIsVisible(true);
				lElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				lElement.ClearGraphics();
				
				Neuron.CTextImageElement lStatKeyElement = lElement.ChildWithTag<Neuron.CTextImageElement>(13003, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lStatKeyElement, "prof_vsit_key");
				
				Neuron.CTextImageElement lStatValElement = lElement.ChildWithTag<Neuron.CTextImageElement>(13004, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(lStatValElement, "prof_vsit_val");

				switch (inX)
				{
					case 0:
						lStatKeyElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PRO_VSIT_DIG_DAY"));
						lStatValElement.SetText((SCUserDetailsManager.Instance.GetVisitorCountForToday()).ToString());
						break;

					case 1:
						lStatKeyElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PRO_VSIT_DIG_WEK"));
						lStatValElement.SetText((SCUserDetailsManager.Instance.GetVisitorCountForWeek()).ToString());
						break;

					case 2:
						lStatKeyElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PRO_VSIT_DIG_TOT"));
						lStatValElement.SetText((SCUserDetailsManager.Instance.GetVisitorCountOverAll()).ToString());
						break;

					default:
					break;
				}
			}
			
			return lElement;
		}

		/// <summary>
		/// Returns the item grid as (x, y), where x is the item count and y is 1, matching the (i,
		/// 0) indexing in UpdateList and VisitRestaurant. Unknown tags get zero.
		/// </summary>
		public Neuron.CPoint ListElementItemOrder(Neuron.CListElement inListElement)
		{
			Neuron.CPoint ret = Neuron.CGeometry.CPointZero;

			switch(inListElement.renderElement.GetTag())
			{
				case 9912:
				ret = Neuron.CGeometry.CPointMake(mLikedPlayerInfos.Count, 1);
				break;

				case 11008:
				ret = Neuron.CGeometry.CPointMake(3, 1);
				break;

				default:
				break;
			}

			return (ret);
		}

		/// <summary>
		/// Dispatches on the list's tag; unknown tags get null.
		/// </summary>
		public Neuron.CRenderElement ListElementItemAtIndex(Neuron.CListElement inListElement, int inX, int inY)
		{
			Neuron.CRenderElement ret = null;

			switch (inListElement.renderElement.GetTag())
			{
				case 9912:
					ret = GetAdmirerElementAtIndex(inX, inY);
					break;

				case 11008:
					ret = GetStatsElementAtIndex(inX, inY);
					break;

				default:
				break;
			}

			return(ret);
		}

		/// <summary>
		/// The item size comes from the same schema each row is built from, so size and content
		/// match.
		/// </summary>
		public Neuron.CSize ListElementItemSize(Neuron.CListElement inListElement)
		{
			Neuron.CSize ret = Neuron.CGeometry.CSizeZero;

			switch (inListElement.renderElement.GetTag())
			{
				case 9912:
				ret = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/likers_list");
				break;

				case 11008:
				ret = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/stats_list");
				break;

				default:
				break;
			}

			return ret;
		}
		
		#endregion

		/// <summary>
		/// Fills one admirer row and is shared by row creation and UpdateList. The photo source is
		/// tried in order: Facebook, then Game Center, then the stored photo path, then a default
		/// image. Most texts are set only when they change. A null player hides the row, and a null
		/// row does nothing.
		/// </summary>
		public void UpdateListItem(Neuron.CRenderElement inListItem, SCPlayerInfo inPlayerInfo) {
			if (inListItem != null) {
				if (inPlayerInfo != null) {
					inListItem.SetIsVisible(true);
					Neuron.CRenderElement lPhoto = inListItem.ChildWithTag(9914);
					Neuron.CRenderElement lStarBG = inListItem.ChildWithTag(9961);
					Neuron.CTextImageElement lNameTextElm = inListItem.ChildWithTag<Neuron.CTextImageElement>(11913, true);
					Neuron.CTextImageElement lChefDesn = inListItem.ChildWithTag<Neuron.CTextImageElement>(11960, true);
					Neuron.CTextImageElement lStarVal = inListItem.ChildWithTag<Neuron.CTextImageElement>(11961, true);
					Neuron.CTextImageElement lLevelVal = inListItem.ChildWithTag<Neuron.CTextImageElement>(11963, true);

					// The current texture's name is compared with the Facebook and Game Center IDs
					// below; on a match the existing texture is reused instead of loaded again.
					// The value is empty when no texture is set.
					string lLastUsedFBImgId = lPhoto.CurrentTexture() ? lPhoto.CurrentTexture().name : string.Empty;

					string lPrevText = lNameTextElm.GetText();
					Texture lFriendIconImg = null;
					string lFriendName = string.Empty;

					// Update the player info if we're friends with them via FB and GC.
					SCFriendInfo lMyFriend = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(inPlayerInfo.GetGameID());

					// When a Facebook name exists and the photo doesn't already hold this ID's
					// picture, a coroutine loads it into lPhoto and lFriendIconImg stays null.
					// With a null icon, the Game Center branch below can still run. The Facebook
					// name is used only when an icon is already in hand and the player is flagged
					// as a Facebook friend.
					if (inPlayerInfo.GetFBID().Length > 0) {
						string lFBName = CFacebookHandler.SharedManager().GetProfileNameFromID(inPlayerInfo.GetFBID());

						if (lFBName.Length > 0) {
							if (lLastUsedFBImgId != inPlayerInfo.GetFBID()) {
								lFriendIconImg = null;
								Neuron.CCoroutineCreator.Instance().MakeCoroutine(CImageManager.Instance().GetProfilePictureTextureFromID(inPlayerInfo.GetFBID(), lPhoto));
							} else {
								lFriendIconImg = lPhoto.CurrentTexture();
							}

							if (lFriendIconImg != null && lMyFriend != null && lMyFriend.mIsFBFriend == true) {
								lFriendName = lFBName;
							}
						}
					}

					// Game Center is tried only when Facebook yielded neither a name nor an icon
					// and a GC ID exists. It is used only when both a display name and a photo are
					// available.
					if (string.IsNullOrEmpty(lFriendName) == true && lFriendIconImg == null && string.IsNullOrEmpty(inPlayerInfo.GetGCID()) == false) {
						// If the FB name is not valid, then check the GC info.
						string lGCName = SCGameCenterManager.Instance.GetPlayerDisplayNameFromID(inPlayerInfo.GetGCID());
						Texture2D lGCIcon = SCGameCenterManager.Instance.GetPlayerPhotoImageRefFromID(inPlayerInfo.GetGCID());

						if (string.IsNullOrEmpty(lGCName) == false && lGCIcon != null) {

							if (lLastUsedFBImgId != inPlayerInfo.GetGCID()) {
								lFriendIconImg = lGCIcon;
							} else {
								lFriendIconImg = lPhoto.CurrentTexture();
							}

							if (lFriendIconImg != null && lMyFriend != null && lMyFriend.mIsGCFriend == true) {
								lFriendName = lGCName;
							}
						}
					}

					// Players who are not friends, or who have no social info, fall back to the
					// restaurant name.
					if (lFriendName.Length == 0) {
						lFriendName = inPlayerInfo.GetRestaurantName();
					}

					// A missing or failed stored photo falls back to the bundled default image.
					if (lFriendIconImg == null) {
						if (inPlayerInfo.GetPhotoPath().Length > 0) {
							lFriendIconImg = Neuron.CTextureManager.Instance().LoadTextureWithFile(inPlayerInfo.GetPhotoPath(), Neuron.TextureAlpha.TextureAlphaHigh);
						}

						if (lFriendIconImg == null) {
							lFriendIconImg = Neuron.CTextureManager.Instance().LoadTextureWithFile("assets/images/ui_graphics/social_scene/default_photo.png", Neuron.TextureAlpha.TextureAlphaHigh);
						}
					}

					if (lFriendName != lNameTextElm.GetText()) {
						lNameTextElm.SetText(lFriendName);
					}

					// Replacing the texture only when it differs avoids clearing a row that
					// already shows it.
					if (lFriendIconImg != null && (lFriendIconImg != lPhoto.CurrentTexture())) {
						lPhoto.ClearGraphics();
						lPhoto.UseTexture(lFriendIconImg);
					}

					List<string> lInImage = new List<string>();
					if (inPlayerInfo.GetRestaurantName() == "Alex") {
						lInImage.Add("assets/images/ui_graphics/social_scene/gusteau.png");
					} else {
						lInImage.Add("assets/images/ui_graphics/social_scene/default_photo.png");
					}
					// The fixed image replaces the photo for "Alex", or when no texture was resolved
					// above.
					if (lFriendIconImg == null || inPlayerInfo.GetRestaurantName() == "Alex") {
						lPhoto.SetGraphics(lInImage);
					}

					// This runs after the friend-name step. So whenever the restaurant name
					// differs from the text set above, the row ends up showing the restaurant
					// name.
					if (inPlayerInfo.GetRestaurantName() != lNameTextElm.GetText()) {
						lNameTextElm.SetText(inPlayerInfo.GetRestaurantName());
					}

					// The chef designation text for the player's star count.
					string lColor = SCStarRatingConfigManager.Instance().GetChefDesignationName(inPlayerInfo.GetStar());
					if (lChefDesn.GetText() != lColor) {
						lChefDesn.SetText(lColor);
					}

					// Zero or negative stars hide both the star value and its background.
					if (inPlayerInfo.GetStar() > 0) {
						lStarVal.renderElement.SetIsVisible(true);
						lStarBG.SetIsVisible(true);
						
						string lStarStr = inPlayerInfo.GetStar().ToString();
						if (lStarVal.GetText() != lStarStr) {
							lStarVal.SetText(lStarStr);
						}
					} else {
						lStarVal.renderElement.SetIsVisible(false);
						lStarBG.SetIsVisible(false);
					}

					string lLevelStr = inPlayerInfo.GetLevel().ToString();
					if (lLevelVal.GetText() != lLevelStr) {
						lLevelVal.SetText(lLevelStr);
					}

					// The 9998 element is visible only for players not recorded as previous
					// likers.
					Neuron.CRenderElement lInnerShadow = inListItem.ChildWithTag(9998);
					lInnerShadow.SetIsVisible(!HasPlayerLikedPreviously(inPlayerInfo.GetGameID()));
				} else {
					inListItem.SetIsVisible(false);
				}
			}
		}

		/// <summary>
		/// Refreshes existing rows in place. The loop is bounded by both the likers count and the
		/// list's item count, so neither is indexed past. Example: 5 likers and an item order x of
		/// 3 refreshes rows 0 to 2.
		/// </summary>
		public void UpdateList() {
			Neuron.CListElement lList = renderElement.ChildWithTag<Neuron.CListElement>(9912, true);
			int i = 0;
			while (i < mLikedPlayerInfos.Count && i < lList.GetItemOrder().x) {
				UpdateListItem(lList.GetObjectAtIndex(i, 0), mLikedPlayerInfos[i]);
				i++;
			}
		}

		/// <summary>
		/// Opens the restaurant of the liker at the list's current index. The index must fall
		/// within mLikedPlayerInfos and the row must exist. The name passed on prefers the row's
		/// name text and falls back to the restaurant name when that text is blank.
		/// </summary>
		public void VisitRestaurant()
		{
			Neuron.CListElement lAdmirerList = renderElement.ChildWithTag<Neuron.CListElement>(9912, true);
			int selectedIndex = (int)lAdmirerList.GetCurrentIndex().x;
			if (0f <= selectedIndex && selectedIndex < mLikedPlayerInfos.Count)
			{
				Neuron.CRenderElement lItemElement = lAdmirerList.GetObjectAtIndex(selectedIndex, 0);
				if (lItemElement != null)
				{
					SCPlayerInfo lPlayerInfo = mLikedPlayerInfos[selectedIndex];
					Neuron.CTextImageElement lTextElement = lItemElement.ChildWithTag<Neuron.CTextImageElement>(11913, true);
					
					string lText = string.Empty;
					if (lTextElement != null)
					{
						lText = lTextElement.GetText();
						if (lText.Length == 0)
						{
							lText = lTextElement.GetText();
						}
					}
					
					if (lText.Length == 0)
					{
						lText = lPlayerInfo.GetRestaurantName();
					}

					// Players without a game ID are ignored. Otherwise the friend name is stored
					// and the list disabled before the restaurant is opened by ID.
					if (lPlayerInfo.GetGameID().Length > 0)
					{
						SCUserStateManager.Instance.SetFriendName(lText);
						SCUserInterfaceScene lUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						lAdmirerList.SetListEnable(false);
						lUserInterfaceScene.ShowFriendRestaurantWithID(lPlayerInfo.GetGameID());
					}
				}
			}
		}

		/// <summary>
		/// Switches off the old tab, then turns on the new tab's switch and moves its top bar to
		/// frame 1 when it has more than one frame. It then hides both lists and lets the tab's
		/// update method show the right one. Values other than 0 or 1 only switch off the old tab
		/// and store the value.
		/// </summary>
		public void SelectTab(int inTab) {
			RestorePreviousTab();

			mCurrTab = inTab;

			switch (mCurrTab) {
				case 0:
					Neuron.COnOffControl l1Tab = renderElement.ChildWithTag<Neuron.COnOffControl>(12001, true);
					l1Tab.SetState(true);

					Neuron.CRenderElement lTopBar1 = renderElement.ChildWithTag(11001);
					if (lTopBar1.GetGraphics().Count > 1) {
						lTopBar1.SetCurrentGraphicsIndex(1);
					}

					HideAllList();
					UpdateAdmirersInfo();
					break;

				case 1:
					Neuron.COnOffControl l2Tab = renderElement.ChildWithTag<Neuron.COnOffControl>(12002, true);
					l2Tab.SetState(true);

					Neuron.CRenderElement lTopBar2 = renderElement.ChildWithTag(11002);
					if (lTopBar2.GetGraphics().Count > 1) {
						lTopBar2.SetCurrentGraphicsIndex(1);
					}

					HideAllList();
					UpdateStatsInfo();
					break;

			}
		}

		/// <summary>
		/// Reverses SelectTab for the stored tab: its switch goes off and its top bar returns to
		/// frame 0.
		/// </summary>
		public void RestorePreviousTab() {

			switch (mCurrTab) {
				case 0:
					Neuron.COnOffControl l1Tab = renderElement.ChildWithTag<Neuron.COnOffControl>(12001, true);
					l1Tab.SetState(false);


					Neuron.CRenderElement lTopBar1 = renderElement.ChildWithTag(11001);
					if (lTopBar1.GetGraphics().Count > 1) {
						lTopBar1.SetCurrentGraphicsIndex(0);
					}
					break;

				case 1:
					Neuron.COnOffControl l2Tab = renderElement.ChildWithTag<Neuron.COnOffControl>(12002, true);
					l2Tab.SetState(false);


					Neuron.CRenderElement lTopBar2 = renderElement.ChildWithTag(11002);
					if (lTopBar2.GetGraphics().Count > 1) {
						lTopBar2.SetCurrentGraphicsIndex(0);
					}
					break;
			}
		}

		/// <summary>
		/// The message text is visible exactly when the list is barred. A set error key shows its
		/// localized text and leaves the list hidden; otherwise the admirer list is made visible.
		/// </summary>
		public void UpdateAdmirersInfo() {

			Neuron.CTextImageElement textElement = null;
			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11911, false);
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("RES_LKE_H"));
			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11962, false);
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("RES_LKE_SH"));

			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11920, false);
			textElement.renderElement.SetIsVisible(!mCanShowAdmirerList);
			textElement.SetText(string.Empty);

			if (mRecentAdmirerErrStr.Length > 0) {
				textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(mRecentAdmirerErrStr));
			}
			else {
				renderElement.ChildWithTag(9912).SetIsVisible(true);
			}
		}

		/// <summary>
		/// Reuses the admirer tab's message element. Zero visitors overall shows PRO_VSIT_DIG_ERR
		/// and keeps the stats list hidden.
		/// </summary>
		public void UpdateStatsInfo() {
			
			Neuron.CTextImageElement textElement = null;
			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11911, false);
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STATS_H"));
			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11962, false);
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STATS_SH"));
			
			textElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(11920, false);
			textElement.renderElement.SetIsVisible(false);
			textElement.SetText(string.Empty);

			int lCountOverall = 0;
			lCountOverall = SCUserDetailsManager.Instance.GetVisitorCountOverAll();
			if (lCountOverall == 0)
			{
				textElement.renderElement.SetIsVisible(true);
				textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PRO_VSIT_DIG_ERR"));
			}
			else { 
				renderElement.ChildWithTag(11008).SetIsVisible(true);
			}
		}

		/// <summary>
		/// Called before either tab's update method, so only the selected tab's list can end up
		/// visible.
		/// </summary>
		public void HideAllList() {
			renderElement.ChildWithTag(9912).SetIsVisible(false);
			renderElement.ChildWithTag(11008).SetIsVisible(false);
		}
	}
}
