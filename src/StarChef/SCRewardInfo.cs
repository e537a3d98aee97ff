using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A reward the server offers (a Facebook reward, a special reward): its id, time window,
	/// texts, items, the graphics to show by element tag, and the languages it has texts for.
	/// Read from {"id", "strt_tim", "end_tim", "can_rwd", "hdr_key", "desc_key",
	/// "items": [{"id", "amt", "typ"}], "gfx": {tag: [paths]}, "langs": [..]}.
	/// </summary>
	public class SCRewardInfo
	{
		protected int mId;
		protected double mStartTime;
		protected double mEndTime;
		protected bool mCanReward = true;
		protected string mHeaderKey = string.Empty;
		protected string mDescriptionKey = string.Empty;
		protected List<SCRewardItemInfo> mRewardItemInfos = new List<SCRewardItemInfo>();
		protected Dictionary<int, List<string>> mGraphicsInfos = new Dictionary<int, List<string>>();
		protected List<string> mLanguages = new List<string>();

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			if (inJson == null)
			{
				return;
			}
			if (inJson.ContainsKey("id")) mId = Convert.ToInt32(inJson["id"]);
			if (inJson.ContainsKey("strt_tim")) mStartTime = Convert.ToDouble(inJson["strt_tim"]);
			if (inJson.ContainsKey("end_tim")) mEndTime = Convert.ToDouble(inJson["end_tim"]);
			if (inJson.ContainsKey("can_rwd")) mCanReward = Convert.ToBoolean(inJson["can_rwd"]);
			if (inJson.ContainsKey("hdr_key")) mHeaderKey = Convert.ToString(inJson["hdr_key"]);
			if (inJson.ContainsKey("desc_key")) mDescriptionKey = Convert.ToString(inJson["desc_key"]);
			mRewardItemInfos.Clear();
			List<object> aItems = inJson.ContainsKey("items") ? inJson["items"] as List<object> : null;
			if (aItems != null)
			{
				foreach (object aEntry in aItems)
				{
					SCRewardItemInfo aItem = new SCRewardItemInfo();
					aItem.LoadFromJson(aEntry as Dictionary<string, object>);
					mRewardItemInfos.Add(aItem);
				}
			}
			mGraphicsInfos.Clear();
			Dictionary<string, object> aGraphics = inJson.ContainsKey("gfx") ? inJson["gfx"] as Dictionary<string, object> : null;
			if (aGraphics != null)
			{
				foreach (KeyValuePair<string, object> aEntry in aGraphics)
				{
					List<string> aPaths = new List<string>();
					foreach (object aPath in (List<object>)aEntry.Value)
					{
						aPaths.Add(Convert.ToString(aPath));
					}
					mGraphicsInfos[Convert.ToInt32(aEntry.Key)] = aPaths;
				}
			}
			mLanguages.Clear();
			List<object> aLanguages = inJson.ContainsKey("langs") ? inJson["langs"] as List<object> : null;
			if (aLanguages != null)
			{
				foreach (object aLanguage in aLanguages)
				{
					mLanguages.Add(Convert.ToString(aLanguage));
				}
			}
		}

		public int GetId()
		{
			return mId;
		}

		public double GetStartTime()
		{
			return mStartTime;
		}

		public double GetEndTime()
		{
			return mEndTime;
		}

		/// <summary>
		/// The server may offer a reward that can no longer be given ("can_rwd": false).
		/// </summary>
		public bool CanReward()
		{
			return mCanReward;
		}

		public string GetHeaderKey()
		{
			return mHeaderKey;
		}

		public string GetDescriptionKey()
		{
			return mDescriptionKey;
		}

		public List<SCRewardItemInfo> GetRewardItemInfos()
		{
			return mRewardItemInfos;
		}

		public Dictionary<int, List<string>> GetGraphicsInfos()
		{
			return mGraphicsInfos;
		}

		/// <summary>
		/// Whether the reward has texts in the given language.
		/// </summary>
		public bool DoesKeyExists(string inLanguage)
		{
			return mLanguages.Contains(inLanguage);
		}
	}
}
