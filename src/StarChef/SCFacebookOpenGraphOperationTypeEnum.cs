namespace StarChef
{
	/// <summary>
	/// Open graph share kinds for SCEventManager.SendFacebookOpenGraphShareEvent: a cooking help request is its case 4.
	/// </summary>
	public enum SCFacebookOpenGraphOperationTypeEnum
	{
		eHelpRequest = 4,
	}
}
