/*
 * Two inflation types: eIncrement as 0 and eDouble as 1.
 */
namespace StarChef
{
    public enum OptimizedObjectPoolInflationType
    {
        eIncrement, 
        eDouble
    };
}
