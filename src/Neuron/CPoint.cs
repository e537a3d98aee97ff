using System;

namespace Neuron
{
	/// <summary>
	/// A point in the engine's screen space (origin top left, y down).
	/// </summary>
	[Serializable]
	public struct CPoint
	{
		public float x;
		public float y;

		public CPoint(float inX, float inY)
		{
			x = inX;
			y = inY;
		}
	}
}
