using System;

namespace Neuron
{
	/// <summary>
	/// A rectangle: its top left corner and its size. Colours travel in the same type as
	/// (r, g, b, a) in origin.x, origin.y, size.width, size.height.
	/// </summary>
	[Serializable]
	public struct CRect
	{
		public CPoint origin;
		public CSize size;

		public CRect(float inX, float inY, float inWidth, float inHeight)
		{
			origin = new CPoint(inX, inY);
			size = new CSize(inWidth, inHeight);
		}
	}
}
