/*
 * Writes a snapshot of the user's restaurant, currency, progress, social and in-app stats as a
 * nested dictionary into a caller-supplied writer. It also clears a pending-send flag when the
 * server acknowledges a matching update token.
 */
using System.Collections.Generic;
using Json = System.Collections.Generic.Dictionary<string, object>;

namespace StarChef
{
	public partial class SCUserDetailsManager 
	{
		public void SaveScoreInfoToAuxJSONWriter( Dictionary<string,object> inWriter )
		{
			Dictionary<string,object> toSaveDict	= new Dictionary<string,object>();
			
			// Swaps the stored default-name key for its localized text; the field itself changes,
			// so later saves skip this step.
			if(mRestaurantName == SC_DEFAULT_REST_NAME)
			{
				mRestaurantName = CLocalizationManager.Instance().GetLocalizedStringForKey(SC_DEFAULT_REST_NAME);
			}
			
			// The restaurant name is Base64-encoded and then URL-encoded, while the Facebook name
			// below is only Base64-encoded.
			string restNameB64		= SCUtilities.GetURLEncode(SCUtilities.Base64Encode( mRestaurantName ));
			toSaveDict.Add("rest_name_e",	restNameB64);
			
			toSaveDict.Add("coins",			mCoinsCount);
			toSaveDict.Add("cash", 			mCashCount);
			toSaveDict.Add("goodies", 		mGoodiesCount);
			toSaveDict.Add("purchased_goodies", 		mPurchasedGoodies);
			toSaveDict.Add("xp", 			mXPCount);
			toSaveDict.Add("star",			mStarRating);
			toSaveDict.Add("level",			mLevelNumber);
			toSaveDict.Add("decor",			mDecorPoints);
			
			toSaveDict.Add("max_limit_of_goodies", 		mMaxLimitOfGoodies);
			toSaveDict.Add("goodies_start_time", 		mGoodiesRefillStartTime);
			toSaveDict.Add("last_cash_cdt_time", 		mLastCashCreditAsGiftTime);
			toSaveDict.Add("is_logged_in_fb", 			mIsLoggedInToFB);
			toSaveDict.Add("fb_friend_count", 			mFacebookFriendCount);
			toSaveDict.Add("has_made_inapp", 			mHasMadeInApp);
			toSaveDict.Add("rest_lke_lvl",				mRestaurantLikeLevel);
			toSaveDict.Add("vistor_cnt_tdy",			mVisitorsCntForTody);
			toSaveDict.Add("vistor_cnt_wek",			mVisitorsCntForWeek);
			toSaveDict.Add("vistor_cnt_all",			mVisitorsCntOverAll);
			
			toSaveDict.Add("usr_fb_id",					mUserFacebookInfo.mFaceBookID);
			string userFaceBookNameB64	= SCUtilities.Base64Encode( mUserFacebookInfo.mFaceBookName );
			toSaveDict.Add("usr_fb_name",				userFaceBookNameB64);
			toSaveDict.Add("usr_fb_image",				mUserFacebookInfo.mFaceBookImage);
			
			// Game start and last in-app times are nested under their own key rather than stored
			// flat.
			Dictionary<string,object>	inAppStatDictForSave = new Dictionary<string, object>();
			inAppStatDictForSave.Add("game_start_time", mGameStartTime );
			inAppStatDictForSave.Add("last_in_app_time", mLastInAppTime );
			toSaveDict.Add( "in_app_stat", inAppStatDictForSave );
			
			// Dictionary.Add throws if the writer already holds "u_details", so fill each writer
			// once.
			inWriter.Add("u_details",	toSaveDict);
		}
		
		
		public void UpdatedToServer( double inToken )
		{
			// Both tokens are truncated to int before comparing, so 12.7 and 12.2 both count as 12
			// and match.
			if( mIsSentToServer &&
				((int)inToken == (int)mUpdateToken) )
			{
				mIsSentToServer = false;
			}
		}
	}	
}
