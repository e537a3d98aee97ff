namespace StarChef 
{
    /// <summary>
    /// Fixed id for the ok button.
    /// </summary>
    public enum PoolPartyStatusDialogTags
    {
        eSCPoolPartyStatusOkButton = 12310,
    }
}
