/*
 * Gives the chef store list and close button fixed ids.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public enum ChefStoreButtonTags
    {
        eChefStoreList          = 9253,
        eChefStoreCloseButton   = 10248,
    };
}
