namespace StarChef
{
	/// <summary>
	/// Open graph share kinds for SCEventManager.SendFacebookOpenGraphShareEvent: a catering help request is its case 5.
	/// </summary>
	public enum FBOpenGraphShareType
	{
		eFB_OPENGRAPH_REQ_FOR_HELP = 5,
	}
}
