namespace Neuron
{
	/// <summary>
	/// An easing curve: maps linear progress (0 to 1) to eased progress. The base is linear.
	/// </summary>
	public class CEaseBase : CRoot
	{
		public virtual float Ease(float inTime)
		{
			return inTime;
		}
	}
}
