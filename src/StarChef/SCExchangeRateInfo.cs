/*
 * Holds one currency conversion pair and its rate. LoadFromJson fills it from a parsed JSON
 * dictionary, and the three getters read the values back.
 */
namespace StarChef
{


	public class SCExchangeRateInfo 
	{
		protected string mFromISOCurrencyCode = null;
		
		protected string mToISOCurrencyCode	= null;
		
		protected double mExchangeRate = 0.0;
		
		public SCExchangeRateInfo()
		{
			
			mExchangeRate = 0.0;	
			
		}
		
		~SCExchangeRateInfo()
		{
				
		}
		
		public virtual void LoadFromJson(System.Collections.Generic.Dictionary<string,object> inJsonValue)
		{
			if(inJsonValue == null)
				return;
			
			// Each non-null load resets both codes to empty, so a missing key gives an empty code
			// rather than null. The rate is not reset, so it keeps its previous value when "er" is
			// absent.
			mFromISOCurrencyCode = string.Empty;
			mToISOCurrencyCode = string.Empty;
			
			if(inJsonValue.ContainsKey("fcc"))
			{
				mFromISOCurrencyCode = inJsonValue["fcc"] as string;
			}
			
			if(inJsonValue.ContainsKey("tcc"))
			{
				mToISOCurrencyCode = inJsonValue["tcc"] as string;
			}
			
			if(inJsonValue.ContainsKey("er"))
			{
				mExchangeRate = System.Convert.ToDouble( inJsonValue["er"] );
			}
		}
		
		public string GetFromISOCurrencyCode()
		{
			return mFromISOCurrencyCode;	
		}	
		
		public string GetToISOCurrencyCode()
		{
			return mToISOCurrencyCode;	
		}	
		
		public double GetExchangeRate()
		{
			return mExchangeRate;	
		}	

		
	}
	
}// namespace StarChef	
