/*
 * Fixed ids for the pool party status dialog. OK_BTN aliases eSCPoolPartyStatusOkButton, so both
 * are 12310 and compare equal.
 */
namespace StarChef 
{
    public enum PoolPartyStatusDialogTags
    {
        eSCPoolPartyStatusOkButton = 12310,

        /// <summary>
        /// The names SCPoolPartyStatusDialog.cs reads these tags under.
        /// </summary>
        OK_BTN = eSCPoolPartyStatusOkButton,
        STS_HPPY_ICN_1 = 15000101,
        STS_RITNG_ICN_1 = 15000201,
        STS_RITNG_ICN_3 = 15000203,
        /// <summary>
        /// The text tags step by 100, from 15000300 to 15000900.
        /// </summary>
        TXT_HPPNS = 15000300,
        TXT_OK_BTN = 15000400,
        TXT_RCPE_SRVD = 15000500,
        TXT_RCPE_SRVD_CNT = 15000600,
        TXT_RITNG = 15000700,
        TXT_TIME = 15000800,
        TXT_TIME_RMNG = 15000900
    }
}
