using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The star ratings of the star_ratings bundle, by rating.
	/// </summary>
	public class SCStarRatingConfigManager
	{
		private static SCStarRatingConfigManager _instance;
		protected List<SCStarRating> mStarRatings = new List<SCStarRating>();

		public static SCStarRatingConfigManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCStarRatingConfigManager();
			}
			return _instance;
		}

		public void InitFromJSON(List<object> inJsonValue)
		{
			List<Dictionary<string, object>> entries = new List<Dictionary<string, object>>();
			SCEconomyJSON.AddDictionaries(inJsonValue, entries);
			mStarRatings.Clear();
			foreach (Dictionary<string, object> entry in entries)
			{
				SCStarRating rating = new SCStarRating();
				rating.InitFromJSON(entry);
				mStarRatings.Add(rating);
			}
		}

		/// <summary>
		/// Null for a rating the bundle does not have.
		/// </summary>
		public SCStarRating GetStarRatingDetails(uint inStarRating)
		{
			return mStarRatings.Find(inRating => inRating.GetStarRating() == inStarRating);
		}

		public uint GetMaxStarRating()
		{
			uint max = 0;
			foreach (SCStarRating rating in mStarRatings)
			{
				max = Math.Max(max, rating.GetStarRating());
			}
			return max;
		}

		/// <summary>
		/// The rating that unlocks the entity (as its item or its decor item); 0 when none does.
		/// </summary>
		public int GetUnlockStarRatingForItem(uint inEntityId)
		{
			SCStarRating rating = mStarRatings.Find(inRating => inRating.GetUnlockedItemID() == inEntityId
				|| inRating.GetUnlockedDecoItemID() == inEntityId);
			return rating != null ? (int)rating.GetStarRating() : 0;
		}

		public int GetUnlockStarLevel(int inEntityId)
		{
			return GetUnlockStarRatingForItem((uint)inEntityId);
		}

		/// <summary>
		/// The localized chef designation of a rating; empty for an unknown rating.
		/// </summary>
		public string GetChefDesignationName(int inStarRating)
		{
			SCStarRating rating = inStarRating >= 0 ? GetStarRatingDetails((uint)inStarRating) : null;
			return rating != null ? CLocalizationManager.Instance().GetLocalizedStringForKey(rating.GetChefDesignationKey()) : string.Empty;
		}
	}
}
