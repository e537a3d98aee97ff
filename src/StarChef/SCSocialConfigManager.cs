using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The social_info bundle: the tiers of random gifts between friends ("random_gifts"), by
	/// rising max level.
	/// </summary>
	public class SCSocialConfigManager
	{
		/// <summary>
		/// The chef circle tab with the player's own gifts.
		/// </summary>
		public const int CHEF_CIRCLE_OWN_PROFILE = (int)SCChefCircleTabNames.eChefCircleSceneTabTypeGift;

		private static SCSocialConfigManager _instance;
		protected List<SCSocialGiftInfo> mRandomGiftInfos = new List<SCSocialGiftInfo>();

		public static SCSocialConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCSocialConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mRandomGiftInfos.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "random_gifts"))
			{
				SCSocialGiftInfo info = new SCSocialGiftInfo();
				info.InitFromJSON(entry);
				mRandomGiftInfos.Add(info);
			}
		}

		public List<SCSocialGiftInfo> GetRandomGiftInfos()
		{
			return mRandomGiftInfos;
		}
	}
}
