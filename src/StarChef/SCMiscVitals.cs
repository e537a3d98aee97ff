namespace StarChef
{
	/// <summary>
	/// Vitals reported with storage events, from 1.
	/// </summary>
	public enum SCMiscVitals
	{
		eMiscVitals_StorageLevel = 1
	}
}
