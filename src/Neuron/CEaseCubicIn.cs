/*
 * Eases as t cubed, starting slowly; 0.5 maps to 0.125.
 */
namespace Neuron
{
	public class CEaseCubicIn : CEaseBase
	{
		public override float Ease(float t)
		{
			return t * t * t;
		}
	}
}
