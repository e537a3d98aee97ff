namespace StarChef
{
	public enum SCGPGSFbDialogTags
	{
		eGPGSFBCloseCtlElem = 2260010,
		eGPGSFBConnectCtlElem = 2260020,
		eGPGSFBConnectText = 2260030,
		eGPGSFBDesc1 = 2260041,
		eGPGSFBGPGSSyncBtnSeperatorBGElem = 2260060,
		eGPGSFBGPGSSyncCtlElem = 2260070,
		eGPGSFBGPGSSyncText = 2260080,
		eGPGSFBHeader1 = 2260091,
		eGPGSFBHeader2 = 2260092,
		eGPGSFBOrElem = 2260110,
		eGPGSFbBtnSeperatorBGElem = 2260120
	}
}
