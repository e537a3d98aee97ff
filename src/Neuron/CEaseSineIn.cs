/*
 * Eases along a quarter cosine, slow at first; 0.5 gives about 0.293.
 */
using System;

namespace Neuron
{
	public class CEaseSineIn : CEaseBase
	{
		public override float Ease(float t)
		{
			return 1 - (float)Math.Cos(t * Math.PI * 0.5);
		}
	}
}
