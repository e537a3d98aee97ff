using System.Collections;
using System.Collections.Generic;
using System.Text;
using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The client of the game's server. A request goes out as JSON ({"message_type", "message_data",
	/// "game_id"}) in a POST to the URL given to InitNetworkInteface (a request made before waits for it); the reply is JSON of the same
	/// shape, handed to didComplete as Dictionary&lt;string, object&gt;. A request that gets no reply,
	/// or one that is not JSON, goes to didFail with the error. Callbacks of a target that
	/// RemoveAllSectorsForTarget names are dropped.
	/// </summary>
	public class SCNetworkInterface
	{
		public delegate void NetworkActionHandler(object inObject);

		private class SCRequest
		{
			public object mTarget;
			public NetworkActionHandler mDidComplete;
			public NetworkActionHandler mDidFail;
		}

		private static SCNetworkInterface _instance = null;

		private string mServerURL = string.Empty;
		private bool mIsConnectedToNetwork = true;
		private bool mIsServerReachable = true;
		private List<SCRequest> mPendingRequests = new List<SCRequest>();
		private List<KeyValuePair<byte[], SCRequest>> mWaitingForURL = new List<KeyValuePair<byte[], SCRequest>>();

		public static SCNetworkInterface Instance()
		{
			if (_instance == null)
			{
				_instance = new SCNetworkInterface();
			}
			return _instance;
		}

		public void InitNetworkInteface(string inServerURL)
		{
			mServerURL = inServerURL;
			// Requests made before the interface had its server (the device check at start) go out now.
			foreach (KeyValuePair<byte[], SCRequest> waiting in mWaitingForURL)
			{
				CCoroutineCreator.Instance().MakeCoroutine(WaitForReply(new WWW(mServerURL, waiting.Key), waiting.Value));
			}
			mWaitingForURL.Clear();
		}

		public bool IsConnectedToNetwork()
		{
			return mIsConnectedToNetwork;
		}

		public bool IsServerReachable()
		{
			return mIsServerReachable;
		}

		public void NetworkReachable(bool inIsServerReachable, bool inIsConnectedToNetwork)
		{
			mIsServerReachable = inIsServerReachable;
			mIsConnectedToNetwork = inIsConnectedToNetwork;
		}

		public void RemoveAllSectorsForTarget(object inTarget)
		{
			mPendingRequests.RemoveAll(request => request.mTarget == inTarget);
		}

		/// <summary>
		/// The last flag is taken as the callers pass it; the request goes out the same way.
		/// </summary>
		public void PostRequest(Dictionary<string, object> inData, SC_MESSAGE_TYPE inMessageType, object inTarget,
		                        NetworkActionHandler inDidStart, NetworkActionHandler inDidComplete, NetworkActionHandler inDidFail, bool inFlag = true)
		{
			SCRequest request = new SCRequest();
			request.mTarget = inTarget;
			request.mDidComplete = inDidComplete;
			request.mDidFail = inDidFail;
			mPendingRequests.Add(request);

			Dictionary<string, object> message = new Dictionary<string, object>();
			message.Add("message_type", (int)inMessageType);
			message.Add("message_data", inData);
			message.Add("game_id", SCUIDManager.Instance.GetUIDFromStore());

			if (inDidStart != null)
			{
				inDidStart(inData);
			}
			byte[] body = Encoding.UTF8.GetBytes(SCUtilities.Serialize(message));
			if (string.IsNullOrEmpty(mServerURL))
			{
				mWaitingForURL.Add(new KeyValuePair<byte[], SCRequest>(body, request));
				return;
			}
			CCoroutineCreator.Instance().MakeCoroutine(WaitForReply(new WWW(mServerURL, body), request));
		}

		private IEnumerator WaitForReply(WWW inWWW, SCRequest inRequest)
		{
			yield return inWWW;

			if (!mPendingRequests.Remove(inRequest))
			{
				yield break;
			}
			Dictionary<string, object> reply = null;
			string error = inWWW.error;
			if (string.IsNullOrEmpty(error))
			{
				reply = SCUtilities.Deserialize(inWWW.text) as Dictionary<string, object>;
				if (reply == null)
				{
					error = "the reply is not a message";
				}
			}
			if (reply != null)
			{
				if (inRequest.mDidComplete != null)
				{
					inRequest.mDidComplete(reply);
				}
			}
			else
			{
				DebugLog.Log("Request failed :: " + error);
				if (inRequest.mDidFail != null)
				{
					inRequest.mDidFail(error);
				}
			}
		}
	}
}
