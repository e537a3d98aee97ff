using System;
using System.Collections.Generic;

using Neuron;
using UnityEngine;

namespace StarChef 
{
	/// <summary>
	/// Profile of another player or oneself for social screens, with ids for the game and two
	/// social networks, level, stars, restaurant name and photo path.
	/// </summary>
	public class SCPlayerInfo
	{
		public SCPlayerInfo()
		{
			mGameID = string.Empty;
            mFBID = string.Empty;
            mGCID = string.Empty;
			mLevel = 0;
			mStar = 0;
			mRestaurantName = string.Empty;
			mPhotoPath = string.Empty;
		}
		~SCPlayerInfo() {}
		
		public virtual void Reset()
		{
			mGameID = string.Empty;
			mFBID = string.Empty;
			mGCID = string.Empty;
			mLevel = 0;
			mStar = 0;
			mRestaurantName = string.Empty;
			mPhotoPath = string.Empty;
		}

		public virtual void LoadFromJson ( Dictionary<string, object> inJsonValue )
		{
			if(inJsonValue != null)
			{
				if(inJsonValue.ContainsKey("gm_id"))
				{
					mGameID =  inJsonValue["gm_id"] as string;
				}
				if (inJsonValue.ContainsKey("fb_id"))
				{
                    mFBID =  inJsonValue["fb_id"] as string;
				}
                if (inJsonValue.ContainsKey("gc_id"))
                {
                    mGCID = inJsonValue["gc_id"] as string;
                }
                if (inJsonValue.ContainsKey("lvl"))
				{
					mLevel = Convert.ToInt32(inJsonValue["lvl"]);
				}
				if (inJsonValue.ContainsKey("str"))
				{
					mStar = Convert.ToInt32(inJsonValue["str"]);
				}			
				// The restaurant name is stored URL-encoded Base64. If decoding fails, only the
				// URL decode is kept. If the key is absent, the previous name stays.
				string encodeReataurantName = string.Empty;
				if(inJsonValue.ContainsKey("r_nm_e"))
                    encodeReataurantName = inJsonValue["r_nm_e"] as string;
				if (encodeReataurantName.Length > 0)
				{
					try
					{
						mRestaurantName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(encodeReataurantName));
					}
					catch(Exception)
					{
						mRestaurantName = SCUtilities.GetURLDecode(encodeReataurantName);
					}
				}
				if (inJsonValue.ContainsKey("p_pt"))
				{
					mPhotoPath = inJsonValue["p_pt"] as string;
				}
			}
		}

		public virtual void StartSaveToJSONWriter ( Dictionary<string, object> inJsonValue )
		{

		}

		public virtual void SaveToJSONWriter ( Dictionary<string, object> inJsonValue )
		{
			inJsonValue.Add("gm_id", mGameID);
			inJsonValue.Add("fb_id", mFBID);
            inJsonValue.Add("gc_id", mGCID);
            inJsonValue.Add("lvl", mLevel);
			inJsonValue.Add("str", mStar);
			// Encodes with Base64 then URL encoding, the reverse of LoadFromJson. An empty name is
			// not written, so loading it back keeps whatever name was there before.
			if (mRestaurantName.Length > 0)
			{
				string encodeRestName;
				try
				{
					encodeRestName = SCUtilities.GetURLEncode(SCUtilities.Base64Encode(mRestaurantName));
				}
				catch(Exception)
				{
					encodeRestName = mRestaurantName;
				}
				inJsonValue.Add("r_nm_e", encodeRestName);
			}
			inJsonValue.Add("p_pt", mPhotoPath);
		}

		public virtual void EndSaveToJSONWriter ( Dictionary<string, object> inJsonValue )
		{

		}
		
		public void SetGameID(string inID) { mGameID = inID; }
        public string GetGameID() { return mGameID; }

        public void SetFBID(string inID) { mFBID = inID; }
        public string GetFBID()	{ return mFBID;	}

        public void SetGCID(string inID) { mGCID = inID; }
        public string GetGCID() { return mGCID; }

		public void SetLevel(int inLevel) { mLevel = inLevel; }
		public int GetLevel() { return mLevel; }

		public void SetStar(int inStars) { mStar = inStars; }
		public int GetStar() { return mStar; }

		public void SetRestaurantName(string inName) { mRestaurantName = inName; }
		public string GetRestaurantName() {	return mRestaurantName;	}

		public void SetPhotoPath(string inPath)	{mPhotoPath =	inPath;	}
		public string GetPhotoPath() { 	return mPhotoPath;	}

