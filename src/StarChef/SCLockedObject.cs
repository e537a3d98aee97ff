using Neuron;

namespace StarChef
{
	/// <summary>
	/// An object of the saved restaurant that waits for its terrain to unlock before it is placed.
	/// </summary>
	public class SCLockedObject
	{
		public uint mEntityId;
		public CPoint mObjectPos;
		public bool mIsRotated;
		public bool mIsAdded;
	}
}
