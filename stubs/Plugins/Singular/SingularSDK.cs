// Stand-in for the Singular attribution SDK's SingularSDK: events are taken and dropped.
public static class SingularSDK
{
	public static void Event(string inName, params object[] inArgs)
	{
	}
}
