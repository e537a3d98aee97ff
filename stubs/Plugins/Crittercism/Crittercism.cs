using System;

// Stand-in for the Crittercism crash-reporting SDK: user names, values and handled exceptions are
// taken and dropped.
public static class Crittercism
{
	public static void SetUsername(string inUsername)
	{
	}

	public static void SetValue(string inKey, string inValue)
	{
	}

	public static void LogHandledException(Exception inException)
	{
	}
}
