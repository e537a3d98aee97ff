namespace Neuron
{
	/// <summary>
	/// Marks a receiver of InMobi native ads.
	/// </summary>
	public interface CIMNativeAdDelegate
	{
	}
}
