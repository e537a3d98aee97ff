/*
 * Mirrors the bounce-out curve, so the bounces come at the start.
 */
namespace Neuron
{
	public class CEaseBounceIn : CEaseBase
	{
		public override float Ease(float t)
		{
			return 1 - CEaseBounceOut.Bounce(1 - t);
		}
	}
}
