/*
 * Eases as 1 - 2^(-10t); 0.5 gives 0.96875 and 1 stays 1.
 */
using System;

namespace Neuron
{
	public class CEaseExpoOut : CEaseBase
	{
		public override float Ease(float t)
		{
			return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
		}
	}
}
