namespace StarChef
{
    /* Enum representing various pages in a menu view */
    public enum eMenuViewPageType
    {
        eFrontPage = 0,

        eLeftPage = 1,

        eRightPage = 2,

        /// <summary>
        /// The empty page is last at 3, so zero is the front page, not the empty one.
        /// </summary>
        eEmptyPage = 3
    }
}
