using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// What the player's device holds for one analytics event until it is sent: the attribute
	/// values gathered, how many times it was sent since the count last started over, and when
	/// it was last sent.
	/// </summary>
	public class SCUserEventInfo
	{
		protected int mID;
		protected int mCount;
		protected double mTimestamp;
		protected Dictionary<int, int> mAttributeValueInfos = new Dictionary<int, int>();

		public SCUserEventInfo(int inID)
		{
			mID = inID;
		}

		public int GetID()
		{
			return mID;
		}

		public int GetCount()
		{
			return mCount;
		}

		public void SetCount(int inCount)
		{
			mCount = inCount;
		}

		public double GetTimestamp()
		{
			return mTimestamp;
		}

		public void SetTimestamp(double inTimestamp)
		{
			mTimestamp = inTimestamp;
		}

		/// <summary>
		/// 0 for an attribute not gathered yet.
		/// </summary>
		public int GetAttributeValue(int inAttributeId)
		{
			int aValue;
			mAttributeValueInfos.TryGetValue(inAttributeId, out aValue);
			return aValue;
		}

		public void SetAttributeValue(int inAttributeId, int inValue)
		{
			mAttributeValueInfos[inAttributeId] = inValue;
		}

		public Dictionary<int, int> GetAttributeValueInfos()
		{
			return mAttributeValueInfos;
		}

		public void ClearAttributeValueInfos()
		{
			mAttributeValueInfos.Clear();
		}
	}
}
