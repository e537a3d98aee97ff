/*
 * Rises from 0 to exactly 1 by t = 1/2.75, since 7.5625 is 2.75 squared, then bounces.
 */
namespace Neuron
{
	public class CEaseBounceOut : CEaseBase
	{
		public override float Ease(float t)
		{
			return Bounce(t);
		}

		/// <summary>
		/// Three bounces of shrinking height before resting at 1.
		/// </summary>
		public static float Bounce(float t)
		{
			if (t < 1 / 2.75f)
			{
				return 7.5625f * t * t;
			}
			// Each later segment is that parabola shifted to its middle, dipping to 0.75, 0.9375,
			// then 0.984375.
			if (t < 2 / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}
}
