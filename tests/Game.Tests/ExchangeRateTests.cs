/*
 * Checks that SCExchangeRateInfo reads its currency codes and rate from a dictionary, and what a
 * second, partial load leaves behind.
 */
using System.Collections.Generic;
using StarChef;
using Xunit;

namespace Game.Tests
{
	public class ExchangeRateTests
	{
		[Fact]
		public void LoadFromJsonReadsCodesAndKeepsRateWhenAbsent()
		{
			SCExchangeRateInfo info = new SCExchangeRateInfo();
			info.LoadFromJson(new Dictionary<string, object> { { "fcc", "USD" }, { "tcc", "INR" }, { "er", 83.5 } });
			Assert.Equal("USD", info.GetFromISOCurrencyCode());
			Assert.Equal("INR", info.GetToISOCurrencyCode());
			Assert.Equal(83.5, info.GetExchangeRate());

			// A number under fcc reads back as null, an absent tcc as empty, and an absent er
			// keeps the 83.5 from the first load.
			info.LoadFromJson(new Dictionary<string, object> { { "fcc", 7 } });
			Assert.Null(info.GetFromISOCurrencyCode());
			Assert.Equal(string.Empty, info.GetToISOCurrencyCode());
			Assert.Equal(83.5, info.GetExchangeRate());
		}
	}
}
