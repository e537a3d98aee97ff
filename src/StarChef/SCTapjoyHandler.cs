namespace StarChef
{
	/// <summary>
	/// The game's side of the Tapjoy and SuperSonic video ads: the reward amounts the ad network
	/// reports, waiting to be claimed, and the numbers that tell the video end dialog which ad
	/// ran (2 Tapjoy, 4 SuperSonic, as ShowVideoAdEndDialog is called) and from where (the store
	/// placement of eVideoAdPlacement).
	/// </summary>
	public class SCTapjoyHandler
	{
		public const int TAPJOY_VIDEO_AD_REWARD_SCENE = 2;
		public const int SUPERSONIC_INGREDIENT_REWARD_SCENE = 4;
		public const int SUPERSONIC_STORE_KITCHEN_SCENE = (int)eVideoAdPlacement.eVideoAdPlacementStore;

		private static SCTapjoyHandler _instance;
		protected int mOffersRewardAmount;

		public static SCTapjoyHandler Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCTapjoyHandler();
				}
				return _instance;
			}
		}

		public int GetOffersRewardAmount() { return mOffersRewardAmount; }
		public void SetOffersRewardAmount(int inAmount) { mOffersRewardAmount = inAmount; }

		/// <summary>
		/// The video reward Tapjoy reported, held by CTapjoyManager.
		/// </summary>
		public int GetVideoAdRewardAmount() { return CTapjoyManager.Instance().GetVideoAdRewardAmount(); }
		public void SetVideoAdRewardAmount(int inAmount) { CTapjoyManager.Instance().SetVideoAdRewardAmount(inAmount); }

		/// <summary>
		/// Shows the offer wall reward once the game has loaded and an amount is waiting.
		/// </summary>
		public void ClaimReward()
		{
			if (mOffersRewardAmount > 0 && SCUserInterfaceManager.Instance().GetGameScene() != null
				&& SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOfferWallRewardDialog();
			}
		}
	}
}