		/// <summary>
		/// Starts Facebook requests only for a name or picture that is not cached yet. The results
		/// appear on a later LoadInfo call.
		/// </summary>
		public void FetchExtraInfos()
		{				
			if(!string.IsNullOrEmpty(GetFBID()))
			{
				if (CFacebookHandler.SharedManager().GetProfileNameFromID(GetFBID()).Length <= 0)
				{					
	                CFacebookHandler.SharedManager().StartRequestForUser(GetFBID(), null, null, null);
	            }				
	            if (CFacebookHandler.SharedManager().GetProfilePictureImageRefFromID(GetFBID()) == null)
				{
	                CFacebookHandler.SharedManager().StartRequestForProfilePicture(GetFBID());
	            }
			}
		}
		/// <summary>
		/// Picks a photo and display name from, in order, Facebook, Game Center, the stored
		/// restaurant name, the local user's own restaurant name, then a fixed fallback. Does
		/// nothing unless both elements are given.
		/// </summary>
		public void LoadInfo(CRenderElement inPhotoElement, CTextImageElement inNameText)
		{
			if (inPhotoElement != null && inNameText != null)
			{
				// The texture name is compared to the Game Center id below, to reuse a Game Center
				// photo that is already shown.
				string oldphotoidentifier  = inPhotoElement.CurrentTexture() ? inPhotoElement.CurrentTexture().name : string.Empty;				
				Texture photoTexture = null;
				string name = string.Empty;
				
				SCFriendInfo friendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(GetGameID());
			
				// use facebook first
				if(!string.IsNullOrEmpty(GetFBID()))
				{
					string fbUserName =  CFacebookHandler.SharedManager().GetProfileNameFromID(GetFBID());
					if (!string.IsNullOrEmpty(fbUserName) || CFacebookHandler.SharedManager().GetProfilePictureImageRefFromID(GetFBID()) != null)
					{
						photoTexture = CFacebookHandler.SharedManager().GetProfilePictureImageRefFromID(GetFBID());
						// With no cached Facebook picture, the Facebook name is not used either,
						// even when it is known.
						if(photoTexture)
						{
							//real friends get real names - otherwise we don't allow those names which might be icky to shoe to friends
							if ((friendInfo != null && friendInfo.mIsFBFriend)
								|| ((CFacebookHandler.SharedManager().GetUserID() == GetFBID()) || (SCUIDManager.Instance.GetUIDFromStore() == GetGameID()))) // always let oneself see their own facebook name!
								name = fbUserName;				
						}
					}
				}
				
				// use game center second
				if(string.IsNullOrEmpty(name) && photoTexture == null && !string.IsNullOrEmpty(GetGCID()))
				{
					string gcUserName = SCGameCenterManager.Instance.GetPlayerDisplayNameFromID(GetGCID());
					Texture2D gcUserPhotoTexture = SCGameCenterManager.Instance.GetPlayerPhotoImageRefFromID(GetGCID());
			        if (!string.IsNullOrEmpty(gcUserName) && gcUserPhotoTexture != null )
			        {
						//only use the new texture if different than old.  If the same as before, don't load it again, but reuse old texture for rendering.
						if(oldphotoidentifier != GetGCID())
						{
								photoTexture = gcUserPhotoTexture;
						}
						else
						{
								photoTexture = inPhotoElement.CurrentTexture(); 	
						}
						
						if(photoTexture != null)
						{
							// use data from game center only to users who are in the game center list!...
							if ((friendInfo != null && friendInfo.mIsGCFriend) || (SCUIDManager.Instance.GetUIDFromStore() == GetGameID()))// always let oneself see their own game center name!
									name = gcUserName;									
						}					
			        }
				}
				
			    if (string.IsNullOrEmpty(name))
				{
			        name = GetRestaurantName();	// ...and non-friends get default crappy names
				}

				if (string.IsNullOrEmpty(name) && (SCUIDManager.Instance.GetUIDFromStore() == GetGameID())) // making it redudantly clear that friends get decent names, but terrible local names get a placeholder if all else fails
				{
					name = SCUserDetailsManager.Instance.GetRestaurantNameOfUser(); //	...but always let oneself see their own restaurant name!
				}
				
				if (string.IsNullOrEmpty(name))
				{
			        name = "My Restaurant"; // if all else fails...
				}
				
				// The stored photo path is tried only when nothing else gave a texture. Since name
				// is never empty by this point, the check on name always passes.
				if (photoTexture == null)
				{
					if (!string.IsNullOrEmpty(name))
					{
						photoTexture = CTextureManager.Instance().LoadTextureWithFile(GetPhotoPath(), TextureAlpha.TextureAlphaHigh);
					}
					
					if (photoTexture == null)
					{
						photoTexture = CTextureManager.Instance().LoadTextureWithFile("assets/images/ui_graphics/social_scene/default_photo.png", TextureAlpha.TextureAlphaHigh);
					}
				}
				
				//don't reuse it if the same
				//if photo texture is null, it will just stay as a placeholder if there is one, else black.
				if (photoTexture != null && photoTexture != inPhotoElement.CurrentTexture())
			    {
			        inPhotoElement.ClearGraphics();
			        inPhotoElement.UseTexture(photoTexture);
			    }	
				
				// don't overwrite it if the same
				if (name != inNameText.GetText())
			    {
			        inNameText.SetText(name);
			    }
			}
		}
		
		protected string mGameID;
        protected string mFBID;
        protected string mGCID;
		protected string mRestaurantName;
		protected string mPhotoPath;	
		protected int mLevel;
		protected int mStar;		
	};
}
