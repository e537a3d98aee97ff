/*
 * Overshoots and oscillates around 1 as it decays; 0 and 1 pass through unchanged.
 */
using System;

namespace Neuron
{
	public class CEaseElasticOut : CEaseBase
	{
		public override float Ease(float t)
		{
			return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * (2 * Math.PI) / 0.3) + 1);
		}
	}
}
