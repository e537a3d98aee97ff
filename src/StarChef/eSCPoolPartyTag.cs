namespace StarChef
{
	/// <summary>
	/// Tags read by SCPoolPartyRewardDialog.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum eSCPoolPartyTag
	{
		BALLN_1 = 11515,
		BALLN_2 = 11516,
		BALLN_3 = 11517,
		BALLN_4 = 11518,
		BALLN_5 = 11519,
		BALLN_6 = 11520,
		CLLCT_BTN = 12340,
		HLDR_REWRD = 7500400,
		HPPY_BAR = 7500500,
		HPPY_BAR_1 = 7500601,
		HPPY_BAR_2 = 7500602,
		HPPY_ICN_1 = 7500801,
		HPPY_ICN_2 = 7500802,
		HPPY_ICN_3 = 7500803,
		ICN_XP = 7501000,
		INFO_LBL = 7501100,
		PARTY_PARTICLES = 7501200,
		RECIPE_REWARD = 7501300,
		REWRD_OBJ = 7501400,
		RIBBON_BLAST = 7501500,
		RITNG_ICN_1 = 7501601,
		RITNG_ICN_2 = 7501602,
		RITNG_ICN_3 = 7501603,
		RWRD_OBJ_GLOW_L = 7501800,
		RWRD_OBJ_GLOW_R = 7501900,
		TXT_CHF = 7502000,
		TXT_CLLET_BTN = 7502100,
		TXT_HEAD = 7502200,
		TXT_SPECIAL_RCPE = 7502300,
		TXT_SUB_HEAD_1 = 7502401,
		TXT_SUB_HEAD_2 = 7502402,
		TXT_XP = 7502600
	}
}
