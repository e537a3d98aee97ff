using System.Collections.Generic;

// Stand-in for Prime31's Localytics (analytics plugin): every call is taken and dropped; there is
// no install id.
namespace Prime31
{
	public static class Localytics
	{
		public static void init(string inAppKey)
		{
		}

		public static void setCustomerId(string inCustomerId)
		{
		}

		public static void startSession()
		{
		}

		public static string getInstallId()
		{
			return string.Empty;
		}

		public static void setCustomDimension(int inDimension, string inValue)
		{
		}

		public static void tagEventWithAttributes(string inEventName, Dictionary<string, string> inAttributes)
		{
		}

		public static void tagEventWithAttributesAndCustomerValue(string inEventName, Dictionary<string, string> inAttributes, long inCustomerValueIncrease)
		{
		}
	}
}
