/*
 * Eases as t to the fifth, starting slowly; 0.5 gives 0.03125.
 */
namespace Neuron
{
	public class CEaseQuintIn : CEaseBase
	{
		public override float Ease(float t)
		{
			return t * t * t * t * t;
		}
	}
}
