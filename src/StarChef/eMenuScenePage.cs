namespace StarChef
{
    /* Enum denoting screen position of ui */
    public enum eMenuScenePage
    {
        /// <summary>
        /// Numbered implicitly from 0 in the order written; reordering changes stored values.
        /// </summary>
        eBelowLeftPage = 0,

        eBelowRightPage,

        eAboveLeftPage,

        eAboveRightPage,

    }
}
