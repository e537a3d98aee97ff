using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Hands messages to the game object they are meant for: at once when they have no delay, else
	/// when DispatchDelayedMessages has counted their delay down (the tile map scene calls it each
	/// frame with the time that passed).
	/// </summary>
	public class SCMessageDispatcher
	{
		private static SCMessageDispatcher _instance = null;

		private double mCurrentTime = 0.0;
		private List<SCMessage> mDelayedMessages = new List<SCMessage>();

		public static SCMessageDispatcher Instance()
		{
			if (_instance == null)
			{
				_instance = new SCMessageDispatcher();
			}
			return _instance;
		}

		/// <summary>
		/// The last flag is taken as the callers pass it; delivery does not depend on it.
		/// </summary>
		public void DispatchMessage(SCMessagesID inId, uint inSenderId, uint inReceiverId, double inDelay, Dictionary<string, object> inInfo, bool inFlag = false)
		{
			SCMessage message = new SCMessage(inId, inSenderId, inReceiverId, mCurrentTime + inDelay, inInfo);
			if (inDelay <= 0.0)
			{
				Discharge(message);
			}
			else
			{
				mDelayedMessages.Add(message);
			}
		}

		public void DispatchDelayedMessages(double inDeltaTime)
		{
			mCurrentTime += inDeltaTime;
			List<SCMessage> dueMessages = mDelayedMessages.FindAll(message => message.GetDispatchTime() <= mCurrentTime);
			mDelayedMessages.RemoveAll(message => message.GetDispatchTime() <= mCurrentTime);
			dueMessages.Sort((first, second) => first.GetDispatchTime().CompareTo(second.GetDispatchTime()));
			foreach (SCMessage message in dueMessages)
			{
				Discharge(message);
			}
		}

		private void Discharge(SCMessage inMessage)
		{
			SCGameObject receiver = SCGameObjectManager.Instance.GetGameObjectFromId(inMessage.GetReceiverId());
			if (receiver != null)
			{
				receiver.HandleMessage(inMessage);
			}
		}
	}
}
