/*
 * Numbers the bowls One to Three as 1 to 3 and keeps 0 for None.
 */
namespace StarChef
{
    public enum FortuneHutBowlIndex 
    {
        eBowlIndexNone      = 0,
        eBowlIndexOne        ,
        eBowlIndexTwo        ,
        eBowlIndexThree      ,
    }
}
