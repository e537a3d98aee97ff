using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The probability distributions of the misc_infs bundle ("prob_dists"), by id.
	/// </summary>
	public class SCProbabilityConfigManager
	{
		private static SCProbabilityConfigManager _instance;
		protected Dictionary<int, SCProbabilityDistributionInfo> mDistributions = new Dictionary<int, SCProbabilityDistributionInfo>();

		public static SCProbabilityConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCProbabilityConfigManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mDistributions.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "prob_dists"))
			{
				SCProbabilityDistributionInfo info = new SCProbabilityDistributionInfo();
				info.LoadFromJson(entry);
				mDistributions[info.GetId()] = info;
			}
		}

		/// <summary>
		/// Null for an id the bundle does not have.
		/// </summary>
		public SCProbabilityDistributionInfo GetProbabilityDistributionInfoWithId(int inId)
		{
			SCProbabilityDistributionInfo info;
			return mDistributions.TryGetValue(inId, out info) ? info : null;
		}
	}
}
