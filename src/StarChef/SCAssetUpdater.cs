using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The downloadable content (cover pictures and the like): assets available on the device and
	/// assets that can be downloaded, by content name. This build has no content server, so a
	/// download starts and fails.
	/// </summary>
	public class SCAssetUpdater
	{
		private static SCAssetUpdater _instance;

		private Dictionary<string, CAssetInfo> mAvailableAssets = new Dictionary<string, CAssetInfo>();
		private Dictionary<string, CAssetInfo> mDownloadableAssets = new Dictionary<string, CAssetInfo>();
		private List<CSelector[]> mDownloadSelectors = new List<CSelector[]>();

		public static SCAssetUpdater Instance()
		{
			if (_instance == null)
			{
				_instance = new SCAssetUpdater();
			}
			return _instance;
		}

		public CAssetInfo GetAvailableAssetInfoWithContentName(string inContentName)
		{
			CAssetInfo info;
			return mAvailableAssets.TryGetValue(inContentName, out info) ? info : null;
		}

		public CAssetInfo GetDownloadableAssetInfoWithContentName(string inContentName)
		{
			CAssetInfo info;
			return mDownloadableAssets.TryGetValue(inContentName, out info) ? info : null;
		}

		public void DownloadAsset(CAssetInfo inAssetInfo, CSelector inDidStart, CSelector inDidComplete, CSelector inDidFail)
		{
			mDownloadSelectors.Add(new CSelector[] { inDidStart, inDidComplete, inDidFail });
			inDidStart.Invoke();
			inDidFail.Invoke();
		}

		/// <summary>Forgets the selectors of a caller's downloads (compared by target and method).</summary>
		public void RemoveDownloadSelectors(CSelector inDidStart, CSelector inDidComplete, CSelector inDidFail)
		{
			mDownloadSelectors.RemoveAll(s => s[0].Equals(inDidStart) && s[1].Equals(inDidComplete) && s[2].Equals(inDidFail));
		}
	}
}
