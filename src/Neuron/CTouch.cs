using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// One touch as CEventManager hands it to the elements, in the engine's screen space.
	/// </summary>
	public class CTouch
	{
		public CPoint currentPoint;
		public CPoint previousPoint;
		public uint tapCount;
		public float timeInterval;
		public TouchPhase touchPhase;
	}
}
