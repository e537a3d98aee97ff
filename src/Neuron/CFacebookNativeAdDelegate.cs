namespace Neuron
{
	/// <summary>
	/// Receives what happens to a CFBNativeAd; each call does nothing unless overridden.
	/// </summary>
	public class CFacebookNativeAdDelegate
	{
		public virtual void FBNativeAdDidLoad(CFBNativeAd inNativeAd)
		{
		}

		public virtual void FBNativeAdWillLogImpression(CFBNativeAd inNativeAd)
		{
		}

		public virtual void FBNativeAdDidFailWithError(CFBNativeAd inNativeAd, object inError)
		{
		}

		public virtual void FBNativeAdDidClick(CFBNativeAd inNativeAd)
		{
		}

		public virtual void FBNativeAdDidFinishHandlingClick(CFBNativeAd inNativeAd)
		{
		}
	}
}
