namespace Neuron
{
	/// <summary>
	/// A downloadable asset, as the asset updater lists it.
	/// </summary>
	public class CAssetInfo
	{
	}
}
