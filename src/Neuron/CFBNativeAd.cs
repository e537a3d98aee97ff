using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// A Facebook native ad for one placement. No ad is ever available: loading reports a
	/// failure to the delegate, and the ad has no texts or images.
	/// </summary>
	public class CFBNativeAd
	{
		public const string kNoFillError = "No ad available";

		public string placementID;
		private CFacebookNativeAdDelegate mDelegate;

		public CFBNativeAd(string inPlacementID, CFacebookNativeAdDelegate inDelegate)
		{
			placementID = inPlacementID;
			mDelegate = inDelegate;
		}

		public void LoadAd()
		{
			if (mDelegate != null)
			{
				mDelegate.FBNativeAdDidFailWithError(this, kNoFillError);
			}
		}

		/// <summary>
		/// Without a loaded ad there is nothing to open.
		/// </summary>
		public void CallToAction()
		{
		}

		public string GetTitleText()
		{
			return string.Empty;
		}

		public string GetBodyText()
		{
			return string.Empty;
		}

		public string GetInstallText()
		{
			return string.Empty;
		}

		public string GetSocialContextText()
		{
			return string.Empty;
		}

		public Texture GetIconTexture()
		{
			return null;
		}

		public Texture GetCoverTexture()
		{
			return null;
		}

		public void Dispose()
		{
			mDelegate = null;
		}
	}
}
