/*
 * Eases as 1 + (t-1)^5, slowing at the end; 0.5 gives 0.96875.
 */
namespace Neuron
{
	public class CEaseQuintOut : CEaseBase
	{
		public override float Ease(float t)
		{
			return 1 + (t - 1) * (t - 1) * (t - 1) * (t - 1) * (t - 1);
		}
	}
}
