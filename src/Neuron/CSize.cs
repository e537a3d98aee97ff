/*
 * A serializable pair of float values, a width and a height.
 */
using System;

namespace Neuron
{
	[Serializable]
	public struct CSize
	{
		public float width;
		public float height;

		public CSize(float inWidth, float inHeight)
		{
			width = inWidth;
			height = inHeight;
		}
	}
}
