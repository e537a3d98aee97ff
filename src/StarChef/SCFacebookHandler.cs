/*
 * Singleton that drives the game's Facebook work: logging in with read permissions, claiming
 * Facebook rewards through a server request, and publishing Open Graph share stories with their
 * rewards. Each asynchronous flow saves the caller's target and complete/fail selectors in fields,
 * hands its own methods to CFacebookHandler or SCNetworkInterface as callbacks, and forwards the
 * outcome to the saved selector. Publishing chains through login and permission requests,
 * re-entering PublishOpenGraphStory with the saved story until it can post or fails. Reward claims
 * made before the game scene finishes loading are queued and replayed by ClaimPendingFBRewards.
 * Because callbacks live in single fields, starting a second login or publish before the first
 * ends overwrites the first caller's selectors.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


namespace StarChef
{
	public class SCFacebookHandler
	{
		/// <summary>
		/// Created once at type initialization and returned by Instance; all the pending-reward and
		/// callback state below lives on this one object.
		/// </summary>
		private static readonly SCFacebookHandler instance = new SCFacebookHandler();
		
		/// <summary>
		/// Reward ids asked for while CanClaimFBReward was false; ClaimFBReward adds each id at
		/// most once and removes it when the request is finally posted.
		/// </summary>
		protected List<string>										mPendingFBRewardIds;
		/// <summary>
		/// Cash and goodies earned by successful shares, summed by OGPublishDidComplete;
		/// ClaimPendingFBShareRewards only shows its alert while either one is above zero.
		/// </summary>
		protected int 												mPendingFBShareRewardCash;
		protected int 												mPendingFBShareRewardGoodies;
		/// <summary>
		/// Set once the share-reward alert has been shown, so later calls to
		/// ClaimPendingFBShareRewards do not open it again until SetFBShareRewardClaimDialogShown
		/// clears it.
		/// </summary>
		protected bool												mFBShareRewardClaimDialogShown;
		/// <summary>
		/// Caller of the current login; OnLoginComplete and OnLoginFailure only invoke the stored
		/// selectors when this is non-null, then ResetLoginInfos clears all three.
		/// </summary>
		protected object											mLoginTarget;
		protected Neuron.CSelectorWithParam							mLoginDidCompleteSel;
		protected Neuron.CSelectorWithParam							mLoginDidFailSel;
		/// <summary>
		/// Story parameters keyed by the kSCFBOG constants; kept between PublishOpenGraphStory and
		/// its login or permission callbacks, which replay them.
		/// </summary>
		protected Dictionary<string,object>							mOGStoryInfos;
		/// <summary>
		/// Caller and selectors of the current publish; as with login, a selector only fires when
		/// both the target and that selector are non-null.
		/// </summary>
		protected object											mOGTarget;
		protected Neuron.CSelectorWithParam							mOGDidCompleteSel;
		protected Neuron.CSelectorWithParam							mOGDidFailSel;
		protected string 											mProfileFacebookId;
		//========================================================================================//
		#region //constant
		public static string kSCFBOGShareRewardAmount 				= "shr_rwd_amt";
		/// <summary>
		/// Keys read from the story dictionary: OGPublishDidComplete indexes amount, source and
		/// story id directly, so they must be present, and reads the type only when the amount is
		/// positive.
		/// </summary>
		public static string kSCFBOGShareRewardType					= "shr_rwd_type";
		public static string kSCFBOGShareSource						= "shr_src";
		public static string kSCFBOGShareItemID						= "shr_itm_id";
		public static string kSCFBOGShareStoryID					= "shr_sty_id";
		#endregion
		//========================================================================================//

		public static bool mFBLogingIn = false;
		/// <summary>
		/// Starts with empty collections so Contains, Add and Count calls never meet a null list or
		/// dictionary, and with zero pending share rewards.
		/// </summary>
		public SCFacebookHandler()
		{
			mOGStoryInfos				= new Dictionary<string, object>();
			mPendingFBRewardIds			= new List<string>();
			mLoginTarget				= null;
			mLoginDidCompleteSel		= null;
			mLoginDidFailSel			= null;
			mOGTarget					= null;
			mOGDidCompleteSel			= null;
			mOGDidFailSel				= null;
			mPendingFBShareRewardCash	= 0;
			mPendingFBShareRewardGoodies= 0;
			mFBShareRewardClaimDialogShown = false;
		}
		
		~SCFacebookHandler( )
		{
			SCNetworkInterface.Instance().RemoveAllSectorsForTarget(this);
		}
		
		public static SCFacebookHandler Instance
		{
			get
			{
				return instance;
			}
		}
		
		public void 		SetPendingFBShareRewardCash( int inVal)		{mPendingFBShareRewardCash = inVal;}
		public int 			GetPendingFBShareRewardCash()				{return mPendingFBShareRewardCash;}
		public void 		SetPendingFBShareRewardGoodies( int inVal)	{mPendingFBShareRewardGoodies = inVal;}
		public int 			GetPendingFBShareRewardGoodies()			{return mPendingFBShareRewardGoodies;}
		public void 		SetFBShareRewardClaimDialogShown( bool inVal){mFBShareRewardClaimDialogShown = inVal;}
		public bool			IsFBShareRewardClaimDialogShown()			{return mFBShareRewardClaimDialogShown;}

		public void 		SetProfileFacebookId( string inFacebookId)	{mProfileFacebookId = inFacebookId;}
		public string		GetProfileFacebookId()						{return mProfileFacebookId;}


		/// <summary>
		/// Returns false when there is no UI scene, or when a child tagged FB_REWARD_CLAIM whose
		/// SCFBRewardClaimDialog component holds the same reward id is already open, so one reward
		/// never gets two claim dialogs. Tagged children without that component are ignored.
		/// Example: an open claim dialog for id 7 makes a second reply for id 7 show nothing.
		/// </summary>
		private bool 	CanShowFBRewardDialog( int inId)
		{
			bool result = true;
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if( userInterfaceScene != null)
			{
				List<Neuron.CRenderElement> fbRewardClaimDialogs= userInterfaceScene.renderElement.ChildsWithTag((uint)SCUserInterfaceScene.CHILD_TAG.FB_REWARD_CLAIM);
				for(int i=0; i<fbRewardClaimDialogs.Count; i++)
				{
					SCFBRewardClaimDialog fbRewardClaimDialog = fbRewardClaimDialogs[i].gameObject.GetComponent<SCFBRewardClaimDialog>();
					if( fbRewardClaimDialog != null && fbRewardClaimDialog.GetRewardInfo().GetId() == inId)
					{
						result = false;
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// True only when the game scene exists and has finished loading; while this is false
		/// ClaimFBReward queues ids instead of posting them.
		/// </summary>
		public bool 	CanClaimFBReward()
		{
			bool result = false;
			if( SCUserInterfaceManager.Instance().GetGameScene() != null && SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted())
			{
				result = true;
			}
			return result;
		}

		//========================================================================================//
		#region //login
		public void 	ResetLoginInfos()
		{
			// Clears the stored caller so a later login result cannot fire a previous caller's
			// selectors.
			mLoginTarget			= null;
			mLoginDidCompleteSel 	= null;
			mLoginDidFailSel	 	= null;
		}
		
		/// <summary>
		/// Stores the caller's selectors, then asks for public profile and friends read access.
		/// Success is routed to OnLoginComplete so friend data and the user event are handled
		/// before the caller hears back; failure goes straight to the caller's fail selector.
		/// </summary>
		public void 	LoginWithReadPermissions( bool inAllowingUI, object inTarget, Neuron.CSelectorWithParam inDidCompleteSel, Neuron.CSelectorWithParam inDidFailSel)
		{
			mLoginTarget			= inTarget;
			mLoginDidCompleteSel 	= inDidCompleteSel;
			mLoginDidFailSel	 	= inDidFailSel;
			
			List<string> permissions = new List<string>();
			permissions.Add(CFacebookHandler.kFBPermissionPublicProfile);
			permissions.Add(CFacebookHandler.kFBPermissionUserFriends);
			
			CFacebookHandler.SharedManager().LoginWithReadPermissions( permissions, inTarget, new Neuron.CSelectorWithParam(OnLoginComplete), inDidFailSel);
		}
		
		/// <summary>
		/// Order matters: friend infos are fetched first, the caller's selector runs next, the
		/// Facebook id is sent as a user event only when it is non-empty, and the stored login
		/// caller is cleared last.
		/// </summary>
		public void 	OnLoginComplete( object inObject)
		{
	        SCFacebookFriend.Instance.FetchUserAndAppFriendInfos();
	        
			if( mLoginTarget != null && mLoginDidCompleteSel != null)
			{
				mLoginDidCompleteSel.Invoke( inObject);
			}
			
			string FacebookId = CFacebookHandler.SharedManager().GetUserID();
			if(FacebookId != string.Empty)
			{			
				SegTar.STEUserEvent userEvent = new SegTar.STEUserEvent();
				userEvent.fbID = FacebookId;			
				SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendUserEvent(userEvent);
			}

			ResetLoginInfos();
		}
		
		/// <summary>
		/// Forwards the failure to the stored caller if there is one, then clears it.
		/// </summary>
		public void 	OnLoginFailure( object inObject)
		{
			if( mLoginTarget != null && mLoginDidFailSel != null)
			{
				mLoginDidFailSel.Invoke( inObject);
			}
			ResetLoginInfos();
		}
		
		/// <summary>
		/// Completes the login only if the friends permission (kFBPermissionUserFriends) was
		/// granted; otherwise asks for that one permission and continues in
		/// UserFriendsReadPermissionRequestDidComplete or UserFriendsReadPermissionRequestDidFail.
		/// </summary>
		public void 	LoginDidComplete( object inObject)
		{
			if( CFacebookHandler.SharedManager().HasGrantedPermission( CFacebookHandler.kFBPermissionUserFriends))
			{
				OnLoginComplete(inObject);
			}
			else
			{
				List<string> permissions = new List<string>();
				permissions.Add(CFacebookHandler.kFBPermissionUserFriends);
				CFacebookHandler.SharedManager().RequestReadPermissions( permissions, this, new Neuron.CSelectorWithParam(UserFriendsReadPermissionRequestDidComplete), new Neuron.CSelectorWithParam(UserFriendsReadPermissionRequestDidFail));
			}
		}
		
		public void 	LoginDidFail( object inObject)
		{
			OnLoginFailure(inObject);
		}
		
		public void 	UserFriendsReadPermissionRequestDidComplete( object inObject)
		{
			OnLoginComplete(inObject);
		}
		
		/// <summary>
		/// A refused friends permission does not fail the login: with the session still open the
		/// user is treated as logged in, and only a closed session reports failure.
		/// </summary>
		public void 	UserFriendsReadPermissionRequestDidFail( object inObject)
		{
			if( CFacebookHandler.SharedManager().IsSessionOpen())
			{
				OnLoginComplete(inObject);
			}
			else
			{
				OnLoginFailure(inObject);
			}
		}
		#endregion
		//========================================================================================//
		#region //FBReward
		
		public bool		HasValidFBRewardItems( SCRewardInfo inRwdInfo)
		{
			// True only for a non-null reward with at least one item where every item is coins,
			// XP, cash or goodies; an empty item list gives false, and the first item of any other
			// type stops the scan.
			bool result 							= false;
			if( inRwdInfo != null)
			{
				List<SCRewardItemInfo> fbRwdItemInfos 	= inRwdInfo.GetRewardItemInfos();
				if( fbRwdItemInfos.Count > 0)
				{
					result = true;
					foreach( SCRewardItemInfo fbRwdItemInfo in fbRwdItemInfos)
					{
						if( fbRwdItemInfo.GetRewardType() != (int)SCFBRewardType.eSCRewardTypeCoins && 
						    fbRwdItemInfo.GetRewardType() != (int)SCFBRewardType.eSCRewardTypeXP &&
						    fbRwdItemInfo.GetRewardType() != (int)SCFBRewardType.eSCRewardTypeCash &&
						    fbRwdItemInfo.GetRewardType() !=  (int)SCFBRewardType.eSCRewardTypeGoodies)
						{
							result = false;
							break;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns at most one icon path, chosen by the item's reward type; null input or any other
		/// type yields an empty list rather than null.
		/// </summary>
		public List<string>	GetIcons( SCRewardItemInfo inRwdItmInfo)
		{
			List<string> result = new List<string>();
			if( inRwdItmInfo != null)
			{
				switch( (SCFBRewardType)inRwdItmInfo.GetRewardType())
				{
				case SCFBRewardType.eSCRewardTypeCash:
					result.Add("assets/images/ui_graphics/gameplay_scene/cash_icon.png");
					break;
				case SCFBRewardType.eSCRewardTypeCoins:
					result.Add("assets/images/ui_graphics/gameplay_scene/coin_icon.png");
					break;
				case SCFBRewardType.eSCRewardTypeXP:
					result.Add("assets/images/ui_graphics/gameplay_scene/xp_icon.png");
					break;
				case SCFBRewardType.eSCRewardTypeGoodies:
					result.Add("assets/images/ui_graphics/gameplay_scene/goodies_icon.png");
					break;
				default:
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// When the game is loaded, posts the reward-info request for the id and drops it from the
		/// pending list; otherwise queues it once, so repeated calls before loading leave a single
		/// entry. The reply arrives in FBRewardInfoRequestDidComplete.
		/// </summary>
		public void ClaimFBReward( string inId)
		{
			if( CanClaimFBReward())
			{
				Dictionary< string, object > lDataDictionary = new Dictionary< string, object >();
				lDataDictionary.Add( "rwd_id", inId);
				SCNetworkInterface.Instance().PostRequest( lDataDictionary, SC_MESSAGE_TYPE.SCM_FB_REWARD_INFO, this, null, FBRewardInfoRequestDidComplete, FBRewardInfoRequestDidFail);
				if( mPendingFBRewardIds.Contains( inId))
				{
					mPendingFBRewardIds.Remove( inId);
				}
			}
			else if( !mPendingFBRewardIds.Contains( inId))
			{
				mPendingFBRewardIds.Add( inId);
			}
		}
		
		public void ClaimPendingFBRewards()
		{
			if( mPendingFBRewardIds != null)
			{
				// Iterates a copy because ClaimFBReward removes ids from mPendingFBRewardIds;
				// indexing the live list with pending a, b would remove a, shift b to index 0 and
				// end the loop at index 1, skipping b. While the game is still loading, each id
				// simply stays queued.
				List<string> pendingIds = new List<string>( mPendingFBRewardIds);
				for( int i=0; i<pendingIds.Count; i++)
				{
					ClaimFBReward( pendingIds[i]);
				}
			}
		}
		
		public void ClaimPendingFBShareRewards()
		{
			if( GetPendingFBShareRewardCash() > 0 || GetPendingFBShareRewardGoodies() > 0)
			{
				// Shows the success alert only if it has not been shown yet and the game scene has
				// finished loading; the flag is set right after so repeated calls do not stack
				// alerts. The pending amounts are left unchanged here.
				if( IsFBShareRewardClaimDialogShown() == false && SCUserInterfaceManager.Instance().GetGameScene() != null && SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted())
				{
				    SCUtilities.ShowAlertDialogForString( "FB_SHR_SUCCESS_HEAD", CLocalizationManager.Instance().GetLocalizedStringForKey( "FB_SHR_SUCCESS_DESC"), (int)CMessageBoxDialog.DIALOG_TYPE.OK, "FB_SHR_CLAIM", string.Empty);
					SetFBShareRewardClaimDialogShown( true);
				}
			}
		}

		public void		FBRewardInfoRequestDidStart( object inObject)
		{
		}

		public void		FBRewardInfoRequestDidComplete( object in_pInPacket)
		{
			// The reply needs message_type and message_data; only status 301 with type
			// SCR_FB_REWARD_INFO and an rwd_inf entry leads to a dialog, and every other reply is
			// dropped silently.
			Dictionary<string,object> lInDict = in_pInPacket as Dictionary<string,object>;
			if( lInDict.ContainsKey( "message_type"))
			{
				int lMessageType = 0;			
				lMessageType =  System.Convert.ToInt32(lInDict["message_type"]);
				
				//check for data, if we get here, there should be some sort of data in here...
				Dictionary<string, object> lDataDictionary = lInDict["message_data"] as Dictionary<string,object>;
				
				if( lDataDictionary.ContainsKey( "status"))
				{
					int lStatus = 0;
					lStatus = System.Convert.ToInt32( lDataDictionary["status"]);
					
					if( lStatus == 301)
					{
						//this is a supported service...
						switch( (SC_MESSAGE_TYPE) lMessageType)
						{
						case SC_MESSAGE_TYPE.SCR_FB_REWARD_INFO:
						{	
							if( lDataDictionary.ContainsKey( "rwd_inf"))
							{
								Dictionary<string, object>	fbRwdInfoJson 					= lDataDictionary["rwd_inf"] as Dictionary<string,object>;					
								SCRewardInfo				fbRwdInfo						= new SCRewardInfo();
								// The parsed reward id is what CanShowFBRewardDialog compares
								// against claim dialogs that are already open.
								fbRwdInfo.LoadFromJson( fbRwdInfoJson);
								
								if( CanShowFBRewardDialog( fbRwdInfo.GetId()))
								{
									SCUserFBRewardInfo			userFBRwdInfo				= SCUserDetailsManager.Instance.GetUserFBRewardInfoWithId( fbRwdInfo.GetId());
									SCUserInterfaceScene 		userInterfaceScene 			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
									// The error dialog is chosen when the reward itself cannot be
									// given, the user's record says it was already claimed, or any
									// item has an unsupported type; otherwise the claim dialog
									// opens. Both are added under the FB_REWARD_CLAIM tag.
									if( fbRwdInfo.CanReward() == false || userFBRwdInfo.GetState() == (int)SCFBRewardState.eSCFBRewardStateClaimed || HasValidFBRewardItems( fbRwdInfo) == false)
									{
										SCFBRewardErrorDialog fbRewardErrorDialog 	= SCDialogManager.Instance.LoadDialogFor< SCFBRewardErrorDialog>( "main_ui/missed_offer", (int)SCDialogScene.DialogType.eSCDialogTypeNoReset, null, new Neuron.CControlElement.TouchHandler(userInterfaceScene.HandleTouchEndEvent));
										fbRewardErrorDialog.SetRewardInfo( fbRwdInfo);
										SCDialogManager.Instance.SetupAndShowDialog( fbRewardErrorDialog.dialogScene, userInterfaceScene.renderScene, userInterfaceScene.renderElement, (uint)SCUserInterfaceScene.CHILD_TAG.FB_REWARD_CLAIM, (uint)SCUserInterfaceScene.LAYER_TAG.APP_GUI, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0,0 );
										fbRewardErrorDialog.renderElement.Release();
									}
									else
									{
										SCFBRewardClaimDialog fbRewardClaimDialog 	= SCDialogManager.Instance.LoadDialogFor< SCFBRewardClaimDialog>( "main_ui/a_gift_for_you", (int)SCDialogScene.DialogType.eSCDialogTypeNoReset, null, new Neuron.CControlElement.TouchHandler(userInterfaceScene.HandleTouchEndEvent));
										fbRewardClaimDialog.SetRewardInfo( fbRwdInfo);
										SCDialogManager.Instance.SetupAndShowDialog( fbRewardClaimDialog.dialogScene, userInterfaceScene.renderScene, userInterfaceScene.renderElement, (uint)SCUserInterfaceScene.CHILD_TAG.FB_REWARD_CLAIM, (uint)SCUserInterfaceScene.LAYER_TAG.APP_GUI, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0,0 );
										fbRewardClaimDialog.renderElement.Release();
									}
								}
							}
						}
							break;
						default:
							break;
						}
					}
				}
			}
		}
		
		public void		FBRewardInfoRequestDidFail( object in_pInPacket)
		{
		}
		#endregion
		//========================================================================================//
		#region //FBPostShare
		
		public void 	PostShareAchievements()
		{
			// Each successful share adds 1 to the progress of all three share achievement tiers at
			// once.
			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier( SCGameCenterHeader.kGCShareTheFun_I, 1);
			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier( SCGameCenterHeader.kGCShareTheFun_II, 1);
			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier( SCGameCenterHeader.kGCShareTheFun_III, 1);
		}
		
		public int		GetErrorCode( object inObject)
		{
			int result 						 	= 0;

			return result;
		}
		
		/// <summary>
		/// Saves the story and caller first, because the login and permission callbacks below
		/// re-enter this method from those fields. An empty dictionary fails at once; with no open
		/// session it logs in, without publish rights it requests them, and only then does it post
		/// through the API.
		/// </summary>
		public void 	PublishOpenGraphStory( Dictionary<string,object> inInfos, object inTarget, Neuron.CSelectorWithParam inDidCompleteSel, Neuron.CSelectorWithParam inDidFailSel)
		{
			mOGStoryInfos				= inInfos;
			mOGTarget					= inTarget;
			mOGDidCompleteSel			= inDidCompleteSel;
			mOGDidFailSel				= inDidFailSel;
			
			if( inInfos.Count > 0)
			{
				if( CFacebookHandler.SharedManager().IsSessionOpen())
				{
					if( CFacebookHandler.SharedManager().CanPublishContents())
					{
						//we are good to go, perform action..
						CFacebookHandler.SharedManager().PublishOpenGraphStoryUsingAPI( inInfos, this, new Neuron.CSelectorWithParam( OGPublishDidComplete), new Neuron.CSelectorWithParam(OGPublishDidFail));
					}
					else
					{
						//we require permissions, request them...
						List<string> permissions = new List<string>();
						permissions.Add( CFacebookHandler.kFBPermissionPublishActions);
						
						CFacebookHandler.SharedManager().RequestPublishPermissions( permissions, this, new Neuron.CSelectorWithParam( OGRequestPublishPermissionsDidComplete), new Neuron.CSelectorWithParam(OGRequestPublishPermissionsDidFail));
					}
				}
				else
				{
					//we need to login...
					LoginWithReadPermissions( true, this, new Neuron.CSelectorWithParam( OGLoginDidComplete), new Neuron.CSelectorWithParam(OGLoginDidFail));
				}
			}
			else
			{
				// With no keys, OGPublishDidFail finds no story id or source, so it shows the
				// alert and calls the fail selector without sending an analytics event.
				OGPublishDidFail(null);
			}
		}
		
		/// <summary>
		/// Replays the last stored request; after a success ResetFBOGInfos has emptied the story,
		/// so the replay fails through OGPublishDidFail without a caller, while after a failure the
		/// story is still stored.
		/// </summary>
		public void 	PublishOpenGraphStory()
		{
			PublishOpenGraphStory(mOGStoryInfos, mOGTarget, mOGDidCompleteSel, mOGDidFailSel);
		}
		
		/// <summary>
		/// Replaces the story with an empty dictionary rather than null, so the ContainsKey checks
		/// in OGPublishDidFail and the Count check in PublishOpenGraphStory stay valid.
		/// </summary>
		public void 	ResetFBOGInfos()
		{
			mOGStoryInfos				= new Dictionary<string, object>();
			mOGTarget					= null;
			mOGDidCompleteSel			= null;
			mOGDidFailSel				= null;
		}
		
		public void		OGPublishDidComplete( object inObject)
		{
            // Requires the amount, source and story id keys; the source is unboxed with a plain
            // int cast, so it must have been stored as an int, whereas the numeric fields go
            // through Convert.
            int 	rewardAmount		= System.Convert.ToInt32( mOGStoryInfos[kSCFBOGShareRewardAmount]);
            SCFBOGShareSource shareSource	=(SCFBOGShareSource)(int)mOGStoryInfos[kSCFBOGShareSource];
			int		storyId				= System.Convert.ToInt32( mOGStoryInfos[kSCFBOGShareStoryID]);
			// Example: an amount of 5 with the cash type and 10 already pending makes pending cash
			// 15, then the alert is offered; other reward types add nothing but the alert check
			// still runs.
			if( rewardAmount > 0)
			{
				int rewardType					= System.Convert.ToInt32( mOGStoryInfos[kSCFBOGShareRewardType]);
				switch( (SCFBShareRewardType)rewardType)
				{
				case SCFBShareRewardType.eSCFBShareRewardTypeCash:
					SetPendingFBShareRewardCash( GetPendingFBShareRewardCash() + rewardAmount);
					break;
				case SCFBShareRewardType.eSCFBShareRewardTypeGoodies:
					SetPendingFBShareRewardGoodies( GetPendingFBShareRewardGoodies() + rewardAmount);
					break;
				default:
					break;
				}
				ClaimPendingFBShareRewards();
			}

			// Maps the story id to the analytics screen sent with the share event; the five chef
			// promotion stories share one screen, and unknown ids send nothing.
			switch( (eSCFBOGStory)storyId)
			{
			case eSCFBOGStory.eSCFBOGStoryAddDishID:
				SCEventManager.Instance.SendFacebookOpenGraphShareEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGDishAdded);
				break;
			case eSCFBOGStory.eSCFBOGStoryDiscoverRecipeID:
				SCEventManager.Instance.SendFacebookOpenGraphShareEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGNewRecipe);
				break;
			case eSCFBOGStory.eSCFBOGStoryExploreCuisineID:
				SCEventManager.Instance.SendFacebookOpenGraphShareEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGExploredCuisine);
				break;
			case eSCFBOGStory.eSCFBOGStoryUnlockDecorID:
				SCEventManager.Instance.SendFacebookOpenGraphShareEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGNewDecorUnlocked);
				break;
			case eSCFBOGStory.eSCFBOGStoryUnlockApplianceID:
				SCEventManager.Instance.SendFacebookOpenGraphShareEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGNewApplianceUnlocked);
				break;
			case eSCFBOGStory.eSCFBOGStoryReachLevelID:
				SCEventManager.Instance.SendFacebookOpenGraphShareEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGLevelUp);
				break;
			case eSCFBOGStory.eSCFBOGStoryBecomeHeadChefID: 		
			case eSCFBOGStory.eSCFBOGStoryBecomeSousChefID: 		
			case eSCFBOGStory.eSCFBOGStoryBecomeStarChefID: 		
			case eSCFBOGStory.eSCFBOGStoryBecomeStationChefID: 	
			case eSCFBOGStory.eSCFBOGStoryBecomeExecutiveChefID: 	
				SCEventManager.Instance.SendFacebookOpenGraphShareEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGChefPromotion);
				break;
			default:
				break;
			}
		
            switch (shareSource)
            {
				// For a star-up share, records the current star rating and level with success true
				// and asks the user interface scene, if present, to recheck the share button.
				case SCFBOGShareSource.eSCFBOGShareSourceStarUp:
				{
					int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					int currentStarRating = (int)SCUserDetailsManager.Instance.GetStarRating();

					SCUserDetailsManager.Instance.SetFBStarUpShareInfos( currentStarRating, currentLevelNumber, true);
					SCUserInterfaceScene _userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					if ( _userInterfaceScene != null )
					{
						_userInterfaceScene.CheckAndShowFBShareButton(true);
					}
				}
				break;

				default:
	                 
                break;
			}
			
			// The caller is notified before the stored story is reset, and achievements are posted
			// last.
			if( mOGTarget != null && mOGDidCompleteSel != null)
			{
				mOGDidCompleteSel.Invoke( inObject);
			}
			ResetFBOGInfos();
			PostShareAchievements();
		}
		
		/// <summary>
		/// Shows the failure alert, then sends a failure event for the story using the same screen
		/// mapping as on success plus an error code, and records a failed star-up share. Unlike
		/// success, the stored story and caller are kept, so PublishOpenGraphStory() can replay
		/// them.
		/// </summary>
		public void		OGPublishDidFail( object inObject)
		{
			SCUtilities.ShowAlertDialogForStringOKCancel( "FB_SHR_FAIL_HEAD", CLocalizationManager.Instance().GetLocalizedStringForKey( "FB_SHR_FAIL_DESC"), (int)CMessageBoxDialog.DIALOG_TYPE.OKCANCEL, "RETRY_LATER", "CANCEL");
			
			// Keys are checked here because this also runs for an empty or cleared story.
			if( mOGStoryInfos != null && mOGStoryInfos.ContainsKey( kSCFBOGShareStoryID))
			{
				int storyId	= System.Convert.ToInt32( mOGStoryInfos[kSCFBOGShareStoryID]);
				int errorCode = GetErrorCode(inObject);
				switch( (eSCFBOGStory)storyId)
				{
				case eSCFBOGStory.eSCFBOGStoryAddDishID:
					SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGDishAdded,errorCode);
					break;
				case eSCFBOGStory.eSCFBOGStoryDiscoverRecipeID:
					SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGNewRecipe,errorCode);
					break;
				case eSCFBOGStory.eSCFBOGStoryExploreCuisineID:
					SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGExploredCuisine,errorCode);
					break;
				case eSCFBOGStory.eSCFBOGStoryUnlockDecorID:
					SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGNewDecorUnlocked,errorCode);
					break;
				case eSCFBOGStory.eSCFBOGStoryUnlockApplianceID:
					SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGNewApplianceUnlocked,errorCode);
					break;
				case eSCFBOGStory.eSCFBOGStoryReachLevelID:
					SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGLevelUp,errorCode);
					break;
				case eSCFBOGStory.eSCFBOGStoryBecomeHeadChefID: 		
				case eSCFBOGStory.eSCFBOGStoryBecomeSousChefID: 		
				case eSCFBOGStory.eSCFBOGStoryBecomeStarChefID: 		
				case eSCFBOGStory.eSCFBOGStoryBecomeStationChefID: 	
				case eSCFBOGStory.eSCFBOGStoryBecomeExecutiveChefID: 	
					SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent((Int32)SegTar.EventScreenIdentifier.EVSC_PopUpFbOGChefPromotion,errorCode);
					break;
				default:
					break;
				}
			}
			
			if( mOGStoryInfos != null && mOGStoryInfos.ContainsKey( kSCFBOGShareSource))
			{
				SCFBOGShareSource shareSource	=(SCFBOGShareSource)(int)mOGStoryInfos[kSCFBOGShareSource];
				switch( shareSource)
				{
				    case SCFBOGShareSource.eSCFBOGShareSourceStarUp:
				    {
					    int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					    int currentStarRating = (int)SCUserDetailsManager.Instance.GetStarRating();

					    SCUserDetailsManager.Instance.SetFBStarUpShareInfos( currentStarRating, currentLevelNumber, false);
					    SCUserInterfaceScene _userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					    if ( _userInterfaceScene != null )
					    {
						    _userInterfaceScene.CheckAndShowFBShareButton(true);
					    }
				    }
				    break;

				    default:
	                 
                        break;
				}
			}
			if( mOGTarget != null && mOGDidFailSel != null)
			{
				mOGDidFailSel.Invoke( inObject);
			}
		}
		
		/// <summary>
		/// Reached through OnLoginComplete after the login that PublishOpenGraphStory started; with
		/// publish rights already granted it restarts the publish, otherwise it requests them
		/// first.
		/// </summary>
		public void		OGLoginDidComplete( object inObject)
		{
			if( CFacebookHandler.SharedManager().HasGrantedPermission( CFacebookHandler.kFBPermissionPublishActions))
			{
				PublishOpenGraphStory( mOGStoryInfos, mOGTarget, mOGDidCompleteSel, mOGDidFailSel);
			}
			else
			{
				//we require permissions, request them...
				List<string> permissions = new List<string>();
				permissions.Add( CFacebookHandler.kFBPermissionPublishActions);
				
				CFacebookHandler.SharedManager().RequestPublishPermissions( permissions, this, new Neuron.CSelectorWithParam( OGRequestPublishPermissionsDidComplete), new Neuron.CSelectorWithParam(OGRequestPublishPermissionsDidFail));
			}
		}
		
		/// <summary>
		/// Login and permission failures pass null, so the caller's fail selector receives null
		/// rather than the Facebook result.
		/// </summary>
		public void		OGLoginDidFail( object inObject)
		{
			OGPublishDidFail(null);
		}
		
		public void		OGRequestPublishPermissionsDidComplete( object inObject)
		{
			// The request can complete without the right being granted, so the grant is checked
			// again; a refusal ends as a publish failure.
			if( CFacebookHandler.SharedManager().HasGrantedPermission( CFacebookHandler.kFBPermissionPublishActions))
			{
				PublishOpenGraphStory( mOGStoryInfos, mOGTarget, mOGDidCompleteSel, mOGDidFailSel);
			}
			else
			{
				OGPublishDidFail(null);
			}
		}
		
		public void		OGRequestPublishPermissionsDidFail( object inObject)
		{
			OGPublishDidFail(null);
		}
		#endregion
		//========================================================================================//
		#region //AdMob
		public void 	InterstitialAdDidClick( object inObject)
		{
			// Reports the click with the main-menu placement and the player's current level.
			int levelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			if( SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf)
			{
				levelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			}
			SCEventManager.Instance.SendInterstitialAdsClickEvent((Int32)SegTar.VideoAdPlacement.VAPlacement_MAIN_MENU, levelNumber);
		}
		#endregion
	}
}
