/*
 * Eases as 2^(10(t-1)); 0 gives 0 and 0.5 gives 0.03125.
 */
using System;

namespace Neuron
{
	public class CEaseExpoIn : CEaseBase
	{
		public override float Ease(float t)
		{
			return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
		}
	}
}
