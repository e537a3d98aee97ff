/*
 * Eases as 1 - (t-1)^4, slowing at the end; 0.5 gives 0.9375.
 */
namespace Neuron
{
	public class CEaseQuartOut : CEaseBase
	{
		public override float Ease(float t)
		{
			return 1 - (t - 1) * (t - 1) * (t - 1) * (t - 1);
		}
	}
}
