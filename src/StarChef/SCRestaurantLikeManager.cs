using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Restaurant likes: the players who liked the player's restaurant and the like count, as the
	/// server last reported them (asked again every kRefreshInterval seconds), and the restaurants
	/// the player liked this session.
	/// </summary>
	public class SCRestaurantLikeManager
	{
		protected const float kRefreshInterval = 300f;

		private static SCRestaurantLikeManager _instance;
		protected List<SCPlayerInfo> mLikersInfos = new List<SCPlayerInfo>();
		protected int mRestaurantLikes;
		protected HashSet<string> mLikedGameIDs = new HashSet<string>();
		protected float mRefreshAccum = kRefreshInterval;

		public static SCRestaurantLikeManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCRestaurantLikeManager();
				}
				return _instance;
			}
		}

		public List<SCPlayerInfo> GetLikersInfos() { return mLikersInfos; }
		public int GetRestaurantLikes() { return mRestaurantLikes; }

		public List<string> GetLikersGameIDs()
		{
			List<string> ids = new List<string>();
			foreach (SCPlayerInfo info in mLikersInfos)
			{
				ids.Add(info.GetGameID());
			}
			return ids;
		}

		/// <summary>
		/// True when a liker is not among those the player has already seen.
		/// </summary>
		public bool HasAnyPlayerLikedRecently()
		{
			List<string> seen = SCUserDetailsManager.Instance.GetPreviouslyLikedPlayerGameIDs();
			foreach (SCPlayerInfo info in mLikersInfos)
			{
				if (seen == null || !seen.Contains(info.GetGameID()))
				{
					return true;
				}
			}
			return false;
		}

		public bool HasLikedRestaurant(string inGameID)
		{
			return mLikedGameIDs.Contains(inGameID);
		}

		/// <summary>
		/// Likes the restaurant being visited, once.
		/// </summary>
		public void LikeRestaurant()
		{
			string gameID = SCUserStateManager.Instance.GetGameId();
			if (mLikedGameIDs.Add(gameID))
			{
				Dictionary<string, object> param = new Dictionary<string, object>();
				param.Add("game_id", gameID);
				SCNetworkInterface.Instance().PostRequest(param, SC_MESSAGE_TYPE.SCM_VOTE_RESTAURANT, this, null, null, null, true);
			}
		}

		/// <summary>
		/// Asks the server to have a bot like the player's restaurant.
		/// </summary>
		public void CheckAndLikeRestaurantByBot()
		{
			SCNetworkInterface.Instance().PostRequest(new Dictionary<string, object>(), SC_MESSAGE_TYPE.SCM_LIKE_RESTAURANT_BY_BOT,
				this, null, null, null, true);
		}

		public void FetchPlayerExtraInfos()
		{
			foreach (SCPlayerInfo info in mLikersInfos)
			{
				info.FetchExtraInfos();
			}
		}

		public void Update(float inDelta)
		{
			mRefreshAccum += inDelta;
			if (mRefreshAccum >= kRefreshInterval)
			{
				mRefreshAccum = 0;
				SCNetworkInterface.Instance().PostRequest(new Dictionary<string, object>(), SC_MESSAGE_TYPE.SCM_RESTAURANT_LIKES,
					this, null, RestaurantLikesRequestDidComplete, null, true);
			}
		}

		/// <summary>
		/// Takes the like count ("likes"), the likers ("likers") and the restaurant's visitor counts
		/// (today, this week, overall) from the reply's message_data.
		/// </summary>
		public void RestaurantLikesRequestDidComplete(System.Object inObject)
		{
			Dictionary<string, object> reply = inObject as Dictionary<string, object>;
			Dictionary<string, object> data = null;
			if (reply != null && reply.ContainsKey("message_data"))
			{
				data = reply["message_data"] as Dictionary<string, object>;
			}
			if (data != null)
			{
				mRestaurantLikes = SCEconomyJSON.GetInt(data, "likes");
				SCUserDetailsManager.Instance.SetVisitorCountForToday(SCEconomyJSON.GetInt(data, "vistor_cnt_tdy"));
				SCUserDetailsManager.Instance.SetVisitorCountForWeek(SCEconomyJSON.GetInt(data, "vistor_cnt_wek"));
				SCUserDetailsManager.Instance.SetVisitorCountOverAll(SCEconomyJSON.GetInt(data, "vistor_cnt_all"));
				mLikersInfos.Clear();
				foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(data, "likers"))
				{
					SCPlayerInfo info = new SCPlayerInfo();
					info.LoadFromJson(entry);
					mLikersInfos.Add(info);
				}
			}
		}
	}
}
