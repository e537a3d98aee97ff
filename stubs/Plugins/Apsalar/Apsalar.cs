using System.Collections.Generic;
using UnityEngine;

// Stand-in for the Apsalar analytics SDK: events are taken and dropped.
public class Apsalar : MonoBehaviour
{
	public static void SendEvent(string inEventName, params object[] inArgs)
	{
	}

	public static void SendEvent(Dictionary<string, object> inArgs, string inEventName)
	{
	}
}
