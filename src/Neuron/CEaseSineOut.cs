/*
 * Eases along a quarter sine, slowing at the end; 0.5 gives about 0.707.
 */
using System;

namespace Neuron
{
	public class CEaseSineOut : CEaseBase
	{
		public override float Ease(float t)
		{
			return (float)Math.Sin(t * Math.PI * 0.5);
		}
	}
}
