/*
 * Eases as t(2 - t), slowing toward the end; 0.5 gives 0.75.
 */
namespace Neuron
{
	public class CEaseQuadOut : CEaseBase
	{
		public override float Ease(float t)
		{
			return t * (2 - t);
		}
	}
}
