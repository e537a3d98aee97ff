/*
 * Eases as t squared, starting slowly; 0.5 maps to 0.25.
 */
namespace Neuron
{
	public class CEaseQuadIn : CEaseBase
	{
		public override float Ease(float t)
		{
			return t * t;
		}
	}
}
