using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's gifts with the bot players: when each bot last sent the player a gift and
	/// whether it was accepted, and when the player last sent one to each bot. A bot answers an
	/// accepted gift with a new one once the player has sent it a gift since. Saved with the
	/// player's game under "bot_info".
	/// </summary>
	public class SCBotInfoManager
	{
		private static SCBotInfoManager _instance;
		protected Dictionary<string, double> mGiftSentByBotTimes = new Dictionary<string, double>();
		protected HashSet<string> mAcceptedGifts = new HashSet<string>();
		protected Dictionary<string, double> mGiftSentToBotTimes = new Dictionary<string, double>();
		protected bool mIsDataUpdated;
		protected bool mIsSentToServer;
		protected double mUpdateToken;

		public static SCBotInfoManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCBotInfoManager();
				}
				return _instance;
			}
		}

		public void DeleteInstance()
		{
			mGiftSentByBotTimes.Clear();
			mAcceptedGifts.Clear();
			mGiftSentToBotTimes.Clear();
			mIsDataUpdated = false;
			mIsSentToServer = false;
		}

		/// <summary>
		/// Every bot starts with no gifts either way.
		/// </summary>
		public void SetInitialBotInfo()
		{
			foreach (SCBotInfo bot in SCBotConfigManager.Instance().GetBotInfoMap())
			{
				if (!mGiftSentByBotTimes.ContainsKey(bot.mId))
				{
					mGiftSentByBotTimes[bot.mId] = 0;
					mIsDataUpdated = true;
				}
			}
		}

		/// <summary>
		/// A bot whose gift was accepted and that the player has sent a gift to since sends a new
		/// gift now.
		/// </summary>
		public void UpdateBotInfo()
		{
			double now = SCGameTimeManager.Instance().GetCurrentTime();
			foreach (string id in new List<string>(mAcceptedGifts))
			{
				double sentToBot;
				if (mGiftSentToBotTimes.TryGetValue(id, out sentToBot) && sentToBot > GetTime(mGiftSentByBotTimes, id))
				{
					SetGiftSentByBotTime(id, now);
				}
			}
		}

		protected double GetTime(Dictionary<string, double> inTimes, string inId)
		{
			double time;
			return inTimes.TryGetValue(inId, out time) ? time : 0;
		}

		public void SetGiftSentByBotTime(string inId, double inTime)
		{
			mGiftSentByBotTimes[inId] = inTime;
			mAcceptedGifts.Remove(inId);
			mIsDataUpdated = true;
		}

		public void SetGiftSentToBotTime(string inId, double inTime)
		{
			mGiftSentToBotTimes[inId] = inTime;
			mIsDataUpdated = true;
		}

		/// <summary>
		/// The bots whose gift to the player is waiting.
		/// </summary>
		public List<string> GetGiftSentByBot()
		{
			List<string> ids = new List<string>();
			foreach (KeyValuePair<string, double> pair in mGiftSentByBotTimes)
			{
				if (pair.Value > 0)
				{
					ids.Add(pair.Key);
				}
			}
			return ids;
		}

		/// <summary>
		/// In the tutorial Matt's gift must be there: he sends one now if none is waiting.
		/// </summary>
		public List<string> ForceGiftSentByBot()
		{
			if (GetTime(mGiftSentByBotTimes, SCConstants.BOT_ID_MATT) <= 0)
			{
				SetGiftSentByBotTime(SCConstants.BOT_ID_MATT, SCGameTimeManager.Instance().GetCurrentTime());
			}
			return GetGiftSentByBot();
		}

		public bool GetIsGiftSentByBotAccepted(string inId)
		{
			return mAcceptedGifts.Contains(inId);
		}

		public void GiftSentByBotAccepted(string inId)
		{
			mAcceptedGifts.Add(inId);
			mIsDataUpdated = true;
		}

		/// <summary>
		/// The bot's gift is gone from the player's list.
		/// </summary>
		public void RemoveGiftSentByBot(string inId)
		{
			if (mGiftSentByBotTimes.ContainsKey(inId))
			{
				mGiftSentByBotTimes[inId] = 0;
			}
			mIsDataUpdated = true;
		}

		public void SaveBotInfoToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			if (mIsDataUpdated || mIsSentToServer || !inOnlyUpdated)
			{
				Dictionary<string, object> bots = new Dictionary<string, object>();
				HashSet<string> ids = new HashSet<string>(mGiftSentByBotTimes.Keys);
				ids.UnionWith(mGiftSentToBotTimes.Keys);
				foreach (string id in ids)
				{
					Dictionary<string, object> bot = new Dictionary<string, object>();
					bot.Add("by", GetTime(mGiftSentByBotTimes, id));
					bot.Add("acc", mAcceptedGifts.Contains(id) ? 1 : 0);
					bot.Add("to", GetTime(mGiftSentToBotTimes, id));
					bots.Add(id, bot);
				}
				inWriter.Add("bot_info", bots);
				mIsDataUpdated = false;
				mIsSentToServer = true;
				mUpdateToken = inToken;
			}
		}

		public void LoadSavedBotInfo(Dictionary<string, object> inJsonValue)
		{
			DeleteInstance();
			Dictionary<string, object> bots = null;
			if (inJsonValue != null && inJsonValue.ContainsKey("bot_info"))
			{
				bots = inJsonValue["bot_info"] as Dictionary<string, object>;
			}
			if (bots != null)
			{
				foreach (KeyValuePair<string, object> pair in bots)
				{
					Dictionary<string, object> bot = pair.Value as Dictionary<string, object>;
					mGiftSentByBotTimes[pair.Key] = SCEconomyJSON.GetDouble(bot, "by");
					mGiftSentToBotTimes[pair.Key] = SCEconomyJSON.GetDouble(bot, "to");
					if (SCEconomyJSON.GetInt(bot, "acc") != 0)
					{
						mAcceptedGifts.Add(pair.Key);
					}
				}
			}
		}

		public void UpdatedToServer(double inToken)
		{
			if (mIsSentToServer && (int)inToken == (int)mUpdateToken)
			{
				mIsSentToServer = false;
			}
		}
	}
}
