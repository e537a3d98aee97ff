/*
 * Festive reward kinds (1 to 5) and a record of one reward's kind, name, start time and end time.
 */
namespace StarChef
{
	public enum SCFestiveRewardType 
	{ 
		eSCFestiveRewardTypeGamePlayAchivement 					= 0x01, 
		eSCFestiveRewardTypeGooglePlayAchivement				= 0x02, 
		eSCFestiveRewardTypeGooglePlayReward					= 0x03,
		eSCFestiveRewardTypeNational							= 0x04,
		eSCFestiveRewardTypeVariousGifts						= 0x05
	};

	public struct SCFestiveRewardInfo
	{
		/// <summary>
		/// This field is stored as an int rather than as SCFestiveRewardType, so comparing it with
		/// the enum needs a cast.
		/// </summary>
		public int mRewardType ;
		public string mRewardName;
		public double mRewardStartTime;
		public double mRewardEndTime;
	};
}
