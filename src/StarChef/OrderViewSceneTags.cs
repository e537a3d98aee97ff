/*
 * Mixes tags with counts. 5040 plus eMaxOrderCount (10) is 5050, the value of eFirstOrderSlotTag,
 * so ten ids counted from 5040 stay below it.
 */
using UnityEngine;

namespace StarChef 
{
    public enum OrderViewSceneTags
    {
        eFirstOrderPaperTag         = 5040,
        eMaxOrderCount              = 10,
        eFirstOrderSlotTag          = 5050,
        eMaxItemCount               = 6,
        eOrderViewCloseButtonTag    = 5058,
        eOrderServeButtonTag        = 5059,
        eItemQuantityText           = 6054,
    }
}
