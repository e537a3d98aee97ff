/*
 * Offers a static Log method whose empty body discards every message.
 */
using UnityEngine;

public class DebugLog : MonoBehaviour {

    public static void Log(string str)
    {
    }
}
