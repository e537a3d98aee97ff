using System;

// Stand-in for the Tapjoy SDK's Tapjoy (offer wall and video ads). Nothing here connects, no video
// plays, and the currency balance is reported as zero; spending does nothing.
namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;
		public static event Action OnVideoStart;
		public static event Action<string> OnVideoError;
		public static event Action OnVideoComplete;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;

		public static void GetCurrencyBalance()
		{
			if (OnGetCurrencyBalanceResponse != null)
				OnGetCurrencyBalanceResponse("points", 0);
		}

		public static void SpendCurrency(int inAmount)
		{
		}
	}
}
