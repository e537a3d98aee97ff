/*
 * Numbers fortune hut states from None at 0 to Wait at 9. Adding a member partway down the list
 * shifts every later value.
 */
namespace StarChef
{
    public enum FortuneHutState
    {
        eFortuneHutStateNone = 0,
        eFortuneHutStateIntro,
        eFortuneHutStateSelection,
        eFortuneHutStateCurrencyCollection,
        eFortuneHutStateWearHat,
        eFortuneHutStateMoveCharacterToCenter,
        eFortuneHutStateShuffleCups,
        eFortuneHutStateRevealGifts,
        eFortuneHutStateCredit,
        eFortuneHutStateWait
    }
}
