/*
 * Mirror of cubic-in, fast at first; 0.5 maps to 0.875.
 */
namespace Neuron
{
	public class CEaseCubicOut : CEaseBase
	{
		public override float Ease(float t)
		{
			return (t - 1) * (t - 1) * (t - 1) + 1;
		}
	}
}
