// Stand-in for the Unity engine: UnityEngine.Ping. It sends nothing: it answers at once while
// Application.internetReachability says the device has a network, and never otherwise.
namespace UnityEngine
{
	public sealed class Ping
	{
		readonly bool mAnswered;

		public Ping(string address)
		{
			this.ip = address;
			mAnswered = Application.internetReachability != NetworkReachability.NotReachable;
		}

		public string ip { get; private set; }
		public bool isDone { get { return mAnswered; } }
	}
}
