/*
 * Loads the in-app product config from streaming assets, then buys its first product through the
 * IAP interface and checks that the purchase ends unpaid, with a null product passed to the
 * callback.
 */
using System.Collections.Generic;
using System.IO;
using StarChef;
using UnityEngine;
using UnityEngine.LowLevel;
using Xunit;

namespace Game.Tests
{
	[Collection("Game")]
	public class PurchaseTests
	{
		[Fact]
		public void PurchaseThroughIAPInterfaceEndsUnpaid()
		{
			GameLoop.Reset();
			string bundle = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "assets", "config", "inapp_data.json"));
			SCCashStoreConfigManager.Instance.InitFromJSON((Dictionary<string, object>)SCUtilities.Deserialize(bundle));
			IAPInterface iap = IAPInterface.SharedInstance();
			PlayerLoop.RunFrames(1);
			string productId = SCInappPurchaseManager.Instance.GetAllProductIds()[0];

			// This stays null until the callback runs, so the wait below ends exactly when the
			// callback fires.
			bool? paid = null;
			// It starts non-null, so the null assertion shows that the callback overwrote it.
			string paidProduct = "none";
			iap.PurchaseProduct(productId, 1, (inPaid, inProduct) => { paid = inPaid; paidProduct = inProduct; });

			Assert.True(GameLoop.RunUntil(() => paid != null), "the purchase never ended");
			Assert.False(paid.Value);
			Assert.Null(paidProduct);
		}
	}
}
