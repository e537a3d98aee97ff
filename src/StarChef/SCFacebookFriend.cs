/*
 * Runs the Facebook side of adding friends. An entry point gets a session and publish permission,
 * and an app-request dialog invites friends. A successful invite then schedules a fetch of the
 * user's own profile, then of the app friends, and posts both to the game server as an add-friend
 * message. Each step hands a pair of callbacks to the Facebook handler or the network interface,
 * so control moves between these methods instead of returning. Three busy flags, plus the friend
 * info manager's own fetch state, stop the fetch chain from starting twice; each flag is set when
 * its step starts and cleared in that step's callbacks.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    public class SCFacebookFriend
    {
		/// <summary>
		/// Chosen by the entry point: AddFacebookFriend and the constructor set it true,
		/// LoginToFacebook sets it false. FacebookDidLogin reads it to decide whether the invite
		/// dialog opens after login.
		/// </summary>
		private bool mShouldRequestForFriends;
		/// <summary>
		/// Set while the request for the user's own profile is running; FetchUserAndAppFriendInfos
		/// will not start while this or the next two flags are set.
		/// </summary>
		private bool mIsFetchingUserInfos;
		private bool mIsFetchingFriendInfos;
		private bool mIsAddingFriendInfos;
		
		private string mLoggedInUserFacebookID;
		private string mLoggedInUserFacebookUserName;
		private string mLoggedInUserFacebookProfilePicLink;
		/// <summary>
		/// Holds friend ID strings. The invite handler and the fetch chain both replace or refill
		/// it.
		/// </summary>
		private List<object> mFBFriendList;

        /// <summary>
        /// Created once when the type initializes and exposed through Instance.
        /// </summary>
        private static readonly SCFacebookFriend instance = new SCFacebookFriend();

        public static SCFacebookFriend Instance
        {
            get { return instance; }
        }

        // For initializing the values of singleton
        public SCFacebookFriend()
        {
			mFBFriendList = new List<object>();   
			mShouldRequestForFriends = true;
			mIsFetchingUserInfos = false;
			mIsFetchingFriendInfos = false;
			mIsAddingFriendInfos = false;		
        }

        //For Deleting member in singleton class
        ~SCFacebookFriend()
        {
            // Unregisters this object from pending network callbacks before dropping the friend
            // list.
            SCNetworkInterface.Instance().RemoveAllSectorsForTarget(this);
			mFBFriendList.Clear();
			mFBFriendList = null;      
        }
		//**************CALLED FROM IN GAME CHEF CIRCLE OR PLAY WITH FRIEND SCENARIO WHEN FACEBOOK IS NOT LOGGED IN************
		public void LoginToFacebook()
		{
			// Plain login never opens the invite dialog, because FacebookDidLogin sees false and
			// calls FacebookRequestDidLoad(null) instead.
			mShouldRequestForFriends = false;
			// With a session already open, only the publish permission is missing, so only that is
			// requested. Otherwise a full read-permission login runs. Both branches report to the
			// same success and failure callbacks.
			if(CFacebookHandler.SharedManager().IsSessionOpen())
			{
				List<string> permissionList=new List<string>();
				permissionList.Add(CFacebookHandler.kFBPermissionPublishActions);
				CFacebookHandler.SharedManager().RequestPublishPermissions(permissionList,this,new CSelectorWithParam(this.FacebookDidLogin),new CSelectorWithParam(this.FaceBookDidNotLogin));
			}
			else
			{
				mFBFriendList.Clear();
				// Marks a login as in progress; FacebookDidLogin and FaceBookDidNotLogin both
				// clear it.
				SCFacebookHandler.mFBLogingIn = true;
				SCFacebookHandler.Instance.LoginWithReadPermissions(true, this, new CSelectorWithParam(this.FacebookDidLogin), new CSelectorWithParam(this.FaceBookDidNotLogin));
			}			
		}
        //***********CALLED FROM SETTING SCENE WHEN ADDING FRIENDS AND FB USER FRIEND READ PERMISSIONS IS NOT GRANTED******
        public void AddFacebookFriend()
        {
            // True makes FacebookDidLogin open the invite dialog once login or the permission
            // grant finishes.
            mShouldRequestForFriends = true;
			// Takes the shortest route to the dialog: send now if publishing is allowed, ask for
			// publish permission if a session exists, otherwise log in first. This direct send
			// passes no failure callback, unlike the one in FacebookDidLogin.
			if(CFacebookHandler.SharedManager().CanPublishContents())
			{
				string strMessage = (CLocalizationManager.Instance().GetLocalizedStringForKey("INVITE_FRIEND_FB_HEADER"));
                string strTitle = (CLocalizationManager.Instance().GetLocalizedStringForKey("INVITE_FRIEND_FB_SUBJECT"));

				CFacebookHandler.SharedManager().SendRequest(strMessage,strTitle,null,this,new CSelectorWithParam(this.FacebookRequestDidLoad),null);
			}
			else if(CFacebookHandler.SharedManager().IsSessionOpen())
			{
				  List<string> permissionList=new List<string>();
				  permissionList.Add(CFacebookHandler.kFBPermissionPublishActions);
				  CFacebookHandler.SharedManager().RequestPublishPermissions(permissionList, this, new CSelectorWithParam(this.FacebookDidLogin), new CSelectorWithParam(this.FaceBookDidNotLogin));
			}
			else
			{
				SCFacebookHandler.Instance.LoginWithReadPermissions(true, this, new CSelectorWithParam(this.FacebookDidLogin), new CSelectorWithParam(this.FaceBookDidNotLogin)); 
			}	
        }
		//*************CALLED FROM FACEBOOKHANDLER WHEN FACEBOOK USER LOGS IN*********
		public void FacebookDidLogin(object inObject)
		{
			// Only the AddFacebookFriend route gets here with true; failures of this dialog go to
			// FacebookRequestDidFail.
			if(mShouldRequestForFriends)
			{
                string strMessage = (CLocalizationManager.Instance().GetLocalizedStringForKey("INVITE_FRIEND_FB_HEADER"));
                string strTitle = (CLocalizationManager.Instance().GetLocalizedStringForKey("INVITE_FRIEND_FB_SUBJECT"));

				CFacebookHandler.SharedManager().SendRequest(strMessage,strTitle,null,this,new CSelectorWithParam(this.FacebookRequestDidLoad),new CSelectorWithParam(this.FacebookRequestDidFail));	
			}
			else
			{
				// A null result skips the delayed fetch and the response parsing, but the referral
				// events in FacebookRequestDidLoad still fire.
				FacebookRequestDidLoad(null);	
			}	
			
			//*************PLAY WITH FRIENDS STUFF **************
			CRenderElement currentSceneRenderElement = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement;
			SCPlayWithFriendDialog playWithFriendScene=Neuron.CRenderElement_Ext.ChildWithTag<SCPlayWithFriendDialog>(currentSceneRenderElement,(int)SC_GUI_TAGS.PLAY_WITH_FRIEND_DIALOG_TAG,true);
			if(playWithFriendScene!=null && playWithFriendScene.renderElement.IsVisible())
			{
				playWithFriendScene.FacebookLoginDidComplete();	
			}
			//*************PLAY WITH FRIENDS STUFF **************
			//*************CHEF CIRCLE STUFF **************
			SCChefCircleScene	chefCircleScene = Neuron.CRenderElement_Ext.ChildWithTag<SCChefCircleScene>(currentSceneRenderElement,(int)SC_GUI_TAGS.CHEF_CIRCLE_DIALOG_TAG,true);
			
			if(chefCircleScene!=null && chefCircleScene.renderElement.IsVisible())
			{
				chefCircleScene.FacebookLoginDidComplete();	
			}
            //*************FACEBOOK DETAILS STUFF TO SHOWN WHEN PLAYER CLICKS ON PROFILE ON HOMESCREEN  **************
            SCFacebookLoginAlertDialog fbAlertScene = Neuron.CRenderElement_Ext.ChildWithTag<SCFacebookLoginAlertDialog>(currentSceneRenderElement, (int)SC_GUI_TAGS.FACEBOOK_LOGIN_SUCCESSFUL_ALERT_TAG, true);
            if (fbAlertScene != null && fbAlertScene.renderElement.IsVisible())
            {
                fbAlertScene.FacebookLoginDidComplete();
            }

            // After the dialogs are notified, the player state is saved, the login event is sent
            // and the in-progress login marker is cleared.
            SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
            SCEventManager.Instance.SendFacebookLoginEvent(true, 0);
            SCFacebookHandler.mFBLogingIn = false;
		}
        //***************HANDLES IF THE FACEBOOK USER CANCELS THE LOGIN OPERATION********************
        public void FaceBookDidNotLogin(object inObject)
        {
            // Only the login marker is reset; mShouldRequestForFriends keeps whatever the entry
            // point set.
            SCFacebookHandler.mFBLogingIn = false;
        }
		//*******CALLED WHEN FACEBOOK TO USER SEND GIFT REQUEST IS SUCCESSFUL*******
		public void FacebookRequestDidLoad(object inObject)
		{
            Dictionary<string, object> facebookResponce = inObject as Dictionary<string, object>;
			// A non-null dialog result schedules FetchUserAndAppFriendInfos 0.5 seconds later and
			// shows the friend-request popup.
			if(inObject!=null)
			{                
				//********SHOW SUCCESSFUL FACEBOOK FRIEND REQUEST MESSAGE TO USER ON THE SCREEN *************
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(this.FetchUserAndAppFriendInfos),this, 0.5f);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowNotificationPopupUI("frd_rqt", 0, 0.0f);	
			}
			//send apsalar here
			SCEventManager.Instance.SendFBReferralsEvent(1,1);
			SCEventManager.Instance. SendFBReferral_InviteApsalarEvent(2);
            // Null both when inObject is null and when it is not a string-keyed dictionary, so
            // parsing happens only for a dictionary result.
            if (facebookResponce != null)
            {
                // The request ID is stored with the user details, then its key is removed so the
                // remaining keys are treated as recipient entries.
                SCUserDetailsManager.Instance.AddFriendRequestIdToList(Convert.ToString(facebookResponce["request"]));
                facebookResponce.Remove("request");
                //if request is non null that means friend request is sent successfully
                List<string> keyList = new List<string>(facebookResponce.Keys);
                List<string> fbFriendIDList = new List<string>();
                fbFriendIDList.Clear();
                foreach (string key in keyList)
                {
                    // Keeps the values of non-empty keys that do not contain "to". For example,
                    // keys "to[0]"→"111" and "x"→"222" keep only "222".
                    if (key != string.Empty && key.IndexOf("to") == -1)
                    {
                        fbFriendIDList.Add(Convert.ToString(facebookResponce[key]));
                    }
                }

                //we will have to sync the fbFriendList and fbfriendidList so that the server makes entry into friends table
                mFBFriendList.Clear();
                foreach (string fbFriendID in fbFriendIDList)
                {
                    mFBFriendList.Add(fbFriendID);
                }

                // The invite count event is skipped when no IDs were collected.
                if (mFBFriendList.Count > 0)
                {
                    Dictionary<string, object> friendInviteCountData = new Dictionary<string, object>();
                    friendInviteCountData["Friend_invite_count"] = mFBFriendList.Count;
                    Apsalar.SendEvent(friendInviteCountData, "FACEBOOK_ADDFRIEND_SEND_APSALAR");
                }


                //Send the invite event for the friends invited via Facebook
                SCEventManager.Instance.SendInviteFriendEvents(((int)INVITEFRIENDS_ENUM.userInviteNewFriendsViaFB));
            }
		}
        public void FacebookRequestDidFail(object inObject)
        {
            CRenderElement currentSceneRenderElement = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement;
            SCChefCircleScene chefCircleScene = Neuron.CRenderElement_Ext.ChildWithTag<SCChefCircleScene>(currentSceneRenderElement, (int)SC_GUI_TAGS.CHEF_CIRCLE_DIALOG_TAG, true);
            // Only the chef circle dialog is told about a failed request, and only if it is
            // visible.
            if (chefCircleScene != null && chefCircleScene.renderElement.IsVisible())
            {
                chefCircleScene.FacebookLoginDidFail();
            }
        }
        public void FacebookFriendInfoFetchDidComplete(object inObject)
        {
        }
		
		//Called When Fb Friend Permissions is Granted
		public void FBUserFriendsReadPermissionRequestComplete(object inObject)
		{
			// The busy-flag and session checks in FetchUserAndAppFriendInfos still apply, so this
			// call may do nothing.
			FetchUserAndAppFriendInfos	();
		}
		
		public string GetMyFacebookID()
		{
            string str = string.Empty;

            return str;
		}
		//*********CALLED WHEN THE FACEBOOK USER LOGINS TO THE FACEBOOK APPLICATION VIA SCSETTINGSCENE or SCCHEFCIRCLESCENE ************
		public void FetchUserAndAppFriendInfos()
		{
			// Starts only when no profile fetch, friend fetch or server add is pending here and
			// the friend info manager is not fetching. A closed session also does nothing and sets
			// no flag.
			if(!mIsFetchingUserInfos && !mIsFetchingFriendInfos && !mIsAddingFriendInfos && !SCFriendInfoManager.Instance.IsFetchingFriendInfos())
			{
				if(CFacebookHandler.SharedManager().IsSessionOpen())
				{
					//********GENERIC FOR MOST THINGS CHEF CIRCLE OR PLAY WITH FRIEND **************
					mFBFriendList.Clear();
					// The list is cleared first so FetchAppFriendInfosDidComplete fills an empty
					// list.
					CFacebookHandler.SharedManager().StartRequestForMe(this, new CSelectorWithParam(this.RequestForMeDidComplete), new CSelectorWithParam(this.RequestForMeDidFail));
					mIsFetchingUserInfos=true;
				}				
			}
		}
        //**************FACEBOOK IS SUCCESSFUL IN GETTING LOGGED IN USER ID AND HIS FACEBOOK FRIENDS ID***************
        public void RequestForMeDidComplete(object inObject)
		{
			if(inObject!=null)
			{
				Dictionary<string, object> userFbInfoDictionary = inObject as Dictionary<string, object>;
				// A missing "id" or "name" key leaves the value from an earlier call, or null on
				// the first call.
				if(userFbInfoDictionary.ContainsKey("id"))
				{
					mLoggedInUserFacebookID=Convert.ToString(userFbInfoDictionary["id"]);
				}				
					
				if(userFbInfoDictionary.ContainsKey("name"))
				{
					mLoggedInUserFacebookUserName=Convert.ToString(userFbInfoDictionary["name"]);
				}		
			              
				// The large profile picture link is built from the stored ID and sent to the
				// server with the name.
				string imageURL = string.Format("https://graph.facebook.com/{0}/picture?type=large",mLoggedInUserFacebookID);
				List<string> userInfo=new List<string>();
				userInfo.Add(mLoggedInUserFacebookUserName);
				userInfo.Add(imageURL);
				mLoggedInUserFacebookProfilePicLink=imageURL;
				
				SCUserFaceBookInfo facebookInfo=new SCUserFaceBookInfo();
				facebookInfo.mFaceBookID = mLoggedInUserFacebookID;
				facebookInfo.mFaceBookName = mLoggedInUserFacebookUserName;
				facebookInfo.mFaceBookImage = mLoggedInUserFacebookProfilePicLink;
				
				SCUserDetailsManager.Instance.SetUserFacebookInfo(facebookInfo);
			
				// The friend fetch starts only if none is running; its own callbacks clear
				// mIsFetchingFriendInfos.
				if(!mIsFetchingFriendInfos)
				{
					CFacebookHandler.SharedManager().FetchAppFriendsInfos(this, new Neuron.CSelectorWithParam(this.FetchAppFriendInfosDidComplete), new Neuron.CSelectorWithParam(this.FetchAppFriendInfosDidFail));
					mIsFetchingFriendInfos=true;
				}
				mIsFetchingUserInfos = false;					
			}
		}
        //************RequestwasNotsuccessful*********
        public void RequestForMeDidFail(object inObject)
		{
			mIsFetchingUserInfos=false;
		}
        //*********FACEBOOK SAYS THAT USERS FRIEND ID IS COMPLETELY FETCHED****
        public void FetchAppFriendInfosDidComplete(object inObject)
		{
			Dictionary<string, object> friendIDDict=inObject as Dictionary<string, object>;
			if(friendIDDict!=null)
			{			
				// The friend IDs are the dictionary's keys, not its values, and they are appended
				// to the list cleared when the chain started.
				List<string> friendIDKeyList=new List<string>(friendIDDict.Keys);
				foreach(string key in friendIDKeyList)
				{
					mFBFriendList.Add(key);					
				}
				//************GATHER APSALAR STUFF****************
				Dictionary<string, object> friendsAdded = new Dictionary<string, object>();
				// This count includes the user's own ID if the keys contain it. For example, keys
				// "111", "222" and own ID "999" report 3.
				friendsAdded["Friends_added"] = mFBFriendList.Count;
				Apsalar.SendEvent(friendsAdded, ("FACEBOOK_ADDFRIEND_SEND_APSALAR"));

				Dictionary<string, object> setPlayerData=new Dictionary<string, object>();
				Dictionary<string, object> userInfo=new Dictionary<string, object>();
				userInfo.Add("id",mLoggedInUserFacebookID);
				userInfo.Add("name",mLoggedInUserFacebookUserName);
				userInfo.Add("image_link",mLoggedInUserFacebookProfilePicLink);	
				
				// Payload shape: "user_id" maps to the id, name and image_link of the logged-in
				// user, and "friends" maps to a list of ID strings.
				setPlayerData.Add("user_id",userInfo);
				
				List<string> friendArray =new List<string>();
				for(int i=0;i<mFBFriendList.Count;i++)
				{
					// The user's own ID is left out, so the keys above send friends ["111","222"].
					if(Convert.ToString(mFBFriendList[i])!=mLoggedInUserFacebookID)
					{
						friendArray.Add(Convert.ToString(mFBFriendList[i]));	
					}
				}
				setPlayerData.Add("friends",friendArray);
				//*******CALL ADD FRIEND HERE******				
				SCNetworkInterface.Instance().PostRequest(setPlayerData,SC_MESSAGE_TYPE.SCM_ADD_FRIEND,this,
				                                          new SCNetworkInterface.NetworkActionHandler(GameServerRequestDidStart),
				                                          new SCNetworkInterface.NetworkActionHandler(GameServerRequestDidComplete), 
				                                          new SCNetworkInterface.NetworkActionHandler(GameServerRequestDidFail), true);
				// Cleared by GameServerRequestDidComplete or GameServerRequestDidFail.
				mIsAddingFriendInfos=true;
			}
			// Cleared whether or not the result was a dictionary, so a later fetch can start.
			mIsFetchingFriendInfos=false;
		}
        //**************WHEN FACEBOOK FAILS TO GET FRIENDS INFO OF LOGGED IN USER************
        public void FetchAppFriendInfosDidFail(object inObject)
		{
			mIsFetchingFriendInfos=false;
		}
		
		public void GameServerRequestDidStart(object inObject)
		{
		}
        //************ON GAME SERVER HAS ADDED THE FRIEND SUCCESSFULLY***********
        public void GameServerRequestDidComplete(object inObject)
		{
			Dictionary<string, object> serverResponse=inObject as Dictionary<string, object>;
            if (serverResponse.ContainsKey("message_data"))
            {
                int messageType = Convert.ToInt32(serverResponse["message_type"]);
                if (serverResponse.ContainsKey("message_data"))
                {
                    Dictionary<string, object> dataDictionary = serverResponse["message_data"] as Dictionary<string, object>;
                    if (dataDictionary.ContainsKey("status"))
                    {
                        int status = Convert.ToInt32(dataDictionary["status"]);
                        // Status 301 counts as success. Only an SCR_ADD_FRIEND response then
                        // refreshes friend info from the server; other message types are just
                        // logged.
                        if (status == 301)
                        {
                            SC_MESSAGE_TYPE mType = (SC_MESSAGE_TYPE)messageType;
                            switch (mType)
                            {
                                case SC_MESSAGE_TYPE.SCR_ADD_FRIEND:
                                    {
                                        SCFriendInfoManager.Instance.GetFriendInfoFromServer(false);
                                    }
                                    break;
                            }
                            DebugLog.Log("Successful");
                        }
                        else
                        {
                            DebugLog.Log("Failed");
                        }
                    }
                }
            }
			// Cleared for any response, whatever its status, which lets FetchUserAndAppFriendInfos
			// run again.
			mIsAddingFriendInfos=false;			
        }
        //************ON GAME SERVER FAILS TO ADD FRIEND**********
        public void GameServerRequestDidFail(object inObject)
		{
			mIsAddingFriendInfos=false;
		}

        //called when a player profile is deleted
        public void RemoveFriendRequestWithId(string inRequerstId)
        {
            // Deletes the Facebook app request with this ID. No target or callbacks are passed, so
            // the outcome is not reported back.
            CFacebookHandler.SharedManager().DeleteRequest(inRequerstId, null, null, null);
        }
    }
}
