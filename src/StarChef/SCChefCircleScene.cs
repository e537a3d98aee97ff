/*
 * Runs a tabbed social dialog whose four lists, tagged 9032, 60402, 60404 and 60405, show friends,
 * received gifts and requests, help requests and helpers taken from SCFriendInfoManager, with rows
 * built through the list-delegate callbacks. SetupScene must follow Awake: it fills the data,
 * builds the panels and lists, and stores the tab that DialogShowComplete later applies.
 * HandleButtonAction routes button tags to tab switches, gift sends, visits, collecting and login,
 * acting on the current list's selected row. ScrollEnded loads profile pictures for rows entering
 * view and frees those leaving it. A daily sent-gift count kept in SCUserDetailsManager gates the
 * friend and gift send controls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Needs an SCDialogScene on the same object, and Awake wires that dialog's show-complete,
	/// close and background-tap callbacks to this class. It implements the list delegate, so the
	/// four CListElement children it configures call back here for row counts, sizes and rows. It
	/// also implements the friend-info delegate; SetupScene registers it with SCFriendInfoManager
	/// and OnDestroy clears that registration.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCChefCircleScene: MonoBehaviour,CListElementDelegate,SCFacebookFriendInfoDelegate
	{
		/// <summary>
		/// Tab whose list is on screen. It is set only inside SelectTab, after the previous tab's
		/// button is turned off, and most row actions choose their list element and backing data
		/// from it. It starts as eChefCircleSceneTabTypeNone, so the first SelectTab call with a
		/// real tab passes the inequality guard there.
		/// </summary>
		SCChefCircleTabNames		mCurrentTab;
		/// <summary>
		/// Requested tab, written by SetupScene, the tab buttons and the tutorial path, and applied
		/// later by SelectCurrentTab. The release loops in ScrollEnded read this field, not
		/// mCurrentTab, to find the id of a row leaving view.
		/// </summary>
		SCChefCircleTabNames		mSelectedTab;
		/// <summary>
		/// Rows of the list tagged 9032. FillFriendInfo points this field at the list
		/// SCFriendInfoManager.GetFriendInfo returns, and row indexes from that list element index
		/// straight into it.
		/// </summary>
		List<SCFriendInfo>			mFriendInfo;
		/// <summary>
		/// Rows of the gift list tagged 60402. Each entry's post state and post type decide which
		/// buttons and markers its row shows and what collecting or clearing does.
		/// </summary>
		List<SCFriendRequestAndGiftInfo> mFriendRequestAndGiftInfo;
		List<SCFriendInfo>			mFriendGiftInfo;
		/// <summary>
		/// Rows of the help-request list tagged 60404, filled by FillHelpRequestInfo.
		/// </summary>
		List<SCFriendInfo>			mFriendHelpReqInfo;
		/// <summary>
		/// Rows of the helper list tagged 60405, filled by FillHelperInfo.
		/// </summary>
		List<SCFriendInfo>			mHelperInfo;
		/// <summary>
		/// Holds 0 or 1 and picks which of the two sparkle children, tags 9057 and 9058,
		/// UpdateSparkleAnimation hides and which one it animates next.
		/// </summary>
		uint						mSparkleIndex;
		/// <summary>
		/// Loading overlay built by LoadIntroScene. Null means none exists yet, so LoadIntroScene
		/// builds a new one; OnDestroy and RandomChefFetchFailed release it and set it back to
		/// null.
		/// </summary>
		CControlElement				mInitialLoadingElement;
		/// <summary>
		/// Set by SelectCurrentTabForTutorial so that the next delayed SelectCurrentTab skips its
		/// own tab selection and reloads; SelectCurrentTab resets it afterwards.
		/// </summary>
		bool 						mIsReloadedForTutorial;
		/// <summary>
		/// Set true after the first successful login in FacebookLoginDidComplete and set back to
		/// false in GetFriendsCompleted.
		/// </summary>
		bool 						mIsLoggedInForFBFirstTime;
		/// <summary>
		/// Unique ids of the rows that ScrollEnded found inside the visible window of the current
		/// tab's list on its latest pass.
		/// </summary>
		List<string> 				mCurrentVisibleFriendIds;
		/// <summary>
		/// Ids that were visible on the pass before. ScrollEnded fills it from the current set at
		/// its start and clears it at its end, so during a pass it tells which rows already had a
		/// picture requested.
		/// </summary>
		List<string> 				mPreviousVisibleFriendIds;
		/// <summary>
		/// Visible row window from the last ScrollEnded pass, both bounds inclusive. SelectTab
		/// resets both bounds to 0, so a newly shown tab starts with no rows to release.
		/// </summary>
		int 						mPrevLowerLimit;
		int 						mPrevUpperLimit;

		/// <summary>
		/// Root element of this dialog and its dialog controller, both found in Awake; internal, so
		/// other classes in the same assembly can reach them.
		/// </summary>
		internal CRenderElement		renderElement;
		internal SCDialogScene		dialogScene;

		/// <summary>
		/// Caches sibling components and installs the dialog callbacks. The show-complete handler
		/// is added with +=, while the close and background-tap handlers are assigned, so those two
		/// replace any earlier handler. The data lists are created empty here, so Clear calls and
		/// Count reads work before SetupScene fills them.
		/// </summary>
		void Awake()
		{
			renderElement		= GetComponent<CRenderElement>();
			dialogScene			= GetComponent<SCDialogScene>();

			dialogScene.m_DialogShowComplete			+= DialogShowComplete;
			dialogScene.m_CloseDialog						= CloseDialog;
			
			mFriendInfo			= new List<SCFriendInfo>();
			mFriendRequestAndGiftInfo		= new List<SCFriendRequestAndGiftInfo>();
			mFriendHelpReqInfo	= new List<SCFriendInfo>();
			mHelperInfo 		= new List<SCFriendInfo>();
			mFriendGiftInfo 	= new List<SCFriendInfo>();

			mCurrentVisibleFriendIds = new List<string>();
			mPreviousVisibleFriendIds = new List<string>();

			mInitialLoadingElement 		= null;
			mIsReloadedForTutorial 		= false;
			mIsLoggedInForFBFirstTime 	= false;
			// Outside taps may close the dialog, and the background tap is routed to CloseDialog
			// below, so both paths go through the tutorial check and the cleanup in that method.
			dialogScene.CanCloseDialogForOutsideTap			= true;
			mSparkleIndex = 0;
			mCurrentTab = SCChefCircleTabNames.eChefCircleSceneTabTypeNone;
			mSelectedTab = SCChefCircleTabNames.eChefCircleSceneTabTypeNone;
			dialogScene.m_BGTapHandle = CloseDialog;
		}

		/// <summary>
		/// Clears the manager's delegate first so the destroyed scene stays no longer registered,
		/// then empties the held lists and releases the loading overlay if LoadIntroScene built
		/// one.
		/// </summary>
		public void OnDestroy()
		{
			SCFriendInfoManager.Instance.SetDelegate(null);

			if(mFriendInfo != null)
			{
				mFriendInfo.Clear();
			}

			if(mFriendRequestAndGiftInfo != null)
			{
				mFriendRequestAndGiftInfo.Clear();
			}
			mFriendHelpReqInfo.Clear ();
			mHelperInfo.Clear ();
			mFriendGiftInfo.Clear ();

			mCurrentVisibleFriendIds.Clear ();
			mPreviousVisibleFriendIds.Clear ();

			if(mInitialLoadingElement != null)
			{
				mInitialLoadingElement.renderElement.Release();
				mInitialLoadingElement = null;
			}
		}

		/// <summary>
		/// Entry point after the dialog is created. CheckAndUpdateCurrentDate runs before
		/// SetupBaseScene so a new day resets the sent count before the remaining-gift text is
		/// computed, and the data lists are filled before the badges read their counts. The tab is
		/// only recorded here; DialogShowComplete applies it after the show animation, and the
		/// tutorial handler is told about this scene last, once every element exists.
		/// </summary>
		public void SetupScene(int inTab)
		{
			SCFriendInfoManager.Instance.SetDelegate(this);
			FillFriendInfo();
			FillFriendGiftInfo();
			FillHelpRequestInfo ();
			FillHelperInfo ();
			CheckAndUpdateCurrentDate();
			SetupBaseScene();
			SetupBottomScene();
			SetupBonusPanelScene();

			// inTab is cast straight to the enum; a value outside it reaches SelectTab and matches
			// none of its tab cases.
			mSelectedTab = (SCChefCircleTabNames)inTab;
			SCTutorialManager.Instance().GetTutorialHandler().SocialSceneCallabck(this);
		}

		/// <summary>
		/// Builds the static parts of the dialog. It hides the confirmation panel pieces and the
		/// badges, adds a dimming overlay, fills the header texts, sets the tab images to their
		/// unselected graphic, and configures four vertical lists. The list tagged 9032 comes from
		/// the schema; the lists tagged 60402, 60404 and 60405 are created here with its frame, z
		/// order, padding and sorting, added as children, and all start hidden with this class as
		/// delegate and ScrollEnded as scroll callback.
		/// </summary>
		public void SetupBaseScene()
		{
			CRenderElement tmpChildElement = null;

			tmpChildElement = renderElement.ChildWithTag(9206);
			tmpChildElement.SetIsVisible(false);
			// The overlay tagged 60401 is a cloned control spanning the dialog frame, one z step
			// below the element tagged 9206, kept active and hidden until
			// ShowCollectOrClearGiftConfirmationDialog shows it. It is added as a child and then
			// Released, the same add-then-Release pattern used for the created lists.
			CControlElement cloneButton = SCUnityAnimationController.Instance().GetClonedControlElement(false);
			cloneButton.renderElement.SetFrame(renderElement.GetFrame(),false);
			cloneButton.renderElement.SetColor(SCDefaults.SC_TRANS_BLACK_COLOR);
			cloneButton.renderElement.SetZOrder(tmpChildElement.GetZorder()- 1);
			cloneButton.renderElement.SetTag(60401);
			cloneButton.renderElement.SetIsVisible(false);
			cloneButton.SetIsActive(true);
			renderElement.AddChild(cloneButton.renderElement);
			cloneButton.renderElement.Release();
			tmpChildElement = renderElement.ChildWithTag(10207);
			tmpChildElement.SetIsVisible(false);
			tmpChildElement = renderElement.ChildWithTag(9160);
			tmpChildElement.SetIsVisible(false);
			tmpChildElement = renderElement.ChildWithTag(9488);
			tmpChildElement.SetIsVisible(false);
			tmpChildElement = renderElement.ChildWithTag(9999);
			tmpChildElement.SetIsVisible(false);

			// The badges were hidden above and are shown here only for news: the new-gift flag, a
			// received help-request count that differs from the one registered when the help tab
			// was last opened, or the new-helper flag. Example: 5 requests received and 3
			// registered shows the badge tagged 9488; opening the help tab stores 5 and hides it.
			bool tmpHasNewGift = SCUserDetailsManager.Instance.GetShouldShowNewGiftIcon();

			if(tmpHasNewGift)
			{
				tmpChildElement = renderElement.ChildWithTag(9160);
				tmpChildElement.SetIsVisible(true);
			}

			int tHelpReqCount = SCUserDetailsManager.Instance.GetRegisHelpRequestReceivedCount();
			int tTotalHelpReqRecvd = SCFriendInfoManager.Instance.GetRequestReceivedCount();

			if(tTotalHelpReqRecvd > 0 && tTotalHelpReqRecvd != tHelpReqCount)
			{
				tmpChildElement = renderElement.ChildWithTag(9488);
				tmpChildElement.SetIsVisible(true);
			}
			if(SCUserDetailsManager.Instance.GetHasAnyNewHelper())
			{
				tmpChildElement = renderElement.ChildWithTag(9999);
				tmpChildElement.SetIsVisible(true);
			}

			CTextImageElement tHeaderImageText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11035);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tHeaderImageText, "cc_header");

			// Remaining sends for today, clamped at zero. Example: a limit of 5 with 4 already
			// sent gives 1 and the singular key CC_SEND_GIFT; 7 sent gives -2, clamped to 0, which
			// selects CC_SEND_GIFT_TOM. SelectTab, UpdateFriendInfo and GiftSentToFriend repeat
			// this computation to keep the header in step.
			int tCount = GetSendGiftMaxLimitCount();
			int tCurCount = SCUserDetailsManager.Instance.GetChefCircleGiftCount();
			int tMaxGifts = (tCount - tCurCount);
			tMaxGifts = (tMaxGifts < 0) ? 0 : tMaxGifts;

			tHeaderImageText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11031);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tHeaderImageText, "cc_send_gift");

			string tKeyName;
			if(tMaxGifts > 1)
			{
				tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT_S");
			}
			else if(tMaxGifts == 1)
			{
				tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT");
			}
			else
			{
				tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT_TOM");
			}
			tHeaderImageText.SetText(CUtilities.CStringWithFormat(tKeyName, tMaxGifts));

			//New gift count string
			int tFriendCount = SCFriendInfoManager.Instance.GetFacebookFriendCount();
			// The next threshold values for the current friend count are formatted into the text
			// tagged 11206, which stays hidden until ShowCollectOrClearGiftConfirmationDialog
			// shows it and rewrites it.
			int tCurrentIncGiftFriendCount = SCGameVariablesConfigManager.Instance().GetChefCircleNextSendGiftFrdCntForFriendCount(tFriendCount);
			int tCurrentIncGiftSendCount = SCGameVariablesConfigManager.Instance().GetChefCircleNextSendGiftLimitForFriendCount(tFriendCount);

			tHeaderImageText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11206);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tHeaderImageText, "cc_gift_inc_desc");
			tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("GIFT_INC_DESC");
			tHeaderImageText.SetText(CUtilities.CStringWithFormat(tKeyName,tCurrentIncGiftFriendCount,tCurrentIncGiftSendCount));
			tHeaderImageText.renderElement.SetIsVisible(false);

			tHeaderImageText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11207);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tHeaderImageText, "cc_gift_inc_ok");
			tHeaderImageText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OK"));
			tHeaderImageText.renderElement.SetIsVisible(false);

			// Graphic index 1 is used for an unselected tab image and index 0 for the selected
			// one: SelectTab sets 0 and RemovePreviousTab sets 1. The Count check skips images
			// that have a single graphic.
			tmpChildElement = renderElement.ChildWithTag(9034);
			if(tmpChildElement.GetGraphics().Count > 1)
			{
				tmpChildElement.SetCurrentGraphicsIndex(1);
			}
			tmpChildElement = renderElement.ChildWithTag(9035);
			if(tmpChildElement.GetGraphics().Count > 1)
			{
				tmpChildElement.SetCurrentGraphicsIndex(1);
			}

			tmpChildElement = renderElement.ChildWithTag(9487);
			if(tmpChildElement.GetGraphics().Count > 1)
			{
				tmpChildElement.SetCurrentGraphicsIndex(1);
			}
			tmpChildElement = renderElement.ChildWithTag(9975);
			if(tmpChildElement.GetGraphics().Count > 1)
			{
				tmpChildElement.SetCurrentGraphicsIndex(1);
			}


			// The schema list tagged 9032 is the one ListElementItemAtIndex fills with friend
			// rows; its frame and z order are the template for the three lists created below. It
			// already belongs to the schema, so it is not added again here.
			CListElement tGiftElement 		= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 9032);

			tGiftElement.renderElement.ClearGraphics();
			tGiftElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			// Both branches set identical values, zero horizontal and 10 vertical padding with the
			// border padding copied from the inner padding; the same holds for the three lists
			// below.
			if(SCUtilities.IsDeviceIPad())
			{
				tGiftElement.SetHorizontalPadding(0);
				tGiftElement.SetHorizontalBorderPadding(tGiftElement.GetHorizontalPadding());

				tGiftElement.SetVerticalPadding(10);
				tGiftElement.SetVerticalBorderPadding(tGiftElement.GetVerticalPadding());
			}
			else
			{
				tGiftElement.SetHorizontalPadding(0);
				tGiftElement.SetHorizontalBorderPadding(tGiftElement.GetHorizontalPadding());

				tGiftElement.SetVerticalPadding(10);
				tGiftElement.SetVerticalBorderPadding(tGiftElement.GetVerticalPadding());
			}

			tGiftElement.SetDelegate(this);
			tGiftElement.SetScrollDelegate(ScrollEnded);
			// Scrolling starts off; ListElementItemOrder turns it on once the row count reaches
			// the column limit.
			tGiftElement.SetCanScroll(false);
			tGiftElement.renderElement.SetIsVisible(false);
			// Sorting layer and order are pushed to the list and its children so rows draw on the
			// dialog's layer at order 2; the created lists copy these settings.
			tGiftElement.renderElement.UpdateSortingLayer(renderElement.SortingLayer,true);
			tGiftElement.renderElement.UpdateSortingOrder(2,true);

			// List for received gifts and requests; ListElementItemAtIndex routes tag 60402 to
			// GetGiftItemAtIndex.
			CListElement tFriendListElement = new GameObject().AddComponent<CListElement>();
			tFriendListElement.ListDirection = LISTDIR.eLIST_VERTICAL;
			tFriendListElement.renderElement.SetTag(60402);

			tFriendListElement.renderElement.ClearGraphics();
			tFriendListElement.renderElement.SetFrame(tGiftElement.renderElement.GetFrame(),false);
			tFriendListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			if(SCUtilities.IsDeviceIPad())
			{
				tFriendListElement.SetHorizontalPadding(0);
				tFriendListElement.SetHorizontalBorderPadding(tFriendListElement.GetHorizontalPadding());

				tFriendListElement.SetVerticalPadding(10);
				tFriendListElement.SetVerticalBorderPadding(tFriendListElement.GetVerticalPadding());
			}
			else
			{
				tFriendListElement.SetHorizontalPadding(0);
				tFriendListElement.SetHorizontalBorderPadding(tFriendListElement.GetHorizontalPadding());

				tFriendListElement.SetVerticalPadding(10);
				tFriendListElement.SetVerticalBorderPadding(tFriendListElement.GetVerticalPadding());
			}

			tFriendListElement.SetDelegate(this);
			tFriendListElement.SetScrollDelegate(ScrollEnded);
			tFriendListElement.SetCanScroll(false);
			tFriendListElement.renderElement.SetIsVisible(false);
			tFriendListElement.renderElement.SetZOrder(tGiftElement.renderElement.GetZorder());
			tFriendListElement.renderElement.UpdateSortingLayer(renderElement.SortingLayer,true);
			tFriendListElement.renderElement.UpdateSortingOrder(2,true);
			renderElement.AddChild(tFriendListElement.renderElement);
			tFriendListElement.renderElement.Release();

			// List for help requests, tag 60404, served by GetFriendHelpReqItemAtIndex. Auto load
			// is turned off here and for the helper list, and SetCanScroll is not called for this
			// list in this method.
			CListElement rData = new GameObject().AddComponent<CListElement>();
			rData.ListDirection = LISTDIR.eLIST_VERTICAL;
			rData.renderElement.SetTag(60404);

			rData.renderElement.ClearGraphics();
			rData.renderElement.SetFrame(tGiftElement.renderElement.GetFrame(),false);
			rData.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			if(SCUtilities.IsDeviceIPad())
			{
				rData.SetHorizontalPadding(0);
				rData.SetHorizontalBorderPadding(rData.GetHorizontalPadding());

				rData.SetVerticalPadding(10);
				rData.SetVerticalBorderPadding(rData.GetVerticalPadding());
			}
			else
			{
				rData.SetHorizontalPadding(0);
				rData.SetHorizontalBorderPadding(rData.GetHorizontalPadding());

				rData.SetVerticalPadding(10);
				rData.SetVerticalBorderPadding(rData.GetVerticalPadding());
			}

			rData.SetDelegate(this);
			rData.SetAutoLoad(false);
			rData.SetScrollDelegate(ScrollEnded);

			rData.renderElement.SetIsVisible(false);
			rData.renderElement.SetZOrder(tGiftElement.renderElement.GetZorder());
			rData.renderElement.UpdateSortingLayer(renderElement.SortingLayer,true);
			rData.renderElement.UpdateSortingOrder(2,true);

			renderElement.AddChild(rData.renderElement);
			rData.renderElement.Release();

			// Helper list, tag 60405, served by GetHelperItemAtIndex.
			CListElement rJob = new GameObject().AddComponent<CListElement>();
			rJob.ListDirection = LISTDIR.eLIST_VERTICAL;
			rJob.renderElement.SetTag(60405);

			rJob.renderElement.ClearGraphics();
			rJob.renderElement.SetFrame(tGiftElement.renderElement.GetFrame(),false);
			rJob.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			if(SCUtilities.IsDeviceIPad())
			{
				rJob.SetHorizontalPadding(0);
				rJob.SetHorizontalBorderPadding(rJob.GetHorizontalPadding());

				rJob.SetVerticalPadding(10);
				rJob.SetVerticalBorderPadding(rJob.GetVerticalPadding());
			}
			else
			{
				rJob.SetHorizontalPadding(0);
				rJob.SetHorizontalBorderPadding(rJob.GetHorizontalPadding());

				rJob.SetVerticalPadding(10);
				rJob.SetVerticalBorderPadding(rJob.GetVerticalPadding());
			}

			rJob.SetDelegate(this);
			rJob.SetScrollDelegate(ScrollEnded);
			rJob.SetCanScroll(false);
			rJob.renderElement.SetIsVisible(false);
			rJob.SetAutoLoad(false);
			rJob.renderElement.SetZOrder(tGiftElement.renderElement.GetZorder());
			rJob.renderElement.UpdateSortingLayer(renderElement.SortingLayer,true);
			rJob.renderElement.UpdateSortingOrder(2,true);

			renderElement.AddChild(rJob.renderElement);
			rJob.renderElement.Release();

			// Below the help unlock level the help and helper tab buttons, their images and the
			// help badge are hidden. Example: level 4 with an unlock level of 6 hides all five
			// elements; level 6 keeps them.
			uint tUserLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			int tMinUserLevel = SCGameVariablesConfigManager.Instance().GetHelpRequestUnlockLevel();

			if(tUserLevel < tMinUserLevel)
			{
				CRenderElement tBtnHelp = renderElement.ChildWithTag (10483);
				CRenderElement tImgHelp = renderElement.ChildWithTag (9487);

				tImgHelp.SetIsVisible (false);
				renderElement.ChildWithTag (9488).SetIsVisible (false);
				tBtnHelp.SetIsVisible (false);

				CRenderElement tBtnJob = renderElement.ChildWithTag (10975);
				CRenderElement tImgJob = renderElement.ChildWithTag (9975);

				tBtnJob.SetIsVisible (false);
				tImgJob.SetIsVisible (false);
				
			}

			// The info control tagged 10990 shows only above the social unlock level, while the
			// friend count still allows a higher send limit, and with Facebook enabled.
			tmpChildElement = renderElement.ChildWithTag(10990);
			tmpChildElement.SetIsVisible(false);
			bool tShowIncGiftCount = SCGameVariablesConfigManager.Instance().CanIncSendGftCntWithFrdCnt(tFriendCount);
			if(tUserLevel > SCDefaults.SC_LEVEL_TO_UNLOCK_SOCIAL && tShowIncGiftCount && SCGameStateManager.Instance.IsFacebookEnabled())
			{
				tmpChildElement = renderElement.ChildWithTag(10990);
				tmpChildElement.SetIsVisible(true);
				// Its bounce animation plays once per user, because the shown flag is saved right
				// after the animation is loaded.
				if(!SCUserDetailsManager.Instance.GetHasShownChefCircleInfoAnim())
				{
					SCSchemaManager.Instance.LoadGuideAnimationForElement (tmpChildElement, "guide/delay_bounce_anim", true);
					SCUserDetailsManager.Instance.SetHasShownChefCircleInfoAnim (true);
				}
			}
		}

		/// <summary>
		/// Loads the bottom panel schema into the element tagged 9037, wires its touches to the
		/// dialog, fills the control captions and the bonus strip, and hides both sparkle slots. It
		/// then subtracts the panel's height from its frame origin y, and ShowSubBgAnimation later
		/// animates the origin by plus that height. With Facebook disabled, the Facebook button and
		/// its labels are hidden and the neighbouring button groups close the gap.
		/// </summary>
		public void SetupBottomScene()
		{
			CRenderElement tParentElement 	= renderElement.ChildWithTag(9037);
			SCUserInterfaceScene intefaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCSchemaManager.Instance.LoadSceneSchemaForElement(tParentElement,intefaceScene.renderScene,"main_ui/chef_circle_bottom");
			tParentElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			tParentElement.ClearGraphics();
			tParentElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			tParentElement.SetIsVisible(true);
			tParentElement.SetZOrder(0);

			//Controls Text
			CTextImageElement tText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11047);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tText, "cc_controls");
			tText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_CONTROLS_01"));

			tText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11048);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tText, "cc_controls");
			tText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_CONTROLS_02"));

			tText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11049);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tText, "cc_controls");
			tText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_CONTROLS_03"));

			//Bonus

			CRenderElement tInfoBonusRenderElement = tParentElement.ChildWithTag(9048);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(tInfoBonusRenderElement,intefaceScene.renderScene,"main_ui/bonus_panel_2");
			tInfoBonusRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			tInfoBonusRenderElement.ClearGraphics();
			tInfoBonusRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			// The bonus strip shows only with Facebook enabled; ShowAddFriendRequestDialog later
			// decides whether it stays visible.
			tInfoBonusRenderElement.SetIsVisible(SCGameStateManager.Instance.IsFacebookEnabled());
			
			tText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tInfoBonusRenderElement, 11050);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tText, "cc_bonus");
			tText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_BONUS"));

			tText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tInfoBonusRenderElement, 11051);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tText, "cc_bonus_cash");
			// The reward amount is shown as plain number text from the festive reward config, the
			// same value the bonus panel uses.
			tText.SetText(SCFestiveRewardConfigManager.Instance.GetFBLoginCashRewardCount().ToString());
			
			
			// Two sparkle slots at tags 9057 and 9058 (9057 + i); a missing slot is skipped.
			for (uint i = 0; i < 2; i++)
			{
				CRenderElement sparkleElement = tParentElement.ChildWithTag(9057 + i);
				
				if (sparkleElement != null)
				{
					sparkleElement.SetIsVisible(false);
				}
			}
			
			CRect tmpRect = tParentElement.GetFrame();
			
			tParentElement.SetFrame(CGeometry.CRectMake(tmpRect.origin.x, tmpRect.origin.y - tmpRect.size.height, tmpRect.size.width, tmpRect.size.height));
			//Remove Ads
			CControlElement tRemoveAdButtonControlElement = CRenderElement_Ext.ChildWithTag<CControlElement>(tParentElement, 10049);
			
			// The control tagged 10049 is active only while IsInLocalSave is false; the same tag
			// is read again below as the invite-friends control.
			if (tRemoveAdButtonControlElement != null)
			{
				tRemoveAdButtonControlElement.SetIsActive(!SCGameTimeManager.Instance().IsInLocalSave());
			}
			
			CControlElement tFacebookButtonControlElement = CRenderElement_Ext.ChildWithTag<CControlElement>(tParentElement, 10048);
			CRenderElement tFacebookLabelRenderElement = tParentElement.ChildWithTag(9050);
			CTextImageElement tFacebookLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11048);
			
			CControlElement tInviteFriendsButtonControlElement = CRenderElement_Ext.ChildWithTag<CControlElement>(tParentElement, 10049);
			CRenderElement tInviteFriendsLabelRenderElement = tParentElement.ChildWithTag(9051);
			CTextImageElement tInviteFriendsLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11049);
			
			CControlElement tLoginButtonControlElement = CRenderElement_Ext.ChildWithTag<CControlElement>(tParentElement, 10047);
			CRenderElement tLoginLabelRenderElement = tParentElement.ChildWithTag(9049);
			CTextImageElement tLoginLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11047);
			
			// With Facebook disabled, spaceDistance is half of the gap left by the hidden middle
			// button plus half its width. Example: Facebook button at x 300 and 80 wide, login
			// button at x 100 and 80 wide (the width read into tInviteFrame): devideX 200, xDelta
			// 120, spaceDistance 100. The 10049 control and its labels then move 100 left and the
			// login button and labels 100 right, each starting from its original frame.
			if(!SCGameStateManager.Instance.IsFacebookEnabled()) 
			{
				tFacebookButtonControlElement.renderElement.SetIsVisible(false);
				tFacebookLabelRenderElement.SetIsVisible(false);
				tFacebookLabel.renderElement.SetIsVisible(false);
				
				CRect tFriendControlFrame = tFacebookButtonControlElement.renderElement.GetOriginalFrame();
				float deltaX = tFriendControlFrame.origin.x;
				CRect tLoginFrame = tLoginButtonControlElement.renderElement.GetOriginalFrame();
				float devideX = deltaX - tLoginFrame.origin.x;
				CRect tInviteFrame = tLoginButtonControlElement.renderElement.GetOriginalFrame();
				float xDelta = devideX-tInviteFrame.size.width;
				CRect tFacebookFrame = tFacebookButtonControlElement.renderElement.GetOriginalFrame();
				float spaceDistance= (xDelta + tFacebookFrame.size.width)/2;
				CRect tempFrame = tRemoveAdButtonControlElement.renderElement.GetOriginalFrame();
				
				tempFrame.origin.x -= spaceDistance;
				tRemoveAdButtonControlElement.renderElement.SetFrame(tempFrame, false);
				tempFrame = tInviteFriendsLabelRenderElement.GetOriginalFrame();
				tempFrame.origin.x -= spaceDistance;
				tInviteFriendsLabelRenderElement.SetFrame(tempFrame, false);
				tempFrame = tInviteFriendsLabel.renderElement.GetOriginalFrame();
				tempFrame.origin.x -= spaceDistance;
				tInviteFriendsLabel.renderElement.SetFrame(tempFrame, false);
				tempFrame = tLoginButtonControlElement.renderElement.GetOriginalFrame();
				tempFrame.origin.x += spaceDistance;
				tLoginButtonControlElement.renderElement.SetFrame(tempFrame, false);
				tempFrame = tLoginLabelRenderElement.GetOriginalFrame();
				tempFrame.origin.x += spaceDistance;
				tLoginLabelRenderElement.SetFrame(tempFrame, false);
				tempFrame = tLoginLabel.renderElement.GetOriginalFrame();
				tempFrame.origin.x += spaceDistance;
				tLoginLabel.renderElement.SetFrame(tempFrame, false);
			}
			
			// Starts the sparkle loop; null matches the animation-end signature with which the
			// loop calls this method later.
			UpdateSparkleAnimation(null);
			UpdateFacebookStatus();

			// Lowered by one after all setup, placing the panel one step below the order it had
			// while its children were configured.
			tParentElement.SetZOrder(tParentElement.GetZorder()-1);
		}

		/// <summary>
		/// Alternate scroll handler. It clamps the visible window, resets to the default photo the
		/// rows between the window recorded by CImageManager and the new one, then asks
		/// CImageManager to download pictures for the visible rows of the current tab's data and
		/// applies each texture as it arrives. Hidden or null lists are ignored.
		/// </summary>
		public void ScrollDidEnd(object inObject)
		{
			CListElement currentListElement 			= (CListElement)inObject;

			if(currentListElement != null && currentListElement.renderElement.IsVisible())
			{
				int visibilityLowerLimit = currentListElement.GetCurrentVisibilityLowerIndex;
				int visibilityUpperLimit = currentListElement.GetCurrentVisibilityUpperIndex;
				int previousUpperLimit = CImageManager.Instance().GetPreviousDownloadedUpperIndex;
				int previousLowerLimit = CImageManager.Instance().GetPreviousDownloadedLowerIndex;
				
				if(visibilityLowerLimit < 0)
				{
					visibilityLowerLimit = 0;
				}

				// Example: a window of 0..9 over 6 friends becomes 0..5.
				if(visibilityUpperLimit >= mFriendInfo.Count)
				{
					visibilityUpperLimit = mFriendInfo.Count - 1;
				}

				// Scrolling down: rows from the old lower bound up to the new lower bound, never
				// past the old upper bound, get the default photo back. Example: old 0..5 and new
				// 3..8 reset rows 0, 1 and 2.
				if(previousLowerLimit < visibilityLowerLimit)
				{
					//Remove Images
					int removeTillEnd = (visibilityLowerLimit < previousUpperLimit)?visibilityLowerLimit:previousUpperLimit;
					for(int i = previousLowerLimit;i < removeTillEnd;i++)
					{
						CRenderElement previousElement = currentListElement.GetObjectAtIndex(i,0);
						
						if(previousElement != null)
						{
							CRenderElement removingElement = previousElement.ChildWithTag(9045);
							if(removingElement != null)
							{
								List<string> tGraphicsList = new List<string>();
								tGraphicsList.Add("assets/images/ui_graphics/social_scene/default_photo.png");
								removingElement.SetGraphics(tGraphicsList);
							}
						}
					}
				}
				else if(previousUpperLimit > visibilityUpperLimit)
				{
					//Remove Images
					int removeFromStart = (visibilityUpperLimit > previousLowerLimit)?visibilityUpperLimit:previousLowerLimit;
					for(int i = removeFromStart;i < previousUpperLimit;i++)
					{
						CRenderElement previousElement = currentListElement.GetObjectAtIndex(i,0);
						
						if(previousElement != null)
						{
							CRenderElement removingElement = previousElement.ChildWithTag(9045);
							if(removingElement != null)
							{
								List<string> tGraphicsList = new List<string>();
								tGraphicsList.Add("assets/images/ui_graphics/social_scene/default_photo.png");
								removingElement.SetGraphics(tGraphicsList);
							}
						}
					}
				}

				// The data source follows the visible tab; Friend and None both keep mFriendInfo.
				List<SCFriendInfo> tInfoList = mFriendInfo;

				switch (mCurrentTab) 
				{
				case SCChefCircleTabNames.eChefCircleSceneTabTypeGift:
					tInfoList = mFriendGiftInfo;
					break;
				case SCChefCircleTabNames.eChefCircleSceneTabTypeHelp:
					tInfoList = mFriendHelpReqInfo;
					break;
				case SCChefCircleTabNames.eChefCircleSceneTabTypeHelper:
					tInfoList = mHelperInfo;
					break;
				default:
					break;
				}
				// The callback checks the index against the list captured here and skips rows or
				// textures that are missing when it runs, so a download that finishes after the
				// list changed leaves that row alone.
				CImageManager.Instance().DownloadProfilePicsOfFriends(visibilityLowerLimit, visibilityUpperLimit, tInfoList, delegate (int index) 
				{	if (index < tInfoList.Count)
					{
						SCFriendInfo tFriendInfo = tInfoList[index]; 
						CRenderElement currentListElement_ = currentListElement.GetObjectAtIndex(index, 0);
						Texture2D tImageRef = tFriendInfo.mImageRef;
						
						if(currentListElement_ != null && tImageRef != null)
						{
							CRenderElement imageRenderElement = currentListElement_.ChildWithTag(9045);
							
							if(imageRenderElement != null)
							{
								imageRenderElement.ClearGraphics();
								imageRenderElement.UseTexture(tImageRef);
							}
						}
					}
				});
			}
		}

		/// <summary>
		/// Scroll callback for all four lists, also called by SelectTab when a list is shown. Each
		/// pass moves the last pass's ids into the previous set, collects ids of rows
		/// lowerlimit..upperlimit for the current tab, requests pictures for ids not seen on the
		/// previous pass and reapplies cached textures for the rest, then releases textures of rows
		/// that left the window and stores the window. Hidden or null lists are ignored, which is
		/// why SelectTab shows a list before calling here.
		/// </summary>
		public void ScrollEnded(object inObject)
		{
			CListElement currentListElement 			= (CListElement)inObject;
			if(currentListElement != null && currentListElement.renderElement.IsVisible())
			{
				// A negative lower index is clamped to 0; the upper index is not clamped, and each
				// collection loop below checks the list count instead.
				int lowerlimit = currentListElement.GetCurrentVisibilityLowerIndex; 
				int upperlimit = currentListElement.GetCurrentVisibilityUpperIndex;  
				
				if(lowerlimit < 0)
				{
					lowerlimit = 0;
				}

				if(mCurrentVisibleFriendIds.Count > 0)
				{
					for (int i = 0; i < mCurrentVisibleFriendIds.Count; i++) 
					{
						mPreviousVisibleFriendIds.Add(mCurrentVisibleFriendIds[i]);
					}
					mCurrentVisibleFriendIds.Clear();
				}

				if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
				{
					// Rows past the end of the list add nothing. Example: window 0..5 over 4
					// friends collects the ids of rows 0 to 3.
					for (int i = lowerlimit; i <= upperlimit; i++) 
					{
						if(i < mFriendInfo.Count && mFriendInfo[i] != null)
						{
							mCurrentVisibleFriendIds.Add (mFriendInfo[i].mFriendUniqueID);
						}
					}
				}
				else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
				{
					for (int i = lowerlimit; i <= upperlimit; i++) 
					{
						if(i < mFriendRequestAndGiftInfo.Count)
						{
							SCFriendRequestAndGiftInfo giftInfo = mFriendRequestAndGiftInfo[i];
							mCurrentVisibleFriendIds.Add (giftInfo.mFriendUniqueID);
						}
					}
				}
				else if (mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp) 
				{
					for (int i = lowerlimit; i <= upperlimit; i++) 
					{
						if (i < mFriendHelpReqInfo.Count && mFriendHelpReqInfo [i] != null) 
						{
							mCurrentVisibleFriendIds.Add (mFriendHelpReqInfo [i].mFriendUniqueID);
						}
					}
				}
				else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper)
				{
					for (int i = lowerlimit; i <= upperlimit; i++) 
					{
						if (i < mHelperInfo.Count && mHelperInfo [i] != null) 
						{
							mCurrentVisibleFriendIds.Add (mHelperInfo [i].mFriendUniqueID);
						}
					}
				}

				// An id missing from the previous set is new on screen and needs a download; ids
				// without a Facebook id are skipped. An id already in the previous set only needs
				// its cached texture, or the default photo when there is none.
				for (int j = 0; j < mCurrentVisibleFriendIds.Count; j++) 
				{
					if(!mPreviousVisibleFriendIds.Contains(mCurrentVisibleFriendIds[j]))
					{
						SCFriendInfo tFriendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(mCurrentVisibleFriendIds[j]);
						if(tFriendInfo != null && (tFriendInfo.mFriendFBID != string.Empty))
						{
							// When the download for friendUniqueId finishes, the callback scans
							// the window captured at request time, in whichever tab is current
							// when it runs, for the row with the matching id; it stores the image
							// through AssignImageInfo and applies it to that row's picture
							// element.
							CImageManager.Instance().DownloadProfilePic(mCurrentVisibleFriendIds[j],tFriendInfo.mFriendFBID, delegate (string friendUniqueId) 
							{
								for (int k = lowerlimit; k <= upperlimit; k++) 
								{
									if(tFriendInfo != null)
									{
										CRenderElement currentListElement_ = currentListElement.GetObjectAtIndex(k,0);

										if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend) 
										{
											//Assigning Image
											if(k < mFriendInfo.Count && mFriendInfo[k].mFriendUniqueID == friendUniqueId)
											{
												CImageManager.Instance().AssignImageInfo(mFriendInfo[k]); 
												CRenderElement imageRenderElement = currentListElement_.ChildWithTag(9045);
												
												if(imageRenderElement != null)
												{
													imageRenderElement.ClearGraphics();
													imageRenderElement.UseTexture(mFriendInfo[k].mImageRef);
												}
											}
										}
										else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
										{
											if(k < mFriendRequestAndGiftInfo.Count)
											{
												if(mFriendRequestAndGiftInfo[k].mFriendUniqueID == friendUniqueId)
												{
													// Gift rows carry only ids, so the full SCFriendInfo
													// is looked up by unique id before the image is
													// assigned.
													SCFriendInfo friendGift = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(mFriendRequestAndGiftInfo[k].mFriendUniqueID);
													CImageManager.Instance().AssignImageInfo(friendGift);
													if(friendGift != null)
													{
														CRenderElement imageRenderElement = currentListElement_.ChildWithTag(9045);
														if(imageRenderElement != null)
														{
															imageRenderElement.ClearGraphics();
															imageRenderElement.UseTexture(friendGift.mImageRef);
														}
													}
												} 
											}
										}
										else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp) 
										{
											if(k < mFriendHelpReqInfo.Count && mFriendHelpReqInfo[k].mFriendUniqueID == friendUniqueId)
											{
												CImageManager.Instance().AssignImageInfo(mFriendHelpReqInfo[k]); 
												CRenderElement imageRenderElement = currentListElement_.ChildWithTag(9045);
												
												if(imageRenderElement != null)
												{
													imageRenderElement.ClearGraphics();
													imageRenderElement.UseTexture(mFriendHelpReqInfo[k].mImageRef);
												}
											}
										}
										else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper)
										{
											if(k < mHelperInfo.Count && mHelperInfo[k].mFriendUniqueID == friendUniqueId)
											{
												CImageManager.Instance().AssignImageInfo(mHelperInfo[k]); 
												CRenderElement imageRenderElement = currentListElement_.ChildWithTag(9045);
												
												if(imageRenderElement != null)
												{
													imageRenderElement.ClearGraphics();
													imageRenderElement.UseTexture(mHelperInfo[k].mImageRef);
												}
											}
										}
									}
								}
							});
						}
					}
					else 
					{
						SCFriendInfo curFriendInfo = new SCFriendInfo();
						int tRowIndex = lowerlimit + j;
						CRenderElement currentListElement_ = currentListElement.GetObjectAtIndex(tRowIndex,0);

						if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
						{
							curFriendInfo = mFriendInfo[tRowIndex];
						}
						else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
						{
							curFriendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(mFriendRequestAndGiftInfo[tRowIndex].mFriendUniqueID);
						}
						else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp)
						{
							curFriendInfo = mFriendHelpReqInfo[tRowIndex];
						}
						else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper)
						{
							curFriendInfo = mHelperInfo[tRowIndex];
						}

						// Null info or a released image shows the default photo instead of leaving
						// an older texture on a reused row.
						Texture2D imageRef = null;
						if(curFriendInfo != null)
						{
							imageRef = curFriendInfo.mImageRef;
						}

						if(currentListElement_ != null && imageRef != null)
						{
							CRenderElement imageRenderElement = currentListElement_.ChildWithTag(9045);
							
							if(imageRenderElement != null)
							{
								imageRenderElement.ClearGraphics();
								imageRenderElement.UseTexture(imageRef);
							}
						}
						else if(currentListElement_ != null && imageRef == null)
						{
							List<string> tGraphicsList = new List<string>();
							tGraphicsList.Add("assets/images/ui_graphics/social_scene/default_photo.png");
							CRenderElement imageRenderElement = currentListElement_.ChildWithTag(9045);
							imageRenderElement.SetGraphics(tGraphicsList);
						}
					}
				}

				// Release pass for rows that left view, with the same window arithmetic as
				// ScrollDidEnd but against mPrevLowerLimit and mPrevUpperLimit, reading ids by
				// mSelectedTab. Each released id is dropped from CImageManager's map, its
				// mImageRef set to null, and its row reset to the default photo. Example: previous
				// window 0..5 and new 3..8 release rows 0, 1 and 2.
				if(mPrevLowerLimit < lowerlimit )
				{
					int removeTillEnd = (lowerlimit < mPrevUpperLimit)?lowerlimit:mPrevUpperLimit;
					for(int i = mPrevLowerLimit;i < removeTillEnd;i++)
					{
						string friendId = string.Empty;
						
						if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
						{
							if(i < mFriendInfo.Count && mFriendInfo[i] != null)
							{
								friendId = mFriendInfo[i].mFriendUniqueID;
							}
						}
						else if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
						{
							if(i < mFriendRequestAndGiftInfo.Count)
							{
								friendId = mFriendRequestAndGiftInfo[i].mFriendUniqueID;
							}
						}
						else if (mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp) 
						{
							if (i < mFriendHelpReqInfo.Count && mFriendHelpReqInfo [i] != null) 
							{
								friendId = mFriendHelpReqInfo [i].mFriendUniqueID;
							}
						}
						else if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper)
						{
							if(i < mHelperInfo.Count && mHelperInfo[i] != null)
							{
								friendId = mHelperInfo[i].mFriendUniqueID;
							}
						}

						// An out-of-range row leaves friendId at its initial value; the id is
						// released only when the lookup returns a non-null SCFriendInfo.
						SCFriendInfo sourceFriendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(friendId);
						
						if(sourceFriendInfo != null)
						{
							CImageManager.Instance().RemoveImageRefFromMap(friendId);
							sourceFriendInfo.mImageRef = null;
						}
						
						CRenderElement previousElement = currentListElement.GetObjectAtIndex(i, 0);
						
						if(previousElement != null)
						{
							List<string> tGraphicsList = new List<string>();
							tGraphicsList.Add("assets/images/ui_graphics/social_scene/default_photo.png");
							CRenderElement removingElement = previousElement.ChildWithTag(9045);
							
							if(removingElement != null)
							{
								removingElement.SetGraphics(tGraphicsList);
							}
						}
					}
				}
				else if(mPrevUpperLimit > upperlimit)
				{
					int removeFromStart = (upperlimit > mPrevLowerLimit)?upperlimit:mPrevLowerLimit;;
					for(int i = removeFromStart;i < mPrevUpperLimit;i++)
					{
						string friendId = string.Empty;
						
						if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
						{
							if(i < mFriendInfo.Count && mFriendInfo[i] != null)
							{
								friendId = mFriendInfo[i].mFriendUniqueID;
							}
						}
						else if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
						{
							if(i < mFriendRequestAndGiftInfo.Count)
							{
								friendId = mFriendRequestAndGiftInfo[i].mFriendUniqueID;
							}
						}
						else if (mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp) 
						{
							if (i < mFriendHelpReqInfo.Count && mFriendHelpReqInfo [i] != null) 
							{
								friendId = mFriendHelpReqInfo [i].mFriendUniqueID;
							}
						}
						else if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper)
						{
							if(i < mHelperInfo.Count && mHelperInfo[i] != null)
							{
								friendId = mHelperInfo[i].mFriendUniqueID;
							}
						}

						SCFriendInfo sourceFriendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(friendId);
						
						if(sourceFriendInfo != null)
						{
							CImageManager.Instance().RemoveImageRefFromMap(friendId);
							sourceFriendInfo.mImageRef = null;
						}
						
						CRenderElement removingElement = currentListElement.GetObjectAtIndex(i,0);
						
						if(removingElement != null)
						{
							List<string> tGraphicsList = new List<string>();
							tGraphicsList.Add("assets/images/ui_graphics/social_scene/default_photo.png");
							CRenderElement imageRenderElement = removingElement.ChildWithTag(9045);
							
							if(imageRenderElement != null)
							{
								imageRenderElement.SetGraphics(tGraphicsList);
							}
						}
					}
				}

				// The window is stored for the next pass. The previous set is cleared because the
				// current set becomes the next pass's previous set at the top of this method.
				mPrevLowerLimit = lowerlimit;
				mPrevUpperLimit = upperlimit;

				mPreviousVisibleFriendIds.Clear ();
			}

		}

		/// <summary>
		/// Drops the cached texture for every id in both tracking sets, removing it from
		/// CImageManager's map and clearing the SCFriendInfo's mImageRef; ids unknown to the
		/// manager are skipped. CloseDialog calls this before removing the friend list's elements.
		/// </summary>
		public void ResetListItemImage()
		{
			for (int i = 0; i < mPreviousVisibleFriendIds.Count; i++) 
			{
				SCFriendInfo storedFriendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(mPreviousVisibleFriendIds[i]);
				if(storedFriendInfo != null)
				{
					CImageManager.Instance().RemoveImageRefFromMap(mPreviousVisibleFriendIds[i]);
					storedFriendInfo.mImageRef = null;
				}
			}

			for (int i = 0; i < mCurrentVisibleFriendIds.Count; i++) 
			{
				SCFriendInfo curFriendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(mCurrentVisibleFriendIds[i]);
				if(curFriendInfo != null)
				{
					CImageManager.Instance().RemoveImageRefFromMap(mCurrentVisibleFriendIds[i]);
					curFriendInfo.mImageRef = null;
				}
			}
		}

		/// <summary>
		/// Loads the bonus panel schema into the element tagged 9033 and fills its texts; the panel
		/// starts hidden, and ShowAddFriendRequestDialog decides when it appears.
		/// </summary>
		public void SetupBonusPanelScene()
		{
			CRenderElement tParentElement 	= renderElement.ChildWithTag(9033);
			SCUserInterfaceScene intefaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCSchemaManager.Instance.LoadSceneSchemaForElement(tParentElement,intefaceScene.renderScene,"main_ui/bonus_panel_1");
			tParentElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			tParentElement.ClearGraphics();
			tParentElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			tParentElement.SetIsVisible(false);

			CTextImageElement tText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11036);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tText, "cc_bonus_pan_hdr");
			tText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_BONUS_PAN_HDR"));

			tText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11037);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tText, "cc_bonus_pan_dec");
			tText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_BONUS_PAN_DESC"));

			tText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11038);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tText, "cc_bonus_pan_fb");
			tText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_BONUS_PAN_FB"));

			tText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11039);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tText, "cc_bonus_pan_cash");
			tText.SetText(SCFestiveRewardConfigManager.Instance.GetFBLoginCashRewardCount().ToString());
		}

		/// <summary>
		/// Hides the current sparkle slot, flips mSparkleIndex (0 to 1, 1 to 0), clears the other
		/// slot and starts the sparkle animation there with this method as its end callback, so
		/// each finished sparkle starts the next one in the other slot. The animation is loaded
		/// against the CRenderScene on the dialog's parent, so the dialog must sit under an object
		/// carrying one.
		/// </summary>
		public void UpdateSparkleAnimation(object inObject)
		{
			CRenderElement nextElement = null;
			CRenderElement prevElement = null;
		
			prevElement = renderElement.ChildWithTag(9057 + mSparkleIndex);
			prevElement.SetIsVisible(false);
			mSparkleIndex = ((mSparkleIndex + 1) % 2);

			nextElement = renderElement.ChildWithTag(9057 + mSparkleIndex);
			nextElement.ClearGraphics();	

			CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(nextElement,renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),"ui/sparkle_anim",string.Empty,"assets/images/ui_graphics/level_up",false,1,UpdateSparkleAnimation);
			
			anim.AlwaysPlay = true;
		}

		/// <summary>
		/// Runs when the dialog finishes showing. The tab stored by SetupScene is applied 0.2
		/// seconds later through SelectCurrentTab. When the tutorial asks for sub-animation 1, the
		/// bottom panel slides in and the bonus panels are evaluated at once.
		/// </summary>
		public void DialogShowComplete(object inObject)
		{	
			renderElement.PerformSelectorAfterDelay(SelectCurrentTab,0.2f);
			bool shouldShowFBLogin = SCTutorialManager.Instance().GetTutorialHandler().ShouldShowSubAnimation (1);
			if (shouldShowFBLogin) 
			{
				ShowSubBgAnimation (false);
				ShowAddFriendRequestDialog ();
			}
		}

		/// <summary>
		/// Each Fill method empties the list its field refers to, then points the field at the list
		/// the manager returns; rows already built from the old data change only when their list
		/// element reloads or is redrawn.
		/// </summary>
		public void FillFriendGiftInfo()
		{
			mFriendRequestAndGiftInfo.Clear ();
			mFriendRequestAndGiftInfo = SCFriendInfoManager.Instance.GetFriendRequestAndGiftInfo();
		}

		public void FillFriendInfo()
		{
			mFriendInfo.Clear ();
			mFriendInfo = SCFriendInfoManager.Instance.GetFriendInfo(); 
		}

		public void FillHelpRequestInfo()
		{
			mFriendHelpReqInfo.Clear ();
			mFriendHelpReqInfo = SCFriendInfoManager.Instance.GetFriendHelpReqInfo ();
		}

		public void FillHelperInfo()
		{
			mHelperInfo.Clear ();
			mHelperInfo = SCFriendInfoManager.Instance.GetHelperInfo ();	
		}

		/// <summary>
		/// Delayed target of DialogShowComplete. It applies mSelectedTab and reloads the gift, help
		/// and helper lists, passing true as the third ReloadData argument only for the selected
		/// tab's list. When SelectCurrentTabForTutorial ran first, the whole step is skipped once,
		/// because that call already selected and reloaded; the flag is cleared either way.
		/// </summary>
		public void SelectCurrentTab(object inObject)
		{
			if(!mIsReloadedForTutorial)
			{
				SelectTab(mSelectedTab,true);

				CListElement tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 9032);

				CListElement tGiftListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
				if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
				{
					tGiftListElement.ReloadData(false,300.0f,true,0.2f);
				}
				else
				{
					tGiftListElement.ReloadData(false,300.0f,false,0.2f);
				}

				CListElement tFriendHelpReqListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60404);
				if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp)
				{
					tFriendHelpReqListElement.ReloadData(false,300.0f,true,0.2f);
				}
				else
				{
					tFriendHelpReqListElement.ReloadData(false,300.0f,false,0.2f);
				}
				
				CListElement tFriendHelperListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60405);
				if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper)
				{
					tFriendHelperListElement.ReloadData(false,300.0f,true,0.2f);
				}
				else
				{
					tFriendHelperListElement.ReloadData(false,300.0f,false,0.2f);
				}
			}
			mIsReloadedForTutorial = false;
		}

		/// <summary>
		/// Tutorial path for forcing a tab: sets the skip flag for the pending SelectCurrentTab,
		/// records and selects inTab, then reloads only that tab's list with the 500 and 0.3 timing
		/// values used by the other reloads.
		/// </summary>
		public void SelectCurrentTabForTutorial(int inTab)
		{
			mIsReloadedForTutorial = true;
			mSelectedTab = (SCChefCircleTabNames)inTab; 
			SelectTab((SCChefCircleTabNames)inTab, true);
			CListElement tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 9032);
			if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
			{
				tFriendListElement.ReloadData(false, 500.0f, false, 0.3f); 
			}

			CListElement tGiftListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
			{
				tGiftListElement.ReloadData(false, 500.0f, false, 0.3f); 
			}

			CListElement tFriendHelpReqListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60404);
			if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp)
			{
				tFriendHelpReqListElement.ReloadData(false, 500.0f, false, 0.3f); 
			}

			CListElement tFriendHelperListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60405);
			if(mSelectedTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper)
			{
				tFriendHelperListElement.ReloadData(false, 500.0f, false, 0.3f); 
			}
		}

		/// <summary>
		/// Starts a friend fetch and a gift fetch through SCFriendInfoManager; neither call returns
		/// data here.
		/// </summary>
		public void FetchFriendAndGifts()
		{
			SCFriendInfoManager.Instance.GetFriendInfoFromServer(false);
			
			GetGiftFromFriends ();
		}

		/// <summary>
		/// Shows the bonus panels only when the tutorial asks for sub-animation 1; the friend and
		/// gift fetch callbacks call this.
		/// </summary>
		public void CheckAndShowBonusPanelScene()
		{
			bool shouldShowFBLogin = SCTutorialManager.Instance().GetTutorialHandler().ShouldShowSubAnimation (1);
			if (shouldShowFBLogin) 
			{
				ShowAddFriendRequestDialog();
			}
		}

		/// <summary>
		/// Single dispatcher for button tags from the dialog and its rows. Tab buttons set
		/// mSelectedTab before SelectTab, so a later SelectCurrentTab agrees with the visible tab.
		/// Tag 10048 toggles the Facebook session, 10049 opens a random-chef visit behind a loading
		/// overlay, 10042 sends a gift unless today's limit is reached, and 10044 removes a friend
		/// or clears a gift depending on the current tab. Unknown tags fall to the empty default.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag) 
			{
			case 10033:
				CloseDialog();
				break;

			case 10034:
			{
				mSelectedTab = SCChefCircleTabNames.eChefCircleSceneTabTypeFriend;
				SelectTab(SCChefCircleTabNames.eChefCircleSceneTabTypeFriend);
				break;
			}

			case 10035:
			{
				mSelectedTab = SCChefCircleTabNames.eChefCircleSceneTabTypeGift;
				SelectTab(SCChefCircleTabNames.eChefCircleSceneTabTypeGift);
				break;
			}

			case 10483:
			{
				mSelectedTab = SCChefCircleTabNames.eChefCircleSceneTabTypeHelp;
				SelectTab(SCChefCircleTabNames.eChefCircleSceneTabTypeHelp);
				break;
			}

			case 10975:
			{
				mSelectedTab = SCChefCircleTabNames.eChefCircleSceneTabTypeHelper;
				SelectTab(SCChefCircleTabNames.eChefCircleSceneTabTypeHelper);
				break;
			}
			
			case 10048:
			{
				if(CFacebookHandler.SharedManager().IsSessionOpen())
				{
					RequestFacebookLogout();
				}
				else
				{
					SCFacebookFriend.Instance.LoginToFacebook();
				}
				break;
			}
				
			case 10047:
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInviteFriendsScene();
				break;
			}
				
			case 10049:
			{
				// The loading overlay is built and the top menu hidden before the random chef is
				// requested, and that request runs on a 0.01-second delay through
				// PerformSelectorAfterDelay.
				LoadIntroScene();
				SCUserInterfaceScene tUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				tUserInterfaceScene.ShowTopMenu(false);
				renderElement.PerformSelectorAfterDelay(GetRandomChef,0.01f);
				SCEventManager.Instance.SendVisitOtherRestaurentEvents(1);
				break;  
			}

			case 10042:
			{
				if(!IsMaxLimitToSendGiftReached())
				{
					SendGiftToFriend();
				}	 
				else
				{
					ShowMaxLimitToSendGiftReached();
				}
				break;
			}
			case 10976:
			{
				SendGiftToHelper();
				break;
			}

			case 10043:
			{
				VisitFriendScene();
				break;
			}

			case 10108:
			{
				CollectGiftFromFriend();
				break;
			}

			// Tag 10044 does nothing on the help and helper tabs.
			case 10044:
			{
				if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
				{
					RemoveChef();
				}
				else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
				{
					ClearGiftFromFriend();
				}
				break;
			}
			case 10207:
			{
				HideCollectOrClearGiftConfirmationDialog();
				break;
			}
			// Removes the info control's guide animation before opening the increase-gift panel.
			case 10990:
			{
				CRenderElement tExpAniChild = renderElement.ChildWithTag(10990);
				tExpAniChild.RemoveAllAnimations();
				ShowCollectOrClearGiftConfirmationDialog();
				break;
			}

			default:
			{
				break;
			}
			}
		}

		/// <summary>
		/// Switches the visible list and does nothing when the tab is already current, so repeated
		/// taps keep the scroll tracking. Otherwise it clears the visible-id tracking and window
		/// bounds, turns off the old tab's button while mCurrentTab still names it, hides all
		/// lists, then updates mCurrentTab, the remaining-gift header, and the new tab's button,
		/// image, list and badge. The main UI's social notification icon is refreshed last.
		/// </summary>
		public void SelectTab(SCChefCircleTabNames inSelectedTab, bool inShouldAnimate = false)
		{
			if(mCurrentTab != inSelectedTab)
			{
				mPreviousVisibleFriendIds.Clear ();
				mCurrentVisibleFriendIds.Clear ();
				mPrevLowerLimit = 0;
				mPrevUpperLimit = 0;
				CListElement tSelectedElement = null;
				RemovePreviousTab();
				HideListElements();

				// Assigned after RemovePreviousTab, which switches on the old value.
				mCurrentTab = inSelectedTab;

				CTextImageElement giftCountText 		= CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11035);

				int tCount = GetSendGiftMaxLimitCount();
				int tCurCount = SCUserDetailsManager.Instance.GetChefCircleGiftCount();
				int tMaxGifts = (tCount - tCurCount);
				tMaxGifts = (tMaxGifts < 0) ? 0 : tMaxGifts;

				CTextImageElement tHeaderImageText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11031);
				
				string tKeyName;
				if(tMaxGifts > 1)
				{
					tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT_S");
				}
				else if(tMaxGifts == 1)
				{
					tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT");
				}
				else
				{
					tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT_TOM");
				}
				tHeaderImageText.SetText(CUtilities.CStringWithFormat(tKeyName, tMaxGifts));

				uint tUserLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				int tFriendCount = SCFriendInfoManager.Instance.GetFacebookFriendCount();
				bool tShowIncGiftCount = SCGameVariablesConfigManager.Instance().CanIncSendGftCntWithFrdCnt(tFriendCount);
				// Shows the info control under the same conditions as SetupBaseScene; the help and
				// helper cases hide it again below.
				if(tUserLevel > SCDefaults.SC_LEVEL_TO_UNLOCK_SOCIAL && tShowIncGiftCount && SCGameStateManager.Instance.IsFacebookEnabled())
				{
					CRenderElement tExpAniChild = renderElement.ChildWithTag(10990);
					tExpAniChild.SetIsVisible(true);
				}

				switch (inSelectedTab) 
				{
				case SCChefCircleTabNames.eChefCircleSceneTabTypeFriend:
				{
					//Enable Friends Button
					COnOffControl tOnOffControlElment 		= CRenderElement_Ext.ChildWithTag<COnOffControl>(renderElement, 10034);
					tOnOffControlElment.SetState(true);

					CRenderElement listImgElement 	 		= renderElement.ChildWithTag(9034);

					if(listImgElement.GetGraphics().Count > 1)
					{
						listImgElement.SetCurrentGraphicsIndex(0);
					}

					
					//Enable Selected Lists
					CListElement tListElement 			= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 9032);
					tListElement.renderElement.SetIsVisible(true);
					// Called after the list is made visible, because ScrollEnded ignores hidden
					// lists; this requests pictures for the first window of rows.
					ScrollEnded(tListElement);
					
					giftCountText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FRIENDS"));
					break;
				}

				case SCChefCircleTabNames.eChefCircleSceneTabTypeGift:
				{
					COnOffControl tOnOffControlElment 		= CRenderElement_Ext.ChildWithTag<COnOffControl>(renderElement, 10035);
					tOnOffControlElment.SetState(true);

					//Change Tab Images
					CRenderElement rFullNeuron				= renderElement.ChildWithTag(9035);
					
					if(rFullNeuron.GetGraphics().Count > 1)
					{
						rFullNeuron.SetCurrentGraphicsIndex(0);
					}

					//Enable Selected Lists
					CListElement tListElement 			    = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
					tListElement.renderElement.SetIsVisible(true);
					ScrollEnded(tListElement);
					// Opening the gift tab clears the stored new-gift flag and hides its badge.
					SCUserDetailsManager.Instance.SetShouldShowNewGiftIcon(false);
					CRenderElement newGiftIcon = renderElement.ChildWithTag(9160);
					newGiftIcon.SetIsVisible(false);
					giftCountText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("GIFTS"));
					break;
				}
				case SCChefCircleTabNames.eChefCircleSceneTabTypeHelp:
				{
					//Enable Help Button
					COnOffControl tOnOffControlElment = CRenderElement_Ext.ChildWithTag<COnOffControl>(renderElement, 10483);
					tOnOffControlElment.SetState(true);

					CRenderElement rHelpMe = renderElement.ChildWithTag(9487);

					if(rHelpMe.GetGraphics().Count > 1)
					{
						rHelpMe.SetCurrentGraphicsIndex(0);
					}

					renderElement.ChildWithTag(10990).SetIsVisible(false);
					
					//Enable Selected Lists
					CListElement tListElement 			= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60404);
					tListElement.renderElement.SetIsVisible(true);
					ScrollEnded(tListElement);
					// This stored count is what SetupBaseScene compares against the received count
					// to decide whether the help badge shows.
					int tCountRegisteredHlpReq = SCFriendInfoManager.Instance.GetRequestReceivedCount();
					SCUserDetailsManager.Instance.SetRegisHelpRequestReceivedCount(tCountRegisteredHlpReq);
					SCUserDetailsManager.Instance.SetShouldShowNewHelpRequestIcon(false);
					CRenderElement newHelperIcon = renderElement.ChildWithTag(9488);
					newHelperIcon.SetIsVisible(false);
					giftCountText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_HELP_REQS"));


					// The header text depends on whether any help request exists; tMaxGifts is
					// still passed as the format argument.
					int tRef = mFriendHelpReqInfo.Count;

					if(tRef >= 1)
					{
						tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_HELP_REQ_FROM_FRND");
					}
					else
					{
						tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_HELP_REQ_EMPTY");
					}
					tHeaderImageText.SetText(CUtilities.CStringWithFormat(tKeyName, tMaxGifts));
					break;
				}
				case SCChefCircleTabNames.eChefCircleSceneTabTypeHelper:
				{
					//Enabling Helper Tab
					COnOffControl tOnOffControlElment = CRenderElement_Ext.ChildWithTag<COnOffControl>(renderElement, 10975);
					tOnOffControlElment.SetState(true);

					//Changing Helper button image
					CRenderElement rHelper = renderElement.ChildWithTag(9975);

					if(rHelper.GetGraphics().Count > 1)
					{
						rHelper.SetCurrentGraphicsIndex(0);
					}

					renderElement.ChildWithTag(10990).SetIsVisible(false);
					
					//Enable Selected Lists
					CListElement tListElement 			= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60405);
					tListElement.renderElement.SetIsVisible(true);
					ScrollEnded(tListElement);
					SCUserDetailsManager.Instance.SetHasAnyNewHelper(false);
					CRenderElement newHelperIcon = renderElement.ChildWithTag(9999);
					newHelperIcon.SetIsVisible(false);
					giftCountText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_HELPER"));


					// The helper header likewise switches between a description and an empty-list
					// text by count.
					int tRef = mHelperInfo.Count;

					if(tRef >= 1)
					{
						tHeaderImageText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_HELPER_DESC"));
					}
					else
					{
						tHeaderImageText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_HELPER_DESC_EMTY"));
					}
					break;
				}

				default:
					break;
				}

				SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateSocialNotifIcon(true);
			}

		}

		/// <summary>
		/// Turns off the button of mCurrentTab and sets its image back to graphic index 1, so it
		/// must run before mCurrentTab changes; None does nothing.
		/// </summary>
		public void RemovePreviousTab()
		{
			switch (mCurrentTab) 
			{
				case SCChefCircleTabNames.eChefCircleSceneTabTypeFriend:
					//Disable Friend Button
					COnOffControl tOnOffControlElment = CRenderElement_Ext.ChildWithTag<COnOffControl>(renderElement, 10034);
					tOnOffControlElment.SetState(false);

					//Change Tab Images
					CRenderElement rFriendImage = renderElement.ChildWithTag(9034);

					if(rFriendImage.GetGraphics().Count > 1)
					{
						rFriendImage.SetCurrentGraphicsIndex(1);
					}

					break;

				case SCChefCircleTabNames.eChefCircleSceneTabTypeGift:
				{
					
					//Disable Gift Button
					COnOffControl tGiftControl = CRenderElement_Ext.ChildWithTag<COnOffControl>(renderElement, 10035);
					tGiftControl.SetState(false);
					//Change Tab Images
					CRenderElement rGiftImage = renderElement.ChildWithTag(9035);

					if(rGiftImage.GetGraphics().Count > 1)
					{
						rGiftImage.SetCurrentGraphicsIndex(1);
					}
				
					break;
				}
				case SCChefCircleTabNames.eChefCircleSceneTabTypeHelp:
				{
					//Disable Help Button
					COnOffControl tOnOffControl = CRenderElement_Ext.ChildWithTag<COnOffControl>(renderElement, 10483);
					tOnOffControl.SetState(false);

					CRenderElement rHelperImage = renderElement.ChildWithTag(9487);

					if(rHelperImage.GetGraphics().Count > 1)
					{
						rHelperImage.SetCurrentGraphicsIndex(1);
					}

					break;
				}
				case SCChefCircleTabNames.eChefCircleSceneTabTypeHelper:
				{
					COnOffControl tOnOffControl = CRenderElement_Ext.ChildWithTag<COnOffControl>(renderElement, 10975);
					tOnOffControl.SetState(false);

					CRenderElement rHelperImage = renderElement.ChildWithTag(9975);

					if(rHelperImage.GetGraphics().Count > 1)
					{
						rHelperImage.SetCurrentGraphicsIndex(1);
					}

					break;
				}

				default:
					break;
			}
		}

		/// <summary>
		/// Hides all four lists so that SelectTab can show exactly the one for the new tab.
		/// </summary>
		public void HideListElements()
		{
			CListElement tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 9032);
			tListElement.renderElement.SetIsVisible(false);

			CListElement tGiftListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			tGiftListElement.renderElement.SetIsVisible(false);
			
			CListElement tHelpListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60404);
			tHelpListElement.renderElement.SetIsVisible(false);

			CListElement tJobListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60405);
			tJobListElement.renderElement.SetIsVisible(false);


		}

		/// <summary>
		/// Daily reset: when the stored gift day is not the same day as the current game time, the
		/// current time is stored and today's sent count set to 0. A same-day check keeps the
		/// count.
		/// </summary>
		public void CheckAndUpdateCurrentDate()
		{
			double tCurrentTime 	= SCUserDetailsManager.Instance.GetChefCircleGiftDay();
			double tActualTime 		= SCGameTimeManager.Instance().GetCurrentTime();

			if(!SCUtilities.IsSameDay(tCurrentTime, tActualTime))
			{
				SCUserDetailsManager.Instance.SetChefCircleGiftDay(tActualTime);
				SCUserDetailsManager.Instance.SetChefCircleGiftCount(0);
			}
		}

		/// <summary>
		/// True when today's sent count has reached the limit. The limit is the per-day config
		/// value, replaced by the friend-count limit when that is positive. On a new day it
		/// performs the same reset as CheckAndUpdateCurrentDate and returns false, so the first
		/// check of a day never blocks. Example: config 5, friend-count limit 8 and 8 sent today
		/// returns true; 7 sent returns false. Row builders call it per row, so the reset can
		/// happen while a list is drawn.
		/// </summary>
		private bool IsMaxLimitToSendGiftReached()
		{
			bool tResult			= false;
			int tCount 				= SCGameVariablesConfigManager.Instance().GetChefCircleGiftMaxCountPerDay();
			int tCurCount			= SCUserDetailsManager.Instance.GetChefCircleGiftCount();
			double tCurrentTime 	= SCUserDetailsManager.Instance.GetChefCircleGiftDay();
			double tActualTime 		= SCGameTimeManager.Instance().GetCurrentTime();
			int tFriendCount = SCFriendInfoManager.Instance.GetFacebookFriendCount();
			int tCurrentSendGftMax = SCGameVariablesConfigManager.Instance().GetChefCircleSendGiftLimitForFriendCount(tFriendCount);
			if(tCurrentSendGftMax > 0)
			{
				tCount = tCurrentSendGftMax;
			}
			if(!SCUtilities.IsSameDay(tCurrentTime, tActualTime))
			{
				SCUserDetailsManager.Instance.SetChefCircleGiftDay(tActualTime);
				SCUserDetailsManager.Instance.SetChefCircleGiftCount(0);
			}
			else if(tCount <= tCurCount )
			{
				tResult = true;
			}
			return tResult;
		}

		/// <summary>
		/// Same limit rule without the daily reset: config 5 with a friend-count limit of 0 gives
		/// 5, and with a limit of 8 gives 8.
		/// </summary>
		private int GetSendGiftMaxLimitCount()
		{
			int tCount 				= 0;
			tCount = SCGameVariablesConfigManager.Instance().GetChefCircleGiftMaxCountPerDay();
			int tFriendCount = SCFriendInfoManager.Instance.GetFacebookFriendCount();
			int tCurrentSendGftMax = SCGameVariablesConfigManager.Instance().GetChefCircleSendGiftLimitForFriendCount(tFriendCount);
			if(tCurrentSendGftMax > 0)
			{
				tCount = tCurrentSendGftMax;
			}
			return tCount;
		}

		public void ShowMaxLimitToSendGiftReached()
		{

		}

		public void EnableGiftSceneControl(bool inState)
		{
			
		}

		public void ShowGiftSceneControl(bool inState)
		{

		}
		
		/// <summary>
		/// Sends one gift to the friend in the selected row of the friend or gift list. It turns
		/// off that row's send control, picks the target id, and builds the payload. Non-bot
		/// targets get the request through SCFriendInfoManager; bot targets skip the server but
		/// still go through GiftSentToFriend, so the daily count and the sent list change either
		/// way. Three achievement progress posts follow each send.
		/// </summary>
		public void SendGiftToFriend()
		{

			Dictionary<string,object> mStatusDictionary = new Dictionary<string,object>();
			Dictionary<string,object> mUserIdDictionary = new Dictionary<string,object>();
			Dictionary<string,object> mFriendsDictionary = new Dictionary<string,object>();

			SCUserFaceBookInfo tFBInfo = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();
			
			CListElement tFriendListElement = null;
			
			// On the help or helper tab no list is chosen here; SendGiftOrVisitSender and tag
			// 10042 are the callers of this method.
			if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,9032);
			}
			else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			}
			
			CPoint tCurrentIndex = tFriendListElement.GetCurrentIndex();
			
			// A negative x skips the whole send.
			if(tCurrentIndex.x >= 0)
			{
				CRenderElement tCurrentElement = tFriendListElement.GetObjectAtIndex((int)tCurrentIndex.x,(int)tCurrentIndex.y);
				if(tCurrentElement != null)
				{
					CControlElement tSendGiftControl = CRenderElement_Ext.ChildWithTag<CControlElement>(tCurrentElement, 10042);
					
					if(tSendGiftControl != null)
					{
						tSendGiftControl.SetIsActive(false);
					}
				}
				
				// Flat row index from the selection coordinates; GetObjectAtIndex above takes the
				// coordinates separately.
				int tObjIndex = (int)tCurrentIndex.x + (int)tCurrentIndex.y;
				string friendId = string.Empty;
				int tPostType = 1;
				
				// Friend rows use the Facebook id for Facebook friends and the unique id
				// otherwise; gift rows use the Facebook id when it is set and the sender id
				// otherwise.
				if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
				{
					SCFriendInfo tFriendInfo = mFriendInfo[tObjIndex];
					
					if(tFriendInfo.mIsFBFriend)
					{
						friendId = tFriendInfo.mFriendFBID;
					}
					else
					{
						friendId = tFriendInfo.mFriendUniqueID;
					}
				}
				else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
				{
					SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo[tObjIndex];
					
					if(!string.IsNullOrEmpty(tFriendInfo.mFriendFBID))
					{
						friendId =  tFriendInfo.mFriendFBID;
					}
					else
					{
						friendId =  tFriendInfo.mFriendFromID;
					}
				}

				bool tIsFBFriend = SCFriendInfoManager.Instance.CheckIsFBFriendForId(friendId);

				// The sender id in user_id is the user's Facebook id only when the target is a
				// Facebook friend; otherwise it is an empty string.
				if(tIsFBFriend)
				{
					mUserIdDictionary.Add("id",tFBInfo.mFaceBookID);
				}
				else
				{
					mUserIdDictionary.Add("id",string.Empty);
				}
				
				mStatusDictionary.Add("user_id",mUserIdDictionary);
				
				// Payload shape: {user_id: {id}, friends: [{id, item_state 2, type, count 1}]}, a
				// single target per send.
				mFriendsDictionary.Add("id",friendId);
				mFriendsDictionary.Add("item_state",2);
				mFriendsDictionary.Add("type",tPostType);
				mFriendsDictionary.Add("count",1);
				
				List<Dictionary<string,object>> tFriendsValues = new List<Dictionary<string,object>>();
				tFriendsValues.Add(mFriendsDictionary);
				
				mStatusDictionary.Add("friends",tFriendsValues);

				if (!SCBotConfigManager.Instance ().CheckIsBotId (friendId)) 
				{
					SCEventManager.Instance.SendSocialGiftSentRecievedEvents (true, false, false);
					GiftSentToFriend ();
					SCFriendInfoManager.Instance.SendGiftToFriend (mStatusDictionary);
				}
				else
				{
					SCEventManager.Instance.SendSocialGiftSentRecievedEvents (true, false, true);
					GiftSentToFriend ();
				}
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCTheSocialButterfly_I, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCTheSocialButterfly_II, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCTheSocialButterfly_III, 1);
			}
		}

		/// <summary>
		/// Same payload and bot handling as SendGiftToFriend, for the selected helper. The post
		/// type becomes 2 when the helper tab is current, and GiftSentToHelper records the helper
		/// so its gift control turns off after RefreshHelperList.
		/// </summary>
		public void SendGiftToHelper()
		{
			Dictionary<string,object> mStatusDictionary = new Dictionary<string,object>();
			Dictionary<string,object> mUserIdDictionary = new Dictionary<string,object>();
			Dictionary<string,object> mFriendsDictionary = new Dictionary<string,object>();
			
			SCUserFaceBookInfo tFBInfo = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();
			
			CListElement tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,60405);
			
			CPoint tCurrentIndex = tFriendListElement.GetCurrentIndex();
			
			if(tCurrentIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentIndex.x + (int)tCurrentIndex.y;
				string friendId = string.Empty;
				int tPostType = 1;
				
				if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper)
				{
					tPostType = 2;
					SCFriendInfo tFriendInfo = mHelperInfo[tObjIndex];
					
					if(tFriendInfo.mIsFBFriend)
					{
						friendId = tFriendInfo.mFriendFBID;
					}
					else
					{
						friendId = tFriendInfo.mFriendUniqueID;
					}
				}
				
				bool tIsFBFriend = SCFriendInfoManager.Instance.CheckIsFBFriendForId(friendId);
				
				if(tIsFBFriend)
				{
					mUserIdDictionary.Add("id",tFBInfo.mFaceBookID);
				}
				else
				{
					mUserIdDictionary.Add("id",string.Empty);
				}
				
				mStatusDictionary.Add("user_id",mUserIdDictionary);
				
				mFriendsDictionary.Add("id",friendId);
				mFriendsDictionary.Add("item_state",2);
				mFriendsDictionary.Add("type",tPostType);
				mFriendsDictionary.Add("count",1);
				
				List<Dictionary<string,object>> tFriendsValues = new List<Dictionary<string,object>>();
				tFriendsValues.Add(mFriendsDictionary);
				
				mStatusDictionary.Add("friends",tFriendsValues);
				
				if(!SCBotConfigManager.Instance().CheckIsBotId(friendId))
				{
					SCEventManager.Instance.SendSocialGiftSentRecievedEvents (true, false, false);
					GiftSentToHelper ();
					SCFriendInfoManager.Instance.SendGiftToFriend(mStatusDictionary);
				}
				else
				{
					SCEventManager.Instance.SendSocialGiftSentRecievedEvents (true, false, true);
					GiftSentToHelper();
				}
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCTheSocialButterfly_I, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCTheSocialButterfly_II, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCTheSocialButterfly_III, 1);
			}
		}
		
		/// <summary>
		/// Opens the restaurant of the friend in the selected row of the current tab's list. The
		/// tutorial handler receives the row first and, when it handles the visit itself, nothing
		/// else happens. Otherwise the list is disabled, the visit source and the tab as its sub
		/// value are stored, and for gift rows the friend type is stored too, looked up through the
		/// manager.
		/// </summary>
		public void VisitFriendScene()
		{
			SCUserStateManager.Instance.SetIsFirstVisitToBot ();
			CListElement tFriendListElement = null;
			
			if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,9032);
			}
			else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			}
			else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp)
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60404);
			}
			else
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60405);
			}
			
			CPoint tCurrentIndex = tFriendListElement.GetCurrentIndex();
			// Flat row index; the same value goes to the tutorial handler and indexes the tab's
			// data list.
			int pos = (int)tCurrentIndex.x + (int)tCurrentIndex.y; 

			bool isVisitDone = SCTutorialManager.Instance ().GetTutorialHandler ().VisitingFriendAtIndexCallback ((uint)pos);
			if(!isVisitDone)
			{
				string friendId = string.Empty;
				
				if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
				{
					SCFriendInfo tFriendInfo = mFriendInfo [pos];
					friendId = tFriendInfo.mFriendUniqueID;
				}
				else if (mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift) 
				{
					SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo [pos];
					friendId = tFriendInfo.mFriendUniqueID;
				} 
				else if (mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp) 
				{
					SCFriendInfo tFriendInfo = mFriendHelpReqInfo [pos];
					friendId = tFriendInfo.mFriendUniqueID;
				} 
				else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper)
				{
					SCFriendInfo tFriendInfo = mHelperInfo [pos];
					friendId = tFriendInfo.mFriendUniqueID;

					// Visits from the helper tab also send the help-tab event with value 2;
					// GiftSentToHelper sends value 1.
					SCEventManager.Instance.SendRecentHelpTabEvent (2);
				}

				SCUserStateManager.Instance.SetVisitSource(SCFriendVisitSource.eSCFriendVisitSourceChefCircle); 
				SCUserStateManager.Instance.SetVisitSourceSubValue((int)mCurrentTab); 

				SCUserInterfaceScene tUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				tFriendListElement.SetListEnable(false);
				tUIScene.ShowFriendRestaurantWithID(friendId);

				if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift) 
				{
					SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo[pos];
					if(tFriendInfo.mFriendUniqueID != null)
					{
						SCFriendInfo tFriend = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(tFriendInfo.GetUniqueID());
						if(tFriend != null && tFriend.mFriendUniqueID != null)
						{
							SCUserStateManager.Instance.SetFriendType(tFriend.GetFriendType());  
						}
					}
				}
				
				SCEventManager.Instance.SendVisitOtherRestaurentEvents(2);
			}
		}

		/// <summary>
		/// Notifies the server about the selected gift row. Only a non-bot sender is included, with
		/// its sender id, current post state and post type. Bot senders and no selection send no
		/// request and call NotifyAcceptCompleted instead. The user_id entry carries the user's
		/// Facebook id.
		/// </summary>
		public void SendRequestToCollectOrClearGift()
		{
			bool tShouldSendRequest = false;
			Dictionary<string,object> mStatusDictionary = new Dictionary<string,object>();
			Dictionary<string,object> mUserIdDictionary = new Dictionary<string,object>();
			SCUserFaceBookInfo tFBInfo = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();
			mUserIdDictionary.Add("id",tFBInfo.mFaceBookID);
			mStatusDictionary.Add("user_id",mUserIdDictionary);
			
			CListElement tFriendListElement = null;
			
			if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,9032);
			}
			else
			{
				// Any tab other than Friend reads the selection from the gift list.
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			}
			
			CPoint tCurrentIndex = tFriendListElement.GetCurrentIndex();
			List<Dictionary<string,object>> tFriendsValues = new List<Dictionary<string,object>>();

			if(tCurrentIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentIndex.x + (int)tCurrentIndex.y;
				
				SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo[tObjIndex];	

				if (!SCBotConfigManager.Instance ().CheckIsBotId (tFriendInfo.mFriendFromID)) 
				{
					tShouldSendRequest = true;
					mUserIdDictionary = new Dictionary<string,object>();
					mUserIdDictionary.Add("id",tFriendInfo.mFriendFromID);
					mUserIdDictionary.Add("item_state",tFriendInfo.mPostState);
					mUserIdDictionary.Add("type",tFriendInfo.mPostType);
					tFriendsValues.Add(mUserIdDictionary);
				}
			}
			
			mStatusDictionary.Add("friends",tFriendsValues);

			if(tShouldSendRequest)
			{
				SCFriendInfoManager.Instance.NotifyToFriends(mStatusDictionary);
			}
			else
			{
				NotifyAcceptCompleted ();
			}
		}

		/// <summary>
		/// Collects the selected gift unless its reward would overflow storage. Random gift type 4
		/// is checked against recipe capacity and type 5 against refrigerator ingredient capacity;
		/// other types are not capacity-checked. Example: 18 recipes stored, a gift of 5 and a
		/// maximum of 20 gives 23 &gt; 20, so the storage-full dialog opens and only the tap sound
		/// plays. Allowed collects notify the server first, then credit the reward and update the
		/// list.
		/// </summary>
		public void CollectGiftFromFriend()
		{
			CListElement tGiftListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,60402);
			CPoint tCurrentIndex = tGiftListElement.GetCurrentIndex();

			if(tCurrentIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentIndex.x + (int)tCurrentIndex.y;
				SCFriendRequestAndGiftInfo friendInfo = mFriendRequestAndGiftInfo[tObjIndex];

				SCRandomGiftInfo randomGiftInfo = SCUserDetailsManager.Instance.GetSocialRandomGiftInfo(friendInfo.mUserGiftID);
				bool shouldAllowToCollect = true;

				if(randomGiftInfo != null)
				{
					if(randomGiftInfo.GetGiftType() == 4)
					{
						if((SCGameStateManager.Instance.GetAvailableRecipeCount() + randomGiftInfo.GetAmount()) > SCGameStateManager.Instance.GetMaxAvailableRecipeCount())
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog(1,true);
							shouldAllowToCollect = false;
						}
					}
					else if(randomGiftInfo.GetGiftType() == 5)
					{
						if((SCGameStateManager.Instance.GetAvailableRefrigeratorIngredientsCount() + randomGiftInfo.GetAmount()) > SCGameStateManager.Instance.GetMaxRefrigeratorIngredientsCount())
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog(2,true);
							shouldAllowToCollect = false;
						}
					}
				}

				if(shouldAllowToCollect)
				{
					SCAudioManager.SC_PLAY_SFX("harp_flourish_01");
					SendRequestToCollectOrClearGift();
					CollectOrClearGifts();
				}
				else
				{
					SCAudioManager.SC_PLAY_SFX("tap");
				}
			}
		}
		
		/// <summary>
		/// Removes the selected friend from the manager's random-friend list at once, disables list
		/// input and starts a fade on the row; the row leaves the list only in
		/// RemoveChefFadeAnimationEnd when the fade ends.
		/// </summary>
		public void RemoveChef()
		{ 
			CListElement tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 9032);
			CPoint tCurrentIndex = tFriendListElement.GetCurrentIndex();

			if(tCurrentIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentIndex.x + (int)tCurrentIndex.y;
				SCFriendInfoManager.Instance.RemoveRandomFriendAtIndex(tObjIndex);
				//Disable the friend list element scrolling if it is scrollable
				tFriendListElement.controlElement.SetIsActive(false);

				//Add the removing animation
				CRenderElement rObject = tFriendListElement.GetObjectAtIndex((int)tCurrentIndex.x,(int)tCurrentIndex.y);
				
				CFadeAnimation tAnimation = new CFadeAnimation();
				tAnimation.Init(0.5f,0.1f);
				tAnimation.SetHandlerTarget(this);
				tAnimation.SetAnimationDidEndSelector(RemoveChefFadeAnimationEnd);
				rObject.AddAnimation(tAnimation);
				tAnimation.AlwaysPlay = true;
			}
		}

		/// <summary>
		/// End callback of the fade started by RemoveChef. It removes the selected row, re-enables
		/// list input, sets scrolling from mFriendInfo's count before the refill against a column
		/// limit of 4, or 5 when IsDeviceIPad is true, then refills the friend data and redraws the
		/// rows in place. Example: 5 entries on a phone leave scrolling on.
		/// </summary>
		public void RemoveChefFadeAnimationEnd(object inAnimation)
		{
			CListElement tFriendListElement 							= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 9032);
			CPoint tCurrentIndex 										= tFriendListElement.GetCurrentIndex();
			tFriendListElement.RemoveObjectAtIndex((int)tCurrentIndex.x,(int)tCurrentIndex.y,true,500.0f);
			tFriendListElement.controlElement.SetIsActive(true);
			
			int columnLimit 						= 4;
			if(SCUtilities.IsDeviceIPad())
			{
				columnLimit 						= 5;
			}

			if(mFriendInfo.Count >= columnLimit)
			{
				tFriendListElement.SetCanScroll(true);
			}
			else
			{
				tFriendListElement.SetCanScroll(false);
			}

			FillFriendInfo();
			RefreshFriendList ();
		}

		/// <summary>
		/// Called for tag 10044 on the gift tab and by CheckCanClearGift for rows not in state 2;
		/// it runs the shared notify-and-update path for the selected gift row.
		/// </summary>
		public void ClearGiftFromFriend()
		{
			CListElement tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,60402);
			CPoint tCurrentIndex = tListElement.GetCurrentIndex();
			if(tCurrentIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentIndex.x + (int)tCurrentIndex.y;
				SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo[tObjIndex];
				// tFriendInfo is a copy of the struct, so this state 4 stays local; the common
				// collect-or-clear path below sends the one server notice.
				if(tFriendInfo.mPostState == 2)
				{
					tFriendInfo.mPostState = 4;
				}
			}
			
			SendRequestToCollectOrClearGift();
			CollectOrClearGifts();
		}

		public void GetGiftFromFriends()
		{ 
			SCFriendInfoManager.Instance.GetRequestOrGiftFromFriend();
		}

		/// <summary>
		/// Rows in state 2 open the confirmation panel; a row in any other state is cleared at
		/// once.
		/// </summary>
		public void CheckCanClearGift()
		{
			CListElement tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,60402);
			CPoint tCurrentElementIndex = tListElement.GetCurrentIndex();
			if(tCurrentElementIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentElementIndex.x + (int)tCurrentElementIndex.y;
				SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo[tObjIndex];
				if(tFriendInfo.mPostState == 2)
				{
					ShowCollectOrClearGiftConfirmationDialog();
				}
				else
				{
					ClearGiftFromFriend();
				}
			}
		}

		/// <summary>
		/// Shows the overlay tagged 60401 made in SetupBaseScene, the elements tagged 9206 and
		/// 10207, and the increase-gift texts, then disables input on the current list. Logged-in
		/// users see how many more friends are needed: a next threshold of 10 with 7 friends shows
		/// 3. Other users see the threshold itself, with the next send limit in both texts.
		/// </summary>
		public void ShowCollectOrClearGiftConfirmationDialog()
		{
			CRenderElement tTransBlackLayer = renderElement.ChildWithTag(60401);
			tTransBlackLayer.SetIsVisible(true);

			CRenderElement tCloseBg = renderElement.ChildWithTag(9206);
			tCloseBg.SetIsVisible(true);

			CRenderElement tCloseBtn = renderElement.ChildWithTag(10207);
			tCloseBtn.SetIsVisible(true);

			CTextImageElement tIncGiftHeader = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11206);
			tIncGiftHeader.renderElement.SetIsVisible(true);

			CTextImageElement tIncGiftOkButton = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11207);
			tIncGiftOkButton.renderElement.SetIsVisible(true);

			int tFriendCount = SCFriendInfoManager.Instance.GetFacebookFriendCount();
			int tNxtIncGiftFrdCnt = SCGameVariablesConfigManager.Instance().GetChefCircleNextSendGiftFrdCntForFriendCount(tFriendCount);
			int tNxtIncGiftLimit = SCGameVariablesConfigManager.Instance().GetChefCircleNextSendGiftLimitForFriendCount(tFriendCount);
			CTextImageElement tIncGiftCntText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11206);

			string tKeyString = string.Empty;
			if(SCUserDetailsManager.Instance.GetIsLoggedInToFB())
			{
				tKeyString = CLocalizationManager.Instance().GetLocalizedStringForKey("GIFT_INC_FB_DESC");
				tIncGiftCntText.SetText(CUtilities.CStringWithFormat(tKeyString, tNxtIncGiftFrdCnt - tFriendCount, tNxtIncGiftLimit));
			}
			else
			{
				tKeyString = CLocalizationManager.Instance().GetLocalizedStringForKey("GIFT_INC_DESC");
				tIncGiftCntText.SetText(CUtilities.CStringWithFormat(tKeyString, tNxtIncGiftFrdCnt, tNxtIncGiftLimit));
			}

			HideOrShowListElements(false);
		}


		/// <summary>
		/// Undoes ShowCollectOrClearGiftConfirmationDialog element by element and re-enables input
		/// on the current list; the button tagged 10207 reaches it.
		/// </summary>
		public void HideCollectOrClearGiftConfirmationDialog()
		{
			CRenderElement tTransBlackLayer = renderElement.ChildWithTag(60401);
			tTransBlackLayer.SetIsVisible(false);

			CRenderElement tCloseBg = renderElement.ChildWithTag(9206);
			tCloseBg.SetIsVisible(false);
			
			CRenderElement tCloseBtn = renderElement.ChildWithTag(10207);
			tCloseBtn.SetIsVisible(false);

			CTextImageElement tIncGiftHeader = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11206);
			tIncGiftHeader.renderElement.SetIsVisible(false);

			CTextImageElement tIncGiftOkButton = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11207);
			tIncGiftOkButton.renderElement.SetIsVisible(false);

			HideOrShowListElements(true);
		}

		/// <summary>
		/// Applies the selected gift row locally and returns true only when a reward is credited.
		/// State 2 updates the manager's gift info, sends the goodie events for a bot or friend
		/// sender, and passes the row's x index to the tutorial. State 4 updates the manager,
		/// removes a bot's gift record and fades the row, which ListElementFadeAnimationEnd removes
		/// when the fade ends. Other states or no selection return false without changes.
		/// </summary>
		private bool UpdateCollectOrClearGift()
		{
			
			bool tResult = false;
			CListElement tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			CPoint tCurrentElementIndex = tListElement.GetCurrentIndex();
			
			if(tCurrentElementIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentElementIndex.x + (int)tCurrentElementIndex.y;

				SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo[tObjIndex];
				SCRandomGiftInfo randomGiftInfo = SCUserDetailsManager.Instance.GetSocialRandomGiftInfo(tFriendInfo.mUserGiftID);
				bool tIsBot = (SCBotConfigManager.Instance().CheckIsBotId(tFriendInfo.mFriendFromID));
				CRenderElement curElement = tListElement.GetObjectAtIndex((int)tCurrentElementIndex.x,(int)tCurrentElementIndex.y);
				if(tFriendInfo.mPostState == 2)
				{
					SCFriendInfoManager.Instance.UpdateGiftInfoForInfoAndIndex(tObjIndex, tFriendInfo.mPostState);
					tResult = true;
					
					if(tIsBot)
					{
						SCBotInfoManager.Instance.GiftSentByBotAccepted(tFriendInfo.mFriendFromID);
						SCEventManager.Instance.SendEvent(SCEventNames.SOCIAL_GIFTRECEIVED_BOT_GOODIE,string.Empty);
						SCEventManager.Instance.SendApsalarEvent(SCEventNames.SOCIAL_GIFTRECEIVED_BOT_GOODIE_APSALAR,string.Empty);
					}
					else
					{
						SCEventManager.Instance.SendEvent(SCEventNames.SOCIAL_GIFTRECEIVED_FRIEND_GOODIE,string.Empty);
						SCEventManager.Instance.SendApsalarEvent(SCEventNames.SOCIAL_GIFTRECEIVED_FRIEND_GOODIE_APSALAR,string.Empty);
					}

					SCTutorialManager.Instance ().GetTutorialHandler ().VisitingFriendAtIndexCallback ((uint)tCurrentElementIndex.x);
				}
				else if(tFriendInfo.mPostState == 4)
				{
					SCFriendInfoManager.Instance.UpdateGiftInfoForInfoAndIndex(tObjIndex, tFriendInfo.mPostState);
					
					tResult = false;
					
					if(tIsBot)
					{
						SCBotInfoManager.Instance.RemoveGiftSentByBot(tFriendInfo.mFriendFromID);
					}
					
					tListElement.controlElement.SetIsActive(false);
					CRenderElement rObject = tListElement.GetObjectAtIndex((int)tCurrentElementIndex.x,(int)tCurrentElementIndex.y);
					
					CFadeAnimation tAnimation = new CFadeAnimation();
					tAnimation.Init(0.5f,0.1f);
					tAnimation.SetHandlerTarget(this);
					tAnimation.SetAnimationDidEndSelector(ListElementFadeAnimationEnd);
					rObject.AddAnimation(tAnimation);
					tAnimation.AlwaysPlay = true;
				
				}
				
				if(tResult)
				{
					// The reward defaults to type 1 with the configured amount and is replaced by
					// the random gift's type and amount when one is stored under the row's gift
					// id. An amount of 0 or less credits nothing and sends no gift event.
					int mGiftType 					= 1;
					int mGiftAmount 					= SCGameVariablesConfigManager.Instance().GetChefCircleGiftAmount();

					if(randomGiftInfo != null)
					{
						mGiftType 					= randomGiftInfo.GetGiftType();
						mGiftAmount 				= randomGiftInfo.GetAmount();
					}
					
					if(mGiftAmount > 0)
					{
						switch(mGiftType)
						{
						// Types 1, 2 and 6 animate an icon from the touch rect of the row's child
						// tagged 10043 when it exists, otherwise from a rect centred on the
						// screen; the end rect keeps that origin with the icon's size. Example: a
						// 640 by 960 screen and a 40 by 40 icon give a fallback start at 300, 460.
						// Type 1 adds cash, type 2 coins and type 6 chef hats.
						case 1:
						{
							CSize tScreenSize				= SCUserInterfaceManager.Instance().GetUIScreenSize();
							CSize tCashCoinSize				= curElement.ChildWithTag(9485).GetFrame().size;
							
							CRenderElement tGiftCurIndExpAnchElement =  tListElement.GetObjectAtIndex((int)tCurrentElementIndex.x,(int)tCurrentElementIndex.y);
							CRenderElement tGiftCurIndSendaAnchElement = tGiftCurIndExpAnchElement.ChildWithTag(10043);
							CRenderElement.UpdateElement (tGiftCurIndSendaAnchElement);
							CRect tStartRect				= CGeometry.CRectMake(tScreenSize.width/2 - tCashCoinSize.width/2, tScreenSize.height/2 - tCashCoinSize.height/2, tCashCoinSize.width, tCashCoinSize.height);
							if(tGiftCurIndSendaAnchElement != null)
							{
								tStartRect				= SCUserInterfaceManager.Instance().GetUIRect(tGiftCurIndSendaAnchElement.GetTouchRect());
							}
							CRect tEndRect					= CGeometry.CRectMake(tStartRect.origin.x, tStartRect.origin.y, tCashCoinSize.width, tCashCoinSize.height);

							SCUserDetailsManager.Instance.AddToCashCount(mGiftAmount,false);
							SCUserInterfaceScene tUserInterfaceScene			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
							tUserInterfaceScene.ShowCashCollectingAnimation(tEndRect,mGiftAmount);	

							SCEventManager.Instance.SendCashSourcesByLevel(1,mGiftAmount);
							break;
						}
						case 2:
						{
							CSize tScreenSize				= SCUserInterfaceManager.Instance().GetUIScreenSize();
							CSize tCashCoinSize				= curElement.ChildWithTag(9504).GetFrame().size;
							
							CRenderElement tGiftCurIndExpAnchElement =  tListElement.GetObjectAtIndex((int)tCurrentElementIndex.x,(int)tCurrentElementIndex.y);
							CRenderElement tGiftCurIndSendaAnchElement = tGiftCurIndExpAnchElement.ChildWithTag(10043);
							CRenderElement.UpdateElement (tGiftCurIndSendaAnchElement);
							CRect tStartRect				= CGeometry.CRectMake(tScreenSize.width/2 - tCashCoinSize.width/2, tScreenSize.height/2 - tCashCoinSize.height/2, tCashCoinSize.width, tCashCoinSize.height);
							if(tGiftCurIndSendaAnchElement!=null)
							{
								tStartRect				= SCUserInterfaceManager.Instance().GetUIRect(tGiftCurIndSendaAnchElement.GetTouchRect());
							}
							CRect tEndRect					= CGeometry.CRectMake(tStartRect.origin.x, tStartRect.origin.y, tCashCoinSize.width, tCashCoinSize.height);
							
							SCAudioManager.SC_PLAY_SFX("sfx_coins_gain");

							SCUserDetailsManager.Instance.AddToCoinsCount(mGiftAmount,false);
							SCEventManager.Instance.SendCoinSourcesByLevelEvent(5,mGiftAmount);

							SCUserInterfaceScene tUserInterfaceScene			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
							tUserInterfaceScene.ShowCoinsCollectingAnimation(tEndRect,mGiftAmount);	
							break;
						}
						// Type 3 adds purchased goodies and plays the goodies animation, which
						// takes no start rect.
						case 3:
						{
							CRenderElement tGiftCurIndExpAnchElement =  tListElement.GetObjectAtIndex((int)tCurrentElementIndex.x,(int)tCurrentElementIndex.y);
							CRenderElement tGiftCurIndSendaAnchElement = tGiftCurIndExpAnchElement.ChildWithTag(10043);
							CRenderElement.UpdateElement (tGiftCurIndSendaAnchElement);
							SCUserDetailsManager.Instance.AddToPurchasedGoodies(mGiftAmount,false);
							SCUserInterfaceScene tUserInterfaceScene			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
							tUserInterfaceScene.ShowGoodiesCollectionAnimation(mGiftAmount);	
							break;
						}
						// Type 4 adds the cooked recipe with the gift's item id, shown at the
						// current touch point; an item id with no entity credits nothing.
						case 4:
						{
							SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)randomGiftInfo.GetItemID());
							if(recipeEntity != null)
							{
								CPoint canvasPeels					= SCUserInterfaceManager.Instance().GetUIPoint(CEventManager.Instance().GetTouchPoint());
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(recipeEntity,canvasPeels,mGiftAmount);
								SCGameStateManager.Instance.AddCookedRecipe(recipeEntity.GetEntityID(), mGiftAmount);
							}
							break;
						}
						// Type 5 adds the ingredient to storage, with the collection UI starting
						// at the zero point; an unknown entity credits nothing.
						case 5:
						{
							SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity((uint)randomGiftInfo.GetItemID());
							if(ingredientEntity != null)
							{
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(ingredientEntity,CGeometry.CPointZero,mGiftAmount);
								SCGameStateManager.Instance.AddAvailableIngredient(ingredientEntity.GetEntityID(), mGiftAmount);
							}
							break;
						}
						case 6:
						{
							CSize tScreenSize				= SCUserInterfaceManager.Instance().GetUIScreenSize();
							CSize tStarSize				= curElement.ChildWithTag(11180).GetFrame().size;
							
							CRenderElement tGiftCurIndExpAnchElement =  tListElement.GetObjectAtIndex((int)tCurrentElementIndex.x,(int)tCurrentElementIndex.y);
							CRenderElement tGiftCurIndSendaAnchElement = tGiftCurIndExpAnchElement.ChildWithTag(10043);
							CRect tStartRect				= CGeometry.CRectMake(tScreenSize.width/2 - tStarSize.width/2, tScreenSize.height/2 - tStarSize.height/2, tStarSize.width, tStarSize.height);
							if(tGiftCurIndSendaAnchElement != null)
							{
								tStartRect				= SCUserInterfaceManager.Instance().GetUIRect(tGiftCurIndSendaAnchElement.GetTouchRect());
							}
							CRect tEndRect					= CGeometry.CRectMake(tStartRect.origin.x, tStartRect.origin.y, tStarSize.width, tStarSize.height);
							
							SCUserDetailsManager.Instance.AddChefHats(1,mGiftAmount);

							SCUserInterfaceScene tUserInterfaceScene			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
							tUserInterfaceScene.ShowChefHatsCollectionAnimation(tEndRect,1,mGiftAmount);	
							break;
						}
						default:
						{
								break;
						}
						}

						// The item id is 0 without random gift info. Post type 2 reports 33 as the
						// gift type in the event; other post types report the actual gift type.
						int tItemId = (randomGiftInfo != null)?randomGiftInfo.GetItemID():0;
						if(tFriendInfo.mPostType == 2)
						{
							SCEventManager.Instance.SendGiftsRandomFriend((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(),33,tItemId,mGiftAmount);
						}
						else
						{
							SCEventManager.Instance.SendGiftsRandomFriend((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(),mGiftType,tItemId,mGiftAmount);
						}
					}
				}


			}

			return tResult;
		}

		/// <summary>
		/// Calls RemoveAllSelectors on all four lists, then reloads them. The friend list's data is
		/// refilled and reloaded only when shouldReloadFriend is true; the gift, help and helper
		/// lists reload with the data they already hold. It ends by recomputing the remaining-gift
		/// header.
		/// </summary>
		public void UpdateFriendInfo(bool shouldReloadFriend)
		{
			CListElement tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,9032);
			tFriendListElement.renderElement.RemoveAllSelectors();

			CListElement tGiftListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			tGiftListElement.renderElement.RemoveAllSelectors();

			CListElement tFriendHelpReqListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60404);
			tFriendHelpReqListElement.renderElement.RemoveAllSelectors();

			CListElement tFriendHelperListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60405);
			tFriendHelperListElement.renderElement.RemoveAllSelectors();
			
			int tCurrentVisibleLowerIndex = tFriendListElement.GetCurrentVisibilityLowerIndex; 
			int tCurrentVisibleUpperIndex = tFriendListElement.GetCurrentVisibilityUpperIndex;  
			
			if(tFriendListElement != null && shouldReloadFriend)
			{
				FillFriendInfo();
				tFriendListElement.ReloadData(false, 500.0f, false, 0.3f);
			}
			
			if(tGiftListElement != null)
			{
				tGiftListElement.ReloadData(false, 500.0f, false, 0.3f);
			}
			if(tFriendHelpReqListElement != null)
			{
				tFriendHelpReqListElement.ReloadData(false, 500.0f, false, 0.3f);
			}
			if(tFriendHelperListElement != null)
			{
				tFriendHelperListElement.ReloadData(false, 500.0f, false, 0.3f);
			}

			int tCount 				= GetSendGiftMaxLimitCount();
			int tCurCount			= SCUserDetailsManager.Instance.GetChefCircleGiftCount();
			int tMaxGifts = tCount - tCurCount;
			tMaxGifts = (tMaxGifts < 0) ? 0 : tMaxGifts;

			CTextImageElement tHeaderImageText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11031);

			string tKeyName;
			if(tMaxGifts > 1)
			{
				tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT_S");
			}
			else if(tMaxGifts == 1)
			{
				tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT");
			}
			else
			{
				tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT_TOM");
			}
			tHeaderImageText.SetText(CUtilities.CStringWithFormat(tKeyName, tMaxGifts));
		}

		/// <summary>
		/// Decides whether the bonus panel tagged 9033 and the bonus strip tagged 9048 show. Logged
		/// in, or Facebook disabled, hides both. Otherwise the strip shows, and the panel shows
		/// only while there is at most one friend entry and at most one gift entry. Example: 1
		/// friend and 0 gifts shows the panel; 2 friends hide it.
		/// </summary>
		public void ShowAddFriendRequestDialog()
		{
			CRenderElement tParentElement 	= renderElement.ChildWithTag(9033);
			CRenderElement tSubParentElement = renderElement.ChildWithTag(9037);
			CRenderElement tInfoBonusRenderElement = tSubParentElement.ChildWithTag(9048);

			if(tInfoBonusRenderElement != null)
			{
				if(SCUserDetailsManager.Instance.GetIsLoggedInToFB() || !SCGameStateManager.Instance.IsFacebookEnabled())
				{
					tParentElement.SetIsVisible(false);
					tInfoBonusRenderElement.SetIsVisible(false);				
				}
				else
				{
					if(mFriendInfo.Count > 1 || mFriendRequestAndGiftInfo.Count > 1)
					{
						tParentElement.SetIsVisible(false);
					}
					else
					{
						tParentElement.SetIsVisible(true);
					}
					tInfoBonusRenderElement.SetIsVisible(true);
				}
			}
		}

		/// <summary>
		/// Thin lookups by id that forward to SCFriendInfoManager.
		/// </summary>
		private string GetProfileNameForId(string inId)
		{
			return SCFriendInfoManager.Instance.GetProfileNameForId(inId);
		}

		private int GetProfileStarForId(string inId)
		{
			return SCFriendInfoManager.Instance.GetProfileStarForId(inId);
		}

		private int GetProfileLevelForId(string inId)
		{
			return SCFriendInfoManager.Instance.GetProfileLevelForId(inId);
		}

		private string GetProfileURLPathForId(string inId)
		{
			return SCFriendInfoManager.Instance.GetProfileURLPathForId(inId);
		}
		
		private Texture2D GetProfileImageRef(string inId)
		{
			return SCFriendInfoManager.Instance.GetProfileImageRef(inId);
		}

		/// <summary>
		/// Maps a star count to a localized rank title: 1 to 5 each have a key, and 0, negative or
		/// larger values fall back to CHEF.
		/// </summary>
		private string GetChefDesignation(int inStarValue)
		{
			string tKeyValue = string.Empty;
			switch (inStarValue) 
			{
				case 1:
					tKeyValue = CLocalizationManager.Instance().GetLocalizedStringForKey("STATION_CHEF");
				break;

				case 2:
					tKeyValue = CLocalizationManager.Instance().GetLocalizedStringForKey("SOUS_CHEF");
				break;

				case 3:
					tKeyValue = CLocalizationManager.Instance().GetLocalizedStringForKey("HEAD_CHEF");
				break;
				
				case 4:
					tKeyValue = CLocalizationManager.Instance().GetLocalizedStringForKey("EXECUTIVE_CHEF");
				break;

				case 5:
					tKeyValue = CLocalizationManager.Instance().GetLocalizedStringForKey("STAR_CHEF");
				break;

				default:
					tKeyValue = CLocalizationManager.Instance().GetLocalizedStringForKey("CHEF");
				break;
			}
			return tKeyValue;
		}

		/// <summary>
		/// Builds one gift-list row. The item starts invisible and clear and is returned that way,
		/// with no schema content, when tObjIndex is greater than the count, or for a state-1 row
		/// before tutorial step 93 is completed. Otherwise it loads the friend_list schema, hides
		/// every marker and optional control, then shows those that the row's post state and type
		/// select.
		/// </summary>
		private CRenderElement GetGiftItemAtIndex(int inX,int inY)
		{
			int tObjIndex = inX + inY;
			
			CRenderElement pItem = new GameObject().AddComponent<CRenderElement>();
			pItem.SetIsVisible(false);
			pItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			SCUserInterfaceScene mUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			if(tObjIndex <= mFriendRequestAndGiftInfo.Count)
			{
				//Setting up the friend item in the list element
				bool allowFriend = true;
				if(mFriendRequestAndGiftInfo[tObjIndex].mPostState == 1 && !SCTutorialManager.Instance().IsTutorialStepCompleted(93))
				{
					allowFriend = false;
				}

				if(allowFriend)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(pItem,mUIScene.renderScene,"main_ui/friend_list");
					pItem.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
					pItem.SetIsVisible(true);
					pItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
					pItem.ClearGraphics();
					
					CRenderElement tLeftLaurel				= pItem.ChildWithTag(9044);
					CRenderElement tRightLaurel				= pItem.ChildWithTag(9482);
					
					CRenderElement tFBBg 					= pItem.ChildWithTag(9480);
					
					CRenderElement tGCBg	 				= pItem.ChildWithTag(9481);
					string gcBgStr							= "assets/images/ui_graphics/social_scene/";
					gcBgStr									+= SCDefaults.kSCGCFriendsIconImage;
					tGCBg.SetGraphics(SCUtilities.GetStringArray(new string[] { gcBgStr, null }));
					
					CRenderElement tNormalBg 				= pItem.ChildWithTag(9490);
					CRenderElement pFriendAddedCheckMark	= pItem.ChildWithTag(9483);
					CRenderElement pFriendRequestedCheckMark= pItem.ChildWithTag(9484);
					CRenderElement pGiftRequestedMarker		= pItem.ChildWithTag(9997);
					CRenderElement pRandomFriendX			= pItem.ChildWithTag(9485);
					CRenderElement pGiftPendingMarker		= pItem.ChildWithTag(9503);
					CRenderElement pGiftCollectedMarker		= pItem.ChildWithTag(9504);
					CRenderElement pGiftMarkerCashGift		= pItem.ChildWithTag(9501);
					CRenderElement pGiftMarkerGoodieGift	= pItem.ChildWithTag(9508);
					CRenderElement pGiftMarkerHelper		= pItem.ChildWithTag(9888);
					CRenderElement pGiftMarkerTransport		= pItem.ChildWithTag (11180);

					pItem.ChildWithTag(10976).SetIsVisible(false);
					pItem.ChildWithTag(9976).SetIsVisible(false);

					CTextImageElement sendText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11508);
					
					tLeftLaurel.SetIsVisible(false);
					tRightLaurel.SetIsVisible(false);
					tFBBg.SetIsVisible(false);
					tGCBg.SetIsVisible(false);
					tNormalBg.SetIsVisible(false);
					pFriendAddedCheckMark.ClearGraphics();
					pFriendAddedCheckMark.SetColor(SCDefaults.SC_CLEAR_COLOR);
					pFriendAddedCheckMark.SetIsVisible(false);
					pFriendRequestedCheckMark.SetIsVisible(false);
					pGiftRequestedMarker.SetIsVisible(false);
					pRandomFriendX.SetIsVisible(false);
					pGiftMarkerTransport.SetIsVisible(false);
					pGiftPendingMarker.SetIsVisible(false);
					pGiftCollectedMarker.SetIsVisible(false);

					pGiftMarkerCashGift.ClearGraphics();
					pGiftMarkerCashGift.SetColor(SCDefaults.SC_CLEAR_COLOR);
					pGiftMarkerCashGift.SetIsVisible(false);

					pGiftMarkerGoodieGift.SetIsVisible(false);
					pGiftMarkerHelper.SetIsVisible(false);
					sendText.renderElement.SetIsVisible(false);

					// Set up the background to display the star & chef designation
					SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo[tObjIndex];

					// Id for looking up the stored friend used for background styling: the sender
					// id when there is no Facebook id or it differs from the sender id, otherwise
					// the unique id. Example: an empty Facebook id gives the sender id; a Facebook
					// id equal to the sender id gives the unique id.
					string friendId = (string.IsNullOrEmpty(tFriendInfo.mFriendFBID)) || (tFriendInfo.mFriendFromID != tFriendInfo.mFriendFBID)?tFriendInfo.mFriendFromID:tFriendInfo.mFriendUniqueID;

					SCFriendInfo tStorageFriendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(friendId);

					pItem.ChildWithTag(9042).SetIsVisible(false); 	// Image Frame with Graphics
					CRenderElement imageRenderElement = pItem.ChildWithTag(9045); 	// Handling Image with Scripting
					CControlElement sendGiftControl = CRenderElement_Ext.ChildWithTag<CControlElement>(pItem, 10042);
					pItem.ChildWithTag(10108).SetIsVisible(false);
					pItem.ChildWithTag(10043).SetIsVisible(false);
					CControlElement removeFriendControl = CRenderElement_Ext.ChildWithTag<CControlElement>(pItem, 10044);
					removeFriendControl.SetIsActive(false);
					CTextImageElement friendDescText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11046);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(friendDescText, "cc_list_des");
					// Description key by post type: types 4 and 2 use light yellow texts, any
					// other type the white SENT_A_GIFT text.
					if(tFriendInfo.mPostType == 4)
					{
						friendDescText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("DA_CAL_SENT_GIFT"));
						friendDescText.renderElement.SetColor(SCDefaults.SC_LIGHT_YELLOW_COLOR);
					}
					else if(tFriendInfo.mPostType == 2)
					{
						friendDescText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SENT_A_TNK_GIFT"));
						friendDescText.renderElement.SetColor(SCDefaults.SC_LIGHT_YELLOW_COLOR);
					}
					else
					{
						friendDescText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SENT_A_GIFT")); 	
						friendDescText.renderElement.SetColor(SCDefaults.SC_WHITE_COLOR);
					}
					pItem.ChildWithTag(11978).SetIsVisible(false);
					
					CTextImageElement sendText_ = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11040);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(sendText_, "cc_list_send");
					sendText_.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_LIST_SEND")); 	
					CTextImageElement visitText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11041);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(visitText, "cc_list_collect");
					SCTextConfigManager.Instance().ApplyConfigToTextElement(sendText, "cc_list_amt");

					// Bot senders get the fixed bot portrait; other rows get their picture from
					// ScrollEnded.
					if(SCBotConfigManager.Instance().CheckIsBotId(tFriendInfo.mFriendFromID))
					{
						List<string> tGraphicsList = new List<string>();
						tGraphicsList.Add("assets/images/ui_graphics/social_scene/gusteau.png");
						imageRenderElement.SetGraphics(tGraphicsList);	
					}

					// The send control passes four checks in order: the sender id, the unique id
					// and, when set, the Facebook id must each be allowed by
					// CanSendGiftToFriendId, and today's limit must not be reached.
					bool allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(tFriendInfo.mFriendFromID);
					
					if(allowToSend)
					{
						allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(tFriendInfo.mFriendUniqueID);
					}
					
					if(allowToSend && !string.IsNullOrEmpty(tFriendInfo.mFriendFBID))
					{
						allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(tFriendInfo.mFriendFBID);
					}

					if(allowToSend && IsMaxLimitToSendGiftReached())
					{
						allowToSend = false;
					}
					
					sendGiftControl.SetIsActive(allowToSend);

					CTextImageElement giftName 				= CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11045);
					giftName.SetShouldDisplayAsTexImage(true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(giftName, "soc_scene_profile_name");
					giftName.SetNumberOfLines(1);
					string tMakeShortName = SCUtilities.MakeFriendNameShort(tFriendInfo.mName);
					giftName.SetText(tMakeShortName);

					CTextImageElement giftStar = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11042);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(giftStar, "soc_scene_star");
					// A star count of 0 or less hides both the number and the star element tagged
					// 9107.
					int tStarNo = tFriendInfo.mStar;
					if(tStarNo > 0)
					{
						giftStar.SetText(tStarNo.ToString());
					}
					else
					{
						giftStar.renderElement.SetIsVisible(false);
						pItem.ChildWithTag(9107).SetIsVisible(false);
					}

					CTextImageElement giftLevel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11043);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(giftLevel, "soc_scene_level");
					giftLevel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL"));

					CTextImageElement giftLevelValue = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11044);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(giftLevelValue, "soc_scene_level_status");
					giftLevelValue.SetText(tFriendInfo.mLevel.ToString());

					CTextImageElement tStatusText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11041);

					// State 2 is a collectable gift: the collect control shows, a requested marker
					// by post type, the amount text, and a reward marker by random gift type.
					// Without random gift info the row uses the type 1 marker and the configured
					// amount. Type 4 and 5 markers are filled with the recipe or ingredient
					// picture for the gift's item id.
					if(tFriendInfo.mPostState == 2)
					{
						tStatusText.SetText(string.Empty);
						pItem.ChildWithTag(10108).SetIsVisible(true);

						if(tFriendInfo.mPostType == 2 || tFriendInfo.mPostType == 4)
						{
							pGiftRequestedMarker.SetIsVisible(true);
						}
						else
						{
							pFriendRequestedCheckMark.SetIsVisible(true);
						}

						pGiftMarkerGoodieGift.SetIsVisible(true);
						sendText.renderElement.SetIsVisible(true);

						int tGiftAmount = SCGameVariablesConfigManager.Instance().GetChefCircleGiftAmount();
						SCRandomGiftInfo randomGiftInfo = SCUserDetailsManager.Instance.GetSocialRandomGiftInfo(tFriendInfo.mUserGiftID);

						if(randomGiftInfo != null)
						{
							tGiftAmount = randomGiftInfo.GetAmount();

							switch(randomGiftInfo.GetGiftType())
							{
							case 1:
								pRandomFriendX.SetIsVisible(true);
								break;
							case 2:
								pGiftCollectedMarker.SetIsVisible(true);
								break;
							case 3:
								pGiftPendingMarker.SetIsVisible(true);
								break;
							case 4:
								pFriendAddedCheckMark.SetIsVisible(true);
								SCGameObjectManager.Instance.FillRecipeForElement(pFriendAddedCheckMark, randomGiftInfo.GetItemID(), SCCookStates.eSCCookStateComplete, true);
								break;
							case 5:
								pGiftMarkerCashGift.SetIsVisible(true);
								SCGameObjectManager.Instance.FillItemForElement(pGiftMarkerCashGift, SCGameEntityTypes.eSCGameEntityTypeIngredients, randomGiftInfo.GetItemID(), true, true);
								break;
							case 6:
								pGiftMarkerTransport.SetIsVisible(true);
								break;
							default:
								break;
							}
						}
						else
						{
							pRandomFriendX.SetIsVisible(true);
						}

						sendText.SetText(CUtilities.CStringWithFormat("%d", tGiftAmount));
					}
					else if(tFriendInfo.mPostState == 4)
					{
						tStatusText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_LIST_VISIT"));
						pItem.ChildWithTag(10043).SetIsVisible(true);
						removeFriendControl.SetIsActive(true);
					}

					// Background and laurel by friend kind: Facebook friends use 9480 with the
					// left laurel; mIsGCFriend friends use 9481 with the left laurel when
					// GetGCFriendsGiftType is 1, else the right; anyone else, or a friend not
					// found, uses 9490 with the right laurel.
					if(tStorageFriendInfo != null && tStorageFriendInfo.mFriendUniqueID != null)
					{
						if(tStorageFriendInfo.mIsFBFriend)
						{
							tFBBg.SetIsVisible(true);
							tLeftLaurel.SetIsVisible(true);
						}
						else if(tStorageFriendInfo.mIsGCFriend)
						{
							tGCBg.SetIsVisible(true);
							if(SCGameVariablesConfigManager.Instance().GetGCFriendsGiftType() == 1)
							{
								tLeftLaurel.SetIsVisible(true);
							}
							else
							{
								tRightLaurel.SetIsVisible(true);
							}
						}
						else
						{
							tNormalBg.SetIsVisible(true);
							tRightLaurel.SetIsVisible(true);
						}
					}
					else
					{
						tNormalBg.SetIsVisible(true);
						tRightLaurel.SetIsVisible(true);
					}
				}
			}
			return pItem;
		}

		/// <summary>
		/// Fills a friend row when its fade-in starts, reading the SCFriendInfo stored on it with
		/// SetInfo. It hides every gift marker and the help and helper controls, shifts the send
		/// control, designation background, laurels and both captions right by 5.5 percent of the
		/// row width, and gates the send control on the unique id, the Facebook id when set, and
		/// the daily limit. Example: a 200-wide row shifts them by 11.
		/// </summary>
		private void LoadFriendListItem(CRenderElement listItem)
		{
			listItem.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
			listItem.SetIsVisible(true);
			listItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
			listItem.ClearGraphics();
			
			CRenderElement tStarLaurels = null;
			
			tStarLaurels = listItem.ChildWithTag(9483);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);
			
			tStarLaurels = listItem.ChildWithTag(9484);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);
			
			tStarLaurels = listItem.ChildWithTag(9997);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);
			
			tStarLaurels = listItem.ChildWithTag(9485);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);
			
			tStarLaurels = listItem.ChildWithTag(9503);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);
			
			tStarLaurels = listItem.ChildWithTag(9504);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);
			
			tStarLaurels = listItem.ChildWithTag(9501);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);
			
			tStarLaurels = listItem.ChildWithTag(9508);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);
			
			tStarLaurels = listItem.ChildWithTag(11508);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);

			tStarLaurels = listItem.ChildWithTag(11180);
			
			if(tStarLaurels != null)
				tStarLaurels.SetIsVisible(false);
			
			// The cast expects the row to come from GetFriendItemAtIndex, which stores an
			// SCFriendInfo with SetInfo.
			SCFriendInfo curFriendInfo 				= (SCFriendInfo)listItem.GetInfo();

			CRect tItemFrame						= listItem.GetFrame();
			float tOffsetX							= Math.Abs(tItemFrame.size.width * 0.055f);
			listItem.ChildWithTag(4691).SetIsVisible(false);
			
			CRenderElement rListItemImage			= listItem.ChildWithTag(9045);
			CRenderElement tFBBg 					= listItem.ChildWithTag(9480);
			tFBBg.SetIsVisible(false);
			
			CRenderElement tGCBg	 				= listItem.ChildWithTag(9481);
			string gcBgStr							= "assets/images/ui_graphics/social_scene/";
			gcBgStr									+= SCDefaults.kSCGCFriendsIconImage;
			tGCBg.SetGraphics(SCUtilities.GetStringArray(new string[] { gcBgStr, null }));
			
			tGCBg.SetIsVisible(false);
			
			CRenderElement tNormalBg 				= listItem.ChildWithTag(9490);
			tNormalBg.SetIsVisible(false);
			
			CControlElement tSendGiftControl		= CRenderElement_Ext.ChildWithTag<CControlElement>(listItem, 10042);
			
			CRect tCurnRect							= tSendGiftControl.renderElement.GetFrame();
			tSendGiftControl.renderElement.SetFrame(CGeometry.CRectMake(tCurnRect.origin.x + tOffsetX, tCurnRect.origin.y, tCurnRect.size.width, tCurnRect.size.height));
			
			CRenderElement tChefDesignationBG = listItem.ChildWithTag(10043);
			tCurnRect							= tChefDesignationBG.GetFrame();
			tChefDesignationBG.SetFrame(CGeometry.CRectMake(tCurnRect.origin.x + tOffsetX, tCurnRect.origin.y, tCurnRect.size.width, tCurnRect.size.height));
			
			CRenderElement tStarLeftLaurels = listItem.ChildWithTag(9044);
			tCurnRect							= tStarLeftLaurels.GetFrame();
			tStarLeftLaurels.SetFrame(CGeometry.CRectMake(tCurnRect.origin.x + tOffsetX, tCurnRect.origin.y, tCurnRect.size.width, tCurnRect.size.height));
			tStarLeftLaurels.SetIsVisible(false);
			
			CRenderElement tStarRightLaurels = listItem.ChildWithTag(9482);
			tCurnRect							= tStarRightLaurels.GetFrame();
			tStarRightLaurels.SetFrame(CGeometry.CRectMake(tCurnRect.origin.x + tOffsetX, tCurnRect.origin.y, tCurnRect.size.width, tCurnRect.size.height));
			tStarRightLaurels.SetIsVisible(false);
			listItem.ChildWithTag(10976).SetIsVisible(false);
			listItem.ChildWithTag(9976).SetIsVisible(false);

			tStarLaurels = listItem.ChildWithTag(9888);
			tStarLaurels.SetIsVisible(false);
			listItem.ChildWithTag(10108).SetIsVisible(false);

			CControlElement tRemoveGiftControl		= CRenderElement_Ext.ChildWithTag<CControlElement>(listItem, 10044);
			
			tRemoveGiftControl.renderElement.SetIsVisible(false);
			
			CTextImageElement friendDescText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(listItem, 11046);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(friendDescText, "cc_list_des");
			string tKeyStr = GetChefDesignation(curFriendInfo.mStarNumber);
			friendDescText.SetText(tKeyStr);
			listItem.ChildWithTag(11978).SetIsVisible(false);
			CTextImageElement sendText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(listItem, 11040);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(sendText, "cc_list_send");
			sendText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_LIST_SEND"));
			tCurnRect							= sendText.renderElement.GetFrame();
			sendText.renderElement.SetFrame(CGeometry.CRectMake(tCurnRect.origin.x + tOffsetX, tCurnRect.origin.y, tCurnRect.size.width, tCurnRect.size.height));

			
			CTextImageElement visitText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(listItem, 11041);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(visitText, "cc_list_visit");
			visitText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_LIST_VISIT"));
			tCurnRect							= visitText.renderElement.GetFrame();
			visitText.renderElement.SetFrame(CGeometry.CRectMake(tCurnRect.origin.x + tOffsetX, tCurnRect.origin.y, tCurnRect.size.width, tCurnRect.size.height));
			
			// Bots use the fixed portrait; for other friends an already loaded texture is applied,
			// and without one the row's picture is left for ScrollEnded to supply.
			if(!SCBotConfigManager.Instance().CheckIsBotId(curFriendInfo.mFriendUniqueID))
			{			
				Texture2D tImageRef	 			= curFriendInfo.mImageRef;	
				if(tImageRef != null)
				{
					rListItemImage.ClearGraphics();
					rListItemImage.UseTexture(tImageRef);
				}
			}
			else
			{
				List<string> tGraphicsList = new List<string>();
				tGraphicsList.Add("assets/images/ui_graphics/social_scene/gusteau.png");
				rListItemImage.SetGraphics(tGraphicsList);	
			}
			
			bool allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(curFriendInfo.mFriendUniqueID);
			
			if(allowToSend && !string.IsNullOrEmpty(curFriendInfo.mFriendFBID))
			{
				allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(curFriendInfo.mFriendFBID);
			}
			if(allowToSend)
			{
				if(IsMaxLimitToSendGiftReached())
				{
					allowToSend = false;
				}
			}
			
			tSendGiftControl.SetIsActive(allowToSend);
			
			CTextImageElement curFriendChefNameText 				= CRenderElement_Ext.ChildWithTag<CTextImageElement>(listItem, 11045);
			curFriendChefNameText.SetShouldDisplayAsTexImage(true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(curFriendChefNameText, "soc_scene_profile_name");
			curFriendChefNameText.SetNumberOfLines(1);
			string tMakeShortName = SCUtilities.MakeFriendNameShort(curFriendInfo.mFriendName);
			curFriendChefNameText.SetText(tMakeShortName);
			
			CTextImageElement curFriendChefStarText 				= CRenderElement_Ext.ChildWithTag<CTextImageElement>(listItem, 11042);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(curFriendChefStarText, "soc_scene_star");
			int tStarNumb = curFriendInfo.mStarNumber;
			if(tStarNumb > 0)
			{
				curFriendChefStarText.SetText(tStarNumb.ToString()); 	
			}
			else
			{
				curFriendChefStarText.renderElement.SetIsVisible(false);
				listItem.ChildWithTag(9107).SetIsVisible(false);
			}
			
			CTextImageElement curFriendChefLevelText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(listItem, 11043);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(curFriendChefLevelText, "soc_scene_level");
			curFriendChefLevelText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL")); 	
			
			CTextImageElement curFriendChefLevelStatText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(listItem, 11044);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(curFriendChefLevelStatText, "soc_scene_level_status");
			curFriendChefLevelStatText.SetText(curFriendInfo.mLevelNumber.ToString());

			// Same background rules as gift rows; a null unique id falls back to the plain
			// background with the right laurel.
			if(curFriendInfo.mFriendUniqueID != null)
			{
				if(curFriendInfo.mIsFBFriend)
				{
					tFBBg.SetIsVisible(true);
					tStarLeftLaurels.SetIsVisible(true);
				}
				else if(curFriendInfo.mIsGCFriend)
				{
					tGCBg.SetIsVisible(true);
					int friendGfType = SCGameVariablesConfigManager.Instance().GetGCFriendsGiftType();
					if(friendGfType == 1)
					{
						tStarLeftLaurels.SetIsVisible(true);
					}
					else
					{
						tStarRightLaurels.SetIsVisible(true);
					}
				}
				else
				{
					tNormalBg.SetIsVisible(true);
					tStarRightLaurels.SetIsVisible(true);
				}
			}
			else
			{
				tNormalBg.SetIsVisible(true);
				tStarRightLaurels.SetIsVisible(true);
			}
		}

		/// <summary>
		/// Will-start callback of the fade added in GetFriendItemAtIndex, so a friend row is filled
		/// only when its delayed fade actually begins.
		/// </summary>
		public void ListItemAnimationWillStart(CAnimation inObject)
		{
			LoadFriendListItem(inObject.GetAnimationReceiver().gameObject.GetComponent<CRenderElement>());
		}

		/// <summary>
		/// Creates a friend row with its schema and data but defers filling it. The row starts at
		/// alpha 0, and a fade tagged 80004 with quad-out easing is delayed by 0.1 seconds per row
		/// index; its start calls LoadFriendListItem. Example: row 7 begins fading after 0.7
		/// seconds. The animation is added and then Released, as with the elements in
		/// SetupBaseScene.
		/// </summary>
		private CRenderElement GetFriendItemAtIndex(int inX,int inY)
		{
			SCUserInterfaceScene mUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();			
			int tObjIndex = inX + inY;
			CRenderElement pItem = new GameObject().AddComponent<CRenderElement>();
			pItem.SetIsVisible(false);
			pItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
			pItem.SetInfo(mFriendInfo[tObjIndex]);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(pItem,mUIScene.renderScene,"main_ui/friend_list");
			
			float tDelay										= tObjIndex * 0.1f;
			//Animate List items with faded animation
			pItem.SetAlpha(0.0f);

			CFadeAnimation tAnimation 							= new CFadeAnimation();
			tAnimation.Init(0.2f,1.0f);
			tAnimation.SetTag(80004);
			tAnimation.SetEase(new CEaseQuadOut());
			tAnimation.SetDelay(tDelay);
			tAnimation.SetHandlerTarget(this);
			tAnimation.SetAnimationWillStartSelector(ListItemAnimationWillStart);
			pItem.AddAnimation(tAnimation);
			tAnimation.Release();
			return pItem;
		}

		/// <summary>
		/// Builds a help-request row; an index at or past the list's end returns an empty invisible
		/// item. Gift markers are hidden through a tag array, the send control is hidden, and the
		/// anchor and visit caption shift right by 5.5 percent of the row width.
		/// </summary>
		private CRenderElement GetFriendHelpReqItemAtIndex (int inX, int inY)
		{
			int tObjIndex = inX + inY;

			CRenderElement pItem = new GameObject().AddComponent<CRenderElement>();
			pItem.SetIsVisible(false);
			pItem.SetColor(SCDefaults.SC_CLEAR_COLOR);

			SCUserInterfaceScene mUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			if (tObjIndex < mFriendHelpReqInfo.Count) 
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(pItem,mUIScene.renderScene,"main_ui/friend_list");
				pItem.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
				pItem.SetIsVisible(true);
				pItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
				pItem.ClearGraphics();

				// Marker tags shared with gift rows; absent children are skipped.
				int[] tMarkerTags = {9483, 9484, 9997, 9485, 9503, 9504, 9501, 9508, 11508, 11180};
				for (int i = 0; i < tMarkerTags.Length; i++) 
				{
					CRenderElement tMarker = pItem.ChildWithTag (tMarkerTags[i]);
					if (tMarker != null)
					{
						tMarker.SetIsVisible (false);
					}
				}

				SCFriendInfo tFriendInfo = mFriendHelpReqInfo [tObjIndex];

				CRect tItemFrame = pItem.GetFrame ();
				float tOffsetX = Math.Abs (tItemFrame.size.width * 0.055f);
				pItem.ChildWithTag (4691).SetIsVisible (false);

				CRenderElement imageRenderElement = pItem.ChildWithTag (9045);
				CRenderElement tFBIcon = pItem.ChildWithTag (9480);
				tFBIcon.SetIsVisible (false);
				CRenderElement tGCIcon = pItem.ChildWithTag (9481);
				tGCIcon.SetGraphics (SCUtilities.GetStringArray (new string[]{ "assets/images/ui_graphics/social_scene/" + SCDefaults.kSCGCFriendsIconImage,null }));
				tGCIcon.SetIsVisible (false);
				CRenderElement tNormalIcon = pItem.ChildWithTag (9490);
				tNormalIcon.SetIsVisible (false);
				CControlElement rSendControl = CRenderElement_Ext.ChildWithTag<CControlElement> (pItem, 10042);
				rSendControl.renderElement.SetIsVisible(false);
				CRenderElement rAnchor = pItem.ChildWithTag (10043);
				CRect tCurrentFram = rAnchor.GetFrame ();
				rAnchor.SetFrame (CGeometry.CRectMake (tCurrentFram.origin.x + tOffsetX, tCurrentFram.origin.y, tCurrentFram.size.width, tCurrentFram.size.height));
				pItem.ChildWithTag (9044).SetIsVisible (false);
				pItem.ChildWithTag (9482).SetIsVisible (false);
				CRenderElement rDesignationAni = pItem.ChildWithTag (9888);
				rDesignationAni.SetIsVisible (false);
				pItem.ChildWithTag (10108).SetIsVisible (false);
				CControlElement rRemoveGiftControl = CRenderElement_Ext.ChildWithTag<CControlElement> (pItem, 10044);
				rRemoveGiftControl.renderElement.SetIsVisible (false);
				pItem.ChildWithTag (10976).SetIsVisible (false);
				pItem.ChildWithTag (9976).SetIsVisible (false);
				CTextImageElement rDesignationText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11046);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (rDesignationText, "cc_list_des");


				// The designation line shows the pending request kind, preferring cook, then
				// water, then catering, with the matching icon on the element tagged 9888.
				// Example: cook 0, water 2 and catering 1 show the water text and icon. With all
				// counts at zero, or no count info, it falls back to the star rank title.
				SCRequestCountInfo tRequestCountInfo = SCFriendInfoManager.Instance.GetFriendHelpReqCountInfoWithUniqueId (tFriendInfo.mFriendUniqueID);

				if (tRequestCountInfo != null) 
				{
					if(tRequestCountInfo.mWaterCount > 0 || tRequestCountInfo.mCookCount > 0 || tRequestCountInfo.mCaterCount > 0)
					{
						List<string> rImageGraphicPathsForHelp = rDesignationAni.GetGraphics();
						rImageGraphicPathsForHelp.Clear ();
						if (tRequestCountInfo.mCookCount > 0) 
						{
							rDesignationText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_HELP_REQ_COOK"));
							rImageGraphicPathsForHelp.Add ("assets/images/ui_graphics/gameplay_scene/cook_icon.png");
						} 
						else if (tRequestCountInfo.mWaterCount > 0)
						{
							rDesignationText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_HELP_REQ_WATER"));
							rImageGraphicPathsForHelp.Add ("assets/images/ui_graphics/gameplay_scene/water_icon.png");
						}
						else if (tRequestCountInfo.mCaterCount > 0)
						{
							rDesignationText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_HELP_REQ_CATERING"));
							rImageGraphicPathsForHelp.Add ("assets/images/ui_graphics/gameplay_scene/catering_icon.png");
						}
						rDesignationAni.SetGraphics (rImageGraphicPathsForHelp);
						rDesignationAni.SetIsVisible (true);
					}
					else
					{
						string tKeyString = GetChefDesignation(tFriendInfo.mStarNumber);
						rDesignationText.SetText(tKeyString);
					}
				}
				else
				{
					string tKeyString = GetChefDesignation(tFriendInfo.mStarNumber);
					rDesignationText.SetText(tKeyString);
				}
				pItem.ChildWithTag (11978).SetIsVisible (false);
				CTextImageElement rSendText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11040);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (rSendText, "cc_list_send");
				rSendText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CC_LIST_SEND"));
				rSendText.renderElement.SetIsVisible (false);
				CTextImageElement rVisitText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11041);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (rVisitText, "cc_list_visit");
				rVisitText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CC_LIST_VISIT"));
				tCurrentFram = rVisitText.renderElement.GetFrame ();
				rVisitText.renderElement.SetFrame (CGeometry.CRectMake (tCurrentFram.origin.x + tOffsetX, tCurrentFram.origin.y, tCurrentFram.size.width, tCurrentFram.size.height));

				if (!SCBotConfigManager.Instance ().CheckIsBotId (tFriendInfo.mFriendUniqueID)) 
				{
					Texture2D imageRef = tFriendInfo.mImageRef;

					if (imageRef != null) 
					{
						imageRenderElement.ClearGraphics();
						imageRenderElement.UseTexture (imageRef);
					}
				} 
				else 
				{
					List<string> tGraphicsList = new List<string>();
					tGraphicsList.Add("assets/images/ui_graphics/social_scene/gusteau.png");
					imageRenderElement.SetGraphics(tGraphicsList);	
				}

				CTextImageElement tRewardText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11045);
				tRewardText.SetShouldDisplayAsTexImage (true);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tRewardText, "soc_scene_profile_name");
				tRewardText.SetNumberOfLines (1);
				string tMakeShortName = SCUtilities.MakeFriendNameShort(tFriendInfo.mFriendName);
				tRewardText.SetText (tMakeShortName);

				CTextImageElement rRewardText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11042);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (rRewardText, "soc_scene_star");
				int tStarNo = tFriendInfo.mStarNumber;
				if (tStarNo > 0) 
				{
					rRewardText.SetText (tStarNo.ToString ());
				} 
				else 
				{
					rRewardText.renderElement.SetIsVisible (false);
					pItem.ChildWithTag (9107).SetIsVisible (false);
				}

				CTextImageElement rLevelinfo = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11043);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (rLevelinfo, "soc_scene_level");
				rLevelinfo.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("LEVEL"));
				CTextImageElement rLevel = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11044);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (rLevel, "soc_scene_level_status");
				rLevel.SetText (tFriendInfo.mLevelNumber.ToString ());

				// Icon only, no laurels: Facebook, mIsGCFriend or plain, with the plain icon also
				// for a null unique id.
				if (tFriendInfo.mFriendUniqueID != null) 
				{
					if (tFriendInfo.mIsFBFriend) 
					{
						tFBIcon.SetIsVisible (true);
					} 
					else if (tFriendInfo.mIsGCFriend) 
					{
						tGCIcon.SetIsVisible (true);
					} 
					else 
					{
						tNormalIcon.SetIsVisible (true);
					}
				} 
				else 
				{
					tNormalIcon.SetIsVisible (true);
				}
			}

			return pItem;
		}

		/// <summary>
		/// Builds a helper row like a help-request row, but with the thank-gift control tagged
		/// 10976 and its caption, which shift right with the anchors, left laurel and visit caption
		/// by 5.5 percent of the row width. An index at or past the list's end returns an empty
		/// invisible item.
		/// </summary>
		private CRenderElement GetHelperItemAtIndex (int inX, int inY)
		{
			int tObjIndex = inX + inY;

			CRenderElement pItem = new GameObject().AddComponent<CRenderElement>();
			pItem.SetIsVisible(false);
			pItem.SetColor(SCDefaults.SC_CLEAR_COLOR);

			SCUserInterfaceScene mUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			if (tObjIndex < mHelperInfo.Count) 
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(pItem,mUIScene.renderScene,"main_ui/friend_list");
				pItem.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
				pItem.SetIsVisible(true);
				pItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
				pItem.ClearGraphics();

				int[] tMarkerTags = {9483, 9484, 9997, 9485, 9503, 9504, 9501, 9508, 11508, 11180};
				for (int i = 0; i < tMarkerTags.Length; i++) 
				{
					CRenderElement tMarker = pItem.ChildWithTag (tMarkerTags[i]);
					if (tMarker != null)
					{
						tMarker.SetIsVisible (false);
					}
				}

				SCFriendInfo tFriendInfo = mHelperInfo [tObjIndex];

				CRect tItemFrame = pItem.GetFrame ();
				float tOffsetX = Math.Abs (tItemFrame.size.width * 0.055f);
				pItem.ChildWithTag (4691).SetIsVisible (false);

				CRenderElement imageRenderElement = pItem.ChildWithTag (9045);
				pItem.ChildWithTag (10042).SetIsVisible (false);
				pItem.ChildWithTag (9482).SetIsVisible (false);
				CRenderElement tFBIcon = pItem.ChildWithTag (9480);
				tFBIcon.SetIsVisible (false);
				CRenderElement tGCIcon = pItem.ChildWithTag (9481);
				tGCIcon.SetIsVisible (false);
				tGCIcon.SetGraphics (SCUtilities.GetStringArray (new string[] { "assets/images/ui_graphics/social_scene/" + SCDefaults.kSCGCFriendsIconImage, null }));
				CRenderElement tNormalIcon = pItem.ChildWithTag (9490);
				tNormalIcon.SetIsVisible (false);
				CControlElement rGiftControl = CRenderElement_Ext.ChildWithTag<CControlElement> (pItem, 10976);
				CRect tRect = rGiftControl.renderElement.GetFrame ();
				rGiftControl.renderElement.SetFrame (CGeometry.CRectMake (tRect.origin.x + tOffsetX, tRect.origin.y, tRect.size.width, tRect.size.height));
				CRenderElement tAnchorGift = pItem.ChildWithTag (10043);
				tRect = tAnchorGift.GetFrame ();
				tAnchorGift.SetFrame (CGeometry.CRectMake (tRect.origin.x + tOffsetX, tRect.origin.y, tRect.size.width, tRect.size.height));
				CRenderElement tLeftLaurels = pItem.ChildWithTag (9044);
				tRect = tLeftLaurels.GetFrame ();
				tLeftLaurels.SetFrame (CGeometry.CRectMake (tRect.origin.x + tOffsetX, tRect.origin.y, tRect.size.width, tRect.size.height));
				tLeftLaurels.SetIsVisible (false);
				CRenderElement tAnchorGiftThanks = pItem.ChildWithTag (9976);
				tRect = tAnchorGiftThanks.GetFrame ();
				tAnchorGiftThanks.SetFrame (CGeometry.CRectMake (tRect.origin.x + tOffsetX, tRect.origin.y, tRect.size.width, tRect.size.height));
				CRenderElement tDesignationAni = pItem.ChildWithTag (9888);
				tDesignationAni.SetIsVisible (false);
				pItem.ChildWithTag (10108).SetIsVisible (false);
				CControlElement rRemoveGiftControl = CRenderElement_Ext.ChildWithTag<CControlElement> (pItem, 10044);
				rRemoveGiftControl.renderElement.SetIsVisible (false);
				CTextImageElement rDesignationText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11046);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (rDesignationText, "cc_list_des");
				string tKeyStr = GetChefDesignation (tFriendInfo.mStarNumber);
				rDesignationText.SetText (tKeyStr);
				pItem.ChildWithTag (11040).SetIsVisible (false);
				CTextImageElement rgiftThanksText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11978);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (rgiftThanksText, "cc_list_send");
				rgiftThanksText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CC_THANK_GIFT"));
				tRect = rgiftThanksText.renderElement.GetFrame ();
				rgiftThanksText.renderElement.SetFrame (CGeometry.CRectMake (tRect.origin.x + tOffsetX, tRect.origin.y, tRect.size.width, tRect.size.height));
				CTextImageElement rVisitText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (pItem, 11041);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (rVisitText, "cc_list_visit");
				rVisitText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CC_LIST_VISIT"));
				tRect = rVisitText.renderElement.GetFrame ();
				rVisitText.renderElement.SetFrame (CGeometry.CRectMake (tRect.origin.x + tOffsetX, tRect.origin.y, tRect.size.width, tRect.size.height));

				if (!SCBotConfigManager.Instance ().CheckIsBotId (tFriendInfo.mFriendUniqueID)) 
				{
					Texture2D imageRef = tFriendInfo.mImageRef;

					if (imageRef != null) 
					{
						imageRenderElement.ClearGraphics ();
						imageRenderElement.UseTexture (imageRef);
					}
				} 
				else 
				{
					List<string> tGraphicsList = new List<string> ();
					tGraphicsList.Add ("assets/images/ui_graphics/social_scene/gusteau.png");
					imageRenderElement.SetGraphics (tGraphicsList);	
				}

				// A helper already in the gift-sent list gets an inactive gift control, so each
				// helper can be thanked once while it stays in that list.
				bool allowToivisit = SCUserDetailsManager.Instance.IsHelperIdExistInGiftSentList(tFriendInfo.mFriendUniqueID);
					
				rGiftControl.SetIsActive (!allowToivisit);

				CTextImageElement curFriendChefNameText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11045);
				curFriendChefNameText.SetShouldDisplayAsTexImage(true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(curFriendChefNameText, "soc_scene_profile_name");
				curFriendChefNameText.SetNumberOfLines(1);
				string tMakeShortName = SCUtilities.MakeFriendNameShort(tFriendInfo.mFriendName);
				curFriendChefNameText.SetText(tMakeShortName);

				CTextImageElement curFriendChefStarText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11042);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(curFriendChefStarText, "soc_scene_star");
				int tStarNumb = tFriendInfo.mStarNumber;
				if(tStarNumb > 0)
				{
					curFriendChefStarText.SetText(tStarNumb.ToString()); 	
				}
				else
				{
					curFriendChefStarText.renderElement.SetIsVisible(false);
					pItem.ChildWithTag(9107).SetIsVisible(false);
				}

				CTextImageElement curFriendChefLevelText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11043);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(curFriendChefLevelText, "soc_scene_level");
				curFriendChefLevelText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL")); 	

				CTextImageElement curFriendChefLevelStatText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(pItem, 11044);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(curFriendChefLevelStatText, "soc_scene_level_status");
				curFriendChefLevelStatText.SetText(tFriendInfo.mLevelNumber.ToString());

				if (tFriendInfo.mFriendUniqueID != null) 
				{
					if (tFriendInfo.mIsFBFriend) 
					{
						tFBIcon.SetIsVisible (true);
					} 
					else if (tFriendInfo.mIsGCFriend) 
					{
						tGCIcon.SetIsVisible (true);
					} 
					else 
					{
						tNormalIcon.SetIsVisible (true);
					}
				} 
				else 
				{
					tNormalIcon.SetIsVisible (true);
				}
			}

			return pItem;
		}

		/// <summary>
		/// Disables input on the current list and shows the loading overlay used while a random
		/// chef is fetched. The overlay is built only when none exists: a cloned control on the
		/// Loading sorting layer at z order 500, loaded from the intro_scene schema with touch ends
		/// routed to the UI scene, scaled from UI size to screen size and offset by half its size
		/// after a zero anchor. RandomChefFetchFailed removes it.
		/// </summary>
		public void LoadIntroScene()
		{
			CListElement tFriendListElement = null;

			if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,9032);
			}
			else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			}
			else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp)
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60404);
			}
			else
			{
				tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60405);
			}

			tFriendListElement.SetListEnable (false);

			if(mInitialLoadingElement == null)
			{
				mInitialLoadingElement 						= SCUnityAnimationController.Instance().GetClonedControlElement(false);
				SCUserInterfaceScene mUIScene				= SCUserInterfaceManager.Instance().GetUserInterfaceScene();

				mInitialLoadingElement.renderElement.SortingLayer = "Loading";
				
				SCSchemaManager.Instance.LoadSceneSchemaForElement(mInitialLoadingElement.renderElement,mUIScene.renderScene,"main_ui/intro_scene");
				mInitialLoadingElement.renderElement.UpdateChildList(null,mUIScene.HandleTouchEndEvent);
				mInitialLoadingElement.SetIsActive(true);
				renderElement.AddChild(mInitialLoadingElement.renderElement);
				mInitialLoadingElement.renderElement.SetZOrder(500);
				
				CSize tIphone5ScreenSize 					= CGameManagerWrapper.GetScreenSize();
				CSize tUserInterfaceManagerSize 			= SCUserInterfaceManager.Instance().GetUIScreenSize();
				
				// Example: a 1136 by 640 screen over a UI size of 568 by 320 gives a scale of 2 by
				// 2.
				mInitialLoadingElement.renderElement.SetScaleValue(CGeometry.CPointMake(tIphone5ScreenSize.width/tUserInterfaceManagerSize.width,tIphone5ScreenSize.height/tUserInterfaceManagerSize.height));
				mInitialLoadingElement.renderElement.SetAnchorPoint(CGeometry.CPointZero);

				CRect tmpRect 								= mInitialLoadingElement.renderElement.GetFrame();
				// With the anchor at zero, the origin moves to minus half the width and height; a
				// 400 by 300 frame gets origin -200, -150.
				tmpRect.origin 								= CGeometry.CPointMake(-tmpRect.size.width/2,-tmpRect.size.height/2);
				mInitialLoadingElement.renderElement.SetFrame(tmpRect);
				
				//			Setting title text
				CTextImageElement tTitleTextElement 		= CRenderElement_Ext.ChildWithTag<CTextImageElement>(mInitialLoadingElement.renderElement, 6957);
				tTitleTextElement.SetFontWithSize("Helvetica-Bold", SCUtilities.IsDeviceIPad() ? 20 : (uint)12, true); 
				tTitleTextElement.SetFgColor(CGeometry.CRectMake(255, 192, 0, 255));

				string kSelectedLanguage = SCUtilities.GetSelectedLanguage();

				CRenderElement rLoaderText = mInitialLoadingElement.renderElement.ChildWithTag (11408, false);
				if (rLoaderText != null)
					rLoaderText.SetIsVisible (false);

				// For language codes containing zh- or ja, the first graphic of each listed
				// element gets a language folder prefix; zh- is checked first, and elements
				// without graphics are set back unchanged.
				if(kSelectedLanguage.Contains("zh-"))
				{
					int[] localizedGraphicTags = {11400,11401,11425,11424,11405,11418,11281,11276,11280,11402,11417};
					for (int i = 0; i < localizedGraphicTags.Length; i++) 
					{
						CRenderElement rUpdateTextLan = mInitialLoadingElement.renderElement.ChildWithTag (localizedGraphicTags[i], false);
						if (rUpdateTextLan != null) 
						{
							List<string> rUpdateTexturelan = rUpdateTextLan.GetGraphics ();
							if (rUpdateTexturelan.Count > 0) 
							{
								rUpdateTexturelan [0] = "zh-Hans.lproj/" + rUpdateTexturelan [0];
							}
							rUpdateTextLan.SetGraphics (rUpdateTexturelan);
						}
					}
				}
				else if(kSelectedLanguage.Contains("ja"))
				{
					int[] localizedGraphicTags = {11400,11401,11404,11418,11281,11276,11280,11402,11417};
					for (int i = 0; i < localizedGraphicTags.Length; i++) 
					{
						CRenderElement rUpdateTextLan = mInitialLoadingElement.renderElement.ChildWithTag (localizedGraphicTags[i], false);
						if (rUpdateTextLan != null) 
						{
							List<string> rUpdateTexturelan = rUpdateTextLan.GetGraphics ();
							if (rUpdateTexturelan.Count > 0) 
							{
								rUpdateTexturelan [0] = "ja.lproj/" + rUpdateTexturelan [0];
							}
							rUpdateTextLan.SetGraphics (rUpdateTexturelan);
						}
					}
				}

				tTitleTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LOAD_RAN_CHEF"));
				
				//			Setting subtitle text
				CTextImageElement tSubTitleTextElement 		= CRenderElement_Ext.ChildWithTag<CTextImageElement>(mInitialLoadingElement.renderElement, 6958);
				tSubTitleTextElement.SetText(string.Empty);
				tSubTitleTextElement.SetFontWithSize("ArialRounded", SCUtilities.IsDeviceIPad() ? 20 : (uint)12, true);         
				tSubTitleTextElement.SetFgColor(CGeometry.CRectMake(255, 255, 255, 255));
				
				// Setting progress bar to 50%
				CProgressElement tProgressRenderElement 	= CRenderElement_Ext.ChildWithTag<CProgressElement>(mInitialLoadingElement.renderElement,11280);
				tProgressRenderElement.SetValue(50);
				
				CTextImageElement tTipTextElement 			= CRenderElement_Ext.ChildWithTag<CTextImageElement>(mInitialLoadingElement.renderElement,6969);

				if(tTipTextElement != null)
				{
					tTipTextElement.SetText(string.Empty);
					tTipTextElement.renderElement.SetIsVisible(false);
				}
				
				CRenderElement.UpdateElement(renderElement);
			}
		}

		/// <summary>
		/// Refills the gift data and stores the received count as registered. inShouldRefresh
		/// rebuilds the gift list, otherwise inShouldUpdate redraws the existing rows in place
		/// through UpdateGiftInfo; with both false only the data changes.
		/// </summary>
		public void ReloadGiftInfo(bool inShouldRefresh,bool inShouldUpdate)
		{
			FillFriendGiftInfo();
			
			if(mFriendRequestAndGiftInfo.Count > 0)
			{
				ShowGiftSceneControl(true);
			}
			else
			{
				ShowGiftSceneControl(false);
			}

			int tCountToBeShown = SCFriendInfoManager.Instance.GetGiftReceivedCount();
			SCUserDetailsManager.Instance.SetRegisteredGiftReceivedCount(tCountToBeShown);

			CListElement tGiftListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,60402);
			
			if(inShouldRefresh)
			{
				tGiftListElement.ReloadData(false, 500.0f, false, 0.3f);
			}
			else if(inShouldUpdate)
			{
				UpdateGiftInfo();
			}
		}

		/// <summary>
		/// Redraws every existing gift row in place from the current data without rebuilding the
		/// list; rows the list has not created are skipped. Sends and collects use it so send
		/// controls, texts and state controls follow the new state.
		/// </summary>
		public void UpdateGiftInfo()
		{
			CListElement tListElement 					= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,60402);
			for (int i = 0, tCount = mFriendRequestAndGiftInfo.Count; i < tCount; i++) 
			{
				CRenderElement tItem = tListElement.GetObjectAtIndex(i, 0);
				if(tItem != null)
				{
					SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo [i];
					
					CRenderElement imageRenderElement = tItem.ChildWithTag(9045);
					CControlElement sendGiftControl = CRenderElement_Ext.ChildWithTag<CControlElement>(tItem, 10042);
					CTextImageElement giftDescText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11046);
					
					if(tFriendInfo.mPostType == 4)
					{
						giftDescText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("DA_CAL_SENT_GIFT"));
						giftDescText.renderElement.SetColor(SCDefaults.SC_LIGHT_YELLOW_COLOR);
					}
					else if(tFriendInfo.mPostType == 2)
					{
						giftDescText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SENT_A_TNK_GIFT"));
						giftDescText.renderElement.SetColor(SCDefaults.SC_LIGHT_YELLOW_COLOR);
					}
					else
					{
						giftDescText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SENT_A_GIFT")); 	
						giftDescText.renderElement.SetColor(SCDefaults.SC_WHITE_COLOR);
					}
					CTextImageElement sendText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11040);
					sendText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_LIST_SEND"));
					if(!SCBotConfigManager.Instance().CheckIsBotId(tFriendInfo.mFriendFromID))
					{
						// Picture key: the sender id when the Facebook id is set and names a
						// follower or friend, otherwise the unique id; an empty key leaves the
						// picture as it is.
						string tNewFriendId = string.Empty;
						if(!string.IsNullOrEmpty(tFriendInfo.mFriendFBID) && SCFriendInfoManager.Instance.CheckIsFollowerOrFriendForId(tFriendInfo.mFriendFBID))
						{
							tNewFriendId = tFriendInfo.mFriendFromID;
						}
						else
						{
							tNewFriendId = tFriendInfo.mFriendUniqueID;
						}
						
						if(tNewFriendId.Length > 0)
						{
							Texture2D tImageRef 					= GetProfileImageRef(tNewFriendId);
							
							if(tImageRef != null)
							{
								imageRenderElement.ClearGraphics();
								imageRenderElement.UseTexture(tImageRef);
							}
						}
					}
					else
					{
						List<string> tGraphicsList = new List<string>();
						tGraphicsList.Add("assets/images/ui_graphics/social_scene/gusteau.png");
						imageRenderElement.SetGraphics(tGraphicsList);	
					}
					
					bool allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(tFriendInfo.mFriendFromID);
					
					if(allowToSend)
					{
						allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(tFriendInfo.mFriendUniqueID);
					}
					
					if(allowToSend && !string.IsNullOrEmpty(tFriendInfo.mFriendFBID))
					{
						allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(tFriendInfo.mFriendFBID);
					}

					if(allowToSend)
					{
						if(IsMaxLimitToSendGiftReached())
						{
							allowToSend = false;
						}
					}
					
					sendGiftControl.SetIsActive(allowToSend);
					
					CTextImageElement giftName 				= CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11045);
					giftName.SetShouldDisplayAsTexImage(true);
					string tMakeShortName = SCUtilities.MakeFriendNameShort(tFriendInfo.mName);
					giftName.SetText(tMakeShortName);
					
					CTextImageElement giftStar = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11042);
					int tStarNo = tFriendInfo.mStar;
					if(tStarNo > 0)
					{
						giftStar.SetText(tStarNo.ToString());
					}
					else
					{
						giftStar.renderElement.SetIsVisible(false);
						tItem.ChildWithTag(9107).SetIsVisible(false);
					}

					CTextImageElement giftLevel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11043);
					giftLevel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL"));

					CTextImageElement giftLevelValue = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11044);
					giftLevelValue.SetText(tFriendInfo.mLevel.ToString());

					CTextImageElement tStatusText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11041);
					CControlElement removeFriendControl = CRenderElement_Ext.ChildWithTag<CControlElement>(tItem, 10044);
					
					tItem.ChildWithTag(10108).SetIsVisible(false);
					tItem.ChildWithTag(10043).SetIsVisible(false);

					// State 2 shows collect and deactivates removal; state 4 hides every reward
					// marker and shows visit with removal active. Other states keep both collect
					// and visit hidden.
					if(tFriendInfo.mPostState == 2)
					{
						tStatusText.SetText(string.Empty); 	
						tItem.ChildWithTag(10108).SetIsVisible(true);
						removeFriendControl.SetIsActive(false);
					}
					else if(tFriendInfo.mPostState == 4)
					{
						CRenderElement informationBorderComplete = null;
						
						informationBorderComplete = tItem.ChildWithTag(9483);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);
						
						informationBorderComplete = tItem.ChildWithTag(9484);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);
						
						informationBorderComplete = tItem.ChildWithTag(9997);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);
						
						informationBorderComplete = tItem.ChildWithTag(9485);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);
						
						informationBorderComplete = tItem.ChildWithTag(9503);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);
						
						informationBorderComplete = tItem.ChildWithTag(9504);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);
						
						informationBorderComplete = tItem.ChildWithTag(9501);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);
						
						informationBorderComplete = tItem.ChildWithTag(9508);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);
						
						informationBorderComplete = tItem.ChildWithTag(11508);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);
						
						informationBorderComplete = tItem.ChildWithTag(11180);
						
						if(informationBorderComplete != null)
							informationBorderComplete.SetIsVisible(false);

						tStatusText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_LIST_VISIT"));
						tItem.ChildWithTag(10043).SetIsVisible(true);
						removeFriendControl.SetIsActive(true);
					}
				}
			}
		}

		/// <summary>
		/// Redraws the existing friend rows in place after a send, so each send control follows the
		/// sent list and the daily limit. Rows are read without a null check, so the list must hold
		/// a row for every entry in mFriendInfo.
		/// </summary>
		public void RefreshFriendList()
		{
			CListElement tFriendListElement 							= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,9032);
			for (int i = 0, tCount = mFriendInfo.Count; i < tCount; i++) 
			{
				CRenderElement tItem = tFriendListElement.GetObjectAtIndex(i, 0);
				SCFriendInfo tFriendInfo = mFriendInfo [i];
				CRenderElement imageRenderElement = tItem.ChildWithTag(9045);
				CControlElement sendGiftControl = CRenderElement_Ext.ChildWithTag<CControlElement>(tItem, 10042);
				CRect tCurrentFram = sendGiftControl.renderElement.GetFrame();
				sendGiftControl.renderElement.SetFrame(CGeometry.CRectMake (tCurrentFram.origin.x, tCurrentFram.origin.y, tCurrentFram.size.width, tCurrentFram.size.height));
				CRenderElement chefDesignationRenderElement = tItem.ChildWithTag(10043);
				CRect tCurrentFram11 = chefDesignationRenderElement.GetFrame();
				chefDesignationRenderElement.SetFrame(CGeometry.CRectMake (tCurrentFram11.origin.x, tCurrentFram11.origin.y, tCurrentFram11.size.width, tCurrentFram11.size.height)); 
				CRenderElement leftLaurelRenderElement = tItem.ChildWithTag(9044);
				CRect tCurrentFram0 = leftLaurelRenderElement.GetFrame();
				leftLaurelRenderElement.SetFrame(CGeometry.CRectMake (tCurrentFram0.origin.x, tCurrentFram0.origin.y, tCurrentFram0.size.width, tCurrentFram0.size.height));
				CTextImageElement chefDesignation = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11046);
				string tKeyStr = GetChefDesignation(tFriendInfo.mStarNumber);
				chefDesignation.SetText(tKeyStr);
				
				CTextImageElement sendText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11040);
				sendText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_LIST_SEND"));
				CRect tCurrentFram1 = sendText.renderElement.GetFrame();
				sendText.renderElement.SetFrame(CGeometry.CRectMake (tCurrentFram1.origin.x, tCurrentFram1.origin.y, tCurrentFram1.size.width, tCurrentFram1.size.height));
				CTextImageElement visitText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11041);
				visitText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CC_LIST_VISIT"));
				CRect tCurrentFram2 = visitText.renderElement.GetFrame();
				visitText.renderElement.SetFrame(CGeometry.CRectMake (tCurrentFram2.origin.x, tCurrentFram2.origin.y, tCurrentFram2.size.width, tCurrentFram2.size.height));
				
				if(!SCBotConfigManager.Instance().CheckIsBotId(tFriendInfo.mFriendUniqueID))
				{
					Texture2D tImageRef = tFriendInfo.mImageRef;
					
					if(tImageRef != null)
					{
						imageRenderElement.ClearGraphics();
						imageRenderElement.UseTexture(tImageRef);
					}
				}
				else
				{
					List<string> tGraphicsList = new List<string>();
					tGraphicsList.Add("assets/images/ui_graphics/social_scene/gusteau.png");
					imageRenderElement.SetGraphics(tGraphicsList);	
				}
				
				bool allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(tFriendInfo.mFriendUniqueID);
				
				if(allowToSend && !string.IsNullOrEmpty(tFriendInfo.mFriendFBID))
				{
					allowToSend = SCUserDetailsManager.Instance.CanSendGiftToFriendId(tFriendInfo.mFriendFBID);
				}

				if(allowToSend)
				{
					if(IsMaxLimitToSendGiftReached())
					{
						allowToSend = false;
					}
				}

				sendGiftControl.SetIsActive(allowToSend);
				
				CTextImageElement curFriendChefNameText				= CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11045);
				curFriendChefNameText.SetShouldDisplayAsTexImage(true);
				string tMakeShortName = SCUtilities.MakeFriendNameShort(tFriendInfo.mFriendName);
				curFriendChefNameText.SetText(tMakeShortName);
				
				CTextImageElement curFriendChefStarText 			= CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11042);
				int tStarNumb = tFriendInfo.mStarNumber;
				if(tStarNumb > 0)
				{
					curFriendChefStarText.SetText(tStarNumb.ToString()); 	
				}
				else
				{
					curFriendChefStarText.renderElement.SetIsVisible(false);
					tItem.ChildWithTag(9107).SetIsVisible(false);
				}
				
				CTextImageElement curFriendChefLevelText 			= CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11043);
				curFriendChefLevelText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL")); 	
				
				CTextImageElement curFriendChefLevelStatText 		= CRenderElement_Ext.ChildWithTag<CTextImageElement>(tItem, 11044);
				curFriendChefLevelStatText.SetText(tFriendInfo.mLevelNumber.ToString());
			}
		}

		/// <summary>
		/// Redraws the existing helper rows in place; the same sent-list check as
		/// GetHelperItemAtIndex deactivates the gift control for helpers already thanked. Rows are
		/// read without a null check, as in RefreshFriendList.
		/// </summary>
		public void RefreshHelperList()
		{
			CListElement tHelperListElement = CRenderElement_Ext.ChildWithTag<CListElement> (renderElement, 60405);
			for (int i = 0, tCount = mHelperInfo.Count; i < tCount; i++) 
			{
				CRenderElement listItem = tHelperListElement.GetObjectAtIndex (i, 0);
				SCFriendInfo friendInfo = mHelperInfo [i];
				CRenderElement imageRenderElement = listItem.ChildWithTag (9045);
				CControlElement rGiftControl = CRenderElement_Ext.ChildWithTag<CControlElement> (listItem, 10976);
				CRect tCurrentFram = rGiftControl.renderElement.GetFrame ();
				rGiftControl.renderElement.SetFrame (CGeometry.CRectMake (tCurrentFram.origin.x, tCurrentFram.origin.y, tCurrentFram.size.width, tCurrentFram.size.height));
				CRenderElement tGiftAnchor = listItem.ChildWithTag (10043);
				CRect tCurrentFram11 = tGiftAnchor.GetFrame ();
				tGiftAnchor.SetFrame (CGeometry.CRectMake (tCurrentFram11.origin.x, tCurrentFram11.origin.y, tCurrentFram11.size.width, tCurrentFram11.size.height)); 
				CRenderElement tLeftLaurel = listItem.ChildWithTag (9044);
				CRect tCurrentFram0 = tLeftLaurel.GetFrame ();
				tLeftLaurel.SetFrame (CGeometry.CRectMake (tCurrentFram0.origin.x, tCurrentFram0.origin.y, tCurrentFram0.size.width, tCurrentFram0.size.height));
				CTextImageElement tChefDesginationtext = CRenderElement_Ext.ChildWithTag<CTextImageElement> (listItem, 11046);
				string tKeyStr = GetChefDesignation (friendInfo.mStarNumber);
				tChefDesginationtext.SetText (tKeyStr);

				CTextImageElement rgiftThanksText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (listItem, 11978);
				rgiftThanksText.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey("CC_THANK_GIFT"));
				CRect tCurrentFram1 = rgiftThanksText.renderElement.GetFrame();
				rgiftThanksText.renderElement.SetFrame(CGeometry.CRectMake (tCurrentFram1.origin.x, tCurrentFram1.origin.y, tCurrentFram1.size.width, tCurrentFram1.size.height));
				CTextImageElement visitText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (listItem, 11041);
				visitText.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey ("CC_LIST_VISIT"));
				CRect tCurrentFram2 = visitText.renderElement.GetFrame ();
				visitText.renderElement.SetFrame (CGeometry.CRectMake (tCurrentFram2.origin.x, tCurrentFram2.origin.y, tCurrentFram2.size.width, tCurrentFram2.size.height));

				if (!SCBotConfigManager.Instance ().CheckIsBotId (friendInfo.mFriendUniqueID)) 
				{
					Texture2D imageRef = friendInfo.mImageRef;

					if (imageRef != null) 
					{
						imageRenderElement.ClearGraphics ();
						imageRenderElement.UseTexture (imageRef);
					}
				} 
				else 
				{
					List<string> tGraphicsList = new List<string> ();
					tGraphicsList.Add ("assets/images/ui_graphics/social_scene/gusteau.png");
					imageRenderElement.SetGraphics (tGraphicsList);	
				}

				bool allowToivisit = SCUserDetailsManager.Instance.IsHelperIdExistInGiftSentList(friendInfo.mFriendUniqueID);

				rGiftControl.SetIsActive (!allowToivisit);

				CTextImageElement curFriendChefNameText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (listItem, 11045);
				curFriendChefNameText.SetShouldDisplayAsTexImage (true);
				string tMakeShortName = SCUtilities.MakeFriendNameShort (friendInfo.mFriendName);
				curFriendChefNameText.SetText (tMakeShortName);

				CTextImageElement curFriendChefStarText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (listItem, 11042);
				int tStarNumb = friendInfo.mStarNumber;
				if (tStarNumb > 0) 
				{
					curFriendChefStarText.SetText (tStarNumb.ToString ()); 	
				} 
				else 
				{
					curFriendChefStarText.renderElement.SetIsVisible (false);
					listItem.ChildWithTag (9107).SetIsVisible (false);
				}

				CTextImageElement curFriendChefLevelText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (listItem, 11043);
				curFriendChefLevelText.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL")); 	

				CTextImageElement curFriendChefLevelStatText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (listItem, 11044);
				curFriendChefLevelStatText.SetText (friendInfo.mLevelNumber.ToString ());
			}
		}

		/// <summary>
		/// Applies the selected row, then refills the gift data, redrawing rows in place only when
		/// a reward was credited; a clear finishes instead through ListElementFadeAnimationEnd. The
		/// received-gifts indicator tagged 4717 on the main UI stays visible while any received
		/// gift remains.
		/// </summary>
		public void CollectOrClearGifts()
		{
			bool tResult = UpdateCollectOrClearGift();
			ReloadGiftInfo(false, tResult);
			SCUserInterfaceScene tUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			CRenderElement tReceivedGifts = tUIScene.renderElement.ChildWithTag(4717);
			if(SCFriendInfoManager.Instance.GetGiftReceivedCount() > 0)
			{
				tReceivedGifts.SetIsVisible(true);
			}
			else
			{
				tReceivedGifts.SetIsVisible(false);
			}
		}

		/// <summary>
		/// Senders that are neither a follower nor a friend, by unique id or Facebook id, get a
		/// visit instead of a gift; otherwise the send goes through the daily limit check as for
		/// tag 10042.
		/// </summary>
		public void SendGiftOrVisitSender()
		{
			bool tShouldShowSendGift = true;
			CListElement tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,60402);
			CPoint tCurrentElementIndex = tListElement.GetCurrentIndex();

			if(tCurrentElementIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentElementIndex.x + (int)tCurrentElementIndex.y;
				SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo[tObjIndex];

				if(!SCFriendInfoManager.Instance.CheckIsFollowerOrFriendForId(tFriendInfo.mFriendUniqueID) && !SCFriendInfoManager.Instance.CheckIsFollowerOrFriendForId(tFriendInfo.mFriendFBID))
				{
					tShouldShowSendGift = false;
				}
			}

			if(tShouldShowSendGift)
			{
				if(!IsMaxLimitToSendGiftReached())
				{
					SendGiftToFriend();
				}	 
				else
				{
					ShowMaxLimitToSendGiftReached();
				}
			}
			else
			{
				VisitFriendScene();
			}
		}
		
		/// <summary>
		/// State 2 collects, state 4 visits, and any other state or no selection does nothing.
		/// </summary>
		public void CollectGiftOrVisitSender()
		{
			CListElement tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,60402);
			CPoint tCurrentElementIndex = tListElement.GetCurrentIndex();

			if(tCurrentElementIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentElementIndex.x + (int)tCurrentElementIndex.y;
				SCFriendRequestAndGiftInfo tFriendInfo = mFriendRequestAndGiftInfo[tObjIndex];
				if(tFriendInfo.mPostState == 2)
				{
					CollectGiftFromFriend();
				}
				else if(tFriendInfo.mPostState == 4)
				{
					VisitFriendScene();
				}
			}
		}

		/// <summary>
		/// End callback of the clear fade from UpdateCollectOrClearGift. It removes the selected
		/// row from the gift list, or from the friend list when that tab is current, re-enables its
		/// input, and sets scrolling from mFriendRequestAndGiftInfo's count before the refill
		/// against a column limit of 4, or 5 when IsDeviceIPad is true. Example: 3 entries on a
		/// phone turn scrolling off. The gift data is then refilled without reloading the list.
		/// </summary>
		public void ListElementFadeAnimationEnd(object inAnimation)
		{
			CListElement tFriendListElement 							= null;
			
			if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
			{
				tFriendListElement 										= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 9032);
			}
			else
			{
				tFriendListElement 										= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			}
			CPoint tCurrentIndex 										= tFriendListElement.GetCurrentIndex();
			tFriendListElement.RemoveObjectAtIndex((int)tCurrentIndex.x,(int)tCurrentIndex.y,true,500.0f);
			tFriendListElement.controlElement.SetIsActive(true);
			
			int columnLimit 						= 4;
			if(SCUtilities.IsDeviceIPad())
			{
				columnLimit 						= 5;
			}
			
			if(mFriendRequestAndGiftInfo.Count >= columnLimit)
			{
				tFriendListElement.SetCanScroll(true);
			}
			else
			{
				tFriendListElement.SetCanScroll(false);
			}
			
			ReloadGiftInfo(false,false);
		}


		/// <summary>
		/// Reloads gift data only in one tutorial case: user level exactly 5, tutorial number 91 or
		/// below, and an empty gift list.
		/// </summary>
		public void UpdateChefCircleScene()
		{
			int lUserLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			int lCurrentTutorialNumber = (int)SCTutorialManager.Instance().GetCurrentTutorialNumber();
			
			if (lUserLevelNumber == 5 && lCurrentTutorialNumber <= 91 && mFriendRequestAndGiftInfo.Count == 0) 
			{
				FillFriendGiftInfo ();
				CListElement tGiftListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
				
				if(tGiftListElement != null)
				{
					tGiftListElement.ReloadData(false, 500.0f, false, 0.3f);
				}
			}
		}
	
		/// <summary>
		/// Close handler for the close button, outside taps and the background tap. The tutorial
		/// handler sees tag 10033 first and can keep the dialog open. Otherwise gift info is saved
		/// and a gift check is scheduled one second later on the main UI scene's element rather
		/// than this dialog's, then cached profile textures are dropped before the friend list's
		/// elements are removed and the dialog closes.
		/// </summary>
		public void CloseDialog()
		{
			bool tIsTutorialButtonTouchEnable = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(10033);
			if(!tIsTutorialButtonTouchEnable)
			{
				UpdateAnyServerRelatedInfo();
				
				CListElement tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,9032);
				
				if(tFriendListElement != null)
				{
					ResetListItemImage();
					tFriendListElement.RemoveListElements();
				}
				dialogScene.CloseDialog();
			}
		}

		/// <summary>
		/// Shows or hides the close control tagged 10033, the same tag CloseDialog reports to the
		/// tutorial.
		/// </summary>
		public void ShowCloseButton(bool inState)
		{
			CRenderElement tCloseControl = renderElement.ChildWithTag(10033);
			tCloseControl.SetIsVisible(inState);
		}
		
		/// <summary>
		/// Saves friend gift info now and schedules CheckAndUpdateGiftFromFriends one second later
		/// on the user-interface scene.
		/// </summary>
		public void UpdateAnyServerRelatedInfo()
		{
			SCFriendInfoManager.Instance.SaveFriendGiftInfo();
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.PerformSelectorAfterDelay(SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndUpdateGiftFromFriends,1.0f);
		}

		public void GetRandomChef()
		{
			SCFriendInfoManager.Instance.GetRandomChef();
		}

		/// <summary>
		/// Refills friend data and rebuilds the friend list.
		/// </summary>
		public void FacebookFriendFetchComplete()
		{
			FillFriendInfo();
			CListElement tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,9032);
			tFriendListElement.ReloadData(false, 500.0f, false, 0.3f);
		}
		
		/// <summary>
		/// Updates the login caption and, on the first login recorded in user details, sets the
		/// logged-in flag and shows the login reward: the first collectible entity in list 7 as a
		/// badge, or badge 0 when there is none, with the configured cash amount. Friend info is
		/// refreshed 0.3 seconds later through Invoke, which finds GetFriendsInfo by its name, so
		/// that method must keep its name.
		/// </summary>
		public void FacebookLoginDidComplete()
		{
			UpdateFacebookStatus();
			if(!SCUserDetailsManager.Instance.GetIsLoggedInToFB())
			{
				SCUserDetailsManager.Instance.SetIsLoggedInToFB(true);
				
				List<SCGameEntity> tBadgeList 			= SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 7);
				int tBadgeId						= 0;
				
				if(tBadgeList.Count > 0)
				{
					SCGameEntity tBadgeEntity			= tBadgeList[0];
					
					if(tBadgeEntity != null)
					{
						tBadgeId					= (int)tBadgeEntity.GetEntityID();
					}
				}

				SCUserInterfaceScene mSCUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				mSCUserInterfaceScene.ShowFBLoginBonusText(true);
				mIsLoggedInForFBFirstTime = true;
				mSCUserInterfaceScene.ShowCollectibleCollectedDialog((uint)tBadgeId, SCFestiveRewardConfigManager.Instance.GetFBLoginCashRewardCount(),false,false,3);
				SCEventManager.Instance.SendFacebookLoginEvents(1);
			}
			Invoke ("GetFriendsInfo", 0.3f);
		}

		/// <summary>
		/// Re-evaluates the bonus panels, starts a friend fetch, reloads the lists without
		/// refilling friend data, and asks the manager for gift info.
		/// </summary>
		private void GetFriendsInfo()
		{
			ShowAddFriendRequestDialog();
			SCFriendInfoManager.Instance.GetFriendInfoFromServer(false);
			UpdateFriendInfo (false);
			SCFriendInfoManager.Instance.GetFriendRequestAndGiftInfo ();
		}

		public void FacebookLoginDidFail()
		{
			
		}
		
		/// <summary>
		/// Saves user state before the manager and the session log out, then refills and reloads
		/// the friend list and switches the caption back to the login text.
		/// </summary>
		public void RequestFacebookLogout()
		{
			SCUserStateManager.Instance.SaveUserStateForPlayer(false,false);
			SCFriendInfoManager.Instance.HandleFacebookLogout();
			CFacebookHandler.SharedManager().LogOut();
			UpdateFriendInfo(true);
			UpdateFacebookStatus();
		}
		
		public void FacebookLogoutDidComplete()
		{
		}
		
		public void FacebookLogoutDidFail()
		{
		}
		
		/// <summary>
		/// The caption tagged 11048 in the bottom panel follows the session: the logout text while
		/// a session is open, the login text otherwise.
		/// </summary>
		public void UpdateFacebookStatus()
		{
			CRenderElement tParentElement 				= renderElement.ChildWithTag(9037);
			CTextImageElement tFacebookText 			= CRenderElement_Ext.ChildWithTag<CTextImageElement>(tParentElement, 11048);
			
			if(CFacebookHandler.SharedManager().IsSessionOpen())
			{
				tFacebookText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LOGOUT_OF_FB"));
			}
			else
			{
				tFacebookText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LOGIN_TO_FB"));
			}
		}
		
		/// <summary>
		/// Local bookkeeping after a send: shows the sent popup, increments today's count and
		/// redraws the remaining-gift header, stamps the send time for a bot target, adds the
		/// target id to the sent list, and redraws friend and gift rows so their send controls
		/// follow the new state. Nothing past the popup happens without a selected row.
		/// </summary>
		public void GiftSentToFriend() 
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowNotificationPopupUI("gft_frd", 0, 0);
			CListElement tFriendListElement = null;

			if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend) 
			{
				tFriendListElement = renderElement.ChildWithTag(9032).GetComponent<CListElement>();
			}
			else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
			{
				tFriendListElement 										= CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);
			}

			CPoint tCurrentIndex = tFriendListElement.GetCurrentIndex();

			if(tCurrentIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentIndex.x + (int)tCurrentIndex.y;
				string friendId = string.Empty;

				if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend) 
				{
					SCFriendInfo tFriendInfo 							= mFriendInfo[tObjIndex];

					if(tFriendInfo.mIsFBFriend)
					{
						friendId 										= tFriendInfo.mFriendFBID;
					}
					else
					{
						friendId 										= tFriendInfo.mFriendUniqueID;   
					}
				}
				else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
				{
					// For gift rows the recorded id is the unique id when that is a follower or
					// friend, else the Facebook id when that is one, else the sender id.
					SCFriendRequestAndGiftInfo tFriendInfo 				= mFriendRequestAndGiftInfo[tObjIndex];
					friendId 											= tFriendInfo.mFriendFromID;
										
					if(!SCFriendInfoManager.Instance.CheckIsFollowerOrFriendForId(tFriendInfo.mFriendUniqueID))
					{
						if(SCFriendInfoManager.Instance.CheckIsFollowerOrFriendForId(tFriendInfo.mFriendFBID))
						{
							friendId 									= tFriendInfo.mFriendFBID;
						}
					}
					else
					{
						friendId 										= tFriendInfo.mFriendUniqueID; 	
					}
				}

				// Incremented before the header is redrawn, so a limit of 5 with 4 already sent
				// drops the header to 0 and the CC_SEND_GIFT_TOM key.
				SCUserDetailsManager.Instance.SetChefCircleGiftCount(SCUserDetailsManager.Instance.GetChefCircleGiftCount() + 1);

				int tCount 				= GetSendGiftMaxLimitCount();
				int tCurCount			= SCUserDetailsManager.Instance.GetChefCircleGiftCount();
				int tMaxGifts = tCount - tCurCount;
				tMaxGifts = (tMaxGifts < 0) ? 0 : tMaxGifts;

				CTextImageElement tHeaderImageText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11031);
				
				string tKeyName;
				if(tMaxGifts > 1)
				{
					tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT_S");
				}
				else if(tMaxGifts == 1)
				{
					tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT");
				}
				else
				{
					tKeyName = CLocalizationManager.Instance().GetLocalizedStringForKey("CC_SEND_GIFT_TOM");
				}
				tHeaderImageText.SetText(CUtilities.CStringWithFormat(tKeyName, tMaxGifts));

				if(SCBotConfigManager.Instance().CheckIsBotId(friendId))
				{
					SCBotInfoManager.Instance.SetGiftSentToBotTime(friendId,SCGameTimeManager.Instance().GetCurrentTime());
				}
				
				SCUserDetailsManager.Instance.AddFriendIdToGiftSentList(friendId);
				RefreshFriendList();
				UpdateGiftInfo();
			}
		}

		/// <summary>
		/// Records a sent thank-gift for the selected helper, sends the help-tab event and redraws
		/// the helper rows; nothing happens unless the helper tab is current.
		/// </summary>
		public void GiftSentToHelper() 
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowNotificationPopupUI("gft_frd", 0, 0);
			CListElement tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement> (renderElement, 60405);
			CPoint tCurrentIndex = tFriendListElement.GetCurrentIndex();

			if(tCurrentIndex.x >= 0)
			{
				int tObjIndex = (int)tCurrentIndex.x + (int)tCurrentIndex.y;
				string friendId = string.Empty;

				if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelper) 
				{
					SCFriendInfo tFriendInfo = mHelperInfo [tObjIndex];
					friendId = tFriendInfo.mFriendUniqueID;
					SCUserDetailsManager.Instance.AddHelperIdToGiftSentList(friendId);
					SCEventManager.Instance.SendRecentHelpTabEvent (1);
					RefreshHelperList();
				}
			}
		}

		/// <summary>
		/// Friend fetch result: refills and rebuilds the friend list, clears the first-login flag,
		/// re-checks the bonus panels and reports the friend count.
		/// </summary>
		public void GetFriendsCompleted()
		{
			FillFriendInfo();
			CListElement tFriendListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement,9032);
			tFriendListElement.ReloadData(false, 500.0f, false, 0.3f);
			mIsLoggedInForFBFirstTime = false;
			CheckAndShowBonusPanelScene();
			SCEventManager.Instance.SendSocialAddFriendEvent (mFriendInfo.Count);
		}

		public void SendOrRequestGiftCompleted()
		{
		}

		/// <summary>
		/// Gift fetch result: rebuilds the gift list from fresh data and re-checks the bonus
		/// panels.
		/// </summary>
		public void GetRequestOrGiftFromFriendCompleted()
		{
			ReloadGiftInfo(true, false);
			CheckAndShowBonusPanelScene();
		}

		/// <summary>
		/// Brings the top menu back and removes and releases the loading overlay made by
		/// LoadIntroScene, leaving the field null so the next visit request builds a new one.
		/// </summary>
		public void RandomChefFetchFailed()
		{
			SCUserInterfaceScene mUIScene				= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			mUIScene.ShowTopMenu(true);
			mInitialLoadingElement.renderElement.RemoveFromParent();

			if(mInitialLoadingElement != null)
			{
				mInitialLoadingElement.renderElement.Release();
				mInitialLoadingElement = null;
			}
		}

		public void NotifyAcceptCompleted()
		{
		}

		public void NotifyProfileImageLoadingCompleted()
		{
			
		}

		public void NotifyAcceptFailed()
		{
			
		}

		#region List Element Delegate Methods
		/// <summary>
		/// Reports each list's layout as (row count, 1) and turns scrolling on once the rows reach
		/// the column limit of 4, or 5 when IsDeviceIPad is true. Example: 4 friends on a phone
		/// scroll, while the same 4 with IsDeviceIPad true do not. Unknown tags get the zero point.
		/// </summary>
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			CPoint tMyPoint = CGeometry.CPointZero;

			int tColumnLimit 						= 4;
			if(SCUtilities.IsDeviceIPad())
			{
				tColumnLimit 						= 5;
			}

			switch(inListElement.renderElement.GetTag())
			{
				
				//Friends
				case 9032:
				{
					uint tDataCount				= (uint)mFriendInfo.Count;
					tMyPoint 					= CGeometry.CPointMake((float)tDataCount,1);
					if(tDataCount >= tColumnLimit)
					{
						inListElement.SetCanScroll(true);
					}
					else
					{
						inListElement.SetCanScroll(false);
					}
					break;
				}
				//Gift
				case 60402:
				{
					uint tDataCount				= (uint)mFriendRequestAndGiftInfo.Count;
					tMyPoint 					= CGeometry.CPointMake((float)tDataCount,1);
					if(tDataCount >= tColumnLimit)
					{
						inListElement.SetCanScroll(true);
					}
					else
					{
						inListElement.SetCanScroll(false);
					}
					break;
				}

				case 60404:
				{
					uint tDataCount				= (uint)mFriendHelpReqInfo.Count;
					tMyPoint 					= CGeometry.CPointMake((float)tDataCount,1);
					if(tDataCount >= tColumnLimit)
					{
						inListElement.SetCanScroll(true);
					}
					else
					{
						inListElement.SetCanScroll(false);
					}
					break;
				}

				case 60405:
				{
					uint tDataCount				= (uint)mHelperInfo.Count;
					tMyPoint 					= CGeometry.CPointMake((float)tDataCount,1);
					if(tDataCount >= tColumnLimit)
					{
						inListElement.SetCanScroll(true);
					}
					else
					{
						inListElement.SetCanScroll(false);
					}
					break;
				}

				default:
				{
					break;
				}
			}

			return tMyPoint;
		}

		/// <summary>
		/// Routes row creation by list tag to the matching builder; unknown tags get null.
		/// </summary>
		public CRenderElement ListElementItemAtIndex(CListElement inListElement,int inX, int inY)
		{
			CRenderElement tItem = null;
			
			switch(inListElement.renderElement.GetTag())
			{
			case 9032:
			{
				tItem = GetFriendItemAtIndex(inX,inY);
				break;
			}

			case 60402:
			{
				tItem = GetGiftItemAtIndex(inX, inY);
				break;
			}

			case 60404:
			{
				tItem = GetFriendHelpReqItemAtIndex (inX, inY);
				break;
			}

			case 60405:
			{
				tItem = GetHelperItemAtIndex (inX, inY);
				break;
			}

			default:
			{
				break;
			}
			}
			return tItem;
		}
		
		/// <summary>
		/// All four lists use the friend_list schema size; unknown tags get the zero size.
		/// </summary>
		public CSize ListElementItemSize(CListElement inListElement)
		{
			CSize tItemSize 							= CGeometry.CSizeZero;;
			
			switch(inListElement.renderElement.GetTag())
			{
			//Friends
			case 9032:
			{
				tItemSize 								= SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/friend_list");;
				break;
			}
			//Gift
			case 60402:
			{
				tItemSize 								= SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/friend_list");;
				break;
			}

			case 60404:
			{
				tItemSize 								= SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/friend_list");;
				break;
			}
			case 60405:
			{
				tItemSize 								= SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/friend_list");;
				break;
			}
			default:
			{
				break;
			}
			}
			return tItemSize;	
		}
		#endregion
	
		/// <summary>
		/// Animates the bottom panel tagged 9037 by its height: subtracted from origin y for
		/// shouldHide, added to show it. When logged in or with Facebook disabled, the IsDeviceIPad
		/// path adds the height less 30 scaled units, while the phone path also moves the panel's
		/// buttons, captions and labels by 12 units in the opposite direction. The panel's move
		/// ends in ShowSubBgAnimationDidEnd.
		/// </summary>
		public void ShowSubBgAnimation(bool shouldHide=false)
		{
			CRenderElement tSubParentElement			= renderElement.ChildWithTag(9037);
			CRect tFrame								= tSubParentElement.GetFrame();
			CMoveAnimation tMoveAnimation 				= new CMoveAnimation();

			if(shouldHide)
			{
				tMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed,CGeometry.CPointMake(tFrame.origin.x,tFrame.origin.y - tFrame.size.height));
			}
			else
			{
			    if(SCUtilities.IsDeviceIPad())
				{
					if(SCUserDetailsManager.Instance.GetIsLoggedInToFB() || !SCGameStateManager.Instance.IsFacebookEnabled())
					{
						tMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y + tFrame.size.height - SCUtilities.GetUIScaledY(30)));
					}
					else
					{
						tMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y + tFrame.size.height));
					}
				}
				else
				{
					tMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y + tFrame.size.height));

					if(SCUserDetailsManager.Instance.GetIsLoggedInToFB() || !SCGameStateManager.Instance.IsFacebookEnabled())
					{
						float tVerticalOffSet = 12;

						//Buttons
						CRenderElement buttonRenderElement = tSubParentElement.ChildWithTag(10047);
						tFrame									= buttonRenderElement.GetFrame();
						CMoveAnimation customMoveAnimation 			= new CMoveAnimation();
						customMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y - tVerticalOffSet));
						buttonRenderElement.AddAnimation(customMoveAnimation);
						customMoveAnimation.AlwaysPlay 			= true;
						
						buttonRenderElement = tSubParentElement.ChildWithTag(10048);
						tFrame									= buttonRenderElement.GetFrame();
						customMoveAnimation 		= new CMoveAnimation();
						customMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y - tVerticalOffSet));
						buttonRenderElement.AddAnimation(customMoveAnimation);
						customMoveAnimation.AlwaysPlay 			= true;
						
						buttonRenderElement = tSubParentElement.ChildWithTag(10049);
						tFrame									= buttonRenderElement.GetFrame();
						customMoveAnimation 		= new CMoveAnimation();
						customMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y - tVerticalOffSet));
						buttonRenderElement.AddAnimation(customMoveAnimation);
						
						//Text
						buttonRenderElement = tSubParentElement.ChildWithTag(11047);
						tFrame									= buttonRenderElement.GetFrame();
						customMoveAnimation 			= new CMoveAnimation();
						customMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y - tVerticalOffSet));
						buttonRenderElement.AddAnimation(customMoveAnimation);
						customMoveAnimation.AlwaysPlay 			= true;
						
						buttonRenderElement = tSubParentElement.ChildWithTag(11048);
						tFrame									= buttonRenderElement.GetFrame();
						customMoveAnimation 		= new CMoveAnimation();
						customMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y - tVerticalOffSet));
						buttonRenderElement.AddAnimation(customMoveAnimation);
						customMoveAnimation.AlwaysPlay 			= true;
						
						buttonRenderElement = tSubParentElement.ChildWithTag(11049);
						tFrame									= buttonRenderElement.GetFrame();
						customMoveAnimation 		= new CMoveAnimation();
						customMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y - tVerticalOffSet));
						buttonRenderElement.AddAnimation(customMoveAnimation);
						customMoveAnimation.AlwaysPlay 			= true;
						
						//Label
						buttonRenderElement = tSubParentElement.ChildWithTag(9049);
						tFrame									= buttonRenderElement.GetFrame();
						customMoveAnimation 		= new CMoveAnimation();
						customMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y - tVerticalOffSet));
						buttonRenderElement.AddAnimation(customMoveAnimation);
						customMoveAnimation.AlwaysPlay 			= true;
						
						buttonRenderElement = tSubParentElement.ChildWithTag(9050);
						tFrame									= buttonRenderElement.GetFrame();
						customMoveAnimation 		= new CMoveAnimation();
						customMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y - tVerticalOffSet));
						buttonRenderElement.AddAnimation(customMoveAnimation);
						customMoveAnimation.AlwaysPlay 			= true;
						
						buttonRenderElement = tSubParentElement.ChildWithTag(9051);
						tFrame									= buttonRenderElement.GetFrame();
						customMoveAnimation 		= new CMoveAnimation();
						customMoveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(tFrame.origin.x, tFrame.origin.y - tVerticalOffSet));
						buttonRenderElement.AddAnimation(customMoveAnimation);
						customMoveAnimation.AlwaysPlay 			= true;
					}
				}
			}

			tMoveAnimation.SetHandlerTarget(this);
			tMoveAnimation.SetAnimationDidEndSelector(ShowSubBgAnimationDidEnd);
			tSubParentElement.AddAnimation(tMoveAnimation);
			tMoveAnimation.AlwaysPlay					= true;
		}

		/// <summary>
		/// After the panel move, on phones with the tutorial active and step 9202 not completed,
		/// the bottom panel is highlighted over a dim layer.
		/// </summary>
		public void ShowSubBgAnimationDidEnd(object inAnimation)
		{
			//To show the tutorial to highlight the friend's part for the first time
			if(!SCUtilities.IsDeviceIPad() && SCTutorialManager.Instance().GetIsTutorialActive() && !SCTutorialManager.Instance().IsTutorialStepCompleted(9202))
			{
				HighlightBottomScene();
			}
		}

		/// <summary>
		/// On phones it first undoes the highlight from HighlightBottomScene; with Facebook enabled
		/// it sends the shown events and opens an OK and Cancel alert with id 124.
		/// </summary>
		public void ShowLoginAlert()
		{
			if(!SCUtilities.IsDeviceIPad())
			{
				ResetBottomScene();
			}
			
			if(SCGameStateManager.Instance.IsFacebookEnabled())
			{
				SCEventManager.Instance.SendEvent(SCEventNames.T5_FB_LOGIN_ALERT_SHOWN_TO_USER,string.Empty);
				SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_FB_LOGIN_ALERT_SHOWN_TO_USER_APSALAR,string.Empty);
				SCUtilities.ShowAlertDialogForStringOKCancel("FB_LOGIN_HEADER", CLocalizationManager.Instance().GetLocalizedStringForKey("FB_LOGIN_DIALOG"), 124, "OK", "CANCEL");
			}
		}

		/// <summary>
		/// Sends the accepted-login events and starts the Facebook login.
		/// </summary>
		public void LoginInToFacebook()
		{
			SCEventManager.Instance.SendEvent(SCEventNames.T5_FB_LOGIN_ALERT_USER_LOGGED_IN_YES,string.Empty);
			SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_FB_LOGIN_ALERT_USER_LOGGED_IN_YES_APSALAR,string.Empty);
			SCFacebookFriend.Instance.LoginToFacebook();
		}
		
		/// <summary>
		/// Sends the declined-login events and re-evaluates the bonus panels.
		/// </summary>
		public void NotLoggedInToFacebook()
		{
			SCEventManager.Instance.SendEvent(SCEventNames.T5_FB_LOGIN_ALERT_USER_LOGGED_IN_NO,string.Empty);
			SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_FB_LOGIN_ALERT_USER_LOGGED_IN_NO_APSALAR,string.Empty);
			ShowAddFriendRequestDialog();
		}

		/// <summary>
		/// Adds the dim layer first, then brings the bottom panel in front of it; ResetBottomScene
		/// reverses both steps.
		/// </summary>
		public void HighlightBottomScene()
		{
			ShowFadedLayer();
			CRenderElement tSubParentElement			= renderElement.ChildWithTag(9037);
			tSubParentElement.BringToFront();
		}

		public void ResetBottomScene()
		{
			HideFadedLayer();
			CRenderElement tSubParentElement			= renderElement.ChildWithTag(9037);
			tSubParentElement.ResetZOrder();
		}

		/// <summary>
		/// Adds a dim layer tagged 60403 over the dialog frame and brings it to the front. For the
		/// schema type checked here the rect moves to minus its origin x and widens by twice that
		/// origin: origin x 44 and width 480 become x -44 and width 568. HideFadedLayer finds it by
		/// tag.
		/// </summary>
		public void ShowFadedLayer()
		{
			CRenderElement tFadedLayerRenderElement 		= new GameObject().AddComponent<CRenderElement>();
			CRect tTempRect 								= renderElement.GetFrame();
			
			#region IPHONE5
			if (SCSchemaManager.GetSchemaType() == SCSchemaType.eSCSchemaTypeIPhon5)
			{
				tTempRect									= CGeometry.CRectMake(-tTempRect.origin.x, tTempRect.origin.y, tTempRect.size.width + (tTempRect.origin.x * 2), tTempRect.size.height);
			}
			#endregion
			
			tFadedLayerRenderElement.SetFrame(tTempRect);
			tFadedLayerRenderElement.SetTag(60403);
			tFadedLayerRenderElement.SetColor(SCDefaults.SC_TRANS_BLACK_COLOR);
			renderElement.AddChild(tFadedLayerRenderElement);
			tFadedLayerRenderElement.BringToFront();
			tFadedLayerRenderElement.Release();
		}

		public void HideFadedLayer()
		{
			CRenderElement tTransBlackLayer = renderElement.ChildWithTag(60403);
			
			if(tTransBlackLayer != null)
			{
				tTransBlackLayer.RemoveFromParent();
			}
		}

		/// <summary>
		/// Enables or disables input on the current tab's list; any tab other than Friend, Gift or
		/// Help, None included, selects the helper list.
		/// </summary>
		public void HideOrShowListElements(bool shouldEnable)
		{
			CListElement tListElement = null;
			if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeFriend)
			{
				tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 9032);
			}
			else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeGift)
			{
				tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60402);				
			}
			else if(mCurrentTab == SCChefCircleTabNames.eChefCircleSceneTabTypeHelp)
			{
				tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60404);				
			}
			else
			{
				tListElement = CRenderElement_Ext.ChildWithTag<CListElement>(renderElement, 60405);				
			}

			tListElement.SetListEnable(shouldEnable);
		}

	}
}
