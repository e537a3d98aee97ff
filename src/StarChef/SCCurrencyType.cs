/*
 * Currency kinds numbered 0 to 5, with None as the zero default.
 */
namespace StarChef
{
    public enum SCCurrencyType
    {
        eSCCurrencyNone = 0,
        eSCCurrencyGoodies,
        eSCCurrencyCoins,
        eSCCurrencyCash,
        eSCCurrencyChefHats,
        eSCCurrencyService,
    }
}
