using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A message from one game object to another, carried by SCMessageDispatcher: its id, the sender,
	/// the receiver, the time it is due and the data that goes with it.
	/// </summary>
	public class SCMessage
	{
		private SCMessagesID mId;
		private uint mSenderId;
		private uint mReceiverId;
		private double mDispatchTime;
		private Dictionary<string, object> mInfo;

		public SCMessage(SCMessagesID inId, uint inSenderId, uint inReceiverId, double inDispatchTime, Dictionary<string, object> inInfo)
		{
			mId = inId;
			mSenderId = inSenderId;
			mReceiverId = inReceiverId;
			mDispatchTime = inDispatchTime;
			mInfo = inInfo;
		}

		public SCMessagesID GetId()
		{
			return mId;
		}

		public uint GetSenderId()
		{
			return mSenderId;
		}

		public uint GetReceiverId()
		{
			return mReceiverId;
		}

		public double GetDispatchTime()
		{
			return mDispatchTime;
		}

		public Dictionary<string, object> GetInfo()
		{
			return mInfo;
		}
	}
}
