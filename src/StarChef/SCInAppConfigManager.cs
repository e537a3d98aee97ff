using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Currency exchange rates of the inapp_details bundle ("exch_rates": the value of one unit of
	/// each currency code in a common base), used to report purchase prices in one currency.
	/// </summary>
	public class SCInAppConfigManager
	{
		private static SCInAppConfigManager _instance;
		protected Dictionary<string, double> mExchangeRates = new Dictionary<string, double>();

		public static SCInAppConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCInAppConfigManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mExchangeRates.Clear();
			Dictionary<string, object> rates = null;
			if (inJsonValue != null && inJsonValue.ContainsKey("exch_rates"))
			{
				rates = inJsonValue["exch_rates"] as Dictionary<string, object>;
			}
			if (rates != null)
			{
				foreach (KeyValuePair<string, object> pair in rates)
				{
					mExchangeRates[pair.Key] = Convert.ToDouble(pair.Value);
				}
			}
		}

		/// <summary>
		/// How many units of inToCode one unit of inFromCode is worth: 1 for the same code, 0 when
		/// either rate is unknown.
		/// </summary>
		public double GetExchangeRate(string inFromCode, string inToCode)
		{
			if (inFromCode == inToCode)
			{
				return 1;
			}
			double fromRate, toRate;
			if (inFromCode == null || inToCode == null || !mExchangeRates.TryGetValue(inFromCode, out fromRate)
				|| !mExchangeRates.TryGetValue(inToCode, out toRate) || toRate <= 0)
			{
				return 0;
			}
			return fromRate / toRate;
		}
	}
}
