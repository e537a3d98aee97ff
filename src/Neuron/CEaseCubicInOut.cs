/*
 * Cubic ease-in for the first half, mirrored after; 0.5 gives 0.5.
 */
namespace Neuron
{
	public class CEaseCubicInOut : CEaseBase
	{
		public override float Ease(float t)
		{
			return t < 0.5f ? 4 * t * t * t : (t - 1) * (2 * t - 2) * (2 * t - 2) + 1;
		}
	}
}
